/*
 * Pet unit tied to a player through a weak reference. Its HP, MP and stats come from its job
 * tables at its current level. Its behaviour runs through a state machine: state 2 is used at
 * first, and state 3 is chosen on map attach when a pet AI closure exists for its character.
 * Experience gains climb the job's cumulative thresholds, then refresh stats, heal fully and
 * notify the owner's session. A static helper turns event-command arguments into a spawn point.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using GameData;
using MoonSharp.Interpreter;

namespace Game.Pets
{
	public class Pet : Game.Unit
	{
		protected Core.PetData PetRecord;
		protected GameCharacter CharacterInfo;
		protected Game.Unit TargetUnit;
		protected Game.MapInstance CurrentMap;
		protected PointF SpawnPoint;
		protected Dialogs.BehaviorStateMachine Script;
		protected WeakReference OwnerRef;
		private GameMapEventCommand spawnCommand;

		/// <summary>
		/// Null once the owner has been collected or is not a PlayerCharacter. Most members here
		/// dereference it without a check.
		/// </summary>
		public PlayerCharacter master
		{
			get { return OwnerRef.Target as PlayerCharacter; }
		}
		public Core.PetData data
		{
			get { return PetRecord; }
		}
		public GameCharacter characterData
		{
			get{ return CharacterInfo; }
			set
			{
				// The equality guard skips the record update and the unit broadcast when the same
				// character is assigned again.
				if( CharacterInfo == value )
					return;

				CharacterInfo = value;
				// The ID becomes -1 first, so a null character leaves the record pointing at no
				// character. A character missing from the list also gets -1 from IndexOf.
				data.characterID = -1;

				if( value != null )
				{
					data.characterID = Context.data.characters.IndexOf( CharacterInfo );
					ImageId = value.imageID;
					MoveSpeed = value.moveSpeed;

					// A zero move speed from the character data falls back to 100. The constructor
					// applies the same rule.
					if( MoveSpeed == 0 )
						MoveSpeed = 100;

					if( value.collision )
						CollisionTag = 1u;
					else
						CollisionTag = 0u;
				}

				SendUnitUpdate( 0u, false );
			}
		}
		public Game.Unit target
		{
			get{ return TargetUnit; }
			set{ TargetUnit = value; }
		}

		public Pet( Game.GameInstance game, PointF spawnPoint, Core.PetData petData, PlayerCharacter owner )
			:base( Game.Unit.UnitKind.Pet, game )
		{
			nameColor = 0xFF42E9F6;
			PetRecord = petData;
			SpawnPoint = spawnPoint;
			Script = new Dialogs.BehaviorStateMachine( );
			Script.Owner = this;
			Script.ScriptManager = game.scriptManager;

			// State 3 takes a pet AI closure in AttachToField. State 2 is entered here with no
			// argument and is the fallback there.
			Script.AddState<AutoSave.PetMasterBehavior>( 3 );
			Script.AddState<AutoSave.PetSummonBehavior>( 2 );
			Script.ChangeState( 2, null );

			characterData = Helpers.GetAtOrDefault( game.data.characters, PetRecord.characterID, null as GameCharacter );
			Name = owner.session.name + "의 " + PetRecord.Name.Replace( "@", "" );
			if( characterData != null )
				ImageId = characterData.imageID;
			maxHP = Health = 100;
			maxMP = Mana = 100;
			autoMoveEnabled = true;
			if( characterData != null )
				MoveSpeed = characterData.moveSpeed;

			if( MoveSpeed == 0 )
				MoveSpeed = 100;

			// OwnerRef must be set before the master property is read on the next line, which
			// copies the owner's team tag.
			OwnerRef = new WeakReference( owner );
			teamTag = master.teamTag;

			if( characterData != null && characterData.collision )
				CollisionTag = 1u;

			TargetUnit = null;
			master.Pet = this;
			OnTick( );
		}

		protected override Commons.Server.Scripts.ScriptUnit CreateScriptUnit( Game.GameInstance game )
		{
			return new Commons.Server.Scripts.ScriptPetUnit( game.scriptManager, this );
		}

		public Pet( Game.GameInstance game, GameMapEventCommand command, PointF spawnPoint, Core.PetData petData, PlayerCharacter owner )
			:this( game, spawnPoint, petData, owner )
		{
			spawnCommand = command;
		}

		public static PointF? FindSpawnPosition(Game.MapInstance map, GameMapEventCommand command )
		{
			PointF? position = null;

			int mode = Helpers.GetArg( command, "positionType", 0 );

			if( mode == 0 )
			{
				Actions.MapEvent mapEvent = map.FindEvent( Helpers.GetArg( command, "targetID", null as string ) );

				if( mapEvent != null )
				{
					position = mapEvent.Position;
				}
			}
			else if( mode == 1 )
			{
				int x = Helpers.GetArg( command, "posX", 0 );
				int y = Helpers.GetArg( command, "posY", 0 );

				// Converts a tile to world coordinates: 32 units per tile, X centred, Y pointing
				// down into negative values. For example, tile (2, 3) gives (80, -127.9).
				position = new PointF( (float)x* 32 + 16, (float)-y* 32 - 31.9f );
			}
			else if( mode == 2 )
			{
				int startX = Helpers.GetArg( command, "startX", 0 );
				int startY = Helpers.GetArg( command, "startY", 0 );
				int endX = Helpers.GetArg( command, "endX", 0 );
				int endY = Helpers.GetArg( command, "endY", 0 );

				List<int> candidates = new List<int>( );
				// Scans the rectangle with end bounds excluded. Each free tile is packed as row *
				// 10000 + column, which only round-trips while column < 10000.
				for( int row = startY; row < endY; ++row )
				{
					for( int column = startX; column < endX; ++column )
					{
						if( !map.IsBlocked( column, row, true, false ) )
							candidates.Add( row* 10000 + column );
					}
				}

				// An area with no free tile, or an empty area where start >= end, yields null. Any
				// unknown mode also falls through to null.
				if( candidates.Count <= 0 )
					return null;

				// Picks a uniform random index by scaling the unit random value by the count.
				int picked = candidates[(int)(candidates.Count *  Helpers.NextUnitDouble( ))];
				int column2 = picked % 10000;
				int row2 = picked / 10000;

				position = new PointF( (float)column2* 32 + 16, (float)- row2* 32 - 31.9f );
			}

			return position;
		}

		public override void OnTick( )
		{
			base.OnTick( );

			// Stats are rebuilt from zero on each call, so job values are never added twice.
			for( int i = 0; i < stats.Length; ++i )
			{
				stats[i] = 0;
			}

			GameJob job = Helpers.FindJob( Context.data, PetRecord.jobID );

			if( job != null )
			{
				// Job tables are indexed by level - 1. A level outside a table contributes 0 for
				// that stat.
				stats[0] += Helpers.GetAtOrDefault( job.attacks, data.level - 1, 0 );
				stats[1] += Helpers.GetAtOrDefault( job.defenses, data.level - 1, 0 );
				stats[2] += Helpers.GetAtOrDefault( job.magicAttacks, data.level - 1, 0 );
				stats[3] += Helpers.GetAtOrDefault( job.magicDefenses, data.level - 1, 0 );
				stats[5] += Helpers.GetAtOrDefault( job.luckies, data.level - 1, 0 );
				stats[4] += Helpers.GetAtOrDefault( job.agilities, data.level - 1, 0 );
				stats[6] += Helpers.GetAtOrDefault( job.maxHPs, data.level - 1, 0 );
				stats[7] += Helpers.GetAtOrDefault( job.maxMPs, data.level - 1, 0 );
			}

			// The HP and MP fractions are taken before the maximums change and are reapplied
			// afterwards. For example, 50/100 HP becomes 100/200 when the max rises to 200. The
			// max(1) guard avoids dividing by zero.
			float hpRatio = (float)Health / (float)Math.Max( 1, maxHP );
			float mpRatio = (float)Mana / (float)Math.Max( 1, maxMP );

			maxHP = Math.Max( 1, (long)stats[6] );
			maxMP = Math.Max( 1, (long)stats[7] );

			Health = Math.Min( maxHP, (long)(Helpers.Clamp01( hpRatio ) * maxHP) );
			Mana = Math.Min( maxMP, (long)(Helpers.Clamp01( mpRatio ) * maxMP) );
		}

		public override long ApplyDamageModifiers( Game.Unit attacker, long damage, int damageType, ref bool critical, ref bool blocked, int skillId = -1 )
		{
			// Any damage with an attacker is reduced to 0. Only attacker-less damage goes through
			// the base modifiers.
			if( attacker != null )
				return 0;

			return base.ApplyDamageModifiers( attacker, damage, damageType, ref critical, ref blocked, skillId );
		}

		protected override void OnDamaged( Game.Unit attacker, long damage, int damageType, bool critical )
		{
			base.OnDamaged( attacker, damage, damageType, critical );

			// Only hits with an attacker reach the current behaviour state.
			if( attacker == null )
				return;

			Script.current.OnAttacked( damage, damageType, critical );
		}

		public override void AttachToField( Game.MapInstance map )
		{
			base.AttachToField( map );
			CurrentMap = map;

			// The AI is looked up by character ID, so changing the character changes the AI picked
			// on the next attach.
			Closure ai = Script.ScriptManager.GetPetAI( data.characterID );

			if( ai != null )
			{
				Script.ChangeState( 3, ai );
				target = null;
			}
			else
			{
				Script.ChangeState( 2, null );
				target = null;
			}
		}

		public override void Update( float delta )
		{
			// Dead or destroyed pets neither move nor run their behaviour state.
			if( IsDead || destroyed )
				return;

			base.Update( delta );
			Script.UpdateState( delta );
		}

		public override GameData.Unit ToSnapshot( uint flags = 0U )
		{
			GameData.Unit snapshot = base.ToSnapshot( flags );
			snapshot.dataCharID = data.characterID;
			snapshot.playerID = master.session.id;
			return snapshot;
		}

		public void ChangeJob( int jobId )
		{
			if( data.jobID == jobId )
				return;

			data.jobID = jobId;

			// Both owner and pet stats are recomputed after the job change.
			master.OnTick( );
			OnTick( );
		}

		public override int GetClassId( )
		{
			return data.jobID;
		}

		public void SetCharacterId( int characterId )
		{
			GameCharacter character = Helpers.GetAtOrDefault( Context.data.characters, characterId, null as GameCharacter );

			// An unknown character ID leaves the current character unchanged.
			if( character == null )
				return;

			data.characterID = characterId;
			characterData = character;
		}

		public long GetLevelExpThreshold( )
		{
			GameJob job = Helpers.FindJob( Context.data, data.jobID );

			if( job == null )
				return 0;

			// Level 0 and the last table level or beyond give 0, so a loss can reduce Exp to the
			// floor of 0 there.
			if( data.level == 0 || data.level >= job.exps.Count )
				return 0;

			// Cumulative experience needed to reach the current level: the sum of the first level
			// - 1 entries. For example, with exps [10, 20, 30] and level 3, the threshold is 30.
			return job.exps.Select( ( exp )=>(long)exp).Take( data.level - 1 ).Sum( );
		}

		public void GainExp( long amount, bool notify = true )
		{
			if( amount == 0 )
				return;

			if( amount < 0 )
			{
				// A loss can lower Exp only down to the start of the current level, so a pet never
				// levels down.
				data.Exp = Math.Max( GetLevelExpThreshold( ), data.Exp + amount );
				return;
			}

			data.Exp += amount;

			GameJob job = Helpers.FindJob( Context.data, data.jobID );

			if( job == null )
				return;

			int gained = 0;
			// Levels up while Exp covers the sum of the first `level` entries. For example, with
			// exps [10, 20, 30, 40], level 1 and Exp 35: 35 >= 10 gives level 2, 35 >= 30 gives
			// level 3, and 35 < 60 stops. A zero entry at level - 1 also stops the climb.
			while( data.level < job.exps.Count )
			{
				if( job.exps[Math.Max( 0, data.level - 1 )] == 0 )
					break;

				if( data.Exp < job.exps.Select( ( exp ) => (long)exp ).Take( data.level ).Sum( ) )
					break;

				++data.level;
				++gained;
			}

			// Only an actual level gain refreshes stats and restores full HP and MP. It also
			// broadcasts the unit, raises the level event, messages the owner and saves the
			// owner's session.
			if( gained > 0 )
			{
				OnTick( );
				master.OnTick( );

				Health = maxHP;
				Mana = maxMP;

				SendUnitUpdate( 0u, false );

				Context.DispatchEvent( Core.PacketId.Level, this );
				master.session.SendMessageWithArg( 1, "$P$1 님의 $I$2 $PLevel이 $1로 상승했습니다.", Name, data.level );
				master.session.SendPlayerInfo( 0u );
				master.session.SaveToDatabase( false );
			}
		}

		public void ResetLevel( )
		{
			// Returns the pet to level 1 with no experience. OnTick then recomputes level-1 stats
			// and keeps the current HP and MP fractions.
			data.level = 1;
			data.Exp = 0L;

			OnTick( );
			SendUnitUpdate( 0u, false );

			master.session.SaveToDatabase( false );
			master.session.SendPlayerInfo( 0u );
		}
	}
}
