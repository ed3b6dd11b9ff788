/*
 * Keeps one lobby-player object per player ID in a static map and reuses it across reconnects by
 * swapping the session. It also relays room packets from the session to the player's current room.
 * Login creates or reuses the entry under a lock on the map, Logout removes it, and Destroy closes
 * the session. The player tracks its room through HandleJoinedUseMapRoom and HandleLeftUseMapRoom,
 * which the room calls when membership changes.
 */
using System.Collections.Concurrent;
using System.Collections.Generic;
using Commons.Server.Models;
using network;
using ProtoBuf;

namespace Commons.Server.UseMapRoom
{
    internal class TestUseMapRoomPlayer
    {
        private static IDictionary<long, TestUseMapRoomPlayer> playerMap = new ConcurrentDictionary<long, TestUseMapRoomPlayer>();

        public TestUseMapRoomPlayer(WorldSession session, long id, string snsID, string snsName)
        {
            this.session = session;
            this.id = id;
            this.snsID = snsID;
            this.snsName = snsName;
        }

        public WorldSession session { get; private set; } = null;
        public TestUseMapRoom useMapRoom { get; private set; } = null;

        public readonly long id;
        public readonly string snsID;
        public readonly string snsName;
        public int slot;

        /// <summary>
        /// Logout calls back into Destroy only when it actually removes the entry. The nested call
        /// finds the entry gone, so there is no further recursion, and the session is closed once.
        /// </summary>
        public void Destroy()
        {
            Logout(this);
            session?.Close();
            session = null;
        }

        public network.TPlayer Dump()
        {
            TPlayer d = new TPlayer();
            d.id = id;
            d.@public = new TPlayerPublic();
            d.@public.name = snsName;
            d.game = new TPlayerGame();
            d.game.slot = slot;
            return d;
        }

        /// <summary>
        /// Swapping sessions closes the old one. A null new session means disconnect, so the player
        /// is logged out and dropped from the map. By then session is already null, so nothing is
        /// closed twice.
        /// </summary>
        public void HandleSessionChanged(WorldSession newSession)
        {
            if (session == newSession) return;
            WorldSession oldSession = session;
            session = newSession;
            oldSession?.Close();
            if (newSession == null)
            {
                Destroy();
            }
        }

        public void LeaveUseMapRoom()
        {
            useMapRoom?.LeavePlayer(this);
        }

        public void HandleJoinedUseMapRoom(TestUseMapRoom r)
        {
            useMapRoom = r;
        }

        public void HandleLeftUseMapRoom(TestUseMapRoom r)
        {
            // Ignores notices from any room other than the current one, so a late leave from an
            // old room does not clear a newer membership.
            if (useMapRoom == r) useMapRoom = null;
        }

        public void SendPacket(ulong packetID, Packet.Type type, IExtensible ex)
        {
            session?.SendPacket(packetID, type, ex);
        }

        /// <summary>
        /// An existing entry keeps its room and slot, and only its session changes. The data in m
        /// is read only when a new entry is created.
        /// </summary>
        public static TestUseMapRoomPlayer Login(WorldSession session, PlayerModel m)
        {
            lock (playerMap)
            {
                if (playerMap.TryGetValue(m.id, out TestUseMapRoomPlayer p))
                {
                    p.HandleSessionChanged(session);
                    return p;
                }

                playerMap[m.id] = p = new TestUseMapRoomPlayer(session, m.id, m.sns_id, m.name);
                return p;
            }
        }

        public static void Logout(TestUseMapRoomPlayer p)
        {
            if (playerMap.Remove(p.id))
            {
                p.Destroy();
            }
        }

        /// <summary>
        /// Packets are ignored while the player is in no room. For SayUseMapRoom, playerID is
        /// overwritten with this player's id before the message goes to all members, the sender
        /// included. The return codes of StartGame and MoveToSlot are dropped, and other packet
        /// types are ignored.
        /// </summary>
        internal void HandlePacket(WorldSession session, Packet p)
        {
            switch (p.type)
            {
                case Packet.Type.SayUseMapRoom:
                    if (useMapRoom != null)
                    {
                        SayUseMapRoom say = Utility.Get<SayUseMapRoom>(p);
                        say.playerID = id;
                        useMapRoom.SendPacket(0, Packet.Type.SayUseMapRoom, say);
                    }

                    break;
                case Packet.Type.StartUseMapRoom:
                    if (useMapRoom != null)
                    {
                        useMapRoom.StartGame(this);
                    }

                    break;
                case Packet.Type.MoveSlotUseMapRoom:
                    if (useMapRoom != null)
                    {
                        MoveSlotUseMapRoom move = Utility.Get<MoveSlotUseMapRoom>(p);
                        useMapRoom.MoveToSlot(this, move.slot);
                    }

                    break;
            }
        }
    }
}
