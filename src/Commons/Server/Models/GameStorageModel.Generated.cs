/*
 * Keeps one player's storage for a game and storage id as a compressed protobuf blob. The blob is
 * unpacked on demand into a StorageData object and packed back on save. GetStorageData decodes
 * data once and caches the result, and later calls and Save share that cached object. Save
 * serializes and compresses the cache, writes it into data, then inserts or updates the
 * game_storages row. SaveAsync runs Save on the thread pool.
 */
using System;
using Commons.Server;
using System.IO;
using ProtoBuf;
using System.Threading.Tasks;
using Core;
using Dapper;
using GameData;

namespace Commons.Server.Models {
    public class GameStorageModel { 
        public long game_id { get; set; }
        public long player_id { get; set; }
        public int storage_id { get; set; }
        public byte[] data { get; set; }
        public DateTime updated_at { get; set; }

        private static readonly log4net.ILog logger = log4net.LogManager.GetLogger
          (System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// Cache shared by GetStorageData and Save. Null means the data was never loaded, in which
        /// case Save has nothing to write.
        /// </summary>
        private StorageData _storageData = null;

        public StorageData GetStorageData()
        {
            if (_storageData != null)
                return _storageData;

            // Missing or empty data, or data that fails to decompress or deserialize, yields a
            // fresh empty StorageData, which a later Save writes over the stored blob.
            if (data != null && data.Length > 0)
            {
                try
                {
                    using (var ms = new MemoryStream(Helpers.Decompress(data)))
                    {
                        _storageData = Serializer.Deserialize<StorageData>(ms);
                        return _storageData;
                    }
                }
                catch (Exception ex)
                {
                    logger.Warn("GameStorageModel.GetStorageData", ex);
                }
            }

            _storageData = new StorageData();
            return _storageData;
        }


        public static GameStorageModel Get(long game_id, long player_id, int storage_id)
        {
            var p = new Dapper.DynamicParameters();
            p.Add("@game_id", game_id);
            p.Add("@player_id", player_id);
            p.Add("@storage_id", storage_id);

            return DbConnectionManager.GetInstance().Execute(db =>
            {
                return db.QuerySingleOrDefault<GameStorageModel>(@"SELECT * FROM game_storages WHERE game_id = @game_id AND player_id = @player_id AND storage_id = @storage_id", p);
            });
        }


        public void Save()
        {
            // Locks the instance so overlapping Save calls, such as several SaveAsync tasks,
            // serialize and write one at a time.
            lock (this)
            {
                if (_storageData == null)
                    return;

                using (var ms = NetworkServer.RentStream())
                {
                    Serializer.Serialize(ms, _storageData);
                    // GetBuffer returns the whole backing array, which can be longer than the
                    // bytes written, so only ms.Length bytes are compressed.
                    data = Helpers.Compress(ms.GetBuffer(), (int)ms.Length, Ionic.Zlib.CompressionLevel.BestCompression);
                }

                var p = new Dapper.DynamicParameters();
                p.Add("@game_id", game_id);
                p.Add("@player_id", player_id);
                p.Add("@storage_id", storage_id);
                p.Add("@data", data);
                p.Add("@updated_at", DateTime.UtcNow);

                DbConnectionManager.GetInstance().Execute(db =>
                {
                    // Existence is checked by the same three key columns the UPDATE uses, so a
                    // missing row is inserted and an existing one is overwritten.
                    var x = db.QuerySingleOrDefault(@"SELECT * FROM game_storages WHERE game_id = @game_id AND player_id = @player_id AND `storage_id` = @storage_id", p);
                    if (x == null)
                    {
                        return db.Execute(@"INSERT INTO game_storages(game_id, player_id, `storage_id`, data, updated_at)
                        VALUES(@game_id, @player_id, @storage_id, @data, @updated_at)", p);
                    }
                    else
                    {
                        return db.Execute(@"UPDATE game_storages SET `data` = @data, updated_at = @updated_at
                        WHERE game_id = @game_id AND player_id = @player_id AND `storage_id` = @storage_id", p);
                    }
                });
            }
        }


        public void SaveAsync()
        {
            // Returns at once with no Task, so callers cannot wait for the save to finish.
            Task.Run(() => Save());
        }
    }
}
