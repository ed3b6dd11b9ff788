/*
 * Runs one event's command tree for a player, a map event or a common event on a pooled background
 * thread. The branches field is a stack of command frames: the last frame runs, and branching,
 * looping and calling commands push child frames. Start queues Run, which executes each command
 * through ExecuteCommand. For commands the client must answer, Run blocks in WaitForReply until
 * HandlePacket stores the reply and pulses the shared sync monitor; ContinueAfter and ApplyReply
 * then turn that answer into the next frame. ResetState clears runToken to stop the loop from
 * another thread, and callbacks queued with QueueCompletion run once the stack is empty.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using System.Threading;

using log4net;

using Actions;
using App.Sheets.Translation;
using Dialogs;
using Game;
using Game.Messages;
using Game.Pets;
using GameData;
using GameMessages;
using Localization;
using MapEvent = Actions.MapEvent;
using Unit = Game.Unit;
using NPCCommandReply = network.NPCCommandReply;

namespace Core
{
    /// <summary>
    /// One instance serves one invocation of an event. Instances share only the static pool and
    /// logger; all other state belongs to that run.
    /// </summary>
    public class EventRunner
    {
        /// <summary>
        /// Shared by all runners. Run logs through it when a command throws and the run is aborted.
        /// </summary>
        private static readonly ILog log;
        /// <summary>
        /// One pool serves every runner. Run keeps its pool thread for the whole event while it
        /// sleeps and blocks on the monitor for replies, delays and moves, so each running event
        /// occupies a thread. The pool keeps at least eight threads and has no upper bound on how
        /// many it adds.
        /// </summary>
        private static Amib.Threading.SmartThreadPool threadPool;

        private GameInstance game;
        private MapInstance map;
        private PlayerCharacter player;
        /// <summary>
        /// The event that owns this run, or null for runs without one. Its id keys self switches,
        /// it is the default unit for positions and moves, and when present it owns the effect
        /// manager.
        /// </summary>
        private MapEvent mapEvent;
        /// <summary>
        /// Index chosen in the client's last reply (reply.result), read by ContinueAfter to pick a
        /// child frame. Negative or out-of-range values pick no branch.
        /// </summary>
        private int selectedBranch;
        /// <summary>
        /// Running flag and stop signal: non-null from Start until the run stops. ResetState, a
        /// missing command or a thrown exception clear it, and every loop and wait in Run,
        /// WaitForReply and the wait-for-move command gives up at its next check.
        /// </summary>
        private object runToken;
        /// <summary>
        /// The command being executed. HandlePacket compares incoming replies with its type from
        /// another thread, so a reply meant for an earlier command is dropped.
        /// </summary>
        private GameMapEventCommand currentCommand;
        /// <summary>
        /// Item id returned by the client for an item-select command. ApplyReply turns an
        /// unacceptable item into -1, and ContinueAfter treats any value of zero or less as no
        /// selection.
        /// </summary>
        private long selectedItemId;
        /// <summary>
        /// Created by the first effect command and reused for later ones. Run waits for it to
        /// report done before finishing, and ResetState releases and drops it.
        /// </summary>
        private EffectManager effectManager;
        private SkillCastInfo castInfo;
        /// <summary>
        /// -1 for runs that are not common events. A call-common-event command overwrites it, and
        /// it becomes the key of the purchase event emitted after a paid choice.
        /// </summary>
        private int commonEventId;
        /// <summary>
        /// Set once a message or choice window has been sent, so that Run sends the closing packet
        /// and clears the busy flag when it ends normally.
        /// </summary>
        private bool messageShown;
        /// <summary>
        /// Unit most recently given a move route; the wait-for-move command polls its path state.
        /// </summary>
        private Unit movingUnit;

        /// <summary>
        /// Stack of command frames; the last element is the one Run executes. Branch, loop and
        /// common-event commands push frames, while break, jump and exit commands pop them. An
        /// empty stack means the run has finished.
        /// </summary>
        private InterpreterList<SpawnQueue> branches = new InterpreterList<SpawnQueue>();
        /// <summary>
        /// Monitor shared by Run's thread and the threads that call HandlePacket, WakeWaiter and
        /// ResetState. The replied flag is read and written only while it is held.
        /// </summary>
        private readonly object sync = new object();
        /// <summary>
        /// Records that a reply has come for the current command. Without it, a Pulse sent before
        /// Run reaches Monitor.Wait would be lost and Run would block for a full timeout slice. Run
        /// resets it to false before each command, so an old reply cannot satisfy the next wait.
        /// </summary>
        private bool replied;
        /// <summary>
        /// Callbacks invoked once after the stack empties; Run calls them in order and then clears
        /// the list.
        /// </summary>
        private InterpreterList<Action<EventRunner>> completions = new InterpreterList<Action<EventRunner>>();

        /// <summary>
        /// Stays false from construction, because the root frame is already on the stack, until Run
        /// clears the stack at its end or a clear or exit command empties it.
        /// </summary>
        public bool IsFinished
        {
            get { return branches.Count == 0; }
        }

        static EventRunner()
        {
            log = LogManager.GetLogger(StringTable.GetString34(), MethodBase.GetCurrentMethod().DeclaringType);
            threadPool = new Amib.Threading.SmartThreadPool();
            threadPool.MinThreads = 8;
            threadPool.MaxThreads = int.MaxValue;
        }

        /// <summary>
        /// Builds a runner around one root frame holding the top-level command list; nothing runs
        /// until Start is called. castInfo is passed on to the effect manager, and commonEventId
        /// stays -1 for ordinary events.
        /// </summary>
        public EventRunner(GameInstance game, MapInstance map, PlayerCharacter player, List<GameMapEventCommand> commands, MapEvent mapEvent, SkillCastInfo castInfo, int commonEventId = -1)
        {
            this.game = game;
            this.map = map;
            this.player = player;
            // The root frame gets group -1, no repeat and no loop targets. A break command, which
            // searches for group 8, never stops at it, and Run pops it like any other frame once
            // it is done.
            this.branches.Add(new SpawnQueue(-1, commands, false, null));
            this.mapEvent = mapEvent;
            this.castInfo = castInfo;
            this.commonEventId = commonEventId;
        }

        /// <summary>
        /// Evaluates one conditional-branch command for one player. conditionType selects the data
        /// source, and each branch sets result; an unknown type or comparison code leaves result
        /// false. CheckPlayer and CheckMap throw when a branch needs a player or map that is
        /// absent, and Run's catch then aborts the whole run.
        /// </summary>
        private static bool CheckCondition(GameMapEventCommand command, GameInstance game, PlayerCharacter player, MapInstance map, MapEvent mapEvent)
        {
            int conditionType = Helpers.GetArg<int>(command, StringTable.GetString18(), 0);
            bool result = false;
            if (conditionType == 0)
            {
                CheckPlayer(game, player, command);
                long value = player.GetCustomValue(Helpers.GetArg<int>(command, StringTable.GetString130(), 0));
                long other;
                // When the operand-kind argument is 0, the right-hand side is a literal from the
                // command. Otherwise it is read from a second custom variable, so one variable of
                // the player can be compared with another.
                if (Helpers.GetArg<int>(command, StringTable.GetString131(), 0) == 0)
                {
                    other = Helpers.GetArg<int>(command, StringTable.GetString132(), 0);
                }
                else
                {
                    other = player.GetCustomValue(Helpers.GetArg<int>(command, StringTable.GetString133(), 0));
                }
                int compare = Helpers.GetArg<int>(command, StringTable.GetString134(), 0);
                // Comparison codes shared by the player, world and map variable branches: 0 equal,
                // 1 not equal, 2 at least, 3 at most, 4 greater, 5 less. With value 7 and other 5,
                // code 2 gives true and code 3 gives false.
                if (compare == 0) result = value == other;
                else if (compare == 1) result = value != other;
                else if (compare == 2) result = value >= other;
                else if (compare == 3) result = value <= other;
                else if (compare == 4) result = value > other;
                else if (compare == 5) result = value < other;
            }
            else if (conditionType == 6)
            {
                // World variables are compared the same way, but with no player check, so this
                // branch also works in runs without a player.
                long value = game.GetWorldVariable(Helpers.GetArg<int>(command, StringTable.GetString135(), 0));
                long other;
                if (Helpers.GetArg<int>(command, StringTable.GetString136(), 0) == 0)
                {
                    other = Helpers.GetArg<int>(command, StringTable.GetString137(), 0);
                }
                else
                {
                    other = game.GetWorldVariable(Helpers.GetArg<int>(command, StringTable.GetString138(), 0));
                }
                int compare = Helpers.GetArg<int>(command, StringTable.GetString139(), 0);
                if (compare == 0) result = value == other;
                else if (compare == 1) result = value != other;
                else if (compare == 2) result = value >= other;
                else if (compare == 3) result = value <= other;
                else if (compare == 4) result = value > other;
                else if (compare == 5) result = value < other;
            }
            else if (conditionType == 7)
            {
                CheckMap(game, map, command);
                // Map variables need a map, so CheckMap runs first and throws for runs without
                // one.
                long value = map.GetVariable(Helpers.GetArg<int>(command, StringTable.GetString140(), 0));
                long other;
                if (Helpers.GetArg<int>(command, StringTable.GetString141(), 0) == 0)
                {
                    other = Helpers.GetArg<int>(command, StringTable.GetString142(), 0);
                }
                else
                {
                    other = map.GetVariable(Helpers.GetArg<int>(command, StringTable.GetString143(), 0));
                }
                int compare = Helpers.GetArg<int>(command, StringTable.GetString144(), 0);
                if (compare == 0) result = value == other;
                else if (compare == 1) result = value != other;
                else if (compare == 2) result = value >= other;
                else if (compare == 3) result = value <= other;
                else if (compare == 4) result = value > other;
                else if (compare == 5) result = value < other;
            }
            else if (conditionType == 1)
            {
                CheckPlayer(game, player, command);
                // True when this player's self switch on the owning event matches the expected
                // state. An argument of 0 expects the switch to be true, and any other value
                // expects false. With no owning event the condition is false.
                result = mapEvent != null && player.session.GetSelfSwitch(mapEvent.tevent.id, Helpers.GetArg<int>(command, StringTable.GetString145(), 0)) == (Helpers.GetArg<int>(command, StringTable.GetString146(), 0) == 0);
            }
            else if (conditionType == 2)
            {
                // The limit is the first argument times 60 plus the second: arguments 2 and 30
                // give 150, which is compared with the chosen timer's value.
                int limit = Helpers.GetArg<int>(command, StringTable.GetString147(), 0) * 60 + Helpers.GetArg<int>(command, StringTable.GetString148(), 0);
                int timerSource = Helpers.GetArg<int>(command, StringTable.GetString149(), 0);
                int compareType = Helpers.GetArg<int>(command, StringTable.GetString150(), 0);
                float seconds = 0f;
                // An unknown timer source leaves seconds at 0, so the at-or-above check passes
                // only for a limit of 0 or less.
                switch (timerSource)
                {
                    case 0:
                        seconds = game.remainingTime;
                        break;
                    case 1:
                        seconds = map.PendingTimer;
                        break;
                    case 2:
                        seconds = player.stunTimer;
                        break;
                }
                // compareType 0 tests at or above the limit; any other value tests at or below it.
                if (compareType == 0)
                {
                    result = seconds >= limit;
                }
                else
                {
                    result = seconds <= limit;
                }
            }
            else if (conditionType == 3)
            {
                CheckPlayer(game, player, command);
                int playerConditionType = Helpers.GetArg<int>(command, StringTable.GetString151(), 0);
                if (playerConditionType == 0)
                {
                    // The player must hold at least the required number of the item, with 1 as the
                    // fallback count when the argument is absent.
                    result = player.session.CountItems(Helpers.GetArg<int>(command, StringTable.GetString152(), 0)) >= Helpers.GetArg<int>(command, StringTable.GetString153(), 1);
                }
                else if (playerConditionType == 1)
                {
                    result = player.session.HasEquipDataId(Helpers.GetArg<int>(command, StringTable.GetString154(), 0));
                }
                else if (playerConditionType == 2)
                {
                    // The skill must exist and its level must reach the argument, with 1 as the
                    // fallback level. The skill is looked up twice.
                    result = player.session.FindSkill(Helpers.GetArg<int>(command, StringTable.GetString155(), 0)) != null
                        && player.session.FindSkill(Helpers.GetArg<int>(command, StringTable.GetString155(), 0)).level >= Helpers.GetArg<int>(command, StringTable.GetString156(), 1);
                }
                else if (playerConditionType == 3)
                {
                    int moneyCompare = Helpers.GetArg<int>(command, StringTable.GetString157(), 0);
                    long gameMoney = player.session.saveData.gameMoney;
                    int amount = Helpers.GetArg<int>(command, StringTable.GetString158(), 0);
                    // Money mode 0 means at least the amount and mode 1 at most the amount; other
                    // modes leave the result false.
                    if (moneyCompare == 0)
                    {
                        result = gameMoney >= amount;
                    }
                    else if (moneyCompare == 1)
                    {
                        result = gameMoney <= amount;
                    }
                }
                else if (playerConditionType == 4)
                {
                    result = player.GetClassId() == Helpers.GetArg<int>(command, StringTable.GetString159(), 0);
                }
                else if (playerConditionType == 5)
                {
                    result = player.HasBuff(Helpers.GetArg<int>(command, StringTable.GetString160(), 0));
                }
                else if (playerConditionType == 6)
                {
                    result = player.session.TeamIndex == Helpers.GetArg<int>(command, StringTable.GetString161(), 0);
                }
            }
            else if (conditionType == 4)
            {
                CheckMap(game, map, command);
                Unit target;
                // An empty event name tests the player. Otherwise the named map event is looked
                // up, and a missing event leaves the result false.
                if (!string.IsNullOrEmpty(Helpers.GetArg<string>(command, StringTable.GetString162(), StringTable.GetString34())))
                {
                    target = map.FindEvent(Helpers.GetArg<string>(command, StringTable.GetString162(), StringTable.GetString34()));
                }
                else
                {
                    target = player;
                }
                if (target != null)
                {
                    // Compares the configured direction code with the code GridMath derives from
                    // the unit's facing vector.
                    result = Helpers.GetArg<int>(command, StringTable.GetString163(), 0) == GridMath.DirectionOf(target.Direction);
                }
            }
            else if (conditionType == 5)
            {
                // The script condition binds the player and event script units in a pooled table,
                // runs the script text after a fixed prefix, and casts the result to bool. The
                // finally block returns the table to the pool even when the script throws.
                var table = game.scriptManager.CreateTable();
                try
                {
                    table[StringTable.GetString164()] = player?.ScriptUnit;
                    table[StringTable.GetString165()] = mapEvent?.ScriptUnit;
                    result = game.scriptManager.DoString(StringTable.GetString166() + Helpers.GetArg<string>(command, StringTable.GetString167(), StringTable.GetString34()), table).CastToBool();
                }
                finally
                {
                    game.scriptManager.ReturnTable(table);
                }
            }
            else if (conditionType == 8)
            {
                CheckMap(game, map, command);
                int timerConditionType = Helpers.GetArg<int>(command, StringTable.GetString168(), 0);
                if (timerConditionType == 0)
                {
                    result = false;
                }
                else if (timerConditionType == 1)
                {
                    result = false;
                }
            }
            else if (conditionType == 9)
            {
                // Passes when this player's value is the highest (mode 0) or the lowest (mode 1)
                // among all players in the game. source chooses how each player's value is read: a
                // custom variable, a named stat, a numeric script or an item count. An unknown
                // source leaves result false.
                int rankMode = Helpers.GetArg<int>(command, StringTable.GetString169(), 0);
                string source = Helpers.GetArg<string>(command, StringTable.GetString170(), null);
                Func<PlayerCharacter, double> readValue = null;
                if (source == StringTable.GetString171())
                {
                    int statIndex = Helpers.GetArg<int>(command, StringTable.GetString172(), 0);
                    readValue = target => target.GetCustomValue(statIndex);
                }
                else if (source == StringTable.GetString173())
                {
                    string statName = Helpers.GetArg<string>(command, StringTable.GetString174(), null);
                    readValue = target => ReadNamedStat(target, statName);
                }
                else if (source == StringTable.GetString167())
                {
                    string scriptSource = Helpers.GetArg<string>(command, StringTable.GetString175(), null);
                    // The script runs once per player, with that player bound in a fresh pooled
                    // table, so it sees each ranked player in turn.
                    readValue = target =>
                    {
                        var table = game.scriptManager.CreateTable();
                        try
                        {
                            table[StringTable.GetString164()] = target.ScriptUnit;
                            return game.scriptManager.DoStringToNumber(scriptSource, table);
                        }
                        finally
                        {
                            game.scriptManager.ReturnTable(table);
                        }
                    };
                }
                else if (source == StringTable.GetString176())
                {
                    int skillIndex = Helpers.GetArg<int>(command, StringTable.GetString177(), 0);
                    readValue = target => target.session.CountItems(skillIndex);
                }

                if (readValue != null)
                {
                    // best starts at the extreme opposite to the search direction, so the first
                    // player's value always replaces it.
                    double best = rankMode == 0 ? double.MinValue : double.MaxValue;
                    double own = 0d;
                    foreach (RoomPlayer roomPlayer in game.players)
                    {
                        double value = readValue(roomPlayer.Avatar);
                        // The caller's own value is captured during the same scan by matching the
                        // room player with the caller's session. If that session is not in
                        // game.players, own stays 0.
                        if ((object)roomPlayer == (object)player.session)
                        {
                            own = value;
                        }
                        if (rankMode == 0)
                        {
                            if (best < value)
                            {
                                best = value;
                            }
                        }
                        else if (rankMode == 1 && best > value)
                        {
                            best = value;
                        }
                    }
                    // Ties pass. With values 10, 7 and 10 in mode 0, best is 10, both players
                    // holding 10 pass and the player with 7 fails.
                    result = Math.Abs(own - best) < double.Epsilon;
                }
            }
            return result;
        }

        /// <summary>
        /// Maps a stat name to a live number for the ranking condition. A name must equal one of
        /// the string-table keys exactly; any other name reads as 0, so every player ties.
        /// </summary>
        private static double ReadNamedStat(PlayerCharacter target, string statName)
        {
            if (statName == StringTable.GetString225())
            {
                return target.GetLevel();
            }
            if (statName == StringTable.GetString285())
            {
                return target.session.saveData.Exp;
            }
            if (statName == StringTable.GetString116())
            {
                return target.Health;
            }
            if (statName == StringTable.GetString117())
            {
                return target.Mana;
            }
            if (statName == StringTable.GetMaxHpKey())
            {
                return target.maxHP;
            }
            if (statName == StringTable.GetMaxMpKey())
            {
                return target.maxMP;
            }
            return 0d;
        }

        /// <summary>
        /// Runs a variable-operation command for one player. It first builds the list of variable
        /// ids, then computes a single operand from operandType, then applies calcType to each id
        /// in the store chosen by command.type: 15 player custom values, 84 map variables, 69 world
        /// variables. Every id in a range shares the same operand.
        /// </summary>
        public virtual void ApplyVariableChange(GameMapEventCommand command, GameInstance game, PlayerCharacter player, MapInstance map, MapEvent mapEvent)
        {
            var variableIds = new List<int>();
            if (Helpers.GetArg<int>(command, StringTable.GetString149(), 0) == 0)
            {
                variableIds.Add(Helpers.GetArg<int>(command, StringTable.GetString178(), 0));
            }
            else
            {
                // Inclusive range from the start argument to the last one: start 3 and last 5 give
                // 3, 4 and 5. A last value below the start gives an empty list, and the command
                // changes nothing.
                for (int last = Helpers.GetArg<int>(command, StringTable.GetString179(), 0), id = Helpers.GetArg<int>(command, StringTable.GetString180(), 0); id <= last; id++)
                {
                    variableIds.Add(id);
                }
            }

            int calcType = Helpers.GetArg<int>(command, StringTable.GetString181(), 0);
            int operandType = Helpers.GetArg<int>(command, StringTable.GetString182(), 0);
            long operand = 0L;

            if (operandType == 0)
            {
                operand = Helpers.GetArg<int>(command, StringTable.GetString183(), 0);
            }
            else if (operandType == 1)
            {
                // Without a player, an operand taken from a variable becomes -1, while an item
                // count becomes 0.
                operand = player != null ? player.GetCustomValue(Helpers.GetArg<int>(command, StringTable.GetString184(), 0)) : -1L;
            }
            else if (operandType == 2)
            {
                // The upper argument is passed one higher: bounds 1 and 6 reach RandomIntAtLeast
                // as 1 and 7.
                operand = Helpers.RandomIntAtLeast(Helpers.GetArg<int>(command, StringTable.GetString185(), 0), Helpers.GetArg<int>(command, StringTable.GetString186(), 0) + 1);
            }
            else if (operandType == 3)
            {
                operand = player != null ? player.session.CountItems(Helpers.GetArg<int>(command, StringTable.GetString187(), 0)) : 0;
            }
            else if (operandType == 4)
            {
                int playerInfoType = Helpers.GetArg<int>(command, StringTable.GetString188(), 0);
                // Codes 0 to 9 pick level, exp, health, mana, max health, max mana, alive flag (1
                // alive, 0 dead), team tag, fatigue and party size. An unknown code or a missing
                // player leaves the operand at 0.
                if (player != null)
                {
                    if (playerInfoType == 0) { operand = player.session.saveData.level; }
                    else if (playerInfoType == 1) { operand = player.session.saveData.Exp; }
                    else if (playerInfoType == 2) { operand = player.Health; }
                    else if (playerInfoType == 3) { operand = player.Mana; }
                    else if (playerInfoType == 4) { operand = player.maxHP; }
                    else if (playerInfoType == 5) { operand = player.maxMP; }
                    else if (playerInfoType == 6) { operand = player.IsDead ? 0 : 1; }
                    else if (playerInfoType == 7) { operand = player.teamTag; }
                    else if (playerInfoType == 8) { operand = player.session.saveData.fatigue; }
                    else if (playerInfoType == 9) { operand = player.session.party?.playerCount ?? 0; }
                }
            }
            else if (operandType == 5)
            {
                Unit target;
                if (!string.IsNullOrEmpty(Helpers.GetArg<string>(command, StringTable.GetString189(), null)))
                {
                    target = map.FindEvent(Helpers.GetArg<string>(command, StringTable.GetString189(), null));
                }
                else
                {
                    target = player;
                }
                int unitInfoType = Helpers.GetArg<int>(command, StringTable.GetString190(), 0);
                if (target != null)
                {
                    // Positions are converted back to tiles: x is divided by 32, and y is negated
                    // first because tile rows lie at negative y. A unit at (112, -127.9) gives
                    // tile x 3 and tile y 3, which reverses the tile-to-position formula used by
                    // the set-position command.
                    if (unitInfoType == 0) { operand = (long)target.Position.X / 32L; }
                    else if (unitInfoType == 1) { operand = (long)(-target.Position.Y) / 32L; }
                    else if (unitInfoType == 2) { operand = GridMath.DirectionOf(target.Direction); }
                    else if (unitInfoType == 3) { operand = target.field.GetTileTag(target.Position); }
                }
            }
            else if (operandType == 6)
            {
                int statusType = Helpers.GetArg<int>(command, StringTable.GetString191(), 0);
                if (statusType == 0)
                {
                    CheckPlayer(game, player, command);
                    operand = player.session.saveData.gameMoney;
                }
                else if (statusType == 1)
                {
                    // Timers are floored at zero before truncation, so an expired timer reads as
                    // 0.
                    operand = (long)Math.Max(0f, game.remainingTime);
                }
                else if (statusType == 2)
                {
                    operand = map.DataId;
                }
                else if (statusType == 3)
                {
                    operand = map.playerCount;
                }
                else if (statusType == 4)
                {
                    operand = Helpers.ToDateInt(DateTime.UtcNow);
                }
                else if (statusType == 5)
                {
                    CheckMap(game, map, command);
                    operand = (long)Math.Max(0f, map.PendingTimer);
                }
                else if (statusType == 6)
                {
                    CheckPlayer(game, player, command);
                    operand = (long)Math.Max(0f, player.stunTimer);
                }
            }
            else if (operandType == 7)
            {
                var table = game.scriptManager.CreateTable();
                try
                {
                    table[StringTable.GetString164()] = player?.ScriptUnit;
                    table[StringTable.GetString165()] = mapEvent?.ScriptUnit;
                    // Same pooled-table setup as the script condition; the numeric result is
                    // truncated to long.
                    operand = (long)game.scriptManager.DoString(StringTable.GetString166() + Helpers.GetArg<string>(command, StringTable.GetString192(), StringTable.GetString34()), table).CastToNumber().Value;
                }
                finally
                {
                    game.scriptManager.ReturnTable(table);
                }
            }
            else if (operandType == 8)
            {
                operand = game.GetWorldVariable(Helpers.GetArg<int>(command, StringTable.GetString193(), 0));
            }
            else if (operandType == 9)
            {
                operand = map.GetVariable(Helpers.GetArg<int>(command, StringTable.GetString194(), 0));
            }
            else if (operandType == 10)
            {
                operand = -1L;
                // The item is addressed by an id stored in a custom variable. If the player, the
                // id or the item is missing, the operand stays -1.
                long itemId = player != null ? player.GetCustomValue(Helpers.GetArg<int>(command, StringTable.GetString195(), 0)) : -1L;
                network.TItem item = player != null ? player.session.FindItem(itemId, false) : null;
                if (item != null)
                {
                    int itemInfoType = Helpers.GetArg<int>(command, StringTable.GetString196(), 0);
                    if (itemInfoType == 0) { operand = item.id; }
                    else if (itemInfoType == 1) { operand = item.dataID; }
                    else if (itemInfoType == 2) { operand = item.level; }
                    else if (itemInfoType == 3) { operand = item.count; }
                    else if (itemInfoType == 4) { operand = item.options.Count; }
                }
            }
            else if (operandType == 11)
            {
                int petInfoType = Helpers.GetArg<int>(command, StringTable.GetString197(), 0);
                // Pet level or exp, or 0 when the player has no pet.
                if (player != null && player.Pet != null)
                {
                    if (petInfoType == 0)
                    {
                        operand = player.Pet.data.level;
                    }
                    else if (petInfoType == 1)
                    {
                        operand = player.Pet.data.Exp;
                    }
                }
            }
            else if (operandType == 12)
            {
                // Comma-separated event ids with empty entries dropped, so "1,,3" gives 1 and 3.
                // int.Parse throws on a non-number, and because this runs outside the arithmetic
                // try block, the exception reaches Run and ends the event.
                List<int> eventIds = (Helpers.GetArg<string>(command, StringTable.GetString198(), StringTable.GetString34()) ?? StringTable.GetString34())
                    .Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries)
                    .Select(id => int.Parse(id))
                    .ToList();
                int countType = Helpers.GetArg<int>(command, StringTable.GetString199(), 0);
                foreach (PlayerCharacter target in ResolveTargets(eventIds))
                {
                    // Only countType 0 counts anything, and only targets whose endGameState is 0.
                    if (countType == 0 && target.session.endGameState == 0)
                    {
                        operand++;
                    }
                }
            }

            foreach (int variableId in variableIds)
            {
                // A command type other than 15, 84 or 69 reads 0 and writes nothing.
                long value = 0L;
                if (command.type == 15)
                {
                    value = player != null ? player.GetCustomValue(variableId) : 0L;
                }
                else if (command.type == 84)
                {
                    value = map.GetVariable(variableId);
                }
                else if (command.type == 69)
                {
                    value = game.GetWorldVariable(variableId);
                }

                // Any exception while applying the operation or writing back skips only this
                // variable, and the loop goes on to the next. Long division or remainder by a zero
                // operand throws DivideByZeroException, so that variable keeps its old value. A
                // missing player makes CheckPlayer broadcast its error and throw, and that
                // exception is absorbed here too.
                try
                {
                    if (calcType == 0)
                    {
                        value = operand;
                    }
                    else if (calcType == 1)
                    {
                        value += operand;
                    }
                    else if (calcType == 2)
                    {
                        value -= operand;
                    }
                    else if (calcType == 3)
                    {
                        value *= operand;
                    }
                    else if (calcType == 4)
                    {
                        value /= operand;
                    }
                    else if (calcType == 5)
                    {
                        value %= operand;
                    }

                    if (command.type == 15)
                    {
                        CheckPlayer(game, player, command);
                        if (player != null)
                        {
                            player.SetCustomValue(variableId, value);
                        }
                    }
                    else if (command.type == 84)
                    {
                        CheckMap(game, map, command);
                        map.SetVariable(variableId, value);
                    }
                    else if (command.type == 69)
                    {
                        game.SetWorldVariable(variableId, value);
                    }
                }
                catch
                {
                }
            }
        }

        /// <summary>
        /// Stops the runner from another thread. Clearing runToken makes Run's loops exit, effects
        /// are released and dropped, and PulseAll wakes any thread blocked on sync, so a pending
        /// reply wait or delay ends at once instead of running out its timeout.
        /// </summary>
        public void ResetState()
        {
            runToken = null;
            if (effectManager != null)
            {
                effectManager.ReleaseAll();
                effectManager = null;
            }
            lock (sync)
            {
                Monitor.PulseAll(sync);
            }
        }

        /// <summary>
        /// Queues Run on the shared pool once; a call while runToken is set does nothing. Each
        /// start creates a fresh token object.
        /// </summary>
        public void Start()
        {
            if (runToken != null)
            {
                return;
            }
            runToken = new object();
            threadPool.QueueWorkItem(new Amib.Threading.Action(Run), Amib.Threading.WorkItemPriority.Normal);
        }

        /// <summary>
        /// Passes the elapsed time to the effect manager; before any effect command has run, it
        /// does nothing.
        /// </summary>
        public void AdvanceMessageWindow(float delta)
        {
            if (effectManager != null)
            {
                effectManager.UpdateAll(delta);
            }
        }

        /// <summary>
        /// If the stack is already empty, the callback runs at once on the caller's thread;
        /// otherwise it is queued, and Run calls it after clearing the stack. A runner that was
        /// never started is not finished, because the constructor pushes the root frame.
        /// </summary>
        public void QueueCompletion(Action<EventRunner> completion)
        {
            if (IsFinished)
            {
                completion(this);
                return;
            }
            completions.Add(completion);
        }

        /// <summary>
        /// Wakes one thread waiting on sync, such as a reply wait or a timed delay. WaitForReply
        /// treats any wake-up as a reply.
        /// </summary>
        public void WakeWaiter()
        {
            lock (sync)
            {
                Monitor.Pulse(sync);
            }
        }

        /// <summary>
        /// Main interpreter loop, run on a pool thread. The outer loop always takes the top frame,
        /// and the inner loop runs that frame's commands until the frame ends or the stack changes,
        /// then returns to the outer loop to pick the new top. Once the stack is empty or the run
        /// is stopped, it closes any open message window, waits for effects and fires the
        /// completions.
        /// </summary>
        private void Run()
        {
            while (runToken != null && branches.Count > 0)
            {
                SpawnQueue frame = branches.Last();
                while (runToken != null)
                {
                    // A finished frame is popped unless it repeats. A repeating frame restarts at
                    // cursor 0. With loop targets, it advances Counter, writes the next target
                    // into the player's variable 0 (or world variable 0 when there is no player),
                    // and pops once the targets are used up. If Counter starts at 0, three targets
                    // run the body three times, with variable 0 set to the second and then the
                    // third target before the later passes. A repeating frame without targets
                    // repeats until a break or a stop.
                    if (frame.done)
                    {
                        if (!frame.Repeat)
                        {
                            branches.Remove(frame);
                            break;
                        }
                        frame.Cursor = 0;
                        if (frame.Targets != null)
                        {
                            frame.Counter++;
                            if (frame.Counter >= frame.Targets.Count())
                            {
                                branches.Remove(frame);
                                break;
                            }
                            if (player != null)
                            {
                                player.SetCustomValue(0, frame.Targets.Skip(frame.Counter).First());
                            }
                            else if (game != null)
                            {
                                game.SetWorldVariable(0, frame.Targets.Skip(frame.Counter).First());
                            }
                        }
                        // Short pause between loop passes. The token is checked again after it, so
                        // a stop during the pause does not start another pass.
                        Thread.Sleep(80);
                        if (runToken == null)
                        {
                            break;
                        }
                    }
                    try
                    {
                        bool wait = false;
                        // Before each command, the reply flag is reset and PulseAll wakes any
                        // leftover waiter.
                        lock (sync)
                        {
                            replied = false;
                            Monitor.PulseAll(sync);
                        }
                        // The cursor moves past the command before it runs, so a frame pushed by
                        // this command resumes its parent after the command. If no command is
                        // found at the cursor, the whole run ends, not just this frame.
                        GameMapEventCommand command = currentCommand = Helpers.GetAtOrDefault<GameMapEventCommand>(frame.Entries, frame.Cursor++, null);
                        if (command == null)
                        {
                            runToken = null;
                            break;
                        }
                        ExecuteCommand(frame.Entries, command, ref frame.Cursor, ref wait);
                        // If the command pushed or popped frames, the top is no longer this frame.
                        // The inner loop breaks so the outer loop runs the new top, and the wait
                        // and ContinueAfter steps are skipped for this command.
                        if ((object)(branches.Count > 0 ? branches[branches.Count - 1] : null) != (object)frame)
                        {
                            break;
                        }
                        // A command that sent something the client must answer sets wait, and Run
                        // blocks until a reply arrives or the runner is stopped.
                        if (wait && !WaitForReply())
                        {
                            break;
                        }
                        // ContinueAfter returns false when a branch chosen by the reply is now on
                        // top, which sends control back to the outer loop.
                        if (!ContinueAfter(command))
                        {
                            break;
                        }
                        // Short pause between commands on the same frame.
                        Thread.Sleep(20);
                    }
                    catch (Exception ex)
                    {
                        log.Warn(string.Format(StringTable.GetString200(), currentCommand?.type), ex);
                        runToken = null;
                        break;
                    }
                }
            }

            // Only after a normal finish: a GotEventCommand holding one command of type -1 goes to
            // the player, and the busy flag set by message and choice commands is cleared.
            if (runToken != null && messageShown)
            {
                var ended = new GotEventCommand();
                ended.commands.Add(new GameMapEventCommand { type = -1 });
                player?.OnProtocolMessage(Packet.PacketType.GotEventCommand, ended);
                if (player?.session != null)
                {
                    player.session.isBusy = false;
                }
            }

            // Waits for running effects to finish before reporting completion, checking every 20
            // ms; stopping the runner cuts the wait short.
            while (runToken != null && effectManager != null && !effectManager.done)
            {
                Thread.Sleep(20);
            }

            // The stack is cleared before the completions run, so IsFinished is already true. A
            // callback that queues another completion therefore has it run at once rather than
            // added to the list being iterated.
            branches.Clear();
            foreach (Action<EventRunner> completion in completions)
            {
                completion(this);
            }
            completions.Clear();
        }

        /// <summary>
        /// Blocks until HandlePacket signals a reply. It waits in 60-second slices and keeps
        /// looping while runToken is set. It returns true on a reply or on any pulse, including the
        /// PulseAll from ResetState, and false only when a slice times out and the runner has been
        /// stopped. A reply that came before the wait began is caught through the replied flag.
        /// </summary>
        private bool WaitForReply()
        {
            while (runToken != null)
            {
                lock (sync)
                {
                    if (replied || Monitor.Wait(sync, 60000))
                    {
                        return true;
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Turns the stored reply into control flow after a wait. Returning false means the frame
        /// to run next is already on top of the stack and Run must switch to it; returning true
        /// continues the current frame.
        /// </summary>
        private bool ContinueAfter(GameMapEventCommand command)
        {
            if (command == null)
            {
                return true;
            }
            if (command.type == 1)
            {
                // Choice command: the selected index picks the child list to run. An index outside
                // the branch list pushes nothing, and execution continues after the choice.
                if (selectedBranch >= 0 && selectedBranch < command.branches.Count)
                {
                    branches.Add(new SpawnQueue(command.type, command.branches[selectedBranch].children, false, null));
                    return false;
                }
            }
            else if (command.type == 68)
            {
                // Item-select command: a positive item id is written into each target variable and
                // the first branch runs, while zero or a rejected -1 runs the second branch. With
                // more than two branches the method falls through and the frame continues.
                if (selectedItemId > 0L)
                {
                    if (command.branches.Count <= 2)
                    {
                        var variableIds = new List<int>();
                        // Same single-or-range variable list as ApplyVariableChange: with start 3
                        // and last 5, variables 3, 4 and 5 all receive the item id.
                        if (Helpers.GetArg<int>(command, StringTable.GetString149(), 0) == 0)
                        {
                            variableIds.Add(Helpers.GetArg<int>(command, StringTable.GetString178(), 0));
                        }
                        else
                        {
                            for (int last = Helpers.GetArg<int>(command, StringTable.GetString179(), 0), id = Helpers.GetArg<int>(command, StringTable.GetString180(), 0); id <= last; id++)
                            {
                                variableIds.Add(id);
                            }
                        }
                        foreach (int variableId in variableIds)
                        {
                            player?.SetCustomValue(variableId, selectedItemId);
                        }
                        branches.Add(new SpawnQueue(command.type, command.branches[0].children, false, null));
                        return false;
                    }
                }
                else if (command.branches.Count <= 2)
                {
                    branches.Add(new SpawnQueue(command.type, command.branches[1].children, false, null));
                    return false;
                }
            }
            else if (command.type == 2)
            {
                if (player != null)
                {
                    // When the boolean argument is false, a negative selection is stored as 0.
                    // Otherwise the raw selection, which may be negative, is written into the
                    // custom variable.
                    if (!Helpers.GetArg<bool>(command, StringTable.GetString201(), true) && selectedBranch < 0)
                    {
                        selectedBranch = 0;
                    }
                    player.SetCustomValue(Helpers.GetArg<int>(command, StringTable.GetString130(), 0), (long)selectedBranch);
                }
            }
            else if (command.type == 64)
            {
                // Paid choice: index 1 tries to charge cash money. Success runs branch 0 and emits
                // a purchase event; disabled monetization or a failed charge runs branch 1. Any
                // other valid index runs branch 1 without charging. Without a player, index 1
                // pushes nothing.
                if (selectedBranch >= 0 && selectedBranch < command.branches.Count)
                {
                    if (selectedBranch == 1)
                    {
                        if (player != null)
                        {
                            if (!game.isMonetizationEnabled)
                            {
                                player.session.SendMessage(player.session.GetMessage(-44, Array.Empty<object>()), Array.Empty<object>());
                                branches.Add(new SpawnQueue(command.type, command.branches[1].children, false, null));
                                return false;
                            }
                            if (player.session.Client.UseCashMoney(Helpers.GetArg<int>(command, StringTable.GetString202(), 0), game.game.id, game.game.player_id) == null)
                            {
                                branches.Add(new SpawnQueue(command.type, command.branches[1].children, false, null));
                            }
                            else
                            {
                                branches.Add(new SpawnQueue(command.type, command.branches[0].children, false, null));
                                // The purchase key is the common event id when there is no owning
                                // event or when a common event id is set, and the event's name
                                // otherwise. An event whose commonEventId is -1 reports its name;
                                // after a call-common-event command sets the id to 5, it reports
                                // "5".
                                string key = mapEvent == null ? commonEventId.ToString() : commonEventId < 0 ? mapEvent.Name : commonEventId.ToString();
                                var purchase = new BuyItemEvent();
                                purchase.Player = player.session;
                                purchase.ItemKey = key.ToString();
                                purchase.Count = Helpers.GetArg<int>(command, StringTable.GetString202(), 0);
                                game.Emit(PacketId.BuyItem, purchase);
                            }
                            return false;
                        }
                    }
                    else
                    {
                        branches.Add(new SpawnQueue(command.type, command.branches[1].children, false, null));
                        return false;
                    }
                }
            }
            else if (command.type == 93)
            {
                // For this type ApplyReply has already pushed the branch, so returning false makes
                // Run switch to it.
                return false;
            }
            return true;
        }

        /// <summary>
        /// Expands variable tokens in text for one player. Five string-table patterns are applied
        /// in turn: custom variables by id, world variables by id, game money under two patterns,
        /// and the session name. Matches are replaced from last to first so earlier match indices
        /// stay valid. For example, replacing a token at index 20 before one at index 5 keeps index
        /// 5 correct even when the lengths differ.
        /// </summary>
        private string ReplaceVariables(string text, PlayerCharacter target)
        {
            if (text == null)
            {
                return text;
            }
            foreach (Match match in new Regex(StringTable.GetString203(), RegexOptions.IgnoreCase).Matches(text).Cast<Match>().Reverse())
            {
                if (match.Groups.Count >= 2)
                {
                    Group group = match.Groups[1];
                    // Without a target, custom-variable tokens are left as they are;
                    // world-variable tokens are still expanded in the next pass.
                    if (target != null)
                    {
                        // A non-numeric id leaves TryParse's output at 0, so such a token shows
                        // custom variable 0.
                        int id = 0;
                        int.TryParse(group.Value, out id);
                        text = Helpers.ReplaceRange(text, match.Index, match.Length, target.GetCustomValue(id).ToString());
                    }
                }
            }
            foreach (Match match in new Regex(StringTable.GetString204(), RegexOptions.IgnoreCase).Matches(text).Cast<Match>().Reverse())
            {
                if (match.Groups.Count >= 2)
                {
                    Group group = match.Groups[1];
                    int id = 0;
                    int.TryParse(group.Value, out id);
                    text = Helpers.ReplaceRange(text, match.Index, match.Length, game.GetWorldVariable(id).ToString());
                }
            }
            foreach (Match match in new Regex(StringTable.GetString205(), RegexOptions.IgnoreCase).Matches(text).Cast<Match>().Reverse())
            {
                if (target != null)
                {
                    text = Helpers.ReplaceRange(text, match.Index, match.Length, Helpers.ToInvariantString(target.session.saveData.gameMoney));
                }
            }
            foreach (Match match in new Regex(StringTable.GetString206(), RegexOptions.IgnoreCase).Matches(text).Cast<Match>().Reverse())
            {
                if (target != null)
                {
                    text = Helpers.ReplaceRange(text, match.Index, match.Length, Helpers.ToInvariantString(target.session.saveData.gameMoney));
                }
            }
            foreach (Match match in new Regex(StringTable.GetString207(), RegexOptions.IgnoreCase).Matches(text).Cast<Match>().Reverse())
            {
                if (target != null)
                {
                    text = Helpers.ReplaceRange(text, match.Index, match.Length, target.session.name);
                }
            }
            return text;
        }

        /// <summary>
        /// Resolves a target selector. An empty list means the runner's own player, which may be
        /// null, so callers can get a list holding one null. Otherwise the list holds every room
        /// player that MatchesTargetFilter accepts for the current player's session.
        /// </summary>
        public List<PlayerCharacter> ResolveTargets(List<int> eventIds)
        {
            var targets = new List<PlayerCharacter>();
            if (eventIds.Count == 0)
            {
                targets.Add(player);
            }
            else
            {
                foreach (RoomPlayer roomPlayer in game.players)
                {
                    if (roomPlayer.MatchesTargetFilter(player?.session, eventIds))
                    {
                        targets.Add(roomPlayer.Avatar);
                    }
                }
            }
            return targets;
        }

        /// <summary>
        /// Executes one command. Results reach Run through side effects: pushing or popping frames
        /// in branches, and setting wait when the client must answer before Run continues.
        /// </summary>
        private void ExecuteCommand(List<GameMapEventCommand> commands, GameMapEventCommand command, ref int cursor, ref bool wait)
        {
            var targets = new List<PlayerCharacter>();
            // For game type 0 the only target is the player. With no player but an owning event,
            // the list holds one null, so per-target loops still run once: they can change map or
            // world variables or run scripts with no player bound. Other game types use the
            // command's own selector.
            if (game.data.gameType == 0)
            {
                if (player != null)
                {
                    targets.Add(player);
                }
                else if (mapEvent != null)
                {
                    targets.Add(null);
                }
            }
            else
            {
                targets = ResolveTargets(command.targetPlayerSelector);
            }

            if (command.type == 0)
            {
                if (player == null)
                {
                    return;
                }
                // The command is cloned before its text is substituted, so the stored command list
                // keeps its tokens for later runs and other players.
                GameMapEventCommand message = Helpers.DeepCloneMessage(command);
                Helpers.SetArg<string>(message, StringTable.GetString208(), ReplaceVariables(Helpers.GetArg<string>(command, StringTable.GetString208(), StringTable.GetString34()), player));
                SendToUnit(player, message);
                // Message windows wait for the client and mark the session busy; messageShown
                // makes Run send the closing packet at the end. Any open trade is cancelled.
                wait = true;
                if (player?.session != null)
                {
                    player.session.isBusy = true;
                }
                messageShown = true;
                player?.session?.trade?.CancelTrade();
            }
            else if (command.type == 1)
            {
                if (player == null)
                {
                    return;
                }
                // Choice commands substitute variables into four text arguments on a clone and
                // then wait; ContinueAfter pushes the branch for the selected index.
                GameMapEventCommand choices = Helpers.DeepCloneMessage(command);
                Helpers.SetArg<string>(choices, StringTable.GetString209(), ReplaceVariables(Helpers.GetArg<string>(command, StringTable.GetString209(), StringTable.GetString34()), player));
                Helpers.SetArg<string>(choices, StringTable.GetString210(), ReplaceVariables(Helpers.GetArg<string>(command, StringTable.GetString210(), StringTable.GetString34()), player));
                Helpers.SetArg<string>(choices, StringTable.GetString211(), ReplaceVariables(Helpers.GetArg<string>(command, StringTable.GetString211(), StringTable.GetString34()), player));
                Helpers.SetArg<string>(choices, StringTable.GetString212(), ReplaceVariables(Helpers.GetArg<string>(command, StringTable.GetString212(), StringTable.GetString34()), player));
                SendToUnit(player, choices);
                wait = true;
                if (player?.session != null)
                {
                    player.session.isBusy = true;
                }
                messageShown = true;
            }
            else if (command.type == 2 || command.type == 47 || command.type == 77)
            {
                if (player == null)
                {
                    return;
                }
                // Sent unchanged and answered by the client; for type 2, ContinueAfter stores the
                // selection in a variable.
                SendToUnit(player, command);
                wait = true;
            }
            else if (command.type == 65)
            {
                if (mapEvent != null)
                {
                    // Self-switch changes go through the owning event once per target; without an
                    // owning event nothing happens.
                    foreach (PlayerCharacter target in targets)
                    {
                        mapEvent.NotifySelfSwitch(target, Helpers.GetArg<int>(command, StringTable.GetString145(), 0), Helpers.GetArg<bool>(command, StringTable.GetString213(), false));
                    }
                }
            }
            else if (command.type == 15 || command.type == 69 || command.type == 84)
            {
                // Each target gets its own variable operation. For map or world variables the
                // operation therefore repeats per target: an add of 5 with three selected targets
                // adds 15.
                foreach (PlayerCharacter target in targets)
                {
                    ApplyVariableChange(command, game, target, map, mapEvent);
                }
            }
            else if (command.type == 7)
            {
                // Every target must pass, and the first failure stops the checks; an empty target
                // list counts as passed. The first child list runs on success, and the second runs
                // only when the else flag is set and that list exists.
                bool matched = true;
                foreach (PlayerCharacter target in targets)
                {
                    if (!CheckCondition(command, game, target, map, mapEvent))
                    {
                        matched = false;
                        break;
                    }
                }
                bool hasElse = Helpers.GetArg<bool>(command, StringTable.GetString214(), false);
                if (matched)
                {
                    if (command.branches.Count >= 1)
                    {
                        branches.Add(new SpawnQueue(command.type, command.branches[0].children, false, null));
                    }
                }
                else if (hasElse && command.branches.Count >= 2)
                {
                    branches.Add(new SpawnQueue(command.type, command.branches[1].children, false, null));
                }
            }
            else if (command.type == 20)
            {
                // An empty unit name moves the owning event; otherwise the named event is looked
                // up. Tile 3,3 becomes position (112, -127.9), because x = 3 × 32 + 16 and y = -(3
                // × 32) - 31.9.
                Unit unit = string.IsNullOrEmpty(Helpers.GetArg<string>(command, StringTable.GetString215(), StringTable.GetString34()))
                    ? mapEvent
                    : map?.FindEvent(Helpers.GetArg<string>(command, StringTable.GetString215(), StringTable.GetString34()));
                if (unit == null)
                {
                    return;
                }
                unit.SetPosition(new PointF(Helpers.GetArg<float>(command, StringTable.GetString216(), 0f) * 32f + 16f, -Helpers.GetArg<float>(command, StringTable.GetString217(), 0f) * 32f - 31.9f));
            }
            else if (command.type == 8)
            {
                // Loop command. loopType 0 repeats with no targets until a break; 1 iterates a
                // fixed count; 2 and 3 iterate up to a player or world variable's value; 4
                // iterates the ids of player units on the map, or nothing when the flag is not 0;
                // any other type gets an empty list. A negative count read from a variable makes
                // Enumerable.Range throw, which ends the run.
                int loopType = Helpers.GetArg<int>(command, StringTable.GetString18(), 0);
                IEnumerable<long> loopTargets = null;
                if (loopType != 0)
                {
                    if (loopType == 1)
                    {
                        loopTargets = Enumerable.Range(0, Helpers.GetArg<int>(command, StringTable.GetString59(), 0)).Select(i => (long)i);
                    }
                    else if (loopType == 2)
                    {
                        CheckPlayer(game, player, command);
                        loopTargets = Enumerable.Range(0, (int)player.GetCustomValue(Helpers.GetArg<int>(command, StringTable.GetString130(), 0))).Select(i => (long)i);
                    }
                    else if (loopType == 3)
                    {
                        loopTargets = Enumerable.Range(0, (int)game.GetWorldVariable(Helpers.GetArg<int>(command, StringTable.GetString130(), 0))).Select(i => (long)i);
                    }
                    else if (loopType == 4)
                    {
                        if (Helpers.GetArg<int>(command, StringTable.GetString218(), 0) == 0)
                        {
                            loopTargets = map.playerUnits.Select(unit => unit.Id);
                        }
                        else
                        {
                            loopTargets = Enumerable.Range(0, 0).Select(i => (long)i);
                        }
                    }
                    else
                    {
                        loopTargets = Enumerable.Range(0, 0).Select(i => (long)i);
                    }
                }
                if (command.branches.Count >= 1)
                {
                    branches.Add(new SpawnQueue(command.type, command.branches[0].children, true, loopTargets));
                }
            }
            else if (command.type == 9)
            {
                // Break: searches down from the top for the nearest loop frame (group 8), then
                // removes it and every frame above it, so execution resumes after the loop command
                // in the enclosing frame. Outside a loop it does nothing.
                if (branches.Count > 0)
                {
                    for (int i = branches.Count - 1; i >= 0; i--)
                    {
                        if (branches[i].Group == 8)
                        {
                            int index = i;
                            while (index < branches.Count)
                            {
                                branches.Remove(branches[index]);
                            }
                            return;
                        }
                    }
                }
            }
            else if (command.type == 53)
            {
                // Empties the stack, so Run ends normally: the closing message, the effect wait
                // and the completions still happen.
                branches.Clear();
            }
            else if (command.type == 11)
            {
                // Empties the stack like the exit command and also removes the owning event from
                // the map.
                branches.Clear();
                if (map == null)
                {
                    return;
                }
                if (mapEvent != null)
                {
                    map.RemoveEvent(mapEvent.tevent.id);
                }
            }
            else if (command.type == 12)
            {
                // Runs a common event as a nested frame. commonEventId is updated even when the id
                // does not exist and nothing is pushed.
                int eventId = Helpers.GetArg<int>(command, StringTable.GetString219(), 0);
                commonEventId = eventId;
                CommonEvent commonEvent = Helpers.GetAtOrDefault<CommonEvent>(game.data.commonEvents, eventId, null);
                if (commonEvent != null)
                {
                    branches.Add(new SpawnQueue(command.type, commonEvent.page.commands, false, null));
                }
            }
            else if (command.type == 17)
            {
                // The money, item, skill and exp commands below share one pattern: argument type 0
                // uses a literal amount from the command, and any other type reads the amount from
                // a custom variable of each target. Null targets are skipped.
                foreach (PlayerCharacter target in targets)
                {
                    if (target != null)
                    {
                        if (Helpers.GetArg<int>(command, StringTable.GetString18(), 0) == 0)
                        {
                            target.session.AddGameMoney(Helpers.GetArg<long>(command, StringTable.GetString202(), 0L), true);
                        }
                        else
                        {
                            target.session.AddGameMoney(target.GetCustomValue(Helpers.GetArg<int>(command, StringTable.GetString220(), 0)), true);
                        }
                    }
                }
            }
            else if (command.type == 63)
            {
                foreach (PlayerCharacter target in targets)
                {
                    if (target != null)
                    {
                        if (Helpers.GetArg<int>(command, StringTable.GetString18(), 0) == 0)
                        {
                            target.session.TrySpendGameMoney(Helpers.GetArg<long>(command, StringTable.GetString202(), 0L), false, true);
                        }
                        else
                        {
                            target.session.TrySpendGameMoney(target.GetCustomValue(Helpers.GetArg<int>(command, StringTable.GetString220(), 0)), false, true);
                        }
                    }
                }
            }
            else if (command.type == 64)
            {
                if (player != null)
                {
                    SendToUnit(player, command);
                    wait = true;
                }
            }
            else if (command.type == 18)
            {
                foreach (PlayerCharacter target in targets)
                {
                    if (target != null)
                    {
                        if (Helpers.GetArg<int>(command, StringTable.GetString18(), 0) == 0)
                        {
                            // The item count falls back to 1 when the argument is absent; the
                            // variable form casts the stored long to int.
                            target.session.AddItemsByData(Helpers.GetArg<int>(command, StringTable.GetString221(), 0), Helpers.GetArg<int>(command, StringTable.GetString59(), 1), true, true);
                        }
                        else
                        {
                            target.session.AddItemsByData(Helpers.GetArg<int>(command, StringTable.GetString221(), 0), (int)target.GetCustomValue(Helpers.GetArg<int>(command, StringTable.GetString222(), 0)), true, true);
                        }
                    }
                }
            }
            else if (command.type == 58)
            {
                foreach (PlayerCharacter target in targets)
                {
                    if (target != null)
                    {
                        // Removal can include equipped items when the flag is set.
                        bool includeEquipped = Helpers.GetArg<bool>(command, StringTable.GetString223(), false);
                        if (Helpers.GetArg<int>(command, StringTable.GetString18(), 0) == 0)
                        {
                            target.session.RemoveItemsByData(Helpers.GetArg<int>(command, StringTable.GetString221(), 0), Helpers.GetArg<int>(command, StringTable.GetString59(), 1), false, true, includeEquipped);
                        }
                        else
                        {
                            target.session.RemoveItemsByData(Helpers.GetArg<int>(command, StringTable.GetString221(), 0), (int)target.GetCustomValue(Helpers.GetArg<int>(command, StringTable.GetString222(), 0)), false, true, includeEquipped);
                        }
                    }
                }
            }
            else if (command.type == 60)
            {
                foreach (PlayerCharacter target in targets)
                {
                    if (target != null)
                    {
                        if (Helpers.GetArg<int>(command, StringTable.GetString18(), 0) == 0)
                        {
                            target.session.LearnSkill(Helpers.GetArg<int>(command, StringTable.GetString224(), 0), Helpers.GetArg<int>(command, StringTable.GetString225(), 1), true, true);
                        }
                        else
                        {
                            target.session.LearnSkill(Helpers.GetArg<int>(command, StringTable.GetString224(), 0), (int)target.GetCustomValue(Helpers.GetArg<int>(command, StringTable.GetString226(), 0)), true, true);
                        }
                    }
                }
            }
            else if (command.type == 73)
            {
                foreach (PlayerCharacter target in targets)
                {
                    if (target != null)
                    {
                        target.session.ForgetSkill(Helpers.GetArg<int>(command, StringTable.GetString224(), 0), true);
                    }
                }
            }
            else if (command.type == 79)
            {
                foreach (PlayerCharacter target in targets)
                {
                    if (target != null)
                    {
                        if (Helpers.GetArg<int>(command, StringTable.GetString18(), 0) == 0)
                        {
                            target.session.AddExp(Helpers.GetArg<long>(command, StringTable.GetString202(), 0L), true);
                        }
                        else
                        {
                            target.session.AddExp(target.GetCustomValue(Helpers.GetArg<int>(command, StringTable.GetString220(), 0)), true);
                        }
                    }
                }
            }
            else if (command.type == 85)
            {
                foreach (PlayerCharacter target in targets)
                {
                    if (target != null)
                    {
                        if (Helpers.GetArg<int>(command, StringTable.GetString18(), 0) == 0)
                        {
                            target.session.ReduceExp(Helpers.GetArg<long>(command, StringTable.GetString202(), 0L));
                        }
                        else
                        {
                            target.session.ReduceExp(target.GetCustomValue(Helpers.GetArg<int>(command, StringTable.GetString220(), 0)));
                        }
                    }
                }
            }
            else if (command.type == 16)
            {
                // Timer target 0 is the game timer, 1 the map timer, and 2 each target's own
                // timer. With the flag set, the timer is started with the given seconds; otherwise
                // it is set to 0.
                int timerTarget = Helpers.GetArg<int>(command, StringTable.GetString149(), 0);
                if (timerTarget == 0)
                {
                    if (Helpers.GetArg<bool>(command, StringTable.GetString213(), false))
                    {
                        game.SetRemainingTime((float)Helpers.GetArg<int>(command, StringTable.GetString227(), 0));
                        return;
                    }
                    game.SetRemainingTime(0f);
                }
                else if (timerTarget == 1)
                {
                    CheckMap(game, map, command);
                    if (Helpers.GetArg<bool>(command, StringTable.GetString213(), false))
                    {
                        map.SetTimer((float)Helpers.GetArg<int>(command, StringTable.GetString227(), 0));
                        return;
                    }
                    map.SetTimer(0f);
                }
                else if (timerTarget == 2)
                {
                    foreach (PlayerCharacter target in targets)
                    {
                        if (target != null)
                        {
                            if (Helpers.GetArg<bool>(command, StringTable.GetString213(), false))
                            {
                                target.SetStunTimer((float)Helpers.GetArg<int>(command, StringTable.GetString227(), 0));
                            }
                            else
                            {
                                target.SetStunTimer(0f);
                            }
                        }
                    }
                }
            }
            else if (command.type == 52)
            {
                // Nothing spawns without a map and a valid monster. The position comes from
                // FindSpawnPoint; failing that, a unit-name argument equal to the string-table key
                // uses the event's position, and anything else uses the player's. No spawn happens
                // once the map holds 128 monster units.
                GameMonster monster = Helpers.GetAtOrDefault<GameMonster>(game.data.monsters, Helpers.GetArg<int>(command, StringTable.GetString228(), 0), null);
                if (map == null)
                {
                    return;
                }
                if (monster != null)
                {
                    PointF? position = MonsterUnit.FindSpawnPoint(map, command);
                    if (!position.HasValue)
                    {
                        position = Helpers.GetArg<string>(command, StringTable.GetString215(), null) == StringTable.GetString229() ? mapEvent?.Position : player?.Position;
                    }
                    if (position.HasValue)
                    {
                        if (map.units.Count(unit => unit is MonsterUnit) >= 128)
                        {
                            return;
                        }
                        var spawned = new MonsterUnit(game, Helpers.GetArg<int>(command, StringTable.GetString228(), 0), command, position.Value);
                        map.AddUnit(spawned, position.Value);
                    }
                }
            }
            else if (command.type == 14)
            {
                // Jump to label: frames are searched from the bottom of the stack, so the
                // outermost frame holding a matching label wins. That frame's cursor is set to the
                // label entry and every frame above it is removed, which makes Run switch to it.
                // If no label matches, nothing changes.
                string label = Helpers.GetArg<string>(command, StringTable.GetString230(), null);
                for (int i = 0; i < branches.Count; i++)
                {
                    int index = branches[i].Entries.FindIndex(entry => entry.type == 13 && Helpers.GetArg<string>(entry, StringTable.GetString230(), null) == label);
                    if (index >= 0)
                    {
                        branches[i].Cursor = index;
                        int next = i + 1;
                        while (next < branches.Count)
                        {
                            branches.Remove(branches[next]);
                        }
                        return;
                    }
                }
            }
            else if (command.type == 38)
            {
                if (map == null)
                {
                    return;
                }
                // Music state is stored on the map, and the same command is broadcast to everyone
                // there.
                map.BgmId = Helpers.GetArg<string>(command, StringTable.GetString231(), null);
                map.BgmVolume = Helpers.GetArg<float>(command, StringTable.GetString232(), 0f);
                SendToMap(command);
            }
            else if (command.type == 40)
            {
                if (map == null)
                {
                    return;
                }
                map.BgsId = Helpers.GetArg<string>(command, StringTable.GetString233(), null);
                map.BgsVolume = Helpers.GetArg<float>(command, StringTable.GetString232(), 0f);
                SendToMap(command);
            }
            else if (command.type == 74)
            {
                if (map == null)
                {
                    return;
                }
                // Ambient light is stored as the unsigned form of the integer argument and
                // broadcast, and the runner waits for a reply.
                map.AmbientLight = (uint)Helpers.GetArg<int>(command, StringTable.GetString234(), 0);
                SendToMap(command);
                wait = true;
            }
            else if (command.type == 61)
            {
                // With a unit name, the balloon goes only to that event, or nowhere if it is not
                // found; without one, it goes to every target. The id is clamped at 0 and appended
                // to a fixed prefix as chat text.
                if (!string.IsNullOrEmpty(Helpers.GetArg<string>(command, StringTable.GetString215(), null)))
                {
                    Unit unit = map?.FindEvent(Helpers.GetArg<string>(command, StringTable.GetString215(), null));
                    if (unit != null)
                    {
                        int balloon = Math.Max(0, Helpers.GetArg<int>(command, StringTable.GetString236(), 0));
                        unit.SendChatText(StringTable.GetString235() + balloon.ToString(), uint.MaxValue);
                    }
                    return;
                }
                foreach (PlayerCharacter target in targets)
                {
                    if (target != null)
                    {
                        int balloon = Math.Max(0, Helpers.GetArg<int>(command, StringTable.GetString236(), 0));
                        target.SendChatText(StringTable.GetString235() + balloon.ToString(), uint.MaxValue);
                    }
                }
            }
            else if (command.type == 23)
            {
                if (!string.IsNullOrEmpty(Helpers.GetArg<string>(command, StringTable.GetString215(), null)))
                {
                    Unit unit = map?.FindEvent(Helpers.GetArg<string>(command, StringTable.GetString215(), null));
                    if (unit != null)
                    {
                        // The clone carries the id of the unit to animate, so the stored command
                        // is left unchanged.
                        GameMapEventCommand animation = Helpers.DeepCloneMessage(command);
                        Helpers.SetArg<long>(animation, StringTable.GetString237(), unit.Id);
                        SendToMap(animation);
                    }
                    return;
                }
                foreach (PlayerCharacter target in targets)
                {
                    if (target != null)
                    {
                        GameMapEventCommand animation = Helpers.DeepCloneMessage(command);
                        Helpers.SetArg<long>(animation, StringTable.GetString237(), target.Id);
                        SendToMap(animation);
                    }
                }
            }
            else if (command.type == 62)
            {
                if (map != null)
                {
                    // Fog arguments fall back to transparency 255, blend 0 and speed 100 on both
                    // axes. The command is broadcast even when map is null, in which case
                    // SendToMap does nothing.
                    map.FogId = Helpers.GetArg<string>(command, StringTable.GetString238(), StringTable.GetString34());
                    map.FogTransparency = Helpers.GetArg<int>(command, StringTable.GetString239(), 255);
                    map.FogBlendMode = Helpers.GetArg<int>(command, StringTable.GetString240(), 0);
                    map.FogSpeedX = Helpers.GetArg<int>(command, StringTable.GetString241(), 100);
                    map.FogSpeedY = Helpers.GetArg<int>(command, StringTable.GetString242(), 100);
                }
                SendToMap(command);
            }
            else if (command.type == 55)
            {
                if (map != null)
                {
                    map.PanoramaId = Helpers.GetArg<string>(command, StringTable.GetString238(), StringTable.GetString34());
                }
                SendToMap(command);
            }
            else if (command.type == 39)
            {
                if (map != null)
                {
                    map.BgmId = null;
                }
                SendToMap(command);
            }
            else if (command.type == 41)
            {
                if (map != null)
                {
                    map.BgsId = null;
                }
                SendToMap(command);
            }
            else if (command.type == 36 || command.type == 35 || command.type == 47 || command.type == 44 || command.type == 45)
            {
                // Forwarded to the runner's own player without waiting; SendToUnit ignores a null
                // player.
                SendToUnit(player, command);
            }
            else if (command.type == 32)
            {
                GameMapEventCommand move = Helpers.DeepCloneMessage(command);
                // Argument type 1 replaces the tile coordinates on a clone with values from two
                // custom variables; type 0 sends the literal coordinates.
                if (Helpers.GetArg<int>(move, StringTable.GetString18(), 0) == 1)
                {
                    Helpers.SetArg<int>(move, StringTable.GetString216(), (int)player.GetCustomValue(Helpers.GetArg<int>(move, StringTable.GetString243(), 0)));
                    Helpers.SetArg<int>(move, StringTable.GetString217(), (int)player.GetCustomValue(Helpers.GetArg<int>(move, StringTable.GetString244(), 0)));
                }
                SendToUnit(player, move);
            }
            else if (command.type == 33)
            {
                GameMapEventCommand move = Helpers.DeepCloneMessage(command);
                if (Helpers.GetArg<int>(move, StringTable.GetString18(), 0) == 1)
                {
                    Helpers.SetArg<int>(move, StringTable.GetString216(), (int)player.GetCustomValue(Helpers.GetArg<int>(move, StringTable.GetString243(), 0)));
                    Helpers.SetArg<int>(move, StringTable.GetString217(), (int)player.GetCustomValue(Helpers.GetArg<int>(move, StringTable.GetString244(), 0)));
                }
                SendToUnit(player, move);
                // Same as the previous command, except that this one waits for the client.
                wait = true;
            }
            else if (command.type == 34)
            {
                GameMapEventCommand zoom = Helpers.DeepCloneMessage(command);
                if (Helpers.GetArg<int>(zoom, StringTable.GetString18(), 0) == 1)
                {
                    // A zoom value taken from a variable is converted to float before it is sent.
                    Helpers.SetArg<float>(zoom, StringTable.GetString245(), (float)player.GetCustomValue(Helpers.GetArg<int>(zoom, StringTable.GetString130(), 0)));
                }
                SendToUnit(player, zoom);
                wait = true;
            }
            else if (command.type == 19)
            {
                // Transfer command. With the first flag set, the target tile is converted to a
                // position, written into the command's own arguments, sent to the player and
                // waited on. Otherwise the movers are chosen (all players on the map, the player's
                // party, or the targets), turned to a facing if one is given, and relocated.
                int sourceType = Helpers.GetArg<int>(command, StringTable.GetString18(), 0);
                int facing = Helpers.GetArg<int>(command, StringTable.GetString246(), 0);
                var movers = new List<PlayerCharacter>();
                if (Helpers.GetArg<bool>(command, StringTable.GetString247(), false))
                {
                    if (sourceType == 1)
                    {
                        Helpers.SetArg<long>(command, StringTable.GetString248(), player.GetCustomValue(Helpers.GetArg<int>(command, StringTable.GetString249(), 0)));
                        Helpers.SetArg<long>(command, StringTable.GetString216(), player.GetCustomValue(Helpers.GetArg<int>(command, StringTable.GetString250(), 0)));
                        Helpers.SetArg<long>(command, StringTable.GetString217(), player.GetCustomValue(Helpers.GetArg<int>(command, StringTable.GetString251(), 0)));
                    }
                    // Tile 3,3 gives destination (112, -127.9). These arguments are written into
                    // the stored command, not a clone.
                    var destination = new PointF((float)(Helpers.GetArg<int>(command, StringTable.GetString216(), 0) * 32 + 16), -Helpers.GetArg<int>(command, StringTable.GetString217(), 0) * 32 - 31.9f);
                    Helpers.SetArg<float>(command, StringTable.GetString252(), destination.X);
                    Helpers.SetArg<float>(command, StringTable.GetString253(), destination.Y);
                    SendToUnit(player, command);
                    wait = true;
                    return;
                }
                if (Helpers.GetArg<bool>(command, StringTable.GetString254(), false))
                {
                    movers.AddRange(map.playerUnits);
                }
                else if (Helpers.GetArg<bool>(command, StringTable.GetString255(), false))
                {
                    if (player != null)
                    {
                        if (player.party != null)
                        {
                            movers.AddRange(player.party.players.Select(member => member.Avatar));
                        }
                        else
                        {
                            movers.Add(player);
                        }
                    }
                }
                else
                {
                    movers.AddRange(targets);
                }

                MapInstance sharedField = null;
                foreach (PlayerCharacter mover in movers)
                {
                    if (mover != null)
                    {
                        // Facings 1 to 4 set the vectors (0,1), (1,0), (0,-1) and (-1,0); 0 or any
                        // other value keeps the current direction.
                        if (facing == 1)
                        {
                            mover.Direction = new PointF(0f, 1f);
                        }
                        else if (facing == 2)
                        {
                            mover.Direction = new PointF(1f, 0f);
                        }
                        else if (facing == 3)
                        {
                            mover.Direction = new PointF(0f, -1f);
                        }
                        else if (facing == 4)
                        {
                            mover.Direction = new PointF(-1f, 0f);
                        }

                        if (sourceType == 0)
                        {
                            int mapId = Helpers.GetArg<int>(command, StringTable.GetString248(), 0);
                            int tileX = Helpers.GetArg<int>(command, StringTable.GetString216(), 0);
                            int tileY = Helpers.GetArg<int>(command, StringTable.GetString217(), 0);
                            // The first mover is relocated through RelocatePlayer. If that
                            // succeeds and lands in a non-single-play instance of the requested
                            // map, the remaining movers are added directly to that same field, so
                            // the group ends up together in one instance.
                            if (sharedField != null)
                            {
                                sharedField.AddUnit(mover, new PointF((float)(tileX * 32 + 16), -tileY * 32 - 31.9f));
                            }
                            else if (game.RelocatePlayer(mover, mapId, new PointF((float)(tileX * 32 + 16), -tileY * 32 - 31.9f), 0)
                                && mover.field != null && mover.field.DataId == mapId && !mover.field.data.MapData.singlePlay)
                            {
                                sharedField = mover.field;
                            }
                        }
                        else
                        {
                            // Variable-sourced transfers read the map and tile from each mover's
                            // own variables and relocate each mover separately.
                            long mapId = mover.GetCustomValue(Helpers.GetArg<int>(command, StringTable.GetString249(), 0));
                            long tileX = mover.GetCustomValue(Helpers.GetArg<int>(command, StringTable.GetString250(), 0));
                            long tileY = mover.GetCustomValue(Helpers.GetArg<int>(command, StringTable.GetString251(), 0));
                            game.RelocatePlayer(mover, (int)mapId, new PointF((float)((int)tileX * 32 + 16), -(int)tileY * 32 - 31.9f), 0);
                        }
                    }
                }
            }
            else if (command.type == 30 || command.type == 31 || command.type == 28 || command.type == 27)
            {
                SendToUnit(player, command);
                wait = true;
            }
            else if (command.type == 5)
            {
                SendToUnit(player, command);
                // Seconds become milliseconds, capped at one hour: 1.5 gives a 1500 ms wait. A
                // pulse on sync from WakeWaiter, a reply or ResetState ends the wait early.
                int delay = (int)(Helpers.GetArg<float>(command, StringTable.GetString227(), 0f) * 1000f);
                lock (sync)
                {
                    Monitor.Wait(sync, Math.Min(3600000, delay));
                }
            }
            else if (command.type == 51)
            {
                // With the flag set, the script goes to the clients of each target on a clone that
                // carries the owning event's id. Otherwise it runs on the server once per target,
                // with a pooled table binding that target and the event; a null target binds null.
                if (Helpers.GetArg<bool>(command, StringTable.GetString256(), false))
                {
                    GameMapEventCommand clientScript = Helpers.DeepCloneMessage(command);
                    if (mapEvent != null)
                    {
                        clientScript.args.Add(new GameMapEventCommandArgs
                        {
                            key = StringTable.GetString257(),
                            value = mapEvent.Id.ToString()
                        });
                    }
                    foreach (PlayerCharacter target in targets)
                    {
                        SendToUnit(target, clientScript);
                    }
                    return;
                }
                foreach (PlayerCharacter target in targets)
                {
                    var table = game.scriptManager.CreateTable();
                    try
                    {
                        table[StringTable.GetString164()] = target?.ScriptUnit;
                        table[StringTable.GetString165()] = mapEvent?.ScriptUnit;
                        game.scriptManager.DoString(Helpers.GetArg<string>(command, StringTable.GetString167(), StringTable.GetString34()), table);
                    }
                    finally
                    {
                        game.scriptManager.ReturnTable(table);
                    }
                }
            }
            else if (command.type == 59)
            {
                foreach (PlayerCharacter target in targets)
                {
                    if (target != null)
                    {
                        // Restores health and mana to their maximums, then pushes a unit update.
                        target.Health = target.maxHP;
                        target.Mana = target.maxMP;
                        target.SendUnitUpdate(0u, false);
                    }
                }
            }
            else if (command.type == 49)
            {
                foreach (PlayerCharacter target in targets)
                {
                    if (target != null)
                    {
                        if (Helpers.GetArg<int>(command, StringTable.GetString18(), 0) == 0)
                        {
                            // Damage with no source unit; the amount is a literal or a variable
                            // value, as in the other commands.
                            target.TakeDamage(null, (long)Helpers.GetArg<int>(command, StringTable.GetString202(), 0), -1, false, true, -1);
                        }
                        else
                        {
                            target.TakeDamage(null, target.GetCustomValue(Helpers.GetArg<int>(command, StringTable.GetString220(), 0)), -1, false, true, -1);
                        }
                    }
                }
            }
            else if (command.type == 50)
            {
                foreach (PlayerCharacter target in targets)
                {
                    if (target != null)
                    {
                        target.Kill(mapEvent);
                        target.SendUnitUpdate(0u, false);
                    }
                }
            }
            else if (command.type == 57)
            {
                foreach (PlayerCharacter target in targets)
                {
                    if (target != null)
                    {
                        // The job id comes from the argument or from a custom variable; the two
                        // flags decide whether level and skills are kept.
                        int sourceType = Helpers.GetArg<int>(command, StringTable.GetString149(), 0);
                        int jobId = 0;
                        if (sourceType == 0)
                        {
                            jobId = Helpers.GetArg<int>(command, StringTable.GetString258(), 0);
                        }
                        else if (sourceType == 1)
                        {
                            jobId = (int)target.GetCustomValue(Helpers.GetArg<int>(command, StringTable.GetString178(), 0));
                        }
                        bool keepLevel = Helpers.GetArg<bool>(command, StringTable.GetString259(), false);
                        bool keepSkills = Helpers.GetArg<bool>(command, StringTable.GetString260(), false);
                        target.session.ChangeJob(jobId, keepLevel, keepSkills);
                    }
                }
            }
            else if (command.type == 37)
            {
                if (map == null)
                {
                    return;
                }
                // The weather code is stored on the map and broadcast.
                map.Weather = Helpers.GetArg<int>(command, StringTable.GetString18(), 0);
                SendToMap(command);
            }
            else if (command.type == 68)
            {
                // The previous selection is cleared before asking, so ContinueAfter never acts on
                // an item picked for an earlier command. Any open trade is cancelled.
                selectedItemId = 0L;
                SendToUnit(player, command);
                wait = true;
                player.session.trade?.CancelTrade();
            }
            else if (command.type == 54)
            {
                if (map == null)
                {
                    return;
                }
                // The screen tone is stored as an unsigned value and broadcast, and the runner
                // waits.
                map.Tone = (uint)Helpers.GetArg<int>(command, StringTable.GetString234(), 0);
                SendToMap(command);
                wait = true;
            }
            else if (command.type == 56)
            {
                foreach (PlayerCharacter target in targets)
                {
                    if (target != null)
                    {
                        if (Helpers.GetArg<int>(command, StringTable.GetString149(), 0) == 0)
                        {
                            // The character comes from the argument, or from the variable whose
                            // index that same argument holds.
                            target.session.SetCharacter(Helpers.GetArg<int>(command, StringTable.GetString261(), 0));
                        }
                        else
                        {
                            target.session.SetCharacter((int)target.GetCustomValue(Helpers.GetArg<int>(command, StringTable.GetString261(), 0)));
                        }
                    }
                }
            }
            else if (command.type == 25)
            {
                // An empty name moves the player, the string-table key for the running event moves
                // the owning event, and any other name looks up a map event. The chosen unit is
                // remembered for the wait-for-move command, its current path is cleared and the
                // new route is applied.
                Unit mover;
                string name = Helpers.GetArg<string>(command, StringTable.GetString215(), null);
                if (string.IsNullOrEmpty(name))
                {
                    mover = player;
                }
                else if (name == StringTable.GetString229())
                {
                    mover = mapEvent;
                }
                else
                {
                    mover = map.FindEvent(Helpers.GetArg<string>(command, StringTable.GetString215(), StringTable.GetString34()));
                }
                if (mover != null)
                {
                    movingUnit = mover;
                    mover.ClearMovePath();
                    mover.ApplyMoveCommand(command);
                }
            }
            else if (command.type == 66)
            {
                // With a speaker name, the text is substituted for the runner's player and shown
                // over that event. Without one, each target shows the text substituted with its
                // own values.
                if (!string.IsNullOrEmpty(Helpers.GetArg<string>(command, StringTable.GetString215(), null)))
                {
                    MapEvent speaker = map?.FindEvent(Helpers.GetArg<string>(command, StringTable.GetString215(), StringTable.GetString34()));
                    if (speaker != null)
                    {
                        speaker.SendChatText(ReplaceVariables(Helpers.GetArg<string>(command, StringTable.GetString208(), StringTable.GetString34()), player), uint.MaxValue);
                    }
                    return;
                }
                foreach (PlayerCharacter target in targets)
                {
                    if (target != null)
                    {
                        target.SendChatText(ReplaceVariables(Helpers.GetArg<string>(command, StringTable.GetString208(), StringTable.GetString34()), target), uint.MaxValue);
                    }
                }
            }
            else if (command.type == 26)
            {
                // Blocks, checking every 100 ms, until the last unit given a route has an empty
                // path queue and no current path, or until the runner is stopped. If no unit has
                // been moved yet, it returns at once.
                if (movingUnit == null)
                {
                    return;
                }
                while (runToken != null && (!movingUnit.pathQueue.IsEmpty || movingUnit.currentMovePath != null))
                {
                    Thread.Sleep(100);
                }
            }
            else if (command.type == 67)
            {
                foreach (PlayerCharacter target in targets)
                {
                    if (target != null)
                    {
                        // The team tag is applied to the target and to its pet, and both push unit
                        // updates.
                        target.teamTag = Helpers.GetArg<uint>(command, StringTable.GetString262(), 0u);
                        if (target.Pet != null)
                        {
                            target.Pet.teamTag = Helpers.GetArg<uint>(command, StringTable.GetString262(), 0u);
                            target.Pet.SendUnitUpdate(0u, false);
                        }
                        target.SendUnitUpdate(0u, false);
                    }
                }
            }
            else if (command.type == 70)
            {
                // Notice scope: 0 is game-wide, 1 is a center label on this map, 2 goes to each
                // target with its own values, and 3 goes to the player's party. Scope 3 requires a
                // player and does nothing when there is no party.
                int scope = Helpers.GetArg<int>(command, StringTable.GetString149(), 0);
                if (scope == 0)
                {
                    string text = ReplaceVariables(Helpers.GetArg<string>(command, StringTable.GetString208(), null), player);
                    game.BroadcastNotice(text);
                }
                else if (scope == 1)
                {
                    CheckMap(game, map, command);
                    string text = ReplaceVariables(Helpers.GetArg<string>(command, StringTable.GetString208(), null), player);
                    map.Broadcast(Packet.PacketType.SendCenterLabel, new SendCenterLabel { text = text }, null);
                }
                else if (scope == 2)
                {
                    foreach (PlayerCharacter target in targets)
                    {
                        if (target != null)
                        {
                            string text = ReplaceVariables(Helpers.GetArg<string>(command, StringTable.GetString208(), null), target);
                            target.Notify(text, Array.Empty<object>());
                        }
                    }
                }
                else if (scope == 3)
                {
                    CheckPlayer(game, player, command);
                    string text = ReplaceVariables(Helpers.GetArg<string>(command, StringTable.GetString208(), null), player);
                    player.party?.NotifyAll(text, Array.Empty<object>());
                }
            }
            else if (command.type == 71)
            {
                if (player == null)
                {
                    return;
                }
                // Item ids are read from custom variables, one or an inclusive range. Calc 0 adds
                // to the level, 1 subtracts but never below 0 (level 3 minus 5 becomes 0), and 2
                // sets it. Items not found are skipped, and the inventory refresh is sent once at
                // the end.
                var itemIds = new List<long>();
                if (Helpers.GetArg<int>(command, StringTable.GetString149(), 0) == 0)
                {
                    itemIds.Add(player.GetCustomValue(Helpers.GetArg<int>(command, StringTable.GetString178(), 0)));
                }
                else
                {
                    for (int last = Helpers.GetArg<int>(command, StringTable.GetString179(), 0), id = Helpers.GetArg<int>(command, StringTable.GetString180(), 0); id <= last; id++)
                    {
                        itemIds.Add(player.GetCustomValue(id));
                    }
                }
                foreach (long itemId in itemIds)
                {
                    network.TItem item = player.session.FindItem(itemId, false);
                    if (item != null)
                    {
                        int amount = Helpers.GetArg<int>(command, StringTable.GetString263(), 0);
                        int calcType = Helpers.GetArg<int>(command, StringTable.GetString18(), 0);
                        if (calcType == 0)
                        {
                            item.level += amount;
                        }
                        else if (calcType == 1)
                        {
                            item.level = Math.Max(0, item.level - amount);
                        }
                        else if (calcType == 2)
                        {
                            item.level = amount;
                        }
                    }
                }
                player.session.SendPlayerInfo(4u);
            }
            else if (command.type == 82)
            {
                if (player == null)
                {
                    return;
                }
                var itemIds = new List<long>();
                if (Helpers.GetArg<int>(command, StringTable.GetString149(), 0) == 0)
                {
                    itemIds.Add(player.GetCustomValue(Helpers.GetArg<int>(command, StringTable.GetString178(), 0)));
                }
                else
                {
                    for (int last = Helpers.GetArg<int>(command, StringTable.GetString179(), 0), id = Helpers.GetArg<int>(command, StringTable.GetString180(), 0); id <= last; id++)
                    {
                        itemIds.Add(player.GetCustomValue(id));
                    }
                }
                var optionTables = new List<GameMapEventCommand>();
                int index = 0;
                // Option tables are read from numbered arguments (the key with 0, 1, 2 and so on
                // appended) up to the first number with no argument. A table that fails to decode
                // is skipped while the count still advances, and nothing after a gap in the
                // numbering is read.
                while (true)
                {
                    string encoded = Helpers.GetArg<string>(command, StringTable.GetString264() + index.ToString(), null);
                    if (encoded == null)
                    {
                        break;
                    }
                    try
                    {
                        optionTables.Add(Helpers.DeserializeFromBase64<GameMapEventCommand>(encoded, false));
                    }
                    catch
                    {
                    }
                    index++;
                }
                // Calc 0 adds the given count of freshly drawn options, 1 removes the option at an
                // index, 2 replaces one, and 3 clears all of them. Remove and replace act only on
                // an index below the option count, and a failed draw adds or replaces nothing.
                int calcType = Helpers.GetArg<int>(command, StringTable.GetString181(), 0);
                foreach (long itemId in itemIds)
                {
                    network.TItem item = player.session.FindItem(itemId, false);
                    if (item != null)
                    {
                        if (calcType == 0)
                        {
                            for (int count = Helpers.GetArg<int>(command, StringTable.GetString265(), 0), n = 0; n < count; n++)
                            {
                                ItemOption option = StatModifierReader.ReadStatModifier(Helpers.FindIndex(optionTables, entry => Helpers.GetArg<float>(entry, StringTable.GetWeightKey(), 0f)));
                                if (option != null)
                                {
                                    item.options.Add(option);
                                }
                            }
                        }
                        else if (calcType == 1)
                        {
                            int removeIndex = Helpers.GetArg<int>(command, StringTable.GetString266(), 0);
                            if (removeIndex < item.options.Count)
                            {
                                item.options.RemoveAt(removeIndex);
                            }
                        }
                        else if (calcType == 2)
                        {
                            int replaceIndex = Helpers.GetArg<int>(command, StringTable.GetString267(), 0);
                            if (replaceIndex < item.options.Count)
                            {
                                ItemOption option = StatModifierReader.ReadStatModifier(Helpers.FindIndex(optionTables, entry => Helpers.GetArg<float>(entry, StringTable.GetWeightKey(), 0f)));
                                if (option != null)
                                {
                                    item.options[replaceIndex] = option;
                                }
                            }
                        }
                        else if (calcType == 3)
                        {
                            item.options.Clear();
                        }
                    }
                }
                player.session.SendPlayerInfo(4u);
            }
            else if (command.type == 72)
            {
                // Sets each target's home map and tile; with source type 1, each target's own
                // variables supply the values.
                int sourceType = Helpers.GetArg<int>(command, StringTable.GetString18(), 0);
                int mapId = Helpers.GetArg<int>(command, StringTable.GetString248(), 0);
                int tileX = Helpers.GetArg<int>(command, StringTable.GetString216(), 0);
                int tileY = Helpers.GetArg<int>(command, StringTable.GetString217(), 0);
                foreach (PlayerCharacter target in targets)
                {
                    if (target != null)
                    {
                        if (sourceType == 1)
                        {
                            mapId = (int)target.GetCustomValue(Helpers.GetArg<int>(command, StringTable.GetString249(), 0));
                            tileX = (int)target.GetCustomValue(Helpers.GetArg<int>(command, StringTable.GetString250(), 0));
                            tileY = (int)target.GetCustomValue(Helpers.GetArg<int>(command, StringTable.GetString251(), 0));
                        }
                        target.session.saveData.homeMapID = mapId;
                        target.session.saveData.homeMapTileX = tileX;
                        target.session.saveData.homeMapTileY = tileY;
                    }
                }
            }
            else if (command.type == 76)
            {
                foreach (PlayerCharacter target in targets)
                {
                    if (target != null)
                    {
                        // Resets the level to 1 and exp to 0, saves, and sends player info; OnTick
                        // and a unit update follow.
                        target.session.saveData.level = 1;
                        target.session.saveData.Exp = 0L;
                        target.session.SaveToDatabase(false);
                        target.session.SendPlayerInfo(0u);
                        target.OnTick();
                        target.SendUnitUpdate(0u, false);
                    }
                }
            }
            else if (command.type == 78)
            {
                foreach (PlayerCharacter target in targets)
                {
                    if (target != null)
                    {
                        // A slot index outside the quick-slot list ends the whole command for this
                        // and any later targets, because it returns instead of moving on. Set type
                        // 0 empties the slot, 1 puts an item data id in it, and 2 a skill id.
                        QuickSlot slot = Helpers.GetAtOrDefault<QuickSlot>(target.session.saveData.quickSlots, Helpers.GetArg<int>(command, StringTable.GetString268(), 0), null);
                        if (slot == null)
                        {
                            return;
                        }
                        int setType = Helpers.GetArg<int>(command, StringTable.GetString18(), 0);
                        if (setType == 0)
                        {
                            slot.itemID = -1L;
                            slot.skillDataID = -1;
                        }
                        else if (setType == 1)
                        {
                            slot.itemID = Helpers.GetArg<int>(command, StringTable.GetString221(), 0);
                            slot.skillDataID = -1;
                        }
                        else if (setType == 2)
                        {
                            slot.itemID = -1L;
                            slot.skillDataID = Helpers.GetArg<int>(command, StringTable.GetString224(), 0);
                        }
                        target.session.SendPlayerInfo(8u);
                    }
                }
            }
            else if (command.type == 80)
            {
                if (player == null)
                {
                    return;
                }
                long score = 0L;
                if (Helpers.GetArg<int>(command, StringTable.GetString18(), 0) == 0)
                {
                    score = Helpers.GetArg<long>(command, StringTable.GetString53(), 0L);
                }
                else
                {
                    score = player.GetCustomValue(Helpers.GetArg<int>(command, StringTable.GetString130(), 0));
                }
                DateTime now = DateTime.UtcNow;
                // The ranking period key is year × 100 plus the ISO week number, so week 7 ends in
                // 07 and weeks in different years never share a key.
                int period = now.Year * 100 + Helpers.GetIsoWeekNumber(DateTime.UtcNow);
                // Calc 0 sets the score, 1 adds to it and 2 resets it to 0, on the ranking board
                // given by the argument.
                int calcType = Helpers.GetArg<int>(command, StringTable.GetString181(), 0);
                if (calcType == 0)
                {
                    Commons.Server.Models.GameRankModel.Set(game.game.id, player.session.id, Helpers.GetArg<int>(command, StringTable.GetString268(), 0), score, period);
                }
                else if (calcType == 1)
                {
                    Commons.Server.Models.GameRankModel.Add(game.game.id, player.session.id, Helpers.GetArg<int>(command, StringTable.GetString268(), 0), score, period);
                }
                else if (calcType == 2)
                {
                    Commons.Server.Models.GameRankModel.Set(game.game.id, player.session.id, Helpers.GetArg<int>(command, StringTable.GetString268(), 0), 0L, period);
                }
            }
            else if (command.type == 81 || command.type == 95)
            {
                SendToUnit(player, command);
                wait = true;
            }
            else if (command.type == 94)
            {
                // This type does nothing and sends nothing.
                return;
            }
            else if (command.type == 88)
            {
                // Argument type 1 writes a custom variable into the command's own arguments before
                // sending.
                if (Helpers.GetArg<int>(command, StringTable.GetString18(), 0) == 1)
                {
                    Helpers.SetArg<long>(command, StringTable.GetString269(), player.GetCustomValue(Helpers.GetArg<int>(command, StringTable.GetString270(), 0)));
                }
                SendToUnit(player, command);
                wait = true;
            }
            else if (command.type == 86)
            {
                // Calc 0 raises fatigue and 1 lowers it by the amount, which is a literal or a
                // variable value.
                int calcType = Helpers.GetArg<int>(command, StringTable.GetString182(), 0);
                bool fromVariable = Helpers.GetArg<bool>(command, StringTable.GetString271(), false);
                int amount = Helpers.GetArg<int>(command, StringTable.GetString202(), 0);
                foreach (PlayerCharacter target in targets)
                {
                    if (target != null)
                    {
                        if (calcType == 0)
                        {
                            if (fromVariable)
                            {
                                target.session.ChangeFatigue(target.GetCustomValue(Helpers.GetArg<int>(command, StringTable.GetString220(), 0)));
                            }
                            else
                            {
                                target.session.ChangeFatigue((long)amount);
                            }
                        }
                        else if (calcType == 1)
                        {
                            if (fromVariable)
                            {
                                target.session.ChangeFatigue(-target.GetCustomValue(Helpers.GetArg<int>(command, StringTable.GetString220(), 0)));
                            }
                            else
                            {
                                target.session.ChangeFatigue((long)(-amount));
                            }
                        }
                    }
                }
            }
            else if (command.type == 89)
            {
                // Pet summon. Nothing happens without a map or with a negative pet id, and both
                // the character and the job must exist. A pet already on the field stops the
                // command. Saved pet data with the same id is reused; otherwise new data at level
                // 1 with zero exp is created and added to the player's save.
                int petId = -1;
                int characterId = Helpers.GetArg<int>(command, StringTable.GetString272(), 0);
                int jobId = Helpers.GetArg<int>(command, StringTable.GetString258(), 0);
                GameCharacter character = Helpers.GetAtOrDefault<GameCharacter>(game.data.characters, characterId, null);
                GameJob job = Helpers.GetAtOrDefault<GameJob>(game.data.jobs, jobId, null);
                int sourceType = Helpers.GetArg<int>(command, StringTable.GetString149(), 0);
                if (sourceType == 0)
                {
                    petId = Helpers.GetArg<int>(command, StringTable.GetString273(), 0);
                }
                else if (sourceType == 1)
                {
                    petId = (int)player.GetCustomValue(Helpers.GetArg<int>(command, StringTable.GetString178(), 0));
                }
                if (map == null || petId < 0)
                {
                    return;
                }
                if (character != null && job != null)
                {
                    PointF? position = Pet.FindSpawnPosition(map, command);
                    if (!position.HasValue)
                    {
                        position = Helpers.GetArg<string>(command, StringTable.GetString215(), null) == StringTable.GetString229() ? mapEvent?.Position : player?.Position;
                    }
                    if (position.HasValue)
                    {
                        Pet pet = null;
                        PetData petData = player.session.saveData.petData.FirstOrDefault(data => data.Id == petId);
                        if (petData != null)
                        {
                            if (player.Pet != null)
                            {
                                return;
                            }
                            pet = new Pet(game, command, position.Value, petData, player);
                        }
                        else
                        {
                            if (player.Pet != null)
                            {
                                return;
                            }
                            var newPetData = new PetData
                            {
                                Id = petId,
                                level = 1,
                                Exp = 0L,
                                jobID = jobId,
                                characterID = characterId,
                                Name = Helpers.GetAtOrDefault<GameCharacter>(player.Context.data.characters, characterId, null).name
                            };
                            player?.session.saveData.petData.Add(newPetData);
                            pet = new Pet(game, command, position.Value, newPetData, player);
                        }
                        map.AddUnit(pet, position.Value);
                        player.OnTick();
                    }
                }
            }
            else if (command.type == 90)
            {
                if (player?.Pet == null)
                {
                    return;
                }
                // Removes the pet from the field and clears the reference; the saved pet data
                // stays.
                player.Pet.RemoveFromField();
                player.Pet = null;
                player.OnTick();
            }
            else if (command.type == 91)
            {
                // Deletes the saved pet data with the given id and despawns whichever pet is
                // currently out.
                int sourceType = Helpers.GetArg<int>(command, StringTable.GetString149(), 0);
                long petId = sourceType == 0 ? Helpers.GetArg<int>(command, StringTable.GetString202(), 0) : player.GetCustomValue(Helpers.GetArg<int>(command, StringTable.GetString202(), 0));
                PetData petData = player == null ? null : player.session.saveData.petData.FirstOrDefault(data => data.Id == petId);
                if (petData == null)
                {
                    return;
                }
                if (player?.Pet != null)
                {
                    player.Pet.RemoveFromField();
                    player.Pet = null;
                }
                player?.session.saveData.petData.Remove(petData);
                player?.OnTick();
            }
            else if (command.type == 92)
            {
                // Edits saved pet data. Character and job changes apply only when the new id
                // exists. If a pet is on the field, exp can be added or the level reset, and any
                // character, job or name change respawns the pet at the same position from the
                // edited data.
                int sourceType = Helpers.GetArg<int>(command, StringTable.GetString149(), 0);
                int petId = 0;
                if (sourceType == 1)
                {
                    petId = (int)player.GetCustomValue(Helpers.GetArg<int>(command, StringTable.GetString178(), 0));
                }
                else
                {
                    petId = Helpers.GetArg<int>(command, StringTable.GetString273(), 0);
                }
                bool changeCharacter = Helpers.GetArg<bool>(command, StringTable.GetString274(), false);
                bool changeJob = Helpers.GetArg<bool>(command, StringTable.GetString275(), false);
                bool changeName = Helpers.GetArg<bool>(command, StringTable.GetString276(), false);
                bool changeExp = Helpers.GetArg<bool>(command, StringTable.GetString277(), false);
                PetData petData = player.session.saveData.petData.FirstOrDefault(data => data.Id == petId);
                if (petData == null)
                {
                    return;
                }
                if (changeCharacter)
                {
                    int characterId = Helpers.GetArg<int>(command, StringTable.GetString261(), 0);
                    if (Helpers.GetAtOrDefault<GameCharacter>(game.data.characters, characterId, null) != null)
                    {
                        petData.characterID = characterId;
                    }
                }
                if (changeJob)
                {
                    int jobId = Helpers.GetArg<int>(command, StringTable.GetString258(), 0);
                    if (Helpers.GetAtOrDefault<GameJob>(game.data.jobs, jobId, null) != null)
                    {
                        petData.jobID = jobId;
                    }
                }
                if (changeName)
                {
                    petData.Name = Helpers.GetArg<string>(command, StringTable.GetString278(), null);
                }
                if (player.Pet != null)
                {
                    if (changeExp)
                    {
                        int expMode = Helpers.GetArg<int>(command, StringTable.GetString279(), 0);
                        if (expMode == 0)
                        {
                            int expSource = Helpers.GetArg<int>(command, StringTable.GetString280(), 0);
                            long exp = 0L;
                            if (expSource == 0)
                            {
                                exp = Helpers.GetArg<int>(command, StringTable.GetString281(), 0);
                            }
                            else if (expSource == 1)
                            {
                                exp = player.GetCustomValue(Helpers.GetArg<int>(command, StringTable.GetString282(), 0));
                            }
                            player.Pet.GainExp(exp, true);
                        }
                        else if (expMode == 1)
                        {
                            player.Pet.ResetLevel();
                        }
                    }
                    if (changeCharacter | changeJob | changeName)
                    {
                        PointF position = player.Pet.Position;
                        map.RemoveUnit(player.Pet);
                        var pet = new Pet(game, command, position, petData, player);
                        map.AddUnit(pet, position);
                    }
                }
                player.OnTick();
            }
            else if (command.type == 93 || command.type == 100)
            {
                SendToUnit(player, command);
                wait = true;
            }
            else if (command.type == 98)
            {
                // Score source 0 picks level, money or exp by name; 1 uses a variable whose index
                // goes into Level; 2 uses a timer whose tier goes into Tier. Every call then sets
                // the scoreboard flag and resets the scores.
                int scoreSource = Helpers.GetArg<int>(command, StringTable.GetString18(), 0);
                if (scoreSource == 0)
                {
                    string scoreName = Helpers.GetArg<string>(command, StringTable.GetString283(), null);
                    if (scoreName == StringTable.GetString225())
                    {
                        game.gameTimer.ScoreMode = ScoreUpdater.ScoreType.Level;
                    }
                    else if (scoreName == StringTable.GetString284())
                    {
                        game.gameTimer.ScoreMode = ScoreUpdater.ScoreType.Money;
                    }
                    else if (scoreName == StringTable.GetString285())
                    {
                        game.gameTimer.ScoreMode = ScoreUpdater.ScoreType.Exp;
                    }
                }
                else if (scoreSource == 1)
                {
                    game.gameTimer.ScoreMode = ScoreUpdater.ScoreType.Variable;
                    game.gameTimer.Level = Helpers.GetArg<int>(command, StringTable.GetString130(), 0);
                }
                else if (scoreSource == 2)
                {
                    game.gameTimer.ScoreMode = ScoreUpdater.ScoreType.Timer;
                    game.gameTimer.Tier = Helpers.GetArg<int>(command, StringTable.GetString286(), 0);
                }
                game.showScoreboard = Helpers.GetArg<int>(command, StringTable.GetString213(), 0) == 1;
                game.gameTimer.ResetScores();
            }
            else if (command.type == 96)
            {
                foreach (PlayerCharacter target in targets)
                {
                    if (target != null)
                    {
                        // Skills are collected by data id from one skill or an inclusive range,
                        // and skills missing from a range are reported on the console. Calc 0
                        // raises the level, 1 lowers it but never below 0, and 2 sets it.
                        var skillIds = new List<int>();
                        if (Helpers.GetArg<int>(command, StringTable.GetString149(), 0) == 0)
                        {
                            if (target.session.FindSkill(Helpers.GetArg<int>(command, StringTable.GetString224(), 0)) != null)
                            {
                                skillIds.Add(target.session.FindSkill(Helpers.GetArg<int>(command, StringTable.GetString224(), 0)).dataID);
                            }
                        }
                        else
                        {
                            for (int last = Helpers.GetArg<int>(command, StringTable.GetString287(), 0), id = Helpers.GetArg<int>(command, StringTable.GetString288(), 0); id <= last; id++)
                            {
                                if (target.session.FindSkill(id) != null)
                                {
                                    skillIds.Add(target.session.FindSkill(id).dataID);
                                }
                                else
                                {
                                    Console.WriteLine(StringTable.GetString289() + id.ToString());
                                }
                            }
                        }
                        foreach (int skillId in skillIds)
                        {
                            SkillData skill = target.session.FindSkill(skillId);
                            if (skill != null)
                            {
                                int amount = Helpers.GetArg<int>(command, StringTable.GetString263(), 0);
                                int calcType = Helpers.GetArg<int>(command, StringTable.GetString18(), 0);
                                if (calcType == 0)
                                {
                                    skill.level += amount;
                                }
                                else if (calcType == 1)
                                {
                                    skill.level = Math.Max(0, skill.level - amount);
                                }
                                else if (calcType == 2)
                                {
                                    skill.level = amount;
                                }
                            }
                        }
                        target.session.SendPlayerInfo(8u);
                    }
                }
            }
            else if (command.type == 97)
            {
                // End game: every player's score is computed with the chosen measure and stored.
                // Each target then gets an announcement and the full results, and only after that
                // pass are targets removed from the game, so every target receives the results
                // before anyone leaves.
                ScoreUpdater.ScoreType scoreType = ScoreUpdater.ScoreType.None;
                int level = -1;
                int tier = -1;
                int scoreSource = Helpers.GetArg<int>(command, StringTable.GetString290(), 0);
                if (scoreSource == 0)
                {
                    string scoreName = Helpers.GetArg<string>(command, StringTable.GetString283(), null);
                    if (scoreName == StringTable.GetString225())
                    {
                        scoreType = ScoreUpdater.ScoreType.Level;
                    }
                    else if (scoreName == StringTable.GetString284())
                    {
                        scoreType = ScoreUpdater.ScoreType.Money;
                    }
                    else if (scoreName == StringTable.GetString285())
                    {
                        scoreType = ScoreUpdater.ScoreType.Exp;
                    }
                }
                else if (scoreSource == 1)
                {
                    scoreType = ScoreUpdater.ScoreType.Variable;
                    level = Helpers.GetArg<int>(command, StringTable.GetString130(), 0);
                }
                else if (scoreSource == 2)
                {
                    scoreType = ScoreUpdater.ScoreType.Timer;
                    tier = Helpers.GetArg<int>(command, StringTable.GetString286(), 0);
                }
                var results = new List<EndGameData>();
                foreach (RoomPlayer roomPlayer in game.players)
                {
                    int score = game.gameTimer.ComputeScore(roomPlayer, scoreType, level, tier);
                    roomPlayer.EndGameScore = score;
                    results.Add(new EndGameData { playerID = roomPlayer.id, score = score });
                }
                foreach (PlayerCharacter target in targets)
                {
                    if (target != null)
                    {
                        game.BroadcastChat(4278255360u, StringTable.GetString291(), new object[] { target.session.name });
                        target.session.EndGame(Helpers.GetArg<int>(command, StringTable.GetString213(), 0), results);
                    }
                }
                foreach (PlayerCharacter target in targets)
                {
                    if (target != null)
                    {
                        game.LeaveGame(target.session.Client);
                    }
                }
            }
            else if (command.type == 99)
            {
                // The effect manager is created on first use, owned by the event when there is one
                // and by the player otherwise; SpawnEffect can set wait.
                if (effectManager == null)
                {
                    Unit owner;
                    if (mapEvent != null)
                    {
                        owner = mapEvent;
                    }
                    else
                    {
                        owner = player;
                    }
                    effectManager = new EffectManager(game, owner, this, castInfo);
                }
                effectManager.SpawnEffect(command, ref wait, null);
            }
            else if (command.type == 103)
            {
                // The argument pair 1 and 0 means the target event is given by name; the name is
                // resolved to a unit id written into the command. A missing map, name or event
                // drops the command.
                if (Helpers.GetArg<int>(command, StringTable.GetString18(), 0) == 1 && Helpers.GetArg<int>(command, StringTable.GetString149(), 0) == 0)
                {
                    if (map == null)
                    {
                        return;
                    }
                    string eventName = Helpers.GetArg<string>(command, StringTable.GetString292(), null);
                    if (eventName == null)
                    {
                        return;
                    }
                    MapEvent targetEvent = map.FindEvent(eventName);
                    if (targetEvent == null)
                    {
                        return;
                    }
                    Helpers.SetArg<long>(command, StringTable.GetString293(), targetEvent.Id);
                }
                SendToUnit(player, command);
            }
            else
            {
                // Any other command type is forwarded to each target; SendToUnit skips null
                // targets.
                foreach (PlayerCharacter target in targets)
                {
                    SendToUnit(target, command);
                }
            }
        }

        /// <summary>
        /// Guard for commands that need a player. With none, it broadcasts an error naming the
        /// command type to the whole game and throws, which Run's catch turns into the end of the
        /// run. The name comes from Enum.GetName on ItemCode; if that lookup throws, the raw number
        /// is used. With a player it returns true.
        /// </summary>
        private static bool CheckPlayer(GameInstance game, PlayerCharacter player, GameMapEventCommand command)
        {
            if (player == null)
            {
                string message;
                try
                {
                    message = StringTable.GetString294() + Enum.GetName(typeof(ItemCode), command.type);
                    game.BroadcastChat(4294901760u, message, Array.Empty<object>());
                }
                catch
                {
                    message = StringTable.GetString294() + command.type.ToString();
                    game.BroadcastChat(4294901760u, message, Array.Empty<object>());
                }
                throw new Exception(message);
            }
            return player != null;
        }

        /// <summary>
        /// Same guard as CheckPlayer, applied to the map.
        /// </summary>
        private static bool CheckMap(GameInstance game, MapInstance map, GameMapEventCommand command)
        {
            if (map == null)
            {
                string message;
                try
                {
                    message = StringTable.GetString295() + Enum.GetName(typeof(ItemCode), command.type);
                    game.BroadcastChat(4294901760u, message, Array.Empty<object>());
                }
                catch
                {
                    message = StringTable.GetString295() + command.type.ToString();
                    game.BroadcastChat(4294901760u, message, Array.Empty<object>());
                }
                throw new Exception(message);
            }
            return map != null;
        }

        /// <summary>
        /// Wraps one command in a GotEventCommand and hands it to the unit's protocol handler. A
        /// null unit is ignored, so commands for a missing player have no effect.
        /// </summary>
        private void SendToUnit(Unit unit, GameMapEventCommand command)
        {
            if (unit == null)
            {
                return;
            }
            var message = new GotEventCommand();
            message.commands.Add(command);
            unit.OnProtocolMessage(Packet.PacketType.GotEventCommand, message);
        }

        /// <summary>
        /// Broadcasts one command to everyone on the map; a null map is ignored.
        /// </summary>
        public void SendToMap(GameMapEventCommand command)
        {
            if (map == null)
            {
                return;
            }
            var message = new GotEventCommand();
            message.commands.Add(command);
            map.Broadcast(Packet.PacketType.GotEventCommand, message, null);
        }

        /// <summary>
        /// Entry point for client packets while the runner is active; once runToken is cleared they
        /// are ignored. A reply is accepted only when its type matches the command now current, so
        /// late replies for earlier commands are dropped.
        /// </summary>
        public void HandlePacket(Packet packet)
        {
            if (runToken == null)
            {
                return;
            }
            if (packet.type == Packet.PacketType.NPCCommandReply)
            {
                NPCCommandReply reply = Helpers.GetExtensionValue<NPCCommandReply>(packet);
                if (currentCommand == null || currentCommand.type != reply.type)
                {
                    return;
                }
                if (!ApplyReply(currentCommand, reply))
                {
                    return;
                }
                // The selection and item id are stored before the signal, so Run reads them as
                // soon as it wakes.
                selectedBranch = reply.result;
                selectedItemId = reply.itemID;
                // replied is set under the lock before Pulse, so WaitForReply returns whether it
                // is already waiting or calls Wait later.
                lock (sync)
                {
                    replied = true;
                    Monitor.Pulse(sync);
                }
            }
            else if (packet.type == Packet.PacketType.BuyNPCItem)
            {
                // Shop purchase, accepted only while a type 47 command is current. The shop list
                // is parsed from a JSON argument, and the entry at the request index is used; a
                // parse or index error answers status -1.
                BuyNPCItemRequest request = Helpers.GetExtensionValue<BuyNPCItemRequest>(packet);
                if (currentCommand == null || currentCommand.type != 47)
                {
                    return;
                }
                JsonValue entry;
                try
                {
                    entry = ((object)JsonParser.ToParams(Helpers.GetArg<string>(currentCommand, StringTable.GetString25(), StringTable.GetString34())) as JsonArray)[request.index];
                }
                catch (Exception)
                {
                    player.session.SendPacketTo(packet.id, Packet.PacketType.BuyNPCItemResult, new BuyNPCItemRequest.BuyNPCItemResult { status = -1, message = player.session.GetMessage(-1, Array.Empty<object>()) });
                    return;
                }
                network.TGameItem item = Helpers.GetAtOrDefault<network.TGameItem>(game.data.items, request.itemID, null);
                // The requested item must exist in the game data and match the entry's item id, so
                // a request pairs an index with the item listed there.
                if (item == null || entry[StringTable.GetString221()].AsInt != request.itemID)
                {
                    player.session.SendPacketTo(packet.id, Packet.PacketType.BuyNPCItemResult, new BuyNPCItemRequest.BuyNPCItemResult { status = -1, message = player.session.GetMessage(-1, Array.Empty<object>()) });
                    return;
                }
                // Currency mode 1 charges game money at the entry's price: price 50 and count 3
                // spend 150. A failed charge answers -12; success calls the script hook for
                // game-money purchases.
                if (entry[StringTable.GetString296()].AsInt == 1)
                {
                    if (!player.session.TrySpendGameMoney(entry[StringTable.GetString297()].AsLong * request.count, true, false))
                    {
                        player.session.SendPacketTo(packet.id, Packet.PacketType.BuyNPCItemResult, new BuyNPCItemRequest.BuyNPCItemResult { status = -12, message = player.session.GetMessage(-12, Array.Empty<object>()) });
                        return;
                    }
                    game.scriptManager.onBuyGameMoneyItem.Call(new object[] { player?.ScriptUnit, request.itemID, request.count });
                }
                else if (entry[StringTable.GetString296()].AsInt == 2)
                {
                    // Mode 2 charges cash money and emits a purchase event; disabled monetization
                    // answers -44 and a failed charge answers -2.
                    if (!game.isMonetizationEnabled)
                    {
                        player.session.SendPacketTo(packet.id, Packet.PacketType.BuyNPCItemResult, new BuyNPCItemRequest.BuyNPCItemResult { status = -44, message = player.session.GetMessage(-44, Array.Empty<object>()) });
                        return;
                    }
                    if (player.session.Client.UseCashMoney(entry[StringTable.GetString297()].AsInt * request.count, game.game.id, game.game.player_id) == null)
                    {
                        player.session.SendPacketTo(packet.id, Packet.PacketType.BuyNPCItemResult, new BuyNPCItemRequest.BuyNPCItemResult { status = -2, message = player.session.GetMessage(-2, Array.Empty<object>()) });
                        return;
                    }
                    var purchase = new BuyItemEvent { Player = player.session };
                    purchase.ItemKey = request.itemID.ToString();
                    purchase.Count = request.count;
                    game.Emit(PacketId.BuyItem, purchase);
                }
                else
                {
                    // Any other mode charges the item's buyer price from the game data, multiplied
                    // as longs.
                    if (!player.session.TrySpendGameMoney((long)item.buyerPrice * (long)request.count, true, false))
                    {
                        player.session.SendPacketTo(packet.id, Packet.PacketType.BuyNPCItemResult, new BuyNPCItemRequest.BuyNPCItemResult { status = -12, message = player.session.GetMessage(-12, Array.Empty<object>()) });
                        return;
                    }
                    game.scriptManager.onBuyGameMoneyItem.Call(new object[] { player?.ScriptUnit, request.itemID, request.count });
                }
                // Items are added, and the inventory and success message sent, only after payment
                // has succeeded.
                player.session.AddItemsByData(request.itemID, request.count, false, false);
                player.session.SendPlayerInfo(4u);
                var result = new BuyNPCItemRequest.BuyNPCItemResult();
                result.status = 1;
                result.message = player.session.GetMessage(1, new object[] { item.name });
                player.session.SendPacketTo(packet.id, Packet.PacketType.BuyNPCItemResult, result);
            }
        }

        /// <summary>
        /// Checks and applies a reply before HandlePacket stores it. Transfer replies pass
        /// unchanged. For type 93 the variable is reset to 0 and the first branch is pushed. For
        /// item selection an unacceptable item becomes -1. For type 100 a result of 1 or more
        /// pushes the first branch and anything else the second.
        /// </summary>
        private bool ApplyReply(GameMapEventCommand command, NPCCommandReply reply)
        {
            if (command.type == 19)
            {
                return true;
            }
            if (command.type == 93)
            {
                player.SetCustomValue(Helpers.GetArg<int>(command, StringTable.GetString130(), 0), 0L);
                branches.Add(new SpawnQueue(command.type, command.branches[0].children, false, null));
                return true;
            }
            if (command.type == 68)
            {
                player.session.trade?.CancelTrade();
                // An item id of zero or less passes unchanged, and ContinueAfter sends it to the
                // second branch.
                if (reply.itemID <= 0L)
                {
                    return true;
                }
                int allowedType = Helpers.GetArg<int>(command, StringTable.GetString298(), 11);
                network.TItem item = player?.session.FindItem(reply.itemID, false);
                // An item not owned by the player, or one currently in a trade, is rejected.
                if (item == null || item.inTrade)
                {
                    reply.itemID = -1L;
                    return true;
                }
                network.TGameItem data = Helpers.FindItem(game.data, item.dataID);
                // allowedType 0 to 10 requires exactly that item type; 12 allows types 0 to 7; 13
                // the same without 2; 14 types 8 and 10; 15 types 0, 1, 3 and 4; 16 types 5 to 7.
                // The fallback 11 and any other value accept every type.
                if (allowedType < 11 && allowedType >= 0)
                {
                    if (data.type != allowedType)
                    {
                        reply.itemID = -1L;
                        return true;
                    }
                }
                else if (allowedType == 12)
                {
                    if (data.type != 0 && data.type != 1 && data.type != 2 && data.type != 3 && data.type != 4 && data.type != 5 && data.type != 6 && data.type != 7)
                    {
                        reply.itemID = -1L;
                        return true;
                    }
                }
                else if (allowedType == 13)
                {
                    if (data.type != 0 && data.type != 1 && data.type != 3 && data.type != 4 && data.type != 5 && data.type != 6 && data.type != 7)
                    {
                        reply.itemID = -1L;
                        return true;
                    }
                }
                else if (allowedType == 14)
                {
                    if (data.type != 8 && data.type != 10)
                    {
                        reply.itemID = -1L;
                        return true;
                    }
                }
                else if (allowedType == 15)
                {
                    if (data.type != 0 && data.type != 1 && data.type != 3 && data.type != 4)
                    {
                        reply.itemID = -1L;
                        return true;
                    }
                }
                else if (allowedType == 16 && data.type != 5 && data.type != 6 && data.type != 7)
                {
                    reply.itemID = -1L;
                    return true;
                }
            }
            else if (command.type == 100)
            {
                if (reply.result >= 1)
                {
                    branches.Add(new SpawnQueue(command.type, command.branches[0].children, false, null));
                }
                else
                {
                    branches.Add(new SpawnQueue(command.type, command.branches[1].children, false, null));
                }
            }
            return true;
        }
    }
}
