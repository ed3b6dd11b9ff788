/*
 * Keeps a pet near its owner. Once per second of accumulated delta, it queues a move to the
 * owner's position if the pet is 100 or more units away. A different owner map stops the pet, and
 * a stalled move restarts the one-second wait.
 */
namespace Core
{
	public class PetFollower
	{
		Game.Unit unit;
		float timer = 1f;

		public PetFollower( Commons.Server.Scripts.ScriptServer scriptServer, Game.Unit follower )
		{
			unit = follower;
		}

		public void Follow( float delta )
		{
			if( unit.field == null )
				return;
			else if( unit.owner.field != unit.field )
			{
				unit.StopMoving( );
				return;
			}
			else if( unit.moveStalled )
			{
				timer = 1f;
				unit.moveStalled = false;
			}

			timer -= delta;

			if( timer > 0f )
				return;

			timer = 1f;
			System.Drawing.PointF offset = unit.Position;
			offset.X -= unit.owner.Position.X;
			offset.Y -= unit.owner.Position.Y;

			// The squared distance is compared against 1E4 so no square root is needed. For
			// example, an offset of (60, 80) gives 10000, which triggers a move.
			if (offset.X * offset.X + offset.Y * offset.Y >= 1E4f)
				unit.SetQueuedMove(unit.owner.Position);
		}
	}
}
