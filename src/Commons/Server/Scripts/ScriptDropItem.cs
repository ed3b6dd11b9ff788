/*
 * Exposes a dropped item to Lua scripts through MoonSharp. The item is held only by a weak
 * reference, and every property and call looks up the live object through GetObject before reading
 * or changing it.
 */
using System;
using Game.Pets;
using MoonSharp.Interpreter;
using Core;
using network;

namespace Commons.Server.Scripts {
    [MoonSharpUserData]
    public class ScriptDropItem : ScriptObject {
        /// <summary>
        /// A weak reference means this wrapper does not keep the dropped item alive.
        /// </summary>
        private readonly WeakReference _dropItem;

        public ScriptDropItem(ScriptServer parent, DroppedItem dropItem) : base(parent) {
            _dropItem = new WeakReference(dropItem);
        }

        [MoonSharpHidden]
        public DroppedItem GetObject() => _dropItem.Target as DroppedItem;

        public long id => GetObject().DropId;
        
        public long ownerUnitID {
            get => GetObject().ownerUnitID;
            set => GetObject().ownerUnitID = value;
        }

        public long dropUnitID {
            get => GetObject().dropUnitID;
            set => GetObject().dropUnitID = value;
        }

        public TItem titem {
            get => GetObject().titem;
        }

        public ScriptField field => GetObject().field?.scriptField;

        public float posX {
            get => GetObject().Position.X;
            set => GetObject().Position.X = value;
        }

        public float posY {
            get => GetObject().Position.Y;
            set => GetObject().Position.Y = value;
        }

        /// <summary>
        /// Only a player character can pick the item up, and the result of PickUp is passed back
        /// unchanged. When the unit is null or is not a player, the method returns -1 without
        /// touching the item.
        /// </summary>
        public int Acquire(ScriptUnit unit) {
            if (unit != null && unit.GetObject() is PlayerCharacter player) {
                return GetObject().PickUp(player);
            }

            return -1;
        }

        public void LeaveField() {
            GetObject().RemoveFromField();
        }
    }
}
