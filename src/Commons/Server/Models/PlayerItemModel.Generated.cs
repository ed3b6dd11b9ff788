/*
 * Records which shop items a player owns in player_items, running each query through
 * DbConnectionManager. GetAll returns every row for a player. Get returns the first row matching a
 * player and shop item, or null. Insert stamps both timestamps with the current UTC time and
 * passes the instance itself as the parameter object.
 */
using System;
using System.Collections.Generic;
using Commons.Server;
using Core;
using Dapper;

namespace Commons.Server.Models {
    public class PlayerItemModel { 
        public long id { get; set; }
        public long player_id { get; set; }
        public long shop_item_id { get; set; }
        public DateTime updated_at { get; set; }
        public DateTime created_at { get; set; }


        public static IEnumerable<PlayerItemModel> GetAll(long player_id)
        {
            var p = new Dapper.DynamicParameters();
            p.Add("@player_id", player_id);

            return DbConnectionManager.GetInstance().Execute(x =>
            {
                return x.Query<PlayerItemModel>("SELECT * FROM player_items WHERE player_id = @player_id", p);
            });
        }


        public static PlayerItemModel Get(long player_id, long shop_item_id)
        {
            var p = new Dapper.DynamicParameters();
            p.Add("@player_id", player_id);
            p.Add("@shop_item_id", shop_item_id);

            return DbConnectionManager.GetInstance().Execute(x =>
            {
                // QueryFirstOrDefault accepts several matching rows and returns the first one
                // read, or null when none match.
                return x.QueryFirstOrDefault<PlayerItemModel>("SELECT * FROM player_items WHERE player_id = @player_id AND shop_item_id = @shop_item_id", p);
            });
        }


        internal void Insert()
        {
            updated_at = DateTime.UtcNow;
            created_at = DateTime.UtcNow;

            DbConnectionManager.GetInstance().Execute(x =>
            {
                // Dapper takes @player_id, @shop_item_id and both timestamps from this object's
                // properties. id is not assigned here, so it keeps its prior value after the
                // insert.
                return x.Execute("INSERT INTO player_items(player_id, shop_item_id, updated_at, created_at) VALUES(@player_id, @shop_item_id, @updated_at, @created_at)", this);
            });
        }
    }
}
