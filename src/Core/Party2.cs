/*
 * Manages a player party: its member list, its leader, its join limits, and the packets and chat
 * that keep members informed. Joins go through AddPlayer, which checks CanJoin, asks an optional
 * script callback, adds the player, assigns a leader if there is none and notifies members.
 * RemovePlayer reverses this: it passes leadership to the first remaining member and disbands the
 * party once it is empty. Temporary parties skip the party-list packets and the chat. Ids come
 * from a static counter shared by all parties, and membership changes run under a lock on the
 * party object.
 */
namespace Core
{
    using System.Linq;
    using Commons.Server.Scripts;
    using Game;
    using Game.Messages;
    using GameData;
    using GameMessages;
    using Localization;
    using Unit = Game.Unit;

    public class Party2
    {
        /// <summary>
        /// Last id handed out; the constructor increments it under idLock, so ids start at 1 and
        /// are unique within the process.
        /// </summary>
        private static long nextId;

        static object idLock = new object[] { };

        /// <summary>
        /// Id of the leader, or -1 when the party has none; AddPlayer sets it for the first member
        /// and RemovePlayer reassigns or resets it.
        /// </summary>
        long masterPlayerId = -1;

        long partyId;

        string partyName;

        int maxPlayerCount = 4;

        int minimumLevel = 1;

        bool temporary;

        string partySecret;

        /// <summary>
        /// Set by Disband; after that AddPlayer refuses every join with -13.
        /// </summary>
        bool disbanded;

        InterpreterList<RoomPlayer> playerList = new InterpreterList<RoomPlayer>();

        public readonly ScriptParty ScriptHandle;

        GameInstance ownerGame;

        public long id
        {
            get
            {
                return partyId;
            }
            private set
            {
                partyId = value;
            }
        }

        public int maxPlayers
        {
            get
            {
                return maxPlayerCount; 
            }
            set
            {
                maxPlayerCount = value; 
            }
        }

        public int minLevel
        {
            get
            {
                return minimumLevel; 
            }
            set
            {
                minimumLevel = value; 
            }
        }

        public string name
        {
            get
            {
                return partyName;
            }
            set
            {
                partyName = value; 
            }
        }

        public bool isTemporary
        {
            get
            {
                return temporary;
            }
            set
            {
                temporary = value; 
            }
        }

        public string secret
        {
            get
            {
                return partySecret;
            }
            set
            {
                partySecret = value;
            }
        }

        public InterpreterList<RoomPlayer> players
        {
            get
            {
                return playerList;
            }
            private set
            {
                playerList = value;
            }
        }

        public RoomPlayer masterPlayer
        {
            get
            {
                return playerList.FirstOrDefault(IsMaster);
            }
        }

        public GameInstance room
        {
            get
            {
                GameInstance result = null;
                // Looks for the leader among the members. It returns the leader's RoomContext if
                // set, null if the leader has none, and the owning game only when no member has
                // the leader id.
                foreach (RoomPlayer item in players)
                {
                    if (item.id == masterPlayerId)
                    {
                        if (item.RoomContext != null)
                        {
                            return item.RoomContext;
                        }

                        return result;
                    }
                }

                return ownerGame;
            }
        }

        /// <summary>
        /// そのパーティがパスワードを設定しているか
        /// </summary>
        public bool HasSecret()
        {
            return !string.IsNullOrEmpty(secret);
        }

        /// <summary>
        /// Counts by enumerating the members rather than reading Count.
        /// </summary>
        public int playerCount { get { return players.Skip(0).Count(); } }

        public Party2(GameInstance game)
        {
            ownerGame = game;
            ScriptHandle = new Commons.Server.Scripts.ScriptParty(game.scriptManager, this);
            // The lock stops two parties created at the same moment from getting the same id.
            lock (idLock)
            {
                id = (++nextId);
            }
        }

        /// <summary>
        /// このパーティに指定の Player を参加させることが可能か確認する
        /// </summary>
        /// <returns>return >= 0 が可能</returns>
        public int CanJoin(RoomPlayer player)
        {
            return this.CanJoin(player, false);
        }

        /// <summary>
        /// このパーティに指定の Player を参加させることが可能か確認する
        /// </summary>
        /// <returns>return >= 0 が可能</returns>
        public int CanJoin(RoomPlayer player, bool isIgnorePlayerCount)
        {
            // プレイヤー上限超えてないか
            if (isIgnorePlayerCount)
            {
                // With the count limit relaxed, a party exactly at its limit still accepts one
                // more player. With maxPlayers 4, a count of 4 passes here but fails the strict
                // check below, and a count of 5 fails both checks.
                if (players.Count > maxPlayers)
                {
                    return -15; // 上限超えてメンバー足りない
                }
            }
            else if (players.Count >= maxPlayers)
            {
                return -15; // 上限超えてメンバー足りない
            }

            // レベル
            if (player.saveData.level < minLevel)
            {
                return -16; // レベル下限下回ってるので入れない
            }

            return 0; // OK
        }

        /// <summary>
        /// このパーティに指定の Player を参加させる
        /// </summary>
        public int AddPlayer(ulong user, RoomPlayer player)
        {
            // A disbanded party refuses everyone, including players who are already listed.
            if (disbanded)
            {
                return -13;
            }

            lock (this)
            {
                // True when the player is new to the party. An existing member skips the checks
                // and the chat, but still gets the notifications, the leader check and the unit
                // updates below.
                bool flag = !(players.Contains(player));

                if (flag)
                {
                    // パーティ参加できるか確認
                    int ret = this.CanJoin(player);
                    // Any failing CanJoin code, such as -15 or -16, is returned unchanged.
                    if (!ResultCode.IsSuccess(ret))
                    {
                        return ret;
                    }

                    if (ownerGame.scriptManager.playerJoinPartyCallback != null)
                    {
                        try
                        {
                            MoonSharp.Interpreter.DynValue retDynValue = ownerGame.scriptManager.playerJoinPartyCallback.Call(player.ScriptPlayer, ScriptHandle); // 参加前のイベント
                            // A callback that returns false vetoes the join with -1. A script
                            // runtime error is reported in game chat instead, and the join goes
                            // ahead.
                            if (retDynValue.CastToBool() == false)
                            {
                                return -1;
                            }
                        }
                        catch (MoonSharp.Interpreter.ScriptRuntimeException exception)
                        {
                            ownerGame.BroadcastChat(0xffff0000, StringTable.GetString355() + exception.DecoratedMessage);
                        }
                    }

                    // The player leaves any previous party before being listed here.
                    player.ClearParty();

                    // メンバー追加
                    players.Add(player);
                }

                // マスター権限
                if (masterPlayerId < 0)
                {
                    // The first player to join becomes the leader.
                    masterPlayerId = player.id;
                }

                // パーティ一覧更新
                if (!isTemporary)
                {
                    // The joining player receives JoinPartyResult addressed to the user argument,
                    // and every other member receives PartyUpdated addressed to 0. Each packet
                    // carries a freshly built party snapshot.
                    foreach (RoomPlayer member in players)
                    {
                        if (member == player)
                        {
                            //アサイン
                            member.SendPacketTo(user, Packet.PacketType.JoinPartyResult, new JoinParty.JoinPartyResult()
                            {
                                status = 0,
                                party = BuildPartyInfo()
                            });
                        }
                        else
                        {
                            //インサート or アップデート
                            member.SendPacketTo(0ul, Packet.PacketType.PartyUpdated, new PartyUpdated()
                            {
                                party = BuildPartyInfo()
                            });
                        }
                    }
                }

                // The player is linked to the party only after the notifications, and this also
                // happens for existing members.
                player.SetParty(this);

                foreach (RoomPlayer item in players)
                {
                    // Every member's avatar is refreshed, not only the joiner's.
                    item.Avatar.SendUnitUpdate(0u, false);
                }

                // メッセージ
                if (flag)
                {
                    if (!isTemporary)
                    {
                        // 全員 に○○が参加しました
                        BroadcastChat(0xff00ff00, StringTable.GetString356(), player.name);
                        // ○○ にパーティ○○への参加しました
                        player.SendMessage(StringTable.GetString357(), this.name);
                    }
                }

                // 2 means joined, whether the player was new or already a member.
                return 2; // 加入完了
            }
        }

        /// <summary>
        /// このパーティに指定の Player を離脱させる
        /// </summary>
        public bool RemovePlayer(RoomPlayer player)
        {
            return this.RemovePlayer(player, false);
        }

        /// <summary>
        /// このパーティに指定の Player を離脱させる
        /// </summary>
        public bool RemovePlayer(RoomPlayer player, bool isKick)
        {
            lock (this)
            {
                //パーティに入ってなかったら失敗
                if (!players.Contains(player))
                {
                    return false;
                }

                if (ownerGame.scriptManager.playerLeavePartyCallback != null)
                {
                    try
                    {
                        // The leave callback's return value is ignored, so a script can observe a
                        // departure but not block it; script errors go to game chat.
                        ownerGame.scriptManager.playerLeavePartyCallback.Call(player.ScriptPlayer, ScriptHandle); // 退出前のイベント
                    }
                    catch (MoonSharp.Interpreter.ScriptRuntimeException exception)
                    {
                        ownerGame.BroadcastChat(0xffff0000, StringTable.GetString358() + exception.DecoratedMessage);
                    }
                }

                //プレイヤーリストから削除
                players.Remove(player);

                // マスター権限の委譲
                if (masterPlayerId == player.id)
                {
                    // Leadership passes to the first remaining member in list order, or to nobody
                    // (-1) when the list is now empty.
                    masterPlayerId = (players.Count) switch { 0 => -1, _ => players.First().id };
                }

                player.ClearPartyIfMatches(this);

                if (!isTemporary)
                {
                    // 通知
                    BroadcastChat(0xff00ff00, ((isKick) ? (StringTable.GetString360()) : (StringTable.GetString359())), player.name);
                    player.SendMessage(((isKick) ? (StringTable.GetString362()) : (StringTable.GetString361())), name);
                }

                // Sent after the removal, so only the remaining members receive the updated list;
                // the departed player instead gets the unit update and LeavePartyResult below.
                BroadcastPartyInfo(); // 全員にリスト更新を通知

                player.Avatar.SendUnitUpdate(0u, false);
                // パーティ脱退
                player.SendPacketTo(0ul, Packet.PacketType.LeavePartyResult, new LeaveParty.LeavePartyResult()
                {
                    status = 2
                });

                if (players.Count == 0)
                {
                    // When the last member leaves, the party disbands and refuses any further
                    // joins.
                    Disband();
                }

                return true;
            }
        }

        /// <summary>
        /// このパーティから指定のプレイヤーを追放する
        /// </summary>
        public bool RemovePlayerById(long playerID)
        {
            foreach (RoomPlayer item in players)
            {
                if (item.id == playerID)
                {
                    // Always treated as a kick. The method returns right after the removal, so the
                    // member list is never enumerated after it has changed.
                    this.RemovePlayer(item, true);
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// このパーティを消去
        /// </summary>
        public void Disband()
        {
            // Set before the party is removed from the game, so any later AddPlayer fails with
            // -13.
            disbanded = true;
            ownerGame.RemoveParty(this);
        }

        /// <summary>
        /// このパーティに参加してるプレイヤーにパーティリストを送る
        /// </summary>
        public void BroadcastPartyInfo()
        {
            SendPacketToAll(0ul, Packet.PacketType.PartyUpdated, new PartyUpdated()
            {
                party = BuildPartyInfo()
            });
        }

        /// <summary>
        /// パーティ形式のオブジェクトを構築して返す
        /// </summary>
        public global::Game.Messages.Party2 BuildPartyInfo()
        {
            _ = this.room;

            global::Game.Messages.Party2 info = new global::Game.Messages.Party2();
            info.Id = id;
            info.masterPlayerID = masterPlayerId;
            info.maxPlayers = maxPlayers;
            info.minLevel = minLevel;
            info.Name = name;
            info.secret = secret;

            foreach (RoomPlayer item in players)
            {
                // The map id comes from the leader's avatar. It stays unset when the leader is on
                // no field or is not a member.
                if (item.id == masterPlayerId && item.Avatar.@field != null)
                {
                    info.mapID = item.Avatar.@field.DataId;
                }

                info.players.Add(new Player2()
                {
                    id = item.id,
                    @public = new PlayerPublic()
                    {
                        name = item.name,
                        level = item.saveData.level,
                        dead = item.Avatar.IsDead
                    }
                });
            }
            return info;
        }

        /// <summary>
        /// システムチャット
        /// </summary>
        public void BroadcastChat(uint color, string format, params object[] arguments)
        {
            foreach (RoomPlayer member in players)
            {
                // Text is formatted separately for each member, and the sender id is -1 rather
                // than a player's id.
                member.SendPacketTo(0ul, Packet.PacketType.Say, new Say()
                {
                    playerID = -1L,
                    text = member.GetFormattedText(format, arguments),
                    color = color
                });
            }
        }

        /// <summary>
        /// システムメッセージ
        /// </summary>
        public void NotifyAll(string format, params object[] arguments)
        {
            foreach (RoomPlayer item in players)
            {
                item.SendMessage(format, arguments);
            }
        }

        public void SendToAll(Packet packet)
        {
            foreach (RoomPlayer item in players)
            {
                item.SendPacket(packet);
            }
        }

        public void SendPacketToAll(ulong user, Packet.PacketType type, ProtoBuf.IExtensible data)
        {
            foreach (RoomPlayer item in players)
            {
                item.SendPacketTo(user, type, data);
            }
        }

        public void HandleContext(Unit source, Unit target)
        {
        }

        public bool HasRoomFor(RoomPlayer player)
        {
            // This is only the strict count check from CanJoin; level and the player argument play
            // no part.
            if (players.Count >= maxPlayers)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// パーティリーダーの移譲
        /// </summary>
        public void ChangeLeader(RoomPlayer requester, long newLeaderId)
        {
            // Only the current leader can hand over leadership; requests from anyone else are
            // ignored silently.
            if (masterPlayerId != requester.id)
            {
                return;
            }
            RoomPlayer newLeader = null;
            foreach (RoomPlayer item in players)
            {
                if (item.id == newLeaderId)
                {
                    masterPlayerId = item.id;
                    newLeader = item;
                    break;
                }
            }
            // When newLeaderId is not a member, nothing changes and no message is sent. A leader
            // choosing themselves still triggers the messages.
            if (newLeader != null)
            {
                BroadcastChat(0xff00ff00, StringTable.GetString363(), newLeader.name);
                // The requester and the new leader get the same message text.
                requester.SendMessage(StringTable.GetString364(), newLeader.name);
                newLeader.SendMessage(StringTable.GetString364(), newLeader.name);
                BroadcastPartyInfo();
            }
        }

        private bool IsMaster(RoomPlayer player)
        {
            // Used by masterPlayer to pick the member whose id equals the leader id.
            return player.id == masterPlayerId;
        }
    }
}
