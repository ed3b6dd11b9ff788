/*
 * Runs one live copy of a map on a channel. The constructor loads the tile data, copies audio and
 * visual settings, spawns event units from the event grid, and then unloads the bulky layer data.
 * Units, players, drops and effects live in snapshot-iterable collections. Joins and leaves lock
 * the instance, broadcast to the other players, and emit a PacketId event once the lock is
 * released. Update drives all of these on a timer, and a temporary, empty instance destroys
 * itself. World positions use 32-pixel tiles with y negated, so tile row = (int)(-Y / 32).
 * Pathfinding is a four-way A* over that tile grid.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using Commons.Server.Scripts;
using Core;
using Dialogs;
using Game.Pets;
using GameData;
using GameMessages;
using Localization;
using log4net;
using ProtoBuf;
using DropItemAdded = network.DropItemAdded;

namespace Game
{
    public class MapInstance : EventEmitter
    {
        private static readonly ILog log = LogManager.GetLogger(StringTable.GetString34(), MethodBase.GetCurrentMethod().DeclaringType);
        /// <summary>
        /// Guards the static counter so that concurrently created instances get distinct ids,
        /// starting at 1.
        /// </summary>
        private static readonly object idLock = new object();
        private static long nextInstanceId;

        public readonly long InstanceId;
        public readonly int DataId;
        public int Weather;
        public uint Tone;
        public string BgmId;
        public string BgsId;
        public string PanoramaId;
        public string FogId;
        public float BgmVolume;
        public float BgsVolume;
        public int FogTransparency = 255;
        public int FogBlendMode;
        public int FogSpeedX;
        public int FogSpeedY;
        public uint AmbientLight = 4294967295u;
        /// <summary>
        /// The join check skips the limit when it is 0. The maximum uint default never stops a join
        /// in practice.
        /// </summary>
        public uint PlayerLimit = 4294967295u;
        public float PendingTimer;

        private readonly GameInstance gameInstance;
        private readonly TileMap tileMap;
        private readonly BuffCollection<Unit> allUnits = new BuffCollection<Unit>();
        private readonly BuffCollection<PlayerCharacter> players = new BuffCollection<PlayerCharacter>();
        private readonly BuffCollection<DroppedItem> drops = new BuffCollection<DroppedItem>();
        private readonly BuffCollection<EventRunner> effects = new BuffCollection<EventRunner>();
        private readonly List<long> variables = new List<long>();
        /// <summary>
        /// Reused per thread by FindPath, so concurrent searches on different threads never share
        /// node tables.
        /// </summary>
        private readonly ThreadLocal<IDictionary<int, PathNode>> openNodesCache = new ThreadLocal<IDictionary<int, PathNode>>(() => new Dictionary<int, PathNode>());
        private readonly ThreadLocal<IDictionary<int, PathNode>> closedNodesCache = new ThreadLocal<IDictionary<int, PathNode>>(() => new Dictionary<int, PathNode>());
        private float cleanupTimer;

        public int channelID { get; private set; }

        public ScriptField scriptField { get; private set; }

        public TileMap data
        {
            get { return tileMap; }
        }

        public GameInstance room
        {
            get { return gameInstance; }
        }

        public int playerCount { get; private set; }

        public IEnumerable<PlayerCharacter> playerUnits
        {
            get { return players.Snapshot(); }
        }

        public IEnumerable<Unit> units
        {
            get { return allUnits.Snapshot(); }
        }

        public IEnumerable<DroppedItem> dropItems
        {
            get { return drops.Snapshot(); }
        }

        public bool temporary { get; set; }

        public bool destroyed { get; private set; }

        public MapInstance(GameInstance game, int dataId, PlayerCharacter owner, int channel, uint playerLimit)
        {
            lock (idLock)
            {
                InstanceId = ++nextInstanceId;
            }
            gameInstance = game;
            DataId = dataId;
            channelID = channel;
            scriptField = new ScriptField(game.scriptManager, this);
            tileMap = new TileMap(game, dataId);
            tileMap.Load(game.data, Path.Combine(game.dataDirectory, StringTable.MapDirectoryName(), dataId.ToString() + StringTable.MapFileExtension()));
            PlayerLimit = playerLimit;
            // Map variables start at zero, one per field variable defined in the game data.
            // SetVariable can overwrite them but never adds more.
            Helpers.Resize(variables, gameInstance.data.fieldVariables.Count);
            Weather = tileMap.MapData.weatherType;
            if (tileMap.tileSet != null)
            {
                FogId = tileMap.tileSet.FogId;
                PanoramaId = tileMap.tileSet.panorama1ID;
            }
            if (tileMap.MapData.changeBGM)
            {
                BgmId = tileMap.MapData.bgmID;
            }
            BgmVolume = tileMap.MapData.bgmVolume;
            if (tileMap.MapData.changeBGS)
            {
                BgsId = tileMap.MapData.bgsID;
            }
            BgsVolume = tileMap.MapData.bgsVolume;
            for (int y = 0; y < tileMap.MapData.height; y++)
            {
                for (int x = 0; x < tileMap.MapData.width; x++)
                {
                    GameData.MapEvent eventData = tileMap.events[x, y];
                    if (eventData != null)
                    {
                        Actions.MapEvent mapEvent = new Actions.MapEvent(game, eventData);
                        // Centers the event in its tile. For tile (3, 2) the position is (112,
                        // -95.9); -(-95.9) / 32 = 2.99 gives row 2 again, and 112 / 32 gives
                        // column 3.
                        AddUnit(mapEvent, new PointF(x * 32 + 16, -y * 32 - 31.9f));
                        mapEvent.RunParallelPage(this);
                    }
                }
            }
            // Run last, after the event grid has been read. The blocked and tag grids stay
            // available.
            tileMap.Unload();
        }

        public void RemoveEffect(EventRunner effect)
        {
            // The reset only happens when the effect was still registered, so removing it twice
            // resets it once.
            if (effects.TryRemove(effect))
            {
                effect.ResetState();
            }
        }

        public EventRunner AddEffect(GameInstance game, MapInstance field, PlayerCharacter player, List<GameMapEventCommand> commands, Actions.MapEvent mapEvent, SkillCastInfo skill = null)
        {
            if (destroyed)
            {
                return null;
            }
            EventRunner effect = new EventRunner(game, field, player, commands, mapEvent, skill, -1);
            effects.Add(effect);
            return effect;
        }

        public bool AddUnit(Unit unit, PointF? position = null)
        {
            // The first membership check runs without the lock so that failing units are rejected
            // cheaply. It is repeated under the lock because another thread may add the unit in
            // between.
            bool isNew = !allUnits.Contains(unit);
            if (isNew)
            {
                if (unit.destroyed)
                {
                    return false;
                }
                if (destroyed)
                {
                    return false;
                }
                // Only units that are not already here count against the player limit. A player
                // who is already present can always be re-added or moved.
                if (unit is PlayerCharacter && PlayerLimit > 0u && playerCount >= PlayerLimit)
                {
                    return false;
                }
                // Called outside the lock, before attaching here.
                unit.RemoveFromField();
            }
            lock (this)
            {
                isNew = !allUnits.Contains(unit);
                if (isNew)
                {
                    if (unit is PlayerCharacter)
                    {
                        players.Add((PlayerCharacter)unit);
                        playerCount = players.Count;
                    }
                    allUnits.Add(unit);
                }
                // The unit stays hidden while it is set up and its arrival is broadcast, and is
                // shown again at the end.
                unit.isHidden = true;
                if (position.HasValue)
                {
                    unit.Position = position.Value;
                }
                unit.AttachToField(this);
                if (unit is PlayerCharacter)
                {
                    PlayerCharacter player = (PlayerCharacter)unit;
                    // The joining player gets the full field state, every other unit and every
                    // drop. The other players get only a UnitJoined message, which excludes the
                    // joiner.
                    WelcomeField welcome = new WelcomeField { @field = ToRoomInfo(), me = unit.ToSnapshot(uint.MaxValue) };
                    foreach (Unit other in allUnits.Snapshot())
                    {
                        if (other != unit)
                        {
                            welcome.units.Add(other.ToSnapshot(uint.MaxValue));
                        }
                    }
                    foreach (DroppedItem drop in drops.Snapshot())
                    {
                        welcome.dropItems.Add(drop.ToDropInfo());
                    }
                    if (position.HasValue)
                    {
                        welcome.me.posX = position.Value.X;
                        welcome.me.posY = position.Value.Y;
                    }
                    unit.OnProtocolMessage(Packet.PacketType.WelcomeField, welcome);
                    // Events run their enter handlers only on a real join, not when a present
                    // player is re-added.
                    if (isNew)
                    {
                        foreach (Actions.MapEvent mapEvent in allUnits.Snapshot().OfType<Actions.MapEvent>())
                        {
                            mapEvent.OnPlayerEnter(this, player);
                        }
                    }
                }
                Broadcast(Packet.PacketType.UnitJoined, new UnitJoined { unit = unit.ToSnapshot(2u) }, unit);
                unit.isHidden = false;
            }
            // Emitted after the lock is released, so listeners can call back into this instance.
            // The same applies in RemoveUnit and the drop methods.
            Emit(PacketId.UnitAdded, unit);
            if (unit is PlayerCharacter)
            {
                // A joining player is told about a running map timer and about their own stun
                // timer, each in a separate TimerUpdated message.
                if (PendingTimer > float.Epsilon)
                {
                    unit.OnProtocolMessage(Packet.PacketType.TimerUpdated, new TimerUpdated { timer = PendingTimer });
                }
                PlayerCharacter character = (PlayerCharacter)unit;
                if (character.stunTimer > float.Epsilon)
                {
                    unit.OnProtocolMessage(Packet.PacketType.TimerUpdated, new TimerUpdated { timer = character.stunTimer });
                }
            }
            return true;
        }

        public void RemoveUnit(Unit unit)
        {
            lock (this)
            {
                if (!allUnits.Contains(unit))
                {
                    return;
                }
                // Players are also removed from the player list, so later broadcasts skip them.
                // The UnitLeft message also excludes the leaving unit explicitly.
                allUnits.TryRemove(unit);
                if (unit is PlayerCharacter)
                {
                    players.TryRemove((PlayerCharacter)unit);
                    playerCount = players.Count;
                }
                unit.DetachFromField(this);
                Broadcast(Packet.PacketType.UnitLeft, new UnitLeft { unitID = unit.Id }, unit);
            }
            Emit(PacketId.UnitRemoved, unit);
        }

        public void SendChatMessage(uint color, string format, params object[] args)
        {
            Broadcast(Packet.PacketType.Say, new Say { text = string.Format(format, args), color = color }, (Unit)null);
        }

        public void AddDropItem(DroppedItem drop, PointF? position = null)
        {
            lock (this)
            {
                if (!drops.Contains(drop))
                {
                    // At most 200 drops: the first item in the collection is removed before a new
                    // one is added. The nested lock in RemoveDropItem is reentrant on the same
                    // thread.
                    if (drops.Count >= 200)
                    {
                        DroppedItem oldest = drops.First();
                        RemoveDropItem(oldest);
                    }
                    drops.Add(drop);
                    if (position.HasValue)
                    {
                        drop.Position = position.Value;
                    }
                }
                // Runs for existing drops as well, so re-adding one moves it and broadcasts it
                // again.
                drop.SetField(this);
                Broadcast(Packet.PacketType.DropItemAdded, new DropItemAdded { dropItem = drop.ToDropInfo() }, (Unit)null);
            }
            Emit(PacketId.DropItemAdded, drop);
        }

        public void RemoveDropItem(DroppedItem drop)
        {
            lock (this)
            {
                if (!drops.Contains(drop))
                {
                    return;
                }
                drops.TryRemove(drop);
                drop.ClearField(this);
                Broadcast(Packet.PacketType.DropItemRemoved, new DropItemRemoved { dropItemID = drop.DropId }, (Unit)null);
            }
            Emit(PacketId.DropItemRemoved, drop);
        }

        public MapField ToRoomInfo()
        {
            return new MapField
            {
                id = InstanceId,
                dataID = DataId,
                bgmID = BgmId,
                bgsID = BgsId,
                bgmVolume = BgmVolume,
                bgsVolume = BgsVolume,
                weather = Weather,
                tone = Tone,
                fogID = FogId,
                panoramaID = PanoramaId,
                fogTransparency = FogTransparency,
                fogBlendMode = FogBlendMode,
                fogSpeedX = FogSpeedX,
                fogSpeedY = FogSpeedY,
                ambientLight = AmbientLight
            };
        }

        public void Broadcast(Packet packet, Unit except = null)
        {
            // Returns early when no players are present. Players added or removed during the loop
            // do not affect the current snapshot.
            if (players.Count == 0)
            {
                return;
            }
            foreach (PlayerCharacter player in players.Snapshot())
            {
                if (player != except)
                {
                    player.OnMessage(packet);
                }
            }
        }

        public void Broadcast(NetMessage message, Unit except = null)
        {
            if (players.Count == 0)
            {
                return;
            }
            foreach (PlayerCharacter player in players.Snapshot())
            {
                if (player != except)
                {
                    player.OnNetMessage(message);
                }
            }
        }

        public void Broadcast(Packet.PacketType type, IExtensible body, Unit except = null)
        {
            // The message id is always 0 for these broadcasts.
            Broadcast(new NetMessage(0ul, type, body), except);
        }

        public void SendRoomInfo()
        {
            Broadcast(Packet.PacketType.FieldUpdated, new FieldUpdated { @field = ToRoomInfo() }, (Unit)null);
        }

        public Unit FindUnit(long unitId)
        {
            return allUnits.FirstOrDefault(unit => unit.Id == unitId);
        }

        public PlayerCharacter FindPlayer(long playerId)
        {
            return players.FirstOrDefault(player => player.Id == playerId);
        }

        public DroppedItem FindDropItem(long dropItemId)
        {
            return drops.FirstOrDefault(drop => drop.DropId == dropItemId);
        }

        public void Update(float delta)
        {
            if (PendingTimer > float.Epsilon)
            {
                // Counts down and stops at zero. Players learn of the timer only through SetTimer
                // or when they join.
                PendingTimer -= delta;
                if (PendingTimer < 0f)
                {
                    PendingTimer = 0f;
                }
            }
            foreach (Unit unit in allUnits.Snapshot())
            {
                try
                {
                    // Each unit gets its own try, so one failing unit does not stop the rest.
                    // Drops and effects share one try per loop, so one failure skips the rest of
                    // that loop.
                    unit?.Update(delta);
                }
                catch (Exception ex)
                {
                    log.Warn(StringTable.UnitUpdateFailed(), ex);
                }
            }
            try
            {
                if (drops != null && drops.Count > 0)
                {
                    foreach (DroppedItem drop in drops.Snapshot())
                    {
                        drop?.CheckExpiry(delta);
                    }
                }
            }
            catch (Exception ex)
            {
                log.Warn(StringTable.DropItemUpdateFailed(), ex);
            }
            try
            {
                foreach (EventRunner effect in effects.Snapshot())
                {
                    effect?.AdvanceMessageWindow(delta);
                }
            }
            catch (Exception ex)
            {
                log.Warn(StringTable.EffectUpdateFailed(), ex);
            }
            cleanupTimer += delta;
            // Every 10 seconds of accumulated delta, an empty temporary instance destroys itself.
            // The counter is reset to 0 instead of reduced, so any leftover time is dropped.
            if (cleanupTimer >= 10f)
            {
                cleanupTimer = 0f;
                if (playerCount == 0 && temporary)
                {
                    Destroy();
                }
            }
        }

        public void Destroy()
        {
            foreach (Unit unit in allUnits.Snapshot())
            {
                // Only non-player units are detached. Players keep their reference, and destroyed
                // makes AddUnit and AddEffect refuse new entries from now on.
                if (!(unit is PlayerCharacter))
                {
                    unit.DetachFromField(this);
                }
            }
            foreach (EventRunner effect in effects.Snapshot())
            {
                effect.ResetState();
            }
            destroyed = true;
            room.RemoveField(this);
        }

        public Actions.MapEvent FindEvent(string eventId)
        {
            // Linear scan; if several events share an id, the first one in the collection wins.
            return allUnits.FirstOrDefault(unit => unit is Actions.MapEvent && ((Actions.MapEvent)unit).tevent.id == eventId) as Actions.MapEvent;
        }

        public bool RemoveEvent(string eventId)
        {
            Actions.MapEvent mapEvent = FindEvent(eventId);
            if (mapEvent != null)
            {
                RemoveUnit(mapEvent);
                return true;
            }
            return false;
        }

        public uint GetTileTag(PointF position)
        {
            Tileset tileset = data.tileSet;
            if (tileset == null)
            {
                return 0u;
            }
            // Converts world position to tile. X = 112, Y = -95.9 gives column 3, row 2.
            int column = (int)(position.X / 32f);
            int row = (int)(-position.Y / 32f);
            return data.GetTag(column, row);
        }

        public Unit FindNearestUnit(PointF position, float range, Unit.UnitKind kind, uint excludedTeams = 0u, Unit excluded = null)
        {
            // Squared so that no square root is needed. The bound then shrinks to each closer hit:
            // range 100 becomes 10000, and a unit 50 away lowers it to 2500.
            range *= range;
            Unit nearest = null;
            foreach (Unit unit in allUnits.Snapshot())
            {
                if (kind == Unit.UnitKind.Any || unit.Kind == kind)
                {
                    if (unit != excluded && !unit.IsDead && (unit.teamTag & excludedTeams) == 0u)
                    {
                        // Monsters with team tag 0 are skipped, as are event and projectile units,
                        // even when kind is Any.
                        if (unit.Kind != Unit.UnitKind.Monster || unit.teamTag != 0u)
                        {
                            if (unit.Kind != Unit.UnitKind.Event && unit.Kind != Unit.UnitKind.Projectile && Helpers.DistanceSquared(unit.Position, position) < range)
                            {
                                range = (float)Helpers.DistanceSquared(unit.Position, position);
                                nearest = unit;
                            }
                        }
                    }
                }
            }
            return nearest;
        }

        public long GetVariable(int index)
        {
            // Out-of-range indexes read as 0, and SetVariable ignores them.
            return Helpers.GetAtOrDefault<long>(variables, index, 0L);
        }

        public void SetVariable(int index, long value)
        {
            if (index >= 0 && index < variables.Count)
            {
                variables[index] = value;
            }
        }

        public void SetTimer(float seconds)
        {
            PendingTimer = seconds;
            Broadcast(Packet.PacketType.TimerUpdated, new TimerUpdated { timer = seconds }, (Unit)null);
        }

        public bool IsBlocked(int column, int row, bool checkTiles, bool checkUnits)
        {
            if (checkTiles && data.IsBlocked(column, row))
            {
                return true;
            }
            if (checkUnits)
            {
                foreach (Unit unit in allUnits.Snapshot())
                {
                    // Event units with a nonzero collision tag block the tile that contains their
                    // position, using the same row conversion as GetTileTag.
                    if (unit.Kind == Unit.UnitKind.Event && unit.CollisionTag != 0u && (int)(unit.Position.X / 32f) == column && (int)(-unit.Position.Y / 32f) == row)
                    {
                        return true;
                    }
                }
            }
            return false;
        }

        public bool IsBlockedMirrored(int column, int row, bool checkTiles, bool checkUnits)
        {
            if (checkTiles && data.IsBlockedFlipped(column, row))
            {
                return true;
            }
            if (checkUnits)
            {
                foreach (Unit unit in allUnits.Snapshot())
                {
                    // The row is given negated, so the unit's tile row is compared with -row.
                    if (unit.Kind == Unit.UnitKind.Event && unit.CollisionTag != 0u && (int)(unit.Position.X / 32f) == column && (int)(-unit.Position.Y / 32f) == -row)
                    {
                        return true;
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// A* search over four neighbors with step cost 1 and a Manhattan heuristic. Blocked or
        /// out-of-map tiles are never entered, because TileMap reports them as blocked. An open
        /// node is replaced only by a cheaper path. Each round expands the open node with the
        /// smallest Total, and on a tie the first one enumerated wins. When the open set is empty
        /// it returns (false, default).
        /// </summary>
        private (bool, PathNode) SearchPath(PathNode current, TileKey goal, IDictionary<int, PathNode> openNodes, IDictionary<int, PathNode> closedNodes, bool checkTiles, bool checkUnits)
        {
            TileKey[] neighbors = new TileKey[4];
            bool found = true;
            while (found)
            {
                if (current.Position.Column == goal.Column && current.Position.Row == goal.Row)
                {
                    return (true, current);
                }
                // The start node is never in the open set, and removing an absent key is harmless.
                openNodes.Remove(current.Position.ToKey());
                closedNodes.Add(current.Position.ToKey(), current);
                int neighborCount = 4;
                neighbors[0] = new TileKey(current.Position.Column - 1, current.Position.Row);
                neighbors[1] = new TileKey(current.Position.Column + 1, current.Position.Row);
                neighbors[2] = new TileKey(current.Position.Column, current.Position.Row - 1);
                neighbors[3] = new TileKey(current.Position.Column, current.Position.Row + 1);
                for (int i = 0; i < neighborCount; i++)
                {
                    if (!IsBlocked(neighbors[i].Column, neighbors[i].Row, checkTiles, checkUnits) && !closedNodes.ContainsKey(neighbors[i].ToKey()))
                    {
                        PathNode node = new PathNode(neighbors[i], current.Position, current.Cost + 1, Math.Abs(goal.Column - neighbors[i].Column) + Math.Abs(goal.Row - neighbors[i].Row));
                        PathNode existing;
                        if (!openNodes.TryGetValue(node.Position.ToKey(), out existing) || node.Cost < existing.Cost)
                        {
                            openNodes[node.Position.ToKey()] = node;
                        }
                    }
                }
                int bestTotal = 0;
                found = false;
                foreach (PathNode node in openNodes.Values)
                {
                    if (!found || node.Total < bestTotal)
                    {
                        bestTotal = node.Total;
                        current = node;
                        found = true;
                    }
                }
            }
            return (false, default(PathNode));
        }

        private LinkedList<TileKey> FindPath(TileKey start, TileKey goal, bool checkTiles, bool checkUnits)
        {
            IDictionary<int, PathNode> openNodes = openNodesCache.Value;
            IDictionary<int, PathNode> closedNodes = closedNodesCache.Value;
            openNodes.Clear();
            closedNodes.Clear();
            try
            {
                (bool found, PathNode node) = SearchPath(new PathNode(start, null, 0, Math.Abs(goal.Column - start.Column) + Math.Abs(goal.Row - start.Row)), goal, openNodes, closedNodes, checkTiles, checkUnits);
                if (!found)
                {
                    return null;
                }
                LinkedList<TileKey> path = new LinkedList<TileKey>();
                // Follows parents back through the closed set. Start (0,0) to goal (2,0) on open
                // ground yields (1,0), (2,0): the start is left out, and start == goal gives an
                // empty list rather than null.
                while (node.Parent.HasValue)
                {
                    path.AddFirst(node.Position);
                    node = closedNodes[node.Parent.Value.ToKey()];
                }
                return path;
            }
            finally
            {
                // Cleared here and at the start, so the per-thread tables never keep nodes between
                // searches.
                openNodes.Clear();
                closedNodes.Clear();
            }
        }

        private LinkedList<TileKey> FindPathChecked(TileKey start, TileKey goal, bool checkTiles, bool checkUnits)
        {
            // Returns null at once if either end is blocked, instead of searching the whole
            // reachable area.
            if (IsBlocked(start.Column, start.Row, checkTiles, checkUnits) || IsBlocked(goal.Column, goal.Row, checkTiles, checkUnits))
            {
                return null;
            }
            return FindPath(new TileKey(start.Column, start.Row), new TileKey(goal.Column, goal.Row), checkTiles, checkUnits);
        }

        public LinkedList<TileKey> FindPathMirrored(int startColumn, int startRow, int goalColumn, int goalRow, bool checkTiles, bool checkUnits)
        {
            // Rows are negated into tile rows for the search and negated back for each step, so a
            // start row of -3 is searched as row 3 and returned as -3.
            LinkedList<TileKey> path = FindPathChecked(new TileKey(startColumn, -startRow), new TileKey(goalColumn, -goalRow), checkTiles, checkUnits);
            if (path == null)
            {
                return null;
            }
            for (LinkedListNode<TileKey> node = path.First; node != null; node = node.Next)
            {
                TileKey key = node.Value;
                key.Row *= -1;
                node.Value = key;
            }
            return path;
        }
    }
}
