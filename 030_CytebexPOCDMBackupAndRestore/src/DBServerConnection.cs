/*
 * Builds one SMO Server object from the connection string stored under "ApplicationServices" and
 * hands it out through a static accessor. The private constructor sets the static _server field,
 * so GetServerConnection returns it only after Instance() has created the object. The Server gives
 * each statement up to 3600 seconds.
 */
using Microsoft.SqlServer.Management.Common;
using Microsoft.SqlServer.Management.Smo;
using System.Data.SqlClient;
using Cytebex.POC.Common.DBConnectionProfileMgr;

namespace Cytebex.POC.DM.BackupAndRestore
{
    /// <summary>
    /// Database connection instance class
    /// </summary>
    public class DBServerConnection
    {
        #region Private Fields
        private static DBServerConnection _DBServerConnection = null;
        private static object _ThreadLock = new object();
        #endregion Private Fields

        #region Private Fields
        private static Server _server;

        #endregion Private Fields

        /// <summary>
        /// Database server connection constructor
        /// </summary>
        private DBServerConnection()
        {
            lock (_ThreadLock)
            {
                string strConn = ConnProfileMgr.DBConnectionStringLookUp("ApplicationServices");
                SqlConnection sqlConnection = new SqlConnection(strConn);

                _server = new Server(new ServerConnection(sqlConnection));
                _server.ConnectionContext.StatementTimeout = 3600; //60mins
            }
        }

        /// <summary>
        /// Singleton instance of DBServerConnection. 
        /// </summary>
        /// <returns></returns>
        public static DBServerConnection Instance()
        {
            // Only the first call builds the object and its Server; later calls return that same
            // instance.
            if (_DBServerConnection == null)
            {
                _DBServerConnection = new DBServerConnection();
            }
            return _DBServerConnection;
        }

        /// <summary>
        /// Get connection to DB server
        /// </summary>
        /// <returns></returns>
        public Server GetServerConnection()
        {
            // Every caller receives the same static Server, so a change to its ConnectionContext
            // affects all of them.
            return _server;
        }
    }
}
