/*
 * Runs a lobby room that players join, chat in and start a game from, shared through the static
 * singleRoom that Get creates on first use. Joining, leaving, slot moves and starting each lock
 * the room instance, and every change is broadcast to members through SendPacket. Update must be
 * called regularly with elapsed seconds: it counts down from STARTING to STARTED once per second,
 * then destroys the room five seconds later. Destroying kicks all members and clears singleRoom,
 * so the next Get builds a fresh room. The constructor loads game project data from Game.neko
 * under the world server's root directory, which sets the player limit and team values.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Commons.Server.Models;
using MoonSharp.Interpreter;
using network;
using ProtoBuf;

namespace Commons.Server.UseMapRoom
{
    internal class TestUseMapRoom
    {
        private static readonly object LOCK = new object();

        public enum State
        {
            IDLE,
            STARTING,
            STARTED
        }

        /// <summary>
        /// _IDGenerator is pre-incremented under this lock, so each room gets a distinct id
        /// starting at 1.
        /// </summary>
        private static readonly object _IDGeneratorLock = new object[0];
        private static long _IDGenerator;

        /// <summary>
        /// 재시작시 이전 방정보를 복구하지 않기 때문에 일단은 Singleton방식으로 대기방을 운영
        /// </summary>
        public static TestUseMapRoom singleRoom { get; private set; } = null;

        public readonly long id;
        public string name;
        public string secret;
        public State state { get; private set; } = State.IDLE;
        public bool destroyed { get; private set; } = false;

        private float stateTimer = 0;
        private int stateValue = 0;
        private string host;

        /// <summary>
        /// The check and the creation both happen under LOCK, so concurrent callers never build two
        /// rooms. After Destroy clears singleRoom, the next call creates a new one.
        /// </summary>
        public static TestUseMapRoom Get()
        {
            lock (LOCK)
            {
                if (singleRoom == null)
                {
                    singleRoom = new TestUseMapRoom("Hello", null);
                }

                return singleRoom;
            }
        }

        public TestUseMapRoom(string name, string secret)
        {
            lock (_IDGeneratorLock)
            {
                id = ++_IDGenerator;
            }

            // Countdown length in seconds, used by Update. A local server shortens it from 5 to 2.
            startTime = 5;
            if (WorldServer.Get().localServer)
            {
                startTime = 2;
            }

            // The file is read, decompressed and parsed from memory. The loaded maxPlayers then
            // replaces the field initializer's 8, because initializers run before this constructor
            // body.
            using (MemoryStream ms =
                new MemoryStream(Utility.Decompress(NekoFile.ReadAllBytes(Path.Combine(
                    WorldServer.Get().rootDir, "Game.neko")))))
            {
                _data = NekoProjectLoader.Load(ms);
            }

            this.name = name;
            this.secret = string.IsNullOrEmpty(secret) ? null : secret;
            maxPlayerCount = _data.maxPlayers;
            NekoProjectLoader.InitValues(_data.teams, _data);
        }

        private readonly int maxPlayerCount = 8;
        private long masterPlayerID = 0;
        private long gameID = 1;
        private network.TGameProject _data;

        public CopyOnWriteArrayList<TestUseMapRoomPlayer> players { get; private set; } =
            new CopyOnWriteArrayList<TestUseMapRoomPlayer>();

        /// <summary>
        /// Counts only non-null entries, so it can be lower than players.Count.
        /// </summary>
        public int playerCount
        {
            get { return players.Count(x => x != null); }
        }

        public TestUseMapRoomPlayer GetPlayerByID(long id)
        {
            return players.FirstOrDefault(x => x.id == id);
        }

        /// <summary>
        /// The destroyed check applies to everyone. A player already in the list skips the other
        /// checks and just gets a fresh room snapshot, so a repeat join still returns true. A new
        /// player is refused when the room is full or no longer IDLE.
        /// </summary>
        public bool JoinPlayer(ulong packetID, TestUseMapRoomPlayer player)
        {
            lock (this)
            {
                if (destroyed) return false;
                if (!players.Contains(player))
                {
                    if (playerCount >= maxPlayerCount) return false; // 방이 가득참
                    if (state != State.IDLE) return false; // 이미 게임 시작됨
                    // Removes the player from any previous room, which broadcasts their departure
                    // there, before they are added to this one.
                    player.LeaveUseMapRoom();

                    {
                        // Free slots are 0..maxPlayerCount-1 minus the slots held by current
                        // members. The full-room check above leaves at least one. For example,
                        // with 8 slots and members in 0, 1 and 3, the set holds {2,4,5,6,7}, and
                        // First takes one of them in the set's enumeration order.
                        HashSet<int> avaliableSlots = new HashSet<int>(Enumerable.Range(0, maxPlayerCount));
                        for (int i = 0; i < players.Count; i++)
                        {
                            avaliableSlots.Remove(players[i].slot);
                        }

                        player.slot = avaliableSlots.First();
                    }

                    players.Add(player);

                    {
                        // The first player to join becomes master. LeavePlayer hands mastership on
                        // when the master leaves.
                        if (masterPlayerID == 0)
                        {
                            masterPlayerID = player.id;
                        }
                    }
                    // 다른 플레이어들에게 전파
                    JoinUseMapRoom j = new JoinUseMapRoom();
                    j.player = player.Dump();
                    // The joiner is skipped in this broadcast and learns the room state from the
                    // Result sent below.
                    SendPacket(0, Packet.Type.JoinUseMapRoom, j, player);
                    player.HandleJoinedUseMapRoom(this);
                }

                JoinUseMapRoom.Result r = new JoinUseMapRoom.Result();
                r.room = Dump();
                r.myPlayerID = player.id;
                player.SendPacket(packetID, Packet.Type.JoinUseMapRoomResult, r);
                return true;
            }
        }

        private int startTime;

        /// <summary>
        /// Expects dt in seconds. stateTimer builds up to a full second and is then reset to 0,
        /// which drops any excess. With startTime 5, stateValue runs from 1 to 5, so the labels
        /// read 5, 4, 3, 2, 1 (startTime - stateValue + 1). On the fifth tick the room switches to
        /// STARTED and broadcasts its new state.
        /// </summary>
        internal void Update(float dt)
        {
            if (state == State.STARTING)
            {
                stateTimer += dt;
                if (stateTimer >= 1)
                {
                    stateTimer = 0;
                    stateValue += 1;
                    SendCenterLabel((startTime - stateValue + 1) + "초 후 게임을 시작합니다!");
                    if (stateValue >= startTime)
                    {
                        stateValue = 0;
                        // Host goes out to clients through Dump once the room has started; before
                        // that it is null.
                        host = "game.example:5000";
                        state = State.STARTED;
                        SendRoomUpdated();
                    }
                }
            }
            else if (state == State.STARTED)
            {
                // stateTimer was reset to 0 at the switch to STARTED, so this measures five
                // seconds from the start.
                stateTimer += dt;
                if (stateTimer >= 5)
                {
                    stateTimer = 0;
                    Destroy();
                }
            }
        }

        /// <summary>
        /// Returns false if the player was not a member. When the master leaves, mastership passes
        /// to the first non-null member, or the room is destroyed if no one is left. The leave
        /// notice then reaches only the remaining members, because the leaver is already out of the
        /// list.
        /// </summary>
        public bool LeavePlayer(TestUseMapRoomPlayer player)
        {
            lock (this)
            {
                if (!players.Remove(player)) return false;
                player.HandleLeftUseMapRoom(this);
                if (masterPlayerID == player.id) // 방장이 나가면 위임처리
                {
                    if (playerCount == 0) Destroy();
                    else masterPlayerID = players.FirstOrDefault(x => x != null).id;
                }

                LeaveUseMapRoom d = new LeaveUseMapRoom();
                d.playerID = player.id;
                SendPacket(0, Packet.Type.LeaveUseMapRoom, d);
                return true;
            }
        }

        public void SendRoomUpdated()
        {
            UseMapRoomUpdated r = new UseMapRoomUpdated();
            r.room = Dump();
            SendPacket(0, Packet.Type.UseMapRoomUpdated, r);
        }

        /// <summary>
        /// Every broadcast in this class passes packetID 0; only the join reply uses the request's
        /// id. without skips one member by reference, and null entries are skipped.
        /// </summary>
        public void SendPacket(ulong packetID, Packet.Type type, IExtensible ex, TestUseMapRoomPlayer without = null)
        {
            foreach (TestUseMapRoomPlayer p in players)
            {
                if (p == without) continue;
                p?.SendPacket(packetID, type, ex);
            }
        }

        /// <summary>
        /// Sends each member a kick packet but leaves them in players. Setting destroyed makes
        /// JoinPlayer refuse further joins. singleRoom is cleared only if it still points to this
        /// room.
        /// </summary>
        public void Destroy()
        {
            foreach (TestUseMapRoomPlayer p in players)
            {
                p.SendPacket(0, Packet.Type.KickedFromUseMapRoom, new KickedFromUseMapRoom());
            }

            destroyed = true;

            if (singleRoom == this)
            {
                singleRoom = null;
            }
        }

        /// <summary>
        /// Full snapshot that includes each member's Dump. DumpStub below carries the same fields
        /// without the player list.
        /// </summary>
        public network.TUseMapRoom Dump()
        {
            TUseMapRoom r = new TUseMapRoom();
            r.id = id;
            r.name = name;
            r.state = (int) state;

            r.host = host;
            r.gameID = gameID;

            r.playerCount = playerCount;
            r.maxPlayerCount = maxPlayerCount;

            foreach (TestUseMapRoomPlayer p in players)
            {
                r.players.Add(p.Dump());
            }

            return r;
        }

        public network.TUseMapRoom DumpStub()
        {
            TUseMapRoom r = new TUseMapRoom();
            r.id = id;
            r.name = name;
            r.state = (int) state;

            r.host = host;
            r.gameID = gameID;

            r.playerCount = playerCount;
            r.maxPlayerCount = maxPlayerCount;

            return r;
        }

        public void SendCenterLabel(string text)
        {
            network.SendCenterLabel p = new network.SendCenterLabel();
            p.text = text;
            SendPacket(0, Packet.Type.SendCenterLabel, p);
        }

        /// <summary>
        /// Only an IDLE room can start; otherwise it returns -1. Resetting stateTimer makes the
        /// first countdown tick arrive a full second after this call.
        /// </summary>
        internal int StartGame(TestUseMapRoomPlayer sender)
        {
            lock (this)
            {
                if (state != State.IDLE) return -1; // 이미 시작중이라 시작할 수 없음
                state = State.STARTING;
                stateTimer = 0;

                SendCenterLabel("잠시 후 게임을 시작합니다!");
                return 0; // success
            }
        }

        /// <summary>
        /// The master check comes first and returns -50; a target not in the room returns -8.
        /// LeavePlayer removes the target and broadcasts the leave to the others. The target then
        /// gets the kick packet directly, since it is no longer in the list.
        /// </summary>
        internal int KickPlayer(TestUseMapRoomPlayer sender, long targetID)
        {
            TestUseMapRoomPlayer target = GetPlayerByID(targetID);
            if (sender.id != masterPlayerID) return -50; // 강퇴 권한이 없습니다!
            if (target == null) return -8; // "해당 대상을 찾을 수 없습니다!"

            LeavePlayer(target);
            target.SendPacket(0, Packet.Type.KickedFromUseMapRoom, new KickedFromUseMapRoom());
            return 0; // success
        }

        /// <summary>
        /// Returns -1 when the sender is not in the room, when the slot is outside
        /// 0..maxPlayerCount-1, or when the slot is already held, including the sender's own
        /// current slot. On success it broadcasts the whole room.
        /// </summary>
        internal int MoveToSlot(TestUseMapRoomPlayer sender, int newSlot)
        {
            lock (this)
            {
                TestUseMapRoomPlayer player = GetPlayerByID(sender.id);
                if (player == null) return -1; // not in room
                if (newSlot < 0 || newSlot >= maxPlayerCount) return -1; // invalid range
                if (players.Any(x => x.slot == newSlot)) return -1; // slot taken

                player.slot = newSlot;
                SendRoomUpdated();
                return 0;
            }
        }
    }
}
