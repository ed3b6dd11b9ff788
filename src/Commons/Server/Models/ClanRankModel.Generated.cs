/*
 * Reads and writes per-clan ranking values in the clan_ranks table, one row per game, clan and
 * type, each tagged with a yearweek. GetRanks and GetWeekRanks return the top rows by value, the
 * second filtered to one week. Set overwrites a clan's value, while Add totals values within the
 * same yearweek and starts over when the week changes. Each method builds Dapper parameters and
 * runs its SQL through DbConnectionManager.GetInstance().Execute. Both writers first read the
 * existing row and then choose between INSERT and UPDATE.
 */
using System;
using System.Collections.Generic;
using Commons.Server;
using Core;
using Dapper;

namespace Commons.Server.Models {
    public class ClanRankModel { 
        public long game_id { get; set; }
        public long clan_id { get; set; }
        public int type { get; set; }
        public long value { get; set; }
        public int yearweek { get; set; }
        public DateTime updated_at { get; set; }


        /// <summary>
        /// Returns at most limit rows for one game and type, highest value first unless asc is
        /// true. There is no week filter, so rows from every yearweek compete.
        /// </summary>
        public static IEnumerable<ClanRankModel> GetRanks(long game_id, int type, int limit, bool asc = false)
        {
            var p = new Dapper.DynamicParameters();
            p.Add("@game_id", game_id);
            p.Add("@type", type);
            p.Add("@limit", limit);

            return DbConnectionManager.GetInstance().Execute(db =>
            {
                // The two branches differ only in ORDER BY direction. It is chosen in code because
                // a bound parameter cannot supply an SQL keyword such as ASC or DESC.
                if (asc)
                    return db.Query<ClanRankModel>("SELECT * FROM clan_ranks WHERE game_id = @game_id AND `type` = @type ORDER BY value ASC LIMIT @limit",
                        p);
                else
                    return db.Query<ClanRankModel>("SELECT * FROM clan_ranks WHERE game_id = @game_id AND `type` = @type ORDER BY value DESC LIMIT @limit",
                        p);
            });
        }


        /// <summary>
        /// Same as GetRanks, but only rows whose stored yearweek equals the given yearweek are
        /// ranked.
        /// </summary>
        public static IEnumerable<ClanRankModel> GetWeekRanks(long game_id, int type, int yearweek, int limit, bool asc = false)
        {
            var p = new Dapper.DynamicParameters();
            p.Add("@game_id", game_id);
            p.Add("@type", type);
            p.Add("@yearweek", yearweek);
            p.Add("@limit", limit);

            return DbConnectionManager.GetInstance().Execute(db =>
            {
                if (asc)
                    return db.Query<ClanRankModel>("SELECT * FROM clan_ranks WHERE game_id = @game_id AND `type` = @type AND `yearweek` = @yearweek ORDER BY value ASC LIMIT @limit",
                        p);
                else
                    return db.Query<ClanRankModel>("SELECT * FROM clan_ranks WHERE game_id = @game_id AND `type` = @type AND `yearweek` = @yearweek ORDER BY value DESC LIMIT @limit",
                        p);
            });
        }


        /// <summary>
        /// Replaces the clan's value and yearweek for this game and type, and inserts the row if
        /// none exists yet.
        /// </summary>
        public static void Set(long game_id, long clan_id, int type, long value, int yearweek)
        {
            var p = new Dapper.DynamicParameters();
            p.Add("@game_id", game_id);
            p.Add("@clan_id", clan_id);
            p.Add("@type", type);
            p.Add("@value", value);
            p.Add("@yearweek", yearweek);
            p.Add("@updated_at", DateTime.UtcNow);

            DbConnectionManager.GetInstance().Execute(db =>
             {
                 // The lookup ignores yearweek, so the later UPDATE rewrites the single row for
                 // this game, clan and type. QuerySingleOrDefault throws if more than one row
                 // matches.
                 var x = db.QuerySingleOrDefault<ClanRankModel>("SELECT * FROM clan_ranks WHERE game_id = @game_id AND clan_id = @clan_id AND `type` = @type", p);
                 if (x == null)
                 {
                     return db.Execute(@"INSERT INTO clan_ranks(game_id, clan_id, `type`, value, yearweek, updated_at)
                        VALUES(@game_id, @clan_id, @type, @value, @yearweek, @updated_at)", p);
                 }
                 else
                 {
                     // If both value and yearweek already match, nothing is written and updated_at
                     // keeps its old time.
                     if (x.value == value && x.yearweek == yearweek)
                         return 0;

                     return db.Execute(@"UPDATE clan_ranks SET `value` = @value, yearweek = @yearweek, updated_at = @updated_at
                        WHERE game_id = @game_id AND clan_id = @clan_id AND `type` = @type", p);
                 }
             });
        }


        /// <summary>
        /// Accumulates into the clan's value. For example, a stored 10 for week W plus Add of 5 for
        /// W gives 15. Add of 5 for any other week stores 5 and that week.
        /// </summary>
        public static void Add(long game_id, long clan_id, int type, long value, int yearweek)
        {
            var p = new Dapper.DynamicParameters();
            p.Add("@game_id", game_id);
            p.Add("@clan_id", clan_id);
            p.Add("@type", type);
            p.Add("@yearweek", yearweek);
            p.Add("@updated_at", DateTime.UtcNow);

            DbConnectionManager.GetInstance().Execute(db =>
            {
                var x = db.QuerySingleOrDefault<ClanRankModel>("SELECT * FROM clan_ranks WHERE game_id = @game_id AND clan_id = @clan_id AND `type` = @type", p);
                if (x == null)
                {
                    // @value is added only inside each branch because the written value depends on
                    // whether a row exists and which week it holds.
                    p.Add("@value", value);
                    return db.Execute(@"INSERT INTO clan_ranks(game_id, clan_id, `type`, value, yearweek, updated_at)
                        VALUES(@game_id, @clan_id, @type, @value, @yearweek, @updated_at)", p);
                }
                else
                {
                    if (x.yearweek == yearweek)
                    {
                        // Adding zero in the same week changes nothing, so the write is skipped
                        // and updated_at is left untouched.
                        if (value == 0)
                            return 0;

                        value += x.value;
                        p.Add("@value", value);
                    }
                    else
                    {
                        // A different yearweek restarts the total from the given value instead of
                        // adding it to the old one.
                        p.Add("@value", value);
                    }

                    return db.Execute(@"UPDATE clan_ranks SET `value` = @value, yearweek = @yearweek, updated_at = @updated_at
                        WHERE game_id = @game_id AND clan_id = @clan_id AND `type` = @type", p);
                }
            });
        }
    }
}
