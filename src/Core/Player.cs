/*
 * Holds one connected player's state inside a running game and carries out most of what that
 * player does there. The constructor loads the saved record for this player and game into
 * saveData, normalizes it, builds the avatar and, in team mode, applies slot and team settings.
 * Chat, incoming packets, item, exp, skill, fatigue, storage, trade and common-event calls then
 * change saveData, and client updates go out through SendPlayerInfo. The flag bits 4, 8 and 16 add
 * the bag, the init data and the cool times to that update. Tick saves about every 60 seconds and
 * checks the daily fatigue reset every second. Cleanup saves and then sets isShutdown, which stops
 * non-forced saves and the creation of new event runners.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using Actions;
using Commons.Server.Models;
using Commons.Server.Scripts;
using Dialogs;
using Game;
using Game.Messages;
using Game.Pets;
using GameData;
using GameMessages;
using Localization;
using log4net;
using MoonSharp.Interpreter;
using network;
using ProtoBuf;
using MapEvent = Actions.MapEvent;

namespace Core
{
    /// <summary>
    /// ゲーム中に保持するプレイヤーのデータです。
    /// </summary>
    public class RoomPlayer
    {
        /// <summary>
        /// A single logger shared by every RoomPlayer, keyed by a StringTable name and the
        /// declaring type; TickInterpreters uses it to report runner failures.
        /// </summary>
        private static readonly ILog log = LogManager.GetLogger(StringTable.GetString34(), MethodBase.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// このプレイヤーの接続への参照
        /// </summary>
        public readonly ConnectedPlayer Client;
        /// <summary>
        /// プレイヤーが属しているゲームインスタンスへの参照
        /// </summary>
        public readonly GameInstance RoomContext;
        /// <summary>
        /// ゲーム用スクリプトクラスへの参照
        /// </summary>
        public readonly ScriptRoomPlayer ScriptPlayer;
        /// <summary>所属チームの番号 チーム戦モードのみ使われる</summary>
        public int TeamIndex;
        /// <summary>プレイヤーの配置スロット番号</summary>
        public int SlotIndex;
        /// <summary>スコアボードに対して使う値</summary>
        public int ScoreboardValue;
        public int ScoreCounter;
        /// <summary>ゲーム終了時のスコア スコアボード表示に使われる</summary>
        public int EndGameScore;
        /// <summary>マップ上のプレイヤーキャラクター</summary>
        public readonly PlayerCharacter Avatar;
        /// <summary>
        /// Backing field for trade. StartTrade assigns one TradeSession object to both players, and
        /// ClearTrade releases it only when the given session is the current one.
        /// </summary>
        private TradeSession tradeSession;
        /// <summary>
        /// Backing field for party; it is written through SetParty, ClearParty and
        /// ClearPartyIfMatches.
        /// </summary>
        private Party2 _party;
        /// <summary>プレイヤーが現在所持しているゲーム保存データへのアクセス用</summary>
        public PlayerGameModel playerGame;
        /// <summary>プレイヤーが所属しているクランへのアクセス用</summary>
        public ClanModel clan;
        /// <summary>プレイヤーが所持しているゲームデータ</summary>
        public PlayerData saveData;
        /// <summary>後始末が済んでいたら true</summary>
        public bool isShutdown;
        /// <summary>
        /// Backing field for endGameState. EndGame acts only while it is 0, so the first end state
        /// a player receives is the one that stays.
        /// </summary>
        private int _endGameState;
        /// <summary>
        /// Every runner made by CreateEventInterpreter is added here, including common-event
        /// runners. TickInterpreters advances them, and RemoveInterpreter or Cleanup resets and
        /// drops them.
        /// </summary>
        private readonly InterpreterList<EventRunner> eventInterpreters = new InterpreterList<EventRunner>();
        /// <summary>
        /// Common-event runners keyed by the common event's index in data.commonEvents, with at
        /// most one entry per index. StartCommonEvent and StopCommonEvent also lock on this object
        /// so that the check and the replacement happen together.
        /// </summary>
        private readonly IDictionary<int, EventRunner> commonEventInterpreters = new ConcurrentDictionary<int, EventRunner>();
        /// <summary>
        /// StartTrade and RequestTrade refuse a partner whose flag is set, and ResetBusyState
        /// clears it.
        /// </summary>
        public bool isBusy;
        /// <summary>持ち物の最大数</summary>
        public int maxItemCount = int.MaxValue;
        /// <summary>
        /// Seconds added up by Tick toward the 60-second autosave; ResetBroadcastTimer presets it
        /// to shift when that save happens.
        /// </summary>
        private float trafficUpdateTime;
        /// <summary>
        /// Seconds added up by Tick toward the once-per-second ResetDailyFatigue check.
        /// </summary>
        private float gameMoneyUpdateTime;
        /// <summary>
        /// Backing field for storage; it caches the last storage loaded, and asking for a different
        /// storage id replaces it.
        /// </summary>
        private GameStorageModel _storage;

        /// <summary>プレイヤーの基本ID</summary>
        public long id { get { return Client.Id; } }
        /// <summary>プレイヤーの名前</summary>
        public string name { get { return Client.Name; } }
        /// <summary>プレイヤーがトレード中ならトレードのデータを持っています</summary>
        public TradeSession trade
        {
            get { return tradeSession; }
            private set { tradeSession = value; }
        }
        /// <summary>プレイヤーがパーティに入っているならパーティのデータを持っています</summary>
        public Party2 party
        {
            get { return _party; }
            private set { _party = value; }
        }
        /// <summary>ゲームの終了状態 0:ゲーム中 1:勝利 2:敗北 3:勝利でも敗北でもない終了</summary>
        public int endGameState
        {
            get { return _endGameState; }
            private set { _endGameState = value; }
        }

        public int eventInterpreterCount
        {
            get { return eventInterpreters.Count; }
        }

        public int commonEventInterpreterCounter
        {
            get { return commonEventInterpreters.Count; }
        }

        /// <summary>
        /// ゲーム管理者(主催者)のプレイヤーかどうか
        /// </summary>
        public bool isGameMaster
        {
            // True when the game's owner id equals this client's id. HandleChatMessage uses it to
            // allow the admin chat commands.
            get
            {
                return RoomContext.game.player_id == Client.Id;
            }
        }

        public GameStorageModel storage
        {
            get { return _storage; }
            private set { _storage = value; }
        }

        /// <summary>
        /// The order of steps matters here: saveData must be loaded and its equipment rebuilt
        /// before the avatar is created, and the avatar must exist before saved buffs are restored
        /// onto it.
        /// </summary>
        public RoomPlayer(ConnectedPlayer client, GameInstance room, int slot = -1)
        {
            ScriptPlayer = new ScriptRoomPlayer(room.scriptManager, this);
            Client = client;
            RoomContext = room;
            // Loads the save for this player and game. When there is none, an empty record with
            // zero-length data is created and saved at once, so playerGame is never null
            // afterwards.
            playerGame = PlayerGameModel.Get(id, room.game.id);
            if (playerGame == null)
            {
                playerGame = new PlayerGameModel { game_id = room.game.id, player_id = client.Id, data = new byte[0] };
                playerGame.Save();
            }
            // ModifyPlayerGameData turns a missing save into fresh level-1 data with the default
            // character, and in team mode keeps only variables and dataStore.
            saveData = ModifyPlayerGameData(playerGame.ExtractData());
            // Clamps level to at least 1 and Exp to at least the total needed for the current
            // level, so the exp shown by BuildPlayerInfo (Exp minus that total) never goes below
            // zero.
            if (saveData.level < 1) saveData.level = 1;
            if (saveData.Exp < GetCurrentLevelExp()) saveData.Exp = GetCurrentLevelExp();
            //変数
            if (saveData.variables.Count < room.data.variables.Count)
            {
                Helpers.Resize(saveData.variables, room.data.variables.Count);
            }
            //クイックスロット
            for (int i = saveData.quickSlots.Count; i < 8; i++)
            {
                saveData.quickSlots.Add(new QuickSlot { itemID = -1L, skillDataID = -1 });
            }
            //持ち物
            List<TItem> newEquipSlots = new List<TItem>();
            for (int i = 0; i < 10; i++)
            {
                newEquipSlots.Add(new TItem());
            }

            // Every held item with a positive id gets a fresh id for this session and has inTrade
            // reset. An item keeps its equip slot only if its data still fits that slot index; for
            // example, an item with old id 42 found in equip slot 3 whose data type is 3 goes into
            // new slot 3 under its new id.
            foreach (TItem item in saveData.items)
            {
                if (item.id > 0L)
                {
                    // The equip lookup has to happen before the id is replaced on the next line,
                    // because saveData.equipSlots still holds the old ids at this point.
                    int index = saveData.equipSlots.FindIndex(x => x != null && x.id == item.id);
                    item.id = GameManager.GenerateItemId();
                    item.inTrade = false;
                    if (index >= 0 && CanEquipInSlot(Helpers.FindItem(room.data, item.dataID), index))
                    {
                        Helpers.SetAtIfInRange(newEquipSlots, index, item);
                    }
                }
            }

            // The rebuilt slots hold the same TItem objects as saveData.items, so later id checks
            // such as HasEquipItemId match bag entries directly.
            saveData.equipSlots.Clear();
            saveData.equipSlots.AddRange(newEquipSlots);

            // The avatar tag defaults to 1; in team mode (gameType 1) the tag of the player's team
            // is used when that team exists.
            uint playerTag = 1u;
            if (room.data.gameType == 1)
            {
                // FindTeamIndex falls back to the last team when the slot is not listed in any
                // team.
                TeamIndex = FindTeamIndex(slot);
                GameTeam team = Helpers.GetAtOrDefault(room.data.teams, TeamIndex, null);
                if (team != null)
                {
                    playerTag = team.teamTag;
                }
            }

            Avatar = new PlayerCharacter(this, saveData.characterID, PlayerCharacter.CharacterKind.Player, playerTag);
            // characterID is used as an index into data.characters; when there is no entry there,
            // the avatar image is left as is.
            GameCharacter character = Helpers.GetAtOrDefault(room.data.characters, saveData.characterID, null);
            if (character != null)
            {
                Avatar.ImageId = character.imageID;
            }

            SlotIndex = slot;
            #region チーム対戦用の処理
            if (room.data.gameType == 1)
            {
                GamePlayerSlot playerConfig = Helpers.GetAtOrDefault(room.data.playerSlots, slot, null);
                if (playerConfig != null)
                {
                    Avatar.nameColor = playerConfig.color;
                    saveData.homeMapID = playerConfig.startMapID;
                    saveData.homeMapTileX = playerConfig.startMapTileX;
                    saveData.homeMapTileY = playerConfig.startMapTileY;
                }
                GameTeam wteams = Helpers.GetAtOrDefault(room.data.teams, TeamIndex, null);
                // With randomizeStartLocation, the home position set just above is overwritten
                // with the start position of a random slot taken from all player slots, not only
                // those of this team.
                if (wteams != null && wteams.randomizeStartLocation && room.data.playerSlots.Count > 0)
                {
                    var playerSlot = room.data.playerSlots[Helpers.RandomIntAtLeast(0, room.data.playerSlots.Count)];
                    if (playerSlot != null)
                    {
                        saveData.homeMapID = playerSlot.startMapID;
                        saveData.homeMapTileX = playerSlot.startMapTileX;
                        saveData.homeMapTileY = playerSlot.startMapTileY;
                    }
                }
            }
            #endregion

            //状態異常を一時保存していた場合は復元
            foreach (GameData.Buff abn in saveData.buffs)
            {
                Avatar.AddBuffStacked(abn.dataID, 0, false, true, null).SetExpiryTime((double)abn.untilAt);
            }

            // Job skills are refreshed first, then fatigue is reset if the day has changed. No
            // fatigue update is sent at this point because update is false.
            RefreshGameDataForJob();
            OnLoaded();
            ResetDailyFatigue(false);

            // ランキングのキャッシュをクリアしておく
            GameRankModel.ClearCache(id);
        }

        /// <summary>
        /// チャットメッセージを処理します。管理者のコマンドもここで処理します。
        /// </summary>
        public void HandleChatMessage(Say chat)
        {
            // Admin commands are considered only for the game owner or on a local server. A
            // message starting with the StringTable prefix is split on spaces and tokens[0] picks
            // the command. Every prefixed message that reaches the end of this block returns
            // there, so it is never sent out as chat.
            if (isGameMaster || NetworkServer.Instance2().localServer)
            {
                if (chat.text.StartsWith(StringTable.GetString299()))
                {
                    string[] tokens = chat.text.Split(' ');
                    if (tokens[0] == StringTable.GetString303())
                    {
                        // Commands that need a target name return silently when the name token is
                        // missing.
                        if (tokens.Length < 2) return;
                        PlayerModel target = PlayerModel.GetByName(tokens[1]);
                        if (target == null)
                        {
                            SendMessage(StringTable.GetString304());
                            return;
                        }
                        // Duration is the third token (0 when absent). Tokens from the fourth on
                        // are joined with a StringTable separator into the reason, which is cut to
                        // 30 characters.
                        int duration = tokens.Length >= 3 ? int.Parse(tokens[2]) : 0;
                        string reason = null;
                        if (tokens.Length >= 4)
                        {
                            var reasonTokens = tokens.Skip(3);
                            reason = string.Join(StringTable.GetString305(), reasonTokens);
                            if (reason.Length > 30)
                            {
                                reason = reason.Substring(0, 30);
                            }
                        }
                        // The result of BanPlayer chooses between the success message (with the
                        // duration) and the not-found message.
                        if (RoomContext.BanPlayer(target.id, duration, reason, false))
                        {
                            SendMessage(string.Format(StringTable.GetString306(), duration));
                            return;
                        }
                        SendMessage(StringTable.GetString304());
                        return;
                    }
                    if (tokens[0] == StringTable.GetString307())
                    {
                        if (tokens.Length < 2) return;
                        PlayerModel target = PlayerModel.GetByName(tokens[1]);
                        if (target == null)
                        {
                            SendMessage(StringTable.GetString308());
                            return;
                        }
                        if (RoomContext.UnbanPlayer(target.id))
                        {
                            SendMessage(StringTable.GetString309());
                            return;
                        }
                        SendMessage(StringTable.GetString308());
                        return;
                    }
                    // This command checks that the named player exists and has a save for this
                    // game before reporting the duration.
                    if (tokens[0] == StringTable.GetString310())
                    {
                        if (tokens.Length < 2) return;
                        PlayerModel target = PlayerModel.GetByName(tokens[1]);
                        if (target == null)
                        {
                            SendMessage(StringTable.GetString304());
                            return;
                        }
                        if (PlayerGameModel.Get(target.id, RoomContext.game.id) == null)
                        {
                            SendMessage(StringTable.GetString304());
                            return;
                        }
                        long duration = 0L;
                        if (tokens.Length >= 3)
                        {
                            duration = long.Parse(tokens[2]);
                            // A negative duration given in the command is replaced with 31536000.
                            if (duration < 0L)
                            {
                                duration = 31536000L;
                            }
                        }
                        SendMessage(string.Format(StringTable.GetString311(), duration));
                        return;
                    }
                    // Item grant: tokens[1] is the item data id, tokens[2] an optional count
                    // (default 1) and tokens[3] an optional receiver name, matched
                    // case-insensitively among players in this room. The confirmation is sent only
                    // when the receiver is someone else.
                    if (tokens[0] == StringTable.GetString312())
                    {
                        // アイテム
                        if (tokens.Length < 2) return;
                        if (Helpers.FindItem(RoomContext.data, int.Parse(tokens[1])) == null)
                        {
                            SendMessage(StringTable.GetString313());
                            return;
                        }
                        RoomPlayer receiver = this;
                        if (tokens.Length >= 4)
                        {
                            receiver = RoomContext.players.FirstOrDefault(x => string.Equals(x.name, tokens[3], StringComparison.OrdinalIgnoreCase));
                            if (receiver == null)
                            {
                                SendMessage(StringTable.GetString304());
                                return;
                            }
                        }
                        if (tokens.Length >= 3)
                        {
                            receiver.AddItemsByData(int.Parse(tokens[1]), int.Parse(tokens[2]), true, true);
                        }
                        else
                        {
                            receiver.AddItemsByData(int.Parse(tokens[1]), 1, true, true);
                        }
                        if (receiver != this)
                        {
                            SendMessage(StringTable.GetString314());
                            return;
                        }
                    }
                    else if (tokens[0] == StringTable.GetString315())
                    {
                        // お金
                        if (tokens.Length < 2) return;
                        RoomPlayer receiver = this;
                        if (tokens.Length >= 3)
                        {
                            receiver = RoomContext.players.FirstOrDefault(x => string.Equals(x.name, tokens[2], StringComparison.OrdinalIgnoreCase));
                            if (receiver == null)
                            {
                                SendMessage(StringTable.GetString304());
                                return;
                            }
                        }
                        receiver.AddGameMoney(long.Parse(tokens[1]), true);
                        SendMessage(StringTable.GetString314());
                        return;
                    }
                    else if (tokens[0] == StringTable.GetString316())
                    {
                        // 経験値
                        if (tokens.Length < 2) return;
                        RoomPlayer receiver = this;
                        if (tokens.Length >= 3)
                        {
                            receiver = RoomContext.players.FirstOrDefault(x => string.Equals(x.name, tokens[2], StringComparison.OrdinalIgnoreCase));
                            if (receiver == null)
                            {
                                SendMessage(StringTable.GetString304());
                                return;
                            }
                        }
                        receiver.AddExp(long.Parse(tokens[1]), true);
                        SendMessage(StringTable.GetString314());
                        return;
                    }
                    else if (tokens[0] == StringTable.GetString317())
                    {
                        // 全体通知
                        if (tokens.Length < 2) return;
                        // Splits only on the first space, so the notice keeps its own spaces, then
                        // sends it to each player in this room.
                        string text = chat.text.Split(new[] { ' ' }, 2)[1];
                        foreach (RoomPlayer wplayer in RoomContext.players)
                        {
                            wplayer.SendMessage(StringTable.GetString318(), text);
                        }
                        return;
                    }
                    else if (tokens[0] == StringTable.GetString319())
                    {
                        // SaveState runs between a start message and a done message.
                        SendMessage(StringTable.GetString320());
                        RoomContext.SaveState();
                        SendMessage(StringTable.GetString321());
                        return;
                    }
                    else if (tokens[0] == StringTable.GetString322())
                    {
                        throw new Exception();
                    }
                    else if (tokens[0] == StringTable.GetString323())
                    {
                        // Room countdown, 120 seconds when no number is given.
                        int seconds = tokens.Length >= 2 ? int.Parse(tokens[1]) : 120;
                        RoomContext.StartCountdown(seconds);
                        return;
                    }
                    else if (tokens[0] == StringTable.GetString324())
                    {
                        // サーバー閉鎖タイマー起動
                        int sec = 120;
                        if (tokens.Length >= 2)
                        {
                            sec = int.Parse(tokens[1]);
                        }
                        GameManager.GetInstance().StartCountdown(sec);
                        return;
                    }
                    else if (Client.model.gm_level >= 1000 && tokens[0] != StringTable.GetString328())
                    {
                        if (tokens[0] == StringTable.GetString325())
                        {
                            SendMessage(StringTable.GetString320());
                            GameManager.GetInstance().UpdateAllGames();
                            SendMessage(StringTable.GetString326());
                            return;
                        }
                        if (tokens[0] == StringTable.GetString327())
                        {
                            // 管理者全体通知
                            if (tokens.Length < 2) return;
                            string text = chat.text.Split(new[] { ' ' }, 2)[1];
                            // Unlike the room notice above, this goes to every connected player
                            // held by GameManager.
                            foreach (KeyValuePair<long, ConnectedPlayer> entry in GameManager.GetInstance().Players)
                            {
                                entry.Value.SendNotice(StringTable.GetString318(), text);
                            }
                        }
                    }
                    else if (tokens[0] == StringTable.GetString328())
                    {
                        // Tells each client in the room to reload scripts, then restarts the
                        // room's script manager.
                        Packet packet = new Packet();
                        packet.type = Packet.PacketType.ReloadScripts;
                        RoomContext.BroadcastPacket(packet, null);
                        RoomContext.scriptManager.Start();
                    }
                    return;
                }
            }

            // The script say callback can veto the message: a false result drops it. A script
            // runtime error is broadcast to the room with its decorated message, and the chat then
            // goes on as normal.
            if (RoomContext.scriptManager.sayCallback != null)
            {
                try
                {
                    if (!RoomContext.scriptManager.sayCallback.Call(new object[] { ScriptPlayer, chat.text, chat.chatTarget }).CastToBool())
                    {
                        return;
                    }
                }
                catch (ScriptRuntimeException e)
                {
                    RoomContext.BroadcastChat(0xFFFF0000u, StringTable.GetString331() + e.DecoratedMessage);
                }
            }

            // Sender fields are filled from the server-side player, replacing what the client
            // sent. The text is sanitized and cut to 128 characters before any routing.
            chat.playerID = id;
            chat.unitID = Avatar.Id;
            chat.name = Client.model.name;
            chat.text = Helpers.Truncate(Helpers.SanitizeText(chat.text), 128);
            // The game owner's chat gets its own color; every other player gets uint.MaxValue.
            if (RoomContext.game.player_id == Client.Id)
            {
                chat.color = 0xFF00FFFFu;
            }
            else
            {
                chat.color = uint.MaxValue;
            }

            // Target 0 goes only to the map the avatar is on; when the avatar has no field,
            // nothing is sent.
            if (chat.chatTarget == 0)
            {
                //通常発言
                chat.name = StringTable.GetString332() + Client.Localize(StringTable.GetString333()) + StringTable.GetString334() + chat.name;
                Avatar.field?.Broadcast(Packet.PacketType.Say, chat, null);
                return;
            }
            // Target 6 is party chat; a player without a party gets a notice and nothing is sent.
            if (chat.chatTarget == 6)
            {
                //パーティ発言
                if (Avatar.party == null)
                {
                    SendMessage(StringTable.GetString335());
                    return;
                }
                chat.name = StringTable.GetString332() + Client.Localize(StringTable.GetString336()) + StringTable.GetString334() + chat.name;
                Avatar.party?.SendPacketToAll(0ul, Packet.PacketType.Say, chat);
                return;
            }
            // Target 3 is a whisper to chat.targetID. If that player is not in this room but
            // exists in the database, the sender still sees an echo of the message and then the
            // not-found notice. An unknown id gets only the notice.
            if (chat.chatTarget == 3)
            {
                //個別発言
                RoomPlayer tplayer = RoomContext.FindPlayer(chat.targetID);
                if (tplayer == null)
                {
                    PlayerModel tmodel = PlayerModel.Get(chat.targetID);
                    if (tmodel != null)
                    {
                        //送信者に送る
                        SendSystemMessage(StringTable.GetString332() + Client.Localize(StringTable.GetString337()) + StringTable.GetString334() + tmodel.name + StringTable.GetString338() + chat.text, 0xFFFFFF00u);
                    }
                    SendMessage(StringTable.GetString339());
                    return;
                }
                //送信者に送る
                SendSystemMessage(StringTable.GetString332() + Client.Localize(StringTable.GetString337()) + StringTable.GetString334() + tplayer.name + StringTable.GetString338() + chat.text, 0xFFFFFF00u);
                //受取人に送る
                tplayer.SendSystemMessage(StringTable.GetString332() + tplayer.GetFormattedText(StringTable.GetString337()) + StringTable.GetString334() + name + StringTable.GetString340() + chat.text, 0xFFFFFF00u);
                return;
            }
            // Any other target except 4 and 5 goes to the whole room; targets 4 and 5 are not sent
            // anywhere by this method.
            if (chat.chatTarget != 4 && chat.chatTarget != 5)
            {
                RoomContext.BroadcastCommand(Packet.PacketType.Say, chat, null);
            }
        }

        /// <summary>指定したスロット番号が属するチームの番号を返す</summary>
        public int FindTeamIndex(int slot)
        {
            // Returns the first team whose slot list contains the slot, otherwise the last team
            // index. With no teams the result is -1.
            for (int i = 0; i < RoomContext.data.teams.Count; i++)
            {
                if (RoomContext.data.teams[i].playerSlots.Contains(slot))
                {
                    return i;
                }
            }
            return RoomContext.data.teams.Count - 1;
        }

        public void OnLoaded()
        { }

        #region 職業のセットアップ
        /// <summary>
        /// 現在の職業に基づいて習得して居ない技能を習得させます
        /// </summary>
        private void RefreshGameDataForJob()
        {
            // Learns every skill of the current job that is missing or below the job's initLevel,
            // and never lowers a level. Skills are learned with update off and one init update
            // (flag 8) is sent only when at least one changed.
            GameJob job = Helpers.GetAtOrDefault(RoomContext.data.jobs, saveData.Job, null);
            if (job == null) return;
            var learned = 0;
            foreach (var skill in job.learnSkills)
            {
                var target = FindSkill(skill.dataID);
                if (target == null)
                {
                    LearnSkill(skill.dataID, skill.initLevel, false, false);
                    learned++;
                }
                else if (skill.initLevel > target.level)
                {
                    LearnSkill(skill.dataID, skill.initLevel, false, false);
                    learned++;
                }
            }
            if (learned > 0)
            {
                SendPlayerInfo(8u);
            }
        }
        #endregion

        /// <summary>パーティから抜けます</summary>
        public void ClearParty()
        {
            // The party object is told first, then the local reference is cleared; with no party
            // both steps do nothing.
            party?.RemovePlayer(this);
            party = null;
        }

        /// <summary>指定した装備アイテム種別が指定したスロットに装備可能かどうか</summary>
        public bool CanEquipInSlot(TGameItem item, int index)
        {
            // Slot map: item types 0 to 4 go to the slot with the same number, type 5 to slot 5 or
            // 6, type 6 to slot 7 or 8 and type 7 only to slot 9. Any other type, or a null item,
            // fits nowhere; for example type 6 with index 8 gives true.
            if (item == null) return false;
            if (item.type == 0) return index == 0;
            if (item.type == 1) return index == 1;
            if (item.type == 2) return index == 2;
            if (item.type == 3) return index == 3;
            if (item.type == 4) return index == 4;
            if (item.type == 5) return index == 5 || index == 6;
            if (item.type == 6) return index == 7 || index == 8;
            return item.type == 7 && index == 9;
        }

        /// <summary>プレイヤーのパーティを更新します。</summary>
        public void SetParty(Party2 party)
        {
            this.party = party;
        }

        /// <summary>
        /// 次のレベルに必要な累計経験値を返す
        /// </summary>
        public long GetNextLevelExp()
        {
            // Adds up the first `level` entries of the job's exps list to get the total needed for
            // the next level. With exps [100, 200, 300] at level 2 the result is 300; at level 3
            // or higher, or with no job, it returns 0.
            GameJob tjob = Helpers.FindJob(RoomContext.data, saveData.Job);
            if (tjob == null) return 0L;
            if (saveData.level >= tjob.exps.Count) return 0L;
            return tjob.exps.Select(x => (long)x).Take(saveData.level).Sum();
        }

        public void ClearPartyIfMatches(Party2 party)
        {
            // Clears the party only if it is still the given one, so an old party cannot detach a
            // player who has since joined another.
            if (this.party == party) this.party = null;
        }

        /// <summary>
        /// 現在のレベルに到達するのに必要だった累計経験値を返す
        /// </summary>
        public long GetCurrentLevelExp()
        {
            // Adds up the first level-1 entries. With exps [100, 200, 300] level 2 gives 100 and
            // level 1 gives 0; at or beyond the last entry it also returns 0.
            GameJob tjob = Helpers.FindJob(RoomContext.data, saveData.Job);
            if (tjob == null) return 0L;
            if (saveData.level == 0 || saveData.level >= tjob.exps.Count) return 0L;
            return tjob.exps.Select(x => (long)x).Take(saveData.level - 1).Sum();
        }

        /// <summary>
        /// 経験値を加算し、必要ならレベルを更新します
        /// </summary>
        /// <param name="exp">獲得経験値</param>
        /// <param name="update">データ更新をクライアントへ行う場合は true</param>
        public void AddExp(long exp, bool update = true)
        {
            // A negative amount lowers Exp but never below the current level's total, so it never
            // takes a level away.
            if (exp == 0L) return;
            if (exp < 0L)
            {
                saveData.Exp = Math.Max(GetCurrentLevelExp(), saveData.Exp + exp);
                if (update) SendPlayerInfo(0u);
                return;
            }

            saveData.Exp += exp;

            GameJob tjob = Helpers.FindJob(RoomContext.data, saveData.Job);
            if (tjob == null) return;
            int updateLevel = 0;
            // Raises the level while Exp reaches the next total. With exps [100, 200, 300], level
            // 1 and 350 Exp, the loop goes 350≥100 to level 2, then 350≥300 to level 3, and stops
            // because level 3 is not below the entry count.
            while (saveData.level < tjob.exps.Count)
            {
                // A zero entry at index level-1 (0 for level 1) ends the levelling, so a zero in
                // the table blocks further levels.
                if (tjob.exps[Math.Max(0, saveData.level - 1)] == 0) break; // 経験値が必要としない場合は処理終了
                if (saveData.Exp < tjob.exps.Select(x => (long)x).Take(saveData.level).Sum()) break; // 必要とする分の経験値がなければ処理終了
                saveData.level++;
                updateLevel++;
            }

            // On level-up, OnTick runs first so the new maxima are in place before HP and MP are
            // refilled. Then job skills are checked again, the save is written at once and LevelUp
            // is emitted. Player info is sent here whatever the update flag is.
            if (updateLevel > 0)
            {
                // レベルアップ時の処理
                Avatar.OnTick();
                Avatar.Health = Avatar.maxHP;
                Avatar.Mana = Avatar.maxMP;
                Avatar.SendUnitUpdate(0u, false);
                RefreshGameDataForJob();

                // チャットでレベルアップを伝える
                SendMessageWithArg(1, StringTable.GetString341(), saveData.level);

                SendPlayerInfo(0u);
                SaveToDatabase(false);
                RoomContext.Emit(PacketId.LevelUp, Avatar);
                return;
            }
            if (update)
            {
                SendPlayerInfo(0u);
            }
        }

        /// <summary>
        /// Fatigue is spent only when it is positive and covers the whole amount; there is no
        /// partial spending. For example 5 fatigue asked for 7 returns false and stays 5, while an
        /// amount of 0 always succeeds.
        /// </summary>
        public bool TryConsumeFatigue(long value)
        {
            if (value == 0L) return true;
            if (saveData.fatigue <= 0L) return false;
            long result = saveData.fatigue - value;
            if (result < 0L) return false;
            saveData.fatigue = result;
            SendPlayerInfo(0u);
            return true;
        }

        public void ReduceExp(long value)
        {
            // Only Exp above the current level's total can be removed. With a total of 300, Exp
            // 350 and a reduction of 80, only 50 is taken and Exp ends at 300.
            if (value <= 0L) return;
            // レベル取得経験値分は消費されない
            long exp = Math.Max(0L, saveData.Exp - GetCurrentLevelExp());
            saveData.Exp -= Math.Min(exp, value);
            SendPlayerInfo(0u);
        }

        public void EquipItem(long itemID, bool unequip = false)
        {
            // The item must be in the bag, have game data and not be equipped already.
            TItem titem = FindItem(itemID, false);
            if (titem == null) return;
            TGameItem tgameitem = Helpers.FindItem(RoomContext.data, titem.dataID);
            if (tgameitem == null) return;
            if (HasEquipItemId(itemID)) return;

            // The first pass uses the first compatible slot that is empty. When every compatible
            // slot is full, the call repeats with unequip true and replaces the first compatible
            // slot, after emitting ItemUnequipped for the displaced item. That second call always
            // ends the recursion.
            for (int i = 0; i < saveData.equipSlots.Count; i++)
            {
                if (CanEquipInSlot(tgameitem, i))
                {
                    if (unequip || saveData.equipSlots[i] == null || saveData.equipSlots[i].id <= 0L) //装備解除フラグ, 装備未設定か装備未設定スロットなら
                    {
                        if (saveData.equipSlots[i] != null && saveData.equipSlots[i].id > 0L)
                        {
                            Avatar.Emit(PacketId.ItemUnequipped, saveData.equipSlots[i]);
                        }
                        saveData.equipSlots[i] = titem;
                        Avatar.OnTick();
                        Avatar.SendUnitUpdate(2u, false);
                        Avatar.Emit(PacketId.ItemUsed, titem);
                        return;
                    }
                }
            }
            if (!unequip)
            {
                EquipItem(itemID, true); //装備解除フラグを付けて次のリクエスト
            }
        }

        public bool UnequipItem(long itemID)
        {
            // The slot is reset to a blank TItem instead of null so the ten-slot layout stays; the
            // item itself stays in the bag.
            for (int i = 0; i < saveData.equipSlots.Count; i++)
            {
                TItem titem = saveData.equipSlots[i];
                if (titem != null && titem.id == itemID)
                {
                    saveData.equipSlots[i] = new TItem();
                    Avatar.OnTick();
                    Avatar.SendUnitUpdate(2u, false);
                    Avatar.Emit(PacketId.ItemUnequipped, titem);
                    return true;
                }
            }
            return false;
        }

        public void ResetBusyState(bool refresh)
        {
            isBusy = false;
            // With refresh, common events triggered by BusyReleased are started for this player.
            if (refresh) RunCommonEventsByTrigger(MailStatus.BusyReleased, -1);
        }

        /// <summary>
        /// Used both on load and on save. In team mode (gameType 1) only variables and dataStore
        /// carry over, with level 1 and the default character, so other progress is not kept
        /// between team sessions.
        /// </summary>
        private PlayerData ModifyPlayerGameData(PlayerData data)
        {
            if (data == null)
            {
                data = new PlayerData { level = 1, characterID = RoomContext.data.defaultCharacterID };
                return data;
            }

            if (RoomContext.data.gameType == 1) // チーム対戦
            {
                PlayerData playerGameData = new PlayerData();
                playerGameData.variables.AddRange(data.variables);
                playerGameData.dataStore.AddRange(data.dataStore);
                playerGameData.characterID = RoomContext.data.defaultCharacterID;
                playerGameData.level = 1;
                return playerGameData;
            }
            return data;
        }

        /// <summary>プレイヤーのデータベース用データを更新します。</summary>
        public void SaveToDatabase(bool forceUpdate = false)
        {
            // After Cleanup sets isShutdown, only a forced call still writes.
            if (isShutdown && !forceUpdate)
            {
                return;
            }
            // Locks the player object, which StoreItem, RetrieveItem, StartTrade and RequestTrade
            // also lock, so the snapshot and write are not interleaved with those.
            lock (this)
            {
                //状態異常状態で落ちても復活できるように保存
                saveData.Hp = Avatar.Health;
                saveData.Mp = Avatar.Mana;
                saveData.buffs.Clear();
                foreach (Game.Buff buff in Avatar.Buffs)
                {
                    saveData.buffs.Add(buff.CreateState());
                }
                var gameData = ModifyPlayerGameData(saveData);
                // The stream comes from NetworkServer.RentStream. GetBuffer can return more bytes
                // than were written, so only stream.Length bytes are compressed; level and job are
                // also stored as separate fields of the record.
                using (MemoryStream stream = NetworkServer.RentStream())
                {
                    Serializer.Serialize(stream, gameData);
                    playerGame.data = Helpers.Compress(stream.GetBuffer(), (int)stream.Length, Ionic.Zlib.CompressionLevel.BestCompression);
                    playerGame.level = gameData.level;
                    playerGame.job = gameData.Job;
                    playerGame.Save();
                }
                PlayerModel.MarkUpdatedAt(id);
            }
        }

        /// <summary>現在の装備スロットから指定したスロットの装備を取得する</summary>
        public TItem GetEquippedItem(int slot)
        {
            // Blank slots (id 0 or less) read as null, the same as an index out of range.
            TItem item = Helpers.GetAtOrDefault(saveData.equipSlots, slot, null);
            if (item != null && item.id > 0L) return item;
            return null;
        }

        /// <summary>指定した変数データの値を取得する</summary>
        public long GetVariable(int id)
        {
            // An out-of-range id returns -1, which cannot be told apart from a stored value of -1.
            if (id >= 0 && id < saveData.variables.Count) return saveData.variables[id].value;
            return -1L;
        }

        /// <summary>指定した変数データの値を設定する</summary>
        public bool SetVariable(int id, long value)
        {
            // A variable change can start common events that change variables again;
            // EnsureSufficientExecutionStack throws InsufficientExecutionStackException instead of
            // letting that chain overflow the stack.
            RuntimeHelpers.EnsureSufficientExecutionStack();
            if (id >= 0 && id < saveData.variables.Count)
            {
                saveData.variables[id].value = value;
                // A non-zero value starts the common events triggered by this variable, and zero
                // stops them.
                if (value != 0L)
                {
                    RunCommonEventsByTrigger(MailStatus.VariableChanged, id);
                }
                else if (value == 0L)
                {
                    StopCommonEventsByTrigger(MailStatus.VariableChanged, id);
                }
                return true;
            }
            return false;
        }

        /// <summary>指定した文字列型データストアの値を設定する</summary>
        public bool SetDataStore(int id, string value)
        {
            // Values are limited to 65535 characters. A new id makes the list grow, but only while
            // id+1 stays below 1024, so 1022 is the highest id that can be created: id 1022 gives
            // 1023 and is allowed, id 1023 is refused.
            if (value != null && value.Length > 65535) return false;
            if (id >= saveData.dataStore.Count)
            {
                if (id + 1 >= 1024) return false; //新規作成できるデータストアは1024までに制限
                Helpers.Resize(saveData.dataStore, id + 1);
            }
            Helpers.SetAtIfInRange(saveData.dataStore, id, new DataStoreEntry { value = value });
            return true;
        }

        /// <summary>指定した文字列型データストアから値を取得する</summary>
        public string GetDataStore(int id)
        {
            return Helpers.GetAtOrDefault(saveData.dataStore, id, null)?.value;
        }

        /// <summary>指定した開始条件に該当するコモンイベントを開始する</summary>
        public void RunCommonEventsByTrigger(MailStatus timing, int dataID = -1)
        {
            // index counts every event, matched or not, so it equals the event's position in
            // data.commonEvents, which is the id StartCommonEvent expects. A negative dataID
            // matches every event with this trigger.
            int index = 0;
            foreach (CommonEvent e in RoomContext.data.commonEvents)
            {
                if (e.startCondition == (int)timing)
                {
                    if (dataID < 0 || e.conditionSwitch1ID == dataID)
                    {
                        StartCommonEvent(index, false, null);
                    }
                }
                index++;
            }
        }

        /// <summary>指定した開始条件に該当するコモンイベントを停止する</summary>
        public void StopCommonEventsByTrigger(MailStatus timing, int dataID = -1)
        {
            // Uses the same position counting and dataID rule as RunCommonEventsByTrigger.
            int index = 0;
            foreach (CommonEvent e in RoomContext.data.commonEvents)
            {
                if (e.startCondition == (int)timing)
                {
                    if (dataID < 0 || e.conditionSwitch1ID == dataID)
                    {
                        StopCommonEvent(index);
                    }
                }
                index++;
            }
        }

        public void SetSkillCoolTime(int dataID, double untilAt)
        {
            // Locks the list, as BuildPlayerInfo does when copying it. There is one entry per
            // dataID, and untilAt is cut to a uint.
            lock (saveData.skillCoolTimes)
            {
                PlayerCoolTime coolTime = saveData.skillCoolTimes.Find(x => x.dataID == dataID);
                if (coolTime == null)
                {
                    coolTime = new PlayerCoolTime { dataID = dataID };
                    saveData.skillCoolTimes.Add(coolTime);
                }
                coolTime.untilAt = (uint)untilAt;
            }
        }

        public void SetItemCoolTime(int dataID, double untilAt)
        {
            // Same scheme as SetSkillCoolTime, for item cool times.
            lock (saveData.itemCoolTimes)
            {
                PlayerCoolTime coolTime = saveData.itemCoolTimes.Find(x => x.dataID == dataID);
                if (coolTime == null)
                {
                    coolTime = new PlayerCoolTime { dataID = dataID };
                    saveData.itemCoolTimes.Add(coolTime);
                }
                coolTime.untilAt = (uint)untilAt;
            }
        }

        /// <summary>職業を変更します</summary>
        public void ChangeJob(int jobID, bool keepSharedSkills = false, bool keepUsableEquips = false)
        {
            // Setting the same job does nothing, and an id outside data.jobs is only logged to the
            // console.
            if (saveData.Job == jobID) return;
            if (jobID >= RoomContext.data.jobs.Count || jobID < 0)
            {
                Console.WriteLine(StringTable.GetString342());
                return;
            }
            GameJob oldJob = Helpers.GetAtOrDefault(RoomContext.data.jobs, saveData.Job, null);
            if (oldJob != null)
            {
                // Without keepSharedSkills every skill of the old job is forgotten; with it, only
                // the old skills that the new job does not also teach are forgotten.
                if (!keepSharedSkills)
                {
                    foreach (SkillData skill in oldJob.learnSkills)
                    {
                        ForgetSkill(skill.dataID, false);
                    }
                }
                else
                {
                    GameJob newJob = Helpers.GetAtOrDefault(RoomContext.data.jobs, jobID, null);
                    foreach (SkillData skill in oldJob.learnSkills)
                    {
                        if (newJob.learnSkills.FirstOrDefault(x => x.dataID == skill.dataID) == null)
                        {
                            ForgetSkill(skill.dataID, false);
                        }
                    }
                }
            }
            saveData.Job = jobID;
            // Skills of the new job are learned before the equipment is checked, and one init
            // update (flag 8) covers both.
            RefreshGameDataForJob();
            // With keepUsableEquips, only items the new job's traits do not allow are taken off;
            // otherwise every slot is cleared. Taken-off items stay in the bag.
            for (int i = 0; i < saveData.equipSlots.Count; i++)
            {
                if (keepUsableEquips)
                {
                    if (!Helpers.IsAllowedByTraits(Helpers.FindItem(RoomContext.data, saveData.equipSlots[i].dataID), saveData.Job))
                    {
                        saveData.equipSlots[i] = new TItem();
                    }
                }
                else
                {
                    saveData.equipSlots[i] = new TItem();
                }
            }
            SendPlayerInfo(8u);
            Avatar.OnTick();
            Avatar.SendUnitUpdate(2u, false);
        }

        public void SendPacket(Packet packet)
        {
            Client.Send(packet);
        }

        public void SendEnvelope(NetMessage message)
        {
            Client.Send(message);
        }

        public void SendPacketWithData(Packet.PacketType type, IExtensible data)
        {
            // Wraps the data in a NetMessage with target 0 before sending.
            Client.Send(new NetMessage(0ul, type, data));
        }

        public void SendBytes(byte[] data)
        {
            Client.Send(data);
        }

        public void ResetBroadcastTimer(float offset)
        {
            // The next autosave happens after `offset` seconds; for example offset 10 sets the
            // counter to 50, and Tick saves once 10 more seconds have passed.
            trafficUpdateTime = 60f - offset;
        }

        internal void Tick(float deltaTime)
        {
            // Each counter goes back to 0 when it fires, so any extra time in that tick is dropped
            // and not carried over.
            trafficUpdateTime += deltaTime;
            if (trafficUpdateTime >= 60f)
            {
                trafficUpdateTime = 0f;
                SaveToDatabase(false);
            }

            gameMoneyUpdateTime += deltaTime;
            if (gameMoneyUpdateTime >= 1f)
            {
                gameMoneyUpdateTime = 0f;
                ResetDailyFatigue(true);
            }
        }

        internal void TickInterpreters(float deltaTime)
        {
            // An exception from one runner is logged and ends the loop for this tick, so the
            // runners after it are not advanced until the next call.
            try
            {
                if (eventInterpreters.Count > 0)
                {
                    foreach (var eventInterpreter in eventInterpreters)
                    {
                        if (eventInterpreter != null)
                        {
                            eventInterpreter.AdvanceMessageWindow(deltaTime);
                        }
                    }
                }
            }
            catch (Exception e)
            {
                log.Warn(StringTable.GetString343(), e);
            }
        }

        public void SendPacketTo(ulong target, Packet.PacketType type, IExtensible data)
        {
            Client.Send(target, type, data);
        }

        /// <summary>クライアントへ送るプレイヤー情報を作成する</summary>
        public Player2 BuildPlayerInfo(uint flags = 0u)
        {
            // score is gameMoney capped to the int range. exp and maxEXP are measured from the
            // current level's total; with exps [100, 200, 300], level 2 and Exp 250, the client
            // gets exp 150 and maxEXP 200. At the last level both totals are 0, so maxEXP is 0.
            Player2 info = Client.GetTPlayer(flags);
            info.game = new PlayerGame
            {
                level = saveData.level,
                score = (int)Math.Min(2147483647L, saveData.gameMoney),
                scoreboardValue = ScoreboardValue,
                endGameState = endGameState,
                endGameScore = EndGameScore,
                team = TeamIndex,
                job = saveData.Job,
                gameMoney = saveData.gameMoney,
                exp = saveData.Exp - GetCurrentLevelExp(),
                maxEXP = GetNextLevelExp() - GetCurrentLevelExp(),
                fatigue = saveData.fatigue,
                maxFatigue = RoomContext.data.maxFatigue,
                isFatigue = RoomContext.data.isFatigue,
                gmLevel = RoomContext.game.player_id == id ? 1000 : 0
            };
            // Flag bit 4 adds the bag, bit 8 adds variables, skills, quick slots and collections,
            // and bit 16 adds both cool-time lists, each copied under its own lock.
            if ((flags & 4u) != 0u)
            {
                info.gameBag = new PlayerGameBag();
                info.gameBag.items.AddRange(saveData.items);
            }
            if ((flags & 8u) != 0u)
            {
                info.gameInit = new PlayerGameInit();
                info.gameInit.variables.AddRange(saveData.variables);
                info.gameInit.skills.AddRange(saveData.skills);
                info.gameInit.quickSlots.AddRange(saveData.quickSlots);
                info.gameInit.collection.AddRange(saveData.collections);
            }
            if ((flags & 16u) != 0u)
            {
                info.coolTimes = new PlayerCoolTimes();
                lock (saveData.skillCoolTimes)
                {
                    info.coolTimes.skills.AddRange(saveData.skillCoolTimes);
                }
                lock (saveData.itemCoolTimes)
                {
                    info.coolTimes.items.AddRange(saveData.itemCoolTimes);
                }
            }
            return info;
        }

        /// <summary>
        /// クライアントから届いたパケットを処理します
        /// </summary>
        public void HandlePacket(Packet packet)
        {
            // Every packet goes to the avatar, to the active trade session and to each running
            // common-event runner before the quick-slot request is handled here.
            Avatar.ProcessMessage(packet);
            trade?.HandlePacket(this, packet);
            foreach (KeyValuePair<int, EventRunner> pair in commonEventInterpreters)
            {
                pair.Value.HandlePacket(packet);
            }
            if (packet.type == Packet.PacketType.SetQuickSlot)
            {
                SetQuickSlot request = Helpers.GetExtensionValue<SetQuickSlot>(packet);
                // A quick-slot request without a quickSlot clears that index to the empty item -1
                // / skill -1 entry.
                if (request.quickSlot != null)
                {
                    Helpers.SetAtIfInRange(saveData.quickSlots, request.index, request.quickSlot);
                    return;
                }
                Helpers.SetAtIfInRange(saveData.quickSlots, request.index, new QuickSlot { itemID = -1L, skillDataID = -1 });
            }
        }

        /// <summary>プレイヤーの後始末をします。</summary>
        public void Cleanup()
        {
            // Saving must happen while isShutdown is still false, or the non-forced save would be
            // skipped. isShutdown is set last, after which CreateEventInterpreter returns null.
            SaveToDatabase(false);
            ClearParty();
            Avatar?.Destroy();
            foreach (EventRunner eventInterpreter in eventInterpreters)
            {
                eventInterpreter.ResetState();
            }
            eventInterpreters.Clear();
            foreach (KeyValuePair<int, EventRunner> pair in commonEventInterpreters)
            {
                pair.Value.ResetState();
            }
            commonEventInterpreters.Clear();
            isShutdown = true;
        }

        public void SendSystemMessage(string text, uint color = 0xFFFFFFFFu)
        {
            SendPacketTo(0ul, Packet.PacketType.Say, new Say { text = text, color = color });
        }

        public void AddGameMoney(long value, bool update = true)
        {
            // There is no upper bound, and negative amounts are accepted and subtract.
            if (value == 0L) return;
            saveData.gameMoney += value;
            if (update) SendPlayerInfo(0u);
        }

        public bool TrySpendGameMoney(long value, bool requireEnough = true, bool update = true)
        {
            // When the money is not enough and requireEnough is false, the balance drops to 0 and
            // true is returned, without sending player info.
            if (value > saveData.gameMoney)
            {
                if (!requireEnough)
                {
                    saveData.gameMoney = 0L;
                    return true;
                }
                return false;
            }
            saveData.gameMoney -= value;
            if (update) SendPlayerInfo(0u);
            return true;
        }

        /// <summary>指定したアイテムを指定個数だけ持ち物に入れられるかどうか</summary>
        public bool CanAddItem(int dataID, int count)
        {
            // Takes the count off the free space of existing stacks with the same dataID. For
            // example, with maxCount 99 and one stack of 90, a count of 5 fits and 20 leaves 11.
            if (count < 0) return false;
            for (int i = 0; i < saveData.items.Count; i++)
            {
                TItem item = saveData.items[i];
                if (item.id > 0L && item.dataID == dataID)
                {
                    TGameItem gameItem = Helpers.FindItem(RoomContext.data, dataID);
                    if (gameItem != null)
                    {
                        int space = gameItem.maxCount - item.count;
                        if (count > space)
                        {
                            count -= space;
                        }
                        else
                        {
                            count = 0;
                        }
                        if (count <= 0) return true;
                    }
                }
            }
            // Whatever the existing stacks do not absorb needs only the bag to be below
            // maxItemCount, and a full bag also triggers a notice to the player.
            if (saveData.items.Count >= maxItemCount)
            {
                SendMessage(GetFormattedText(StringTable.GetString344()));
                return false;
            }
            return true;
        }

        public bool AddItem(TItem item, bool update = true, bool notify = true)
        {
            // The item first fills matching stacks (IsSameItem) up to maxCount. Otherwise the
            // remaining item takes the first blank slot (id 0) or, if there is none, is appended
            // while the bag is below maxItemCount.
            bool placed = false;
            TGameItem gameItem = Helpers.FindItem(RoomContext.data, item.dataID);
            int count = item.count;
            for (int i = 0; i < saveData.items.Count; i++)
            {
                TItem slot = saveData.items[i];
                if (slot.id > 0L && Helpers.IsSameItem(item, slot))
                {
                    if (gameItem.maxCount <= slot.count) continue;
                    int moved = Math.Min(item.count, gameItem.maxCount - slot.count);
                    slot.count += moved;
                    item.count -= moved;
                    if (item.count > 0) continue;
                    placed = true;
                    break;
                }
                if (slot.id == 0L)
                {
                    placed = true;
                    saveData.items[i] = item;
                    break;
                }
            }
            if (!placed)
            {
                if (saveData.items.Count >= maxItemCount) return false;
                saveData.items.Add(item);
            }
            RoomContext.Emit(PacketId.ItemAdded, new object[] { Avatar, item });
            if (update) SendPlayerInfo(4u);
            // The notice shows the count the item had when it arrived, which is kept before
            // stacking lowered item.count.
            if (notify) SendMessageWithArg(0, StringTable.GetString345(), gameItem.name, count);
            return true;
        }

        public bool AddItemsByData(int dataID, int count, bool update = true, bool notify = true)
        {
            // A missing item definition, a negative count or a failed CanAddItem returns false
            // before anything changes.
            TGameItem gameItem = Helpers.GetAtOrDefault(RoomContext.data.items, dataID, null);
            if (gameItem == null || count < 0) return false;
            if (!CanAddItem(dataID, count)) return false;
            TItem item = null;
            int requested = count;
            // Fills existing stacks first. For example, with maxCount 10, a stack of 7 and a count
            // of 15, the stack reaches 10 and 12 remain.
            for (int i = 0; i < saveData.items.Count; i++)
            {
                item = saveData.items[i];
                if (item.id > 0L && item.dataID == dataID)
                {
                    int space = Math.Max(0, gameItem.maxCount - item.count);
                    if (count > space)
                    {
                        count -= space;
                        item.count = gameItem.maxCount;
                    }
                    else
                    {
                        item.count += count;
                        count = 0;
                    }
                    if (count <= 0) break;
                }
            }
            // The rest is split into new stacks of at most maxCount (10 and then 2 in the example)
            // until nothing is left or the bag reaches maxItemCount. A maxCount of 0 creates no
            // stacks.
            while (count > 0 && gameItem.maxCount > 0)
            {
                if (saveData.items.Count >= maxItemCount) break;
                if (count > gameItem.maxCount)
                {
                    item = GameManager.CreateItem(dataID, gameItem.maxCount, 0);
                    saveData.items.Add(item);
                    count -= gameItem.maxCount;
                }
                else
                {
                    item = GameManager.CreateItem(dataID, count, 0);
                    saveData.items.Add(item);
                    count = 0;
                }
            }
            // Succeeds if anything was added. The notice shows the amount actually added,
            // requested minus what is left, and ItemAdded carries the last item touched.
            if (requested != count)
            {
                RoomContext.Emit(PacketId.ItemAdded, new object[] { Avatar, item });
                if (update) SendPlayerInfo(4u);
                if (notify) SendMessageWithArg(0, StringTable.GetString345(), gameItem.name, requested - count);
                return true;
            }
            return false;
        }

        public bool RemoveItemById(long itemID, int count, bool notify = true, bool exact = true, bool keepEquipped = false)
        {
            if (count < 0) return false;
            // With keepEquipped, an equipped item is never removed.
            if (HasEquipItemId(itemID))
            {
                if (keepEquipped) return false;
            }
            for (int i = 0; i < saveData.items.Count; i++)
            {
                TItem item = saveData.items[i];
                if (item.id == itemID)
                {
                    // Asking for more than the stack holds fails; with exact it fails before
                    // anything changes.
                    if (count > item.count)
                    {
                        if (exact) return false;
                        if (item.count <= 0)
                        {
                            UnequipItem(itemID);
                            saveData.items.RemoveAt(i);
                        }
                        SendPlayerInfo(4u);
                        return false;
                    }
                    // A stack that reaches zero is unequipped and dropped from the bag. The notice
                    // uses a different message type for item types 8 and 10.
                    item.count -= count;
                    if (item.count <= 0)
                    {
                        UnequipItem(itemID);
                        saveData.items.RemoveAt(i);
                    }
                    TGameItem gameItem = Helpers.GetAtOrDefault(RoomContext.data.items, item.dataID, null);
                    if (gameItem != null)
                    {
                        if (notify)
                        {
                            if (gameItem.type == 8 || gameItem.type == 10)
                            {
                                SendMessageWithArg(2, StringTable.GetString346(), gameItem.name, count);
                            }
                            else
                            {
                                SendMessage(StringTable.GetString346(), gameItem.name, count);
                            }
                        }
                    }
                    RoomContext.Emit(PacketId.ItemRemoved, new object[] { Avatar, item });
                    SendPlayerInfo(4u);
                    return true;
                }
            }
            return false;
        }

        public bool RemoveItemsByData(int dataID, int count, bool requireAll = false, bool notify = true, bool keepEquipped = false)
        {
            TGameItem gameItem = Helpers.GetAtOrDefault(RoomContext.data.items, dataID, null);
            if (gameItem == null) return false;
            // With requireAll, the total across all stacks must cover the count before anything is
            // removed.
            if (requireAll && CountItems(dataID) < count) return false;
            int requested = count;
            int i = 0;
            // i is not advanced after RemoveAt because the next item shifts into index i. Items
            // are taken in bag order: with a count of 15 and two stacks of 10, the first is
            // removed and the second keeps 5.
            while (i < saveData.items.Count)
            {
                TItem item = saveData.items[i];
                // With keepEquipped, equipped stacks are skipped and left untouched.
                if (HasEquipItemId(item.id) && keepEquipped)
                {
                    i++;
                }
                else if (item.dataID == dataID)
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
                    if (item.count > 0) break;
                    UnequipItem(item.id);
                    saveData.items.RemoveAt(i);
                }
                else
                {
                    i++;
                }
            }
            // Returns false and sends no update when nothing was removed, for example when there
            // are no stacks of that dataID.
            if (requested > count)
            {
                if (notify)
                {
                    if (gameItem.type == 8 || gameItem.type == 10)
                    {
                        SendMessageWithArg(2, StringTable.GetString346(), gameItem.name, requested - count);
                    }
                    else
                    {
                        SendMessage(StringTable.GetString346(), gameItem.name, requested - count);
                    }
                }
            }
            else
            {
                return false;
            }
            SendPlayerInfo(4u);
            return true;
        }

        public void LearnSkill(int skillID, int level, bool update = true, bool notify = true)
        {
            GameSkill skill = Helpers.GetAtOrDefault(RoomContext.data.skills, skillID, null);
            if (skill == null) return;
            // Learning an already known skill sets its level to the given value, which may be
            // lower.
            SkillData learned = saveData.skills.Find(x => x.dataID == skillID);
            if (learned == null)
            {
                saveData.skills.Add(new SkillData { dataID = skillID, level = level });
            }
            else
            {
                learned.level = level;
            }
            // A skill not yet on any quick slot goes into the first slot empty of both item and
            // skill. When dpadType is 2, slots 1 and 5 are never used for this.
            if (!saveData.quickSlots.Exists(x => x.skillDataID == skillID))
            {
                for (int i = 0; i < saveData.quickSlots.Count; i++)
                {
                    if (RoomContext.data.dpadType == 2 && (i == 1 || i == 5)) continue;
                    if (saveData.quickSlots[i].itemID < 0L && saveData.quickSlots[i].skillDataID < 0)
                    {
                        saveData.quickSlots[i].skillDataID = skillID;
                        break;
                    }
                }
            }
            if (update) SendPlayerInfo(8u);
            if (notify) SendMessage(StringTable.GetString347(), skill.name, level);
        }

        public void ForgetSkill(int skillID, bool update = true)
        {
            if (Helpers.GetAtOrDefault(RoomContext.data.skills, skillID, null) == null) return;
            // Every copy of the skill is removed, and every quick slot pointing at it is cleared.
            saveData.skills.RemoveAll(x => x.dataID == skillID);
            for (int i = 0; i < saveData.quickSlots.Count; i++)
            {
                if (saveData.quickSlots[i].skillDataID == skillID)
                {
                    saveData.quickSlots[i].skillDataID = -1;
                }
            }
            if (update) SendPlayerInfo(8u);
        }

        public void ResetSkills(bool update = true)
        {
            // Clears all learned skills and every quick slot that holds a skill; item quick slots
            // are kept.
            saveData.skills.Clear();
            for (int i = 0; i < saveData.quickSlots.Count; i++)
            {
                if (saveData.quickSlots[i].skillDataID >= 0)
                {
                    saveData.quickSlots[i].skillDataID = -1;
                }
            }
            if (update) SendPlayerInfo(8u);
        }

        public void BroadcastPlayerInfo()
        {
            // Sends basic info (flags 0) to the whole room rather than just this client.
            RoomContext.BroadcastCommand(Packet.PacketType.RoomPlayerUpdated, new RoomPlayerUpdated { player = BuildPlayerInfo(0u) }, null);
        }

        /// <summary>
        /// プレイヤー情報をクライアントへ送ります
        /// </summary>
        public void SendPlayerInfo(uint flags = 0u)
        {
            SendPacketTo(0ul, Packet.PacketType.RoomPlayerUpdated, new RoomPlayerUpdated { player = BuildPlayerInfo(flags) });
        }

        public bool HasEquipItemId(long itemID)
        {
            return saveData.equipSlots.Exists(x => x != null && x.id > 0L && x.id == itemID);
        }

        public bool HasEquipDataId(int dataID)
        {
            return saveData.equipSlots.Exists(x => x != null && x.id > 0L && x.dataID == dataID);
        }

        public int CountItems(int dataID)
        {
            return saveData.items.Where(x => x.dataID == dataID).Sum(x => x.count);
        }

        public TItem FindItem(long key, bool byDataID = false)
        {
            // Finds the first bag entry whose id, or whose dataID when byDataID is true, equals
            // the key.
            return saveData.items.Find(x => (byDataID ? x.dataID : x.id) == key);
        }

        public SkillData FindSkill(int dataID)
        {
            return saveData.skills.Find(x => x.dataID == dataID);
        }

        public void RunCommonEvent(int eventID, bool restart = false, SkillCastInfo castInfo = null) => StartCommonEvent(eventID, restart, castInfo);

        /// <summary>指定したコモンイベントを開始します</summary>
        public void StartCommonEvent(int eventID, bool restart = false, SkillCastInfo castInfo = null)
        {
            // eventID is the index in data.commonEvents. Events that do not exist or have no page
            // are ignored, and the stack check guards chains of events that start other events.
            if (Avatar == null) return;
            CommonEvent commonEvent = Helpers.GetAtOrDefault(RoomContext.data.commonEvents, eventID, null);
            if (commonEvent == null || commonEvent.page == null) return;
            RuntimeHelpers.EnsureSufficientExecutionStack();
            lock (commonEventInterpreters)
            {
                EventRunner interpreter;
                // A new runner is made only when none is registered for this id or the registered
                // one has finished. If a runner is still active, restart queues a fresh start for
                // when it completes; without restart the call does nothing.
                if (!commonEventInterpreters.TryGetValue(eventID, out interpreter) || interpreter.IsFinished)
                {
                    // CreateEventInterpreter returns null after shutdown, and in that case nothing
                    // is registered or started.
                    interpreter = CreateEventInterpreter(RoomContext, Avatar.field, Avatar, commonEvent.page.commands, null, castInfo, eventID);
                    if (interpreter != null)
                    {
                        // On completion the dictionary entry is removed only if it is still this
                        // same runner, so a runner that has already replaced it is not removed by
                        // mistake.
                        interpreter.QueueCompletion(done =>
                        {
                            EventRunner current;
                            if (commonEventInterpreters.TryGetValue(eventID, out current) && done == current)
                            {
                                commonEventInterpreters.Remove(eventID);
                            }
                            RemoveInterpreter(done);
                        });
                        commonEventInterpreters[eventID] = interpreter;
                        interpreter.Start();
                        return;
                    }
                }
                else if (restart)
                {
                    interpreter.QueueCompletion(done => StartCommonEvent(eventID, true, null));
                }
            }
        }

        public void StopCommonEvent(int eventID)
        {
            lock (commonEventInterpreters)
            {
                EventRunner interpreter;
                // Removes the runner from both collections and resets it; an id with no runner
                // does nothing.
                if (commonEventInterpreters.TryGetValue(eventID, out interpreter))
                {
                    commonEventInterpreters.Remove(eventID);
                    interpreter.ResetState();
                    RemoveInterpreter(interpreter);
                }
            }
        }

        public bool GetSelfSwitch(string eventID, int index)
        {
            PlayerEventData eventData = saveData.eventData.Find(x => x.Id == eventID);
            // A missing event entry or an index outside the switch list reads as false.
            return eventData != null && Helpers.GetAtOrDefault(eventData.selfSwitches, index, false);
        }

        public void SetSelfSwitch(string eventID, int index, bool value)
        {
            PlayerEventData eventData = saveData.eventData.Find(x => x.Id == eventID);
            if (eventData == null)
            {
                eventData = new PlayerEventData { Id = eventID };
                saveData.eventData.Add(eventData);
            }
            // The switch list is brought to four entries before each write.
            Helpers.Resize(eventData.selfSwitches, 4);
            Helpers.SetAtIfInRange(eventData.selfSwitches, index, value);
        }

        public string GetMessage(int messageID, params object[] args)
        {
            return Client.Localize(messageID, args);
        }

        public string GetFormattedText(string text, params object[] args)
        {
            return Client.Localize(text, args);
        }

        public void SendMessage(string text, params object[] arguments)
        {
            Client.SendNotice(text, arguments);
        }

        public void SendMessageWithArg(int type, string text, params object[] arguments)
        {
            Client.SendNotice(type, text, arguments);
        }

        public void DisbandParty()
        {
            Avatar.party?.BroadcastPartyInfo();
        }

        public void ChangeFatigue(long value)
        {
            // Clamps the result to the range 0 to maxFatigue. For example, with a max of 100,
            // fatigue 90 plus 20 becomes 100.
            long result = saveData.fatigue + value;
            if (result >= RoomContext.data.maxFatigue)
            {
                result = RoomContext.data.maxFatigue;
            }
            if (result <= 0L)
            {
                result = 0L;
            }
            saveData.fatigue = result;
            SendPlayerInfo(0u);
        }

        /// <summary>日付が変わっていたら疲労度を回復させます</summary>
        public void ResetDailyFatigue(bool update = false)
        {
            if (RoomContext.data.isFatigue)
            {
                // Both times are moved forward by nine hours before the calendar dates are
                // compared, so the day changes at 15:00 UTC.
                DateTime last = Helpers.FromUnixSeconds((double)saveData.lastFatigueTime, false).AddHours(9d);
                DateTime now = DateTime.UtcNow.AddHours(9d);
                if (last.Year != now.Year || last.DayOfYear != now.DayOfYear)
                {
                    // A new day refills fatigue to the maximum and records the current time;
                    // player info is sent only when update is set.
                    saveData.fatigue = RoomContext.data.maxFatigue;
                    saveData.lastFatigueTime = (uint)Helpers.UnixTimeNow();
                    if (update)
                    {
                        SendPlayerInfo(0u);
                        return;
                    }
                }
            }
            else
            {
                // When the game does not use fatigue, both fields are kept at zero.
                saveData.fatigue = 0L;
                saveData.lastFatigueTime = 0u;
            }
        }

        public GameStorageModel GetStorageWithSize(int storageID, int size)
        {
            // Reuses the cached storage when the id matches. Otherwise it loads the storage, or
            // builds an unsaved new model when there is none, and then grows its item list to at
            // least `size` entries.
            if (storage == null || storage.storage_id != storageID)
            {
                storage = GameStorageModel.Get(RoomContext.game.id, Client.Id, storageID);
                if (storage == null)
                {
                    storage = new GameStorageModel { game_id = RoomContext.game.id, player_id = Client.Id, storage_id = storageID };
                }
            }
            if (storage.GetStorageData().items.Count < size)
            {
                Helpers.Resize(storage.GetStorageData().items, size);
            }
            return storage;
        }

        public GameStorageModel GetStorage(int storageID)
        {
            // Same cache rule as GetStorageWithSize, without growing the item list.
            if (storage == null || storage.storage_id != storageID)
            {
                storage = GameStorageModel.Get(RoomContext.game.id, Client.Id, storageID);
                if (storage == null)
                {
                    storage = new GameStorageModel { game_id = RoomContext.game.id, player_id = Client.Id, storage_id = storageID };
                }
            }
            return storage;
        }

        public bool StoreItem(int storageID, int dataID, int count)
        {
            lock (this)
            {
                // Puts a new stack of `count` into the first empty storage slot (id 0). The item
                // must have data marked canStorage and a free slot must exist; the bag is not
                // modified by this method.
                if (count <= 0) return false;
                if (storage == null || storage.storage_id != storageID)
                {
                    storage = GetStorage(storageID);
                }
                TGameItem gameItem = Helpers.FindItem(RoomContext.data, dataID);
                if (gameItem == null || !gameItem.canStorage) return false;
                StorageData storageData = storage.GetStorageData();
                TItem item = GameManager.CreateItem(dataID, count, 0);
                int index = storageData.items.FindIndex(x => x.id == 0L);
                if (index < 0) return false;
                Helpers.SetAtIfInRange(storageData.items, index, item);
                SendPacketWithData(Packet.PacketType.PutStorageResult, new PutStorage.PutStorageResult { status = 0 });
                storage.SaveAsync();
                return true;
            }
        }

        public bool RetrieveItem(int storageID, int dataID, int count)
        {
            lock (this)
            {
                if (count <= 0) return false;
                if (storage == null || storage.storage_id != storageID)
                {
                    storage = GetStorage(storageID);
                }
                StorageData storageData = storage.GetStorageData();
                // Takes from the first stack in storage with this dataID, and fails if that stack
                // holds fewer than count; the bag is not modified by this method.
                int index = storageData.items.FindIndex(x => x.id != 0L && x.dataID == dataID);
                if (index < 0) return false;
                TItem stored = storageData.items[index];
                if (stored.id == 0L) return false;
                if (count > stored.count) return false;
                stored.count -= count;
                // A stack emptied exactly to zero is replaced by a blank TItem so its slot can be
                // found as free again.
                if (stored.count == 0)
                {
                    Helpers.SetAtIfInRange(storageData.items, index, new TItem());
                }
                TakeStorage.TakeStorageResult result = new TakeStorage.TakeStorageResult();
                SendPacketWithData(Packet.PacketType.TakeStorageResult, result);
                storage.SaveAsync();
                return true;
            }
        }

        public void ClearStorage()
        {
            // Drops the cache, so the next storage call loads from the database again.
            storage = null;
        }

        public void RemoveInterpreter(EventRunner eventInterpreter)
        {
            // Resets the runner only if it was registered, so runners already removed are left
            // alone.
            if (eventInterpreters.Remove(eventInterpreter))
            {
                eventInterpreter.ResetState();
            }
        }

        public EventRunner CreateEventInterpreter(GameInstance game, MapInstance map, PlayerCharacter character, List<GameMapEventCommand> commands, MapEvent mapEvent, SkillCastInfo castInfo = null, int commonEventID = -1)
        {
            // Returns null once the player is shut down, and callers must handle that. Otherwise
            // the new runner is registered before it is returned.
            if (isShutdown) return null;
            EventRunner eventInterpreter = new EventRunner(game, map, character, commands, mapEvent, castInfo, commonEventID);
            eventInterpreters.Add(eventInterpreter);
            return eventInterpreter;
        }

        public void SetCharacter(int characterID)
        {
            // An id with no character entry is ignored; otherwise the save and the avatar are
            // updated together.
            GameCharacter character = Helpers.GetAtOrDefault(RoomContext.data.characters, characterID, null);
            if (character == null) return;
            saveData.characterID = characterID;
            Avatar.CharacterData = character;
        }

        public int StartTrade(RoomPlayer other)
        {
            // Fails with -14 if either player is already trading, the other is null or the other
            // is busy. On success the same TradeSession is stored on both players.
            lock (this)
            {
                if (trade != null || other == null || other.trade != null || other.isBusy)
                {
                    return -14;
                }
                trade = new TradeSession(other, this);
                other.trade = trade;
                return 0;
            }
        }

        public void ClearTrade(TradeSession session)
        {
            // Only clears the trade if it is the given session, so an old session cannot clear a
            // newer one.
            if (trade == session) trade = null;
        }

        public int RequestTrade(RoomPlayer other)
        {
            lock (this)
            {
                // Fails with -1 if either player is trading, the other is busy or null, or the
                // request is to oneself. Otherwise only the other player is sent a TradeRequest.
                if (trade != null || this == other || other == null || other.trade != null || other.isBusy)
                {
                    return -1;
                }
                other.SendPacketTo(0ul, Packet.PacketType.TradeRequest, new TradeRequest { senderID = Client.Id, senderName = name });
                return 0;
            }
        }

        /// <summary>このプレイヤーのゲームを終了させます</summary>
        internal void EndGame(int state, List<EndGameData> datas = null)
        {
            // State 0 means still playing. The state is set before allies are handled, so allies
            // that call back here stop at this check and the recursion ends.
            if (endGameState != 0) return;
            endGameState = state;
            if (RoomContext.data.gameType == 1)
            {
                GameTeam team = Helpers.GetAtOrDefault(RoomContext.data.teams, TeamIndex, null);
                // With enableAlliedVictory, a win (state 1) is passed on to every other player on
                // the same team.
                if (team != null && team.enableAlliedVictory && state == 1)
                {
                    foreach (RoomPlayer ally in RoomContext.players)
                    {
                        if (ally != this && ally.TeamIndex == TeamIndex)
                        {
                            ally.EndGame(state, datas);
                        }
                    }
                }
            }
            PlayerEndGame notice = new PlayerEndGame();
            notice.playerID = id;
            notice.state = state;
            if (datas != null)
            {
                notice.datas.AddRange(datas);
            }
            // The end notice, with any extra data, goes to the whole room; then a message that
            // depends on the state goes to this player.
            RoomContext.BroadcastCommand(Packet.PacketType.PlayerEndGame, notice, null);
            if (state == 1)
            {
                SendMessage(StringTable.GetString348());
                return;
            }
            if (state == 2)
            {
                SendMessage(StringTable.GetString349());
                return;
            }
            if (state == 3)
            {
                SendMessage(StringTable.GetString350());
            }
        }

        /// <summary>対象指定の条件にこのプレイヤーが当てはまるかどうか</summary>
        public bool MatchesTargetFilter(RoomPlayer other, IEnumerable<int> filters)
        {
            // Returns true on the first filter that matches, and false for an empty list. -5 to -8
            // mean team 0 to 3, -4 is another team than `other`, -3 is the same team, -2 is
            // anyone, -1 is only `other` itself, and a value of 0 or more is a slot number. For
            // example, filters {-3} with an `other` on the same team give true.
            foreach (int filter in filters)
            {
                if (filter == -5 && TeamIndex == 0) return true;
                if (filter == -6 && TeamIndex == 1) return true;
                if (filter == -7 && TeamIndex == 2) return true;
                if (filter == -8 && TeamIndex == 3) return true;
                if (filter == -4 && other != null && other.TeamIndex != TeamIndex) return true;
                if (filter == -3 && other != null && other.TeamIndex == TeamIndex) return true;
                if (filter == -2) return true;
                if (filter == -1 && other == this) return true;
                if (filter >= 0 && SlotIndex == filter) return true;
            }
            return false;
        }
    }
}
