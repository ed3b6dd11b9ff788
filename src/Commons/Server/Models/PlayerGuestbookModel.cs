/*
 * Reads and writes rows of the player_guestbooks table through Dapper, with each query run inside
 * DbConnectionManager's shared Execute wrapper. GetAll returns at most 100 entries, highest id
 * first. Get fetches one entry by id, and Save inserts this instance as a new row.
 */
using System;
using System.Collections.Generic;

using Dapper;
using log4net;
using log4net.Repository.Hierarchy;
using Core;

namespace Commons.Server.Models
{
    public class PlayerGuestbookModel
    {
        public long id { get; set; }
        public long player_id { get; set; }
        public string text { get; set; }
        public DateTime created_at { get; set; }

        private static readonly ILog logger = LogManager.GetLogger("",
            System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);

        #region FindAll
        public static IEnumerable<PlayerGuestbookModel> GetAll()
        {
            var result = DbConnectionManager.GetInstance().Execute(db =>
            {
                // Sorting by id descending before LIMIT 100 keeps the 100 highest ids; a table
                // with fewer rows gives a shorter result.
                var data = db.Query<PlayerGuestbookModel>(
                          "SELECT * FROM player_guestbooks ORDER BY id DESC LIMIT 100");
                return data;
            });

            return result as IEnumerable<PlayerGuestbookModel>;
        }
        #endregion
        #region FindOne
        public static PlayerGuestbookModel Get(long id)
        {
            var p = new DynamicParameters();
            p.Add("@id", id);

            var result = DbConnectionManager.GetInstance().Execute(db =>
            {
                // Null when no row has this id.
                var data = db.QuerySingleOrDefault<PlayerGuestbookModel>(
                          "SELECT * FROM player_guestbooks WHERE id = @id", p);
                return data;
            });

            return result as PlayerGuestbookModel;
        }
        #endregion
        public void Save()
        {
            var result = DbConnectionManager.GetInstance().Execute(db =>
            {
                // No id is inserted, and created_at comes from SQLite's datetime('now',
                // 'localtime'). This object's own id and created_at values are never written.
                return db.Execute(@"INSERT INTO player_guestbooks(player_id, `text`,created_at)
VALUES(@player_id, @text, datetime('now', 'localtime'))
", this);
            });
        }
    }
}
