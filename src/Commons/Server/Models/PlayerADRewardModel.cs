/*
 * Maps rows of the player_ad_rewards table to objects through Dapper. Get looks up one row by
 * reward_key, and Insert writes this instance as a new row. Both run their query inside the shared
 * DbConnectionManager instance's Execute.
 */
using System;

using Dapper;
using log4net;
using log4net.Repository.Hierarchy;
using Core;

namespace Commons.Server.Models
{
    public class PlayerADRewardModel
    {
        public long player_id { get; set; }
        public string reward_key { get; set; }
        public int quantity { get; set; }
        public DateTime created_at { get; set; }

        private static readonly ILog logger = LogManager.GetLogger("",
            System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// Returns null when no row matches; Dapper's QuerySingleOrDefault throws if more than one
        /// row has the key.
        /// </summary>
        public static PlayerADRewardModel Get(string reward_key)
        {
            var p = new DynamicParameters();
            p.Add("@reward_key", reward_key);

            var result = DbConnectionManager.GetInstance().Execute(x =>
            {
                var data = x.QuerySingleOrDefault<PlayerADRewardModel>("SELECT * FROM player_ad_rewards WHERE reward_key = @reward_key", p);
                return data;
            });

            return result as PlayerADRewardModel;
        }

        public void Insert()
        {
            // Stamped in UTC just before the insert, so any created_at the caller set is replaced.
            this.created_at = DateTime.UtcNow;
            var result = DbConnectionManager.GetInstance().Execute(x =>
            {
                return x.Execute("INSERT INTO player_ad_rewards(player_id, reward_key, quantity, created_at)  "
               + "VALUES(@player_id, @reward_key, @quantity, @created_at)", this);
            });
        }
    }
}
