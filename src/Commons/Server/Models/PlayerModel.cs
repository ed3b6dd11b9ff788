/*
 * Maps rows of the players table to PlayerModel objects with Dapper and holds each player's
 * account data and cash balances in memory. Static methods look players up by id, name, SNS id,
 * email, login token or mobile number, or page through them. Instance methods write back to the
 * row identified by the id property, so the object must already be loaded or inserted. The cash
 * methods keep the in-memory balances in step with the columns they change. Localized text is
 * built from the player's language property.
 */
using Core;
using Dapper;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Commons.Server.Models
{
    [Serializable]
    public class PlayerModel
    {
        public long id { get; set; }
        public string sns_id { get; set; }
        public string secret { get; set; }
        public string name { get; set; }
        public long cash_money { get; set; }
        public long cash_money_promotion { get; set; }
        /// <summary>
        /// Sum of both balances, read by UseCashMoney to decide whether a non-forced charge can be
        /// covered.
        /// </summary>
        public long total_cash_money { get { return cash_money + cash_money_promotion; } }
        
        public string login_token { get; set; }
        public string language { get; set; }
        public string email { get; set; }
        public int gm_level { get; set; }
        public DateTime updated_at { get; set; }
        public DateTime created_at { get; set; }
        public int state { get; set; }
        public bool allow_follows { get; set; }
        public int job { get; set; }
        public int level { get; set; }
        /// <summary>
        /// Excluded from binary serialization, so a deserialized copy has this field null.
        /// </summary>
        [NonSerialized()]
        public PlayerGameModel playerGameModel;

        /// <summary>
        /// Dapper's QuerySingleOrDefault returns null when no row matches and throws if more than
        /// one does.
        /// </summary>
        public static PlayerModel Get(long id)
        {
            DynamicParameters p = new DynamicParameters();
            p.Add("@id", id);

            return DbConnectionManager.GetInstance().Execute(x =>
                x.QuerySingleOrDefault<PlayerModel>("SELECT * FROM players WHERE id = @id", p)
            );
        }

        /// <summary>
        /// Returns 0, the default for long, when no player has this id.
        /// </summary>
        public static long GetServerID(long id)
        {
            DynamicParameters p = new DynamicParameters();
            p.Add("@id", id);

            return DbConnectionManager.GetInstance().Execute(x =>
                x.QuerySingleOrDefault<long>("SELECT server_id FROM players WHERE id = @id", p)
            );
        }

        /// <summary>
        /// LIKE with no wildcards added still treats any % or _ inside the name as wildcards; the
        /// first matching row is returned.
        /// </summary>
        public static PlayerModel GetByName(string name)
        {
            DynamicParameters p = new DynamicParameters();
            p.Add("@name", name);

            return DbConnectionManager.GetInstance().Execute(x =>
                x.QueryFirstOrDefault<PlayerModel>("SELECT * FROM players WHERE name LIKE @name", p)
            );
        }

        public static PlayerModel GetBySNSID(string sns_id)
        {
            DynamicParameters p = new DynamicParameters();
            p.Add("@sns_id", sns_id);

            return DbConnectionManager.GetInstance().Execute(x =>
                x.QuerySingleOrDefault<PlayerModel>("SELECT * FROM players WHERE sns_id = @sns_id", p)
            );
        }

        /// <summary>
        /// A string without '@' returns null before any query is run; a null email throws on the
        /// Contains call.
        /// </summary>
        public static PlayerModel GetByEmail(string email)
        {
            if (!email.Contains("@")) { return null;}

            DynamicParameters p = new DynamicParameters();
            p.Add("@email", email);

            return DbConnectionManager.GetInstance().Execute(x =>
                x.QuerySingleOrDefault<PlayerModel>("SELECT * FROM players WHERE email = @email", p)
            );
        }

        /// <summary>
        /// The single value is compared against both sns_id and email, but an SNS id without '@' is
        /// rejected before the query runs.
        /// </summary>
        public static PlayerModel GetBySNSIDOrEmail(string email)
        {
            if (!email.Contains("@")) { return null; }

            DynamicParameters p = new DynamicParameters();
            p.Add("@email", email);

            return DbConnectionManager.GetInstance().Execute(x =>
                x.QueryFirstOrDefault<PlayerModel>("SELECT * FROM players WHERE sns_id = @email OR email = @email", p)
            );
        }

        /// <summary>
        /// Same as GetByEmail, but only rows whose email_verified column is 1 can match.
        /// </summary>
        public static PlayerModel GetEmailVerifiedByEmail(string email)
        {
            if (!email.Contains("@")) { return null; }

            DynamicParameters p = new DynamicParameters();
            p.Add("@email", email);

            return DbConnectionManager.GetInstance().Execute(x =>
                x.QuerySingleOrDefault<PlayerModel>("SELECT * FROM players WHERE email = @email AND email_verified = 1", p)
            );
        }

        public static PlayerModel GetByLoginToken(string login_token)
        {
            DynamicParameters p = new DynamicParameters();
            p.Add("@login_token", login_token);
            
            return DbConnectionManager.GetInstance().Execute(x =>
                x.QuerySingleOrDefault<PlayerModel>("SELECT * FROM players WHERE login_token = @login_token", p)
            );
        }

        public static PlayerModel GetByMobileNumber(string mobile_number)
        {
            DynamicParameters p = new DynamicParameters();
            p.Add("@mobile_number", mobile_number);

            return DbConnectionManager.GetInstance().Execute(x =>
                x.QuerySingleOrDefault<PlayerModel>("SELECT * FROM players WHERE mobile_number = @mobile_number", p)
            );
        }
        
        public void FlushEarnCashMoney()
        {
            DbConnectionManager.GetInstance().Execute(x =>
                x.Execute("UPDATE players SET last_earn_cash_money = earn_cash_money, earn_cash_money = 0 WHERE id = @id", this)
            );
        }

        public GameMessages.Player2 GetTPlayer()
        {
            return new GameMessages.Player2
            {
                id = this.id,
                @public = new GameData.PlayerPublic
                {
                    name = this.name
                }
            };
        }

        /// <summary>
        /// Sets a fresh GUID login token and both timestamps in UTC, then stores the row and takes
        /// the new id from SQLite's last_insert_rowid() in the same command.
        /// </summary>
        public void Insert()
        {
            this.login_token = Guid.NewGuid().ToString();

            // An empty or null email is replaced with a random string, so the inserted row never
            // gets an empty email from this method.
            if (string.IsNullOrEmpty(this.email))
            {
                this.email = GameData.Helpers.RandomString(16);
            }
            
            this.updated_at = DateTime.UtcNow;
            this.created_at = DateTime.UtcNow;
            this.id = DbConnectionManager.GetInstance().Execute(db => db.ExecuteScalar<long>(@"INSERT INTO players(sns_id, name, secret, login_token, email, updated_at, created_at)
                    VALUES(@sns_id, @name, @secret, @login_token, @email, @updated_at, @created_at);
                    SELECT last_insert_rowid();", this));
        }
        
        /// <summary>
        /// Reloads both balances from the database into this object; QuerySingle throws if the row
        /// for id no longer exists.
        /// </summary>
        public void RefreshCashMoney()
        {
            DbConnectionManager.GetInstance().Execute(db =>
            {
                var refreshed = db.QuerySingle("SELECT cash_money, cash_money_promotion FROM players WHERE id = @id", this);
                this.cash_money = refreshed.cash_money;
                this.cash_money_promotion = refreshed.cash_money_promotion;
                return 0;
            });
        }

        /// <summary>
        /// Charges totalAmount, taking regular cash_money first and cash_money_promotion only for
        /// the remainder. A negative amount returns null; zero returns an empty result without
        /// touching the database.
        /// </summary>
        public UseCashMoneySuccessResult UseCashMoney(long totalAmount, bool forced = false)
        {
            if (totalAmount < 0)
            {
                return null;
            }
            else if (totalAmount == 0)
            {
                return new UseCashMoneySuccessResult();
            }

            // Locking this object serializes charges made through the same instance; other
            // instances for the same player are not covered by this lock.
            lock (this)
            {
                // Balances are reloaded first so the check below uses current database values, not
                // stale ones.
                RefreshCashMoney();

                // With forced set, a charge larger than the balance goes ahead but only removes
                // what is there; see the worked example below.
                if (totalAmount > total_cash_money && !forced)
                {
                    return null;
                }

                // Example: cash_money 30, promotion 50, totalAmount 60 gives amount 30, leaving
                // 30, so amount_promotion 30. Forced with totalAmount 100 gives 30 and then 50, so
                // only 80 is taken and neither balance goes below zero.
                long amount = Math.Max(0, Math.Min(cash_money, totalAmount));
                totalAmount -= amount;
                long amount_promotion = Math.Max(0, Math.Min(cash_money_promotion, totalAmount));

                DynamicParameters p = new DynamicParameters();
                p.Add("@id", this.id);
                p.Add("@amount", amount);
                p.Add("@amount_promotion", amount_promotion);

                // The UPDATE subtracts from the columns rather than setting them, and the same
                // amounts are then taken from the in-memory fields to keep both in step.
                DbConnectionManager.GetInstance().Execute(db =>
                    db.Execute(@"UPDATE players SET cash_money = cash_money - @amount, cash_money_promotion = cash_money_promotion - @amount_promotion WHERE id = @id", p)
                );

                cash_money -= amount;
                cash_money_promotion -= amount_promotion;

                return new UseCashMoneySuccessResult()
                {
                    lastUsedCashMoney = amount,
                    lastUsedCashMoneyPromotion = amount_promotion,
                };
            }
        }
        
        /// <summary>
        /// Keeps only the language, in memory; nothing is written to the database here.
        /// </summary>
        public void UpdateConnectedAt(string ip, string language)
        {
            this.language = language;
        }

        public void UpdateAgreedTermsAt()
        {
            
        }

        public void UpdateAvatarData(string v)
        {
            
        }

        /// <summary>
        /// Keyset paging: pass the last id of the previous page as fromID, or 0 to start, and up to
        /// count rows with larger ids come back in id order.
        /// </summary>
        public static IEnumerable<PlayerModel> GetAllByLimit(long fromID, int count)
        {
            DynamicParameters p = new DynamicParameters();
            p.Add("@fromID", fromID);
            p.Add("@count", count);

            return DbConnectionManager.GetInstance().Execute(x =>
                x.Query<PlayerModel>("SELECT * FROM players WHERE id > @fromID ORDER BY id LIMIT @count", p)
            );
        }

        /// <summary>
        /// Pages through players of one game like GetAllByLimit, keeping only those with
        /// option_push = 1 and a non-null push_token.
        /// </summary>
        public static IEnumerable<PlayerModel> GetAllByGameAndLimit(long fromID, long game_id, int count)
        {
            DynamicParameters p = new DynamicParameters();
            p.Add("@fromID", fromID);
            p.Add("@game_id", game_id);
            p.Add("@count", count);

            return DbConnectionManager.GetInstance().Execute(x =>
                x.Query<PlayerModel>(@"
SELECT p.* FROM player_games pg 
JOIN players p ON p.id = pg.player_id AND p.id > @fromID AND p.option_push = 1 AND p.push_token IS NOT NULL
WHERE pg.game_id = @game_id ORDER BY p.id LIMIT @count", p)
            );
        }

        /// <summary>
        /// Same paging over players of one game, without the push filters.
        /// </summary>
        public static IEnumerable<PlayerModel> GetAllByGameAndLimit2(long fromID, long game_id, int count)
        {
            DynamicParameters p = new DynamicParameters();
            p.Add("@fromID", fromID);
            p.Add("@game_id", game_id);
            p.Add("@count", count);

            return DbConnectionManager.GetInstance().Execute(x =>
                x.Query<PlayerModel>(@"SELECT p.* FROM players p JOIN player_games pg ON p.id = pg.player_id AND pg.game_id = @game_id WHERE id > @fromID ORDER BY p.id LIMIT @count", p)
            );
        }

        public static IEnumerable<PlayerModel> GetAllByIDs(IEnumerable<long> ids)
        {
            if (ids.Count() == 0) { return new List<PlayerModel>();}

            DynamicParameters p = new DynamicParameters();
            p.Add("@ids", ids);

            return DbConnectionManager.GetInstance().Execute(x =>
                x.Query<PlayerModel>("SELECT * FROM players WHERE id IN @ids", p)
            );
        }

        /// <summary>
        /// Lists players with positive earn_cash_money, highest first; FlushEarnCashMoney zeroes
        /// that column, so results depend on when it last ran.
        /// </summary>
        public static IEnumerable<PlayerModel> GetAllByTopGrossings()
        {
            return DbConnectionManager.GetInstance().Execute(x =>
                x.Query<PlayerModel>("SELECT * FROM players WHERE earn_cash_money > 0 ORDER BY earn_cash_money DESC")
            );
        }

        /// <summary>
        /// Splits on commas without trimming, so "a, b" looks for " b" with its leading space; only
        /// rows with state above 0 are returned.
        /// </summary>
        public static IEnumerable<PlayerModel> GetAllByName(string names)
        {
            DynamicParameters p = new DynamicParameters();
            p.Add("@names", names.Split(','));

            return DbConnectionManager.GetInstance().Execute(x =>
                x.Query<PlayerModel>("SELECT * FROM players WHERE name IN @names AND state > 0", p)
            );
        }

        /// <summary>
        /// Exact match, unlike GetByName, and every matching row is returned.
        /// </summary>
        public static IEnumerable<PlayerModel> GetAllByOneName(string name)
        {
            DynamicParameters p = new DynamicParameters();
            p.Add("@name", name);

            return DbConnectionManager.GetInstance().Execute(x =>
                x.Query<PlayerModel>("SELECT * FROM players WHERE name = @name", p)
            );
        }
        
        public static void MarkUpdatedAt(long id)
        {
            DynamicParameters p = new DynamicParameters();
            p.Add("@id", id);
            p.Add("@updated_at", DateTime.UtcNow);

            DbConnectionManager.GetInstance().Execute(x =>
                x.Execute(@"UPDATE players SET updated_at = @updated_at WHERE id = @id", p)
            );
        }

        /// <summary>
        /// Overwrites cash_money with an absolute value rather than subtracting, outside the lock
        /// used by UseCashMoney; cash_money_promotion is untouched.
        /// </summary>
        public void UpdateSetCashMoney(long cash_money)
        {
            DynamicParameters p = new DynamicParameters();
            p.Add("@id", this.id);
            p.Add("@cash_money", cash_money);

            DbConnectionManager.GetInstance().Execute(x =>
                x.Execute("UPDATE players SET cash_money = @cash_money WHERE id = @id", p)
            );

            this.cash_money = cash_money;
        }
        
        /// <summary>
        /// Both overloads translate using this player's language property, either by text key or by
        /// numeric status code.
        /// </summary>
        public string GetString(string key, params object[] arguments)
        {
            return Localizer.GetInstance().TranslateInContext(language, key, arguments);
        }

        public string GetString(int statusCode, params object[] arguments)
        {
            return Localizer.GetInstance().TranslateById(language, statusCode, arguments);
        }
        
        /// <summary>
        /// Builds a localized countdown to dateTime. Example: 1 day, 2 hours and 1 minute ahead
        /// gives "1" + Day, "2" + Hours, "1" + Minute, joined by spaces, with the number and word
        /// not separated.
        /// </summary>
        public string GetTimespanString(DateTime dateTime)
        {
            string text = "";

            string day = GetString("Day");
            string days = GetString("Days");
            string hour = GetString("Hour");
            string hours = GetString("Hours");
            string minute = GetString("Minute");
            string minutes = GetString("Minutes");

            // A time now or in the past is shown as one minute.
            if (dateTime <= DateTime.UtcNow)
            {
                return "1" + minute;
            }
            
            var timespan = dateTime - DateTime.UtcNow;

            if (timespan.Days > 0)
            {
                text = string.Format("{0}{1} {2}{3} {4}{5}",
                    timespan.Days, timespan.Days != 1 ? days : day,
                    timespan.Hours, timespan.Hours != 1 ? hours : hour,
                    timespan.Minutes, timespan.Minutes != 1 ? minutes : minute);
            }
            else if (timespan.Hours > 0)
            {
                text = string.Format("{0}{1} {2}{3}",
                    timespan.Hours, timespan.Hours != 1 ? hours : hour,
                    timespan.Minutes, timespan.Minutes != 1 ? minutes : minute);
            }
            else
            {
                // Under one hour, only minutes are shown, and a count of 0 is raised to 1.
                text = string.Format("{0}{1}",
                    timespan.Minutes > 0 ? timespan.Minutes : 1, timespan.Minutes != 1 ? minutes : minute);
            }

            return text;
        }

        public class CashSendingException : Exception
        {
            public CashSendingException(string message)
                : base(message)
            {

            }
        }

        static readonly log4net.ILog logger = log4net.LogManager.GetLogger(string.Empty, System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);
    }
}
