/*
 * Provides one shared database gateway. Init stores caller-supplied open and close delegates and
 * proves the connection works, after which WithSession opens a connection for each unit of work
 * and passes it back for closing.
 */
using System;
using System.Data;

using System.Linq;
using Dapper;
using System.Reflection;
using network;

namespace Commons.Server
{
    public class DBManager
    {
        private static readonly log4net.ILog logger = log4net.LogManager.GetLogger("", System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);
        private static readonly DBManager _singleton = new DBManager();

        public static DBManager Get()
        {
            return _singleton;
        }

        private DBManager()
        {
        }

        public void Init(Func<IDbConnection> getConnection, Action<IDbConnection> closeConnection)
        {
            this._getConnection = getConnection;
            this._closeConnection = closeConnection;

            // This probe query makes a failing connection or query throw out of Init before the
            // running message is logged.
            WithSession(x =>
                x.Query<int>("SELECT 1").First()
            );

            logger.Info("DBManager is running...");
        }

        private Func<IDbConnection> _getConnection;
        private Action<IDbConnection> _closeConnection;

        /// <summary>
        /// Requires Init first, since _getConnection is null until then.
        /// </summary>
        public T WithSession<T>(Func<IDbConnection, T> work)
        {
            IDbConnection current = _getConnection();
            try
            {
                T ret = work(current);
                return ret;
            }
            finally
            {
                // The close runs even when work throws; with no close delegate this class never
                // releases the connection.
                if(_closeConnection != null)
                    _closeConnection(current);
            }
        }
    }
}
