/*
 * Represents one live instance of a map inside a room. The constructor loads the map file, turns
 * each event cell into an EventUnit, and records weather, fog and sound settings. Units, players,
 * drop items and event interpreters are held in copy-on-write lists: they change under lock(this)
 * in the Join and Leave methods, and they are read from snapshots everywhere else. Each change is
 * broadcast to the players, and listeners are notified after the lock is released. Update advances
 * the timer and every child, and it destroys a temporary field once no players remain; Destroy
 * hands the field back to its room. Positions are pixels in 32-pixel tiles with Y negative
 * downward, and the A* pathfinder works on tile coordinates with Y flipped to positive.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Threading;
using Commons.Components;
using Commons.Server.Component.Skill;
using Commons.Server.Scripts;
using log4net;
using network;

namespace Commons.Server
{
    public class Field : NekoEventPublisher
    {
        /// <summary>
        /// Shared by all fields and incremented under _IDGeneratorLock in the constructor, so each
        /// field gets a distinct id starting at 1.
        /// </summary>
        private static long _IDGenerator;
        private static readonly ILog logger = LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);
        private static readonly object _IDGeneratorLock = new object[0];

        public readonly long id;
        public readonly int dataID;

        private Room _room;
        private NekoMapSimple _data;

        public int weather;
        public uint tone;
        public string bgmID;
        public string bgsID;
        public string panoramaID;
        public string fogID;
        public float bgmVolume;
        public float bgsVolume;
        public int fogBlendMode;
        public int fogSpeedX;
        public int fogSpeedY;
        /// <summary>
        /// These defaults stay until a caller changes them, and GetTField sends them to clients as
        /// they stand.
        /// </summary>
        public int fogTransparency = 0xff;
        public uint ambientLight = 0xffffffff;
        /// <summary>
        /// The constructor argument replaces this default, and JoinUnit treats 0 as no player cap.
        /// </summary>
        public uint maxPlayers = uint.MaxValue;
        /// <summary>
        /// A field-wide countdown. Update lowers it by dt and stops at zero, and JoinUnit resends
        /// it to each arriving player while it is above float.Epsilon.
        /// </summary>
        public float timer;
        /// <summary>
        /// Accumulates dt so that the empty-and-temporary check in Update runs once every 10 units
        /// of dt instead of every tick.
        /// </summary>
        private float _checkTimer;

        public int channelID { get; private set; }
        public ScriptField scriptField { get; private set; }
        public NekoMapSimple data
        {
            get { return _data; }
        }

        public Room room
        {
            get { return _room; }
        }
        public int playerCount { get; private set; }
        /// <summary>
        /// Each of these returns a snapshot array, so callers can enumerate while units join or
        /// leave.
        /// </summary>
        public IEnumerable<PlayerUnit> playerUnits { get { return _playerUnits.AsArray(); } }
        public IEnumerable<MovableUnit> units { get { return _units.AsArray(); } }
        public IEnumerable<DropItem> dropItems { get { return _dropItems.AsArray(); } }
        public bool temporary { get; set; }
        public bool destroyed { get; private set; }



        /// <summary>
        /// Copy-on-write lists let Update, SendPacket and the lookups enumerate without taking
        /// lock(this), while the Join and Leave methods change them under that lock.
        /// </summary>
        private readonly CopyOnWriteArrayList<MovableUnit> _units = new CopyOnWriteArrayList<MovableUnit>();
        private readonly CopyOnWriteArrayList<PlayerUnit> _playerUnits = new CopyOnWriteArrayList<PlayerUnit>();
        private readonly CopyOnWriteArrayList<DropItem> _dropItems = new CopyOnWriteArrayList<DropItem>();
        private readonly CopyOnWriteArrayList<EventInterpreter> _eventInterpreters = new CopyOnWriteArrayList<EventInterpreter>();
        /// <summary>
        /// Indexed by field variable id. The constructor sizes it to the room's fieldVariables
        /// count, and nothing here resizes it later.
        /// </summary>
        private readonly List<long> _fieldVars = new List<long>();

        /// <summary>
        /// Per-thread A* open and closed sets. They are reused across searches, so path requests on
        /// different threads never share dictionaries.
        /// </summary>
        private ThreadLocal<IDictionary<int, AStarNode>> _open = new ThreadLocal<IDictionary<int, AStarNode>>(() => new Dictionary<int, AStarNode>());
        private ThreadLocal<IDictionary<int, AStarNode>> _close = new ThreadLocal<IDictionary<int, AStarNode>>(() => new Dictionary<int, AStarNode>());


        public Field(Room room, int dataID, PlayerUnit creator, int channelID, uint maxPlayers)
        {
            lock (_IDGeneratorLock)
            {
                id = ++_IDGenerator;
            }
            _room = room;
            this.dataID = dataID;
            this.channelID = channelID;
            this.scriptField = new ScriptField(room.scriptManager, this);
            this._data = new NekoMapSimple(room, dataID);
            // The map file is read from room.path/Maps/<dataID>.bytes.
            this._data.Load(room.data, System.IO.Path.Combine(room.path, "Maps", dataID + ".bytes"));
            this.maxPlayers = maxPlayers;


            // Sizing the list here lets SetFieldVar accept ids 0 through Count-1.
            Utility.ResizeAndFillNew(_fieldVars, _room.data.fieldVariables.Count);

            weather = _data.data.weatherType;
            if (_data.tileSet != null)
            {
                fogID = _data.tileSet.fogID;
                panoramaID = _data.tileSet.panorama1ID;
            }
            // BGM and BGS ids are taken only when the map asks for a change, but both volumes are
            // always copied.
            if (_data.data.changeBGM)
                bgmID = _data.data.bgmID;
            bgmVolume = _data.data.bgmVolume;
            if (_data.data.changeBGS)
                bgsID = _data.data.bgsID;
            bgsVolume = _data.data.bgsVolume;

            /* build event units */
            for (var y = 0; y < _data.data.height; ++y)
            {
                for (var x = 0; x < _data.data.width; ++x)
                {
                    var ev = _data.events[x, y];
                    if (ev == null) continue;

                    var eu = new EventUnit(room, ev);
                    // Puts the unit at the tile's horizontal centre near its lower edge, in world
                    // space where Y grows negative. Tile (2,3) becomes (80, -127.9), and
                    // GetTerrainTag maps that back to tile (2,3) because 127.9/32 truncates to 3.
                    JoinUnit(eu, new PointF(x * 32 + 16, -y*32-31.9f));
                    eu.StartMapAutomaticEvents(this);
                }
            }

            // Runs only after every event cell has been turned into an EventUnit.
            this._data.CleanupUnusedResources();
        }

        /// <summary>
        /// Destroy runs only if the interpreter was still registered, so a second call for the same
        /// interpreter does nothing.
        /// </summary>
        public void RemoveEventInterpreter(EventInterpreter ei)
        {
            if (_eventInterpreters.Remove(ei))
            {
                ei.Destroy();
            }
        }

        public EventInterpreter CreateEventInterpreter(Room room, Field field, PlayerUnit unit, List<TGameMapEventCommand> commands, EventUnit eventUnit, SkillCommandShotData skillCommandShotData = null)
        {
            // Returns null once the field is destroyed, so callers must handle a missing
            // interpreter.
            if (destroyed) return null;

            var ei = new EventInterpreter(room, field, unit, commands, eventUnit, skillCommandShotData, -1);
            _eventInterpreters.Add(ei);
            return ei;
        }

        public bool JoinUnit(MovableUnit unit, PointF? position = null)
        {
            // A quick check outside the lock. The rejection rules apply only to units not already
            // here, so a unit that is present can rejoin to be repositioned and get a fresh
            // welcome even when the field is full or destroyed.
            var newer = !units.Contains(unit);
            if (newer)
            {
                if (unit.destroyed)
                    return false;

                if (destroyed)
                    return false;

                // A maxPlayers of 0 means no cap. With maxPlayers 4 and four players present, a
                // fifth player is refused.
                if (unit is PlayerUnit && maxPlayers > 0 && playerCount >= maxPlayers)
                    return false;

                // Called before lock(this) is taken.
                unit.LeaveField();
            }

            lock (this)
            {

                // Checked again under the lock because another thread may have added the unit
                // after the first check, which keeps each unit in the lists only once.
                newer = !units.Contains(unit);
                if (newer)
                {
                    if (unit is PlayerUnit)
                    {
                        _playerUnits.Add(unit as PlayerUnit);
                        playerCount = _playerUnits.Count;
                    }
                    _units.Add(unit);
                }
                // Stays true for the whole join and is cleared just before the lock is released.
                unit.lockUpdatePosition = true;
                if (position.HasValue)
                    unit.position = position.Value;
                unit.HandleFieldJoined(this);
                if (unit is PlayerUnit)
                {
                    var p = unit as PlayerUnit;
                    // The arriving player gets a full snapshot: the field settings, itself, every
                    // other unit and every drop item.
                    var welcome = new network.WelcomeField()
                    {
                        field = GetTField(),
                        me = unit.GetTUnit(uint.MaxValue),
                    };
                    foreach (var u in _units.AsArray())
                    {
                        if (u != unit)
                            welcome.units.Add(u.GetTUnit(uint.MaxValue));
                    }
                    foreach (var itm in _dropItems.AsArray())
                    {
                        welcome.dropItems.Add(itm.GetTDropItem());
                    }
                    if (position.HasValue)
                    {
                        welcome.me.posX = position.Value.X;
                        welcome.me.posY = position.Value.Y;
                    }
                    unit.SendPacket(Packet.Type.WelcomeField, welcome);
                    // Automatic events start only on a real arrival, not when a unit already in
                    // the field rejoins.
                    if (newer)
                    {
                        foreach (var u in _units.AsArray().OfType<EventUnit>())
                        {
                            u.StartAutomaticEvents(this, p);
                        }
                    }
                }
                // Broadcast to every player except the joining unit itself.
                SendPacket(Packet.Type.UnitJoined, new network.UnitJoined()
                {
                    unit = unit.GetTUnit(2u),
                }, unit);
                unit.lockUpdatePosition = false;
            }

            // Listeners are notified only after lock(this) has been released.
            DispatchEvent(NekoEventType.UNIT_JOINED_FIELD, unit);
            if (unit is PlayerUnit)
            {
                // Both the field timer and the player's own timer are sent when they are running,
                // so a player may receive two TimerUpdated packets.
                if (timer > float.Epsilon)
                    unit.SendPacket(Packet.Type.TimerUpdated, new network.TimerUpdated()
                    {
                        timer = timer,
                    });
                var p = unit as PlayerUnit;
                if (p.timer > float.Epsilon)
                    unit.SendPacket(Packet.Type.TimerUpdated, new network.TimerUpdated()
                    {
                        timer = p.timer,
                    });
            }
            return true;
        }

        /// <summary>
        /// Does nothing for a unit that isn't in the field. Otherwise it removes the unit,
        /// refreshes playerCount, notifies the unit and the other players under the lock, and then
        /// dispatches UNIT_LEFT_FIELD.
        /// </summary>
        public void LeaveUnit(MovableUnit unit)
        {
            lock (this)
            {
                if (!units.Contains(unit)) return;
                _units.Remove(unit);
                if (unit is PlayerUnit)
                {
                    _playerUnits.Remove(unit as PlayerUnit);
                    playerCount = _playerUnits.Count;
                }
                unit.HandleFieldLeft(this);
                SendPacket(Packet.Type.UnitLeft, new network.UnitLeft()
                {
                    unitID = unit.id,
                }, unit);
            }

            DispatchEvent(NekoEventType.UNIT_LEFT_FIELD, unit);
        }

        /// <summary>
        /// The text is built with string.Format, so literal braces in format must be doubled. The
        /// message goes to every player.
        /// </summary>
        public void SendSay(uint color, string format, params object[] args)
        {
            SendPacket(Packet.Type.Say, new network.Say()
            {
                text = string.Format(format, args),
                color = color,
            }, null);
        }

        public void JoinDropItem(DropItem dropItem, PointF? position = null)
        {
            lock (this)
            {

                if (!dropItems.Contains(dropItem))
                {
                    // Drop items are capped at 200, so adding the 201st first removes the oldest
                    // one in the list. LeaveDropItem takes lock(this) again on the same thread,
                    // which C# locks allow.
                    if (_dropItems.Count >= 200)
                    {
                        var di = _dropItems.First();
                        LeaveDropItem(di);
                    }
                    _dropItems.Add(dropItem);
                    if (position.HasValue)
                        dropItem.position = position.Value;
                }
                // Also runs for an item already present, so DropItemAdded is sent again and the
                // event is dispatched again.
                dropItem.HandleFieldJoined(this);
                SendPacket(Packet.Type.DropItemAdded, new network.DropItemAdded()
                {
                    dropItem = dropItem.GetTDropItem(),
                }, null);
            }

            DispatchEvent(NekoEventType.UNIT_JOINED_DROPITEM, dropItem);
        }

        public void LeaveDropItem(DropItem dropItem)
        {
            lock (this)
            {
                if (!dropItems.Contains(dropItem)) return;
                _dropItems.Remove(dropItem);
                dropItem.HandleFieldLeft(this);
                SendPacket(Packet.Type.DropItemRemoved, new network.DropItemRemoved()
                {
                    dropItemID = dropItem.id,
                }, null);
            }

            DispatchEvent(NekoEventType.UNIT_LEFT_DROPITEM, dropItem);
        }

        public TField GetTField()
        {
            return new TField()
            {
                id = this.id,
                dataID = this.dataID,

                bgmID = this.bgmID,
                bgsID = this.bgsID,
                bgmVolume = this.bgmVolume,
                bgsVolume = this.bgsVolume,

                weather = this.weather,
                tone = this.tone,

                fogID = this.fogID,
                panoramaID = this.panoramaID,
                fogTransparency = this.fogTransparency,
                fogBlendMode = this.fogBlendMode,
                fogSpeedX = this.fogSpeedX,
                fogSpeedY = this.fogSpeedY,

                ambientLight = this.ambientLight,
            };
        }

        /// <summary>
        /// Sends to a snapshot of the players. The unit passed as without is skipped, and null
        /// sends to all of them.
        /// </summary>
        public void SendPacket(Packet p, MovableUnit without = null)
        {
            if (_playerUnits.Count == 0) return;
            foreach (var u in _playerUnits.AsArray())
            {
                if (u == without) continue;
                u.SendPacket(p);
            }
        }

        public void SendPacket(PacketExtensible p, MovableUnit without = null)
        {
            if (_playerUnits.Count == 0) return;
            foreach (var u in _playerUnits.AsArray())
            {
                if (u == without) continue;
                u.SendPacket(p);
            }
        }
        /// <summary>
        /// Wraps the message in a PacketExtensible with 0 as its first argument and uses the
        /// overload above.
        /// </summary>
        public void SendPacket(Packet.Type type, ProtoBuf.IExtensible ex, MovableUnit without = null)
        {
            this.SendPacket(new PacketExtensible(0, type, ex), without);
        }

        public void SendUpdated()
        {
            SendPacket(Packet.Type.FieldUpdated, new network.FieldUpdated
            {
                field = GetTField(),
            });
        }

        public MovableUnit GetUnitByID(long id) { return _units.FirstOrDefault(x => x.id == id); }
        public PlayerUnit GetPlayerUnitByID(long id) { return _playerUnits.FirstOrDefault(x => x.id == id); }
        public DropItem GetDropItem(long id) { return _dropItems.FirstOrDefault(x => x.id == id); }

        public void Update(float dt)
        {
            // For example, timer 1.0 and dt 1.5 give -0.5, which is clamped to 0.
            if (timer > float.Epsilon)
            {
                timer -= dt;
                if (timer < 0)
                    timer = 0;
            }
            /* update units */
            try
            {
                // Each group has its own try, so an exception stops the rest of that group for
                // this tick but not the later groups.
                foreach (var u in _units.AsArray())
                {
                    u?.Update(dt);
                }
            }
            catch (Exception e)
            {
                logger.Warn("Field.Update:unit", e);
            }

            try
            {
                if (_dropItems != null && _dropItems.Count > 0)
                {
                    foreach (var u in _dropItems.AsArray())
                    {
                        u?.Update(dt);
                    }
                }
            }
            catch (Exception e)
            {
                logger.Warn("Field.Update:dropItems", e);
            }

            /* update event interpreters */
            try
            {
                foreach (var e in _eventInterpreters.AsArray())
                {
                    e?.Update(dt);
                }
            }
            catch (Exception e)
            {
                logger.Warn("Field.Update:Interpreters", e);
            }

            _checkTimer += dt;
            // With dt 0.5 the check runs every 20 ticks. A temporary field is destroyed at the
            // first check that finds no players.
            if (_checkTimer >= 10f)
            {
                _checkTimer = 0;
                if (playerCount == 0 && temporary)
                {
                    Destroy();
                }
            }
        }

        /// <summary>
        /// Must run after the field stops being used. Units are only notified here, and the room is
        /// told to drop the field last.
        /// </summary>
        public void Destroy()
        {
            /* leave units */
            foreach (var u in _units.AsArray())
            {
                // Players are skipped and no unit is removed from the lists; only non-player units
                // get HandleFieldLeft.
                if (u is PlayerUnit) continue;
                u.HandleFieldLeft(this);
            }

            /* destroy event interpreters */
            foreach (var e in _eventInterpreters.AsArray())
            {
                e.Destroy();
            }
            // Set after the interpreters are destroyed. From then on, JoinUnit refuses new units
            // and CreateEventInterpreter returns null.
            destroyed = true;
            room.DestroyField(this);
        }

        public EventUnit GetEventUnitByID(string id)
        {
            // A linear search that returns the first EventUnit whose event id matches, or null.
            return _units.FirstOrDefault(u => u is EventUnit && (u as EventUnit).tevent.id == id) as EventUnit;
        }

        public bool RemoveEventUnitByID(string id)
        {
            var u = GetEventUnitByID(id);
            if (u != null)
            {
                LeaveUnit(u);
                return true;
            }
            return false;
        }

        /// <summary>
        /// Returns 0 when the map has no tileset. Otherwise it converts world pixels to a tile, so
        /// (80, -127.9) becomes tile (2,3).
        /// </summary>
        public uint GetTerrainTag(PointF position)
        {
            var ts = data.tileSet;
            if (ts == null) return 0;
            var x = (int)(position.X / 32f);
            var y = (int)(-position.Y / 32f);

            return data.GetTag(x, y);
        }

        /// <summary>
        /// Returns the first qualifying unit in list order, which is not necessarily the nearest
        /// one.
        /// </summary>
        public MovableUnit FindEnemyUnit(PointF position, float dist, MovableUnit.Type type, uint teamTag = 0, MovableUnit without = null)
        {
            // Squared so it can be compared with DistanceSquared without a square root. A dist of
            // 3 becomes 9, so a unit at squared distance 8 qualifies and one at 9 does not.
            dist *= dist;
            foreach (var unit in _units.AsArray())
            {
                if (type != MovableUnit.Type.UNKNOWN && unit.type != type)
                    continue;

                // Excludes the without unit, dead units, and units that share any team bit.
                // Enemies with teamTag 0, events and pets are excluded too. With the default
                // teamTag 0 the team test passes for every unit.
                if (unit != without && !unit.dead &&
                    (unit.teamTag & teamTag) == 0 && (unit.type != MovableUnit.Type.ENEMY || unit.teamTag != 0) &&
                    unit.type != MovableUnit.Type.EVENT && unit.type != MovableUnit.Type.PET &&
                    Utility.DistanceSquared(unit.position, position) < dist)
                {
                    return unit;
                }
            }
            return null;
        }


        public long GetFieldVar(int id)
        {
            // Passes 0L as the fallback value.
            return Utility.GetSafe(_fieldVars, id, 0L);
        }

        public void SetFieldVar(int id, long value)
        {
            // Out-of-range ids, including negative ones, are ignored without an error.
            if (id < 0 || id >= _fieldVars.Count)
                return;
            _fieldVars[id] = value;
        }

        /// <summary>
        /// Starts or replaces the field countdown and broadcasts the new value to every player.
        /// </summary>
        public void StartTimer(float v)
        {
            this.timer = v;
            SendPacket(Packet.Type.TimerUpdated, new network.TimerUpdated()
            {
                timer = v,
            });
        }

        /// <summary>
        /// Uses local tile coordinates with y positive downward, as A* does.
        /// </summary>
        public bool IsSolidLocal(int x, int y, bool collideWithMap, bool collideWithUnits)
        {
            if (collideWithMap && data._IsSolidLocal(x, y))
                return true;

            if (collideWithUnits)
            {
                foreach (var unit in _units.AsArray())
                {
                    // Only event units with a nonzero collisionTag block a tile.
                    if (unit.type != MovableUnit.Type.EVENT || unit.collisionTag == 0)
                        continue;

                    if ((int)(unit.position.X / 32f) == x && (int)(-unit.position.Y / 32f) == y)
                        return true;
                }
            }
            return false;
        }
        /// <summary>
        /// Here y is a world tile row, which is non-positive, so units are matched against -y.
        /// World row -3 is the same tile as local row 3.
        /// </summary>
        public bool IsSolidWorld(int x, int y, bool collideWithMap, bool collideWithUnits)
        {
            if (collideWithMap && data._IsSolidWorld(x, y))
                return true;

            if (collideWithUnits)
            {
                foreach (var unit in _units.AsArray())
                {
                    if (unit.type != MovableUnit.Type.EVENT || unit.collisionTag == 0)
                        continue;

                    if ((int)(unit.position.X / 32f) == x && (int)(-unit.position.Y / 32f) == -y)
                        return true;
                }
            }
            return false;
        }

        /* find path in local tile coordinate */
        private (bool, AStarNode) SearchAStar(AStarNode start, PathTile end, IDictionary<int, AStarNode> open, IDictionary<int, AStarNode> close, bool collideWithMap, bool collideWithUnits)
        {
            var neighbors = new PathTile[4];

            var next = true;
            // Each pass closes the current node and expands its four neighbours at one step cost
            // plus a Manhattan estimate, then moves to the open node with the lowest f.
            while (next)
            {
                if (start.tile.x == end.x && start.tile.y == end.y)
                {
                    return (true, start);
                }
                // A tile enters close only once, because closed tiles are never put back into
                // open. Dictionary.Add would throw on a duplicate key.
                open.Remove(start.tile.GetKey());
                close.Add(start.tile.GetKey(), start);

                var dPadType = _room.data.dpadType;

                int neighborCount = 4;

                neighbors[0] = new PathTile(start.tile.x - 1, start.tile.y);
                neighbors[1] = new PathTile(start.tile.x + 1, start.tile.y);
                neighbors[2] = new PathTile(start.tile.x, start.tile.y - 1);
                neighbors[3] = new PathTile(start.tile.x, start.tile.y + 1);

                for (var i = 0; i < neighborCount; ++i)
                {
                    if (!IsSolidLocal(neighbors[i].x, neighbors[i].y, collideWithMap, collideWithUnits) && !close.ContainsKey(neighbors[i].GetKey()))
                    {
                        var neighbor = new AStarNode(neighbors[i], start.tile,
                            start.g + 1,
                            Math.Abs(end.x - neighbors[i].x) + Math.Abs(end.y - neighbors[i].y));
                        // An open tile is replaced only if the new route reaches it with a lower
                        // g.
                        if (!open.TryGetValue(neighbor.tile.GetKey(), out AStarNode on) || neighbor.g < on.g)
                        {
                            open[neighbor.tile.GetKey()] = neighbor;
                        }
                    }
                }
                var low = 0;
                next = false;
                foreach (var n in open.Values)
                {
                    // The first node sets low, and only a strictly lower f replaces it, so ties go
                    // to the earlier node in enumeration order. An empty open set leaves next
                    // false and ends the search.
                    if (!next || n.f < low)
                    {
                        low = n.f;
                        start = n;
                        next = true;
                    }
                }
            }
            // Returned when the open set empties before the end tile is reached.
            return (false, new AStarNode());
        }

        private LinkedList<PathTile> SearchAStar(PathTile start, PathTile end, bool collideWithMap, bool collideWithUnits)
        {
            var open = _open.Value;
            var close = _close.Value;

            // Cleared both before and in finally, so nodes from an earlier or failed search on
            // this thread never leak into the next one.
            open.Clear();
            close.Clear();
            try
            {
                var (endFound, endNode) = SearchAStar(new AStarNode(
                    start,
                    new PathTile?(),
                    0,
                    Math.Abs(end.x - start.x) + Math.Abs(end.y - start.y)),
                    end,
                    open,
                    close,
                    collideWithMap, collideWithUnits);

                if (!endFound)
                    return null;

                var l = new LinkedList<PathTile>();

                // Walks back through the parents. The start node has no parent and is left out,
                // while the end node is included: (0,0) to (2,0) gives (1,0),(2,0), and start
                // equal to end gives an empty list rather than null.
                while (endNode.parent.HasValue)
                {
                    l.AddFirst(endNode.tile);

                    // A node's parent was the node being expanded when the child was created, so
                    // the parent is always in close.
                    endNode = close[endNode.parent.Value.GetKey()];
                }

                return l;
            }
            finally
            {
                open.Clear();
                close.Clear();
            }
        }

        private LinkedList<PathTile> FindPathLocal(PathTile start, PathTile end, bool collideWithMap, bool collideWithUnits)
        {
            // Returns null without searching if either endpoint is blocked.
            if (IsSolidLocal(start.x, start.y, collideWithMap, collideWithUnits) ||
                IsSolidLocal(end.x, end.y, collideWithMap, collideWithUnits))
                return null;

            return SearchAStar(new PathTile(start.x, start.y), new PathTile(end.x, end.y), collideWithMap, collideWithUnits);
        }

        private LinkedList<PathTile> FindPathLocal(int startX, int startY, int endX, int endY, bool collideWithMap, bool collideWithUnits)
        {
            return FindPathLocal(new PathTile(startX, startY), new PathTile(endX, endY), collideWithMap, collideWithUnits);
        }

        public LinkedList<PathTile> FindPathWorld(int startX, int startY, int endX, int endY, bool collideWithMap, bool collideWithUnits)
        {
            // Negates Y to switch to local coordinates, so world (1,-2) becomes local (1,2).
            var path = FindPathLocal(new PathTile(startX, -startY), new PathTile(endX, -endY), collideWithMap, collideWithUnits);
            if (path == null)
                return null;

            for (var i = path.First; i != null; i = i.Next)
            {
                var p = i.Value;
                // PathTile is a struct, because it is used as a Nullable, so the changed copy must
                // be written back through i.Value.
                p.y *= -1;
                i.Value = p;
            }
            return path;
        }
    }
}
