/*
 * Runs one step of a JSON-described movement route for a MovableUnit. HandleBegin reads the step's
 * "type" and either picks a neighbouring or absolute tile and starts moving there, or applies an
 * instant effect (turning, waiting, sound, script, jump, graphic or speed change) and returns.
 * Update is then polled with elapsed time and returns true while the step is still running.
 * HandleBegin resets both the target and the timer, so a node can be begun again; calling Update
 * first returns false because both are still null.
 */
using System.Drawing;
using SimpleJSON;

namespace Commons.Server {
	public class MovePathNode {
		JSONClass _data;
		/// <summary>
		/// Tile the unit is sent to; stays null for steps that do not move.
		/// </summary>
		Point? _target;
		/// <summary>
		/// Seconds left to hold this step. HandleBegin defaults it to 0.01, so a step lasts until
		/// Update has been given at least 0.01 seconds in total.
		/// </summary>
		float? _waitTimer;
		bool _ignoreCantGo;
		float _moveFrequency;

		public MovePathNode(JSONClass n, bool ignoreCantGo, float moveFrequency) {
			_data = n;
			_ignoreCantGo = ignoreCantGo;
			_moveFrequency = moveFrequency;
		}

		public void HandleBegin(MovableUnit me) {
			var typ = _data["type"].AsString;
			var x = me.tilePos.X;
			var y = me.tilePos.Y;

			_waitTimer = 0.01F;
			_target = null;

			if (typ == "goDown") {
				// Down is Y minus one here, so the Y axis grows upward.
				_target = new Point(x, y - 1);
			} else if (typ == "goUp") {
				_target = new Point(x, y + 1);
			} else if (typ == "goLeft") {
				_target = new Point(x - 1, y);
			} else if (typ == "goRight") {
				_target = new Point(x + 1, y);
			} else if (typ == "goRandom") {
				// Any value other than 0, 1 or 2 falls to the last branch and moves down.
				var d = Utility.RandomBetween(0, 4);
				if (d == 0) {
					_target = new Point(x + 1, y);
				} else if (d == 1) {
					_target = new Point(x - 1, y);
				} else if (d == 2) {
					_target = new Point(x, y + 1);
				} else {
					_target = new Point(x, y - 1);
				}
			} else if ( typ == "goForward") {
				_target = new Point(x + (int)me.direction.X, y + (int)me.direction.Y);
				me.SendUnitUpdated();
			} else if (typ == "goBackward") {
				_target = new Point(x - (int)me.direction.X, y - (int)me.direction.Y);
			} else if (typ == "goto") {
				// Stored y is negated to match the upward Y axis: x 3, y 5 targets tile (3, -5).
				_target = new Point(_data["x"].AsInt, -_data["y"].AsInt);
			} else if (typ == "lookDown") {
				me.direction = new PointF(0, -1);
				me.SendUnitUpdated();
				return;
			} else if (typ == "lookLeft") {
				me.direction = new PointF(-1, 0);
				me.SendUnitUpdated();
				return;
			} else if (typ == "lookUp") {
				me.direction = new PointF(0, +1);
				me.SendUnitUpdated();
				return;
			} else if (typ == "lookRight") {
				me.direction = new PointF(+1, 0);
				me.SendUnitUpdated();
				return;
			} else if (typ == "rotateRight") {
				me.direction = Utility.Rotate(me.direction, 90);
				me.SendUnitUpdated();
				return;
			} else if (typ == "rotateLeft") {
				me.direction = Utility.Rotate(me.direction, -90);
				me.SendUnitUpdated();
				return;
			} else if (typ == "rotate180") {
				me.direction = Utility.Rotate(me.direction, 180);
				me.SendUnitUpdated();
				return;
			} else if (typ == "rotate90") {
				// Only 0 and 1 turn the unit; any other value leaves a at 0, so there is no
				// rotation.
				var d = Utility.RandomBetween(0, 2);
				float a = 0;
				if (d == 0) {
					a = 90;
				} else if (d == 1) {
					a = -90;
				}
				me.direction = Utility.Rotate(me.direction, a);
				me.SendUnitUpdated();
				return;
			} else if (typ == "rotateRandom") {
				var d = Utility.RandomBetween(0, 3);
				float a = 0;
				if (d == 0) {
					a = 90;
				} else if (d == 1) {
					a = 180;
				} else {
					a = 270;
				}
				me.direction = Utility.Rotate(me.direction, a);
				me.SendUnitUpdated();
				return;
			} else if (typ == "wait") {
				if (_data.ContainsKey("time")) {
					// Without "time" the 0.01 default from above is kept.
					_waitTimer = _data["time"].AsFloat;
				}
				return;
			} else if (typ == "playSE") {
				if (_data.ContainsKey("seID")) {
					var packet = new network.GotEventCommand();
					packet.commands.Add(new network.TGameMapEventCommand() { type = 45 }.SetArg("seID", _data["seID"].AsString));
					me.field.SendPacket(network.Packet.Type.GotEventCommand, packet);
				}
				return;
			} else if (typ == "script") {
				if (_data.ContainsKey("script")) {
					var table = me.@field.room.scriptManager.CreateTable();
					try {
						table["unit"] = me.scriptUnit;
						me.@field.room.scriptManager.DoString(_data["script"].AsString, table);
					} finally {
						me.@field.room.scriptManager.ReturnTable(table);
					}
				}
				return;
			} else if (typ == "jump") {
				me.Jump();
				return;
			} else if (typ == "changeGraphic") {
				if (_data.ContainsKey("imageID")) {
					me.imageID = _data["imageID"].AsString;
					// When "imagePartX" is present, the Y, width and height keys are read as well
					// to build the rectangle.
					if (_data.ContainsKey("imagePartX")) {
						me.imagePart = new Rectangle(_data["imagePartX"].AsInt, _data["imagePartY"].AsInt, _data["imagePartWidth"].AsInt, _data["imagePartHeight"].AsInt);
					} else {
						me.imagePart = null;
					}
					me.SendUnitUpdated(update:false);
				}
				return;
			} else if (typ == "setMoveSpeed") {
				me.moveSpeed = MovableUnit.CalcUnitMoveSpeed(_data["value"].AsInt);
				me.SendUnitUpdated(update: false);
				return;
			}

			if (_target != null) {
				if (!me.StartMoveToTilePos(_target.Value)) {
					// A zero timer means the wait check in Update does not keep the step alive
					// when the move fails to start.
					_waitTimer = 0;
				}
			}
		}

		public bool Update(MovableUnit me, float dt) {
			// While a move is pending, the step continues until the unit has no target tile. The
			// timer only starts counting down after that: with dt 0.016 the default 0.01 falls to
			// -0.006, and the step ends.
			if (_target != null) {
				if (me.targetTile != null) {
					return true;
				}
			}

			if (_waitTimer != null) {
				_waitTimer -= dt;
				if (_waitTimer.Value > 0) {
					return true;
				}
			}

			return false;
		}
	}
}
