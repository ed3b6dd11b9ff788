/*
 * Manages a group of room players with a capacity, a minimum level, an optional secret and one
 * master, tracked by player id. A join passes capacity and level checks and an optional script
 * veto, then notifies the members, refreshes every member's unit and posts chat and center
 * messages; temporary parties skip the party packets and messages. A leave runs a script hook,
 * hands the master role to the first remaining member, and destroys the party through its room
 * once nobody is left. Join and leave lock the party object, and ids come from one counter shared
 * by all parties.
 */
using System;
using System.Linq;
using network;
using ProtoBuf;
using Commons.Server.Scripts;
using GameServer.Solsavik;
using CopyOnWriteExample;

namespace Commons.Server
{
    public class Party
    {
        private static long ID_GENERATOR = 0L;
        private static readonly object ID_GENERATOR_LOCK = new Object();

        public long id { get; private set; }
        public string name { get; set; }

        public bool isTemporary { get; set; }
        public int maxPlayers { get; set; } = 4;
        public int minLevel { get; set; } = 1;
        public string secret { get; set; }
        /// <summary>
        /// -1 means no master, so masterPlayer is null and the next joiner takes the role.
        /// </summary>
        private long masterPlayerID = -1;
        public RoomPlayer masterPlayer => players.FirstOrDefault(x => x.id == masterPlayerID);
        public CopyOnWriteArrayList<RoomPlayer> players { get; private set; } = new CopyOnWriteArrayList<RoomPlayer>();
        public readonly ScriptParty scriptParty;
        private bool destroyed;
        private Room _room;
        public Room room
        {
            // When the master is in the list, this returns the master's room, or null if that is
            // unset; the constructor's room is returned only when no listed player is the master.
            get
            {
                Room prev = null;
                foreach (var r in players)
                {
                    if (r.id == masterPlayerID)
                    {
                        if (r.room != null)
                            return r.room;
                        return prev;
                    }
                }
                return _room;
            }
        }

        public bool HasSecret()
        {
            return !String.IsNullOrEmpty(secret);
        }

        public int playerCount => players.Skip(0).Count();

        /// <summary>
        /// room must be non-null: its script manager builds the wrapper, and _room later serves
        /// callbacks, chat and destruction.
        /// </summary>
        public Party(Room room)
        {
            this._room = room;
            this.scriptParty = new ScriptParty(room.scriptManager, this);
            lock (ID_GENERATOR_LOCK)
            {
                this.id = ++ID_GENERATOR;
            }
        }

        public int CheckJoinable(RoomPlayer player)
        {
            return CheckJoinable(player, false);
        }

        public int CheckJoinable(RoomPlayer player, bool edit)
        {
            // Edit mode uses > instead of >=, so a party exactly at capacity passes: with
            // maxPlayers 4 and 4 members, edit gives OK while a plain join gives PARTY_FULL.
            if (edit)
            {
                if (players.Count > maxPlayers)
                    return (int)StatusCode.PARTY_FULL;
            }
            else
            {
                if (players.Count >= maxPlayers)
                    return (int)StatusCode.PARTY_FULL;
            }

            if (player.data.level < minLevel)
                return (int)StatusCode.PARTY_NOT_ENOUGH_LEVEL;

            return (int)StatusCode.OK;
        }

        public int JoinParty(ulong packetID, RoomPlayer player)
        {
            // Destroy sets this once the last member leaves; the test runs before the lock is
            // taken.
            if (destroyed)
                return (int)StatusCode.PARTY_NOT_EXIST;

            lock (this)
            {
                // A player already in the list skips the capacity, level and script checks but
                // still gets the notifications below.
                bool isNewPlayer = !players.Contains(player);
                if (isNewPlayer)
                {
                    int code = CheckJoinable(player);
                    if (!StatusCode.IsSuccess(code))
                        return code;

                    if (_room.scriptManager.playerJoinPartyCallback != null)
                    {
                        try
                        {
                            // A script can veto the join by returning false; a script runtime
                            // error is only reported in room chat, and the join goes ahead.
                            if (_room.scriptManager.playerJoinPartyCallback.Call(player.scriptRoomPlayer, this.scriptParty).CastToBool() == false)
                                return (int)StatusCode.UNKNOWN_ERROR;
                        }
                        catch (MoonSharp.Interpreter.ScriptRuntimeException e)
                        {
                            _room.SendSay(0xffff0000u, "JoinParty => " + e.DecoratedMessage);
                        }
                    }
                    player.LeaveParty();
                    players.Add(player);
                }

                if (masterPlayerID < 0)
                    masterPlayerID = player.id;

                // The joiner gets a JoinPartyResult tied to its packet id, and the other members
                // get an unsolicited PartyUpdated; temporary parties send neither.
                if (!isTemporary)
                {
                    foreach (var tmp in players)
                    {
                        if (tmp == player)
                            tmp.SendPacket(packetID, Packet.Type.JoinPartyResult, new JoinParty.Result() { status = (int)StatusCode.OK, party = GetTParty() });
                        else
                            tmp.SendPacket(0, Packet.Type.PartyUpdated, new PartyUpdated() { party = GetTParty() });
                    }
                }

                player.HandleJoinedParty(this);

                foreach (var tmp in players)
                    tmp.unit.SendUnitUpdated(0, false);

                if (isNewPlayer && !isTemporary)
                {
                    SendSay(0xff00ff00u, "System_PartyJoined", player.name);
                    player.SendCenterLabel("Center_PartyJoined", name);
                }

                return 2;
            }
        }

        public bool LeaveParty(RoomPlayer player)
        {
            return LeaveParty(player, false);
        }

        public bool LeaveParty(RoomPlayer player, bool kick)
        {
            lock (this)
            {
                // A non-member causes no change and a false result.
                if (!players.Contains(player))
                    return false;

                if (_room.scriptManager.playerLeavePartyCallback != null)
                {
                    try
                    {
                        // The hook's return value is ignored, so scripts cannot block a leave;
                        // errors go to room chat.
                        _room.scriptManager.playerLeavePartyCallback.Call(player.scriptRoomPlayer, this.scriptParty);
                    }
                    catch (MoonSharp.Interpreter.ScriptRuntimeException e)
                    {
                        _room.SendSay(0xffff0000u, "LeaveParty => " + e.DecoratedMessage);
                    }
                }

                players.Remove(player);
                // The master role passes to the first remaining member in list order, or back to
                // -1 when none remain.
                if (masterPlayerID == player.id)
                    masterPlayerID = (players.Count == 0) ? -1 : players.First().id;

                player.HandleLeftParty(this);

                if (!isTemporary)
                {
                    SendSay(0xff00ff00u, (kick) ? "System_PartyKick" : "System_PartyLeft", player.name);
                    player.SendCenterLabel((kick) ? "Center_PartyKick" : "Center_PartyLeft", name);
                }

                SendUpdated();
                player.unit.SendUnitUpdated(0, false);
                // The leaver is already out of players, so SendUpdated above did not reach them;
                // this reply goes to them directly.
                player.SendPacket(0, Packet.Type.LeavePartyResult, new LeaveParty.Result() { status = 2 });

                // An empty party is removed from its room and marked destroyed, so later joins get
                // PARTY_NOT_EXIST.
                if (players.Count == 0)
                {
                    Destroy();
                }
                return true;
            }
        }

        /// <summary>
        /// Removes the first member with that id through the kick messages; returns false when no
        /// member matches.
        /// </summary>
        public bool KickParty(long playerID)
        {
            foreach (var p in players)
            {
                if (p.id == playerID)
                {
                    LeaveParty(p, true);
                    return true;
                }
            }
            return false;
        }

        public void Destroy()
        {
            this.destroyed = true;
            _room.DestroyParty(this);
        }

        public void SendUpdated()
        {
            SendPacket(0, Packet.Type.PartyUpdated, new PartyUpdated() { party = GetTParty() });
        }

        public TParty GetTParty()
        {
            Room _ownerRoom = room;

            TParty party = new TParty() { id = id, masterPlayerID = masterPlayerID, maxPlayers = maxPlayers, minLevel = minLevel, name = name, secret = secret };
            foreach (var player in players)
            {
                if (player.id == masterPlayerID)
                {
                    // mapID comes only from the master's unit and stays unset if that unit has no
                    // field.
                    if (player.unit.field != null)
                        party.mapID = player.unit.field.dataID;
                }

                party.players.Add(new TPlayer()
                {
                    id = player.id,
                    @public = new TPlayerPublic()
                    {
                        name = player.name,
                        level = player.data.level,
                        dead = player.unit.dead
                    }
                });
            }
            return party;
        }

        public void SendSay(uint color, string text, params object[] arguments)
        {
            foreach (var player in players)
            {
                // Text is resolved separately for each recipient through GetString with the same
                // arguments.
                player.SendPacket(0, Packet.Type.Say, new Say()
                {
                    playerID = -1,
                    text = player.GetString(text, arguments),
                    color = color
                });
            }
        }

        public void SendCenterLabel(string text, params object[] arguments)
        {
            foreach (var player in players)
            {
                player.SendCenterLabel(text, arguments);
            }
        }

        public void SendPacket(Packet packet)
        {
            foreach (var player in players)
            {
                player.SendPacket(packet);
            }
        }

        public void SendPacket(ulong id, Packet.Type type, IExtensible ex)
        {
            foreach (var player in players)
            {
                player.SendPacket(id, type, ex);
            }
        }

        public void HandleEnemyDead(MovableUnit killer, MovableUnit dead)
        {
        }

        /// <summary>
        /// Checks capacity only, not minLevel; CheckJoinable applies both.
        /// </summary>
        public bool IsJoinable(RoomPlayer player)
        {
            if (players.Count >= maxPlayers)
                return false;
            return true;
        }

        public void SetMaster(RoomPlayer sender, long targetID)
        {
            // Only the current master can hand over the role.
            if (masterPlayerID != sender.id)
                return;

            RoomPlayer rp = null;
            foreach (var player in players)
            {
                if (player.id == targetID)
                {
                    masterPlayerID = player.id;
                    rp = player;
                    break;
                }
            }

            // An unknown targetID changes nothing and sends nothing.
            if (rp != null)
            {
                SendSay(0xff00ff00u, "System_PartyChangedMaster", rp.name);
                sender.SendCenterLabel("Center_PartyChangedMaster", rp.name);
                rp.SendCenterLabel("Center_PartyChangedMaster", rp.name);
                SendUpdated();
            }
        }
    }
}
