/*
 * Keeps per-player scores for a game in game_ranks, grouped by a numeric type and a yearweek
 * value, and reads ranked lists from it. Set and Add look rows up by game, player and type only,
 * and insert when none is found. A row therefore carries whichever yearweek was written last, and
 * writing a new yearweek replaces the old one in place. Set skips the database when
 * MemoryCache.Default already holds the same value under the key "player_game_type_yearweek". Add
 * removes that key, and ClearCache removes every key for one player.
 */
using Core;
using Dapper;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Caching;

namespace Commons.Server.Models
{
    public class GameRankModel
    {
        #region static var
        private static readonly log4net.ILog logger = log4net.LogManager.GetLogger (
            System.Reflection.MethodBase.GetCurrentMethod ().DeclaringType);
        #endregion
        #region prop

        public long game_id { get; set; }
        public long player_id { get; set; }
        public int type { get; set; }
        public Int64 value { get; set; }
        public int yearweek { get; set; }
        public DateTime updated_at { get; set; }
        #endregion

        #region static method

        /// <summary>
        /// Top limit rows for one game and type across all yearweeks, highest value first, or
        /// lowest first when asc is true.
        /// </summary>
        public static IEnumerable<GameRankModel> GetRanks(long game_id, int type, int limit, bool asc = false)
        {
            var p = new DynamicParameters();
            p.Add("@game_id", game_id);
            p.Add("@type", type);
            p.Add("@limit", limit);
            return DbConnectionManager.GetInstance().Execute(db =>
            {
                if (asc)
                    return db.Query<GameRankModel>("SELECT * FROM game_ranks WHERE game_id = @game_id" +
                        " AND `type` = @type" +
                        " ORDER BY value ASC" +
                        " LIMIT @limit", p, buffered: true);
                else
                    return db.Query<GameRankModel>("SELECT * FROM game_ranks WHERE game_id = @game_id" +
                        " AND `type` = @type" +
                        " ORDER BY value DESC" +
                        " LIMIT @limit", p, buffered: true);
            });
        }

        /// <summary>
        /// Same ranking restricted to rows whose stored yearweek equals the given one; rows that
        /// have moved on to another week drop out.
        /// </summary>
        public static IEnumerable<GameRankModel> GetWeekRanks(long game_id, int type, int yearweek, int limit, bool asc = false)
        {
            var p = new DynamicParameters();
            p.Add("@game_id", game_id);
            p.Add("@type", type);
            p.Add("@yearweek", yearweek);
            p.Add("@limit", limit);
            return DbConnectionManager.GetInstance().Execute(db =>
            {
                if (asc)
                    return db.Query<GameRankModel>("SELECT * FROM game_ranks WHERE game_id = @game_id" +
                        " AND `type` = @type" +
                        " AND `yearweek` = @yearweek" +
                        " ORDER BY value ASC" +
                        " LIMIT @limit", p, buffered: true);
                else
                    return db.Query<GameRankModel>("SELECT * FROM game_ranks WHERE game_id = @game_id" +
                        " AND `type` = @type" +
                        " AND `yearweek` = @yearweek" +
                        " ORDER BY value DESC" +
                        " LIMIT @limit", p, buffered: true);
            });
        }

        /// <summary>
        /// Removes every entry in the process-wide default cache whose key starts with
        /// "player_id_". The trailing underscore keeps player 12 from matching player 123's keys.
        /// Any exception during the scan is logged and swallowed.
        /// </summary>
        public static void ClearCache(long player_id)
        {
            var prefix = player_id + "_";
            try
            {
                // Takes a snapshot with ToArray so entries can be removed while iterating.
                foreach (var entry in MemoryCache.Default.ToArray())
                {
                    if (entry.Key.StartsWith(prefix))
                        MemoryCache.Default.Remove(entry.Key);
                }
            } catch (Exception e)
            {
                logger.Warn("", e);
            }

        }
        /// <summary>
        /// Writes an absolute value (not an increment).
        /// </summary>
        public static void Set(long game_id, long player_id, int type, long value, int yearweek)
        {
            var cache_key = $"{player_id}_{game_id}_{type}_{yearweek}";
            var item = MemoryCache.Default.Get(cache_key);
            // A cache hit with the same value returns without touching the database. The cached
            // value expires after 10 minutes.
            if (item != null)
            {
                if ((long)item == value)
                    return;
            }

            // The cache is updated before the database write, so if the write throws, the cache
            // still reports the new value until it expires or is cleared.
            MemoryCache.Default.Set(cache_key, value, DateTimeOffset.UtcNow.AddMinutes(10));
            var p = new DynamicParameters();
            p.Add("@game_id", game_id);
            p.Add("@player_id", player_id);
            p.Add("@type", type);
            p.Add("@value", value);
            p.Add("@yearweek", yearweek);
            p.Add("@updated_at", DateTime.UtcNow);
            DbConnectionManager.GetInstance().Execute(db =>
            {
                // The lookup ignores yearweek, so it finds the single row for this game, player
                // and type whatever week it holds.
                var model = db.QuerySingleOrDefault<GameRankModel>("SELECT * FROM game_ranks WHERE" +
                    " game_id = @game_id AND player_id = @player_id" +
                    " AND `type` = @type", p);
                if (model == null)
                {
                    return db.Execute("INSERT INTO game_ranks(game_id, player_id, `type`, value, yearweek, updated_at)\r\n" +
                        "                        VALUES(@game_id, @player_id, @type, @value, @yearweek, @updated_at)", p);
                }
                else
                {
                    // Skips the UPDATE only when both value and yearweek already match; a new week
                    // with the same value still updates the row.
                    if (model.value == value && model.yearweek == yearweek)
                        return 0;
                    else
                        return db.Execute("UPDATE game_ranks SET `value` = @value, yearweek = @yearweek, updated_at = @updated_at\r\n" +
                        "                        WHERE game_id = @game_id AND player_id = @player_id" +
                        " AND `type` = @type", p);
                }
            });
        }

        /// <summary>
        /// Adds value to the stored score. A zero value returns at once without touching the cache
        /// or the database.
        /// </summary>
        public static void Add(long game_id, long player_id, int type, long value, int yearweek)
        {
            if (value == 0)
                return;

            var cache_key = $"{player_id}_{game_id}_{type}_{yearweek}";
            // Drops the cached value so that a later Set with the same number is not skipped
            // against a stale cache entry.
            MemoryCache.Default.Remove(cache_key);
            var p = new DynamicParameters();
            p.Add("@game_id", game_id);
            p.Add("@player_id", player_id);
            p.Add("@type", type);
            p.Add("@yearweek", yearweek);
            p.Add("@updated_at", DateTime.UtcNow);
            DbConnectionManager.GetInstance().Execute(db =>
            {
                var model = db.QuerySingleOrDefault<GameRankModel>("SELECT * FROM game_ranks WHERE" +
                    " game_id = @game_id AND player_id = @player_id" +
                    " AND `type` = @type", p);
                if (model == null)
                {
                    // @value is added inside each branch because the stored value is only known
                    // after the lookup.
                    p.Add("@value", value);
                    return db.Execute("INSERT INTO game_ranks(game_id, player_id, `type`, value, yearweek, updated_at)\r\n" +
                        "                        VALUES(@game_id, @player_id, @type, @value, @yearweek, @updated_at)", p);
                }
                // Within the same week the amounts accumulate: a stored 30 plus 5 becomes 35. If
                // the row holds a different yearweek, the new week starts from value alone, so 5
                // is stored and the old total is overwritten.
                if (model.yearweek == yearweek)
                {
                    if (value == 0)
                        return 0;
                    value += model.value;
                    p.Add("@value", value);
                } else
                    p.Add("@value", value);
                
                return db.Execute("UPDATE game_ranks SET `value` = @value, yearweek = @yearweek, updated_at = @updated_at\r\n" +
                    "                        WHERE game_id = @game_id AND player_id = @player_id" +
                    " AND `type` = @type", p);
            });
        }
        #endregion
    }
}
