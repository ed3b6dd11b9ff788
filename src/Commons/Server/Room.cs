/*
 * Runs one live instance of a game project loaded from a folder, and holds its players, map
 * fields, parties, event interpreters, script server and persisted world variables. The
 * constructor loads the game record, the project file and the client scripts, and Start launches a
 * loop that calls Update about every 20 ms and also starts an hourly analytics timer. Update
 * counts down the room timer and the delayed jobs, fires interval common events once per second,
 * and ticks the script server and the interpreters. Players enter through JoinPlayer and exit
 * through LeavePlayer, and their packets pass through HandlePacket. Fields are created on demand
 * by JoinFieldByDataID and CreateField and are spread over update threads, while Destroy and
 * Shutdown save state and tear all of this down.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Linq.Expressions;
using System.Reflection;
using System.Threading;
using System.Threading.Tasks;
using System.Timers;
using Commons.Components;
using Commons.Extensions;
using Commons.Server.Component;
using Commons.Server.Component.Skill;
using Commons.Server.Models;
using Commons.Server.NetClient;
using Commons.Server.Scripts;
using MoonSharp.Interpreter;
using network;
using ProtoBuf;

namespace Commons.Server {
    public class Room : NekoEventPublisher {
        /// <summary>
        /// Collects elapsed seconds for the interval common events in Update; it is reset to 0 once
        /// it reaches 1, so any overshoot is dropped, e.g. 1.015 becomes 0 rather than 0.015.
        /// </summary>
        private float _triggerTimer;

        private List<Task> tasks = new List<Task>();

        private static readonly EmptyDisposable emptyDisposable = new EmptyDisposable();

        private static readonly log4net.ILog logger =
            log4net.LogManager.GetLogger("", MethodInfo.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// Process-wide lock shared by every room so that concurrent constructors never read the
        /// same IDGenerator value.
        /// </summary>
        public static object IDGeneratorLock = new object[0];
        /// <summary>
        /// Next room id to hand out; it starts at 1, so the first room built in the process gets id
        /// 1.
        /// </summary>
        public static long IDGenerator = 1;
        private long _id;

        private string _gameID;

        private string _gameType;

        private long _useMapRoomID;
        private GameModel _game;
        private TGameProject _data;
        private ScriptServer _scriptManager;
        /// <summary>
        /// Every field of this room; CreateField adds to it and DestroyField removes from it.
        /// </summary>
        private CopyOnWriteArrayList<Field> _fields = new CopyOnWriteArrayList<Field>();
        /// <summary>
        /// Worker threads that tick fields; CreateField gives each of them at most 50 fields.
        /// </summary>
        private CopyOnWriteArrayList<RoomUpdateThread> _updateThreads = new CopyOnWriteArrayList<RoomUpdateThread>();

        public float timer;

        private Thread _threadUpdate;

        /// <summary>
        /// Parties keyed by party id; CreateParty adds to it and DestroyParty removes from it.
        /// </summary>
        private IDictionary<long, Party> _partyMap = new ConcurrentDictionary<long, Party>();
        /// <summary>
        /// Milliseconds the last Update pass took; the loop in Start subtracts it from its 20 ms
        /// sleep.
        /// </summary>
        private int latency;
        private int _fatigueRespawnTime = 86400;
        private bool _showScoreboard = false;
        public readonly Scoreboard scoreboard;
        /// <summary>
        /// Persisted world variables and the string data store of this game; the setters raise
        /// _onlineDataChanged, and SaveAll writes the data back only when that flag is set.
        /// </summary>
        private TOnlineRoomData _onlineData;
        private bool _onlineDataChanged;
        /// <summary>
        /// Client scripts read from the Scripts folder in the constructor and sent in compressed
        /// form to each joining player.
        /// </summary>
        private readonly List<TScript> _runScripts = new List<TScript>();
        /// <summary>
        /// Used as a concurrent set; the byte value is always 1 and only the keys matter. The same
        /// holds for _eventInterpreters and _laterJobs.
        /// </summary>
        private readonly IDictionary<RoomPlayer, byte> _players = new ConcurrentDictionary<RoomPlayer, byte>();
        private readonly IDictionary<EventInterpreter, byte> _eventInterpreters = new ConcurrentDictionary<EventInterpreter, byte>();
        public string path;

        private readonly IDictionary<RoomLaterJob, byte> _laterJobs = new ConcurrentDictionary<RoomLaterJob, byte>();

        /// <summary>
        /// The sender's own handler and the script server see every packet first; after that only
        /// Say, UseGameCashMoney and GetRankings get extra handling here, and all other types end
        /// after those two calls.
        /// </summary>
        internal void HandlePacket(RoomPlayer sender, Packet packet) {
            sender.HandlePacket(packet);
            if (_scriptManager != null) {
                _scriptManager.HandlePacket(sender, packet);
            }

            switch (packet.type) {
                case Packet.Type.Say: {
                    var arg = Utility.Get<Say>(packet);
                    sender.HandleSay(arg);
                }
                    break;
                case Packet.Type.UseGameCashMoney: {
                    var arg = Utility.Get<UseGameCashMoney>(packet);
                    // When monetization is off the request is answered with status -44 and the
                    // sender's localized text for that code, and no cash is spent.
                    if (!isMonetizationEnabled) {
                        sender.SendPacket(packet.id, Packet.Type.UseGameCashMoneyResult, new UseGameCashMoney.Result {
                            status = -44,
                            message = sender.GetString(-44)
                        });
                        break;
                    }

                    // A non-null result from UseCashMoney counts as success: the client gets
                    // status 0 and a player update with flag 1u, and ROOM_USED_CASH_MONEY carries
                    // the item id and amount to listeners. Otherwise status -2 is returned.
                    if (sender.player.UseCashMoney(arg.amount, game.id, game.player_id) != null) {
                        sender.SendPacket(packet.id, Packet.Type.UseGameCashMoneyResult, new UseGameCashMoney.Result {
                            status = 0,
                        });

                        sender.player.SendPlayerUpdated(1u);

                        DispatchEvent(NekoEventType.ROOM_USED_CASH_MONEY, new NekoEventUsedCashMoney {
                            sender = sender,
                            itemID = arg.itemID,
                            count = arg.amount
                        });
                    }
                    else {
                        sender.player.SendPacket(packet.id, Packet.Type.UseGameCashMoneyResult, new UseGameCashMoney.Result {
                            status = -2,
                            message = sender.GetString(-2)
                        });
                    }

                    break;
                }

                case Packet.Type.GetRankings: {
                    var arg = Utility.Get<GetRankings>(packet);
                    var ret = new GetRankings.Result();
                    var now = DateTime.UtcNow;
                    // Weekly ranking key is year*100 plus the ISO week, e.g. week 7 of year Y
                    // gives Y*100+7; since weeks are at most 53, keys of different years never
                    // overlap.
                    var weekly = now.Year * 100 + Utility.GetIso8601WeekOfYear(DateTime.UtcNow);
                    if (!arg.isClanRankings) {
                        // Fetches at most 100 entries, either for the week key or for all time;
                        // arg.desc is passed negated.
                        var rankings = arg.weekly
                            ? GameRankModel.GetWeekRanks(game.id, arg.type, weekly, 100, !arg.desc).ToArray()
                            : GameRankModel.GetRanks(game.id, arg.type, 100, !arg.desc).ToArray();
                        // Players and their per-game records are loaded in two bulk queries and
                        // then matched to each rank by player_id. A missing player shows as "??",
                        // and a missing record or a negative job gives job 0.
                        var players = PlayerModel.GetAllByIDs(rankings.Select(x => x.player_id)).ToArray();
                        var playerGames = PlayerGameModel.GetAllByPlayerIDs(game.id, rankings.Select(x => x.player_id)).ToArray();
                        for (var i = 0; i < rankings.Length; i++) {
                            var rank = rankings[i];
                            var player = players.FirstOrDefault(x => x.id == rank.player_id);
                            var playerGame = playerGames.FirstOrDefault(x => x.player_id == rank.player_id);
                            ret.rankings.Add(new TRanking {
                                id = rank.player_id,
                                name = player != null ? player.name : "??",
                                score = rank.value,
                                job = playerGame != null && playerGame.job > -1 ? playerGame.job : 0
                            });
                        }
                    }

                    sender.SendPacket(packet.id, Packet.Type.GetRankingsResult, ret);
                }
                    break;
            }
        }

        /// <summary>
        /// Returns the final damage together with the critical and visible flags. Without an
        /// attacker the input is returned unchanged.
        /// </summary>
        public (long damage, bool critical, bool visible) HandleDamage(MovableUnit from, MovableUnit to, long damage, int skillDataID,
            bool critical, bool visible = true, int skillCommandStatType = -1) {
            if (from == null) {
                return (damage, critical, visible);
            }

            // Without a script callback the target's resist is subtracted. A stat type of -1 picks
            // by skill type: MAGIC uses magical resist, and any other or unknown skill uses
            // physical. A type of 0 forces physical and any other value forces magical. The result
            // is not clamped, e.g. 100 damage against 130 physical resist gives -30.
            if (_scriptManager.damageCallback == null) {
                if (skillCommandStatType == -1) {
                    var skill = Utility.GetSkill(data, skillDataID);
                    if (skill != null && skill.type == NekoSkillType.MAGIC) {
                        damage -= to.GetStat(NekoUnitStatType.MAGICAL_RESIST);
                    }
                    else {
                        damage -= to.GetStat(NekoUnitStatType.PHYSICAL_RESIST);
                    }
                }
                else if (skillCommandStatType == 0) {
                    damage -= to.GetStat(NekoUnitStatType.PHYSICAL_RESIST);
                }
                else {
                    damage -= to.GetStat(NekoUnitStatType.MAGICAL_RESIST);
                }

                return (damage, critical, visible);
            }

            try {
                // The callback receives the raw damage before any resist. A nil result means 0
                // damage. A 2-tuple sets damage and critical, a tuple of 3 or more also sets
                // visible, and a plain value sets damage alone. Numbers are truncated to long,
                // e.g. 12.9 becomes 12.
                var ret = _scriptManager.damageCallback.Call(from != null ? from.scriptUnit : null, to != null ? to.scriptUnit : null,
                    damage, skillDataID, critical, visible);
                if (ret == null || ret.IsNil()) {
                    return (0, critical, visible);
                }

                if (ret.Type == DataType.Tuple) {
                    if (ret.Tuple.Length == 2) {
                        return ((long)ret.Tuple[0].CastToNumber(), ret.Tuple[1].CastToBool(), visible);
                    }

                    if (ret.Tuple.Length >= 3) {
                        return ((long)ret.Tuple[0].CastToNumber(), ret.Tuple[1].CastToBool(), ret.Tuple[2].CastToBool());
                    }
                }

                return ((long)ret.CastToNumber(), critical, visible);
            }
            catch (ScriptRuntimeException e) {
                // Script errors are logged, shown to every player in the room as a say line, and
                // then give 0 damage.
                logger.Warn("", e);

                SendSay(0xFFFF0000, "HandleDamage => " + e.DecoratedMessage);
            }
            catch (Exception e) {
                logger.Warn("", e);

                SendSay(0xFFFF0000, "HandleDamage => " + e.Message);
            }

            return (0, critical, visible);
        }

        /// <summary>
        /// Called once per tick by the loop in Start, with dt in seconds.
        /// </summary>
        private void Update(float dt) {
            this.scoreboard.Update(dt);

            // 타이머 처리
            if (this.timer > float.Epsilon) {
                this.timer -= dt;
                if (this.timer < 0) {
                    this.timer = 0;
                }
            }

            // 실행 예약 처리
            foreach (var pair in this._laterJobs) {
                try {
                    var v = pair.Key;
                    v.time -= dt;
                    if (v.time <= 0) {
                        this._laterJobs.Remove(v);
                        v.job();
                    }
                }
                catch (Exception e) {
                    logger.Warn("Room.LaterJobs", e);
                }
            }


            // Roughly once per second, every INTERVAL common event is started for each player that
            // matches its target selector, and an empty selector matches all players.
            this._triggerTimer += dt;
            if (this._triggerTimer >= 1f) {
                this._triggerTimer = 0;

                // Index into data.commonEvents; it grows for every event, including events that
                // are not interval events, so the id passed to StartGlobalEvent equals the event's
                // position.
                var commonEventID = 0;
                foreach (var commonEvent in this.data.commonEvents) {
                    if (commonEvent.startCondition == NekoStartCondition.INTERVAL) {
                        foreach (var pair in this._players) {
                            if (commonEvent.targetPlayerSelector.Count == 0 ||
                                pair.Key.IsInTeamSelector(pair.Key, commonEvent.targetPlayerSelector)) {
                                try {
                                    pair.Key.StartGlobalEvent(commonEventID);
                                }
                                catch (Exception e) {
                                    logger.Warn("", e);
                                }
                            }
                        }
                    }

                    ++commonEventID;
                }
            }

            // Kept in its own try block so that a failing script update still lets the
            // interpreters run in this tick.
            try {
                this._scriptManager?.Update(dt);
            }
            catch (Exception e) {
                logger.Warn("Room.UpdateScriptManager", e);
            }

            try {
                // One try block covers the whole loop, so an interpreter that throws skips the
                // interpreters after it until the next tick.
                if (this._eventInterpreters.Count > 0) {
                    foreach (var ei in this._eventInterpreters.Keys) {
                        ei?.Update(dt);
                    }
                }
            }
            catch (Exception e) {
                logger.Warn("Room.Hanlder.Update:Interpreters", e);
            }
        }

        public bool destroyed { get; private set; }

        public bool showScoreboard {
            get => this._showScoreboard;
            // The SCOREBOARD_SETTING command with its enabled argument goes to all players only
            // when the value actually changes.
            set {
                if (this._showScoreboard == value) {
                    return;
                }

                this._showScoreboard = value;
                var pkt = new GotEventCommand();
                pkt.commands.Add(Utility.SetArg(new TGameMapEventCommand {type = NekoEventCommandType.SCOREBOARD_SETTING}, "enabled",
                    this._showScoreboard));
                this.SendPacket(Packet.Type.GotEventCommand, pkt);
            }
        }

        public TGameProject data => _data;
        public GameModel game => _game;

        public ScriptServer scriptManager => _scriptManager;

        /// <summary>
        /// Returns a snapshot array, so callers can iterate it while players join or leave.
        /// </summary>
        public RoomPlayer[] players => this._players.Keys.ToArray();
        public ICollection<Field> fields => this._fields;

        // 게임 번호 (ID)
        public long id => _id;

        // 게임 식별자 (GUID)
        public string gameID => _gameID;

        // 게임 종류 (정식상태 / 버전상태)
        public string gameType => _gameType;

        public long useMapRoomID => _useMapRoomID;

        /// <summary>
        /// Reads _lastMonetizationEnabled, which starts as true.
        /// </summary>
        public bool isMonetizationEnabled => _lastMonetizationEnabled;

        /// <summary>
        /// True only when windir is non-empty, contains a backslash and names a directory that
        /// exists.
        /// </summary>
        public static bool IsWindows() {
            var windir = Environment.GetEnvironmentVariable("windir");
            if (!string.IsNullOrEmpty(windir) && windir.Contains(@"\") && Directory.Exists(windir)) {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Returns the first field in list order whose map data id matches; a negative channelID
        /// matches any channel.
        /// </summary>
        public Field GetFieldByDataID(int mapID, int channelID = -1) {
            foreach (var field in this._fields) {
                if (field.dataID == mapID) {
                    if (channelID < 0 || channelID == field.channelID) {
                        return field;
                    }
                }
            }

            return null;
        }

        /// <summary>
        /// Only the "production" game type uses the live version; every other type uses
        /// beta_version.
        /// </summary>
        public int GetVersion() {
            if (this._gameType == "production") {
                return this._game.version;
            }

            return this._game.beta_version;
        }

        /// <summary>
        /// Takes a unique id under the shared lock and sets the process-wide Config.gameStatus to
        /// Live, which the game's own status replaces on a non-local server. path must not be null,
        /// because Path.Combine throws on null.
        /// </summary>
        public Room(string gameID, string gameType, long useMapRoomID, string path = null) {
            lock (IDGeneratorLock) {
                this._id = IDGenerator++;
            }

            this._gameID = gameID;
            this._gameType = gameType;
            this._useMapRoomID = useMapRoomID;

            Config.gameStatus = NekoGameStatus.Live;

            this.path = path;
            // A local server creates and stores a blank game record with version 1000 when none
            // exists, while any other server refuses an unknown game id with ArgumentException.
            if (WorldServer.Get().localServer) {
                this._game = GameModel.Get(this._gameID);
                if (this._game == null) {
                    this._game = new GameModel();
                    this._game.unique_id = this._gameID;
                    this._game.name = "";
                    this._game.desc = "";
                    this._game.version = 1000;
                    this._game.InsertLocal();
                }
            }
            else {
                this._game = GameModel.Get(this._gameID);
                if (this._game == null) {
                    throw new ArgumentException();
                }

                Config.gameStatus = this._game.status;
            }

            // Game.neko in the room folder is decompressed and parsed into the project data that
            // the rest of the room reads.
            using (var st = new MemoryStream(NekoFile.ReadAllBytes(Path.Combine(path, "Game.neko")).Decompress()))
                _data = NekoProjectLoader.Load(st);

            if (string.IsNullOrEmpty(_game.name)) {
                _game.name = _data.name;
            }

            // Saved online data is reused when present. worldVariables is resized to the project's
            // variable count so that variable ids index it directly.
            this._onlineData = this._game.ExtractData();
            if (this._onlineData == null) {
                this._onlineData = new TOnlineRoomData();
            }

            this._onlineData.worldVariables.ResizeAndFillNew(this.data.worldVariables.Count);

            this._scriptManager = new ScriptServer(this);
            this._scriptManager.Start();

            this.scoreboard = new Scoreboard(this);

            try {
                // Only top-level .lua and .txt files are taken, matched case-insensitively and
                // sorted by path so that clients receive them in a fixed order. An error is only
                // logged, which leaves the room running with whatever scripts were read before it.
                if (Directory.Exists(Path.Combine(path, "Scripts"))) {
                    foreach (var file in Directory.GetFiles(Path.Combine(path, "Scripts"), "*.*", SearchOption.TopDirectoryOnly)
                                 .Where(s => s.ToLower().EndsWith(".lua") || s.ToLower().EndsWith(".txt"))
                                 .OrderBy(x => x)) {
                        this._runScripts.Add(new TScript {
                            name = Path.GetFileName(file),
                            data = File.ReadAllBytes(file).Compress()
                        });
                    }
                }
            }
            catch (Exception e) {
                logger.Warn("", e);
            }
        }

        /// <summary>
        /// A new ban is applied only when no ban is active, so an active ban keeps its end time. A
        /// negative duration becomes 31,536,000 seconds (365 days). If the target is online in this
        /// room, it is removed and its connection is closed.
        /// </summary>
        public bool BanPlayer(long targetID, int seconds, string memo = null, bool from_web = false) {
            var player = PlayerGameModel.Get(targetID, this.game.id);
            // Returns false only when the player has no record for this game; every other path
            // returns true.
            if (player == null) {
                return false;
            }

            if (player.ban_until_at == null || player.ban_until_at.Value < DateTime.UtcNow) {
                if (seconds < 0) {
                    seconds = 60 * 60 * 24 * 365;
                }

                player.UpdateBanUntilAt(seconds, memo);
            }

            var rp = this.GetPlayerByID(targetID);
            if (rp != null) {
                this.LeavePlayer(rp.player);
                rp.player.SendClose();
            }

            return true;
        }

        /// <summary>
        /// Clears the ban by setting its duration to 0 seconds; returns false when the player has
        /// no record for this game.
        /// </summary>
        public bool UnbanPlayer(long targetID) {
            var player = PlayerGameModel.Get(targetID, this.game.id);
            if (player == null) {
                return false;
            }

            player.UpdateBanUntilAt(0);
            return true;
        }

        /// <summary>
        /// time is in seconds and is counted down by Update on the room thread. Each call adds a
        /// new key, so scheduling the same action twice runs it twice.
        /// </summary>
        public void RunLater(Action job, float time) {
            this._laterJobs[new RoomLaterJob(job, time)] = 1;
        }

        /// <summary>
        /// Calling it again does nothing once the loop thread exists.
        /// </summary>
        public void Start() {
            if (this._threadUpdate != null) {
                return;
            }

            // The loop ends when destroyed is set or when Destroy clears _threadUpdate. dt comes
            // from wall-clock milliseconds.
            this._threadUpdate = new Thread(o => {
                var prev = (DateTime.Now.Ticks / TimeSpan.TicksPerMillisecond);
                while (!this.destroyed && this._threadUpdate != null) {
                    var now = DateTime.Now.Ticks / TimeSpan.TicksPerMillisecond;
                    var deltaTime = (now - prev) / 1000.0f;
                    prev = now;

                    try {
                        this.Update(deltaTime);
                    }
                    catch (Exception e) {
                        logger.Warn("Room.Update", e);
                    }

                    try {
                        var end = DateTime.Now.Ticks / TimeSpan.TicksPerMillisecond;
                        this.latency = (int)(end - now);

                        // Aims at a 20 ms tick: an update that took 7 ms sleeps 13 ms, and one
                        // that took 25 ms sleeps 0. An interrupt during the sleep ends the loop.
                        Thread.Sleep(Math.Max(0, 20 - this.latency));
                    }
                    catch (ThreadInterruptedException) {
                        break;
                    }
                }
            });

            this._threadUpdate.Start();

            // 서버 통계 로그 갱신
            this._timerUpdateAnalytics = new System.Timers.Timer(3600000.0); // 1시간
            this._timerUpdateAnalytics.Elapsed += (a, b) => {
                try {
                    this.UpdateAnalytics();
                }
                catch (Exception e) {
                    logger.Warn("", e);
                }
            };
            this._timerUpdateAnalytics.AutoReset = true;
            this._timerUpdateAnalytics.Enabled = true;

            // 서버 처음 시작할때도 1회 동작
            try {
                this.UpdateAnalytics();
            }
            catch (Exception e) {
                logger.Warn("", e);
            }
        }

        private void UpdateAnalytics() {
        }

        /// <summary>
        /// Destroys the interpreter only if it was registered, so removing it twice destroys it
        /// once.
        /// </summary>
        public void RemoveEventInterpreter(EventInterpreter ei) {
            if (this._eventInterpreters.Remove(ei)) {
                ei.Destroy();
            }
        }

        /// <summary>
        /// Returns null once the room is destroyed, so callers must handle null. The interpreter
        /// stays registered and is updated every tick until RemoveEventInterpreter or Destroy.
        /// </summary>
        public EventInterpreter CreateEventInterpreter(Room room, Field field, PlayerUnit unit,
            List<TGameMapEventCommand> commands, EventUnit eventUnit,
            SkillCommandShotData skillCommandShotData = null) {
            if (this.destroyed) {
                return null;
            }

            var ei = new EventInterpreter(room, field, unit, commands, eventUnit, skillCommandShotData);
            this._eventInterpreters[ei] = 1;
            return ei;
        }

        /// <summary>
        /// Linear scan over the current players.
        /// </summary>
        public RoomPlayer GetPlayerByID(long id) {
            return this._players.Keys.FirstOrDefault(x => x.id == id);
        }

        /// <summary>
        /// Fields are searched in list order, and the first one that knows the id wins.
        /// </summary>
        public MovableUnit GetUnitByID(long id) {
            MovableUnit unit = null;

            foreach (var field in this._fields) {
                unit = field.GetUnitByID(id);
                if (unit != null) {
                    break;
                }
            }

            return unit;
        }

        /// <summary>
        /// Compares lowercased names, so the lookup ignores case; a null name throws.
        /// </summary>
        public RoomPlayer GetPlayerByName(string name) {
            name = name.ToLower();
            return this._players.Keys.FirstOrDefault(x => x.name.ToLower() == name);
        }

        public int JoinPlayer(ulong packetID, WorldPlayer player, int pureSlot = -1) {
            var isNew = false;
            RoomPlayer roomPlayer;
            var prevRoom = player.room;
            // Leaves the previous room before taking this room's lock, so this thread never holds
            // the locks of both rooms at once.
            if (prevRoom != null && prevRoom != this && !this.destroyed && this.GetPlayerByID(player.id) == null) {
                prevRoom.LeavePlayer(player);
            }

            lock (this) {
                if (this.destroyed) {
                    return (int)STATUS.STATUS_JOINROOM_FAIL_SAME;
                }

                roomPlayer = this.GetPlayerByID(player.id);
                isNew = roomPlayer == null;
                // Only a player not yet in the room gets a slot and a ban check; a rejoining
                // player keeps its existing RoomPlayer.
                if (isNew) {


                    // 빈 슬롯을 찾아서 player에게 할당
                    var gameSlot = -1;

                    // 팀 게임이 아닌경우에만 슬롯 조사함.
                    if (this.data.gameType == NekoGameMode.Single) {
                        // Slots are assigned only in Single mode; in other modes gameSlot stays
                        // -1.
                        if (this._players.Count >= this.data.maxPlayers) {
                            return (int)STATUS.STATUS_JOINROOM_FAIL_NOT_ENOUGH_SPACE;
                        }

                        // pureSlot is a flat index across teams, and each team's slot count is
                        // subtracted in turn. E.g. with teams of 3 and 2 slots, pureSlot 4 becomes
                        // 1 after the first team and maps to the second team's playerSlots[1].
                        gameSlot = pureSlot;
                        for (var i = 0; i < this.data.teams.Count; i++) {
                            if (gameSlot >= 0 && gameSlot < this.data.teams[i].playerSlots.Count) {
                                gameSlot = this.data.teams[i].playerSlots[gameSlot];
                                break;
                            }

                            gameSlot -= this.data.teams[i].playerSlots.Count;
                        }

                        // A requested slot that is already taken is dropped so that a free one is
                        // chosen.
                        if (gameSlot >= 0 && this.players.Any(x => x.slot == gameSlot)) {
                            gameSlot = -1;
                        }

                        if (gameSlot < 0) {
                            // Because the count check above guarantees fewer players than
                            // maxPlayers, at least one value from 0..maxPlayers-1 is left in the
                            // pool.
                            var pool = new HashSet<int>(Enumerable.Range(0, this.data.maxPlayers));
                            foreach (var pair in this._players) {
                                pool.Remove(pair.Key.slot);
                            }

                            gameSlot = pool.First();
                        }
                    }

                    roomPlayer = new RoomPlayer(player, this, gameSlot);
                    // The ban is checked after the RoomPlayer is built, but a banned player is
                    // never added to _players.
                    if (roomPlayer.playerGameModel.ban_until_at != null &&
                        roomPlayer.playerGameModel.ban_until_at > DateTime.UtcNow) {
                        return (int)STATUS.STATUS_JOINROOM_FAIL_BANNED;
                    }

                    this._players[roomPlayer] = 1;
                }

                player.HandleJoinedRoom(this, roomPlayer);

                var result = new JoinRoom.Result {
                    status = (int)STATUS.SUCCESS,
                    room = this.GetTRoom(),
                    me = roomPlayer.GetTPlayer(uint.MaxValue),
                    gameName = _game.name,
                    gameDesc = _game.desc
                };
                result.runScripts.AddRange(this._runScripts);
                player.SendPacket(packetID, Packet.Type.JoinRoomResult, result);

                // The broadcast excludes the joining player, who already got the full room in
                // JoinRoomResult.
                this.SendPacket(Packet.Type.PlayerJoined, new PlayerJoined {
                    player = roomPlayer.GetTPlayer(0)
                }, roomPlayer);

                // A new player, or a unit without a field, spawns at home; a returning unit
                // rejoins its field at its current position.
                if (isNew || roomPlayer.unit.field == null) {
                    roomPlayer.unit.SpawnAtHome();
                }
                else {
                    if (roomPlayer.unit.field != null) {
                        roomPlayer.unit.field.JoinUnit(roomPlayer.unit, roomPlayer.unit.position);
                    }
                }

                roomPlayer.SendSay(roomPlayer.GetString("System_JoinedGame", this.data.name, Utility.GetVersionText(this.GetVersion(), true)),
                    0xFF00FF00);
            }

            // A rejoining player is sent its party again, while a new player is announced to
            // everyone.
            if (!isNew) {
                if (roomPlayer.party != null) {
                    roomPlayer.SendPacket(packetID, Packet.Type.JoinPartyResult, new JoinParty.Result {
                        status = (int)STATUS.SUCCESS,
                        party = roomPlayer.party.GetTParty()
                    });
                }
            }
            else {
                SendSay(0xFF00FF00, "System_JoinedPlayer", roomPlayer.name);
            }

            DispatchEvent(NekoEventType.ROOM_PLAYER_JOINED, roomPlayer);

            roomPlayer.HandleJoinedRoom(isNew);

            // Sends a running room timer so the client's countdown matches the one in Update.
            if (this.timer > float.Epsilon) {
                roomPlayer.SendPacket(0, Packet.Type.TimerUpdated, new TimerUpdated {
                    timer = this.timer
                });
            }

            return (int)STATUS.SUCCESS;
        }

        public bool JoinFieldByDataID(PlayerUnit unit, int mapID, PointF position, int channelID = 0) {
            var map = Utility.GetMapRecursive(this.data, mapID);
            if (map == null) {
                return false;
            }

            // Clamps the channel into 0..channelCount-1; e.g. with 3 channels, 7 becomes 2, and a
            // count of 0 or 1 gives 0.
            channelID = Math.Max(0, Math.Min(map.channelCount - 1, channelID));
            // Already on this map and channel, the unit is only moved.
            if (unit.field != null && unit.field.data.id == mapID) {
                if (map.channelCount > 1) {
                    if (channelID >= 0 && unit.field.channelID == channelID) {
                        unit.SpawnAt(position);
                        return true;
                    }
                }
                else {
                    unit.SpawnAt(position);
                    return true;
                }
            }


            // 파티원들 중에 지정 맵에 들어가 잇는 사람이 있다면 그 사람과 같이 붙어놈
            if (unit.party != null) {
                // Joins the field of a party member already on this map, unless that field is
                // single-play or refuses the unit.
                var mate = unit.party.players.FirstOrDefault(x => x.unit.field?.dataID == mapID);
                if (mate != null) {
                    var field = mate.unit.field;
                    if (field != null && !field.data.data.singlePlay && field.JoinUnit(unit, position)) {
                        return true;
                    }
                }
            }

            lock (unit) {
                var temporary = false;
                foreach (var field in this._fields) {
                    if (field.dataID == mapID) {
                        // A single-play or instant field stops the search, so the unit always gets
                        // a new temporary field.
                        if (field.data.data.singlePlay) {
                            temporary = true;
                            break;
                        }
                        else if (field.data.data.instant) {
                            temporary = true;
                            break;
                        }

                        // With several channels only the field of the requested channel is tried,
                        // and its JoinUnit result is final. With one channel, each field is tried
                        // until one accepts.
                        if (map.channelCount > 1) {
                            if (channelID >= 0 && field.channelID != channelID) {
                                continue;
                            }

                            return field.JoinUnit(unit, position);
                        }
                        else {
                            if (field.JoinUnit(unit, position)) {
                                return true;
                            }
                        }
                    }
                }

                // Reached when no field accepted the unit; temporary fields always use channel 0
                // and the map's player limit.
                return this.CreateField(mapID, temporary, temporary ? 0 : channelID, (uint)map.maxPlayers)
                    .JoinUnit(unit, position);
            }
        }

        /// <summary>
        /// Instant and single-play maps are always temporary, whatever the argument says.
        /// </summary>
        public Field CreateField(int mapID, bool temporary = true, int channelID = 0, uint maxPlayers = 0) {
            var field = new Field(this, mapID, null, channelID, maxPlayers);
            if (field.data.data.instant || field.data.data.singlePlay) {
                field.temporary = true;
            }
            else {
                field.temporary = temporary;
            }

            this._fields.Add(field);

            // Picks the least loaded thread that has fewer than 50 fields, e.g. for loads 50, 12
            // and 30 it picks 12. When none qualifies, a new thread is started.
            var updateThread =
                this._updateThreads.Where(x => x.fieldCount < 50).OrderBy(x => x.fieldCount).FirstOrDefault();
            if (updateThread == null) {
                this._updateThreads.Add(updateThread = new RoomUpdateThread());
                updateThread.Start();
            }

            updateThread.AddField(field);
            return field;
        }

        public TRoom GetTRoom() {
            var room = new TRoom {
                id = this.id,
                timer = this.timer,
                gameID = this.game.id
            };

            foreach (var roomPlayer in this._players.Keys) {
                room.players.Add(roomPlayer.GetTPlayer());
            }

            return room;
        }

        /// <summary>
        /// Destroys the field only when it was in the list, but still removes it from every update
        /// thread.
        /// </summary>
        public void DestroyField(Field field) {
            if (this._fields.Remove(field)) {
                field.Destroy();
            }

            foreach (var updateThread in this._updateThreads) {
                updateThread.RemoveField(field);
            }
        }

        /// <summary>
        /// Limits size to at most 4; values below 4, including 0 or negative ones, are kept as
        /// given.
        /// </summary>
        public Party CreateParty(string name = "", int maxPlayer = 4) {
            var party = new Party(this);
            party.name = name;

            if (maxPlayer > 4) {
                party.maxPlayers = 4;
            }
            else {
                party.maxPlayers = maxPlayer;
            }

            this._partyMap[party.id] = party;
            return party;
        }

        public Party GetPartyByID(long id) {
            if (!this._partyMap.TryGetValue(id, out var v)) {
                return null;
            }

            return v;
        }

        public IEnumerable<Party> parties => this._partyMap.Values;

        /// <summary>
        /// Only unregisters the party; nothing is sent to its members.
        /// </summary>
        public void DestroyParty(Party party) {
            this._partyMap.Remove(party.id);
        }

        /// <summary>
        /// Does nothing for a player who is not in the room. PlayerLeft is sent after removal, so
        /// the leaving player does not receive it, and ROOM_PLAYER_LEFT is dispatched outside the
        /// lock.
        /// </summary>
        public void LeavePlayer(WorldPlayer player) {
            RoomPlayer roomPlayer;
            lock (this) {
                roomPlayer = this.GetPlayerByID(player.id);
                if (roomPlayer == null) {
                    return;
                }

                roomPlayer.Destroy();
                this._players.Remove(roomPlayer);

                player.HandleLeftRoom(this, roomPlayer);

                this.SendPacket(Packet.Type.PlayerLeft, new PlayerLeft {
                    playerID = player.id
                });
            }

            DispatchEvent(NekoEventType.ROOM_PLAYER_LEFT, roomPlayer);
        }

        /// <summary>
        /// Update then counts this value down to 0.
        /// </summary>
        public void StartTimer(float v) {
            this.timer = v;

            this.SendPacket(Packet.Type.TimerUpdated, new TimerUpdated {
                timer = v
            });
        }

        // 게임을 종료할때 사용됨
        public void Destroy() {
            // Saves only on the first call; Shutdown sets destroyed and saves before it calls
            // this, so that path saves once.
            if (!this.destroyed) {
                this.SaveAll();
            }

            this.destroyed = true;

            foreach (var ei in this._eventInterpreters.Keys) {
                ei.Destroy();
            }

            foreach (var updateThread in this._updateThreads) {
                updateThread.Dispose();
            }

            this._updateThreads.Clear();

            // Clearing the thread reference together with destroyed ends the loop in Start at its
            // next check.
            this._threadUpdate = null;

            this._timerUpdateAnalytics?.Stop();
            WorldManager.Get().DestroyRoom(this);

            // The script server is stopped last, after the room has been unregistered from
            // WorldManager.
            this._scriptManager?.Destroy();
            this._scriptManager = null;
        }

        public void SaveAll() {
            // World data is written only when a setter changed it since the last save.
            if (this._onlineDataChanged) {
                this._onlineDataChanged = false;
                this._game.UpdateData(this._onlineData);
            }

            foreach (var roomPlayer in this._players.Keys) {
                // A failing player save is logged and the next player is still saved.
                try {
                    roomPlayer.Save();
                }
                catch (Exception e) {
                    logger.Warn("Room.SaveAll", e);
                }
            }
        }

        /// <summary>
        /// Sends to every player except without, and does nothing in an empty room.
        /// </summary>
        public void SendPacket(Packet p, RoomPlayer without = null) {
            if (this._players.Count == 0) {
                return;
            }

            foreach (var pair in this._players) {
                if (pair.Key != without) {
                    pair.Key.SendPacket(p);
                }
            }
        }

        public void SendPacket(PacketExtensible p, RoomPlayer without = null) {
            if (this._players.Count == 0) {
                return;
            }

            foreach (var pair in this._players) {
                if (pair.Key != without) {
                    pair.Key.SendPacket(p);
                }
            }
        }

        public void SendPacket(Packet.Type type, IExtensible ex, RoomPlayer without = null) {
            // Broadcast packets always carry id 0.
            this.SendPacket(new PacketExtensible(0, type, ex), without);
        }

        /// <summary>
        /// text is localized for each recipient through GetString with args, so every player gets
        /// their own language.
        /// </summary>
        public void SendSay(uint color, string text, params object[] args) {
            foreach (var pair in this._players) {
                pair.Key.SendPacket(0, Packet.Type.Say, new Say {
                    text = pair.Key.GetString(text, args),
                    color = color
                });
            }
        }

        public void SendCenterLabel(string text) {
            this.SendPacket(Packet.Type.SendCenterLabel, new SendCenterLabel {
                text = text,
            });
        }

        /// <summary>
        /// Gives 0 when GetSafe yields no variable for the id.
        /// </summary>
        public long GetWorldVar(int id) {
            var variable = this._onlineData.worldVariables.GetSafe(id);
            if (variable == null) {
                return 0;
            }

            return variable.value;
        }

        /// <summary>
        /// An id with no variable is ignored without error; a real change marks the data for
        /// SaveAll.
        /// </summary>
        public void SetWorldVar(int id, long value) {
            var variable = this._onlineData.worldVariables.GetSafe(id);
            if (variable != null) {
                variable.value = value;
                this._onlineDataChanged = true;
            }
        }

        /// <summary>
        /// Rejects values longer than 65535 characters. The store grows on demand but never to 1024
        /// entries, so the highest usable id is 1022. E.g. with 10 entries, id 50 grows the store
        /// to 51.
        /// </summary>
        public bool SetWorldStringVar(int id, string value) {
            if (value != null && value.Length > 65535) {
                return false;
            }

            if (id >= this._onlineData.dataStore.Count) {
                if (id + 1 >= 1024) {
                    return false;
                }

                this._onlineData.dataStore.ResizeAndFillNew(id + 1);
            }

            this._onlineData.dataStore.SetSafe(id, new TOnlinePlayerDataStore {
                value = value
            });
            this._onlineDataChanged = true;
            return true;
        }

        public string GetWorldStringVar(int id) {
            return this._onlineData.dataStore.GetSafe(id)?.value;
        }

        /// <summary>
        /// Uses the TGameStrings property named key when the project sets it to a non-empty string,
        /// formatted with args. A missing property, an empty value or a format error falls back to
        /// the player's "StringValue_" string with the key in title case.
        /// </summary>
        public string Localize(RoomPlayer player, string key, params object[] args) {
            var p = typeof(TGameStrings).GetProperty(key);
            if (p != null && this.data.strings != null) {
                try {
                    var dayTimeName = p.GetValue(this.data.strings);
                    if (dayTimeName is string s && !string.IsNullOrEmpty(s)) {
                        return string.Format(s, args);
                    }
                }
                catch {
                }
            }

            return player.GetString("StringValue_" + key.ToTitleCase(), args);
        }

        /// <summary>
        /// A negative seconds value only cancels a pending countdown. A new call replaces
        /// _threadShutdown, and the older thread sees the mismatch and stops at its next second.
        /// </summary>
        public void Shutdown(int seconds) {
            logger.Info($"Game #{this.game.id} shutdown! seconds=" + seconds);

            this._threadShutdown = null;

            if (seconds < 0)
                return;

            // The thread receives itself as its argument so that it can compare itself with
            // _threadShutdown.
            this._threadShutdown = new Thread(val => {
                for (var i = 0; i < seconds; i++) {
                    if (this._threadShutdown != val) {
                        return;
                    }

                    foreach (var player in this._players) {
                        // Shows the remaining seconds each second, e.g. 3, 2 and 1 for seconds =
                        // 3; with 0 the room closes at once.
                        player.Key.SendCenterLabel("Center_GameShutdown", (seconds - i));
                    }

                    Thread.Sleep(1000);
                }

                // Setting destroyed here stops the update loop and makes Destroy skip its own
                // save, since SaveAll runs right after this line.
                this.destroyed = true;

                this.SaveAll();
                foreach (var player in this._players) {
                    player.Key.player.SendClose();
                }

                this.Destroy();

                // In container mode the whole world server shuts down together with the room.
                if (Config.isContainer) {
                    WorldManager.Get().Shutdown();
                }
            });

            this._threadShutdown.Start(this._threadShutdown);
        }

        private Thread _threadShutdown;
        private System.Timers.Timer _timerUpdateAnalytics;
        private double _lastMonetizationCachedAt = 0;
        private bool _lastMonetizationEnabled = true;
    }
}
