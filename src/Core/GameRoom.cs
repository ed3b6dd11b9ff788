/*
 * A lobby room that gathers PlayerSessions, counts down, announces the start, then removes itself.
 * GetSingleRoom lazily creates one shared room. Destroy clears it, so the next call builds a fresh
 * room with a new id. Join, Leave, StartCountdown and ChangeSlot lock the room while they change
 * its players or state. Update moves it from Countdown to Started using accumulated time,
 * broadcasting one message per countdown second and then publishing the host's local address. Five
 * seconds after the start it kicks everyone and destroys itself. The player limit and team setup
 * come from a project file read in the constructor.
 */
using Commons.Server.Models;
using Game;
using Game.Messages;
using GameData;
using GameMessages;
using Localization;
using ProtoBuf;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace Core
{
    class GameRoom
    {
        public enum RoomState : int
        {
            Waiting = 0,
            Countdown = 1,
            Started = 2,
        }

        /// <summary>
        /// Cleared by Destroy, so a finished room is replaced on the next GetSingleRoom call.
        /// </summary>
        private static GameRoom singleRoomInstance;

        /// <summary>
        /// Incremented under idLock, so ids start at 1 and never repeat within the process.
        /// </summary>
        private static long lastRoomId;

        private static readonly object singleRoomLock = new object();

        private static readonly object idLock = new object[0];

        public static GameRoom singleRoom
        {
            get
            {
                return GameRoom.singleRoomInstance;
            }
            private set
            {
                GameRoom.singleRoomInstance = value;
            }
        }

        public readonly long id;

        public string roomName;

        public string gameId;

        private RoomState roomState;

        /// <summary>
        /// Time accumulated since the last countdown step or since the start. It is reset each
        /// countdown second and by StartCountdown.
        /// </summary>
        private float elapsed;

        /// <summary>
        /// Countdown seconds already announced, reset to 0 when the room starts.
        /// </summary>
        private int countdownTicks;

        /// <summary>
        /// Null until the countdown ends, then the host player's local address, or null if the host
        /// has no session.
        /// </summary>
        private string host;

        /// <summary>
        /// Set to 1 here, never changed in this class, and reported as gameID.
        /// </summary>
        private long gameNumber = 1;

        private bool isDestroyed;

        private BuffCollection<PlayerSession> playerList = new BuffCollection<PlayerSession>();

        /// <summary>
        /// The 8 is replaced by the project's maxPlayers in the constructor.
        /// </summary>
        private readonly int maxPlayers = 8;

        /// <summary>
        /// 0 means no host yet. The first player to join becomes host.
        /// </summary>
        private long hostPlayerId;

        private GameProject project;

        /// <summary>
        /// Number of countdown seconds: 5, or 2 on a local server.
        /// </summary>
        private int countdownSeconds;

        public static GameRoom GetSingleRoom()
        {
            object obj = GameRoom.singleRoomLock;
            GameRoom result;
            lock (obj)
            {
                if (GameRoom.singleRoom == null)
                {
                    // The shared room is created with no game id.
                    GameRoom.singleRoom = new GameRoom(StringTable.mvt(), null);
                }
                result = GameRoom.singleRoom;
            }
            return result;
        }

        public RoomState state
        {
            get
            {
                return this.roomState;
            }
            private set
            {
                this.roomState = value;
            }
        }

        public bool destroyed
        {
            get
            {
                return this.isDestroyed;
            }
            private set
            {
                this.isDestroyed = value;
            }
        }

        public BuffCollection<PlayerSession> players
        {
            get
            {
                return this.playerList;
            }
            private set
            {
                this.playerList = value;
            }
        }

        public int playerCount
        {
            get
            {
                // Null entries are not counted, matching the null checks in Broadcast and Leave.
                return this.players.Count((PlayerSession a) => a != null);
            }
        }

        public PlayerSession FindPlayer(long a)
        {
            // Returns null when no player has that id.
            return this.players.FirstOrDefault((PlayerSession b) => b.PlayerId == a);
        }

        public GameRoom(string a, string b)
        {
            lock (GameRoom.idLock)
            {
                // The increment runs under a lock so rooms created at the same time never share an
                // id.
                this.id = (GameRoom.lastRoomId += 1L);
            }
            this.countdownSeconds = 5;
            if (NetworkServer.Instance2().localServer)
            {
                this.countdownSeconds = 2;
            }
            // The lobby project file under the server root is decrypted, then decompressed in
            // memory, before it is parsed. Any failure here throws out of the constructor and out
            // of GetSingleRoom.
            using (MemoryStream memoryStream = new MemoryStream(Helpers.Decompress(EncryptedFileReader.ReadDecrypted(Path.Combine(NetworkServer.Instance2().rootDir, StringTable.mvu())))))
            {
                this.project = TeamBalancer.LoadLobby(memoryStream);
            }
            this.roomName = a;
            // An empty game id is stored as null.
            this.gameId = ((!string.IsNullOrEmpty(b)) ? b : null);
            if (this.maxPlayers != this.project.maxPlayers)
            {
                this.maxPlayers = this.project.maxPlayers;
            }
            TeamBalancer.BalanceTeams(this.project.teams, this.project);
        }

        public bool Join(ulong a, PlayerSession b)
        {
            lock (this)
            {
                if (this.destroyed)
                {
                    return false;
                }
                // A player who is already a member skips every check and only gets the enter-room
                // reply again.
                if (!this.players.Contains(b))
                {
                    if (playerCount >= this.maxPlayers)
                    {
                        return false;
                    }
                    if (state != RoomState.Waiting)
                    {
                        return false;
                    }
                    // The player leaves any previous room before taking a slot here.
                    b.LeaveRoom();
                    // The lowest free slot is chosen. For example, with 8 slots and 0, 1 and 3
                    // taken, First returns 2.
                    HashSet<int> hashSet = new HashSet<int>(Enumerable.Range(0, this.maxPlayers));
                    for (int i = 0; i < this.players.Count; i++)
                    {
                        hashSet.Remove(this.players[i].Slot);
                    }
                    b.Slot = hashSet.First();
                    this.players.Add(b);
                    if (this.hostPlayerId == 0L)
                    {
                        this.hostPlayerId = b.PlayerId;
                    }
                    JoinMapRoomRequest playerEnter = new JoinMapRoomRequest();
                    playerEnter.player = b.ToInfo();
                    // The newcomer is left out of this notice. The room snapshot sent below
                    // already lists them.
                    this.Broadcast(0uL, Packet.PacketType.SC_NotifyPlayerEnter, playerEnter, b);
                    b.SetRoom(this);
                }
                JoinMapRoomRequest.JoinMapRoomResult enterRoom = new JoinMapRoomRequest.JoinMapRoomResult();
                enterRoom.Room = this.ToModel();
                enterRoom.myPlayerID = b.PlayerId;
                b.Send(a, Packet.PacketType.SC_NotifyEnterRoom, enterRoom);
                return true;
            }
        }

        internal void Update(float a)
        {
            // With countdownSeconds 5, ticks 1 to 5 broadcast 5, 4, 3, 2 and 1, and on tick 5 the
            // room switches to Started.
            if (state == RoomState.Countdown)
            {
                this.elapsed += a;
                if (this.elapsed >= 1f)
                {
                    // elapsed is reset to 0 instead of having 1 subtracted, so surplus time from a
                    // long step is dropped.
                    this.elapsed = 0f;
                    this.countdownTicks++;
                    this.BroadcastMessage((this.countdownSeconds - this.countdownTicks + 1).ToString() + StringTable.mvv());
                    if (this.countdownTicks >= this.countdownSeconds)
                    {
                        this.countdownTicks = 0;
                        this.host = this.FindPlayer(this.hostPlayerId)?.session?.localAddress;
                        this.state = RoomState.Started;
                        this.NotifyStarted();
                        return;
                    }
                }
            }
            else if (state == RoomState.Started)
            {
                this.elapsed += a;
                // Five seconds after the start, everyone is kicked and the room is destroyed.
                if (this.elapsed >= 5f)
                {
                    this.elapsed = 0f;
                    this.Destroy();
                }
            }
        }

        public bool Leave(PlayerSession a)
        {
            bool result;
            lock (this)
            {
                // Removing a non-member returns false without any broadcast.
                if (!this.players.Remove(a))
                {
                    result = false;
                }
                else
                {
                    a.ClearRoom(this);
                    if (this.hostPlayerId == a.PlayerId)
                    {
                        // If the host leaves and the room is now empty, the room is destroyed.
                        // Otherwise the first remaining player becomes host.
                        if (this.playerCount == 0)
                        {
                            this.Destroy();
                        }
                        else
                        {
                            this.hostPlayerId = this.players.FirstOrDefault((PlayerSession b) => b != null).PlayerId;
                        }
                    }
                    LeaveMapRoom playerLeave = new LeaveMapRoom();
                    playerLeave.playerID = a.PlayerId;
                    this.Broadcast(0uL, Packet.PacketType.SC_NotifyPlayerLeave, playerLeave, null);
                    result = true;
                }
            }
            return result;
        }

        public void NotifyStarted()
        {
            MapRoomUpdated roomInfo = new MapRoomUpdated();
            roomInfo.Room = this.ToModel();
            this.Broadcast(0uL, Packet.PacketType.SC_NotifyRoomInfo, roomInfo, null);
        }

        public void Broadcast(ulong a, Packet.PacketType b, IExtensible c, PlayerSession e = null)
        {
            // Every player except e is sent the message. Null entries are skipped.
            foreach (PlayerSession current in this.players)
            {
                if (current != e)
                {
                    current?.Send(a, b, c);
                }
            }
        }

        public void Destroy()
        {
            // Players are kicked but stay in the list. The destroyed flag makes every later Join
            // fail.
            foreach (PlayerSession current in this.players)
            {
                current.Send(0uL, Packet.PacketType.SC_NotifyKickOut, new KickedFromMapRoom());
            }
            this.destroyed = true;
            // The shared reference is cleared only if it still points to this room, so a newer
            // room is kept.
            if (GameRoom.singleRoom == this)
            {
                GameRoom.singleRoom = null;
            }
        }

        public MapRoomInfo ToModel()
        {
            MapRoomInfo roomInfo = new MapRoomInfo();
            roomInfo.id = this.id;
            roomInfo.name = this.roomName;
            roomInfo.state = (int)this.state;
            roomInfo.host = this.host;
            roomInfo.gameID = this.gameNumber;
            roomInfo.playerCount = this.playerCount;
            roomInfo.maxPlayerCount = this.maxPlayers;
            foreach (PlayerSession current in this.players)
            {
                roomInfo.players.Add(current.ToInfo());
            }
            return roomInfo;
        }

        public MapRoomInfo ToSummary()
        {
            // Same as ToModel without the player list.
            return new MapRoomInfo
            {
                id = this.id,
                name = this.roomName,
                state = (int)this.state,
                host = this.host,
                gameID = this.gameNumber,
                playerCount = this.playerCount,
                maxPlayerCount = this.maxPlayers
            };
        }

        public void BroadcastMessage(string a)
        {
            SendCenterLabel broadcastMessage = new SendCenterLabel();
            broadcastMessage.text = a;
            this.Broadcast(0uL, Packet.PacketType.SC_BroadcastMessage, broadcastMessage, null);
        }

        internal int StartCountdown(PlayerSession a)
        {
            lock (this)
            {
                // A room that is not Waiting returns -1, so repeated start requests are rejected.
                if (this.state != RoomState.Waiting)
                {
                    return -1;
                }
                else
                {
                    this.state = RoomState.Countdown;
                    this.elapsed = 0f;
                    this.BroadcastMessage(StringTable.mvx());
                    return 0;
                }
            }
        }

        internal int KickPlayer(PlayerSession a, long b)
        {
            PlayerSession target = this.FindPlayer(b);
            // Only the host may kick (-50). An unknown target gives -8. The target is told it was
            // kicked after the others have been told it left.
            if (a.PlayerId != this.hostPlayerId)
            {
                return -50;
            }
            if (target == null)
            {
                return -8;
            }
            this.Leave(target);
            target.Send(0uL, Packet.PacketType.SC_NotifyKickOut, new KickedFromMapRoom());
            return 0;
        }

        internal int ChangeSlot(PlayerSession a, int b)
        {
            int seat = b;
            lock (this)
            {
                PlayerSession sse = FindPlayer(a.PlayerId);
                if (sse == null)
                {
                    return -1;
                }
                // Returns -1 if the caller is not in the room, the seat is out of range or the
                // seat is taken. On success, the full room info is rebroadcast.
                if (seat < 0 || seat >= maxPlayers)
                {
                    return -1;
                }
                if (players.Any(x => x.Slot == seat))
                {
                    return -1;
                }
                else
                {
                    sse.Slot = seat;
                    NotifyStarted();
                    return 0;
                }
            }
        }
    }
}
