/*
 * Represents one player's row in the player_games table for one game, and holds the Dapper queries
 * that read and write that row. Each static lookup builds DynamicParameters and runs its SQL
 * through the shared DbConnectionManager instance, which maps columns onto the properties by name.
 * The player's progress is kept in data as a compressed protobuf blob, and ExtractData turns it
 * back into PlayerData. Save and UpdateBanUntilAt write the instance's current property values
 * back to its row.
 */
using Core;
using Dapper;
using GameData;
using log4net;
using ProtoBuf;
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;

namespace Commons.Server.Models
{
    [Serializable]
    public class PlayerGameModel
    {
        private static readonly ILog logger = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// Filled only by the queries that join players and select P.name; like tempData, it is
        /// excluded from binary serialization.
        /// </summary>
        [NonSerialized]
        public string name;
        [NonSerialized]
        public PlayerData tempData;

        public long player_id { get; set; }
        public long game_id { get; set; }
        /// <summary>
        /// Compressed protobuf bytes of PlayerData, read back through ExtractData.
        /// </summary>
        public byte[] data { get; set; }
        public int level { get; set; }
        public int job { get; set; }
        public bool option_update_notification { get; set; }
        public bool option_event_notification { get; set; }
        public bool option_reward_notification { get; set; }
        /// <summary>
        /// Null means no ban; UpdateBanUntilAt sets it.
        /// </summary>
        public DateTime? ban_until_at { get; set; }
        public string ban_memo { get; set; }
        public DateTime connected_at { get; set; }
        public DateTime created_at { get; set; }

        /// <summary>
        /// Decompresses data with Helpers.Decompress, then deserializes the bytes as PlayerData.
        /// Returns null when data is null or empty, and also when either step throws, after logging
        /// a warning, so callers must handle null.
        /// </summary>
        public PlayerData ExtractData()
        {
            if (data != null && data.Length > 0)
            {
                try
                {
                    using (var stream = new MemoryStream(Helpers.Decompress(data)))
                        return Serializer.Deserialize<PlayerData>(stream);
                }
                catch (Exception e) { logger.Warn("PlayerGameModel.ExtractData", e); }
            }
            return null;
        }

        internal static IEnumerable<long> GetPlayerIDsByClanID(long clan_id)
        {
            var p = new DynamicParameters();
            p.Add("@clan_id", clan_id);
            return DbConnectionManager.GetInstance().Execute(x => x.Query<long>("SELECT player_id FROM player_games WHERE clan_id = @clan_id", p));
        }

        internal static PlayerGameModel Get(long player_id, long game_id)
        {
            var p = new DynamicParameters();
            p.Add("@player_id", player_id);
            p.Add("@game_id", game_id);
            // Returns null when no row matches, and Save relies on that to choose between insert
            // and update.
            return DbConnectionManager.GetInstance().Execute(x => x.QueryFirstOrDefault<PlayerGameModel>("SELECT * FROM player_games WHERE player_id = @player_id AND game_id = @game_id", p));
        }

        internal static IEnumerable<PlayerGameModel> GetAllSimpleByPlayerID(long player_id)
        {
            var p = new DynamicParameters();
            p.Add("@player_id", player_id);
            return DbConnectionManager.GetInstance().Execute(x => x.Query<PlayerGameModel>("SELECT player_id, game_id, clan_id, game_money, trade_money, connected_at, created_at FROM player_games WHERE player_id = @player_id AND game_id > 1", p));
        }

        /// <summary>
        /// Keyset paging returns rows in ascending player_id order, starting after min_player_id.
        /// To fetch the next page, pass the last id seen: if a first call with 0 and limit 100 ends
        /// at id 250, the next call uses 250.
        /// </summary>
        internal static IEnumerable<PlayerGameModel> GetAllByGame(long game_id, long min_player_id = 0, int limit = 100)
        {
            var p = new DynamicParameters();
            p.Add("@game_id", game_id);
            p.Add("@min_player_id", min_player_id);
            p.Add("@limit", limit);
            return DbConnectionManager.GetInstance().Execute(x => x.Query<PlayerGameModel>(@"SELECT P.name, PG.* FROM player_games PG
                    INNER JOIN players P ON PG.game_id = @game_id AND P.id = PG.player_id
                    WHERE PG.game_id = @game_id AND PG.player_id > @min_player_id ORDER BY PG.player_id ASC LIMIT @limit", p));
        }

        internal static IEnumerable<PlayerGameModel> GetAllByPlayerIDs(long game_id, IEnumerable<long> player_ids)
        {
            var p = new DynamicParameters();
            p.Add("@game_id", game_id);
            p.Add("@player_ids", player_ids);
            // Dapper expands the player_ids sequence into an IN list of separate parameters.
            return DbConnectionManager.GetInstance().Execute(x => x.Query<PlayerGameModel>("SELECT * FROM player_games WHERE game_id = @game_id AND player_id IN @player_ids", p));
        }

        internal static IEnumerable<PlayerGameModel> SearchByName(long game_id, string keyword, int offset = 0, int limit = 20)
        {
            var p = new DynamicParameters();
            p.Add("@game_id", game_id);
            p.Add("@offset", offset);
            p.Add("@limit", limit);
            p.Add("@keyword", keyword + '%');
            return DbConnectionManager.GetInstance().Execute(x => x.Query<PlayerGameModel>(@"SELECT P.name, PG.* FROM player_games PG
                    INNER JOIN players P ON PG.game_id = @game_id AND P.id = PG.player_id
                    WHERE P.name LIKE @keyword
                    ORDER BY PG.connected_at DESC LIMIT @offset, @limit", p));
        }

        internal static IEnumerable<PlayerGameModel> SearchByName2(long game_id, string keyword, int offset = 0, int limit = 20)
        {
            var p = new DynamicParameters();
            p.Add("@game_id", game_id);
            p.Add("@offset", offset);
            p.Add("@limit", limit);
            p.Add("@keyword", keyword + '%');
            return DbConnectionManager.GetInstance().Execute(x => x.Query<PlayerGameModel>(@"SELECT P.name, PG.* FROM player_games PG
                    INNER JOIN players P ON PG.game_id = @game_id AND P.id = PG.player_id AND (@keyword = '' OR P.name LIKE @keyword)                    
                    ORDER BY PG.connected_at DESC LIMIT @offset, @limit", p));
        }

        /// <summary>
        /// Sets both timestamps to the current UTC time before writing, so connected_at reflects
        /// this save.
        /// </summary>
        internal void Save()
        {
            created_at = DateTime.UtcNow;
            connected_at = DateTime.UtcNow;

            // On a local server, Get checks whether the row exists and the code then inserts or
            // updates it. Otherwise a single INSERT with ON CONFLICT upserts on (player_id,
            // game_id). Both update paths leave created_at unchanged, and Dapper binds the @ names
            // to this object's properties.
            if (NetworkServer.Instance2().localServer)
            {
                DbConnectionManager.GetInstance().Execute(x =>
                {
                    if (Get(this.player_id, this.game_id) == null)
                        return x.Execute("INSERT INTO player_games(player_id, game_id, `data`, level, job, connected_at, created_at)  VALUES(@player_id, @game_id, @data, @level, @job, @connected_at, @created_at)", this);
                    else
                        return x.Execute("UPDATE player_games SET `data` = @data, level = @level, job = @job, connected_at = @connected_at WHERE player_id = @player_id AND game_id = @game_id", this);
                });
            }
            else
                DbConnectionManager.GetInstance().Execute(x => x.Execute("INSERT INTO player_games(player_id, game_id, `data`, level, job, connected_at)  VALUES(@player_id, @game_id, @data, @level, @job, @connected_at) ON CONFLICT(player_id, game_id) DO UPDATE SET `data` = @data, level = @level, job = @job, connected_at = @connected_at", this));
        }

        internal void UpdateBanUntilAt(long seconds, string memo = null)
        {
            // A positive seconds value sets the ban end relative to now in UTC, so 3600 bans the
            // player for one hour; zero or a negative value clears the ban to null.
            ban_until_at = seconds > 0 ? (DateTime?)(DateTime.UtcNow + TimeSpan.FromSeconds(seconds)) : null;
            // The memo is always replaced, so leaving it out clears any previous memo.
            ban_memo = memo;

            // Writes only the two ban columns of this player's row for this game.
            DbConnectionManager.GetInstance().Execute(x => x.Execute(@"
UPDATE player_games SET ban_until_at = @ban_until_at, ban_memo = @ban_memo 
WHERE game_id = @game_id AND player_id = @player_id", this));
        }
    }
}
