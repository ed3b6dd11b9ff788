/*
 * Maps rows of the player_exchange_items table to objects through Dapper, with every query run
 * through the DbConnectionManager singleton's Execute. The static methods read listings. Most of
 * them skip rows whose state is below zero, which is the value Destroy writes, and the search
 * methods also require sub_state 0 and page with LIMIT offset, count. The instance methods write
 * one field back by id after first setting it on the object, because Dapper takes the parameter
 * values from this object's properties. GetTExchangeItem and GetTItem turn a row into network
 * objects by decompressing and protobuf-deserializing the stored item blob.
 */
using Dapper;
using Core;
using GameData;
using network;
using ProtoBuf;
using System;
using System.Collections.Generic;
using System.IO;

namespace Commons.Server.Models
{
    public class PlayerExchangeItemModel
    {
        public long id { get; set; }
        public long game_id { get; set; }
        public long player_id { get; set; }
        public long item_id { get; set; }
        public int item_data_id { get; set; }
        public int item_category { get; set; }
        public int item_order { get; set; }
        public int item_grade { get; set; }
        public int item_level { get; set; }
        /// <summary>
        /// Compressed protobuf bytes of a TItem; GetTItem reverses this with Helpers.Decompress and
        /// then Serializer.Deserialize.
        /// </summary>
        public byte[] data { get; set; }
        public int price { get; set; }
        public int settlement_amount { get; set; }
        /// <summary>
        /// Destroy sets this to -1, Insert always writes 0, and most reads filter on state &gt;= 0.
        /// </summary>
        public int state { get; set; }
        public int sub_state { get; set; }
        public int delete_type { get; set; }
        public DateTime until_at { get; set; }
        public DateTime updated_at { get; set; }
        public DateTime created_at { get; set; }

        /// <summary>
        /// Returns all of the player's listings that are not destroyed, whatever their sub_state,
        /// in the order the database yields them.
        /// </summary>
        public static IEnumerable<PlayerExchangeItemModel> GetAllByPlayerID(long playerID)
        {
            DynamicParameters p = new DynamicParameters();
            p.Add("@player_id", playerID);

            return DbConnectionManager.GetInstance().Execute(db =>
                db.Query<PlayerExchangeItemModel>("SELECT * FROM player_exchange_items WHERE player_id = @player_id AND state >= 0", p)
            );
        }

        /// <summary>
        /// Filters by one item type plus inclusive grade and level ranges; for example, grade_min 2
        /// and grade_max 4 keep grades 2, 3 and 4. Results sort by price, then by earliest
        /// until_at, and skip start rows before taking count.
        /// </summary>
        public static IEnumerable<PlayerExchangeItemModel> SearchExchangeItemsByID(long item_data_id, int grade_min, int grade_max, int level_min, int level_max, bool orderByDesc, int start, int count)
        {
            DynamicParameters p = new DynamicParameters();
            p.Add("@item_data_id", item_data_id);
            p.Add("@grade_min", grade_min);
            p.Add("@grade_max", grade_max);
            p.Add("@level_min", level_min);
            p.Add("@level_max", level_max);
            p.Add("@start", start);
            p.Add("@count", count);

            // Only the literal DESC or ASC is spliced into the SQL text; every other value goes in
            // as a parameter.
            return DbConnectionManager.GetInstance().Execute(db =>
                db.Query<PlayerExchangeItemModel>($@"SELECT * FROM player_exchange_items WHERE item_data_id = @item_data_id AND state >= 0 AND sub_state = 0 AND
                    item_grade >= @grade_min AND item_grade <= @grade_max AND item_level >= @level_min AND item_level <= @level_max
                    ORDER BY price {(orderByDesc ? "DESC" : "ASC")}, until_at ASC LIMIT @start, @count", p)
            );
        }

        public static IEnumerable<PlayerExchangeItemModel> SearchExchangeItemsByIDs(IEnumerable<int> item_data_ids, bool groupBy, int start, int count)
        {
            DynamicParameters p = new DynamicParameters();
            // Dapper expands an enumerable parameter used with IN into one parameter per element.
            p.Add("@item_data_ids", item_data_ids);
            p.Add("@start", start);
            p.Add("@count", count);

            return DbConnectionManager.GetInstance().Execute(db =>
            {
                // With groupBy, rows are grouped by item_data_id so each item type appears once,
                // ordered by item_order descending; without it, every open listing is returned,
                // highest price first.
                if(groupBy)
                {
                    return db.Query<PlayerExchangeItemModel>("SELECT * FROM player_exchange_items WHERE item_data_id IN @item_data_ids AND state >= 0 AND sub_state = 0 GROUP BY item_data_id ORDER BY item_order DESC LIMIT @start, @count", p);
                }
                else
                {
                    return db.Query<PlayerExchangeItemModel>("SELECT * FROM player_exchange_items WHERE item_data_id IN @item_data_ids AND state >= 0 AND sub_state = 0 ORDER BY price DESC, until_at ASC LIMIT @start, @count", p);
                }
            }
            );
        }

        public static IEnumerable<PlayerExchangeItemModel> SearchExchangeItemsByCategory(int item_category, bool groupBy, int start, int count)
        {
            DynamicParameters p = new DynamicParameters();
            p.Add("@item_category", item_category);
            p.Add("@start", start);
            p.Add("@count", count);

            return DbConnectionManager.GetInstance().Execute(db =>
            {
                if(groupBy)
                {
                    // The bitwise AND treats item_category as a bit mask: a row matches if it
                    // shares any bit with the argument. For example, a row with 6 matches 2 but
                    // not 1.
                    return db.Query<PlayerExchangeItemModel>("SELECT * FROM player_exchange_items WHERE item_category & @item_category AND state >= 0 AND sub_state = 0 GROUP BY item_data_id ORDER BY item_order DESC LIMIT @start, @count", p);
                }
                else
                {
                    return db.Query<PlayerExchangeItemModel>("SELECT * FROM player_exchange_items WHERE item_category & @item_category AND state >= 0 AND sub_state = 0 ORDER BY price DESC, until_at ASC LIMIT @start, @count", p);
                }
            }
            );
        }

        /// <summary>
        /// Uses the same paging and groupBy choice as the other searches, but over all open
        /// listings.
        /// </summary>
        public static IEnumerable<PlayerExchangeItemModel> SearchExchangeItems(bool groupBy, int start, int count)
        {
            DynamicParameters p = new DynamicParameters();
            p.Add("@start", start);
            p.Add("@count", count);

            return DbConnectionManager.GetInstance().Execute(db =>
            {
                if(groupBy)
                {
                    return db.Query<PlayerExchangeItemModel>("SELECT * FROM player_exchange_items WHERE state >= 0 AND sub_state = 0 GROUP BY item_data_id ORDER BY item_order DESC LIMIT @start, @count", p);
                }
                else
                {
                    return db.Query<PlayerExchangeItemModel>("SELECT * FROM player_exchange_items WHERE state >= 0 AND sub_state = 0 ORDER BY price DESC, until_at ASC LIMIT @start, @count", p);
                }
            }
            );
        }

        /// <summary>
        /// Returns null when no row has this id, the row was destroyed, or its sub_state differs
        /// from the one given.
        /// </summary>
        public static PlayerExchangeItemModel getItemWithSubState(long id, int sub_state)
        {
            DynamicParameters p = new DynamicParameters();
            p.Add("@id", id);
            p.Add("@sub_state", sub_state);

            return DbConnectionManager.GetInstance().Execute(db =>
                db.QuerySingleOrDefault<PlayerExchangeItemModel>("SELECT * FROM player_exchange_items WHERE id = @id AND state >= 0 AND sub_state = @sub_state LIMIT 1", p)
            );
        }

        public static PlayerExchangeItemModel GetItem(long id)
        {
            DynamicParameters p = new DynamicParameters();
            p.Add("@id", id);

            return DbConnectionManager.GetInstance().Execute(db =>
                db.QuerySingleOrDefault<PlayerExchangeItemModel>("SELECT * FROM player_exchange_items WHERE id = @id AND state >= 0 LIMIT 1", p)
            );
        }

        /// <summary>
        /// Matches only rows with sub_state 1 whose created_at falls within the last 30 days of the
        /// database's local time. The state column is not checked here, so destroyed rows are not
        /// excluded.
        /// </summary>
        public static IEnumerable<PlayerExchangeItemModel> GetItemsSoldInLast30Days(long item_data_id)
        {
            DynamicParameters p = new DynamicParameters();
            p.Add("@item_data_id", item_data_id);
            return DbConnectionManager.GetInstance().Execute(db =>
                db.Query<PlayerExchangeItemModel>("SELECT * FROM player_exchange_items WHERE item_data_id = @item_data_id AND created_at > datetime('now', 'localtime', '-30 days') AND sub_state = 1", p));
        }

        /// <summary>
        /// Finds open listings (state not negative, sub_state 0) whose until_at is already before
        /// the database's current local time.
        /// </summary>
        public static IEnumerable<PlayerExchangeItemModel> GetExpiredItems()
        {
            return DbConnectionManager.GetInstance().Execute(db =>
                db.Query<PlayerExchangeItemModel>("SELECT * FROM player_exchange_items WHERE state >= 0 AND sub_state = 0 AND until_at < datetime('now', 'localtime')"));
        }

        /// <summary>
        /// COUNT(1) always yields one row, so the result is 0 when nothing matches.
        /// </summary>
        public static int GetItemCount(long item_data_id)
        {
            DynamicParameters p = new DynamicParameters();
            p.Add("@item_data_id", item_data_id);

            return DbConnectionManager.GetInstance().Execute(db =>
                db.QuerySingleOrDefault<int>("SELECT COUNT(1) FROM player_exchange_items WHERE item_data_id = @item_data_id AND state >= 0 AND sub_state = 0", p));
        }

        public void UpdateSubState(int sub_state)
        {
            // Set before the query because Dapper reads @sub_state and @id from this object; the
            // in-memory value changes even if the update throws.
            this.sub_state = sub_state;

            DbConnectionManager.GetInstance().Execute(db =>
                db.Execute("UPDATE player_exchange_items SET sub_state = @sub_state WHERE id = @id", this)
            );
        }

        /// <summary>
        /// Same pattern as UpdateSubState: the field is assigned first so that the parameter object
        /// carries the new amount.
        /// </summary>
        public void UpdateSettlementAmount(int settlement_amount)
        {
            this.settlement_amount = settlement_amount;

            DbConnectionManager.GetInstance().Execute(db =>
                db.Execute("UPDATE player_exchange_items SET settlement_amount = @settlement_amount WHERE id = @id", this)
            );
        }

        public void Destroy(int deleteType)
        {
            delete_type = deleteType;
            // Soft delete: the row stays, but state -1 hides it from the queries that require
            // state >= 0.
            DbConnectionManager.GetInstance().Execute(db =>
                db.Execute("UPDATE player_exchange_items SET state = -1, delete_type = @delete_type WHERE id = @id", this)
            );
        }

        /// <summary>
        /// The protocol state field is filled from sub_state, not from the row's state column.
        /// titem may be null when the blob is missing or unreadable.
        /// </summary>
        public ExchangeItem GetTExchangeItem()
        {
            ExchangeItem exchangeItem = new ExchangeItem
            {
                exchangeItemID = id,
                playerID = player_id,
                titem = GetTItem(),
                price = price,
                settlementAmount = settlement_amount,
                state = sub_state,
            };
            // The cast to uint truncates any fractional part of the quotient.
            exchangeItem.untilAt = (uint)(Helpers.ToUnixSeconds(until_at) / 1000.0);
            return exchangeItem;
        }

        /// <summary>
        /// Each successful call assigns a fresh id from GameManager.NextItemId, so two calls on one
        /// row yield items with different ids.
        /// </summary>
        public TItem GetTItem()
        {
            if (data == null)
                return null;
            TItem titem = null;
            // Any exception from decompressing, deserializing or id assignment is caught. The
            // caller then gets null, or an item whose id was not replaced.
            try
            {
                using (MemoryStream ms = new MemoryStream(Helpers.Decompress(data)))
                {
                    titem = Serializer.Deserialize<TItem>(ms);
                }
                if (titem != null)
                    titem.id = GameManager.NextItemId();
            }
            catch
            {
                // ignored
            }
            return titem;
        }

        /// <summary>
        /// The id column is not written, and this object's id is not updated afterwards. state is
        /// forced to 0 and delete_type to -1, and both timestamps come from the database's local
        /// clock rather than from updated_at and created_at on the object.
        /// </summary>
        internal void Insert()
        {
            DbConnectionManager.GetInstance().Execute(db =>
                db.Execute("INSERT INTO player_exchange_items(player_id, item_id, item_data_id, item_category, item_order, item_grade, item_level, data, price, settlement_amount, state, sub_state, until_at, updated_at, created_at, delete_type) " +
                "VALUES(@player_id, @item_id, @item_data_id, @item_category, @item_order, @item_grade, @item_level, @data, @price, @settlement_amount, 0, @sub_state, @until_at, datetime('now', 'localtime'), datetime('now', 'localtime'), -1)", this)
            );
        }
    }
}
