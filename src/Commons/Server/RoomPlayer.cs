/*
 * Holds one world player's state inside a room and applies every in-room change to it: a persisted
 * `TOnlinePlayerData` record, loaded from a `PlayerGameModel` row in the constructor, plus the
 * `PlayerUnit` that acts in the world. Chat enters through `HandleSay`. There, slash commands from
 * privileged senders run admin actions, and other text goes through the script say callback and is
 * routed by chat target. Inventory, equipment, skill, experience, money and fatigue methods change
 * `data` and push `RoomPlayerUpdated` packets to the client. Common events run as
 * `EventInterpreter`s tracked in two collections. `Update` saves every 60 seconds and checks
 * fatigue each second. `Destroy` saves one last time and then sets `destroyed`, after which `Save`
 * (without `leavePlayer`) and `CreateEventInterpreter` do nothing.
 */
using MoonSharp.Interpreter;
using ProtoBuf;
using System.Collections.Concurrent;
using Commons.Server.Models;
using Commons.Server.Scripts;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System;
using System.Runtime.CompilerServices;
using log4net;
using Ionic.Zlib;
using System.Threading.Tasks;
using Commons.Server.Component.Skill;
using network;

namespace Commons.Server
{
    public partial class RoomPlayer
    {
        /// <summary>
        /// Logger for warnings raised while interpreters are updated in `UpdateInterpreters`.
        /// </summary>
        private static readonly ILog logger = log4net.LogManager.GetLogger("",
            System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// Timestamps of recent chat messages with the oldest at the front; `CheckSpamming` prunes
        /// from the front, so entries must be queued in time order.
        /// </summary>
        private Queue<DateTime> SayDateTimeQueue = new Queue<DateTime>();
        /// <summary>
        /// Every interpreter created through `CreateEventInterpreter`, including those that run
        /// common events. `UpdateInterpreters` advances them each tick; `RemoveEventInterpreter` or
        /// `Destroy` takes them out.
        /// </summary>
        private readonly CopyOnWriteArrayList<EventInterpreter> _eventInterpreters = new CopyOnWriteArrayList<EventInterpreter>();
        /// <summary>
        /// Maps a common event index to the interpreter currently running it. `StartGlobalEvent`
        /// checks this map so that one event ID does not run twice at once. The same interpreters
        /// are also listed in `_eventInterpreters`.
        /// </summary>
        private readonly IDictionary<int, EventInterpreter> _runningsCommonEvents = new ConcurrentDictionary<int, EventInterpreter>();

        /// <summary>
        /// Drops timestamps older than 30 seconds and reports spamming once 10 or more remain. For
        /// example, ten messages sent within the last 30 seconds give true; after one of them ages
        /// out, the count drops to nine and the result is false.
        /// </summary>
        private bool CheckSpamming()
        {
            DateTime aMinuteAgo = DateTime.UtcNow.AddSeconds(-30);
            // Pruning stops at the first entry still inside the window, because everything behind
            // it in the queue is newer.
            while (SayDateTimeQueue.Count > 0 && SayDateTimeQueue.Peek() < aMinuteAgo)
            {
                SayDateTimeQueue.Dequeue();
            }
            return SayDateTimeQueue.Count >= 10;
        }
        /// <summary>
        /// Only the room owner, or anyone when the server runs locally, gets slash commands. Their
        /// text starting with '/' is consumed here and never broadcast, even when the command is
        /// unknown. All other text is offered to the script say callback, stamped with the sender's
        /// identity, cut to 128 characters and routed by `chatTarget`.
        /// </summary>
        public void HandleSay(Say sayPacket)
        {
            if (isGameMaster || WorldServer.Get().localServer == true)
            {
                if (sayPacket.text.StartsWith("/"))
                {
                    // Splits on single spaces, so two spaces in a row produce an empty argument.
                    // For example, "/ban  bob" makes `args[1]` empty and the name lookup gets "".
                    string[] args = sayPacket.text.Split(' ');
                    if(args.Length > 1)
                    {
                        new GameLogModel()
                        {
                            game_id = room.game.id,
                            type = 2,
                            text = "GM_COMMAND\n" + this.name + ": " + sayPacket.text + "\nIP: " + this.player.session?.remoteIP,
                            player_id_1 = this.id,
                            player_id_2 = 0L
                        };
                    }
                    // Syntax is "/ban name [seconds] [reason words...]"; with only "/ban" the
                    // command silently does nothing.
                    if (args[0] == "/ban")
                    {
                        if (args.Length < 2)
                            return;
                        PlayerModel player = PlayerModel.GetByName(args[1]);
                        if (player == null)
                        {
                            SendCenterLabel("Cannot find the user.");
                            return;
                        }
                        // `int.Parse` throws `FormatException` on a non-numeric duration, and that
                        // exception leaves `HandleSay`. Without the argument, 0 is passed on to
                        // `BanPlayer`.
                        int banTime = args.Length >= 3 ? int.Parse(args[2]) : 0;
                        string banReason = null;
                        if (args.Length >= 4)
                        {
                            // Words after the third argument are joined back with single spaces
                            // and cut to 30 characters. For example, "/ban bob 60 spamming the
                            // chat" yields the reason "spamming the chat".
                            var reasons = args.Skip(3);
                            banReason = string.Join(" ", reasons);
                            if (banReason.Length > 30)
                                banReason = banReason.Substring(0, 30);
                        }
                        // `BanPlayer` reporting failure gives the same message as an unknown name.
                        if (room.BanPlayer(player.id, banTime, banReason) == true)
                        {
                            SendCenterLabel(string.Format("Banned with {0:n0} seconds.", banTime));
                            return;
                        }
                        SendCenterLabel("Cannot find the user.");
                        return;
                    } 
                    else if(args[0] == "/unban")
                    {
                        if (args.Length < 2)
                            return;
                        // The player is found by name in the global `PlayerModel` table, not among
                        // the room's players, so an offline player can be unbanned.
                        PlayerModel player = PlayerModel.GetByName(args[1]);
                        if (player == null)
                        {
                            SendCenterLabel("Cannot fine the user.");
                            return;
                        }
                        if (room.UnbanPlayer(player.id) == true)
                        {
                            SendCenterLabel("Unbanned.");
                            return;
                        }
                        SendCenterLabel("Cannot fine the user.");
                        return;
                    }
                    else if(args[0] == "/chatban")
                    {
                        if (args.Length < 2)
                            return;
                        PlayerModel player = PlayerModel.GetByName(args[1]);
                        if (player == null)
                        {
                            SendCenterLabel("Cannot find the user.");
                            return;
                        }
                        var playerGameModel = PlayerGameModel.Get(player.id, room.game.id);
                        if (playerGameModel == null)
                        {
                            SendCenterLabel("Cannot find the user.");
                            return;
                        }

                        // With no duration argument the reported duration is 0 seconds.
                        long banTime = 0L;
                        if (args.Length >= 3)
                        {
                            banTime = long.Parse(args[2]);
                            // A negative duration becomes 525600 × 60 = 31,536,000 seconds, which
                            // is 365 days.
                            if (banTime < 0L)
                                banTime = 525600L * 60L;
                        }
                        string banReason = null;
                        if (args.Length >= 4)
                        {
                            var reasons = args.Skip(3);
                            banReason = string.Join(" ", reasons);
                            if (banReason.Length > 30)
                                banReason = banReason.Substring(0, 30);
                        }
                        SendCenterLabel(string.Format("Chat banned with {0:n0} seconds.", banTime));
                        return;
                    }
                    else if (args[0] == "/item")
                    {
                        if (args.Length < 2)
                            return;
                        // The item data ID is checked before any target lookup, so an unknown item
                        // is reported even when the player name is also wrong.
                        if(Utility.GetItem(room.data, int.Parse(args[1])) == null)
                        {
                            SendCenterLabel("Cannot find the item.");
                            return;
                        }
                        RoomPlayer rp = this;
                        if (args.Length >= 4)
                        {
                            // The recipient must be in this room; names are compared
                            // case-insensitively and the first match wins.
                            rp = room.players.FirstOrDefault(x => string.Equals(x.name, args[3], StringComparison.OrdinalIgnoreCase));
                            if(rp == null)
                            {
                                SendCenterLabel("Cannot find the user.");
                                return;
                            }
                        }
                        // Without a count, one item is given. `AddItem` itself respects capacity
                        // and stack limits and may add fewer items or none.
                        if(args.Length >= 3)
                        {
                            rp.AddItem(int.Parse(args[1]), int.Parse(args[2]));
                        } 
                        else
                        {
                            rp.AddItem(int.Parse(args[1]), 1);
                        }
                        // The recipient already gets `AddItem`'s own added-item label, so the
                        // "OK!" confirmation is only needed when the item goes to someone else.
                        if(rp != this)
                        {
                            SendCenterLabel("OK!");
                        }
                    }
                    else if (args[0] == "/gold")
                    {
                        if (args.Length < 2)
                            return;
                        RoomPlayer rp = this;
                        if (args.Length >= 3)
                        {
                            rp = room.players.FirstOrDefault(x => string.Equals(x.name, args[2], StringComparison.OrdinalIgnoreCase));
                            if (rp == null)
                            {
                                SendCenterLabel("Cannot find the user.");
                                return;
                            }
                        }
                        rp.AddGameMoney(long.Parse(args[1]));
                        SendCenterLabel("OK!");
                    }
                    else if (args[0] == "/exp")
                    {
                        if (args.Length < 2)
                            return;
                        RoomPlayer rp = this;
                        if (args.Length >= 3)
                        {
                            rp = room.players.FirstOrDefault(x => string.Equals(x.name, args[2], StringComparison.OrdinalIgnoreCase));
                            if (rp == null)
                            {
                                SendCenterLabel("Cannot find the user.");
                                return;
                            }
                        }
                        rp.AddEXP(long.Parse(args[1]));
                        SendCenterLabel("OK!");
                    }
                    else if (args[0] == "/notice")
                    {
                        if (args.Length < 2)
                            return;
                        // Splitting with a limit of 2 keeps the rest of the text as written, so
                        // spacing inside the notice is preserved. Example: "/notice  hi  all"
                        // gives " hi  all".
                        string message = sayPacket.text.Split(new char[]{' '}, 2)[1];
                        foreach(var p in room.players)
                        {
                            p.SendCenterLabel("Notice: {0}", message);
                        }
                    }
                    else if (args[0] == "/save")
                    {
                        // `room.SaveAll` runs on the calling thread between the two labels, so
                        // chat handling waits until every save is done.
                        SendCenterLabel("Wait for seconds...");
                        room.SaveAll();
                        SendCenterLabel("Save OK!");
                    }
                    else if (args[0] == "/exception")
                    {
                        // Throws a bare exception out of `HandleSay` and leaves handling to its
                        // caller.
                        throw new Exception();
                    }
                    else if (args[0] == "/kill")
                    {
                        // Shuts down only this room; the delay defaults to 120 when no argument is
                        // given.
                        int time = args.Length >= 2 ? int.Parse(args[1]) : 120;
                        room.Shutdown(time);
                    }
                    else if (this.player.model.gm_level >= 1000)
                    {
                        if (args[0] == "/shutdown")
                        {
                            int s = 120;
                            if(args.Length >= 2)
                            {
                                s = int.Parse(args[1]);
                            }
                            // Shuts down the whole world through `WorldManager`, with a default
                            // delay of 120.
                            WorldManager.Get().Shutdown(s);
                        }
                        else if (args[0] == "/saveall")
                        {
                            SendCenterLabel("Wait for seconds...");
                            WorldManager.Get().SaveAll();
                            SendCenterLabel("SaveAll OK!");
                        }
                        else if (args[0] == "/noticeall")
                        {
                            if (args.Length < 2)
                                return;
                            string message = sayPacket.text.Split(new char[] { ' ' }, 2)[1];
                            // Sends the notice to every player held in `WorldManager`'s player
                            // map, not just this room.
                            foreach (var kv in WorldManager.Get().playerMap)
                            {
                                kv.Value.SendCenterLabel("Notice: {0}", message);
                            }
                        }
                    }
                    else if (args[0] == "/reloadscript")
                    {
                        // Tells the room's clients to reload scripts, then restarts the
                        // server-side script manager.
                        Packet p = new Packet();
                        p.type = Packet.Type.ReloadScript;
                        room.SendPacket(p);

                        room.scriptManager.Start();
                    }
                    // Ends every slash command from a privileged sender here, so neither the
                    // command nor an unknown one reaches the chat routing below.
                    return;
                }
            } 

            // The script callback gets the script-side player object, the raw text and the chat
            // target before any rewriting.
            if (room.scriptManager.sayCallback != null)
            {
                try
                {
                    DynValue ret = room.scriptManager.sayCallback.Call(scriptRoomPlayer, sayPacket.text, sayPacket.chatTarget);
                    // Under MoonSharp, nil and false both cast to false. A callback that returns
                    // nothing therefore also drops the message.
                    if (ret.CastToBool() == false)
                        return;
                }
                catch (ScriptRuntimeException sre)
                {
                    // Script errors are broadcast to the room with their decorated message, and
                    // the chat message still goes out afterwards.
                    room.SendSay(0xFFFF0000, "HandleSay => " + sre.DecoratedMessage);
                }
            }

            // Identity fields are overwritten from server state, so whatever the client put in
            // them is discarded.
            sayPacket.playerID = this.id;
            sayPacket.unitID = this.unit.id;
            sayPacket.name = this.player.model.name;
            // Formatting is stripped before the cut, so the 128-character limit applies to the
            // visible text.
            sayPacket.text = Utility.CutString(Utility.UnformatText(sayPacket.text), 128);
            // Messages from the room owner get a separate color; everyone else gets 0xFFFFFFFF.
            if (this.room.game.player_id == this.player.id)
            {
                sayPacket.color = 0xFF00FFFF;
            } 
            else
            {
                sayPacket.color = 0xFFFFFFFF;
            }

            // Map chat reaches only players on the sender's current field; with no field, `?.`
            // sends nothing.
            if(sayPacket.chatTarget == (int)ChatTarget.Map)
            {
                sayPacket.name = "[" + this.player.GetString("ChatTarget_0") + "] " + sayPacket.name;
                this.unit.field?.SendPacket(Packet.Type.Say, sayPacket);
            } 
            else if (sayPacket.chatTarget == (int)ChatTarget.Party)
            {
                // Party chat without a party sends the sender a localized label key and drops the
                // message.
                if(this.unit.party == null)
                {
                    this.SendCenterLabel("System_Party_NotJoined");
                    return;
                }
                sayPacket.name = "[" + this.player.GetString("ChatTarget_6") + "] " + sayPacket.name;
                this.unit.party?.SendPacket(0, Packet.Type.Say, sayPacket);
            }
            else if(sayPacket.chatTarget == (int)ChatTarget.Whisper)
            {
                // Whisper targets are looked up only among this room's players; a target outside
                // the room counts as offline.
                RoomPlayer opponent = this.room.GetPlayerByID(sayPacket.targetID);
                if(opponent == null)
                {
                    // For a target outside the room, the sender still sees their own line when the
                    // player ID exists, followed by the offline notice.
                    PlayerModel playerModel = PlayerModel.Get(sayPacket.targetID);
                    if(playerModel != null)
                    {
                        this.SendSay("[" + player.GetString("ChatTarget_2") + "] " + playerModel.name + " << " + sayPacket.text, 0xFFFFFF00);
                    }
                    this.SendCenterLabel("System_TargetPlayer_Offline");
                    return;
                }
                // The sender sees "<<" before the text and the receiver sees ">>". Each prefix is
                // localized in that viewer's own language.
                this.SendSay("["+ player.GetString("ChatTarget_2") + "] " + opponent.name + " << " + sayPacket.text, 0xFFFFFF00);
                opponent.SendSay("[" + opponent.GetString("ChatTarget_2") + "] " + this.name + " >> " + sayPacket.text, 0xFFFFFF00);
            }
            else if (sayPacket.chatTarget != (int)ChatTarget.Clan && sayPacket.chatTarget != (int)ChatTarget.Team)
            {
                this.room.SendPacket(Packet.Type.Say, sayPacket);
            }
        }

        /// <summary>
        /// Owning world player; identity, session, language strings and packet sending are
        /// delegated to it.
        /// </summary>
        public readonly WorldPlayer player;
        public readonly Room room;
        public readonly ScriptRoomPlayer scriptRoomPlayer;

        /// <summary>
        /// Team index; set in the constructor from the player slot only for MOBA games.
        /// </summary>
        public int team;
        /// <summary>
        /// Player slot in the room; -1 when the constructor is given none.
        /// </summary>
        public int slot;
        public int score;
        public int _oldScore;

        /// <summary>
        /// Reported to clients in `GetTPlayer` next to `endGameState`.
        /// </summary>
        public int endGameScore;

        public readonly PlayerUnit unit;
        public PlayerGameModel playerGameModel;
        public ClanModel clanModel;
        public Party party { get; private set; }
        /// <summary>
        /// Stays NONE until `EndGame` first sets it; later `EndGame` calls are ignored.
        /// </summary>
        public int endGameState { get; private set; }
        /// <summary>
        /// Persisted player record: every inventory, skill, variable and progress change writes
        /// here, and `Save` serializes it.
        /// </summary>
        public network.TOnlinePlayerData data;
        /// <summary>
        /// Set at the end of `Destroy`; after that `Save` skips unless `leavePlayer` is set, and
        /// `CreateEventInterpreter` returns null.
        /// </summary>
        public bool destroyed = false;
        public int eventInterpreterCount
        {
            get
            {
                return _eventInterpreters.Count;
            }
        }
        public int commonEventInterpreterCounter
        {
            get
            {
                return _runningsCommonEvents.Count;
            }
        }
        /// <summary>
        /// True for the room owner, meaning the game's `player_id` matches this player; this is not
        /// the account's `gm_level`.
        /// </summary>
        public bool isGameMaster
        {
            get
            {
                return room.game.player_id == this.player.id;
            }
        }
        public long id
        {
            get
            {
                return player.id;
            }
        }

        public string name
        {
            get
            {
                return player.name;
            }
        }

        /// <summary>
        /// Returns the index of the first team whose `playerSlots` contains the slot. An unmatched
        /// slot falls back to the last team, and with no teams the result is -1. Example: teams
        /// {0,1} and {2,3} with slot 5 give team 1.
        /// </summary>
        public int GetTeamByPlayerSlot(int gameSlot)
        {
            for(int i = 0; i < room.data.teams.Count; i++)
            {
                if (room.data.teams[i].playerSlots.Contains(gameSlot))
                {
                    return i;
                }
            }
            return room.data.teams.Count - 1;
        }
        public Trade trade { get; private set; }
        /// <summary>
        /// Reset to false by `HandleJoinedRoom`. When true, `StartTrade` and `RequestTrade` refuse
        /// this player as a target.
        /// </summary>
        public bool disableTrade = false;
        /// <summary>
        /// Maximum number of inventory entries; the default of `int.MaxValue` means no limit.
        /// `CanAffordItem` and both `AddItem` overloads check it before appending.
        /// </summary>
        public int itemCapacity = int.MaxValue;

        /// <summary>
        /// Order matters here. Data is loaded and normalized first. The team and its tag must be
        /// known before the `PlayerUnit` is built, because the tag is a constructor argument. Spawn
        /// data, buffs, skills and fatigue are then applied on top of the finished unit.
        /// </summary>
        public RoomPlayer(WorldPlayer player, Room room, int slot = -1)
        {
            this.scriptRoomPlayer = new ScriptRoomPlayer(room.scriptManager, this);
            this.player = player;
            this.room = room;

            // Loads this player's row for this game. A new row is saved right away with empty
            // data, so later `Save` calls update an existing record.
            playerGameModel = PlayerGameModel.Get(this.id, room.game.id);
            if (playerGameModel == null)
            {
                playerGameModel = new PlayerGameModel()
                {
                    game_id = this.room.game.id,
                    player_id = this.player.id,
                    data = new byte[0]
                };
                playerGameModel.Save();
            }

            // `CleanData` builds a default record when extraction yields null. For MOBA games it
            // also resets everything except variables and the data store.
            this.data = CleanData(playerGameModel.ExtractData());
            // Level is kept at 1 or more, because the experience tables are read at index level -
            // 1.
            if (this.data.level < 1)
                this.data.level = 1;

            // Experience is raised to the start of the current level. Example: exps
            // [100,200,300,400] at level 3 give a base of 100+200 = 300, so stored exp 250 becomes
            // 300.
            long baseEXP = this.GetBaseEXP();
            if(this.data.exp < baseEXP)
            {
                this.data.exp = baseEXP;
            }

            // 게임 변수가 불러온 데이터들보다 많을 때
            if (this.data.variables.Count < this.room.data.variables.Count)
                Utility.ResizeAndFillNew(this.data.variables, this.room.data.variables.Count);

            // 퀵슬롯을 8개로 제한
            for (int i = this.data.quickSlots.Count; i < 8; i++)
            {
                // Lists shorter than 8 are padded with empty slots, using -1 for both item and
                // skill. Longer lists are left as they are.
                this.data.quickSlots.Add(new network.TQuickSlot() {
                    itemID = -1, skillDataID = -1
                });
            }
            
            // 기존에 착용한 장비들을 발라내고
            List<network.TItem> newEquipSlots = new List<network.TItem>();
            // Ten blank slots are built from scratch, and equipment is copied back into them only
            // when it still fits.
            for (int i = 0; i < 10; i++)
                newEquipSlots.Add(new network.TItem { });

            // 기존에 착용한 장비들의 id를 새롭게 발급합니다.
            foreach (var item in this.data.items)
            {
                // Entries with an id of 0 or less are empty placeholders and keep their id.
                if (item.id <= 0)
                    continue;

                // 발급 이전에 장비 슬롯 빈칸 위치를 체크합니다.
                int equipSlotIndex = this.data.equipSlots.FindIndex(x => x != null && x.id == item.id);
                // The slot lookup above must run before this line, because it matches the old id,
                // which is replaced here. The trade flag is also cleared, so items saved mid-trade
                // load as normal items.
                item.id = WorldManager.GenItemID();
                item.inTrade = false;

                // 능력치를 첨가하는 장비가 빈칸에 있으면 옮깁니다.
                if (equipSlotIndex >= 0
                && IsEquipSlotRight(Utility.GetItem(this.room.data, item.dataID), equipSlotIndex))
                    Utility.SetSafe(newEquipSlots, equipSlotIndex, item);
            }

            // 장비 슬롯을 다시 설정합니다.
            this.data.equipSlots.Clear();
            // Equipment whose item data is missing or whose type does not fit its slot is dropped
            // from the slots but stays in `items`.
            this.data.equipSlots.AddRange(newEquipSlots);

            // Non-MOBA games use tag 1; MOBA games take the tag of the team chosen from the slot
            // argument.
            uint tag = 1;
            if(this.room.data.gameType == (int)SolsavikGameType.MOBA)
            {
                this.team = GetTeamByPlayerSlot(slot);
                var tt = Utility.GetSafe(this.room.data.teams, this.team, null);
                if (tt != null)
                {
                    tag = tt.teamTag;
                }
            }
            this.unit = new PlayerUnit(this, this.data.characterID, PlayerUnit.PlayerUnitType.MAIN, tag);

            // The unit's image comes from the character data when the character ID is valid;
            // otherwise the unit keeps the image it was given at construction.
            var character = Utility.GetSafe(this.room.data.characters, this.data.characterID, null);
            if(character != null)
            {
                this.unit.imageID = character.imageID;
            }

            this.slot = slot;
            if (this.room.data.gameType == (int)SolsavikGameType.MOBA)
            {
                // In MOBA games the slot decides name color and home position. A team with
                // `randomizeStartLocation` then overrides the position with a randomly picked
                // slot's start.
                var gameSlot = Utility.GetSafe(this.room.data.playerSlots, slot, null);
                if (gameSlot != null)
                {
                    this.unit.nameColor = gameSlot.color;
                    this.data.homeMapID = gameSlot.startMapID;
                    this.data.homeMapTileX = gameSlot.startMapTileX;
                    this.data.homeMapTileY = gameSlot.startMapTileY;
                }
                var gameTeam = Utility.GetSafe(this.room.data.teams, this.team, null);
                if (gameTeam != null && gameTeam.randomizeStartLocation)
                {
                    if (this.room.data.playerSlots.Count > 0)
                    {
                        // Any entry of `playerSlots` may be chosen, including one that belongs to
                        // another team.
                        var startLoc = this.room.data.playerSlots[Utility.RandomBetween(0, this.room.data.playerSlots.Count)];
                        if (startLoc != null)
                        {
                            this.data.homeMapID = startLoc.startMapID;
                            this.data.homeMapTileX = startLoc.startMapTileX;
                            this.data.homeMapTileY = startLoc.startMapTileY;
                        }
                    }
                }
            }

            // load buffs
            foreach (var b in this.data.buffs)
            {
                // Saved buffs are re-added silently and given their stored expiry time.
                unit.AddBuff(b.dataID, 0, false, true, null).SetUntilAt(b.untilAt);
            }

            // Job skills are granted without notices, and fatigue is checked without sending,
            // because the client receives full state later.
            this.RefreshSkills();
            this.RefreshClan();
            this.CheckFatigue();

            // Clears the cached rank data for this player ID.
            GameRankModel.ClearCache(this.id);
        }

        public void RefreshClan()
        {
        }

        /// <summary>
        /// Grants every skill of the current job that is missing, and raises existing skills to the
        /// job's `initLevel`. It never lowers a level. One SKILLS update is sent only when
        /// something changed. Called on construction, on level-up and after `SetJob`.
        /// </summary>
        void RefreshSkills()
        {
            var job = Utility.GetSafe(this.room.data.jobs, this.data.job, null);
            if (job == null)
                return;

            int count = 0;
            foreach (var s in job.learnSkills)
            {
                var ns = GetSkill(s.dataID);
                if (ns == null)
                {
                    AddSkill(s.dataID, s.initLevel, false, false);
                    count += 1;
                }
                else
                {
                    if (s.initLevel > ns.level)
                    {
                        AddSkill(s.dataID, s.initLevel, false, false);
                        count += 1;
                    }
                }
            }
            if (count > 0)
            {
                SendRoomPlayerUpdated((int)RoomPlayerUpdated.Flags.SKILLS);
            }
        }

        /// <summary>
        /// Leaves the party first and then clears the reference, so it is safe to call with no
        /// party.
        /// </summary>
        public void LeaveParty()
        {
            this.party?.LeaveParty(this);
            this.party = null;
        }

        /// <summary>
        /// Maps an item type to the equipment slot index it may occupy. Each jewelry type has two
        /// slots, A1/A2 and B1/B2. Any type not listed, as well as missing item data, gives false.
        /// </summary>
        public bool IsEquipSlotRight(network.TGameItem resItem, int equipSlot)
        {
            if (resItem == null)
                return false;

            if (resItem.type == (int)Game.ItemType.WEAPON)
                return equipSlot == (int)Game.EquipmentSlotGroup.WEAPON;
            else if (resItem.type == (int)Game.ItemType.HELMET)
                return equipSlot == (int)Game.EquipmentSlotGroup.HELMET;
            else if (resItem.type == (int)Game.ItemType.BODYARMOR)
                return equipSlot == (int)Game.EquipmentSlotGroup.BODY_ARMOR;
            else if (resItem.type == (int)Game.ItemType.PANTS)
                return equipSlot == (int)Game.EquipmentSlotGroup.PANTS;
            else if (resItem.type == (int)Game.ItemType.SHOES)
                return equipSlot == (int)Game.EquipmentSlotGroup.SHOES;
            else if (resItem.type == (int)Game.ItemType.JEWELRY_A)
                return equipSlot == (int)Game.EquipmentSlotGroup.JEWELRY_A1
                       || equipSlot == (int)Game.EquipmentSlotGroup.JEWELRY_A2;
            else if (resItem.type == (int)Game.ItemType.JEWELRY_B)
                return equipSlot == (int)Game.EquipmentSlotGroup.JEWELRY_B1
                       || equipSlot == (int)Game.EquipmentSlotGroup.JEWELRY_B2;
            else
                return resItem.type == (int)Game.ItemType.GLOVE
                       && equipSlot == (int)Game.EquipmentSlotGroup.GLOVE;
        }

        /// <summary>
        /// Sets the reference only; membership itself is handled by the party.
        /// </summary>
        public void HandleJoinedParty(Party party)
        {
            this.party = party;
        }

        /// <summary>
        /// Cumulative experience needed to reach the next level: the sum of the first `level` table
        /// entries. Example: exps [100,200,300,400] at level 2 give 300. Returns 0 with no job or
        /// at a level of at least the table length.
        /// </summary>
        public long GetMaxEXP()
        {
            network.TGameJob job = Utility.GetJob(this.room.data, this.data.job);
            if (job == null)
            {
                return 0;
            }
            if (this.data.level >= job.exps.Count)
                return 0;
            return job.exps.Select(x => (long) x).Take(this.data.level).Sum();
        }

        /// <summary>
        /// Clears the reference only when it is the same party, so a late notice from an old party
        /// does not clear a newer one.
        /// </summary>
        public void HandleLeftParty(Party party)
        {
            if (this.party == party)
            {
                this.party = null;
            }
        }

        /// <summary>
        /// Cumulative experience at which the current level starts: the sum of the first level - 1
        /// entries. Example: exps [100,200,300,400] at level 2 give 100. Returns 0 at level 0, with
        /// no job, or at the top level.
        /// </summary>
        public long GetBaseEXP()
        {
            network.TGameJob job = Utility.GetJob(this.room.data, this.data.job);
            if (job == null)
            {
                return 0;
            }
            if (this.data.level == 0 || this.data.level >= job.exps.Count)
                return 0;
            return job.exps.Select(x => (long) x).Take(this.data.level - 1).Sum();
        }

        /// <summary>
        /// Experience is stored as a running total, not as progress within a level. A reduction
        /// never goes below the start of the current level, so a level is never lost. A gain may
        /// raise several levels at once.
        /// </summary>
        public void AddEXP(long amount, bool send = true)
        {
            if (amount == 0)
                return;

            // 경험치를 차감할 경우
            if (amount < 0)
            {
                // Example: base 300 with exp 320 and amount -50 leaves 300, not 270.
                this.data.exp = Math.Max(GetBaseEXP(), this.data.exp + amount);

                if (send == true)
                    SendRoomPlayerUpdated((int)RoomPlayerUpdated.Flags.DEFAULT);
            }
            // 경험치를 추가할 경우
            else
            {
                this.data.exp += amount;

                var job = Utility.GetJob(this.room.data, this.data.job);
                if (job == null)
                    return;

                int addLevel = 0;
                // Levelling stops when the level reaches the table length.
                while (this.data.level < job.exps.Count)
                {
                    // A zero entry for the current level also stops levelling, which caps progress
                    // at that level.
                    if (job.exps[Math.Max(0, (this.data.level - 1))] == 0)
                        break;

                    // Example: exps [100,200,300,400], level 1, exp 0, add 350. It passes 100,
                    // reaching level 2, and then 300, reaching level 3. It stops below 600, so
                    // `addLevel` is 2.
                    if (this.data.exp < job.exps.Select(x => (long)x).Take(this.data.level).Sum())
                        break;

                    this.data.level += 1;
                    addLevel += 1;
                }

                // 레벨 업 하였을 때
                if (addLevel > 0)
                {
                    // On level-up, stats are recomputed before HP and MP are refilled, so the new
                    // maxima are used. The player update is sent even when `send` is false, and
                    // the record is saved at once, synchronously.
                    this.unit.RefreshStats();
                    this.unit.hp = this.unit.maxHP;
                    this.unit.mp = this.unit.maxMP;
                    this.unit.SendUnitUpdated();

                    RefreshSkills();
                    this.SendCenterLabel((int)CenterLabel.Type.NOTICE, "System_LevelUp", this.data.level);
                    this.SendRoomPlayerUpdated((int)RoomPlayerUpdated.Flags.DEFAULT);
                    this.Save();
                    room.DispatchEvent(SolsavikEventType.ROOM_UNIT_LEVEL_UP, unit);
                }
                // 레벨 업 하지 않고, 올바르게 처리한 경우
                else
                {
                    if (send == true)
                        SendRoomPlayerUpdated((int)RoomPlayerUpdated.Flags.DEFAULT);
                }
            }
        }

        /// <summary>
        /// Spends fatigue only when the whole amount is available; otherwise nothing changes. A
        /// zero cost always succeeds, even with no fatigue left. Example: fatigue 5 and cost 7 give
        /// false with fatigue still 5.
        /// </summary>
        public bool UseFatigue(long consumefatigue)
        {
            if (consumefatigue == 0)
                return true;

            if (data.fatigue <= 0)
                return false;

            long left = data.fatigue - consumefatigue;
            if (left < 0)
                return false;

            data.fatigue = left;
            SendRoomPlayerUpdated((int)RoomPlayerUpdated.Flags.DEFAULT);
            return true;
        }

        /// <summary>
        /// Removes at most the progress inside the current level. Example: base 300, exp 330,
        /// amount 50 removes only 30. An update is sent even when nothing was removed.
        /// </summary>
        public void RemoveEXP(long amount)
        {
            if (amount <= 0)
                return;

            long maxAmount = Math.Max(0, this.data.exp - this.GetBaseEXP());
            this.data.exp -= Math.Min(maxAmount, amount);
            this.SendRoomPlayerUpdated((int)RoomPlayerUpdated.Flags.DEFAULT);
        }

        /// <summary>
        /// The first pass fills the first empty slot that fits the item type. When every fitting
        /// slot is taken, a second, forced call replaces the first fitting slot. For jewelry that
        /// means slot A1 or B1, and the replaced item stays in the inventory.
        /// </summary>
        public void EquipItem(long itemID, bool forced = false)
        {
            network.TItem item = GetItem(itemID);
            if (item == null)
                return;

            network.TGameItem resItem = Utility.GetItem(this.room.data, item.dataID);
            if (resItem == null)
                return;

            // An item already worn is not equipped a second time into another fitting slot.
            if (IsEquippedItem(itemID) == true)
                return;

            for (int i = 0; i < this.data.equipSlots.Count; i++)
            {
                if (!IsEquipSlotRight(resItem, i))
                    continue;

                if (forced == true
                 || data.equipSlots[i] == null
                 || data.equipSlots[i].id <= 0)
                {
                    // An unequip event is sent only when a real item is being replaced, not an
                    // empty placeholder.
                    if (data.equipSlots[i] != null && data.equipSlots[i].id > 0)
                    {
                        unit.DispatchEvent(SolsavikEventType.UNIT_UNEQUIP_ITEM, data.equipSlots[i]);
                    }
                    this.data.equipSlots[i] = item;
                    unit.RefreshStats();
                    unit.SendUnitUpdated((uint) UnitUpdated.Flags.STATS);
                    unit.DispatchEvent(SolsavikEventType.UNIT_USE_ITEM, item);
                    return;
                }
            }

            // The forced retry runs only once, because it is called with `forced` true. When no
            // slot fits the item type at all, that retry also ends without change.
            if (forced == false)
                this.EquipItem(itemID, true);
        }

        /// <summary>
        /// Returns whether the item was worn. The slot gets an empty `TItem` rather than null, so
        /// the slot count and the 0-id placeholder convention stay intact.
        /// </summary>
        public bool UnequipItem(long itemID)
        {
            for (int i = 0; i < data.equipSlots.Count; i++)
            {
                if (null == data.equipSlots[i])
                {
                    continue;
                }
                var item = data.equipSlots[i];

                if (item != null && item.id == itemID)
                {
                    data.equipSlots[i] = new network.TItem();
                    unit.RefreshStats();
                    unit.SendUnitUpdated((uint) UnitUpdated.Flags.STATS);
                    unit.DispatchEvent(SolsavikEventType.UNIT_UNEQUIP_ITEM, item);
                    return true;
                }
            }
            return false;
        }

        public void HandleJoinedRoom(bool firstJoined)
        {
            disableTrade = false;

            // Events with the PlayerJoined start condition fire only on the first join, not on
            // later re-joins.
            if(firstJoined == true)
            {
                StartGlobalEventByStartCondition(SolsavikGlobalEventStartCondition.PlayerJoined);
            }
        }

        /// <summary>
        /// Normalizes loaded or to-be-saved data. Null becomes a fresh level-1 record with the
        /// room's default character. For MOBA games a new record keeps only variables and the data
        /// store, so items, skills, level and experience reset. Any other data is returned as the
        /// same instance.
        /// </summary>
        network.TOnlinePlayerData CleanData(network.TOnlinePlayerData srcData)
        {
            if (srcData == null)
            {
                srcData = new network.TOnlinePlayerData
                {
                    level = 1,
                    characterID = this.room.data.defaultCharacterID
                };
                return srcData;
            }

            if (this.room.data.gameType == (int)SolsavikGameType.MOBA)
            {
                network.TOnlinePlayerData result = new network.TOnlinePlayerData();
                result.variables.AddRange(srcData.variables);
                result.dataStore.AddRange(srcData.dataStore);
                result.characterID = this.room.data.defaultCharacterID;
                result.level = 1;
                return result;
            }
            return srcData;
        }

        /// <summary>
        /// Copies live HP, MP and buffs from the unit into `data` and serializes the record into
        /// the game row. Because `CleanData` runs here too, a MOBA save keeps only variables and
        /// the data store. `lock(this)` is the same lock taken by the storage and trade methods.
        /// </summary>
        public void Save(bool leavePlayer = false)
        {
            // After `Destroy`, only a call passing `leavePlayer` still writes.
            if (destroyed == true && !leavePlayer)
                return;

            lock (this)
            {
                data.hp = unit.hp;
                data.mp = unit.mp;

                data.buffs.Clear();
                foreach (var ub in unit.buffs)
                {
                    data.buffs.Add(ub.GetTBuff());
                }

                network.TOnlinePlayerData d = CleanData(data);
                // `GetBuffer` returns the stream's whole internal array, which can be longer than
                // the data written. That is why `ms.Length` is passed so only the serialized bytes
                // are compressed.
                using (MemoryStream ms = WorldServer.PopBuffer())
                {
                    Serializer.Serialize(ms, d);
                    this.playerGameModel.data = Utility.Compress(ms.GetBuffer(), (int)ms.Length, CompressionLevel.BestCompression);
                    // Level and job are also stored as separate columns of the row.
                    this.playerGameModel.level = d.level;
                    this.playerGameModel.job = d.job;
                    this.playerGameModel.Save();
                }
                PlayerModel.MarkUpdatedAt(this.id);
            }
        }

        /// <summary>
        /// Returns null for an index outside the slot list and for an empty placeholder slot.
        /// </summary>
        public network.TItem GetEquipItem(int equipSlot)
        {
            var item = Utility.GetSafe(data.equipSlots, equipSlot, null);
            if (item != null && item.id > 0)
            {
                return item;
            }
            return null;
        }

        /// <summary>
        /// Returns -1 for an unknown index, which cannot be told apart from a stored value of -1.
        /// </summary>
        public long GetVar(int id)
        {
            if (id >= 0 && id < data.variables.Count)
            {
                return data.variables[id].value;
            }
            return -1;
        }

        /// <summary>
        /// Setting a variable can start or stop Automatic common events keyed to it, and those
        /// events may set variables again. `EnsureSufficientExecutionStack` throws
        /// `InsufficientExecutionStackException` before such a chain overflows the stack.
        /// </summary>
        public bool SetVar(int id, long value)
        {
            RuntimeHelpers.EnsureSufficientExecutionStack();
            if (id >= 0 && id < data.variables.Count)
            {
                this.data.variables[id].value = value;
                // Any nonzero write starts the matching Automatic events again; `StartGlobalEvent`
                // does not start a second copy while one is still running. A zero write stops
                // them.
                if(value != 0)
                {
                    StartGlobalEventByStartCondition(SolsavikGlobalEventStartCondition.Automatic, id);
                } 
                else if(value == 0)
                {
                    StopGlobalEventByStartCondition(SolsavikGlobalEventStartCondition.Automatic, id);
                }
                return true;
            }
            return false;
        }

        /// <summary>
        /// Strings are limited to 65535 characters, and the store grows on demand up to 1024
        /// entries. The check `id + 1 &gt;= 1024` rejects ids from 1023 up, so 1022 is the largest
        /// id that can grow the store. Null values are allowed.
        /// </summary>
        public bool SetStringVar(int id, string value)
        {
            if (value != null && value.Length > 65535)
                return false;
            if (id >= data.dataStore.Count)
            {
                if (id + 1 >= 1024)
                    return false;
                Utility.ResizeAndFillNew(data.dataStore, id + 1);
            }
            Utility.SetSafe(data.dataStore, id, new network.TOnlinePlayerDataStore { value = value });
            return true;
        }

        /// <summary>
        /// Returns null for an unknown index or a slot holding no string.
        /// </summary>
        public string GetStringVar(int id)
        {
            return Utility.GetSafe(data.dataStore, id, null)?.value;
        }

        /// <summary>
        /// Calls `StartGlobalEvent` for common events whose start condition matches. With
        /// `conditionSwitchID` given, only events whose first condition switch equals it match; -1
        /// turns that filter off.
        /// </summary>
        public void StartGlobalEventByStartCondition(SolsavikGlobalEventStartCondition condition, int conditionSwitchID = -1)
        {
            int commonID = 0;
            foreach (var commonEvent in room.data.commonEvents)
            {
                if (commonEvent.startCondition == (int)condition)
                {
                    if (conditionSwitchID >= 0)
                    {
                        if (commonEvent.conditionSwitch1ID != conditionSwitchID)
                            continue;
                    }
                    StartGlobalEvent(commonID);
                }
                commonID++;
            }
        }

        /// <summary>
        /// Stops common events using the same matching as `StartGlobalEventByStartCondition`. It is
        /// used when a variable is set back to 0.
        /// </summary>
        public void StopGlobalEventByStartCondition(SolsavikGlobalEventStartCondition condition, int conditionSwitchID = -1)
        {
            int commonID = 0;
            foreach (var commonEvent in room.data.commonEvents)
            {
                if (commonEvent.startCondition == (int)condition)
                {
                    if (conditionSwitchID >= 0)
                    {
                        if (commonEvent.conditionSwitch1ID != conditionSwitchID)
                            continue;
                    }
                    StopGlobalEvent(commonID);
                }
                commonID++;
            }
        }

        /// <summary>
        /// Inserts or updates the cooldown entry for this skill. The lock on the list pairs with
        /// the copy made in `GetTPlayer`. Casting to `uint` drops the fractional part of the time.
        /// </summary>
        public void MarkUseSkill(int dataSkillID, double cooltimeUntilAt)
        {
            lock (this.data.skillCoolTimes)
            {
                var coolTime = this.data.skillCoolTimes.Find(x => x.dataID == dataSkillID);
                if (coolTime == null)
                {
                    coolTime = new network.TPlayerCoolTime
                    {
                        dataID = dataSkillID
                    };
                    this.data.skillCoolTimes.Add(coolTime);
                }
                coolTime.untilAt = (uint)cooltimeUntilAt;
            }
        }

        /// <summary>
        /// Same as `MarkUseSkill`, but for item cooldowns, and it uses the item cooldown list's own
        /// lock.
        /// </summary>
        public void MarkUseItem(int dataItemID, double cooltimeUntilAt)
        {
            lock (this.data.itemCoolTimes)
            {
                var coolTime = this.data.itemCoolTimes.Find(x => x.dataID == dataItemID);
                if (coolTime == null)
                {
                    coolTime = new network.TPlayerCoolTime
                    {
                        dataID = dataItemID
                    };
                    this.data.itemCoolTimes.Add(coolTime);
                }
                coolTime.untilAt = (uint)cooltimeUntilAt;
            }
        }

        /// <summary>
        /// Switching to the current job does nothing, and an out-of-range job only logs to the
        /// console. By default all of the old job's skills are removed, and `RefreshSkills` then
        /// grants the new job's skills at `initLevel`. With `keepSkill`, skills shared with the new
        /// job keep their learned level and only the other old-job skills are removed.
        /// </summary>
        public void SetJob(int job, bool keepSkill = false, bool keepEquipSlot = false)
        {
            if (this.data.job == job)
                return;

            if (job >= this.room.data.jobs.Count || job < 0)
            {
                Console.WriteLine("JobID OverFlow!");
                return;
            }

            var lastJob = Utility.GetSafe(this.room.data.jobs, this.data.job, null);
            if (lastJob != null)
            {
                if (!keepSkill)
                {
                    // 이전 직업 스킬 제거
                    foreach (var s in lastJob.learnSkills)
                        this.RemoveSkill(s.dataID, false);
                }
                else
                {
                    // 이전 직업의 스킬을 유지하되, 겹치는 스킬은 제거
                    var newJob = Utility.GetSafe(this.room.data.jobs, job, null);
                    foreach(var tskill in lastJob.learnSkills)
                    {
                        if (newJob.learnSkills.FirstOrDefault(x => x.dataID == tskill.dataID) == null)
                            this.RemoveSkill(tskill.dataID, false);
                    }
                }
            }

            this.data.job = job;

            // 새 직업 스킬 추가
            RefreshSkills();
            
            // 장착 해제
            for (int i = 0; i < this.data.equipSlots.Count; i++)
            {
                // With `keepEquipSlot`, items the new job may use stay worn. Otherwise every slot
                // is emptied. No unequip events fire here, unlike in `UnequipItem`.
                if(keepEquipSlot == true)
                {
                    if (!Utility.JobCheck(Utility.GetItem(this.room.data, this.data.equipSlots[i].dataID), this.data.job))
                        this.data.equipSlots[i] = new network.TItem();
                }
                else
                {
                    this.data.equipSlots[i] = new network.TItem();
                }
            }

            // Skill changes are sent before stats are recomputed from the new equipment and
            // broadcast.
            this.SendRoomPlayerUpdated((int)RoomPlayerUpdated.Flags.SKILLS);
            this.unit.RefreshStats();
            this.unit.SendUnitUpdated((uint) UnitUpdated.Flags.STATS);
        }
        #region PACKET
        /// <summary>
        /// These overloads forward to the owning world player's connection.
        /// </summary>
        public void SendPacket(Packet p)
        {
            this.player.SendPacket(p);
        }
        public void SendPacket(PacketExtensible p)
        {
            this.player.SendPacket(p);
        }
        public void SendPacket(Packet.Type type, IExtensible ex)
        {
            this.player.SendPacket(new PacketExtensible(0, type, ex));
        }
        public void SendPacket(byte[] bytes)
        {
            this.player.SendPacket(bytes);
        }
        #endregion

        /// <summary>
        /// Seconds since the last auto-save; `Update` saves when it reaches 60.
        /// </summary>
        private float _autoSaveTimer = 0;

        /// <summary>
        /// Schedules the next auto-save `t` seconds from now. Example: `t` = 5 sets the timer to
        /// 55, so the save fires after five more seconds of `Update` calls.
        /// </summary>
        public void SetAutoSaveTimer(float t)
        {
            this._autoSaveTimer = 60 - t;
        }

        /// <summary>
        /// `dt` is in seconds. The save runs on the thread pool so the room tick does not wait for
        /// the database; it serializes with other writers through `Save`'s `lock(this)`.
        /// </summary>
        internal void Update(float dt)
        {
            _autoSaveTimer += dt;
            if (_autoSaveTimer >= 60)
            {
                _autoSaveTimer = 0;

                Task.Run(() => { this.Save(); });
            }

            _checkFatigueTimer += dt;
            if (_checkFatigueTimer >= 1f)
            {
                _checkFatigueTimer = 0f;
                // Sends an update when the daily fatigue refill happens while the player is in the
                // room.
                CheckFatigue(send: true);
            }
        }

        float _checkFatigueTimer = 0;
        /// <summary>
        /// An exception from one interpreter is logged as a warning and skips the remaining
        /// interpreters for this tick only.
        /// </summary>
        internal void UpdateInterpreters(float dt)
        {
            try
            {
                if (this._eventInterpreters.Count <= 0 || this._eventInterpreters.Count <= 0) 
                    return;
                foreach (var ei in this._eventInterpreters)
                {
                    ei?.Update(dt);
                }
            }
            catch (Exception ex) 
            {
                logger.Warn("RoomPlayer.Update:Interpreters", ex);
            }
        }

        #region PACKET_HELPER

        public void SendPacket(ulong id, Packet.Type type, IExtensible ex)
        {
            this.player.SendPacket(id, type, ex);
        }

        /// <summary>
        /// Builds the client view of this player. The base comes from the world player, and the
        /// flag bits add inventory, initial game data and cooldowns. `score` clamps game money to
        /// `int.MaxValue`. Experience fields are relative to the current level. The room owner is
        /// reported with `gmLevel` 1000.
        /// </summary>
        public network.TPlayer GetTPlayer(uint flags = 0)
        {
            network.TPlayer p = this.player.GetTPlayer(flags);

            // Example: exps [100,200,300,400], level 2, exp 150 give `exp` 150 - 100 = 50 and
            // `maxEXP` 300 - 100 = 200.
            p.game = new network.TPlayerGame()
            {
                level = this.data.level,
                score = (int)Math.Min(int.MaxValue, this.data.gameMoney),
                scoreboardValue = this.score,
                endGameState = this.endGameState,
                endGameScore = this.endGameScore,
                team = this.team,
                job = this.data.job,
                gameMoney = this.data.gameMoney,
                exp = this.data.exp - this.GetBaseEXP(),
                maxEXP = this.GetMaxEXP() - this.GetBaseEXP(),
                fatigue = this.data.fatigue,
                maxFatigue = this.room.data.maxFatigue,
                isFatigue = this.room.data.isFatigue,
                gmLevel = this.room.game.player_id == this.id ? 1000 : 0
            };

            if ((flags & (uint)TPlayer.Flags.GAME_BAG) != 0)
            {
                p.gameBag = new network.TPlayerGameBag();
                p.gameBag.items.AddRange(this.data.items);
            }
            if ((flags & (uint)TPlayer.Flags.GAME_INIT) != 0)
            {
                p.gameInit = new network.TPlayerGameInit();
                p.gameInit.variables.AddRange(this.data.variables);
                p.gameInit.skills.AddRange(this.data.skills);
                p.gameInit.quickSlots.AddRange(this.data.quickSlots);
                p.gameInit.collection.AddRange(this.data.collections);
            }
            if ((flags & (uint) TPlayer.Flags.GAME_COOLTIMES) != 0)
            {
                p.coolTimes = new network.TPlayerCoolTimes();

                // The cooldown lists are copied under the same locks that `MarkUseSkill` and
                // `MarkUseItem` take.
                lock (this.data.skillCoolTimes)
                {
                    p.coolTimes.skills.AddRange(this.data.skillCoolTimes);
                }
                lock (this.data.itemCoolTimes)
                {
                    p.coolTimes.items.AddRange(this.data.itemCoolTimes);
                }
            }

            return p;
        }
        #endregion

        /// <summary>
        /// Each packet goes to the unit first, then to an active trade, then to every running
        /// common event interpreter, and finally to the quick-slot handling here.
        /// </summary>
        public void HandlePacket(Packet p)
        {
            unit.HandlePacket(p);
            trade?.HandlePacket(this, p);

            foreach (var ei in this._runningsCommonEvents)
            {
                ei.Value.HandlePacket(p);
            }
            switch (p.type)
            {
                case Packet.Type.SetQuickSlot:
                    {
                        SetQuickSlot sqs = Utility.Get<SetQuickSlot>(p);
                        if (sqs.quickSlot != null)
                        {
                            // A quick slot sent as null is cleared to the -1/-1 empty marker
                            // instead of being stored as null.
                            Utility.SetSafe(this.data.quickSlots, sqs.index, sqs.quickSlot);
                        }
                        else
                        {
                            Utility.SetSafe(this.data.quickSlots, sqs.index, new network.TQuickSlot()
                            {
                                itemID = -1,
                                skillDataID = -1,
                            });
                        }
                        break;
                    }
            }
        }

        /// <summary>
        /// Saves before setting `destroyed`, because `Save` skips once that flag is set.
        /// Interpreters are destroyed before their collections are cleared.
        /// </summary>
        public void Destroy()
        {
            this.Save();
            this.LeaveParty();
            this.unit?.Destroy();

            foreach (var ei in this._eventInterpreters) { ei.Destroy(); }
            this._eventInterpreters.Clear();
            foreach (var ei in this._runningsCommonEvents) { ei.Value.Destroy(); }
            this._runningsCommonEvents.Clear();

            this.destroyed = true;
        }

        #region COMMUNICATION
        /// <summary>
        /// Sends a chat line to this player only. The default color is 0xFFFFFFFF.
        /// </summary>
        public void SendSay(string text, uint color = 0xFFFFFFFF)
        {
            this.SendPacket(0, Packet.Type.Say, new Say()
            {
                text = text,
                color = color,
            });
        }
        #endregion
        #region PLAYER_GAME_DATA_ACTION
        /// <summary>
        /// Adds without a cap or floor, so a negative amount lowers money and can take it below
        /// zero.
        /// </summary>
        public void AddGameMoney(long amount, bool send = true)
        {
            if (amount == 0)
                return;

            this.data.gameMoney += amount;
            if (send == true)
                this.SendRoomPlayerUpdated((int)RoomPlayerUpdated.Flags.DEFAULT);
        }

        /// <summary>
        /// In atomic mode an unaffordable amount fails and nothing changes. Non-atomic mode takes
        /// whatever is there. Example: 50 money and a cost of 80 give false in atomic mode;
        /// non-atomic mode sets money to 0 and returns true.
        /// </summary>
        public bool UseGameMoney(long amount, bool atomic = true, bool send = true)
        {
            if (amount > this.data.gameMoney)
            {
                if (atomic == false)
                {
                    this.data.gameMoney = 0;
                    return true;
                }
                else
                {
                    return false;
                }
            }

            this.data.gameMoney -= amount;
            if (send == true)
                this.SendRoomPlayerUpdated((int)RoomPlayerUpdated.Flags.DEFAULT);

            return true;
        }
        #endregion
        #region PLAYER_ITEM_METHODS

        /// <summary>
        /// Checks whether `count` fits into existing stacks of the same item. If not, it requires
        /// room for at least one more inventory entry. Example: maxCount 10 with stacks of 7 and 9
        /// absorbs 3 + 1 = 4, so a count of 4 passes, while a count of 6 needs a new entry.
        /// </summary>
        public bool CanAffordItem(int itemDataID, int count)
        {
            if (count < 0)
            {
                return false;
            }

            for (int i = 0; i < data.items.Count; i++)
            {
                var item = data.items[i];
                if (item.id > 0 && item.dataID == itemDataID)
                {
                    var tgameItem = Utility.GetItem(room.data, itemDataID);
                    if (tgameItem != null)
                    {
                        int space = tgameItem.maxCount - item.count;
                        if (count > space)
                        {
                            count -= space;
                        } else
                        {
                            count = 0;
                        }
                        if (count <= 0)
                        {
                            return true;
                        }
                    }
                }
            }

            // A full inventory also shows the player a localized "item full" label.
            if(data.items.Count >= itemCapacity)
            {
                this.SendCenterLabel(GetString("Alert_ItemFull"));
                return false;
            }

            return true;
        }

        /// <summary>
        /// Merges a ready-made item into stacks of the same kind, or puts it into the first empty
        /// placeholder. The merge changes `src.count` to what is left. `total` keeps the original
        /// count for the notice. Capacity is checked only when a new entry must be added.
        /// </summary>
        public bool AddItem(network.TItem src, bool send = true, bool notify = true)
        {
            bool done = false;
            var ti = Utility.GetItem(room.data, src.dataID);

            int total = src.count;
            for (int i = 0; i < data.items.Count; i++)
            {
                var item = data.items[i];
                if (item.id > 0 && Utility.IsSameKindOfItem(src, item))
                {
                    if(ti.maxCount <= item.count)
                    {
                        continue;
                    }
                    int space = Math.Min(src.count, ti.maxCount - item.count);
                    item.count += space;
                    src.count -= space;
                    if (src.count <= 0)
                    {
                        done = true;
                        break;
                    }
                }
                else if (item.id == 0)
                {
                    // The placeholder receives `src` with whatever count is left after earlier
                    // merges.
                    done = true;
                    data.items[i] = src;
                    break;
                }
            }

            if (!done)
            {
                if (data.items.Count >= itemCapacity)
                {
                    return false;
                }
                data.items.Add(src);
            }

            room.DisPatchEvent(SolsavikEventType.ITEM_ADD, unit, src);

            if (send == true)
            {
                this.SendRoomPlayerUpdated((int)RoomPlayerUpdated.Flags.ITEMS);
            }

            if (notify == true)
            {   
                this.SendCenterLabel((int)CenterLabel.Type.INFO, "System_AddedItem", ti.name, total);
            }
            return true;
        }

        /// <summary>
        /// Fills existing stacks up to the item's `maxCount`, then creates new stacks until the
        /// count is used up or capacity is reached. Returns true when anything was added, even
        /// partly. Example: maxCount 10, a stack of 8, add 25: the stack becomes 10 and new stacks
        /// of 10, 10 and 3 follow.
        /// </summary>
        public bool AddItem(int itemDataID, int count, bool send = true, bool notify = true)
        {
            var tir = Utility.GetSafe(room.data.items, itemDataID, null);
            if (tir == null || count < 0)
                return false;
            network.TItem ti = null;

            if (CanAffordItem(itemDataID, count) == false)
            {
                return false;    
            }
            int total = count;
            for (int i = 0; i < data.items.Count; i++)
            {
                ti = data.items[i];
                if (ti.id > 0 && ti.dataID == itemDataID)
                {
                    int sub = Math.Max(0, tir.maxCount - ti.count);
                    if (count > sub)
                    {
                        count -= sub;
                        ti.count = tir.maxCount;
                    }
                    else
                    {
                        ti.count += count;
                        count = 0;
                    }
                    if (count <= 0)
                        break;
                }
            }
            // A `maxCount` of 0 makes no new stacks, so only existing stacks can take items.
            while (count > 0 && tir.maxCount > 0)
            {
                if (data.items.Count >= itemCapacity)
                    break;
                if (count > tir.maxCount)
                {
                    ti = WorldManager.CreateItem(itemDataID, tir.maxCount);
                    data.items.Add(ti);
                    count -= tir.maxCount;
                }
                else
                {
                    ti = WorldManager.CreateItem(itemDataID, count);
                    data.items.Add(ti);
                    count = 0;
                }
            }

            // The event carries the last stack touched, and the notice reports the amount actually
            // added, `total - count`. A count of 0 adds nothing and returns false.
            if (total != count)
            {
                room.DisPatchEvent(SolsavikEventType.ITEM_ADD, unit, ti);

                if (send == true)
                {
                    this.SendRoomPlayerUpdated((int)RoomPlayerUpdated.Flags.ITEMS);
                }
                if (notify == true)
                {
                    this.SendCenterLabel((int)CenterLabel.Type.INFO, "System_AddedItem", tir.name, (total - count));
                }
                return true;
            }
            return false;
        }

        /// <summary>
        /// Removes `count` from the entry with this unique item id. With `equippedItemExclude`, an
        /// item that is worn is refused.
        /// </summary>
        public bool RemoveItem(long itemID, int count, bool notify = true, bool atomic = true, bool equippedItemExclude = false)
        {
            if (count < 0)
                return false;

            if(IsEquippedItem(itemID))
            {
                if(equippedItemExclude == true)
                {
                    return false;
                }
            }

            for (int i = 0; i < data.items.Count; i++)
            {
                var item = data.items[i];
                if (item.id == itemID)
                {
                    if (count > item.count)
                    {
                        // In atomic mode, asking for more than the stack holds fails with nothing
                        // changed.
                        if (atomic == true)
                            return false;

                        if (item.count <= 0)
                        {
                            this.UnequipItem(itemID);
                            data.items.RemoveAt(i);
                        }

                        SendRoomPlayerUpdated((int)RoomPlayerUpdated.Flags.ITEMS);
                        return false;
                    }

                    // A stack that reaches zero is first taken out of any equipment slot, so no
                    // slot keeps pointing at a removed item.
                    item.count -= count;
                    if (item.count <= 0)
                    {
                        this.UnequipItem(itemID);
                        data.items.RemoveAt(i);
                    }

                    var trItem = Utility.GetSafe(room.data.items, item.dataID, null);
                    if (trItem != null)
                    {
                        if(notify == true)
                        {
                            // Quest and book items use the WARNING label style; other item types
                            // use the default style.
                            if (trItem.type == (int)network.TGameItem.Type.QUEST || trItem.type == (int)network.TGameItem.Type.BOOK)
                            {
                                this.SendCenterLabel((int)CenterLabel.Type.WARNING, "System_UsedItem", trItem.name, count);
                            }
                            else
                            {
                                this.SendCenterLabel("System_UsedItem", trItem.name, count);
                            }
                        }
                    }

                    room.DisPatchEvent(SolsavikEventType.ITEM_REMOVE, unit, item);
                    SendRoomPlayerUpdated((int)RoomPlayerUpdated.Flags.ITEMS);
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Removes by item data ID across every stack of that item, in inventory order. Atomic mode
        /// fails first when the total count is too low. The default here is non-atomic, unlike
        /// `RemoveItem`.
        /// </summary>
        public bool RemoveItemByDataID(int itemDataID, int count, bool atomic = false, bool notify = true, bool equippedItemExclude = false)
        {
            var trItem = Utility.GetSafe(room.data.items, itemDataID, null);
            if (trItem == null)
                return false;

            if(atomic == true)
            {
                if(CountItem(itemDataID) < count)
                {
                    return false;
                }
            }
            int rcount = count;
            // The index advances only when no entry was removed, because `RemoveAt` shifts the
            // next entry into place.
            for (int i = 0; i < data.items.Count;)
            {
                var item = data.items[i];
                // Worn stacks are skipped only when `equippedItemExclude` is true; otherwise they
                // may be consumed and then unequipped.
                if (this.IsEquippedItem(item.id) && equippedItemExclude != false)
                {
                    ++i;
                    continue;
                }
                if (item.dataID == itemDataID)
                {
                    if (count >= item.count)
                    {
                        count -= item.count;
                        item.count = 0;
                    }
                    else
                    {
                        item.count -= count;
                        count = 0;
                    }

                    // A stack that still holds items means the request is satisfied. Example:
                    // stacks of 3 and 5 with 4 requested: the first stack empties and is removed,
                    // and the second drops to 4.
                    if (item.count > 0)
                        break;

                    this.UnequipItem(item.id);
                    data.items.RemoveAt(i);
                }
                else
                {
                    ++i;
                }
            }
            // `rcount - count` is the amount actually removed. When nothing was removed the method
            // returns false without notice or update.
            if(rcount > count)
            {
                if (notify == true)
                {
                    if (trItem.type == (int)network.TGameItem.Type.QUEST || trItem.type == (int)network.TGameItem.Type.BOOK)
                    {
                        this.SendCenterLabel((int)CenterLabel.Type.WARNING, "System_UsedItem", trItem.name, (rcount - count));
                    }
                    else
                    {
                        this.SendCenterLabel("System_UsedItem", trItem.name, (rcount - count));
                    }
                }
            } 
            else
            {
                return false;
            }
            SendRoomPlayerUpdated((int)RoomPlayerUpdated.Flags.ITEMS);
            return true;
        }

        #endregion
        #region PLAYER_SKILL_METHODS
        /// <summary>
        /// Adds the skill or sets its level, which may lower it. A skill that is on no quick slot
        /// is placed in the first slot with neither an item nor a skill. Unknown skill IDs are
        /// ignored.
        /// </summary>
        public void AddSkill(int skillID, int level, bool send = true, bool notify = true)
        {
            var skill = Utility.GetSafe(this.room.data.skills, skillID, null);
            if (skill == null)
                return;

            var tSkill = this.data.skills.Find(x => x.dataID == skillID);
            if (tSkill == null)
                this.data.skills.Add(new network.TSkill
                {
                    dataID = skillID,
                    level = level,
                });
            else
                tSkill.level = level;

            if (this.data.quickSlots.Exists(x => x.skillDataID == skillID) == false)
            {
                for (int i = 0; i < this.data.quickSlots.Count; i++)
                {
                    if (this.room.data.dpadType == (int)SolsavikDpadType.CIRCULAR_MODEL)
                    {
                        // In C#, `continue` inside a `switch` continues the enclosing `for`, so
                        // slots 1 and 5 are never auto-filled on the circular pad.
                        switch(i)
                        {
                            case 1:
                                continue;
                            case 5:
                                continue;
                        }
                    }
                    if (this.data.quickSlots[i].itemID < 0 && this.data.quickSlots[i].skillDataID < 0)
                    {
                        this.data.quickSlots[i].skillDataID = skillID;
                        break;
                    }
                }
            }

            if(send == true)
                this.SendRoomPlayerUpdated((int)RoomPlayerUpdated.Flags.SKILLS);

            if (notify == true)
                this.SendCenterLabel("System_LearnedSkill", skill.name, level);
        }

        /// <summary>
        /// Removes the skill and clears it from every quick slot, leaving item assignments
        /// untouched. A skill ID with no skill data is ignored.
        /// </summary>
        public void RemoveSkill(int skillID, bool send = true)
        {
            var skill = Utility.GetSafe(this.room.data.skills, skillID, null);
            if (skill == null)
                return;

            this.data.skills.RemoveAll(x => x.dataID == skillID);
            for(int i = 0; i < this.data.quickSlots.Count; i++)
            {
                if(this.data.quickSlots[i].skillDataID == skillID)
                {
                    this.data.quickSlots[i].skillDataID = -1;
                }
            }
            if (send == true)
                this.SendRoomPlayerUpdated((int)RoomPlayerUpdated.Flags.SKILLS);
        }

        /// <summary>
        /// Clears every learned skill and every quick-slot skill reference; item assignments stay.
        /// </summary>
        public void RemoveAllSkills(bool send = true)
        {
            this.data.skills.Clear();
            for (int i = 0; i < this.data.quickSlots.Count; i++)
            {
                var qs = this.data.quickSlots[i];
                if (qs.skillDataID >= 0)
                {
                    qs.skillDataID = -1;
                }
            }
            if (send == true)
                this.SendRoomPlayerUpdated((int)RoomPlayerUpdated.Flags.SKILLS);
        }
        #endregion
        #region PLAYER_SENDER
        /// <summary>
        /// Broadcasts this player's default fields to everyone in the room. `SendRoomPlayerUpdated`
        /// below sends only to this player, with sections chosen by the flags.
        /// </summary>
        public void SendRoomPlayerUpdatedToRoom()
        {
            var effect = new RoomPlayerUpdated
            {
                player = GetTPlayer((int)TPlayer.Flags.DEFAULT),
            };
            this.room.SendPacket(Packet.Type.RoomPlayerUpdated, effect);
        }
        public void SendRoomPlayerUpdated(uint flags = 0)
        {
            this.SendPacket(0, Packet.Type.RoomPlayerUpdated, new RoomPlayerUpdated
            {
                player = GetTPlayer(flags),
            });
        }
        #endregion
        #region PLAYER_GAME_DATA_GETTER
        /// <summary>
        /// The `id &gt; 0` test keeps empty placeholders from matching, so an item id of 0 is never
        /// reported as worn.
        /// </summary>
        public bool IsEquippedItem(long itemID)
        {
            return data.equipSlots.Exists(x => x != null && x.id > 0 && x.id == itemID);
        }

        public bool IsEquippedItemByDataID(int itemDataID)
        {
            return data.equipSlots.Exists(x => x != null && x.id > 0 && x.dataID == itemDataID);
        }

        /// <summary>
        /// Sums every entry with this data ID, including worn stacks.
        /// </summary>
        public int CountItem(int dataID)
        {
            return data.items.Where(x => x.dataID == dataID).Sum(x => x.count);
        }

        /// <summary>
        /// With `isDataIDType`, the argument is compared with `dataID` and the first matching stack
        /// is returned; otherwise it is compared with the unique id.
        /// </summary>
        public network.TItem GetItem(long itemID, bool isDataIDType = false)
        {
            return data.items.Find(x => (isDataIDType ? x.dataID : x.id) == itemID);
        }

        public network.TSkill GetSkill(int dataID)
        {
            return data.skills.Find(x => x.dataID == dataID);
        }
        #endregion
        #region PLAYER_GLOBAL_EVENT
        /// <summary>
        /// Starts a common event by its index in the room's common event list. A running,
        /// unfinished copy blocks a second start. With `queueIfRunning`, the start is retried when
        /// that copy is destroyed. Does nothing without a unit, event data or a command page.
        /// </summary>
        public void StartGlobalEvent(int commonEventID, bool queueIfRunning = false, SkillCommandShotData skillCommandShotData = null)
        {
            if (unit == null)
                return;

            var cur = Utility.GetSafe(this.room.data.commonEvents, commonEventID, null);
            if (cur == null || cur.page == null)
                return;

            RuntimeHelpers.EnsureSufficientExecutionStack();

            lock (this._runningsCommonEvents)
            {
                if (!_runningsCommonEvents.TryGetValue(commonEventID, out var oldEI)
                 || oldEI.done)
                {
                    // The interpreter runs on the unit's current field. It is null once this
                    // player is destroyed, and then nothing starts.
                    var ei = CreateEventInterpreter(room, this.unit.field, this.unit, cur.page.commands, null, skillCommandShotData, commonEventID);
                    if (ei != null)
                    {
                        ei.AddDestroyCallback(lastEI =>
                        {
                            // The map entry is removed only if it still points to this
                            // interpreter, so a newer run of the same event is not dropped when an
                            // old one ends.
                            if (this._runningsCommonEvents.TryGetValue(commonEventID, out var li) && lastEI == li)
                            {
                                this._runningsCommonEvents.Remove(commonEventID);
                            }
                            this.RemoveEventInterpreter(lastEI);
                        });
                        // Registered before `Start`, because C# locks are re-entrant on the same
                        // thread. A `StartGlobalEvent` for the same ID during `Start` therefore
                        // finds this interpreter instead of creating another.
                        _runningsCommonEvents[commonEventID] = ei;

                        ei.Start();
                    }
                }
                else { 
                    if (queueIfRunning == true)
                    {
                        // 실행 중일 때 큐에 추가했다면 끝났을 때 실행한다.
                        oldEI.AddDestroyCallback(a =>
                        {
                            // The retry itself queues again, so when another copy is running by
                            // then, the event still starts once that one ends.
                            this.StartGlobalEvent(commonEventID, true);
                        });
                    }
                }
            }
        }

        /// <summary>
        /// Taking the entry out of the map before `Destroy` leaves nothing for the interpreter's
        /// own destroy callback to remove from the map.
        /// </summary>
        public void StopGlobalEvent(int commonEventID)
        {
            lock (this._runningsCommonEvents)
            {
                if (_runningsCommonEvents.TryGetValue(commonEventID, out var oldEI))
                {
                    this._runningsCommonEvents.Remove(commonEventID);
                    oldEI.Destroy();
                    RemoveEventInterpreter(oldEI);
                }
            }
        }
        #endregion

        #region PLAYER_SELF_SWITCH
        /// <summary>
        /// Returns false when the event has no saved record or the switch index is out of range.
        /// </summary>
        public bool GetSelfSwitch(string eventID, int selfSwitchID)
        {
            var moed = data.eventData.Find(x => x.id == eventID);
            return moed != null && Utility.GetSafe(moed.selfSwitches, selfSwitchID, false);
        }

        /// <summary>
        /// Creates the event's record on first use and sizes its switch list with
        /// `ResizeAndFillNew` to 4 before writing the value.
        /// </summary>
        public void SetSelfSwitch(string eventID, int selfSwitchID, bool value)
        {
            var moed = this.data.eventData.Find(x => x.id == eventID);
            if (moed == null)
            {
                moed = new network.TOnlinePlayerEventData { id = eventID };
                this.data.eventData.Add(moed);
            }
            Utility.ResizeAndFillNew(moed.selfSwitches, 4);
            Utility.SetSafe(moed.selfSwitches, selfSwitchID, value);
        }
        #endregion
        #region MESSAGE_AND_LANGUAGE

        /// <summary>
        /// Text lookup and center labels are delegated to the world player, which formats them for
        /// its own language; keys such as "System_LevelUp" are passed as the format.
        /// </summary>
        public string GetString(int statusCode, params object[] args)
        {
            return this.player.GetString(statusCode, args);
        }
        public string GetString(string format, params object[] args)
        {
            return this.player.GetString(format, args);
        }

        public void SendCenterLabel(string format, params object[] arguments)
        {
            this.player.SendCenterLabel(format, arguments);
        }

        public void SendCenterLabel(int type, string format, params object[] arguments)
        {
            this.player.SendCenterLabel(type, format, arguments);
        }

        #endregion

        /// <summary>
        /// Lets the unit's party resend its state after this player's session changes.
        /// </summary>
        public void HandleSessionChanged()
        {
            this.unit.party?.SendUpdated();
        }
        /// <summary>
        /// Clamps the result to the range 0 to `maxFatigue`. Example: max 100 and fatigue 90 plus
        /// 20 gives 100; minus 120 gives 0.
        /// </summary>
        public void AddFatigue(long amount)
        {
            long result = data.fatigue + amount;
            if (result >= room.data.maxFatigue)
                result = room.data.maxFatigue;
            if (result <= 0)
                result = 0;
            data.fatigue = result;
            SendRoomPlayerUpdated((int)RoomPlayerUpdated.Flags.DEFAULT);
        }
        /// <summary>
        /// When fatigue is enabled, fatigue is refilled to the maximum once per calendar day. Days
        /// are compared on a clock nine hours ahead of UTC. Example: a last refill at 14:59 UTC
        /// (23:59 shifted) and now 15:01 UTC (00:01 the next shifted day) triggers a refill. When
        /// fatigue is disabled, it is kept at zero.
        /// </summary>
        public void CheckFatigue(bool send = false)
        {
            if(room.data.isFatigue == true)
            {
                var lastFatigueTime = Utility.FromSeconds(data.lastFatigueTime).AddHours(9);
                var now = DateTime.UtcNow.AddHours(9);
                if(lastFatigueTime.Year != now.Year || lastFatigueTime.DayOfYear != now.DayOfYear)
                {
                    data.fatigue = room.data.maxFatigue;
                    data.lastFatigueTime = (uint)Utility.GetTime();
                    if (send == true)
                    {
                        SendRoomPlayerUpdated((int)RoomPlayerUpdated.Flags.DEFAULT);
                    }
                }
            } else
            {
                data.fatigue = 0;
                data.lastFatigueTime = 0;
            }
        }
        #region STORAGE

        /// <summary>
        /// Only one storage is cached at a time; loading a different ID replaces it.
        /// </summary>
        public GameStorageModel storage { get; private set; }

        /// <summary>
        /// Reuses the cached storage when the ID matches. A new, unsaved model is made when none
        /// exists in the database. Its item list is then padded up to `capacity`, and it is never
        /// shrunk.
        /// </summary>
        public GameStorageModel LoadStorage(int id, int capacity)
        {
            if(this.storage == null || storage.storage_id != id)
            {
                this.storage = GameStorageModel.Get(this.room.game.id, this.player.id, id);
                if (this.storage == null)
                {
                    this.storage = new GameStorageModel()
                    {
                        game_id = this.room.game.id,
                        player_id = this.player.id,
                        storage_id = id,
                    };
                }
            }
            if(storage.GetStorageData().items.Count < capacity)
            {
                Utility.ResizeAndFillNew(storage.GetStorageData().items, capacity);
            }
            return storage;
        }

        /// <summary>
        /// Same lookup as the overload above, but without padding, so a fresh storage may have no
        /// item slots at all.
        /// </summary>
        public GameStorageModel LoadStorage(int id)
        {
            if (this.storage == null || storage.storage_id != id)
            {
                this.storage = GameStorageModel.Get(this.room.game.id, this.player.id, id);
                if (this.storage == null)
                {
                    this.storage = new GameStorageModel()
                    {
                        game_id = this.room.game.id,
                        player_id = this.player.id,
                        storage_id = id,
                    };
                }
            }
            return storage;
        }

        /// <summary>
        /// Puts a newly created item of `count` into the first empty storage slot, without stacking
        /// onto existing ones. Fails when no slot has id 0, so the storage must have been padded by
        /// `LoadStorage(id, capacity)`. Only storage data is changed here.
        /// </summary>
        public bool AddStorageItem(int storageID, int itemDataID, int count)
        {
            lock (this)
            {
                if (count <= 0)
                    return false;

                if (storage == null || storage.storage_id != storageID)
                {
                    storage = LoadStorage(storageID);
                }
                var item = Utility.GetItem(this.room.data, itemDataID);
                if (item == null || !item.canStorage)
                    return false;
                var sd = storage.GetStorageData();
                var ti = WorldManager.CreateItem(itemDataID, count);
                int idx = sd.items.FindIndex(x => x.id == 0);
                if(idx < 0)
                    return false;

                Utility.SetSafe(sd.items, idx, ti);
                SendPacket(Packet.Type.PutStorageResult, new network.PutStorage.Result { status = (int)Packet.Result.OK });
                // The storage row is saved asynchronously, after the result packet has already
                // been sent.
                storage.SaveAsync();
                return true;
            }
        }

        /// <summary>
        /// Takes from the first slot holding this item; `count` must not exceed that one slot,
        /// since counts are not summed across slots. An emptied slot becomes an empty `TItem`, so
        /// the slot count stays the same.
        /// </summary>
        public bool RemoveStorageItem(int storageID, int itemDataID, int count)
        {
            lock (this)
            {
                if (count <= 0)
                    return false;

                if (storage == null || storage.storage_id != storageID)
                {
                    storage = LoadStorage(storageID);
                }
                var sd = storage.GetStorageData();
                var idx = sd.items.FindIndex(x => x.id != 0 && x.dataID == itemDataID);
                if (idx < 0)
                    return false;
                var dist = sd.items[idx];
                if (dist.id == 0)
                    return false;

                if (count > dist.count)
                    return false;

                var ti = Utility.Clone<network.TItem>(dist);
                ti.count = count;
                ti.id = WorldManager.GenItemID();

                dist.count -= count;

                if (dist.count == 0)
                {
                    Utility.SetSafe(sd.items, idx, new network.TItem());
                }

                var p = new network.TakeStorage.Result();

                SendPacket(Packet.Type.TakeStorage, p);

                storage.SaveAsync();
                return true;
            }
        }
        /// <summary>
        /// Drops the cached storage so the next load reads it again from the database.
        /// </summary>
        public void CloseStorage()
        {
            this.storage = null;
        }
        #endregion
        /// <summary>
        /// `Destroy` is called only when the interpreter was still in the list, so repeated removal
        /// does not destroy it twice through this path.
        /// </summary>
        public void RemoveEventInterpreter(EventInterpreter ei)
        {
            if (this._eventInterpreters.Remove(ei))
            {
                ei.Destroy();
            }
        }
        /// <summary>
        /// Returns null after `Destroy`, so callers must check for null. Every interpreter made
        /// here is tracked and updated by `UpdateInterpreters`.
        /// </summary>
        public EventInterpreter CreateEventInterpreter(Room room, Field field, PlayerUnit unit, List<network.TGameMapEventCommand> commands, EventUnit eventUnit, SkillCommandShotData skillCommandShotData = null, int globalEventID = -1)
        {
            if (this.destroyed)
                return null;
            var ei = new EventInterpreter(room, field, unit, commands, eventUnit, skillCommandShotData, globalEventID);
            this._eventInterpreters.Add(ei);
            return ei;
        }
        /// <summary>
        /// An unknown character ID is ignored. A valid one updates both the saved ID and the unit's
        /// character data.
        /// </summary>
        public void SetCharacterID(int id)
        {
            var tGameCharacter = Utility.GetSafe(this.room.data.characters, id, null);
            if (tGameCharacter == null)
                return;

            this.data.characterID = id;

            this.unit.data = tGameCharacter;
        }

        /// <summary>
        /// Both players share one `Trade` object. The trade fails when either side is already
        /// trading, when the target is missing, or when the target has trading disabled.
        /// </summary>
        public int StartTrade(RoomPlayer target)
        {
            lock (this)
            {
                if (trade != null || target == null || target.trade != null || target.disableTrade == true)
                    return (int)Packet.Result.FAIL_TRADE_REQUEST;

                trade = new Trade(target, this);
                target.trade = trade;

                return (int)Packet.Result.OK;
            }
        }

        /// <summary>
        /// Clears the trade only when it is the current one, so a late notice from an old trade
        /// does not clear a newer one.
        /// </summary>
        public void HandleLeftTrade(Trade trade)
        {
            if (trade == this.trade)
            {
                this.trade = null;
            }
        }

        /// <summary>
        /// Only sends the target a request with the sender's ID and name; no trade exists until
        /// `StartTrade` is called.
        /// </summary>
        public int RequestTrade(RoomPlayer target)
        {
            lock (this)
            {
                if (trade != null || target == null || target.trade != null || target.disableTrade == true)
                    return (int)Packet.Result.FAIL;

                if (target == this)
                    return (int)Packet.Result.FAIL;

                target.SendPacket(0, Packet.Type.TradeRequest, new TradeRequest { senderID = this.player.id, senderName = this.name });
                return (int)Packet.Result.OK;
            }
        }

        /// <summary>
        /// Ends the game once for this player. In MOBA games a WIN on a team with
        /// `enableAlliedVictory` also ends the game for every teammate in the room. The recursion
        /// stops because each player sets its state before passing it on, so the call back to the
        /// first player returns early.
        /// </summary>
        internal void EndGame(int state, List<network.TEndGameData> endGameDatas = null)
        {
            if (endGameState != (int)network.TPlayerGame.EndGameState.NONE)
            {
                // 이미 종료됨.
                return;
            }

            endGameState = state;

            if (room.data.gameType == (int)SolsavikGameType.MOBA)
            {
                var team = Utility.GetSafe(room.data.teams, this.team, null);
                if (team != null && team.enableAlliedVictory && state == (int)network.TPlayerGame.EndGameState.WIN)
                {
                    foreach (var rp in room.players)
                    {
                        if (rp == this)
                            continue;

                        if (rp.team == this.team)
                        {
                            rp.EndGame(state, endGameDatas);
                        }
                    }
                }
            }

            var packet = new network.PlayerEndGame();
            packet.playerID = this.id;
            packet.state = state;
            if (endGameDatas != null)
                packet.datas.AddRange(endGameDatas);
            // Every player in the room receives this end-game packet; the label below goes only to
            // this player.
            room.SendPacket(Packet.Type.PlayerEndGame, packet);

            if (state == (int)network.TPlayerGame.EndGameState.WIN)
                this.SendCenterLabel("게임에서 승리하였습니다!");
            else if (state == (int)network.TPlayerGame.EndGameState.LOSE)
                this.SendCenterLabel("게임에서 패배하였습니다!");
            else if (state == (int)network.TPlayerGame.EndGameState.DRAW)
                this.SendCenterLabel("무승부!");
        }

        /// <summary>
        /// Returns true when any selector entry matches this player. Named colors map to team
        /// indices 0 to 3. ENEMY and ALLY compare against `current`'s team. Any non-negative value
        /// is also compared with `slot`. Example: [RED, 2] matches team-0 players and the player in
        /// slot 2. An empty selector gives false.
        /// </summary>
        public bool IsInTeamSelector(RoomPlayer current, IEnumerable<int> selector)
        {
            foreach (var t in selector)
            {
                if (t == (int)network.TProjectileInfo.TargetTeam.RED && this.team == 0)
                {
                    return true;
                }
                if (t == (int)network.TProjectileInfo.TargetTeam.BLUE && this.team == 1)
                {
                    return true;
                }
                if (t == (int)network.TProjectileInfo.TargetTeam.GREEN && this.team == 2)
                {
                    return true;
                }
                if (t == (int)network.TProjectileInfo.TargetTeam.YELLOW && this.team == 3)
                {
                    return true;
                }
                if (t == (int)network.TProjectileInfo.TargetTeam.ENEMY && current != null && current.team != this.team)
                {
                    return true;
                }
                if (t == (int)network.TProjectileInfo.TargetTeam.ALLY && current != null && current.team == this.team)
                {
                    return true;
                }
                if (t == (int)network.TProjectileInfo.TargetTeam.EVERYONE)
                {
                    return true;
                }
                if (t == (int)network.TProjectileInfo.TargetTeam.EVERYONE_EXCEPT_ME && current == this)
                {
                    return true;
                }
                if (t >= 0)
                {
                    if (this.slot == t)
                    {
                        return true;
                    }
                }
            }
            return false;
        }
    }
}
