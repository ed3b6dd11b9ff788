/*
 * Runs one event's command tree for a room on a pooled worker thread, one command at a time.
 * Command lists are held as a stack of EventStack frames, and the last frame is the active one.
 * _Run takes the next command from the top frame and Run executes it by type; branching commands
 * push their child lists as new frames. Commands that need a client answer send a GotEventCommand
 * packet and set waitReply, so the worker blocks on _waitReplyHandle until HandlePacket records
 * the reply and pulses it; HandleCommandReply then turns that reply into a branch. Destroy nulls
 * _thread, which every loop checks, so the worker stops at its next check.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using System.Threading;
using Amib.Threading;
using Commons.Server.Component.Skill;
using Commons.Server.Models;
using log4net;
using MoonSharp.Interpreter;
using network;
using SimpleJSON;
using EndGameType = network.EndGame.Type;
using Packet = network.Packet;

namespace Commons.Server
{
	/// <summary>
	/// Each instance runs one command list with its own frames, cursor and reply state; only the
	/// thread pool and logger are static and shared by all instances.
	/// </summary>
	public class EventInterpreter
	{
		private static readonly ILog logger = LogManager.GetLogger("", MethodBase.GetCurrentMethod().DeclaringType);
		/// <summary>
		/// Evaluates one CONDITION command for a single unit and returns false for unknown
		/// condition types. Run calls it once per target and ANDs the results. For the variable
		/// types, compare codes 0 to 5 mean ==, !=, &gt;=, &lt;=, &gt;, &lt;; any other code leaves
		/// the result false. For example, user variable 3 holding 10 with varCompare 2 and a target
		/// of 7 gives 10 &gt;= 7, which is true.
		/// </summary>
		private static bool Handle_If(TGameMapEventCommand c, Room _room, PlayerUnit _unit, Field _field, EventUnit _eventUnit)
		{
			var result = false;
			var type = Utility.GetArg(c, "type", 0);
			if (type == (int) SolsavikEventConditionType.USER_VARIABLE)
			{
				// If the unit is null, CheckNotNull reports the error to the room and throws. The
				// exception propagates out of Run into _Run's catch, which stops the interpreter.
				CheckNotNull(_room, _unit, c);
				var variableVarID = _unit.GetVar(Utility.GetArg(c, "varID", 0));
				// varTarget 0 compares against the constant varTargetInteger; any other value
				// compares against a second user variable.
				var variableValue = Utility.GetArg(c, "varTarget", 0) == 0 ? Utility.GetArg(c, "varTargetInteger", 0) : _unit.GetVar(Utility.GetArg(c, "varTargetVarID", 0));
				var variableValueCases = Utility.GetArg(c, "varCompare", 0);
				if (variableValueCases == 0)
					result = variableVarID == variableValue;
				else if (variableValueCases == 1)
					result = variableVarID != variableValue;
				else if (variableValueCases == 2)
					result = variableVarID >= variableValue;
				else if (variableValueCases == 3)
					result = variableVarID <= variableValue;
				else if (variableValueCases == 4)
					result = variableVarID > variableValue;
				else if (variableValueCases == 5)
					result = variableVarID < variableValue;
			}
			else if (type == (int) SolsavikEventConditionType.WORLD_VARIABLE)
			{
				// World variables belong to the room, so this branch needs no unit or field check.
				var variableVarID = _room.GetWorldVar(Utility.GetArg(c, "worldVarID", 0));
				var variableValue = Utility.GetArg(c, "worldVarTarget", 0) == 0 ? Utility.GetArg(c, "worldVarTargetInteger", 0) : _room.GetWorldVar(Utility.GetArg(c, "worldVarTargetVarID", 0));
				var variableValueCases = Utility.GetArg(c, "worldVarCompare", 0);
				if (variableValueCases == 0)
					result = variableVarID == variableValue;
				else if (variableValueCases == 1)
					result = variableVarID != variableValue;
				else if (variableValueCases == 2)
					result = variableVarID >= variableValue;
				else if (variableValueCases == 3)
					result = variableVarID <= variableValue;
				else if (variableValueCases == 4)
					result = variableVarID > variableValue;
				else if (variableValueCases == 5)
					result = variableVarID < variableValue;
			}
			else if (type == (int) SolsavikEventConditionType.FIELD_VARIABLE)
			{
				// Field variables need a field; without one the same report-and-throw path as for
				// units applies.
				CheckNotNull(_room, _field, c);
				var variableVarID = _field.GetFieldVar(Utility.GetArg(c, "fieldVarID", 0));
				var variableValue = Utility.GetArg(c, "fieldVarTarget", 0) == 0 ? Utility.GetArg(c, "fieldVarTargetInteger", 0) : _field.GetFieldVar(Utility.GetArg(c, "fieldVarTargetVarID", 0));
				var variableValueCases = Utility.GetArg(c, "fieldVarCompare", 0);
				if (variableValueCases == 0)
					result = variableVarID == variableValue;
				else if (variableValueCases == 1)
					result = variableVarID != variableValue;
				else if (variableValueCases == 2)
					result = variableVarID >= variableValue;
				else if (variableValueCases == 3)
					result = variableVarID <= variableValue;
				else if (variableValueCases == 4)
					result = variableVarID > variableValue;
				else if (variableValueCases == 5)
					result = variableVarID < variableValue;
			}
			else if (type == (int) SolsavikEventConditionType.SELF_SWITCH)
			{
				CheckNotNull(_room, _unit, c);
				// The self switch is keyed by the event's tevent.id and the switch ID and is
				// stored on the player. selfSwitchCompare 0 requires the switch to be on; any
				// other value requires it to be off. Without an event unit the result is false.
				result = _eventUnit != null && _unit.player.GetSelfSwitch(_eventUnit.tevent.id, Utility.GetArg(c, "selfSwitchID", 0)) == (Utility.GetArg(c, "selfSwitchCompare", 0) == 0);
			}
			else if (type == (int) SolsavikEventConditionType.TIMER)
			{
				// The threshold is in seconds. For example, timerMinute 2 and timerSecond 15 give
				// 135.
				var time = Utility.GetArg(c, "timerMinute", 0) * 60 + Utility.GetArg(c, "timerSecond", 0);
				var targetType = Utility.GetArg(c, "targetType", 0);
				var timerCompare = Utility.GetArg(c, "timerCompare", 0);
				var timer = 0f;
				// targetType 0 reads the room timer, 1 the field timer and 2 the unit timer, with
				// no null checks on field or unit. Any other value leaves the timer at 0.
				switch (targetType)
				{
					case 0:
						timer = _room.timer;
						break;
					case 1:
						timer = _field.timer;
						break;
					case 2:
						timer = _unit.timer;
						break;
				}

				// timerCompare 0 passes when the timer has reached at least the threshold; any
				// other value passes when it is at most the threshold.
				if (timerCompare == 0)
					result = timer >= time;
				else
					result = timer <= time;
			}
			else if (type == (int) SolsavikEventConditionType.HERO)
			{
				CheckNotNull(_room, _unit, c);
				// heroSubType selects the check: 0 item count, 1 equipped item, 2 skill level, 3
				// gold, 4 job, 5 buff, 6 team. Unknown values leave the result false.
				var heroSubType = Utility.GetArg(c, "heroSubType", 0);
				if (heroSubType == 0)
					result = _unit.player.CountItem(Utility.GetArg(c, "heroHasItemID", 0)) >= Utility.GetArg(c, "heroHasItemCount", 1);
				else if (heroSubType == 1)
					result = _unit.player.IsEquippedItemByDataID(Utility.GetArg(c, "heroEquipItemID", 0));
				else if (heroSubType == 2)
					result = _unit.player.GetSkill(Utility.GetArg(c, "heroHasSkillID", 0)) != null && _unit.player.GetSkill(Utility.GetArg(c, "heroHasSkillID", 0)).level >= Utility.GetArg(c, "heroHasSkillLevel", 1);
				else if (heroSubType == 3)
				{
					// heroHasGoldCompare 0 means gold >= amount and 1 means gold <= amount; other
					// values give false.
					var targetType = Utility.GetArg(c, "heroHasGoldCompare", 0);
					var gold = _unit.player.data.gameMoney;
					var gold2 = Utility.GetArg(c, "heroHasGoldAmount", 0);
					if (targetType == 0)
						result = gold >= gold2;
					else if (targetType == 1)
						result = gold <= gold2;
				}
				else if (heroSubType == 4)
					result = _unit.GetJob() == Utility.GetArg(c, "heroIsJobID", 0);
				else if (heroSubType == 5)
					result = _unit.HasBuff(Utility.GetArg(c, "heroHasStatusID", 0));
				else if (heroSubType == 6)
					result = _unit.player.team == Utility.GetArg(c, "heroTeam", 0);
			}
			else if (type == (int) SolsavikEventConditionType.CHARACTER)
			{
				CheckNotNull(_room, _field, c);
				MovableUnit eventUnit;
				// An empty targetTargetID tests the unit itself. Otherwise the event unit is
				// looked up on the field by ID, and a missing event yields false.
				if (!string.IsNullOrEmpty(Utility.GetArg(c, "targetTargetID", "")))
					eventUnit = _field.GetEventUnitByID(Utility.GetArg(c, "targetTargetID", ""));
				else
					eventUnit = _unit;
				if (eventUnit != null)
					result = Utility.GetArg(c, "targetDirection", 0) == GlobalConstants.GetDirectionInt(eventUnit.direction);
			}
			else if (type == (int) SolsavikEventConditionType.SCRIPT)
			{
				// The expression is prefixed with "return " and run with a pooled table that
				// exposes unit and event. The finally block gives the table back even when the
				// script throws; the exception itself still propagates.
				var table = _room.scriptManager.CreateTable();
				try
				{
					table["unit"] = _unit?.scriptUnit;
					table["event"] = _eventUnit?.scriptUnit;
					result = _room.scriptManager.DoString("return " + Utility.GetArg(c, "script", ""), table).CastToBool();
				}
				finally
				{
					_room.scriptManager.ReturnTable(table);
				}
			} 
			else if (type == (int) SolsavikEventConditionType.IN_ARENA) {
				CheckNotNull(_room, _field, c);
				var playerType = Utility.GetArg(c, "playerType", 0);
				if (playerType == 0) {
					result = false;
				} else if (playerType == 1) {
					result = false;
				}
			}
			else if (type == (int) SolsavikEventConditionType.COMPARE_SCORE)
			{
				// Passes when this unit's score equals the highest score among room players
				// (scoreCompareType 0) or the lowest (1). scoreCompareType and compareScoreType
				// are separate arguments: the first picks max or min, the second picks how a score
				// is computed.
				var compareScoreType = Utility.GetArg(c, "scoreCompareType", 0);
				// The score source is "var", "player", "script" or "itemCount"; any other string
				// leaves comparator null, and the condition returns false.
				var typeString = Utility.GetArg(c, "compareScoreType");

				System.Func<PlayerUnit, double> comparator = null;
				if (typeString == "var")
				{
					var compareScoreVarID = Utility.GetArg(c, "compareScoreVarID", 0);
					comparator = u => u.GetVar(compareScoreVarID);
				}
				else if (typeString == "player")
				{
					var compareScorePlayerStat = Utility.GetArg(c, "compareScorePlayerStat");
					// A stat name that is not in this chain scores 0 for every player.
					comparator = u => compareScorePlayerStat == "level" ? u.GetLevel() :
						compareScorePlayerStat == "exp" ? u.player.data.exp :
						compareScorePlayerStat == "hp" ? u.hp :
						compareScorePlayerStat == "mp" ? u.mp :
						compareScorePlayerStat == "maxHP" ? u.maxHP :
						compareScorePlayerStat == "maxMP" ? u.maxMP : 0;
				}
				else if (typeString == "script")
				{
					var compareScoreScript = Utility.GetArg(c, "compareScoreScript");
					// The script runs once per room player, each time with its own pooled table
					// bound to that player's unit.
					comparator = u =>
					{
						var table = _room.scriptManager.CreateTable();
						try
						{
							table["unit"] = u.scriptUnit;
							return _room.scriptManager.DoStringToNumber(compareScoreScript, table);
						}
						finally { _room.scriptManager.ReturnTable(table); }
					};
				}
				else if (typeString == "itemCount")
				{
					var compareScoreItemID = Utility.GetArg(c, "compareScoreItemID", 0);
					comparator = u => u.player.CountItem(compareScoreItemID);
				}

				if (comparator == null)
					return false;


				// Check each player's score and find the player with the highest/lowest score
				double min = compareScoreType == 0 ? double.MinValue : double.MaxValue;
				double sourceScore = 0;
				foreach (var roomPlayer in _room.players)
				{
					// For example, with scores 5, 9 and 9 and type 0, the maximum ends at 9, and
					// both players holding 9 pass; ties are not broken.
					double score = comparator(roomPlayer.unit);
					// sourceScore stays 0 if this unit's player is not among _room.players.
					if (roomPlayer == _unit.player)
						sourceScore = score;
					if (compareScoreType == 0 && min < score)
						min = score;
					else if (compareScoreType == 1 && min > score)
						min = score;
				}

				// The equality test uses a tolerance of double.Epsilon, so only an exact match
				// with the extreme counts.
				if (Math.Abs(sourceScore - min) < double.Epsilon)
					result = true;
			}
			return result;
		}

		/// <summary>
		/// Computes a single value from the source chosen by valueType, then applies controlType to
		/// every variable ID in the target list. The command type decides whether the stored values
		/// are user, map or world variables. Run calls this once per target unit, so user variables
		/// are written per unit, while map and world variables are updated once per target.
		/// </summary>
		public virtual void Handle_SetVariable(TGameMapEventCommand c, Room _room, PlayerUnit _unit, Field _field, EventUnit _eventUnit)
		{
			var variableIDList = new List<int>();
			// targetType 0 writes a single variable; otherwise the inclusive range from
			// variableRangeStart to variableRangeEnd is used. For example, 3..5 gives 3, 4 and 5,
			// and a start greater than the end gives an empty list, so nothing is written.
			if (Utility.GetArg(c, "targetType", 0) == 0)
				variableIDList.Add(Utility.GetArg(c, "variableID", 0));
			else
			{
				var numberEnd = Utility.GetArg(c, "variableRangeEnd", 0);
				for (var i = Utility.GetArg(c, "variableRangeStart", 0); i <= numberEnd; ++i)
					variableIDList.Add(i);
			}
			
			var controlType = Utility.GetArg(c, "controlType", 0);
			var valueType = Utility.GetArg(c, "valueType", 0);
			long varValue = 0;
			if (valueType == 0) // Constant
				varValue = Utility.GetArg(c, "valueInteger", 0);
			else if (valueType == 1) // Variable
				varValue = _unit?.GetVar(Utility.GetArg(c, "valueVariableID", 0)) ?? -1;
			else if (valueType == 2) // Random
				varValue = Utility.RandomBetween(Utility.GetArg(c, "valueRandomStart", 0), Utility.GetArg(c, "valueRandomEnd", 0) + 1);
			else if (valueType == 3) // Item Count
				varValue = _unit?.player.CountItem(Utility.GetArg(c, "valueItemID", 0)) ?? 0;
			else if (valueType == 4) // Actor
			{
				var actorType = Utility.GetArg(c, "valueActorType", 0);
				// With no unit, every actor field leaves varValue at 0.
				if (_unit != null)
				{
					if (actorType == 0) // Level
						varValue = _unit.player.data.level;
					else if (actorType == 1) // EXP
						varValue = _unit.player.data.exp;
					else if (actorType == 2) // HP
						varValue = _unit.hp;
					else if (actorType == 3) // MP
						varValue = _unit.mp;
					else if (actorType == 4) // Max HP
						varValue = _unit.maxHP;
					else if (actorType == 5) // Max MP
						varValue = _unit.maxMP;
					else if (actorType == 6) // Incapacitation
						varValue = _unit.dead ? 0 : 1;
					else if (actorType == 7) // TEAM ID
						varValue = _unit.teamTag;
					else if (actorType == 8) // Hungry
						varValue = _unit.player.data.fatigue;
					else if (actorType == 9) // Party Size
						varValue = _unit.player.party?.playerCount ?? 0;
				}
			}
			else if (valueType == 5) // Event and player
			{
				MovableUnit eventUnit;
				// An empty valueEventID reads the unit itself; otherwise the event is looked up on
				// _field, and a missing event leaves 0.
				if (!string.IsNullOrEmpty(Utility.GetArg(c, "valueEventID")))
					eventUnit = _field.GetEventUnitByID(Utility.GetArg(c, "valueEventID"));
				else
					eventUnit = _unit;
				var targetType = Utility.GetArg(c, "valueEventType", 0);

				if (eventUnit != null)
				{
					// Converts a pixel position to tiles. X is divided by 32, and Y is negated
					// first because world Y runs negative downward; the long cast then division
					// truncates. For example, position (80, -100) gives X 2 and Y 3.
					if (targetType == 0) // Map X
						varValue = ((long)eventUnit.position.X) / 32;
					else if (targetType == 1) // Map Y
						varValue = ((long)-eventUnit.position.Y) / 32;
					else if (targetType == 2) // Direction
						varValue = GlobalConstants.GetDirectionInt(eventUnit.direction);
					else if (targetType == 3) // Terrain Tag
						varValue = eventUnit.field.GetTerrainTag(eventUnit.position);
				}
			}
			else if (valueType == 6) // Others
			{
				var othersType = Utility.GetArg(c, "valueOthersType", 0);
				if (othersType == 0) // Game Money
				{
					CheckNotNull(_room, _unit, c);
					varValue = _unit.player.data.gameMoney;
				}
				else if (othersType == 1) // Remain turn time
					varValue = (long)Math.Max(0, _room.timer);
				else if (othersType == 2) // Map ID
					varValue = _field.dataID;
				else if (othersType == 3) // Player Count
					varValue = _field.playerCount;
				else if (othersType == 4) // Current Date
					varValue = Utility.YYYYMMDD(DateTime.UtcNow);
				else if (othersType == 5) // Remain turn time (Map)
				{
					CheckNotNull(_room, _field, c);
					varValue = (long)Math.Max(0, _field.timer);
				}
				else if (othersType == 6) // Remain turn time (unit)
				{
					CheckNotNull(_room, _unit, c);
					varValue = (long)Math.Max(0, _unit.timer);
				}
			}
			else if (valueType == 7) // Script
			{
				var table = _room.scriptManager.CreateTable();
				try
				{
					table["unit"] = _unit?.scriptUnit;
					table["event"] = _eventUnit?.scriptUnit;
					// The script result is cast to a number and truncated to long; the pooled
					// table is always returned.
					varValue = (long) _room.scriptManager.DoString("return " + Utility.GetArg(c, "valueScript", ""), table).CastToNumber().Value;
				}
				finally
				{
					_room.scriptManager.ReturnTable(table);
				}
			}
			else if (valueType == 8) // Global Variable
				varValue = _room.GetWorldVar(Utility.GetArg(c, "valueWorldVariableID", 0));
			else if (valueType == 9) // Map Variable
				varValue = _field.GetFieldVar(Utility.GetArg(c, "valueFieldVariableID", 0));
			else if (valueType == 10) // Item Variable
			{
				// The unit variable targetItemVariableID holds an item ID. The result stays -1
				// when no such item exists or the type code is unknown.
				varValue = -1;
				var itemID = _unit != null ? _unit.GetVar(Utility.GetArg(c, "targetItemVariableID", 0)) : -1;
				var item = _unit.player.GetItem(itemID);
				if (item != null)
				{
					var valueType2 = Utility.GetArg(c, "targetItemType", 0);
					if (valueType2 == 0) // ID
						varValue = item.id;
					else if (valueType2 == 1) // Data ID
						varValue = item.dataID;
					else if (valueType2 == 2) // Enhancement +
						varValue = item.level;
					else if (valueType2 == 3) // Count
						varValue = item.count;
					else if (valueType2 == 4) // Option Count
						varValue = item.options.Count;
				}
			}
			else if (valueType == 11) // Pet Variable
			{
				var valueType2 = Utility.GetArg(c, "valuePetActorType", 0);
				if (_unit != null && _unit.pet != null)
				{
					if (valueType2 == 0) // Level
						varValue = _unit.pet.data.level;
					else if (valueType2 == 1) // EXP
						varValue = _unit.pet.data.exp;
				}
			}
			else if (valueType == 12)
			{
				// valueTeamTarget must be a comma-separated list of integers such as "1,2",
				// because int.Parse throws on any other piece, including an empty string.
				var targetTypes = (Utility.GetArg(c, "valueTeamTarget") ?? "").Split(',').Select(x => int.Parse(x)).ToList();
				var valueTeamType = Utility.GetArg(c, "valueTeamType", 0);
				foreach (var target in GetTargetUnits(targetTypes))
				{
					// Counts only the selected players whose endGameState is still STATE_NO_INFO;
					// any valueTeamType other than 0 leaves 0.
					if (valueTeamType == 0 && target.player.endGameState == (int) EndGameType.STATE_NO_INFO) // Participant Count
						varValue++;
				}
			}

			foreach (var varID in variableIDList)
			{
				// The current value is read from the same store the command writes to, so Add,
				// Subtract and the other operations act on it. A null unit reads as 0.
				var cur = 0L;
				if (c.type == (int) SolsavikMapEventCommand.SET_VARIABLE)
					cur = _unit?.GetVar(varID) ?? 0;
				else if (c.type == (int) SolsavikMapEventCommand.SET_MAP_VARIABLE)
					cur = _field.GetFieldVar(varID);
				else if (c.type == (int) SolsavikMapEventCommand.SET_GLOBAL_VARIABLE)
					cur = _room.GetWorldVar(varID);
				// Divide or Remainder by zero throws DivideByZeroException, and so does
				// CheckNotNull on a null unit. Both are swallowed here, leaving that variable
				// unchanged while the loop moves on; CheckNotNull's room message is still sent.
				// For example, cur 7 with Remainder 3 stores 1.
				try
				{
					if (controlType == 0) // Set
						cur = varValue;
					else if (controlType == 1) // Add
						cur += varValue;
					else if (controlType == 2) // Subtract
						cur -= varValue;
					else if (controlType == 3) // Multiply
						cur *= varValue;
					else if (controlType == 4) // Divide
						cur /= varValue;
					else if (controlType == 5) // Remainder
						cur %= varValue;
					if (c.type == (int) SolsavikMapEventCommand.SET_VARIABLE)
					{
						CheckNotNull(_room, _unit, c);
						if (_unit != null)
							_unit.SetVar(varID, cur);
					}
					else if (c.type == (int) SolsavikMapEventCommand.SET_MAP_VARIABLE)
					{
						CheckNotNull(_room, _field, c);
						_field.SetFieldVar(varID, cur);
					}
					else if (c.type == (int) SolsavikMapEventCommand.SET_GLOBAL_VARIABLE)
						_room.SetWorldVar(varID, cur);
				}
				catch
				{
				}
			}
		}

		/// <summary>
		/// done becomes true once every frame has been removed; _Run clears all frames when it
		/// finishes.
		/// </summary>
		public bool done => _stacks.Count == 0;


		/// <summary>
		/// Frames of running command lists; the last element is the one executing. Frames are added
		/// both by Run on the worker and by CheckValidNPCCommandReply from HandlePacket.
		/// </summary>
		private CopyOnWriteArrayList<EventStack> _stacks = new CopyOnWriteArrayList<EventStack>();
		/// <summary>
		/// Monitor object for client-reply waits, for the PLAY_MOVIE timed wait and for the wake-up
		/// in Destroy.
		/// </summary>
		private readonly object _waitReplyHandle = new object();
		/// <summary>
		/// Set by HandlePacket before it pulses, so a reply that arrives before WaitReply starts
		/// waiting is not lost. _Run clears it before each command.
		/// </summary>
		private bool _replyReceived;
		/// <summary>
		/// Callbacks run once, on the worker, after _Run has cleared the frames.
		/// </summary>
		private CopyOnWriteArrayList<System.Action<EventInterpreter>> _destroyCallbacks = new CopyOnWriteArrayList<System.Action<EventInterpreter>>();

		/// <summary>
		/// Only sets up the root frame, whose main command type is -1; nothing runs until Start. A
		/// globalEventID of -1 marks a run that is not a common event, which BUY_CASH_MONEY uses
		/// when naming the purchase.
		/// </summary>
		public EventInterpreter(Room room, Field field, PlayerUnit unit, List<TGameMapEventCommand> commands, EventUnit eventUnit, SkillCommandShotData skillCommandShotData, int globalEventID = -1)
		{
			_room = room;
			_field = field;
			_mainUnit = unit;
			_stacks.Add(new EventStack(-1, commands));
			_eventUnit = eventUnit;
			_skillCommandShotData = skillCommandShotData;
			_globalEventID = globalEventID;
		}

		/// <summary>
		/// Nulling _thread is the stop signal that _Run, WaitReply, SET_PATH_WAIT and the skill
		/// wait all check. PulseAll wakes a blocked wait so it sees the signal at once. _Run still
		/// clears the frames and runs the destroy callbacks when it exits.
		/// </summary>
		public void Destroy()
		{
			_thread = null;
			if (_skillManager != null)
			{
				_skillManager.Destroy();
				_skillManager = null;
			}

			lock (_waitReplyHandle)
			{
				Monitor.PulseAll(_waitReplyHandle);
			}
		}

		/// <summary>
		/// Run context: the room, the optional field, the player unit that triggered the event, and
		/// the optional event unit.
		/// </summary>
		private Room _room;
		private Field _field;
		private PlayerUnit _mainUnit;
		private EventUnit _eventUnit;
		/// <summary>
		/// Result code from the latest accepted client reply; HandleCommandReply reads it to pick a
		/// branch or store a number.
		/// </summary>
		private int _lastResult;
		/// <summary>
		/// Only a sentinel: non-null while the run is active and null once it is stopped or
		/// finished.
		/// </summary>
		private object _thread;
		/// <summary>
		/// Command currently executing; HandlePacket drops replies whose type does not match it.
		/// </summary>
		private TGameMapEventCommand _lastCommand;
		/// <summary>
		/// Item chosen by the client for INPUT_ITEM. It is reset to 0 before asking, and only a
		/// positive value counts as a selection.
		/// </summary>
		private long _selectedItemID;
		private SkillManager _skillManager;
		private SkillCommandShotData _skillCommandShotData;
		private int _globalEventID;
		/// <summary>
		/// Unit given a path by the latest MOVE_PATH; SET_PATH_WAIT polls it.
		/// </summary>
		private MovableUnit _lastMovePathTarget;

		private static Amib.Threading.SmartThreadPool _threadPool;

		/// <summary>
		/// Creates one pool for all interpreters, keeping 8 threads minimum and no upper bound, so
		/// each started interpreter gets a worker even while other workers block in waits.
		/// </summary>
		static EventInterpreter()
		{
			_threadPool = new SmartThreadPool();
			_threadPool.MinThreads = 8;
			_threadPool.MaxThreads = int.MaxValue;
		}

		/// <summary>
		/// A second call while running is ignored because _thread is already set; the work item is
		/// _Run.
		/// </summary>
		public void Start()
		{
			if (_thread != null)
				return;
			_thread = new object();
			_threadPool.QueueWorkItem(_Run, WorkItemPriority.Normal);
		}

		/// <summary>
		/// Forwards elapsed time to the skill manager, which exists only after a SKILL_COMMAND.
		/// </summary>
		public void Update(float dt)
		{
			if (_skillManager != null)
				_skillManager.Update(dt);
		}

		/// <summary>
		/// If the run has already finished, the callback is invoked immediately on the caller's
		/// thread; otherwise it runs on the worker when _Run ends.
		/// </summary>
		public void AddDestroyCallback(System.Action<EventInterpreter> c)
		{
			if (done)
			{
				c(this);
				return;
			}

			_destroyCallbacks.Add(c);
		}

		/// <summary>
		/// Wakes one waiter without setting _replyReceived. WaitReply treats any pulse as a reply,
		/// so this ends the current wait.
		/// </summary>
		public void PulseWaitReplyHandle()
		{
			lock (_waitReplyHandle)
			{
				Monitor.Pulse(_waitReplyHandle);
			}
		}

		/// <summary>
		/// The outer loop takes the top frame; the inner loop executes that frame until it
		/// finishes, a different frame becomes the top, or the run is stopped.
		/// </summary>
		private void _Run()
		{
			while (_thread != null && _stacks.Count > 0)
			{
				var stack = _stacks.Last();
				while (_thread != null)
				{
					if (stack.done)
					{
						// A looping frame rewinds its cursor. With items, loopIndex advances after
						// each pass, and the frame is removed once loopIndex reaches the item
						// count (for 3 items, when it reaches 3). Otherwise the current item is
						// written to user variable 0 of the main unit, or to world variable 0
						// without one. A loop with no items repeats until EXIT_LOOP, a label jump,
						// an exit command or a stop.
						if (stack.loop)
						{
							stack.cursorIdx = 0;
							if (stack.loopItems != null)
							{
								stack.loopIndex++;
								// For counts taken from the field's players, loopItems is a
								// deferred LINQ query, so Count and Skip re-read the field's
								// current players on every pass.
								if (stack.loopIndex >= stack.loopItems.Count())
								{
									_stacks.Remove(stack);
									break;
								}

								if (_mainUnit != null)
									_mainUnit.SetVar(0, stack.loopItems.Skip(stack.loopIndex).First());
								else if (_room != null)
									_room.SetWorldVar(0, stack.loopItems.Skip(stack.loopIndex).First());
							}

							// The 80 ms pause per pass keeps an endless loop from spinning.
							Thread.Sleep(80);
							if (_thread != null)
								continue;
							else
								break;
						}
						else
						{
							_stacks.Remove(stack);
							break;
						}
					}

					try
					{
						// Clearing the flag before each command discards a reply meant for the
						// previous command; PulseAll releases any waiter still blocked.
						var waitReply = false;
						lock (_waitReplyHandle)
						{
							_replyReceived = false;
							Monitor.PulseAll(_waitReplyHandle);
						}

						// The cursor advances before Run, so Run and label jumps see the next
						// index. A null command stops the whole interpreter, not just this frame.
						var c = _lastCommand = Utility.GetSafe(stack.commands, stack.cursorIdx++);

						if (c == null)
						{
							_thread = null;
							break;
						}

						// stack.cursorIdx is passed by ref, so Run can move the cursor of this
						// frame directly.
						Run(stack.commands, c, ref stack.cursorIdx, ref waitReply);

						// If Run pushed or removed frames, the top is no longer this frame;
						// leaving here lets the outer loop pick up the new top. Any reply wait for
						// this command is skipped in that case.
						if ((_stacks.Count > 0 ? _stacks[_stacks.Count - 1] : null) != stack)
							break;

						// WaitReply returns false only when the run was stopped during the wait.
						if (waitReply)
						{
							if (!WaitReply())
								break;
						}

						// HandleCommandReply returns false after pushing a branch frame, so the
						// outer loop switches to it.
						if (!HandleCommandReply(c))
							break;

						// A fixed 20 ms gap separates commands.
						Thread.Sleep(20);
					}
					catch (Exception ex)
					{
						logger.Warn(string.Format("lastCommand type={0}", _lastCommand?.type), ex);
						_thread = null;
						break;
					}
				}
			}

			// Only a run that ended normally after showing a message or selection sends the type
			// -1 command, and only then is trade re-enabled.
			if (_thread != null && _showedChatPopup)
			{
				// hide chat popup
				var p2 = new GotEventCommand();
				p2.commands.Add(new TGameMapEventCommand {type = -1});
				_mainUnit?.SendPacket(Packet.Type.GotEventCommand, p2);

				// Chat won't hide until the event interpreter finish. so not set disableTrade = false immediately.
				if (_mainUnit?.player != null)
					_mainUnit.player.disableTrade = false;
			}

			// Cleanup waits for skill commands still in progress, unless the run was stopped.
			while (_thread != null && _skillManager != null && !_skillManager.done)
			{
				Thread.Sleep(20);
			}

			// Clearing the frames makes done true before the callbacks run, so a callback added
			// during them is invoked immediately.
			_stacks.Clear();

			foreach (var c in _destroyCallbacks)
				c(this);
			_destroyCallbacks.Clear();
		}
		private bool _showedChatPopup;

		/// <summary>
		/// Returns true at once if the reply already arrived; otherwise it waits up to 60 seconds
		/// per round. On timeout it loops, so it waits for as long as the run is active. Any pulse,
		/// including those from Destroy and PulseWaitReplyHandle, ends the wait with true.
		/// </summary>
		private bool WaitReply()
		{
			while (_thread != null)
			{
				lock (_waitReplyHandle)
				{
					if (_replyReceived || Monitor.Wait(_waitReplyHandle, 60000))
						return true;
				}
			}

			return false;
		}

		/// <summary>
		/// Turns the stored reply (_lastResult, _selectedItemID) into a branch frame. It returns
		/// false whenever a frame was pushed, and also for SHOW_SIGNBOARD, whose branch is pushed
		/// in CheckValidNPCCommandReply. It returns true to continue with the next command.
		/// </summary>
		private bool HandleCommandReply(TGameMapEventCommand c)
		{
			if (c == null)
				return true;
			if (c.type == (int) SolsavikMapEventCommand.SELECTION)
			{
				// The result is a zero-based branch index; an out-of-range result falls through
				// and the list continues after the selection.
				if (_lastResult >= 0 && _lastResult < c.branches.Count)
				{
					_stacks.Add(new EventStack(c.type, c.branches[_lastResult].children));
					return false;
				}
			}
			else if (c.type == (int) SolsavikMapEventCommand.INPUT_ITEM)
			{
				// With an item chosen, its ID is written to the target variables and branch 0
				// runs; with none, branch 1 runs. A command with more than two branches takes
				// neither path.
				if (_selectedItemID > 0)
				{
					if (c.branches.Count <= 2)
					{
						var variableIDList = new List<int>();
						if (Utility.GetArg(c, "targetType", 0) == 0)
							variableIDList.Add(Utility.GetArg(c, "variableID", 0));
						else
						{
							var numberEnd = Utility.GetArg(c, "variableRangeEnd", 0);
							for (var i = Utility.GetArg(c, "variableRangeStart", 0); i <= numberEnd; ++i)
								variableIDList.Add(i);
						}

						foreach (var varID in variableIDList)
						{
							_mainUnit?.SetVar(varID, _selectedItemID);
						}
						_stacks.Add(new EventStack(c.type, c.branches[0].children));
						return false;
					}
				}
				else
				{
					if (c.branches.Count <= 2)
					{
						_stacks.Add(new EventStack(c.type, c.branches[1].children));
						return false;
					}
				}
			}
			else if (c.type == (int) SolsavikMapEventCommand.INPUT_NUMBER)
			{
				if (_mainUnit != null)
				{
					// When minusPermit is false a negative entry is clamped; for example, -5 is
					// stored as 0.
					if (!Utility.GetArg(c, "minusPermit", true) && _lastResult < 0)
						_lastResult = 0;
					_mainUnit.SetVar(Utility.GetArg(c, "varID", 0), _lastResult);
				}
			}
			else if (c.type == (int) SolsavikMapEventCommand.BUY_CASH_MONEY)
			{
				// Result 1 confirms the purchase, and any other in-range result runs branch 1. A
				// failed cash charge also runs branch 1. A successful one runs branch 0 and
				// dispatches ROOM_USED_CASH_MONEY.
				if (_lastResult >= 0 && _lastResult < c.branches.Count)
				{
					if (_lastResult == 1)
					{
						if (_mainUnit != null)
						{
							if (!_room.isMonetizationEnabled)
							{
								_mainUnit.player.SendCenterLabel(_mainUnit.player.GetString((int) GlobalString.tr_not_supported));
								_stacks.Add(new EventStack(c.type, c.branches[1].children));
								return false;
							}

							if (_mainUnit.player.player.UseCashMoney(Utility.GetArg(c, "amount", 0), _room.game.id, _room.game.player_id) == null)
								_stacks.Add(new EventStack(c.type, c.branches[1].children));
							else
							{
								_stacks.Add(new EventStack(c.type, c.branches[0].children));
								// The reported item ID is the event name outside common events and
								// the common event ID inside one. For example, an event named
								// "Shop" gives "Shop", and after CALL_COMMON_EVENT 5 it gives "5".
								// With no event unit it is the global ID, possibly "-1".
								var itemID = _eventUnit == null ?
									_globalEventID.ToString() :
									_globalEventID < 0 ?
										_eventUnit.name : _globalEventID.ToString();
								_room.DispatchEvent(SolsavikEventType.ROOM_USED_CASH_MONEY, new SolsavikEventUsedCashMoney {sender = _mainUnit.player, itemID = itemID.ToString(), count = Utility.GetArg(c, "amount", 0)});
							}

							return false;
						}
					}
					else
					{
						_stacks.Add(new EventStack(c.type, c.branches[1].children));
						return false;
					}
				}
			}
			else if (c.type == (int) SolsavikMapEventCommand.SHOW_SIGNBOARD)
				return false;
			return true;
		}

		/// <summary>
		/// Expands escape codes case-insensitively: \V n becomes user variable n, \WV n becomes
		/// world variable n, \G and \$ become formatted money, and \N becomes the player name.
		/// Matches are replaced from last to first, so earlier match indexes stay valid when
		/// lengths change. With a null unit only \WV is replaced. For example, "\N has \V3" with
		/// variable 3 at 42 becomes "Hero has 42" for a player named Hero.
		/// </summary>
		private string FormatString(string text, PlayerUnit unit)
		{
			if (text == null)
				return text;
			var reg = new Regex(@"\\V([0-9]+)", RegexOptions.IgnoreCase);
			foreach (var m in reg.Matches(text).Cast<Match>().Reverse())
			{
				if (m.Groups.Count >= 2)
				{
					var arg = m.Groups[1];
					if (unit != null)
					{
						var variableID = 0;
						int.TryParse(arg.Value, out variableID);
						text = Utility.Replace(text, m.Index, m.Length, unit.GetVar(variableID).ToString());
					}
				}
			}

			// \V cannot match inside \WV, because there the backslash is followed by W, so
			// world-variable codes survive the first pass.
			reg = new Regex(@"\\WV([0-9]+)", RegexOptions.IgnoreCase);
			foreach (var m in reg.Matches(text).Cast<Match>().Reverse())
			{
				if (m.Groups.Count >= 2)
				{
					var arg = m.Groups[1];
					var variableID = 0;
					int.TryParse(arg.Value, out variableID);
					text = Utility.Replace(text, m.Index, m.Length, _room.GetWorldVar(variableID).ToString());
				}
			}

			reg = new Regex(@"\\G", RegexOptions.IgnoreCase);
			foreach (var m in reg.Matches(text).Cast<Match>().Reverse())
			{
				if (unit != null)
					text = Utility.Replace(text, m.Index, m.Length, Utility.ToMoneyNum(unit.player.data.gameMoney));
			}

			reg = new Regex(@"\\$", RegexOptions.IgnoreCase);
			foreach (var m in reg.Matches(text).Cast<Match>().Reverse())
			{
				if (unit != null)
					text = Utility.Replace(text, m.Index, m.Length, Utility.ToMoneyNum(unit.player.data.gameMoney));
			}

			reg = new Regex(@"\\N", RegexOptions.IgnoreCase);
			foreach (var m in reg.Matches(text).Cast<Match>().Reverse())
			{
				if (unit != null)
					text = Utility.Replace(text, m.Index, m.Length, unit.player.name);
			}

			return text;
		}

		/// <summary>
		/// An empty selector targets only the main unit, which may be null. Otherwise it selects
		/// each room player that IsInTeamSelector accepts relative to the main unit's player.
		/// </summary>
		public List<PlayerUnit> GetTargetUnits(List<int> targetPlayerSelector)
		{
			var targetList = new List<PlayerUnit>();
			if (targetPlayerSelector.Count == 0)
				targetList.Add(_mainUnit);
			else
			{
				foreach (var p in _room.players)
				{
					if (p.IsInTeamSelector(_mainUnit?.player, targetPlayerSelector))
						targetList.Add(p.unit);
				}
			}

			return targetList;
		}


		/// <summary>
		/// Executes one command by type. When gameType is 0 and there is only an event unit, the
		/// target list holds a single null entry, so commands that loop over targets still run
		/// once; handlers that need a player skip null targets. Branch commands push frames here,
		/// and commands needing the client set waitReply.
		/// </summary>
		private void Run(List<TGameMapEventCommand> commands, TGameMapEventCommand c, ref int cursorIdx, ref bool waitReply)
		{
			var targetList = new List<PlayerUnit>();
			if (_room.data.gameType == 0)
			{
				// mini game case - no target player selector.
				if (_mainUnit != null)
					targetList.Add(_mainUnit);
				else if (_mainUnit == null && _eventUnit != null)
					targetList.Add(null);
			}
			else
				targetList = GetTargetUnits(c.targetPlayerSelector);

			if (c.type == (int) SolsavikMapEventCommand.MESSAGE)
			{
				// The text is formatted on a clone, so the stored command keeps its escape codes.
				// disableTrade and _showedChatPopup stay set until _Run closes the popup at the
				// end of the run, and any open trade is ended.
				if (_mainUnit == null) return;
				var copiedCmd = Utility.Clone(c);
				Utility.SetArg(copiedCmd, "text", FormatString(Utility.GetArg(c, "text", ""), _mainUnit));
				SendCommandTo(_mainUnit, copiedCmd);
				waitReply = true;

				// chat won't hide until event interpreter finish.. so not set disableTrade = false immediately.
				if (_mainUnit?.player != null)
					_mainUnit.player.disableTrade = true;

				_showedChatPopup = true;

				_mainUnit?.player?.trade?.Destroy();
			}
			else if (c.type == (int) SolsavikMapEventCommand.SELECTION)
			{
				if (_mainUnit == null) return;
				// Each of the four choice labels is formatted with the main unit before the clone
				// is sent.
				var copiedCmd = Utility.Clone(c);
				Utility.SetArg(copiedCmd, "selection1", FormatString(Utility.GetArg(c, "selection1", ""), _mainUnit));
				Utility.SetArg(copiedCmd, "selection2", FormatString(Utility.GetArg(c, "selection2", ""), _mainUnit));
				Utility.SetArg(copiedCmd, "selection3", FormatString(Utility.GetArg(c, "selection3", ""), _mainUnit));
				Utility.SetArg(copiedCmd, "selection4", FormatString(Utility.GetArg(c, "selection4", ""), _mainUnit));
				SendCommandTo(_mainUnit, copiedCmd);
				waitReply = true;

				// chat won't hide until event interpreter finish.. so not set disableTrade = false immediately.
				if (_mainUnit?.player != null)
					_mainUnit.player.disableTrade = true;
				_showedChatPopup = true;
			}
			else if (c.type == (int) SolsavikMapEventCommand.INPUT_NUMBER)
			{
				if (_mainUnit == null) return;
				SendCommandTo(_mainUnit, c);
				waitReply = true;
			}
			else if (c.type == (int) SolsavikMapEventCommand.BUY_ITEM)
			{
				if (_mainUnit == null) return;
				SendCommandTo(_mainUnit, c);
				waitReply = true;
			}
			else if (c.type == (int) SolsavikMapEventCommand.INPUT_PET_NAME)
			{
				if (_mainUnit == null) return;
				SendCommandTo(_mainUnit, c);
				waitReply = true;
			}
			else if (c.type == (int) SolsavikMapEventCommand.SET_SELFSWITCH)
			{
				// A self switch is set per target player on this event, and only when the run has
				// an event unit.
				if (_eventUnit != null)
				{
					foreach (var u in targetList)
						_eventUnit.SetSelfSwitch(u, Utility.GetArg(c, "selfSwitchID", 0), Utility.GetArg(c, "state", false));
				}
			}
			else if (c.type == (int) SolsavikMapEventCommand.SET_VARIABLE ||
								 c.type == (int) SolsavikMapEventCommand.SET_GLOBAL_VARIABLE ||
								 c.type == (int) SolsavikMapEventCommand.SET_MAP_VARIABLE)
				foreach (var u in targetList)
					Handle_SetVariable(c, _room, u, _field, _eventUnit);
			else if (c.type == (int) SolsavikMapEventCommand.CONDITION)
			{
				// The condition holds only if every target passes; an empty target list counts as
				// passing. Branch 0 runs on success, and branch 1 runs on failure only with
				// includeElse. Without the needed branch, the list continues.
				var conditionMet = true;
				foreach (var u in targetList)
				{
					if (!Handle_If(c, _room, u, _field, _eventUnit))
					{
						conditionMet = false;
						break;
					}
				}

				var includeElse = Utility.GetArg(c, "includeElse", false);
				if (conditionMet)
				{
					if (c.branches.Count >= 1)
					{
						_stacks.Add(new EventStack(c.type, c.branches[0].children));
						return;
					}
				}
				else if (includeElse)
				{
					if (c.branches.Count >= 2)
					{
						_stacks.Add(new EventStack(c.type, c.branches[1].children));
						return;
					}
				}
			}
			else if (c.type == (int) SolsavikMapEventCommand.SPAWN_EVENT)
			{
				MovableUnit eventUnit;
				if (!string.IsNullOrEmpty(Utility.GetArg(c, "targetID", "")))
					eventUnit = _field?.GetEventUnitByID(Utility.GetArg(c, "targetID", ""));
				else
					eventUnit = _eventUnit;
				if (eventUnit == null)
					return;
				// Converts tile coordinates to a pixel position. For example, x 3 and y 2 give
				// (3*32-16, -2*32-31.9) = (80, -95.9).
				eventUnit.SpawnAt(new PointF(Utility.GetArg(c, "x", 0f) * 32 - 16, -Utility.GetArg(c, "y", 0f) * 32 - 31.9f));
			}
			else if (c.type == (int) SolsavikMapEventCommand.LOOP)
			{
				// Loop sources: type 0 repeats with no items, 1 counts from 0 up to count, 2 and 3
				// use a count stored in a user or world variable, and 4 with subType 0 walks the
				// field's player unit IDs. All others use an empty list. Without a body branch, no
				// frame is pushed.
				var type = Utility.GetArg(c, "type", 0);
				IEnumerable<long> loopItems = null;
				if (type == 0)
				{
				}
				else if (type == 1)
					loopItems = Enumerable.Range(0, Utility.GetArg(c, "count", 0)).Select(x => (long) x);
				else if (type == 2)
				{
					CheckNotNull(_room, _mainUnit, c);
					loopItems = Enumerable.Range(0, (int) _mainUnit.GetVar(Utility.GetArg(c, "varID", 0))).Select(x => (long) x);
				}
				else if (type == 3)
				{
					loopItems = Enumerable.Range(0, (int) _room.GetWorldVar(Utility.GetArg(c, "varID", 0))).Select(x => (long) x);
				}
				else if (type == 4)
				{
					if (Utility.GetArg(c, "subType", 0) == 0)
						loopItems = _field.playerUnits.Select(x => x.id);
					else
						loopItems = Enumerable.Range(0, 0).Select(x => (long) x);
				}
				else
					loopItems = Enumerable.Range(0, 0).Select(x => (long) x);

				if (c.branches.Count >= 1)
					_stacks.Add(new EventStack(c.type, c.branches[0].children, true, loopItems));
			}
			else if (c.type == (int) SolsavikMapEventCommand.EXIT_LOOP)
			{
				// Finds the innermost LOOP frame and removes it along with every frame above it;
				// with no LOOP frame nothing changes. _Run then sees a new top frame and continues
				// below the loop.
				if (_stacks.Count > 0)
				{
					for (var j = _stacks.Count - 1; j >= 0; j--)
					{
						if (_stacks[j].mainCommandType == (int) SolsavikMapEventCommand.LOOP)
						{
							for (int i = j; i < _stacks.Count;)
								_stacks.RemoveAt(i);
							break;
						}
					}
				}
			}
			else if (c.type == (int) SolsavikMapEventCommand.EXIT_EVENT_PROCESS)
			{
				// After the frames are cleared, the top check in _Run fails and the outer loop
				// ends.
				_stacks.Clear();
			}
			else if (c.type == (int) SolsavikMapEventCommand.ERASE_EVENT)
			{
				// This also removes the event unit from the field by its tevent ID.
				_stacks.Clear();
				if (_field == null) return;
				if (_eventUnit != null)
					_field.RemoveEventUnitByID(_eventUnit.tevent.id);
			}
			else if (c.type == (int) SolsavikMapEventCommand.CALL_COMMON_EVENT)
			{
				// The common event ID is kept for BUY_CASH_MONEY reporting. Its commands run as a
				// new frame, and the caller resumes when that frame finishes.
				var id = Utility.GetArg(c, "commonEventID", 0);
				_globalEventID = id;
				var dataCommon = Utility.GetSafe(_room.data.commonEvents, id);

				if (dataCommon != null)
					_stacks.Add(new EventStack(c.type, dataCommon.page.commands));
			}
			else if (c.type == (int) SolsavikMapEventCommand.CHANGE_GAME_MONEY)
			{
				foreach (var u in targetList)
				{
					if (u != null)
					{
						// type 0 uses the constant amount; any other value reads the amount from
						// the target's user variable.
						if (Utility.GetArg(c, "type", 0) == 0)
							u.player.AddGameMoney(Utility.GetArg<long>(c, "amount", 0), true);
						else
							u.player.AddGameMoney(u.GetVar(Utility.GetArg(c, "varAmountID", 0)), true);
					}
				}
			}
			else if (c.type == (int) SolsavikMapEventCommand.USE_GAME_MONEY)
			{
				foreach (var u in targetList)
				{
					if (u != null)
					{
						if (Utility.GetArg(c, "type", 0) == 0)
							u.player.UseGameMoney(Utility.GetArg<long>(c, "amount", 0), false, true);
						else
							u.player.UseGameMoney(u.GetVar(Utility.GetArg(c, "varAmountID", 0)), false, true);
					}
				}
			}
			else if (c.type == (int) SolsavikMapEventCommand.BUY_CASH_MONEY)
			{
				if (_mainUnit != null)
				{
					SendCommandTo(_mainUnit, c);
					waitReply = true;
				}
			}
			else if (c.type == (int) SolsavikMapEventCommand.GET_ITEM)
			{
				foreach (var u in targetList)
				{
					if (u != null)
					{
						if (Utility.GetArg(c, "type", 0) == 0)
							u.player.AddItem(Utility.GetArg(c, "itemID", 0), Utility.GetArg(c, "count", 1), true, true);
						else
							u.player.AddItem(Utility.GetArg(c, "itemID", 0), (int) u.GetVar(Utility.GetArg(c, "varCountID", 0)), true, true);
					}
				}
			}
			else if (c.type == (int) SolsavikMapEventCommand.REMOVE_ITEM)
			{
				foreach (var u in targetList)
				{
					if (u != null)
					{
						// When equippedItemExclude is set, it is passed through to
						// RemoveItemByDataID for both amount sources.
						var excludeEquipped = Utility.GetArg(c, "equippedItemExclude", false);
						if (Utility.GetArg(c, "type", 0) == 0)
							u.player.RemoveItemByDataID(Utility.GetArg(c, "itemID", 0), Utility.GetArg(c, "count", 1), false, true, excludeEquipped);
						else
							u.player.RemoveItemByDataID(Utility.GetArg(c, "itemID", 0), (int) u.GetVar(Utility.GetArg(c, "varCountID", 0)), false, true, excludeEquipped);
					}
				}
			}
			else if (c.type == (int) SolsavikMapEventCommand.GET_SKILL)
			{
				foreach (var u in targetList)
				{
					if (u != null)
					{
						if (Utility.GetArg(c, "type", 0) == 0)
							u.player.AddSkill(Utility.GetArg(c, "skillID", 0), Utility.GetArg(c, "level", 1), true, true);
						else
							u.player.AddSkill(Utility.GetArg(c, "skillID", 0), (int) u.GetVar(Utility.GetArg(c, "varLevelID", 0)), true, true);
					}
				}
			}
			else if (c.type == (int) SolsavikMapEventCommand.REMOVE_SKILL)
			{
				foreach (var u in targetList)
				{
					if (u != null)
						u.player.RemoveSkill(Utility.GetArg(c, "skillID", 0), true);
				}
			}
			else if (c.type == (int) SolsavikMapEventCommand.GET_EXP)
			{
				foreach (var u in targetList)
				{
					if (u != null)
					{
						if (Utility.GetArg(c, "type", 0) == 0)
							u.player.AddEXP(Utility.GetArg<long>(c, "amount", 0), true);
						else
							u.player.AddEXP(u.GetVar(Utility.GetArg(c, "varAmountID", 0)), true);
					}
				}
			}
			else if (c.type == (int) SolsavikMapEventCommand.REMOVE_EXP)
			{
				foreach (var u in targetList)
				{
					if (u != null)
					{
						if (Utility.GetArg(c, "type", 0) == 0)
							u.player.RemoveEXP(Utility.GetArg<long>(c, "amount", 0));
						else
							u.player.RemoveEXP(u.GetVar(Utility.GetArg(c, "varAmountID", 0)));
					}
				}
			}
			else if (c.type == (int) SolsavikMapEventCommand.TIMER)
			{
				// targetType 0 is the room timer, 1 the field timer and 2 the timers of the
				// targets. When state is false, each timer is started with 0.
				var targetType = Utility.GetArg(c, "targetType", 0);

				if (targetType == 0) // Room
				{
					if (Utility.GetArg(c, "state", false))
						_room.StartTimer(Utility.GetArg(c, "time", 0));
					else
						_room.StartTimer(0);
				}
				else if (targetType == 1) // Map
				{
					CheckNotNull(_room, _field, c);
					if (Utility.GetArg(c, "state", false))
						_field.StartTimer(Utility.GetArg(c, "time", 0));
					else
						_field.StartTimer(0);
				}
				else if (targetType == 2) // Unit
				{
					foreach (var u in targetList)
					{
						if (u != null)
						{
							if (Utility.GetArg(c, "state", false))
								u.StartTimer(Utility.GetArg(c, "time", 0));
							else
								u.StartTimer(0);
						}
					}
				}
			}
			else if (c.type == (int) SolsavikMapEventCommand.SPAWN_ENEMY)
			{
				// The spawn point comes from EnemyUnit.GetSpawnPosition, then falls back to the
				// event position for targetID "EVENT" or to the main unit's position. No spawn
				// happens once the field already holds 128 enemies.
				var monsterData = Utility.GetSafe(_room.data.monsters, Utility.GetArg(c, "monsterID", 0));
				if (_field == null)
					return;
				if (monsterData != null)
				{
					var pt = EnemyUnit.GetSpawnPosition(_field, c);
					if (pt == null)
						pt = Utility.GetArg(c, "targetID") == "EVENT" ?
						  _eventUnit?.position :
						  _mainUnit?.position;
					if (pt != null)
					{
						if (_field.units.Count(x => x is EnemyUnit) >= 128)
							return;
						var unit = new EnemyUnit(_room, Utility.GetArg(c, "monsterID", 0), c, pt.Value);
						_field.JoinUnit(unit, pt.Value);
					}
				}
			}
			else if (c.type == (int) SolsavikMapEventCommand.GLOBAL_LABEL)
			{
				// Searches frames from the outermost one for a LABEL with the same name. The first
				// match sets that frame's cursor to the label and removes every frame above it. No
				// match leaves all frames unchanged.
				var label = Utility.GetArg(c, "label");
				for (int i = 0; i < _stacks.Count; i++)
				{
					var idx = _stacks[i].commands.FindIndex(x => x.type == (int) SolsavikMapEventCommand.LABEL && Utility.GetArg(x, "label") == label);
					if (idx >= 0)
					{
						_stacks[i].cursorIdx = idx;
						for (int j = i + 1; j < _stacks.Count;)
							_stacks.RemoveAt(j);
						return;
					}
				}
			}
			else if (c.type == (int) SolsavikMapEventCommand.CHANGE_BGM)
			{
				if (_field == null)
					return;
				// The field keeps the music state as well as broadcasting it.
				_field.bgmID = Utility.GetArg(c, "bgmID");
				_field.bgmVolume = Utility.GetArg(c, "volume", 0f);
				SendCommandToField(c);
			}
			else if (c.type == (int) SolsavikMapEventCommand.CHANGE_BGS)
			{
				if (_field == null)
					return;
				_field.bgsID = Utility.GetArg(c, "bgsID");
				_field.bgsVolume = Utility.GetArg(c, "volume", 0f);
				SendCommandToField(c);
			}
			else if (c.type == (int) SolsavikMapEventCommand.CHANGE_LIGHT)
			{
				if (_field == null)
					return;
				// The light color is stored on the field and broadcast, then the run waits for a
				// client reply.
				_field.ambientLight = (uint) Utility.GetArg(c, "color", 0);
				SendCommandToField(c);
				waitReply = true;
			}
			else if (c.type == (int) SolsavikMapEventCommand.SET_POPUP_EMOTICON)
			{
				if (!string.IsNullOrEmpty(Utility.GetArg(c, "targetID")))
				{
					var eventUnit = _field?.GetEventUnitByID(Utility.GetArg(c, "targetID"));
					if (eventUnit != null)
						eventUnit.Say("!" + Math.Max(0, Utility.GetArg(c, "emoticonID", 0)), uint.MaxValue);
					return;
				}

				foreach (var u in targetList)
				{
					if (u != null)
						u.Say("!" + Math.Max(0, Utility.GetArg(c, "emoticonID", 0)), uint.MaxValue);
				}
			}
			else if (c.type == (int) SolsavikMapEventCommand.SET_GATHER)
			{
				if (!string.IsNullOrEmpty(Utility.GetArg(c, "targetID")))
				{
					var eventUnit = _field?.GetEventUnitByID(Utility.GetArg(c, "targetID"));
					if (eventUnit != null)
					{
						var copyCmd = Utility.Clone(c);
						// Each gather target gets its own clone carrying its unit ID, broadcast to
						// the whole field.
						Utility.SetArg(copyCmd, "unitID", eventUnit.id);
						SendCommandToField(copyCmd);
					}

					return;
				}

				foreach (var u in targetList)
				{
					if (u != null)
					{
						var copyCmd = Utility.Clone(c);
						Utility.SetArg(copyCmd, "unitID", u.id);
						SendCommandToField(copyCmd);
					}
				}
			}
			else if (c.type == (int) SolsavikMapEventCommand.SET_FOG)
			{
				if (_field != null)
				{
					// Defaults are used for missing arguments: transparency 255, blend mode 0 and
					// speeds 100. The command is broadcast even with no field, although then
					// SendCommandToField sends nothing.
					_field.fogID = Utility.GetArg(c, "imageID", "");
					_field.fogTransparency = Utility.GetArg(c, "transparency", 255);
					_field.fogBlendMode = Utility.GetArg(c, "blendMode", 0);
					_field.fogSpeedX = Utility.GetArg(c, "speedX", 100);
					_field.fogSpeedY = Utility.GetArg(c, "speedY", 100);
				}
				SendCommandToField(c);
			}
			else if (c.type == (int) SolsavikMapEventCommand.SET_BACKGROUND)
			{
				if (_field != null)
					_field.panoramaID = Utility.GetArg(c, "imageID", "");
				SendCommandToField(c);
			}
			else if (c.type == (int) SolsavikMapEventCommand.REMOVE_BGM)
			{
				if (_field != null)
					_field.bgmID = null;
				SendCommandToField(c);
			}
			else if (c.type == (int) SolsavikMapEventCommand.REMOVE_BGS)
			{
				if (_field != null)
					_field.bgsID = null;
				SendCommandToField(c);
			}
			else if (c.type == (int) SolsavikMapEventCommand.INPUT_KEY_WAIT ||
							 c.type == (int) SolsavikMapEventCommand.PLAY_BGM ||
							 c.type == (int) SolsavikMapEventCommand.BUY_ITEM ||
							 c.type == (int) SolsavikMapEventCommand.PLAY_ME ||
							 c.type == (int) SolsavikMapEventCommand.PLAY_SE)
			{
				// These are forwarded to the main unit without waiting for a reply.
				SendCommandTo(_mainUnit, c);
			}
			else if (c.type == (int) SolsavikMapEventCommand.UPGRADE_ENCHANTMENT)
			{
				if (_mainUnit == null)
					return;
				// The variables hold item IDs, not items. Decrease stops at 0; for example, level
				// 2 decreased by 5 becomes 0.
				var targetVariables = new List<long>();
				if (Utility.GetArg(c, "targetType", 0) == 0)
					targetVariables.Add(_mainUnit.GetVar(Utility.GetArg(c, "variableID", 0)));
				else
				{
					var numberEnd = Utility.GetArg(c, "variableRangeEnd", 0);
					for (var i = Utility.GetArg(c, "variableRangeStart", 0); i <= numberEnd; ++i)
						targetVariables.Add(_mainUnit.GetVar(i));
				}

				foreach (var varID in targetVariables)
				{
					var item = _mainUnit.player.GetItem(varID);
					if (item != null)
					{
						var rstLevel = Utility.GetArg(c, "txtLevel", 0);
						var valueType = Utility.GetArg(c, "type", 0);
						if (valueType == 0) // Increase
							item.level = item.level + rstLevel;
						else if (valueType == 1) // Decrease
							item.level = Math.Max(0, item.level - rstLevel);
						else if (valueType == 2) // Set
							item.level = rstLevel;
					}
				}

				_mainUnit.player.SendRoomPlayerUpdated((uint) RoomPlayer.UpdateFlags.EQUIP_SLOT); // normal equip update flag... (not inventory update)
			}
			else if (c.type == (int) SolsavikMapEventCommand.SET_ENCHANTMENT)
			{
				if (_mainUnit == null)
					return;
				var targetVariables = new List<long>();
				if (Utility.GetArg(c, "targetType", 0) == 0)
					targetVariables.Add(_mainUnit.GetVar(Utility.GetArg(c, "variableID", 0)));
				else
				{
					var numberEnd = Utility.GetArg(c, "variableRangeEnd", 0);
					for (var i = Utility.GetArg(c, "variableRangeStart", 0); i <= numberEnd; ++i)
						targetVariables.Add(_mainUnit.GetVar(i));
				}

				// Options are read from option0, option1, and so on, up to the first missing
				// index. Each is a base64 protobuf command; any that fail to decode are skipped.
				var enchantmentsString = new List<TGameMapEventCommand>();
				var i3 = 0;
				while (true)
				{
					var option = Utility.GetArg(c, $"option{i3}");
					if (option == null)
						break;
					try
					{
						enchantmentsString.Add(Utility.LoadProtobufBase64<TGameMapEventCommand>(option));
					}
					catch
					{
					}

					i3++;
				}

				// controlType 0 adds controlAddOption options picked at random weighted by
				// "percent", 1 removes the option at an index, 2 replaces the option at an index,
				// and 3 clears all options. An index past the end is ignored.
				var command = Utility.GetArg(c, "controlType", 0);

				foreach (var varID in targetVariables)
				{
					var item = _mainUnit.player.GetItem(varID);
					if (item != null)
					{
						if (command == 0)
						{
							var controlAddOption = Utility.GetArg(c, "controlAddOption", 0);
							for (var j = 0; j < controlAddOption; j++)
							{
								var opt = SolsavikItemOptionType.From(Utility.PickWeight(enchantmentsString, x => Utility.GetArg(x, "percent", 0f)));
								if (opt != null)
									item.options.Add(opt);
							}
						}
						else if (command == 1)
						{
							var controlRemoveOption = Utility.GetArg(c, "controlRemoveOption", 0);
							if (controlRemoveOption < item.options.Count)
								item.options.RemoveAt(controlRemoveOption);
						}
						else if (command == 2)
						{
							var controlReplaceOption = Utility.GetArg(c, "controlReplaceOption", 0);
							if (controlReplaceOption < item.options.Count)
							{
								var opt = SolsavikItemOptionType.From(Utility.PickWeight(enchantmentsString, x => Utility.GetArg(x, "percent", 0f)));
								if (opt != null)
									item.options[controlReplaceOption] = opt;
							}
						}
						else if (command == 3)
						{
							item.options.Clear();
						}
					}
				}

				_mainUnit.player.SendRoomPlayerUpdated((uint) RoomPlayer.UpdateFlags.EQUIP_SLOT); // normal equip update flag... (not inventory update)
			}
			else if (c.type == (int) SolsavikMapEventCommand.PLAY_MOVIE)
			{
				SendCommandTo(_mainUnit, c);
				// The time is in seconds and capped at one hour. For example, 2.5 blocks for 2500
				// ms. Any pulse, such as a reply or Destroy, ends the wait early.
				var sleepTime = (int) (Utility.GetArg(c, "time", 0f) * 1000);
				lock (_waitReplyHandle)
				{
					Monitor.Wait(_waitReplyHandle, Math.Min(1000 * 60 * 60, sleepTime));
				}
			}
			else if (c.type == (int) SolsavikMapEventCommand.SCRIPT)
			{
				// With client set, each target receives the script with the event's ID added.
				// Otherwise the script runs on the server once per target, each with its own
				// pooled table.
				if (Utility.GetArg(c, "client", false))
				{
					var newCmd = Utility.Clone(c);
					if (_eventUnit != null)
						newCmd.args.Add(new TGameMapEventCommandArgs {key = "eventID", value = _eventUnit?.id.ToString()});
					foreach (var u in targetList)
						SendCommandTo(u, newCmd);
				}
				else
				{
					foreach (var u in targetList)
					{
						var table = _room.scriptManager.CreateTable();
						try
						{
							table["unit"] = u?.scriptUnit;
							table["event"] = _eventUnit?.scriptUnit;
							_room.scriptManager.DoString(Utility.GetArg(c, "script", ""), table);
						}
						finally
						{
							_room.scriptManager.ReturnTable(table);
						}
					}
				}
			}
			else if (c.type == (int) SolsavikMapEventCommand.SET_POSITION)
			{
				// type 1 takes x and y from the main unit's variables, truncated to int, and
				// writes them into a clone before sending.
				var copyCmd = Utility.Clone(c);
				if (Utility.GetArg(copyCmd, "type", 0) == 1)
				{
					Utility.SetArg(copyCmd, "x", (int)_mainUnit.GetVar(Utility.GetArg(copyCmd, "xVarID", 0)));
					Utility.SetArg(copyCmd, "y", (int)_mainUnit.GetVar(Utility.GetArg(copyCmd, "yVarID", 0)));
				}

				SendCommandTo(_mainUnit, copyCmd);
			}
			else if (c.type == (int) SolsavikMapEventCommand.SET_ANGLE)
			{
				var copyCmd = Utility.Clone(c);
				if (Utility.GetArg(copyCmd, "type", 0) == 1)
					Utility.SetArg(copyCmd, "angle", (float)_mainUnit.GetVar(Utility.GetArg(copyCmd, "varID", 0)));

				SendCommandTo(_mainUnit, copyCmd);
				waitReply = true;
			}
			else if (c.type == (int) SolsavikMapEventCommand.SET_POSITION_SELECTOR)
			{
				var copyCmd = Utility.Clone(c);
				if (Utility.GetArg(copyCmd, "type", 0) == 1)
				{
					Utility.SetArg(copyCmd, "x", (int)_mainUnit.GetVar(Utility.GetArg(copyCmd, "xVarID", 0)));
					Utility.SetArg(copyCmd, "y", (int)_mainUnit.GetVar(Utility.GetArg(copyCmd, "yVarID", 0)));
				}

				SendCommandTo(_mainUnit, copyCmd);
				waitReply = true;
			}
			else if (c.type == (int) SolsavikMapEventCommand.TELEPORT)
			{
				// With selectChannel, the client receives the destination with pixel coordinates
				// and the run waits for its answer. For example, x 3 and y 2 give posX 112 and
				// posY -95.9.
				var moveType = Utility.GetArg(c, "type", 0);
				var direction = Utility.GetArg(c, "direction", 0);
				var moveUnits = new List<PlayerUnit>();
				if (Utility.GetArg(c, "selectChannel", false))
				{
					if (moveType == 1)
					{
						Utility.SetArg(c, "mapID", _mainUnit.GetVar(Utility.GetArg(c, "varMapID", 0)));
						Utility.SetArg(c, "x", _mainUnit.GetVar(Utility.GetArg(c, "varMapX", 0)));
						Utility.SetArg(c, "y", _mainUnit.GetVar(Utility.GetArg(c, "varMapY", 0)));
					}

					var pos = new PointF(Utility.GetArg(c, "x", 0) * 32 + 16, -Utility.GetArg(c, "y", 0) * 32 - 31.9f);
					Utility.SetArg(c, "posX", pos.X);
					Utility.SetArg(c, "posY", pos.Y);
					SendCommandTo(_mainUnit, c);
					waitReply = true;
					return;
				}

				// Units to move: every player on the field, the main unit's party (or the main
				// unit alone without a party), or the target list.
				if (Utility.GetArg(c, "allPlayers", false))
					moveUnits.AddRange(_field.playerUnits);
				else if (Utility.GetArg(c, "partyPlayers", false))
				{
					if (_mainUnit != null)
					{
						if (_mainUnit.party != null)
							moveUnits.AddRange(_mainUnit.party.players.Select(x => x.unit));
						else
							moveUnits.Add(_mainUnit);
					}
				}
				else
					moveUnits.AddRange(targetList);

				Field sharedField = null;
				foreach (var u in moveUnits)
				{
					if (u == null)
						continue;
					// Direction 1 to 4 sets a facing vector; 0 and other values keep the current
					// facing.
					if (direction == 1)
						u.direction = new PointF(0, 1);
					else if (direction == 2)
						u.direction = new PointF(1, 0);
					else if (direction == 3)
						u.direction = new PointF(0, -1);
					else if (direction == 4)
						u.direction = new PointF(-1, 0);

					// The first unit whose join lands on a matching map that is not single-play
					// sets sharedField, and later units join that same field instance directly.
					if (moveType == 0)
					{
						var mapID = Utility.GetArg(c, "mapID", 0);
						var tileX = Utility.GetArg(c, "x", 0);
						var tileY = Utility.GetArg(c, "y", 0);
						if (sharedField != null)
							sharedField.JoinUnit(u, new PointF(tileX * 32 + 16, -tileY * 32 - 31.9f));
						else if (_room.JoinFieldByDataID(u, mapID, new PointF(tileX * 32 + 16, -tileY * 32 - 31.9f), 0) &&
								 u.field != null && u.field.dataID == mapID && !u.field.data.data.singlePlay)
							sharedField = u.field;
					}
					else
					{
						// With moveType 1 each unit reads its own destination from its variables
						// and joins separately, with no shared field.
						var mapID = u.GetVar(Utility.GetArg(c, "varMapID", 0));
						var tileX = u.GetVar(Utility.GetArg(c, "varMapX", 0));
						var tileY = u.GetVar(Utility.GetArg(c, "varMapY", 0));
						_room.JoinFieldByDataID(u, (int) mapID, new PointF((int) tileX * 32 + 16, -(int) tileY * 32 - 31.9f), 0);
					}
				}
			}
			else if (c.type == (int) SolsavikMapEventCommand.LOCK_FOCUS_EVENT ||
							 c.type == (int) SolsavikMapEventCommand.LOCK_FOCUS_PLAYER ||
							 c.type == (int) SolsavikMapEventCommand.UNLOCK_FOCUS ||
							 c.type == (int) SolsavikMapEventCommand.INPUT_HERO_NAME)
			{
				// These are sent to the main unit and the run waits for its reply.
				SendCommandTo(_mainUnit, c);
				waitReply = true;
			}
			else if (c.type == (int) SolsavikMapEventCommand.RECOVER_ALL)
			{
				foreach (var u in targetList)
				{
					if (u != null)
					{
						// Restores HP and MP to their maximums, then broadcasts the updated unit.
						u.hp = u.maxHP;
						u.mp = u.maxMP;
						u.SendUnitUpdated();
					}
				}
			}
			else if (c.type == (int) SolsavikMapEventCommand.ADD_DAMAGE)
			{
				foreach (var u in targetList)
				{
					if (u != null)
					{
						if (Utility.GetArg(c, "type", 0) == 0)
							u.AddDamage(null, Utility.GetArg(c, "amount", 0), -1, false, true, -1);
						else
							u.AddDamage(null, u.GetVar(Utility.GetArg(c, "varAmountID", 0)), -1, false, true, -1);
					}
				}
			}
			else if (c.type == (int) SolsavikMapEventCommand.SET_DEAD)
			{
				foreach (var u in targetList)
				{
					if (u != null)
					{
						u.HandleDead(_eventUnit);
						u.SendUnitUpdated();
					}
				}
			}
			else if (c.type == (int) SolsavikMapEventCommand.CHANGE_JOB)
			{
				foreach (var u in targetList)
				{
					if (u != null)
					{
						var targetType = Utility.GetArg(c, "targetType", 0);
						var jobID = 0;
						if (targetType == 0)
							jobID = Utility.GetArg(c, "jobID", 0);
						else if (targetType == 1)
							jobID = (int) u.GetVar(Utility.GetArg(c, "variableID", 0));
						var keepSkills = Utility.GetArg(c, "keepSkills", false);
						var keepEquipSlots = Utility.GetArg(c, "keepEquipSlots", false);
						u.player.SetJob(jobID, keepSkills, keepEquipSlots);
					}
				}
			}
			else if (c.type == (int) SolsavikMapEventCommand.SET_PATH_WAIT)
			{
				// Polls every 100 ms until the last MOVE_PATH target has no queued path and no
				// current path, or until the run is stopped.
				if (_lastMovePathTarget == null) return;
				while (_thread != null)
				{
					if (!_lastMovePathTarget.movePaths.IsEmpty ||
						 _lastMovePathTarget.currentMovePath != null)
					{
						Thread.Sleep(100);
						continue;
					}
					else break;
				}
			}
			else if (c.type == (int) SolsavikMapEventCommand.SPAWN_POPUP_EVENT)
			{
				var targetID = Utility.GetArg(c, "targetID");
				if (!string.IsNullOrEmpty(targetID))
				{
					var eventUnit = _field?.GetEventUnitByID(Utility.GetArg(c, "targetID", ""));
					if (eventUnit != null)
						eventUnit.Say(FormatString(Utility.GetArg(c, "text", ""), _mainUnit), uint.MaxValue);
					return;
				}

				foreach (var u in targetList)
				{
					if (u != null)
						u.Say(FormatString(Utility.GetArg(c, "text", ""), u), uint.MaxValue);
				}
			}
			else if (c.type == (int) SolsavikMapEventCommand.SET_TEAM_TAG)
			{
				foreach (var u in targetList)
				{
					if (u != null)
					{
						// The pet is given the same team tag, so it stays on its owner's side.
						u.teamTag = Utility.GetArg<uint>(c, "teamTag", 0);
						if (u.pet != null)
						{
							u.pet.teamTag = Utility.GetArg<uint>(c, "teamTag", 0);
							u.pet.SendUnitUpdated();
						}

						u.SendUnitUpdated();
					}
				}
			}
			else if (c.type == (int) SolsavikMapEventCommand.SET_CENTER_LABEL)
			{
				// targetType 0 goes to the whole room, 1 to the field, 2 to each target with its
				// own formatting, and 3 to the main unit's party.
				var targetType = Utility.GetArg(c, "targetType", 0);
				if (targetType == 0) // Room
				{
					var text = FormatString(Utility.GetArg(c, "text"), _mainUnit);
					_room.SendCenterLabel(text);
				}
				else if (targetType == 1) // Map
				{
					CheckNotNull(_room, _field, c);
					var text = FormatString(Utility.GetArg(c, "text"), _mainUnit);
					_field.SendPacket(Packet.Type.SendCenterLabel, new SendCenterLabel {text = text});
				}
				else if (targetType == 2) // Unit
				{
					foreach (var u in targetList)
					{
						if (u != null)
						{
							var text = FormatString(Utility.GetArg(c, "text"), u);
							u.SendCenterLabel(text);
						}
					}
				}
				else if (targetType == 3) // Party
				{
					CheckNotNull(_room, _mainUnit, c);
					var text = FormatString(Utility.GetArg(c, "text"), _mainUnit);
					if (_mainUnit.party != null)
						_mainUnit.party.SendCenterLabel(text);
				}
			}
			else if (c.type == (int) SolsavikMapEventCommand.SET_WEATHER)
			{
				if (_field == null)
					return;
				_field.weather = Utility.GetArg(c, "type", 0);
				SendCommandToField(c);
			}
			else if (c.type == (int) SolsavikMapEventCommand.INPUT_ITEM)
			{
				// Clearing the previous selection means a reply without an item goes to branch 1,
				// and any open trade is ended.
				_selectedItemID = 0;
				SendCommandTo(_mainUnit, c);
				waitReply = true;
				_mainUnit.player.trade?.Destroy();
			}
			else if (c.type == (int) SolsavikMapEventCommand.SET_TONE)
			{
				if (_field == null)
					return;
				_field.tone = (uint) Utility.GetArg(c, "color", 0);
				SendCommandToField(c);
				waitReply = true;
			}
			else if (c.type == (int) SolsavikMapEventCommand.SET_CHARACTER_ID)
			{
				foreach (var u in targetList)
				{
					if (u != null)
					{
						if (Utility.GetArg(c, "targetType", 0) == 0)
							u.player.SetCharacterID(Utility.GetArg(c, "characterID", 0));
						else
							u.player.SetCharacterID((int)u.GetVar(Utility.GetArg(c, "characterID", 0)));
					}
				}
			}
			else if (c.type == (int) SolsavikMapEventCommand.MOVE_PATH)
			{
				// An empty targetID moves the main unit, "EVENT" moves this event, and any other
				// ID moves that field event. The path queue is replaced, and the unit is
				// remembered for SET_PATH_WAIT.
				MovableUnit u;
				var targetID = Utility.GetArg(c, "targetID");
				if (string.IsNullOrEmpty(targetID))
					u = _mainUnit;
				else if (targetID == "EVENT")
					u = _eventUnit;
				else
					u = _field.GetEventUnitByID(Utility.GetArg(c, "targetID", ""));
				if (u != null)
				{
					_lastMovePathTarget = u;
					u.ClearPaths();
					u.AddPaths(c);
				}
			}
			else if (c.type == (int) SolsavikMapEventCommand.SET_HOME)
			{
				var homeType = Utility.GetArg(c, "type", 0);
				var homeMapID = Utility.GetArg(c, "mapID", 0);
				var homeX = Utility.GetArg(c, "x", 0);
				var homeY = Utility.GetArg(c, "y", 0);
				foreach (var u in targetList)
				{
					if (u != null)
					{
						// With type 1 every unit reads its own home from its variables, which
						// overwrite the shared locals before use.
						if (homeType == 1)
						{
							homeMapID = (int) u.GetVar(Utility.GetArg(c, "varMapID", 0));
							homeX = (int) u.GetVar(Utility.GetArg(c, "varMapX", 0));
							homeY = (int) u.GetVar(Utility.GetArg(c, "varMapY", 0));
						}

						u.player.data.homeMapID = homeMapID;
						u.player.data.homeMapTileX = homeX;
						u.player.data.homeMapTileY = homeY;
					}
				}
			}
			else if (c.type == (int) SolsavikMapEventCommand.SET_HERO)
			{
				foreach (var u in targetList)
				{
					if (u != null)
					{
						// Resets the level to 1 and EXP to 0, saves, and then refreshes stats and
						// both client views.
						u.player.data.level = 1;
						u.player.data.exp = 0;
						u.player.Save(false);
						u.player.SendRoomPlayerUpdated();
						u.RefreshStats();
						u.SendUnitUpdated();
					}
				}
			}
			else if (c.type == (int) SolsavikMapEventCommand.SET_SKILLBAR)
			{
				foreach (var u in targetList)
				{
					if (u != null)
					{
						var quickSlot = Utility.GetSafe(u.player.data.quickSlots, Utility.GetArg(c, "id", 0));
						// A missing quick slot returns from the whole command, so remaining
						// targets are skipped.
						if (quickSlot == null)
							return;
						// type 0 empties the slot, 1 assigns an item and 2 assigns a skill; the
						// unused field is always set to -1.
						var type = Utility.GetArg(c, "type", 0);
						if (type == 0)
						{
							quickSlot.itemID = -1;
							quickSlot.skillDataID = -1;
						}
						else if (type == 1)
						{
							quickSlot.itemID = Utility.GetArg(c, "itemID", 0);
							quickSlot.skillDataID = -1;
						}
						else if (type == 2)
						{
							quickSlot.itemID = -1;
							quickSlot.skillDataID = Utility.GetArg(c, "skillID", 0);
						}

						u.player.SendRoomPlayerUpdated((uint) RoomPlayer.UpdateFlags.QUICK_SLOT);
					}
				}
			}
			else if (c.type == (int) SolsavikMapEventCommand.CHANGE_LEADERBOARD)
			{
				if (_mainUnit == null)
					return;
				long rankScore = 0;
				if (Utility.GetArg(c, "type", 0) == 0)
					rankScore = Utility.GetArg<long>(c, "value", 0);
				else
					rankScore = _mainUnit.GetVar(Utility.GetArg(c, "varID", 0));
				var today = DateTime.UtcNow;
				// The key combines the UTC year and the ISO week; for example, ISO week 7 gives
				// year*100 + 7.
				var yweek = today.Year * 100 + Utility.GetIso8601WeekOfYear(DateTime.UtcNow);
				var controlType = Utility.GetArg(c, "controlType", 0);
				// Delete is done by setting the score to 0.
				if (controlType == 0) // Set
					GameRankModel.Set(_room.game.id, _mainUnit.player.id, Utility.GetArg(c, "id", 0), rankScore, yweek);
				else if (controlType == 1) // AddScore
					GameRankModel.Add(_room.game.id, _mainUnit.player.id, Utility.GetArg(c, "id", 0), rankScore, yweek);
				else if (controlType == 2) // Delete
					GameRankModel.Set(_room.game.id, _mainUnit.player.id, Utility.GetArg(c, "id", 0), 0, yweek);
			}
			else if (c.type == (int) SolsavikMapEventCommand.SHOW_LEADERBOARD)
			{
				SendCommandTo(_mainUnit, c);
				waitReply = true;
			}
			else if (c.type == (int) SolsavikMapEventCommand.SHOW_STORAGE)
			{
				// With type 1 the storage capacity is taken from a main unit variable.
				if (Utility.GetArg(c, "type", 0) == 1)
					Utility.SetArg(c, "capacity", _mainUnit.GetVar(Utility.GetArg(c, "capacityVarID", 0)));
				SendCommandTo(_mainUnit, c);
				waitReply = true;
			}
			else if (c.type == (int) SolsavikMapEventCommand.INPUT_FATIGUE)
			{
				// valueType 0 adds fatigue and 1 subtracts it. With enable set, the amount comes
				// from each unit's own variable.
				var actionType = Utility.GetArg(c, "valueType", 0);
				var useVarValue = Utility.GetArg(c, "enable", false);
				var varValue = Utility.GetArg(c, "amount", 0);
				foreach (var u in targetList)
				{
					if (u != null)
					{
						if (actionType == 0)
						{
							if (useVarValue)
								u.player.AddFatigue(u.GetVar(Utility.GetArg(c, "varAmountID", 0)));
							else
								u.player.AddFatigue(varValue);
						}
						else if (actionType == 1)
						{
							if (useVarValue)
								u.player.AddFatigue(-u.GetVar(Utility.GetArg(c, "varAmountID", 0)));
							else
								u.player.AddFatigue(-varValue);
						}
					}
				}
			}
			else if (c.type == (int) SolsavikMapEventCommand.APPEAR_PET)
			{
				// The pet ID comes from petID or from a main unit variable, and a negative ID does
				// nothing. Character and job data must both exist. Saved pet data with that ID is
				// reused; otherwise new level-1 pet data is appended to the player. Nothing spawns
				// while a pet is already out.
				var id = -1;
				var petCharacterID = Utility.GetArg(c, "petCharacterID", 0);
				var jobID = Utility.GetArg(c, "jobID", 0);
				var petCharacterData = Utility.GetSafe(_room.data.characters, petCharacterID);
				var petJobData = Utility.GetSafe(_room.data.jobs, jobID);
				var targetPosID = Utility.GetArg(c, "targetType", 0);
				if (targetPosID == 0)
					id = Utility.GetArg(c, "petID", 0);
				else if (targetPosID == 1)
					id = (int) _mainUnit.GetVar(Utility.GetArg(c, "variableID", 0));
				if (_field == null || id < 0) return;
				if (petCharacterData != null && petJobData != null)
				{
					var pt = PetUnit.GetSpawnPosition(_field, c);
					if (pt == null)
						pt = Utility.GetArg(c, "targetID") == "EVENT" ?
						  _eventUnit?.position :
						  _mainUnit?.position;
					if (pt != null)
					{
						PetUnit unit = null;
						var playerData = _mainUnit.player.data.petData.FirstOrDefault(x => x.id == id);
						if (playerData != null)
						{
							if (_mainUnit.pet != null)
								return;
							// 기존 펫 가져오기
							unit = new PetUnit(_room, c, pt.Value, playerData, _mainUnit);
						}
						else
						{
							if (_mainUnit.pet != null)
								return;
							var petData = new TOnlinePetData
							{
								id = id,
								level = 1,
								exp = 0,
								jobID = jobID,
								characterID = petCharacterID,
								name = Utility.GetSafe(_mainUnit.room.data.characters, petCharacterID).name
							};

							_mainUnit?.player.data.petData.Add(petData);
							unit = new PetUnit(_room, c, pt.Value, petData, _mainUnit);
						}

						_field.JoinUnit(unit, pt.Value);
						_mainUnit.RefreshStats();
					}
				}
			}
			else if (c.type == (int) SolsavikMapEventCommand.DISAPPEAR_PET)
			{
				// Removes the active pet from the field and refreshes the owner's stats; the
				// stored pet data is kept.
				if (_mainUnit?.pet == null)
					return;
				_mainUnit.pet.LeaveField();
				_mainUnit.pet = null;
				_mainUnit.RefreshStats();
			}
			else if (c.type == (int) SolsavikMapEventCommand.GET_PET)
			{
				// The "amount" argument is either the pet ID itself or the variable that holds it.
				// Matching pet data is deleted, and if a pet is out it is removed from the field
				// first.
				var targetID = Utility.GetArg(c, "targetType", 0);
				var id = targetID == 0 ? Utility.GetArg(c, "amount", 0) : _mainUnit.GetVar(Utility.GetArg(c, "amount", 0));
				var petData = _mainUnit?.player.data.petData.FirstOrDefault(x => x.id == id);
				if (petData == null)
					return;
				if (_mainUnit?.pet != null)
				{
					_mainUnit.pet.LeaveField();
					_mainUnit.pet = null;
				}

				_mainUnit?.player.data.petData.Remove(petData);
				_mainUnit?.RefreshStats();
			}
			else if (c.type == (int) SolsavikMapEventCommand.EDIT_PET)
			{
				// Character and job change only if the new data exists. EXP changes only while the
				// pet is out. After a change to character, job or name, an active pet is rebuilt
				// at the same position.
				var targetType = Utility.GetArg(c, "targetType", 0);
				var id = 0;
				if (targetType == 1)
					id = (int)_mainUnit.GetVar(Utility.GetArg(c, "variableID", 0));
				else
					id = Utility.GetArg(c, "petID", 0);

				var checkCharacter = Utility.GetArg(c, "checkCharacter", false);
				var checkJob = Utility.GetArg(c, "checkJob", false);
				var checkName = Utility.GetArg(c, "checkName", false);
				var checkEXP = Utility.GetArg(c, "checkEXP", false);
				var petData = _mainUnit.player.data.petData.FirstOrDefault(x => x.id == id);
				if (petData == null)
					return;
				if (checkCharacter)
				{
					var petCharacterID = Utility.GetArg(c, "characterID", 0);
					var petCharacterData = Utility.GetSafe(_room.data.characters, petCharacterID);
					if (petCharacterData != null)
						petData.characterID = petCharacterID;
				}

				if (checkJob)
				{
					var petJobID = Utility.GetArg(c, "jobID", 0);
					var petJobData = Utility.GetSafe(_room.data.jobs, petJobID);
					if (petJobData != null)
						petData.jobID = petJobID;
				}

				if (checkName)
				{
					petData.name = Utility.GetArg(c, "name");
				}

				if (_mainUnit.pet != null)
				{
					if (checkEXP)
					{
						var checkEXPType = Utility.GetArg(c, "targetEXPType", 0);
						if (checkEXPType == 0)
						{
							var tagretEXPValueType = Utility.GetArg(c, "targetEXPValueType", 0);
							long amountEXP = 0;
							if (tagretEXPValueType == 0)
								amountEXP = Utility.GetArg(c, "amountEXP", 0);
							else if (tagretEXPValueType == 1)
								amountEXP = _mainUnit.GetVar(Utility.GetArg(c, "variableEXP", 0));
							_mainUnit.pet.AddEXP(amountEXP, true);
						}
						else if (checkEXPType == 1)
						{
							_mainUnit.pet.ResetLevelEXP();
						}
					}

					// Update Pet
					if (checkCharacter || checkJob || checkName)
					{
						var pos = _mainUnit.pet.position;
						_field.LeaveUnit(_mainUnit.pet);
						var unit = new PetUnit(_room, c, pos, petData, _mainUnit);
						_field.JoinUnit(unit, pos);
					}
				}

				_mainUnit.RefreshStats();
			}else if (c.type == (int)SolsavikMapEventCommand.SHOW_SIGNBOARD) 
			{
				SendCommandTo(_mainUnit, c);
				waitReply = true;
			}else if (c.type == (int)SolsavikMapEventCommand.CALL_CLIENT_SCRIPT) {
				SendCommandTo(_mainUnit, c);
				waitReply = true;
			}
			else if (c.type == (int)SolsavikMapEventCommand.REFRESH_BACKGROUND) {
				var gotImage = _mainUnit;
			}
			else if (c.type == (int)SolsavikMapEventCommand.SPLIT_PATH) {
				SendCommandTo(_mainUnit, c);
				waitReply = true;
			}
			else if (c.type == (int) SolsavikMapEventCommand.SET_SCOREBOARD)
			{
				// type 0 picks a player stat by name (an unknown name leaves the type unchanged),
				// 1 a variable and 2 an item count. state 1 shows the board and any other value
				// hides it.
				var scoreType = Utility.GetArg(c, "type", 0);
				if (scoreType == 0)
				{
					var playerStat = Utility.GetArg(c, "playerStat");
					if (playerStat == "level")
						_room.scoreboard.type = Scoreboard.Type.LEVEL;
					else if (playerStat == "gameMoney")
						_room.scoreboard.type = Scoreboard.Type.GAME_MONEY;
					else if (playerStat == "exp")
						_room.scoreboard.type = Scoreboard.Type.EXP;
				}
				else if (scoreType == 1)
				{
					_room.scoreboard.type = Scoreboard.Type.VARIABLE;
					_room.scoreboard.varID = Utility.GetArg(c, "varID", 0);
				}
				else if (scoreType == 2)
				{
					_room.scoreboard.type = Scoreboard.Type.ITEM_COUNT;
					_room.scoreboard.itemDataID = Utility.GetArg(c, "playerItemID", 0);
				}

				_room.showScoreboard = Utility.GetArg(c, "state", 0) == 1;
				_room.scoreboard.Invalidate();
			}
			else if (c.type == (int) SolsavikMapEventCommand.SET_SKILL_LEVEL)
			{
				foreach (var u in targetList)
				{
					if (u != null)
					{
						// targetType 0 takes one owned skill; otherwise the inclusive range is
						// scanned and skills the player lacks are reported to the console.
						// Decrease stops at 0.
						var skillIDList = new List<int>();
						if (Utility.GetArg(c, "targetType", 0) == 0)
						{
							var targetSkill = u.player.GetSkill(Utility.GetArg(c, "skillID", 0));
							if (targetSkill != null)
								skillIDList.Add(targetSkill.dataID);
						}
						else
						{
							var skillRangeEnd = Utility.GetArg(c, "skillRangeEnd", 0);
							for (var i = Utility.GetArg(c, "skillRangeStart", 0); i <= skillRangeEnd; ++i)
							{
								if (u.player.GetSkill(i) != null)
									skillIDList.Add(u.player.GetSkill(i).dataID);
								else
									Console.WriteLine("Have no Skill " + i);
							}
						}

						foreach (var skillID in skillIDList)
						{
							var skill = u.player.GetSkill(skillID);
							if (skill != null)
							{
								var rstLevel = Utility.GetArg(c, "txtLevel", 0);
								var valueType = Utility.GetArg(c, "type", 0);
								if (valueType == 0) // Increase
									skill.level = skill.level + rstLevel;
								else if (valueType == 1) // Decrease
									skill.level = Math.Max(0, skill.level - rstLevel);
								else if (valueType == 2) // Set
									skill.level = rstLevel;
							}
						}

						u.player.SendRoomPlayerUpdated((uint) RoomPlayer.UpdateFlags.QUICK_SLOT);
					}
				}
			}
			else if (c.type == (int) SolsavikMapEventCommand.END_GAME)
			{
				// Scores for every room player are computed and stored first, so each target's
				// EndGame receives the full results list. Targets are removed from the room only
				// in a second pass, after every EndGame call.
				var scoreboardType = Scoreboard.Type.NONE;
				var scoreVarID = -1;
				var scoreItemDataID = -1;
				var scoreType = Utility.GetArg(c, "scoreType", 0);
				if (scoreType == 0)
				{
					var playerStat = Utility.GetArg(c, "playerStat");
					if (playerStat == "level")
						scoreboardType = Scoreboard.Type.LEVEL;
					else if (playerStat == "gameMoney")
						scoreboardType = Scoreboard.Type.GAME_MONEY;
					else if (playerStat == "exp")
						scoreboardType = Scoreboard.Type.EXP;
				}
				else if (scoreType == 1)
				{
					scoreboardType = Scoreboard.Type.VARIABLE;
					scoreVarID = Utility.GetArg(c, "varID", 0);
				}
				else if (scoreType == 2)
				{
					scoreboardType = Scoreboard.Type.ITEM_COUNT;
					scoreItemDataID = Utility.GetArg(c, "playerItemID", 0);
				}

				var endGameData = new List<TEndGameData>();
				foreach (var roomPlayer in _room.players)
				{
					var score = _room.scoreboard.GetScoreByType(roomPlayer, scoreboardType, scoreVarID, scoreItemDataID);
					roomPlayer.endGameScore = score;
					endGameData.Add(new TEndGameData {playerID = roomPlayer.id, score = score});
				}

				foreach (var u in targetList)
				{
					if (u != null)
					{
						_room.SendSay(0xFF00FF00, "{0} 님이 게임에서 나갔습니다.", u.player.name);
						u.player.EndGame(Utility.GetArg(c, "state", 0), endGameData);
					}
				}

				foreach (var u in targetList)
				{
					if (u != null)
						_room.LeavePlayer(u.player.player);
				}
			}
			else if (c.type == (int) SolsavikMapEventCommand.SKILL_COMMAND)
			{
				// Created on first use, owned by the event unit or else the main unit, and reused
				// for every later SKILL_COMMAND. Update drives it, and _Run waits for it to
				// finish.
				if (_skillManager == null)
				{
					MovableUnit owner;
					if (_eventUnit != null)
						owner = _eventUnit;
					else
						owner = _mainUnit;
					_skillManager = new SkillManager(_room, owner, this, _skillCommandShotData);
				}

				_skillManager.AddSkillCommand(c, ref waitReply, null);
			}
			else if (c.type == (int) SolsavikMapEventCommand.SET_TARGET_UNIT)
			{
				// For type 1 with targetType 0, the event ID is resolved to a unit ID; a missing
				// field or event sends nothing.
				if (Utility.GetArg(c, "type", 0) == 1 && Utility.GetArg(c, "targetType", 0) == 0)
				{
					if (_field == null)
						return;
					var targetEvent = Utility.GetArg(c, "targetEvent");
					if (targetEvent == null)
						return;
					var eventUnit = _field.GetEventUnitByID(targetEvent);
					if (eventUnit == null)
						return;
					Utility.SetArg(c, "targetUnitID", eventUnit.id);
				}

				SendCommandTo(_mainUnit, c);
			}
			else
				foreach (var u in targetList)
					SendCommandTo(u, c);
		}

		/// <summary>
		/// Posts a script error naming the command type to the room, falling back to the numeric
		/// type if the first attempt throws, and then throws. The exception ends the run through
		/// _Run's catch, except inside Handle_SetVariable's swallowing try. It returns true
		/// otherwise.
		/// </summary>
		private static bool CheckNotNull(Room room, PlayerUnit o, TGameMapEventCommand c)
		{
			if (o == null)
			{
				string msg;
				try
				{
					msg = $"You can't use unit variable in command type={Enum.GetName( typeof(SolsavikMapEventCommand), c.type )}";
					room.SendSay((uint)roomSayColor.ScriptError,msg);
				}
				catch
				{
					msg = $"You can't use unit variable in command type={c.type}";
					room.SendSay((uint)roomSayColor.ScriptError,msg);
				}
				
				throw new Exception(msg);
			}

			return o != null;
		}

		private static bool CheckNotNull(Room room, Field o, TGameMapEventCommand c)
		{
			if (o == null)
			{
				string msg;
				try
				{
					msg = $"You can't use field variable in command type={Enum.GetName( typeof(SolsavikMapEventCommand), c.type )}";
					room.SendSay((uint)roomSayColor.ScriptError,msg);
				}
				catch
				{
					msg = $"You can't use field variable in command type={c.type}";
					room.SendSay((uint)roomSayColor.ScriptError,msg);
				}
				
				throw new Exception(msg);
			}

			return o != null;
		}

		/// <summary>
		/// Wraps a single command in a GotEventCommand packet; a null unit is ignored.
		/// </summary>
		private void SendCommandTo(MovableUnit unit, TGameMapEventCommand cursor)
		{
			if (unit == null)
				return;
			var p2 = new GotEventCommand();
			p2.commands.Add(cursor);
			unit.SendPacket(Packet.Type.GotEventCommand, p2);
		}

		/// <summary>
		/// Broadcasts the command to everyone on the field; without a field nothing is sent.
		/// </summary>
		public void SendCommandToField(TGameMapEventCommand cursor)
		{
			if (_field == null)
				return;
			var p2 = new GotEventCommand();
			p2.commands.Add(cursor);
			_field.SendPacket(Packet.Type.GotEventCommand, p2);
		}

		/// <summary>
		/// Ignored once the run has stopped. A reply is accepted only if its type matches the
		/// running command and CheckValidNPCCommandReply accepts it. The result and item are stored
		/// before the flag is set and the waiter is pulsed.
		/// </summary>
		public void HandlePacket(Packet p)
		{
			if (_thread == null) return;
			if (p.type == Packet.Type.NPCCommandReply)
			{
				var msg = Utility.Get<NPCCommandReply>(p);
				if (_lastCommand == null || _lastCommand.type != msg.type)
					return;
				if (!CheckValidNPCCommandReply(_lastCommand, msg))
					return;
				_lastResult = msg.result;
				_selectedItemID = msg.itemID;
				lock (_waitReplyHandle)
				{
					_replyReceived = true;
					Monitor.Pulse(_waitReplyHandle);
				}
			}
			else if (p.type == Packet.Type.BuyNPCItem)
			{
				// Handled only while BUY_ITEM is the current command; it never pulses the waiter.
				// The option is found by index in the command's "items" JSON and must name the
				// same item ID. priceType 1 charges game money at option price times count, 2
				// charges cash money (monetization must be enabled), and anything else charges the
				// catalog buyerPrice times count. For example, price 50 for count 3 charges 150.
				var msg = Utility.Get<BuyNPCItem>(p);
				if (_lastCommand == null || _lastCommand.type != (int) SolsavikMapEventCommand.BUY_ITEM)
					return;
				JSONNode buyItemOption;
				try
				{
					// Missing JSON, a non-array value or an index out of range all end up here and
					// answer with an incorrect-format result.
					buyItemOption = (JSON.Parse(Utility.GetArg(_lastCommand, "items", "")) as JSONArray)[msg.index];
				}
				catch (Exception)
				{
					_mainUnit.player.SendPacket(p.id, Packet.Type.BuyNPCItemResult, new BuyNPCItem.Result {status = (int) GlobalString.tr_incorrect_format, message = _mainUnit.player.GetString((int) GlobalString.tr_incorrect_format)});
					return;
				}

				var item = Utility.GetSafe(_room.data.items, msg.itemID);
				if (item == null || buyItemOption["itemID"].AsInt != msg.itemID)
				{
					_mainUnit.player.SendPacket(p.id, Packet.Type.BuyNPCItemResult, new BuyNPCItem.Result {status = (int) GlobalString.tr_incorrect_format, message = _mainUnit.player.GetString((int) GlobalString.tr_incorrect_format)});
					return;
				}

				if (buyItemOption["priceType"].AsInt == 1)
				{
					if (!_mainUnit.player.UseGameMoney(buyItemOption["price"].AsLong * msg.count, true, false))
					{
						_mainUnit.player.SendPacket(p.id, Packet.Type.BuyNPCItemResult, new BuyNPCItem.Result {status = (int) GlobalString.tr_not_enough_gold, message = _mainUnit.player.GetString((int) GlobalString.tr_not_enough_gold)});
						return;
					}

					_room.scriptManager.onBuyGameMoneyItem.Call(_mainUnit?.scriptUnit, msg.itemID, msg.count);
				}
				else if (buyItemOption["priceType"].AsInt == 2)
				{
					if (!_room.isMonetizationEnabled)
					{
						_mainUnit.player.SendPacket(p.id, Packet.Type.BuyNPCItemResult, new BuyNPCItem.Result {status = (int)GlobalString.tr_not_supported, message = _mainUnit.player.GetString((int)GlobalString.tr_not_supported)});
						return;
					}

					if (_mainUnit.player.player.UseCashMoney(buyItemOption["price"].AsInt * msg.count, _room.game.id, _room.game.player_id) == null)
					{
						_mainUnit.player.SendPacket(p.id, Packet.Type.BuyNPCItemResult, new BuyNPCItem.Result {status = (int) GlobalString.tr_not_enough_diamond, message = _mainUnit.player.GetString((int) GlobalString.tr_not_enough_diamond)});
						return;
					}

					_room.DispatchEvent(SolsavikEventType.ROOM_USED_CASH_MONEY, new SolsavikEventUsedCashMoney {sender = _mainUnit.player, itemID = msg.itemID.ToString(), count = msg.count});
				}
				else
				{
					if (!_mainUnit.player.UseGameMoney((long) item.buyerPrice * msg.count, true, false))
					{
						_mainUnit.player.SendPacket(p.id, Packet.Type.BuyNPCItemResult, new BuyNPCItem.Result {status = (int) GlobalString.tr_not_enough_gold, message = _mainUnit.player.GetString((int) GlobalString.tr_not_enough_gold)});
						return;
					}

					_room.scriptManager.onBuyGameMoneyItem.Call(_mainUnit?.scriptUnit, msg.itemID, msg.count);
				}

				// The item is granted only after a successful charge, and then the buyer gets the
				// success message.
				_mainUnit.player.AddItem(msg.itemID, msg.count, false, false);
				_mainUnit.player.SendRoomPlayerUpdated((uint) RoomPlayer.UpdateFlags.EQUIP_SLOT);
				_mainUnit.player.SendPacket(p.id, Packet.Type.BuyNPCItemResult, new BuyNPCItem.Result {status = (int) GlobalString.tr_npc_buy_item_success, message = _mainUnit.player.GetString((int) GlobalString.tr_npc_buy_item_success, item.name)});
			}
		}

		/// <summary>
		/// Always returns true, but may change l.itemID or push frames. TELEPORT replies pass
		/// unchanged. SHOW_SIGNBOARD resets its variable and pushes branch 0. INPUT_ITEM checks the
		/// item. CALL_CLIENT_SCRIPT picks branch 0 for result 1 or more and branch 1 otherwise.
		/// </summary>
		private bool CheckValidNPCCommandReply(TGameMapEventCommand c, NPCCommandReply l)
		{
			if (c.type == (int) SolsavikMapEventCommand.TELEPORT)
				return true;
			if (c.type == (int) SolsavikMapEventCommand.SHOW_SIGNBOARD)
			{
				_mainUnit.SetVar(Utility.GetArg(c, "varID", 0), 0);
				_stacks.Add(new EventStack(c.type, c.branches[0].children));
				return true;
			}

			if (c.type == (int) SolsavikMapEventCommand.INPUT_ITEM)
			{
				_mainUnit.player.trade?.Destroy();
				// Replies with no item pass as is; HandleCommandReply then takes branch 1.
				if (l.itemID <= 0)
					return true;
				var itemType = Utility.GetArg(c, "itemType", 11);
				var prevItem = _mainUnit?.player.GetItem(l.itemID);
				// An item the player doesn't own, or one in a trade, becomes -1, which sends the
				// event down branch 1.
				if (prevItem == null || prevItem.inTrade)
				{
					l.itemID = -1;
					return true;
				}

				var dataItem = Utility.GetItem(_room.data, prevItem.dataID);
				// 11 is '--ANY--'
				if (itemType < 11 && itemType >= 0)
				{
					if (dataItem.type != itemType)
						l.itemID = -1;
				}
				// 12 is '--ANY WEAPONS--'
				else if (itemType == 12)
				{
					if (dataItem.type != 0 &&
							dataItem.type != 1 &&
							dataItem.type != 2 &&
							dataItem.type != 3 &&
							dataItem.type != 4 &&
							dataItem.type != 5 &&
							dataItem.type != 6 &&
							dataItem.type != 7)
						l.itemID = -1;
				}
				// 13 is '--ANY EQUIPS---'
				else if (itemType == 13)
				{
					if (dataItem.type != 0 &&
							dataItem.type != 1 &&
							dataItem.type != 3 &&
							dataItem.type != 4 &&
							dataItem.type != 5 &&
							dataItem.type != 6 &&
							dataItem.type != 7)
						l.itemID = -1;
				}
				// 14 is '---ANY HEALS---'
				else if (itemType == 14)
				{
					if (dataItem.type != 8 &&
							dataItem.type != 10)
						l.itemID = -1;
				}
				// 15 is '---ANY SPECIALS---'
				else if (itemType == 15)
				{
					if (dataItem.type != 0 &&
							dataItem.type != 1 &&
							dataItem.type != 3 &&
							dataItem.type != 4)
						l.itemID = -1;
				}
				// 16 is '--ANY INFINITE--'
				else if (itemType == 16)
				{
					if (dataItem.type != 5 &&
							dataItem.type != 6 &&
							dataItem.type != 7)
						l.itemID = -1;
				}
			}
			else if (c.type == (int) SolsavikMapEventCommand.CALL_CLIENT_SCRIPT)
			{
				if (l.result >= 1)
				{
					_stacks.Add(new EventStack(c.type, c.branches[0].children));
				}
				else
				{
					_stacks.Add(new EventStack(c.type, c.branches[1].children));
				}
			}

			return true;
		}
	}
}
