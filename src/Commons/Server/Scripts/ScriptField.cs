/*
 * Exposes a map instance to Lua scripts through a weak reference. It offers map properties, unit
 * and drop-item lookups, field variables, broadcasts and monster spawning. On construction it
 * registers itself as a listener on the map. HandleEvent then turns the map's join and leave
 * events into calls on the four ScriptEventPublisher properties that scripts subscribe to. Every
 * member reads the live map through GetObject on each access, so results reflect the map's current
 * state rather than a cached copy.
 */
using System;
using System.Drawing;
using System.Linq;
using Actions;
using Core;
using Game;
using GameData;
using Unit = Game.Unit;

namespace Commons.Server.Scripts
{
    [MoonSharp.Interpreter.MoonSharpUserData]
    public class ScriptField : ScriptObject, NekoEventListener
    {
        /// <summary>
        /// Held weakly so that this script wrapper does not keep the map instance alive. GetObject
        /// returns null once the target is gone.
        /// </summary>
        private readonly WeakReference _field;
        [MoonSharp.Interpreter.MoonSharpHidden]
        public MapInstance GetObject() { return (_field.Target as MapInstance); }

        public ScriptField(ScriptServer parent, MapInstance field) :
            base(parent)
        {
            _field = new WeakReference(field);
            // Registration happens in the constructor, so HandleEvent starts receiving map events
            // as soon as the wrapper exists.
            GetObject().AddListener(this);
        }

        public int dataID { get { return GetObject().DataId; } }
        public int width { get { return GetObject().data.MapData.width; } }
        public int height { get { return GetObject().data.MapData.height; } }
        public int channelID { get { return GetObject().channelID; } }
        public string name { get { return GetObject().data.MapData.name; } }
        public int playerCount { get { return GetObject().playerCount; } }
        public ScriptEventPublisher onJoinField { get; private set; } = new ScriptEventPublisher();
        public ScriptEventPublisher onLeaveField { get; private set; } = new ScriptEventPublisher();
        public ScriptEventPublisher onJoinDropItem { get; private set; } = new ScriptEventPublisher();
        public ScriptEventPublisher onLeaveDropItem { get; private set; } = new ScriptEventPublisher();

        public void JoinUnit(ScriptUnit unit, ScriptPoint position = null)
        {
            if (unit == null)
                return;

            GetObject().AddUnit(unit.GetObject(), position?.ToPointF());
        }

        public void JoinUnitByGridPos(ScriptUnit unit, ScriptPoint gridPos = null)
        {
            if (unit == null)
                return;

            // Converts a grid cell to a world position using 32-unit cells, centred horizontally,
            // with the y axis negated. For example, cell (2, 3) maps to x = 2*32+16 = 80 and y =
            // -3*32-31.9 = -127.9. A null gridPos passes null, leaving the placement to AddUnit.
            GetObject().AddUnit(unit.GetObject(), gridPos == null ? (PointF?)null : new PointF(gridPos.x * 32f + 16f, -gridPos.y * 32f - 31.9f));
        }

        public void JoinDropItem(ScriptDropItem dropItem, ScriptPoint position = null)
        {
            if (dropItem == null)
                return;

            GetObject().AddDropItem(dropItem.GetObject(), position?.ToPointF());
        }

        public ScriptUnit GetUnit(long id)
        {
            return GetObject().FindUnit(id)?.ScriptUnit;
        }

        public ScriptUnit GetEventUnitByName(string name)
        {
            // Only units of kind EVENT are considered, and the first one with an exact name match
            // in enumeration order is returned. The result is null when none matches.
            return GetObject().units.FirstOrDefault(x => x.Kind == Unit.UnitKind.EVENT && x.Name == name)?.ScriptUnit;
        }

        public ScriptUnit[] units
        {
            get
            {
                return GetObject().units.Select(x => x.ScriptUnit).ToArray();
            }
        }

        public ScriptUnit[] playerUnits
        {
            get
            {
                return GetObject().playerUnits.Select(x => x.ScriptUnit).ToArray();
            }
        }

        public ScriptDropItem[] dropItems
        {
            get
            {
                return GetObject().dropItems.Select(x => x.ScriptItem).ToArray();
            }
        }

        public uint maxPlayers { get { return GetObject().PlayerLimit; } set { GetObject().PlayerLimit = value; } }

        /// <summary>
        /// Each of the four field join and leave packet ids is routed to its publisher, with this
        /// field and the unit's or item's script object as arguments. Any other event type is
        /// ignored.
        /// </summary>
        public void HandleEvent(GameEvent e)
        {
            if (e.type == PacketId.FIELD_JOIN)
            {
                onJoinField.Call(this, (e.args as Unit).ScriptUnit);
            }
            else if (e.type == PacketId.FIELD_LEAVE)
            {
                onLeaveField.Call(this, (e.args as Unit).ScriptUnit);
            }
            else if (e.type == PacketId.FIELD_JOIN_DROPITEM)
            {
                onJoinDropItem.Call(this, (e.args as DroppedItem).ScriptItem);
            }
            else if (e.type == PacketId.FIELD_LEAVE_DROPITEM)
            {
                onLeaveDropItem.Call(this, (e.args as DroppedItem).ScriptItem);
            }
        }

        /// <summary>
        /// The radius is squared once so it can be compared against DistanceSquared without a
        /// square root. For a dist of 10, units qualify when their squared distance is below 100,
        /// so a unit exactly at the radius is excluded. The method returns the first unit, in map
        /// order, that passes the kind filter and the radius and for which the closure returns
        /// true. A findType of -1 or any negative value accepts every kind, and without excludes
        /// one unit.
        /// </summary>
        public ScriptUnit FindUnit(float x, float y, float dist, MoonSharp.Interpreter.Closure func, int findType = -1, ScriptUnit without = null)
        {
            dist *= dist;
            foreach (var u in GetObject().units)
            {
                if (u.ScriptUnit != without)
                {
                    if (findType >= 0 && findType != (int)u.Kind)
                    {
                        continue;
                    }

                    if (Helpers.DistanceSquared(u.Position, new PointF(x, y)) < dist)
                    {
                        if (func.Call(u.ScriptUnit).CastToBool())
                        {
                            return u.ScriptUnit;
                        }
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Picks the unit with the smallest squared distance inside the radius. The comparison is
        /// strict, so on a tie the unit found first is kept.
        /// </summary>
        public ScriptUnit FindNearUnit(float x, float y, float dist, int findType = -1, ScriptUnit without = null)
        {
            dist *= dist;
            double distanceLast = double.MaxValue;
            var result = (Unit)null;
            foreach (var u in GetObject().units)
            {
                if (u.ScriptUnit != without)
                {
                    if (findType >= 0 && findType != (int)u.Kind)
                    {
                        continue;
                    }

                    var c = Helpers.DistanceSquared(u.Position, new PointF(x, y));
                    if (c < dist && distanceLast > c)
                    {
                        distanceLast = c;
                        result = u;
                    }
                }
            }
            if (result == null)
                return null;
            return result.ScriptUnit;
        }

        public ScriptUnit FindMinimumUnit(float x, float y, float dist, MoonSharp.Interpreter.Closure func, int findType = -1, ScriptUnit without = null)
        {
            return FindMinOrMaxUnit(x, y, dist, func, true, findType, without);
        }

        public ScriptUnit FindMaximumUnit(float x, float y, float dist, MoonSharp.Interpreter.Closure func, int findType = -1, ScriptUnit without = null)
        {
            return FindMinOrMaxUnit(x, y, dist, func, false, findType, without);
        }

        /// <summary>
        /// When isMinOrMax is true, the search keeps the lowest score returned by func among units
        /// inside the radius. Otherwise it keeps the highest. The start values double.MaxValue and
        /// double.MinValue ensure that the first scored unit always replaces them. The comparisons
        /// are strict, so ties keep the earlier unit. For example, scores 5, 2 and 2 give the first
        /// unit scoring 2 when minimising.
        /// </summary>
        private ScriptUnit FindMinOrMaxUnit(float x, float y, float dist, MoonSharp.Interpreter.Closure func, bool isMinOrMax = true, int findType = -1, ScriptUnit without = null)
        {
            dist *= dist;
            double distanceLast = double.MaxValue;
            if (!isMinOrMax) distanceLast = double.MinValue;
            var result = (Unit)null;
            foreach (var u in GetObject().units)
            {
                if (u.ScriptUnit != without)
                {
                    if (findType >= 0 && findType != (int)u.Kind)
                    {
                        continue;
                    }

                    if (Helpers.DistanceSquared(u.Position, new PointF(x, y)) < dist)
                    {
                        double c = func.Call(u.ScriptUnit).CastToNumber().Value;
                        if ((isMinOrMax) ? (distanceLast > c) : (distanceLast < c))
                        {
                            distanceLast = c;
                            result = u;
                        }
                    }
                }
            }
            if (result == null)
                return null;
            return result.ScriptUnit;
        }

        /// <summary>
        /// Works like FindNearUnit but over dropped items, with no kind filter and no exclusion.
        /// </summary>
        public ScriptDropItem FindNearDropItem(float x, float y, float dist)
        {
            dist *= dist;
            double distanceLast = double.MaxValue;
            var result = (DroppedItem)null;
            foreach (var u in GetObject().dropItems)
            {
                var c = Helpers.DistanceSquared(u.Position, new PointF(x, y));
                if (c < dist && distanceLast > c)
                {
                    distanceLast = c;
                    result = u;
                }
            }
            if (result == null)
                return null;
            return result.ScriptItem;
        }

        public void SetFieldVar(int id, long value)
        {
            GetObject().SetVariable(id, value);
        }

        public long GetFieldVar(int id)
        {
            return GetObject().GetVariable(id);
        }

        public void SendCenterLabel(string text)
        {
            GetObject().Broadcast(Packet.PacketType.SC_CENTER_MESSAGE, new network.SendCenterLabel()
            {
                text = text
            }, null);
        }

        public bool SpawnEnemy(int dataID, float x, float y)
        {
            // Spawning is refused once the map already holds 128 MonsterUnit instances, and the
            // method then returns false so the script can react.
            if (GetObject().units.Count(u => u is MonsterUnit) >= 128)
                return false;

            var unit = new MonsterUnit(GetObject().room, dataID, new PointF(x, y));
            // A respawn time of zero is set on each monster spawned here before it is added at the
            // same position it was constructed with.
            unit.respawnTime = 0;
            GetObject().AddUnit(unit, new PointF(x, y));
            return true;
        }
    }
}
