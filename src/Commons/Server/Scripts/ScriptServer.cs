/*
 * Runs one MoonSharp Lua interpreter per game room and connects room activity to the scripts it
 * loads. Start wipes the interpreter back to its built-in globals, installs the host bindings,
 * then runs an embedded Globals.lua followed by script files from the room's data directory. Game
 * events and client packets are turned into closures on _scriptJobs, and Update drains that queue
 * after firing onTick and any due state change. Lua code therefore mostly runs on whichever thread
 * calls Update. Scripts reach back through the publishers, named topics, AI closure maps and
 * helper methods exposed on this object.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.Serialization;
using System.Text;
using System.Threading.Tasks;
using MoonSharp.Interpreter;
using Core;
using Game;
using Game.Pets;
using GameMessages;
using Network = network;
using Define = GameData;

namespace Commons.Server.Scripts
{
    /// <summary>
    /// MoonSharpUserData exposes the public members to Lua; members marked MoonSharpHidden stay
    /// invisible to scripts even though they are public in C#.
    /// </summary>
    [MoonSharpUserData]
    public class ScriptServer : SolsavikEventListener
    {
        /// <summary>
        /// Clear finds these publishers by reflecting over properties of type ScriptEventPublisher,
        /// so a new publisher must stay a public property of that type to be emptied on Start. This
        /// one is raised from a queued job with the joining player's ScriptPlayer, or nil when the
        /// event args are not a RoomPlayer.
        /// </summary>
        public ScriptEventPublisher onJoinPlayer { get; private set; } = new ScriptEventPublisher();
        /// <summary>
        /// Raised before the leaving player is saved, so changes made by subscribers are included
        /// in that save.
        /// </summary>
        public ScriptEventPublisher onLeavePlayer { get; private set; } = new ScriptEventPublisher();
        /// <summary>
        /// Receives chat lines from non-GM players and every GM line that is not a /script command.
        /// </summary>
        public ScriptEventPublisher onSay { get; private set; } = new ScriptEventPublisher();
        /// <summary>
        /// Called directly at the start of every Update with the elapsed time, not through the job
        /// queue.
        /// </summary>
        public ScriptEventPublisher onTick { get; private set; } = new ScriptEventPublisher();
        /// <summary>
        /// Gets the new state number; paired with onEndState, which gets the state being left.
        /// </summary>
        public ScriptEventPublisher onStartState { get; private set; } = new ScriptEventPublisher();
        public ScriptEventPublisher onEndState { get; private set; } = new ScriptEventPublisher();
        public ScriptEventPublisher onBuyItem { get; private set; } = new ScriptEventPublisher();
        public ScriptEventPublisher onUnitDead { get; private set; } = new ScriptEventPublisher();
        public ScriptEventPublisher onUnitLevelUp { get; private set; } = new ScriptEventPublisher();
        public ScriptEventPublisher onRefreshStats { get; private set; } = new ScriptEventPublisher();
        public ScriptEventPublisher onUseItem { get; private set; } = new ScriptEventPublisher();
        public ScriptEventPublisher onBuyGameMoneyItem { get; private set; } = new ScriptEventPublisher();
        public ScriptEventPublisher onSellGameMoneyItem { get; private set; } = new ScriptEventPublisher();
        public ScriptEventPublisher onPetUnitLevelUp { get; private set; } = new ScriptEventPublisher();
        public ScriptEventPublisher onAddItem { get; private set; } = new ScriptEventPublisher();
        public ScriptEventPublisher onRemoveItem { get; private set; } = new ScriptEventPublisher();

        /// <summary>
        /// Named channels created by GetTopic and looked up for FIRE_EVENT packets. Clear does not
        /// touch this map, so topics and their subscribers persist across calls to Start.
        /// </summary>
        readonly IDictionary<string, ScriptEventPublisher> _topics = new ConcurrentDictionary<string, ScriptEventPublisher>();
        readonly static log4net.ILog logger = log4net.LogManager.GetLogger("", MethodBase.GetCurrentMethod().DeclaringType);
        /// <summary>
        /// Deferred Lua work from events, packets, timers and HTTP callbacks. It is emptied only in
        /// Update, which keeps script execution on the thread that calls Update.
        /// </summary>
        readonly ConcurrentQueue<Action> _scriptJobs = new ConcurrentQueue<Action>();
        /// <summary>
        /// Per-id AI closures set and read from Lua; a nil closure removes the entry rather than
        /// storing it.
        /// </summary>
        readonly IDictionary<int, Closure> _monsterAIs = new ConcurrentDictionary<int, Closure>();
        readonly IDictionary<int, Closure> _petAIs = new ConcurrentDictionary<int, Closure>();

        GameInstance _room;
        Script _script;
        /// <summary>
        /// Pool of emptied tables reused by CreateTable so per-call context tables are not
        /// reallocated each time.
        /// </summary>
        ConcurrentQueue<Table> _recycler = new ConcurrentQueue<Table>();
        int _state;
        /// <summary>
        /// Non-null while a delayed state change is pending; _nextStateTimeout is counted down by
        /// Update until it reaches zero.
        /// </summary>
        int? _nextState;
        float _nextStateTimeout;
        /// <summary>
        /// Caches compiled chunks by exact source text. Nothing here evicts entries, and Clear
        /// leaves it untouched, so chunks outlive a Start.
        /// </summary>
        IDictionary<string, DynValue> _compiledMap = new Dictionary<string, DynValue>();
        /// <summary>
        /// Keys present right after the sandbox preset is loaded; Clear keeps these and removes
        /// every other global.
        /// </summary>
        DynValue[] _systemGlobals;

        /// <summary>
        /// Static, so totals from every room's DoString calls land in the same maps, keyed by
        /// script text. playTime holds summed milliseconds and playTimeAverage holds each run's
        /// milliseconds.
        /// </summary>
        public static readonly Dictionary<string, double> playTime = new Dictionary<string, double>();
        public static readonly Dictionary<string, List<double>> playTimeAverage = new Dictionary<string, List<double>>();

        public Script script => _script;

        public Closure playerJoinPartyCallback { get; set; }
        public Closure playerLeavePartyCallback { get; set; }
        public Closure damageCallback { get; set; }
        public Closure rewardCallback { get; set; }
        public Closure sayCallback { get; set; }
        public Closure createClan { get; set; }

        /// <summary>
        /// Each lookup below reads one table of the room's data through Helpers.GetAtOrDefault and
        /// gives null when the helper finds no entry for the id.
        /// </summary>
        public Network.TGameItem GetItem(int id)
        {
            return Define.Helpers.GetAtOrDefault<Network.TGameItem>(_room.data.items, id, null);
        }

        public Define.GameCharacter GetCharacter(int id)
        {
            return Define.Helpers.GetAtOrDefault<Define.GameCharacter>(_room.data.characters, id, null);
        }

        public Define.Animation GetAnimation(int id)
        {
            return Define.Helpers.GetAtOrDefault<Define.Animation>(_room.data.animations, id, null);
        }

        public Define.Tileset GetTileset(int id)
        {
            return Define.Helpers.GetAtOrDefault<Define.Tileset>(_room.data.tilesets, id, null);
        }

        public Define.GameJob GetJob(int id)
        {
            return Define.Helpers.GetAtOrDefault<Define.GameJob>(_room.data.jobs, id, null);
        }

        public Define.GameSkill GetSkill(int id)
        {
            return Define.Helpers.GetAtOrDefault<Define.GameSkill>(_room.data.skills, id, null);
        }

        public Define.CommonEvent GetCommonEvent(int id)
        {
            return Define.Helpers.GetAtOrDefault<Define.CommonEvent>(_room.data.commonEvents, id, null);
        }

        public Define.GameMonster GetMonster(int id)
        {
            return Define.Helpers.GetAtOrDefault<Define.GameMonster>(_room.data.monsters, id, null);
        }

        public Define.GameBuff GetBuff(int id)
        {
            return Define.Helpers.GetAtOrDefault<Define.GameBuff>(_room.data.buffs, id, null);
        }

        /// <summary>
        /// Searches only one level: the top-level maps when parent is null, otherwise parent's
        /// direct children; parent itself is returned when its id matches. For example, a map 5
        /// nested under map 2 is found by GetMap(5, GetMap(2)) but not by GetMap(5).
        /// </summary>
        public Define.MapNode GetMap(int id, Define.MapNode parent = null)
        {
            if (parent != null && parent.id == id)
                return parent;

            foreach (var t in ((parent == null) ? _room.data.maps : parent.children))
            {
                if (t.id == id)
                {
                    return t;
                }
            }

            return null;
        }

        public Define.GameStrings GetStrings()
        {
            return _room.data.strings;
        }

        /// <summary>
        /// Runs once per process before any instance exists, registering the data types so values
        /// of them passed to Lua expose their members.
        /// </summary>
        static ScriptServer()
        {
            UserData.RegisterType<Network.TGameItem>();
            UserData.RegisterType<Define.GameCharacter>();
            UserData.RegisterType<Define.Animation>();
            UserData.RegisterType<Define.AnimationCommand>();
            UserData.RegisterType<Define.Tileset>();
            UserData.RegisterType<Define.GameJob>();
            UserData.RegisterType<Define.GameSkill>();
            UserData.RegisterType<Define.CommonEvent>();
            UserData.RegisterType<Define.GameMonster>();
            UserData.RegisterType<Define.GameBuff>();
            UserData.RegisterType<Define.GameMapEventCommand>();
            UserData.RegisterType<Define.MapNode>();
            UserData.RegisterType<Network.TItem>();
            UserData.RegisterType<Define.ItemOption>();
            UserData.RegisterType<Define.Buff>();
            UserData.RegisterType<Define.SkillData>();
            UserData.RegisterType<Define.GameStrings>();
            UserData.RegisterType<Define.DropItem>();
        }

        /// <summary>
        /// Subscribes to the room right away, so HandleEvent can queue jobs before Start has run.
        /// The Server and Utility globals exist only after Start calls Clear.
        /// </summary>
        public ScriptServer(GameInstance room)
        {
            _room = room;
            _room.AddListener(this);
            _script = new Script(CoreModules.Preset_SoftSandbox);
            // Turns off MoonSharp's check that the Script is used only from the thread that first
            // used it, since Update, HandleEvent and DoString may be called from different
            // threads.
            _script.Options.CheckThreadAccess = false;
            _script.Options.DebugPrint = (s => { Console.WriteLine(s); });
            // Snapshot taken before any host bindings are added, so Clear can later tell the
            // sandbox's own globals apart from everything scripts or bindings defined.
            _systemGlobals = _script.Globals.Keys.ToArray();
        }

        /// <summary>
        /// Restores the interpreter to a known base: every publisher property is emptied,
        /// non-built-in globals are removed, and the host bindings are reinstalled.
        /// </summary>
        void Clear()
        {
            foreach (var p in typeof(ScriptServer).GetProperties())
            {
                if (p.PropertyType == typeof(ScriptEventPublisher))
                {
                    (p.GetValue(this) as ScriptEventPublisher).Clear();
                }
            }

            // Keys are copied to an array first because the loop removes entries from the same
            // table. Matching uses reference equality, so a built-in survives only if the table
            // returns the same key instance it returned in the constructor.
            foreach (var key in _script.Globals.Keys.ToArray())
            {
                if (!_systemGlobals.Any(x => object.ReferenceEquals(x, key)))
                {
                    _script.Globals.Remove(key);
                }
            }

            // Reinstalled after the wipe because the loop above removes them along with
            // script-defined globals.
            _script.Globals["Server"] = this;
            _script.Globals["Utility"] = new ScriptUtility(this);
            _script.Globals["rand"] = new Func<long, long, long>(Define.Helpers.RandomLongAtLeast);
            _script.Globals["randFloat"] = new Func<float, float, float>(Define.Helpers.RandomFloatAtLeast);
            _script.Globals["Point"] = new Func<float, float, ScriptPoint>(ScriptPoint.New);
            _script.Globals["Color"] = new Func<int, int, int, int, ScriptColor>(ScriptColor.New);
            _script.Globals["Rect"] = new Func<float, float, float, float, ScriptRect>(ScriptRect.New);
            _script.Globals["TItemOption"] = new Func<Define.ItemOption>(() => { return new Define.ItemOption(); });
            // Exposes four Define.PurchaseState values to Lua under AI_ names.
            _script.Globals["AI_INIT"] = (Define.PurchaseState.Init);
            _script.Globals["AI_UPDATE"] = (Define.PurchaseState.Update);
            _script.Globals["AI_ATTACKED"] = (Define.PurchaseState.Attacked);
            _script.Globals["AI_DEAD"] = (Define.PurchaseState.Dead);
        }

        /// <summary>
        /// Must be the last call: other methods use _script without checking it for null.
        /// </summary>
        [MoonSharpHidden]
        public void Destroy()
        {
            _room.RemoveListener(this);
            _script?.Globals.Clear();
            _script = null;
        }

        /// <summary>
        /// Loading order matters because later chunks see globals defined by earlier ones: Clear,
        /// then Globals.lua, then Scripts/Servers, then ServerScripts. Each stage has its own try,
        /// so a failing stage is logged and the next still runs. Inside a stage, however, one
        /// failing file skips the rest of that directory.
        /// </summary>
        [MoonSharpHidden]
        public void Start()
        {
            this.Clear();
            try
            {
                var asm = Assembly.GetExecutingAssembly();
                // The resource name is the assembly name plus .Globals.lua. When no such resource
                // exists, GetManifestResourceStream returns null, StreamReader throws, and the
                // warning below is logged.
                var names = asm.GetName().Name + ".Globals.lua";
                using (var stream = asm.GetManifestResourceStream(names))
                {
                    using (var reader = new StreamReader(stream))
                    {
                        _script.DoString(reader.ReadToEnd(), null, names);
                    }
                }
            }
            catch (Exception ex)
            {
                logger.Warn("ScriptServer.Start", ex);
            }
            try
            {
                if (Directory.Exists(Path.Combine(_room.dataDirectory, "Scripts/Servers")))
                {
                    // Keeps files ending in .lua or .txt in any letter case and runs them sorted
                    // by path. For example, 01_items.lua runs before 02_quests.txt.
                    foreach (var path in Directory.GetFiles(Path.Combine(_room.dataDirectory, "Scripts/Servers"), "*.*").Where(s => { return s.ToLower().EndsWith(".lua") || s.ToLower().EndsWith(".txt"); }).OrderBy(x => x))
                    {
                        // Each file's text comes through EncryptedFileReader; its file name
                        // becomes the chunk name shown in script error messages.
                        _script.DoString(EncryptedFileReader.ReadDecryptedText(path), null, Path.GetFileName(path));
                    }
                }
            }
            catch (Exception ex)
            {
                logger.Warn("ScriptServer.Start", ex);
            }
            try
            {
                if (Directory.Exists(Path.Combine(_room.dataDirectory, "ServerScripts")))
                {
                    foreach (var path in Directory.GetFiles(Path.Combine(_room.dataDirectory, "ServerScripts"), "*.*").Where(s => { return s.ToLower().EndsWith(".lua") || s.ToLower().EndsWith(".txt"); }).OrderBy(x => x))
                    {
                        _script.DoString(EncryptedFileReader.ReadDecryptedText(path), null, Path.GetFileName(path));
                    }
                }
            }
            catch (Exception ex)
            {
                logger.Warn("ScriptServer.Start", ex);
            }
        }

        [MoonSharpHidden]
        public void Update(float dt)
        {
            onTick.Call(dt);

            if (_nextState != null)
            {
                // Worked example: after StartState(3, 2.0f), four Update(0.5f) calls bring the
                // timeout from 2.0 through 1.5, 1.0 and 0.5 to 0; the switch happens on the fourth
                // call.
                _nextStateTimeout -= dt;
                if (_nextStateTimeout <= 0)
                {
                    var old = _state;
                    // _state and _nextState are updated before the handlers run, so a StartState
                    // issued from onEndState is not overwritten afterwards. In that case
                    // onStartState receives the newer state.
                    _state = _nextState.Value;
                    _nextState = null;

                    // The two handlers are guarded separately so a failing onEndState does not
                    // prevent onStartState.
                    try
                    {
                        onEndState.Call(old);
                    }
                    catch (Exception ex)
                    {
                        logger.Warn("ScriptServer.onEndState", ex);
                    }
                    try
                    {
                        onStartState.Call(_state);
                    }
                    catch (Exception ex)
                    {
                        logger.Warn("ScriptServer.onStartState", ex);
                    }
                }
            }

            Action job;
            // The loop runs until the queue is empty, so jobs enqueued by other jobs during the
            // drain also run in this same Update.
            while (_scriptJobs.TryDequeue(out job))
            {
                try
                {
                    job();
                }
                catch (Exception ex)
                {
                    logger.Warn("ScriptServer.scriptJobs", ex);
                }
            }
        }

        [MoonSharpHidden]
        public void HandleEvent(GameEvent e)
        {
            if (e.type == PacketId.ON_PLAYER_JOIN)
            {
                _scriptJobs.Enqueue(() =>
                {
                    onJoinPlayer.Call((e.args as RoomPlayer)?.ScriptPlayer);
                });
            }
            else if (e.type == PacketId.BEFORE_LEAVE_PLAYER)
            {
                _scriptJobs.Enqueue(() =>
                {
                    var target = (e.args as RoomPlayer);
                    onLeavePlayer.Call(target?.ScriptPlayer);
                    target?.SaveToDatabase(true);
                });
            }
            else if (e.type == PacketId.UNIT_DEAD)
            {
                // The args are cast when the event arrives, and the closure captures the result.
                // The attacker may be null, which reaches Lua as nil. A player target's Dead
                // common events run immediately, before the queued Lua callback.
                var realE = e.args as AttackEvent;
                _scriptJobs.Enqueue(() =>
                {
                    onUnitDead.Call(realE.target.ScriptUnit, realE.attacker?.ScriptUnit);
                });
                (realE.target as PlayerCharacter)?.session.RunCommonEventsByTrigger(Define.MailStatus.Dead, -1);
            }
            else if (e.type == PacketId.UNIT_LEVEL_UP)
            {
                // GetLevel is evaluated when the job runs, so it reports the level at drain time.
                // A player's LevelUp common events run immediately on the event's thread.
                var realE = e.args as Unit;
                _scriptJobs.Enqueue(() =>
                {
                    onUnitLevelUp.Call(realE.ScriptUnit, (realE).GetLevel());
                });
                (realE as PlayerCharacter)?.session.RunCommonEventsByTrigger(Define.MailStatus.LevelUp, -1);
            }
            else if (e.type == PacketId.REFRESH_STATS)
            {
                // Unlike the other events, stat refreshes call Lua synchronously on the caller's
                // thread.
                var realE = e.args as Unit;
                onRefreshStats.Call(realE.ScriptUnit);
            }
            else if (e.type == PacketId.BUY_ITEM)
            {
                var realE = e.args as BuyItemEvent;
                _scriptJobs.Enqueue(() =>
                {
                    onBuyItem.Call(realE.player.ScriptPlayer, realE.isCashStore, realE.shopItem);
                });
            }
            else if (e.type == PacketId.PET_LEVEL_UP)
            {
                // data.level is read when the job runs, not when the event arrives.
                var realE = (e.args as Pet);
                _scriptJobs.Enqueue(() =>
                {
                    onPetUnitLevelUp.Call(realE.ScriptUnit, realE.data.level);
                });
            }
            else if (e.type == PacketId.ADD_ITEM)
            {
                // For item events the args are an object array holding the player character at
                // index 0 and the item at index 1.
                var unit = (e.args as object[])[0] as PlayerCharacter;
                var item = (e.args as object[])[1] as Network.TItem;
                _scriptJobs.Enqueue(() =>
                {
                    onAddItem.Call(unit.ScriptUnit, item);
                });
            }
            else if (e.type == PacketId.REMOVE_ITEM)
            {
                var unit = (e.args as object[])[0] as PlayerCharacter;
                var item = (e.args as object[])[1] as Network.TItem;
                _scriptJobs.Enqueue(() =>
                {
                    onRemoveItem.Call(unit.ScriptUnit, item);
                });
            }
        }

        [MoonSharpHidden]
        public Table CreateTable()
        {
            Table t;
            if (!_recycler.TryDequeue(out t))
            {
                t = new Table(_script);
            }
            return t;
        }

        [MoonSharpHidden]
        public void ReturnTable(Table t)
        {
            t.Clear();
            _recycler.Enqueue(t);
        }

        [MoonSharpHidden]
        public void HandlePacket(RoomPlayer sender, Define.Packet p)
        {
            if (p.type == Define.Packet.PacketType.FIRE_EVENT)
            {
                var l = Define.Helpers.GetExtensionValue<FireGameEvent>(p);
                _scriptJobs.Enqueue(() =>
                {
                    ScriptEventPublisher t;
                    // A topic nobody has created through GetTopic is dropped silently.
                    if (_topics.TryGetValue(l.topic, out t))
                    {
                        var c = CreateTable();
                        try
                        {
                            // The context table carries me and unit for the subscribers and is
                            // returned to the pool in finally even if the call throws.
                            c["me"] = sender.ScriptPlayer;
                            c["unit"] = sender.Avatar.ScriptUnit;
                            var f = new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter();
                            // The binder limits what the payload may contain; a rejected type
                            // throws inside this job and is logged by Update's drain loop.
                            f.Binder = new EventArgumentsBinder();
                            using (var ms = new MemoryStream(l.args))
                            {
                                t.Call2(c, (f.Deserialize(ms) as object[]));
                            }
                        }
                        finally
                        {
                            ReturnTable(c);
                        }
                    }
                });
            }
            else if (p.type == Define.Packet.PacketType.SAY)
            {
                var l = Define.Helpers.GetExtensionValue<Say>(p);
                // Only the first space-separated word is compared, case-insensitively, against
                // /script. GMs, or any player when the server instance reports localServer, can
                // run code. Everyone else's /script text goes to onSay like ordinary chat.
                var parse = l.text.Split(' ');
                if (sender.isGameMaster || NetworkServer.Instance2().localServer)
                {
                    if (parse[0].ToLower().CompareTo("/script") == 0)
                    {
                        _scriptJobs.Enqueue(() =>
                        {
                            var c = CreateTable();
                            try
                            {
                                c["me"] = sender.ScriptPlayer;
                                c["unit"] = sender.Avatar.ScriptUnit;
                                // The code is everything after "/script ", trimmed. For example,
                                // "/script return 1+2" runs "return 1+2", and the result's text is
                                // sent back after "=> ". Script errors are broadcast to the whole
                                // room by DoString, which returns null here, so the sender sees
                                // only "=> ". Plain "/script" with nothing after it makes
                                // Substring throw, and the sender receives that exception text.
                                sender.SendSystemMessage("=> " + DoString(l.text.Substring("/script ".Length).Trim(), c)?.ToString(), UInt32.MaxValue);
                            }
                            catch (Exception ex)
                            {
                                sender.SendSystemMessage(ex.ToString(), 0xffff0000);
                            }
                            finally
                            {
                                ReturnTable(c);
                            }
                        });
                    }
                    else { _scriptJobs.Enqueue(() => { this.onSay.Call(sender.Avatar.ScriptUnit, l.text); }); }
                }
                else { _scriptJobs.Enqueue(() => { this.onSay.Call(sender.Avatar.ScriptUnit, l.text); }); }
            }
        }

        public void StartState(int state, float time = 0.0f)
        {
            this._nextState = null;
            this._nextStateTimeout = 0;
            var oldState = _state;
            if (time <= float.Epsilon)
            {
                _scriptJobs.Enqueue(() =>
                {
                    onEndState.Call(oldState);
                });
            }
            if (time > float.Epsilon)
            {
                this._nextState = state;
                this._nextStateTimeout = time;
            }
            else
            {
                _state = state;
                _scriptJobs.Enqueue(() =>
                {
                    onStartState.Call(state);
                });
            }
        }

        public DynValue DoString(string text, Table localContext = null)
        {
            Stopwatch stopwatch = new Stopwatch();
            stopwatch.Start();
            try
            {
                DynValue code;
                lock (_script)
                {
                    if (!_compiledMap.TryGetValue(text, out code))
                    {
                        _compiledMap[text] = code = _script.LoadString(text, (Table)null);
                    }
                }
                if (code != null)
                    return _script.Call2(code, new DynValue[0], localContext);
            }
            catch (SyntaxErrorException err)
            {
                _room.BroadcastChat(0xffff0000, text + " => " + err.DecoratedMessage);
            }
            catch (ScriptRuntimeException err)
            {
                _room.BroadcastChat(0xffff0000, text + " => " + err.DecoratedMessage);
            }
            catch (Exception ex)
            {
                logger.Warn("", ex);
                _room.BroadcastChat(0xffff0000, text + " => " + ex.Message);
            }
            finally
            {
                // The timing covers compilation and execution. For example, three runs of "return
                // 1" taking 2, 0 and 1 ms leave playTime at 3 and playTimeAverage holding [2, 0,
                // 1] for that text.
                stopwatch.Stop();
                lock (this)
                {
                    if (playTime.ContainsKey(text))
                        playTime[text] += stopwatch.ElapsedMilliseconds;
                    else
                        playTime.Add(text, stopwatch.ElapsedMilliseconds);

                    if (playTimeAverage.ContainsKey(text))
                        playTimeAverage[text].Add(stopwatch.ElapsedMilliseconds);
                    else
                    {
                        playTimeAverage.Add(text, new List<double>());
                        playTimeAverage[text].Add(stopwatch.ElapsedMilliseconds);
                    }
                }
            }

            return null;
        }

        public double DoStringToNumber(string text, Table context = null)
        {
            var result = DoString(text, context);
            try
            {
                if (result != null)
                {
                    if (result.IsNotNil())
                    {
                        return result.CastToNumber().Value;
                    }
                }
            }
            catch (Exception ex)
            {
                _room.BroadcastChat(0xffff0000, text + " => " + ex.Message);
            }
            return 0;
        }

        public void SendCenterLabel(string text)
        {
            _room.BroadcastNotice(text);
        }

        public void SendSay(string text, uint color=0xffffffff)
        {
            _room.BroadcastChat(color, text);
        }

        public ScriptEventPublisher GetTopic(string topic)
        {
            ScriptEventPublisher p;
            if (!_topics.TryGetValue(topic, out p))
            {
                _topics[topic] = (p = new ScriptEventPublisher());
            }
            return p;
        }

        public void FireEvent(string topic, params object[] arguments)
        {
            try
            {
                var f = new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter();
                using (var ms = new MemoryStream())
                {
                    f.Serialize(ms, arguments);

                    this._room.BroadcastCommand(
                        Define.Packet.PacketType.FIRE_EVENT, new FireGameEvent()
                        {
                            topic = topic,
                            args = ms.ToArray()
                        }
                        , null);
                }
            }
            catch (Exception ex)
            {
                _room.BroadcastChat(0xffff0000, ex.ToString());
            }
        }

        public void RunLater(Closure callback, float t)
        {
            if (callback == null)
                return;

            _room.ScheduleAction(() =>
            {
                _scriptJobs.Enqueue(() =>
                {
                    callback.Call();
                });
            }, t);
        }

        public ScriptRoomPlayer[] players
        {
            get
            {
                return _room.players.Select(x => x.ScriptPlayer).ToArray();
            }
        }

        public ScriptField[] fields
        {
            get
            {
                return _room.fields.Select(x => x.scriptField).ToArray();
            }
        }

        public ScriptUnit CreateEventUnit(string name, string characterImageID)
        {
            var unit = new Actions.MapEvent(_room, null)
            {
                Name = name,
                ImageId = characterImageID
            }.ScriptUnit;
            return unit;
        }

        public ScriptUnit CreateEventUnit(Table sourceData, int globalEventID)
        {
            var imagePath = Define.Helpers.GetString369(sourceData, "imagePath");
            var commandMove = new Define.GameMapEventCommand
            {
                type = 12
            };
            Define.Helpers.SetArg<int>(commandMove, "commonEventID", globalEventID);
            var mapEvent = new Define.MapEvent
            {
                moveStyle = Define.Helpers.GetIntOrDefault(sourceData, "moveStyle", 0),
                moveSpeed = Define.Helpers.GetIntOrDefault(sourceData, "moveSpeed", 0),
                startCondition = Define.Helpers.GetIntOrDefault(sourceData, "startCondition", 0),
                collision = Define.Helpers.GetBoolOrDefault(sourceData, "collision", false),
                enableTouch = Define.Helpers.GetBoolOrDefault(sourceData, "enableTouch", false),
                fixedDirection = Define.Helpers.GetBoolOrDefault(sourceData, "fixedDirection", false),
                idleAction = Define.Helpers.GetBoolOrDefault(sourceData, "idleAction", false),
                imagePartX = Define.Helpers.GetUIntOrDefault(sourceData, "imagePartX", 0u),
                imagePartY = Define.Helpers.GetUIntOrDefault(sourceData, "imagePartY", 0u),
                imagePartWidth = Define.Helpers.GetUIntOrDefault(sourceData, "imagePartWidth", 0u),
                imagePartHeight = Define.Helpers.GetUIntOrDefault(sourceData, "imagePartHeight", 0u),
                moveFrequency = Define.Helpers.GetIntOrDefault(sourceData, "moveFrequency", 0),
                @static = Define.Helpers.GetBoolOrDefault(sourceData, "static", false),
                walkAction = Define.Helpers.GetBoolOrDefault(sourceData, "walkAction", false),
                id = Guid.NewGuid().ToString(),
                name = Define.Helpers.GetString369(sourceData, "name"),
            };

            var resource = _room.data.resources.Find(res =>
            {
                if (imagePath == (res.folder + "/" + res.name))
                    return true;
                return false;
            });
            if (resource != null)
            {
                mapEvent.imageID = resource.id;
            }
            mapEvent.pages.Add(new Define.MapEventPage());
            mapEvent.pages[0].commands.Add(commandMove);
            var unit = new Actions.MapEvent(_room, mapEvent).ScriptUnit;
            return unit;
        }

        public ScriptUnit CreateEventUnit(Table sourceData, string scriptText, bool isClient = false)
        {
            var imagePath = Define.Helpers.GetString369(sourceData, "imagePath");
            var commandMove = new Define.GameMapEventCommand
            {
                type = 51
            };
            Define.Helpers.SetArg<string>(commandMove, "script", scriptText);
            Define.Helpers.SetArg<bool>(commandMove, "client", isClient);
            var mapEvent = new Define.MapEvent
            {
                moveStyle = Define.Helpers.GetIntOrDefault(sourceData, "moveStyle", 0),
                moveSpeed = Define.Helpers.GetIntOrDefault(sourceData, "moveSpeed", 0),
                startCondition = Define.Helpers.GetIntOrDefault(sourceData, "startCondition", 0),
                collision = Define.Helpers.GetBoolOrDefault(sourceData, "collision", false),
                enableTouch = Define.Helpers.GetBoolOrDefault(sourceData, "enableTouch", false),
                fixedDirection = Define.Helpers.GetBoolOrDefault(sourceData, "fixedDirection", false),
                idleAction = Define.Helpers.GetBoolOrDefault(sourceData, "idleAction", false),
                imagePartX = Define.Helpers.GetUIntOrDefault(sourceData, "imagePartX", 0u),
                imagePartY = Define.Helpers.GetUIntOrDefault(sourceData, "imagePartY", 0u),
                imagePartWidth = Define.Helpers.GetUIntOrDefault(sourceData, "imagePartWidth", 0u),
                imagePartHeight = Define.Helpers.GetUIntOrDefault(sourceData, "imagePartHeight", 0u),
                moveFrequency = Define.Helpers.GetIntOrDefault(sourceData, "moveFrequency", 0),
                @static = Define.Helpers.GetBoolOrDefault(sourceData, "static", false),
                walkAction = Define.Helpers.GetBoolOrDefault(sourceData, "walkAction", false),
                id = Guid.NewGuid().ToString(),
                name = Define.Helpers.GetString369(sourceData, "name"),
            };

            var resource = _room.data.resources.Find(res =>
            {
                if (imagePath == (res.folder + "/" + res.name))
                    return true;
                return false;
            });
            if (resource != null)
            {
                mapEvent.imageID = resource.id;
            }
            mapEvent.pages.Add(new Define.MapEventPage());
            mapEvent.pages[0].commands.Add(commandMove);
            var unit = new Actions.MapEvent(_room, mapEvent).ScriptUnit;
            return unit;
        }

        public ScriptField GetField(int mapID, int channelID = -1)
        {
            return _room.FindField(mapID, channelID)?.scriptField;
        }

        public ScriptField CreateField(int mapID)
        {
            return _room.CreateField(mapID, true, 0, 0)?.scriptField;
        }

        public ScriptParty CreateParty(string name = "", int maxPlayer = 4)
        {
            // Defaults are an empty name and room for four players; the party's script handle is
            // returned.
            return this._room.CreateParty(name, maxPlayer).ScriptHandle;
        }

        public ScriptDropItem CreateDropItem(int dataID, int count, int level = 0)
        {
            return new DroppedItem(_room, 0, GameManager.CreateItem(dataID, count, level)).ScriptItem;
        }

        public void SetWorldVar(int id, long value)
        {
            _room.SetWorldVariable(id, value);
        }

        public long GetWorldVar(int id)
        {
            return _room.GetWorldVariable(id);
        }

        public void SetWorldStringVar(int id, string value)
        {
            _room.SetDataStoreValue(id, value);
        }

        public string GetWorldStringVar(int id)
        {
            return _room.GetDataStoreValue(id);
        }

        public void SetMonsterAI(int id, Closure c)
        {
            if (c == null)
            {
                _monsterAIs.Remove(id);
            }
            else
            {
                _monsterAIs[id] = c;
            }
        }

        public Closure GetMonsterAI(int id)
        {
            Closure c = null;
            _monsterAIs.TryGetValue(id, out c);
            return c;
        }

        public void SetPetAI(int id, Closure c)
        {
            if (c == null)
            {
                _petAIs.Remove(id);
            }
            else
            {
                _petAIs[id] = c;
            }
        }

        public Closure GetPetAI(int id)
        {
            Closure c = null;
            _petAIs.TryGetValue(id, out c);
            return c;
        }

        public bool HttpGet(string url, Closure callback)
        {
            Task.Run(async () =>
            {
                using (var wc = new System.Net.WebClient())
                {
                    wc.Encoding = Encoding.UTF8;
                    wc.Proxy = new Define.SystemWebProxy();
                    var responseText = await wc.DownloadStringTaskAsync(new Uri(url));
                    _scriptJobs.Enqueue(() =>
                    {
                        callback?.Call(responseText);
                    });
                }
            });
            return true;
        }

        public bool HttpPost(string url, Table data, Closure callback)
        {
            Task.Run(async () =>
            {
                using (var wc = new System.Net.WebClient())
                {
                    wc.Encoding = Encoding.UTF8;
                    wc.Proxy = new Define.SystemWebProxy();
                    var postParams = new System.Collections.Specialized.NameValueCollection();
                    foreach (var p in data.Pairs)
                    {
                        postParams[p.Key.CastToString()] = p.Value.CastToString();
                    }
                    var responseData = await wc.UploadValuesTaskAsync(new Uri(url), postParams);
                    var responseText = Encoding.UTF8.GetString(responseData);
                    _scriptJobs.Enqueue(() =>
                    {
                        callback?.Call(responseText);
                    });
                }
            });
            return true;
        }

        public void ExportAverage()
        {
            try
            {
                TFile.SaveToBinFile(NetworkServer.Instance2().rootDir + "\\" + "ScriptPlayTimeAverage.txt" ,playTimeAverage);
                Console.WriteLine("Success ExportAverage");
            }
            catch (Exception ex)
            {
                Console.WriteLine("ExportAverageError! "+ ex.Message);
            }
        }

        public Network.TItem CreateItem(int dataID, int count)
        {
            return new Network.TItem() { id = GameManager.NextItemId(), dataID = dataID, count = count };
        }

        sealed class EventArgumentsBinder : SerializationBinder
        {
            public override Type BindToType(string assemblyName, string typeName)
            {
                var type = Type.GetType(typeName + ", " + assemblyName, false);
                if (type != null && (type == typeof(object[]) || type == typeof(string) || type.IsPrimitive))
                    return type;
                throw new SerializationException("Type is not allowed: " + typeName);
            }
        }
    }
}
