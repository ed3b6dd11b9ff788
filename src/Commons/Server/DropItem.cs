/*
 * Represents an item lying on a field. Each drop gets a process-wide unique id, a script wrapper
 * and an expiry time, and it tracks its field through join and leave notifications. It leaves that
 * field when a player with inventory room picks it up, or when Update sees the expiry has passed.
 */
using System;
using System.Drawing;
using network;
using Commons.Server.Scripts;
using GameServer.Solsavik;

namespace Commons.Server
{
    public class DropItem
    {
        private static long _IDGenerator = 0;
        private static readonly object _IDGeneratorLock = new Object();
        public readonly long id;
        public Field field { get; private set; }

        public PointF position;

        public long ownerUnitID { get; set; }
        public long dropUnitID { get; set; }

        public double untilAt { get; set; }

        public TItem titem { get; private set; }

        public readonly ScriptDropItem scriptDropItem;

        public DropItem(Room room, long dropUnitID, TItem titem)
        {
            lock (_IDGeneratorLock)
            {
                // Locked increment, so drops created concurrently get distinct ids, starting at 1.
                this.id = ++_IDGenerator;
            }

            this.titem = titem;
            this.dropUnitID = dropUnitID;
            this.scriptDropItem = new ScriptDropItem(room.scriptManager, this);

            // Update compares this against the same Utility.GetTime clock.
            this.untilAt = Utility.GetTime() + (3600); // 1소시
        }

        internal void HandleFieldJoined(Field field)
        {
            this.field = field;
        }

        internal void HandleFieldLeft(Field field)
        {
            // A leave notice for some other field does not clear the current one.
            if (this.field == field)
                this.field = null;
        }

        public TDropItem GetTDropItem()
        {
            return new TDropItem()
            {
                id = id,
                posX = position.X,
                posY = position.Y,
                item = titem,
                dropUnitID = dropUnitID,
            };
        }

        public int Acquire(PlayerUnit sender)
        {
            // Locking the drop serializes concurrent pickup attempts on the same item.
            lock (this)
            {
                // field is null before any join and after HandleFieldLeft for its field.
                if (field == null)
                    return (int)StatusCode.UNKNOWN_ERROR;

                // When the inventory is full, the item stays on the field and no owner is
                // recorded.
                if (!sender.player.AddItem(titem, true, true))
                    return (int)StatusCode.NOT_ENOUGH_INVENTORY_SPACE;

                ownerUnitID = sender.id;

                field?.LeaveDropItem(this);
                return (int)StatusCode.OK;
            }
        }

        public void LeaveField()
        {
            field?.LeaveDropItem(this);
        }

        public void Update(float dt)
        {
            if (Utility.GetTime() > untilAt)
            {
                LeaveField();
            }
        }
    }
}
