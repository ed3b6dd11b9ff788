/*
 * Loads and saves game rows in the games table with Dapper, and packs a game's RoomData into the
 * data column as compressed protobuf bytes. The static lookups return new instances. The instance
 * methods write this object's own properties back by id, so id must already be set, either from a
 * lookup or from InsertLocal. Each database call goes through
 * DbConnectionManager.GetInstance().Execute with a lambda that receives the connection.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Core;
using Dapper;
using GameData;
using Ionic.Zlib;
using ProtoBuf;

namespace Commons.Server.Models
{
    public class GameModel
    {
        #region static var
        private static readonly log4net.ILog logger = log4net.LogManager.GetLogger (
            System.Reflection.MethodBase.GetCurrentMethod ().DeclaringType);
        #endregion
        #region class
        public class Type
        {
            public const int STANDALONE = 0;
            public const int USE_MAP = 1;
        }
        #endregion
        #region prop =============================
        public PlayerModel player;
        public Int64 id { get; set; }
        public Int64 player_id { get; set; }
        public string unique_id { get; set; }
        public string package_name_postfix { get; set; }
        public string name { get; set; }
        public string desc { get; set; }
        public int type { get; set; }
        public SolsavikStudioType studio_type { get; set; }
        public int version { get; set; }
        public int beta_version { get; set; }
        public SolsavikGameStatus status { get; set; }
        public SolsavikInspectionStatus inspection_status { get; set; }
        public string secret { get; set; }
        public SolsavikEncryptType encrypted_type { get; set; }
        public byte[] data { get; set; }
        public string analytics_data { get; set; }
        public DateTime updated_at { get; set; }
        public DateTime created_at { get; set; }
        #endregion
        #region static method
        /// <summary>
        /// Looks a game up by its numeric primary key; QuerySingleOrDefault yields null when no row
        /// matches.
        /// </summary>
        public static GameModel Get(Int64 id)
        {
            var p = new DynamicParameters();
            p.Add("@id", id);

            return DbConnectionManager.GetInstance().Execute(x =>
            {
                return x.QuerySingleOrDefault<GameModel>("SELECT * FROM games WHERE id = @id", p);
            });
        }

        /// <summary>
        /// Same lookup by the string unique_id column, returning null when there is no match.
        /// </summary>
        public static GameModel Get(string gameID)
        {
            var p = new DynamicParameters();
            p.Add("@unique_id", gameID);

            return DbConnectionManager.GetInstance().Execute(x =>
            {
                return x.QuerySingleOrDefault<GameModel>("SELECT * FROM games WHERE unique_id = @unique_id", p);
            });
        }

        /// <summary>
        /// Decompresses data and deserializes it as RoomData. Returns null when data is null or
        /// empty, and also when either step throws; the exception is only logged as a warning, so
        /// callers must treat null as "no usable room data".
        /// </summary>
        public RoomData ExtractData()
        {
            if (data != null && data.Length > 0)
            {
                try
                {
                    using (var ms = new MemoryStream(Helpers.Decompress(data)))
                        return ProtoBuf.Serializer.Deserialize<RoomData>(ms);
                } catch(Exception e)
                {
                    logger.Warn("GameModel.ExtractData", e);
                }
            }
            return null;
        }

        /// <summary>
        /// The reverse of ExtractData: protobuf bytes compressed at best compression.
        /// </summary>
        public void UpdateData(RoomData data)
        {
            using (var ms = new MemoryStream())
            {
                ProtoBuf.Serializer.Serialize(ms, data);
                // Assigned to this instance before the UPDATE because Dapper reads @data and @id
                // from this object's properties.
                this.data = Helpers.Compress(ms.ToArray(), -1, CompressionLevel.BestCompression);
            }

            DbConnectionManager.GetInstance().Execute(x =>
            {
                // Only the data column is written; every other property of this object is ignored.
                return x.Execute("UPDATE games SET `data` = @data WHERE id = @id", this);
            });
        }

        internal void UpdateAnalyticsData(string analytics_data)
        {
            this.analytics_data = analytics_data;
            
            DbConnectionManager.GetInstance().Execute(x =>
            {
                return x.Execute("UPDATE games SET `analytics_data` = @analytics_data WHERE id = @id", this);
            });
        }

        /// <summary>
        /// Returns every game whose earn_cash_money is positive, highest first. That column is used
        /// only in the query; the model has no property for it. buffered: true loads all rows into
        /// memory before returning.
        /// </summary>
        public static IEnumerable<GameModel> GetAllByTopGrossings()
        {
            return DbConnectionManager.GetInstance().Execute(x =>
            {
                return x.Query<GameModel>("SELECT * FROM games WHERE earn_cash_money > 0 ORDER BY earn_cash_money DESC",
                    null, buffered: true);
            });
        }

        public static IEnumerable<GameModel> GetAllByTopGrossings(int limit, int genre = 0)
        {
            var p = new DynamicParameters();
            p.Add("@limit", limit);
            p.Add("@genre", genre);
            return DbConnectionManager.GetInstance().Execute(x =>
            {
                return x.Query<GameModel>("SELECT * FROM games WHERE earn_cash_money > 0 AND (@genre = 0 OR genre = @genre) ORDER BY earn_cash_money DESC LIMIT @limit", p, buffered: true);
            });
        }

        /// <summary>
        /// Moves the current earnings into last_earn_cash_money and resets earn_cash_money to zero.
        /// The copy is listed before the reset so that last_earn_cash_money receives the pre-reset
        /// value.
        /// </summary>
        public void FlushEarnCashMoney()
        {
            DbConnectionManager.GetInstance().Execute(x =>
            {
                return x.Execute("UPDATE games SET last_earn_cash_money = earn_cash_money, earn_cash_money = 0 WHERE id = @id", this);
            });
        }

        /// <summary>
        /// Inserts only unique_id, name, desc, version and updated_at, then reads the new id back
        /// by unique_id. QuerySingle throws unless exactly one row has that unique_id.
        /// </summary>
        public void InsertLocal()
        {
            updated_at = DateTime.UtcNow;
            id = DbConnectionManager.GetInstance().Execute(x =>
            {
                x.Execute("INSERT INTO games(unique_id, `name`, `desc`, version, updated_at) VALUES(@unique_id, @name, @desc, @version, @updated_at)", this);
                return x.QuerySingle<long>("SELECT id FROM games WHERE unique_id = @unique_id", this);
            });
        }
        #endregion
    }
}
