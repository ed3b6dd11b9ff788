/*
 * Wraps database access in a process-wide singleton that gives each caller a connection from a
 * configured factory and releases it afterwards. It also models an item lying on a map that a
 * player can pick up. Configure must run before Execute, because Execute calls the stored factory
 * directly. A DroppedItem gets a process-unique id, keeps the map it lies on, and leaves that map
 * either through PickUp or once its expiry time has passed.
 */
using System;
using System.Linq;
using Commons.Server.Scripts;
using Dapper;
using Game;
using Game.Pets;
using GameData;
using Localization;

namespace Core
{
    public class DbConnectionManager
    {
        private static readonly log4net.ILog log = log4net.LogManager.GetLogger(StringTable.GetString34(), System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);

        private static readonly DbConnectionManager instance = new DbConnectionManager();

        /// <summary>
        /// Creates a new connection for each Execute call; it is null until Configure runs, and
        /// calling Execute before then throws NullReferenceException.
        /// </summary>
        private Func<System.Data.IDbConnection> connectionFactory;

        /// <summary>
        /// Optional: Execute skips the release step when this is null.
        /// </summary>
        private Action<System.Data.IDbConnection> connectionReleaser;

        public static DbConnectionManager GetInstance()
        {
            return instance;
        }

        private DbConnectionManager()
        {
        }

        public void Configure(Func<System.Data.IDbConnection> initialize, Action<System.Data.IDbConnection> finalize)
        {
            this.connectionFactory = initialize;
            this.connectionReleaser = finalize;

            // Runs a one-row test query through Execute, so a bad factory or an unreachable
            // database throws here, before the success line is logged; First also throws if the
            // query returns no rows.
            this.Execute(conn => conn.Query<int>(StringTable.pvn()).First()); // 接続の確認のみ
            log.Info(StringTable.mth());
        }

        /// <summary>
        /// Gets a fresh connection, runs func on it and returns func's result. The finally block
        /// hands the connection to the releaser even when func throws, so func must not keep the
        /// connection for use after it returns.
        /// </summary>
        public T Execute<T>(Func<System.Data.IDbConnection, T> func)
        {
            var conn = this.connectionFactory();
            try
            {
                return func(conn);
            }
            finally
            {
                this.connectionReleaser?.Invoke(conn);
            }
        }
    }

    public class DroppedItem
    {
        /// <summary>
        /// Shared counter behind DropId; it is incremented under idLock, so concurrent constructors
        /// get distinct ids starting at 1.
        /// </summary>
        private static long lastDropId;

        private long ownerId;

        private long dropperId;

        public readonly long DropId;
    
        public readonly ScriptDropItem ScriptItem;

        /// <summary>
        /// Public and mutable; ToDropInfo reports whatever position was last assigned here.
        /// </summary>
        public System.Drawing.PointF Position;

        private network.TItem droppedItem;

        private MapInstance currentField;

        private static readonly object idLock = new object[] { };

        private double expiresAt;

        public long ownerUnitID
        {
            get
            {
                return ownerId;
            }
            set
            {
                ownerId = value;
            }
        }

        public long dropUnitID
        {
            get
            {
                return dropperId;
            }
            set
            {
                dropperId = value;
            }
        }

        public network.TItem titem
        {
            get
            {
                return droppedItem;
            }
            private set
            {
                droppedItem = value;
            }
        }

        public MapInstance field
        {
            get
            {
                return currentField;
            }
            private set
            {
                currentField = value;
            }
        }

        public DroppedItem(GameInstance game, long unitID, network.TItem titem)
        {
            lock (idLock)
            {
                DropId = ++lastDropId;
            }

            this.titem = titem;
            dropUnitID = unitID;
            ScriptItem = new ScriptDropItem(game.scriptManager, this);

            // Expiry is in Unix seconds, one hour ahead: an item built at time 1000 gets untilAt
            // 4600, and CheckExpiry removes it once the clock passes 4600.
            untilAt = Helpers.UnixTimeNow() + (60 * 60); // １時間消えないアイテム
        }

        internal void SetField(MapInstance mapInstance)
        {
            field = mapInstance;
        }

        internal void ClearField(MapInstance mapInstance)
        {
            // Clears the field only while it still points at the given map, so a call from a map
            // the item has already left does nothing.
            if (field == mapInstance)
            {
                field = null;
            }
        }

        public DropItem2 ToDropInfo()
        {
            return new DropItem2
            {
                id = DropId,
                posX = Position.X,
                posY = Position.Y,
                item = titem,
                dropUnitID = dropUnitID
            };
        }

        /// <summary>
        /// 指定のRoomのアイテムをインベントリアとに移動させる
        /// </summary>
        public int PickUp(PlayerCharacter r)
        {
            // Serializes pickups of this drop; the field check inside the lock returns -1 once the
            // drop no longer has a map.
            lock (this)
            {
                if (field == null)
                {
                    return -1; // もうない
                }

                // Returns -11 without changing ownership or the map when the inventory refuses the
                // item.
                if (!r.session.AddItem(titem, true, true))
                {
                    return -11;
                }

                // The owner is recorded before the drop is taken off its map.
                ownerUnitID = r.Id;

                field?.RemoveDropItem(this); // 一覧から削除

                return 0; // OK
            }
        }

        public void RemoveFromField()
        {
            field?.RemoveDropItem(this); // 一覧から削除
        }

        /// <summary>
        /// 今からこの時刻（秒）まで消えないよ
        /// </summary>
        public double untilAt { get => expiresAt; set => expiresAt = value; }

        /// <summary>
        /// アイテムの消滅判定するよ 消えたら List<DropItem> から削除する
        /// </summary>
        public void CheckExpiry(float deltaTime)
        {
            // The comparison is strictly greater, so an item still stays at exactly untilAt.
            if (Helpers.UnixTimeNow() > untilAt)
            {
                RemoveFromField();
            }
        }
    }
}
