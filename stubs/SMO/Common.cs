// Stand-in for Microsoft.SqlServer.Management.Common (SMO's connection classes): a ServerConnection
// over a System.Data.SqlClient connection string, opening its own connections to the SQL Server
// stand-in for each statement.
using System;
using System.Data.SqlClient;

namespace Microsoft.SqlServer.Management.Common
{
    public class ServerConnection
    {
        private readonly string _connectionString;

        public ServerConnection(SqlConnection sqlConnection)
        {
            SqlConnectionObject = sqlConnection;
            _connectionString = sqlConnection.ConnectionString;
            StatementTimeout = 600;
        }

        public SqlConnection SqlConnectionObject { get; private set; }

        /// <summary>Seconds a statement may run.</summary>
        public int StatementTimeout { get; set; }

        public string ServerInstance { get { return new SqlConnectionStringBuilder(_connectionString).DataSource; } }

        /// <summary>An open connection with this one's login, in the given database (or its own).</summary>
        internal SqlConnection Open(string database)
        {
            var csb = new SqlConnectionStringBuilder(_connectionString);
            if (!string.IsNullOrEmpty(database)) csb.InitialCatalog = database;
            var conn = new SqlConnection(csb.ConnectionString);
            conn.Open();
            return conn;
        }

        internal SqlCommand Command(SqlConnection conn, string sql, params object[] args)
        {
            var cmd = new SqlCommand(sql, conn) { CommandTimeout = StatementTimeout };
            for (int i = 0; i < args.Length; i++) cmd.Parameters.AddWithValue("@p" + i, args[i] ?? DBNull.Value);
            return cmd;
        }

        internal int Execute(string database, string sql, params object[] args)
        {
            using (var conn = Open(database))
            using (var cmd = Command(conn, sql, args))
                return cmd.ExecuteNonQuery();
        }
    }

    public class ServerMessageEventArgs : EventArgs
    {
        public ServerMessageEventArgs(SqlError error) { Error = error; }

        public SqlError Error { get; private set; }
    }

    public delegate void ServerMessageEventHandler(object sender, ServerMessageEventArgs e);
}
