// Stand-in for Microsoft.SqlServer.Management.Smo (SQL Server Management Objects): the server, its
// databases, backup and restore, logins, users and roles that the project calls. Statements go to
// the SQL Server stand-in (stubs/SqlServer), which keeps each database as a PostgreSQL schema and
// runs BACKUP/RESTORE with PostgreSQL's dump and restore tools.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Data;
using System.Data.SqlClient;
using System.Text.RegularExpressions;
using Microsoft.SqlServer.Management.Common;
using Microsoft.SqlServer.Management.Smo.Agent;

namespace Microsoft.SqlServer.Management.Smo
{
    public class Server
    {
        public Server(ServerConnection serverConnection)
        {
            ConnectionContext = serverConnection;
            Databases = new DatabaseCollection(this);
            Logins = new LoginCollection();
        }

        public ServerConnection ConnectionContext { get; private set; }
        public string Name { get { return ConnectionContext.ServerInstance; } }
        public DatabaseCollection Databases { get; private set; }
        public LoginCollection Logins { get; private set; }

        private JobServer _jobServer;
        public JobServer JobServer { get { return _jobServer ?? (_jobServer = new JobServer(this)); } }

        /// <summary>Drops the database; the stand-in ends no sessions, as it keeps none per database.</summary>
        public void KillDatabase(string database)
        {
            ConnectionContext.Execute("master", "DROP DATABASE [" + database.Replace("]", "]]") + "]");
        }
    }

    public class Database
    {
        internal Database(Server parent, string name)
        {
            Parent = parent;
            Name = name;
            Users = new UserCollection();
            Roles = new DatabaseRoleCollection();
        }

        public Server Parent { get; private set; }
        public string Name { get; private set; }
        public UserCollection Users { get; private set; }
        public DatabaseRoleCollection Roles { get; private set; }

        public void ExecuteNonQuery(string sqlCommand)
        {
            Parent.ConnectionContext.Execute(Name, sqlCommand);
        }

        public DataSet ExecuteWithResults(string sqlCommand)
        {
            var ds = new DataSet();
            using (var conn = Parent.ConnectionContext.Open(Name))
            using (var cmd = Parent.ConnectionContext.Command(conn, sqlCommand))
                new SqlDataAdapter(cmd).Fill(ds);
            return ds;
        }

        public void Drop()
        {
            Parent.KillDatabase(Name);
        }

        /// <summary>Kilobytes in the database's tables and indexes, as PostgreSQL counts them.</summary>
        private double Kilobytes(string sizeFunction)
        {
            using (var conn = Parent.ConnectionContext.Open("master"))
            using (var cmd = Parent.ConnectionContext.Command(conn,
                "SELECT coalesce(sum(pg_catalog." + sizeFunction + "(c.oid)), 0) FROM pg_catalog.pg_class c JOIN pg_catalog.pg_namespace n ON n.oid = c.relnamespace " +
                "WHERE n.nspname = lower(@p0) AND c.relkind IN ('r', 'm')", Name))
                return Convert.ToDouble(cmd.ExecuteScalar()) / 1024.0;
        }

        /// <summary>Megabytes: data, indexes and the free room PostgreSQL keeps in them.</summary>
        public double Size { get { return Kilobytes("pg_total_relation_size") / 1024.0; } }
        /// <summary>Kilobytes of table data.</summary>
        public double DataSpaceUsage { get { return Kilobytes("pg_table_size"); } }
        /// <summary>Kilobytes of indexes.</summary>
        public double IndexSpaceUsage { get { return Kilobytes("pg_indexes_size"); } }
        /// <summary>Kilobytes free: PostgreSQL grows its files as needed and keeps no free room aside.</summary>
        public double SpaceAvailable { get { return 0; } }
        /// <summary>The folder the database's files are kept in: the stand-in's data folder.</summary>
        public string PrimaryFilePath { get { return Environment.CurrentDirectory; } }
    }

    public class DatabaseCollection
    {
        private readonly Server _server;

        internal DatabaseCollection(Server server) { _server = server; }

        public bool Contains(string name)
        {
            using (var conn = _server.ConnectionContext.Open("master"))
            using (var cmd = _server.ConnectionContext.Command(conn, "SELECT count(*) FROM pg_catalog.pg_namespace WHERE nspname = lower(@p0)", name))
                return Convert.ToInt32(cmd.ExecuteScalar()) > 0;
        }

        /// <summary>The database of that name, or null where there is none.</summary>
        public Database this[string name] { get { return Contains(name) ? new Database(_server, name) : null; } }
    }

    // The stand-in takes every SQL login and has no users or roles of its own: every login and
    // user is there, and no role is.
    public enum LoginType { WindowsUser = 0, WindowsGroup = 1, SqlLogin = 2 }

    public class LoginCollection { public bool Contains(string name) { return true; } }

    public class Login
    {
        public Login(Server server, string name) { Name = name; }
        public string Name { get; private set; }
        public LoginType LoginType { get; set; }
        /// <summary>
        /// Creates nothing and ignores the password. SMO issues CREATE LOGIN here.
        /// </summary>
        public void Create(string password) { }
    }

    public class UserCollection { public bool Contains(string name) { return true; } }

    public class User
    {
        public User(Database database, string name) { Name = name; }
        public string Name { get; private set; }
        public string Login { get; set; }
        public void Create() { }
    }

    public class DatabaseRoleCollection
    {
        public bool Contains(string name) { return false; }
        public DatabaseRole this[string name] { get { return new DatabaseRole(name); } }
    }

    public class DatabaseRole
    {
        internal DatabaseRole(string name) { Name = name; }
        public string Name { get; private set; }
        public StringCollection EnumMembers() { return new StringCollection(); }
        /// <summary>
        /// Adds no one, and EnumMembers stays empty. SMO adds the user to the role.
        /// </summary>
        public void AddMember(string name) { }
    }

    public enum DeviceType { LogicalDevice = 0, Tape = 1, File = 2, Pipe = 3, VirtualDevice = 4, Url = 5 }
    public enum BackupActionType { Database = 0, Files = 1, Log = 2 }
    public enum RestoreActionType { Database = 0, Files = 1, OnlinePage = 2, OnlineFiles = 3, Log = 4 }

    public class BackupDeviceItem
    {
        public BackupDeviceItem(string name, DeviceType deviceType) { Name = name; DeviceType = deviceType; }
        public string Name { get; private set; }
        public DeviceType DeviceType { get; private set; }
    }

    public class BackupDeviceList : List<BackupDeviceItem>
    {
        public void AddDevice(string name, DeviceType deviceType) { Add(new BackupDeviceItem(name, deviceType)); }
    }

    public class PercentCompleteEventArgs : ServerMessageEventArgs
    {
        public PercentCompleteEventArgs(SqlError error, int percent) : base(error) { Percent = percent; }
        public int Percent { get; private set; }
    }

    public delegate void PercentCompleteEventHandler(object sender, PercentCompleteEventArgs e);

    /// <summary>What backup and restore share: the devices, the progress and completion events,
    /// and running the statement with STATS so that the server reports its progress.</summary>
    public abstract class BackupRestoreBase
    {
        protected BackupRestoreBase() { Devices = new BackupDeviceList(); }

        public string Database { get; set; }
        public BackupDeviceList Devices { get; private set; }
        public bool NoRecovery { get; set; }
        public event PercentCompleteEventHandler PercentComplete;
        public event ServerMessageEventHandler Complete;

        protected void Run(Server server, string statement, string options)
        {
            var files = new List<object>();
            var disks = new List<string>();
            foreach (var device in Devices)
            {
                // Every device is sent as DISK whatever its DeviceType, where SMO writes TAPE, URL
                // and the other forms for those types. With one device the statement reads, for
                // example, BACKUP DATABASE [db] TO DISK = @p0 WITH INIT, STATS = 10.
                disks.Add("DISK = @p" + files.Count);
                files.Add(device.Name);
            }
            string sql = string.Format(statement, "[" + Database.Replace("]", "]]") + "]", string.Join(", ", disks)) + " WITH " + options + "STATS = 10";
            SqlError last = null;
            using (var conn = server.ConnectionContext.Open("master"))
            {
                conn.InfoMessage += (s, e) =>
                {
                    foreach (SqlError error in e.Errors)
                    {
                        last = error;
                        Match m = Regex.Match(error.Message, @"^(\d+) percent processed");
                        if (m.Success && PercentComplete != null) PercentComplete(this, new PercentCompleteEventArgs(error, int.Parse(m.Groups[1].Value)));
                    }
                };
                using (var cmd = server.ConnectionContext.Command(conn, sql, files.ToArray()))
                    cmd.ExecuteNonQuery();
            }
            if (Complete != null) Complete(this, new ServerMessageEventArgs(last));
        }
    }

    public class Backup : BackupRestoreBase
    {
        public BackupActionType Action { get; set; }
        public bool Initialize { get; set; }
        public bool Incremental { get; set; }

        public void SqlBackup(Server server)
        {
            // Action is never read, so Log or Files still gives BACKUP DATABASE here, where SMO
            // writes BACKUP LOG or names the files.
            Run(server, "BACKUP DATABASE {0} TO {1}", (Initialize ? "INIT, " : "NOINIT, ") + (Incremental ? "DIFFERENTIAL, " : ""));
        }
    }

    public class Restore : BackupRestoreBase
    {
        public RestoreActionType Action { get; set; }
        public bool ReplaceDatabase { get; set; }

        public void SqlRestore(Server server)
        {
            // Action is never read, so Log still gives RESTORE DATABASE, unlike SMO's RESTORE LOG.
            Run(server, "RESTORE DATABASE {0} FROM {1}", (ReplaceDatabase ? "REPLACE, " : "") + (NoRecovery ? "NORECOVERY, " : "RECOVERY, "));
        }
    }
}
