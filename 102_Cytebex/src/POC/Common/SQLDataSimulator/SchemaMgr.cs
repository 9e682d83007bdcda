/*
 * Lists the non-primary-key constraints, base tables, views and stored procedures of one fixed
 * catalog from INFORMATION_SCHEMA, then drops them all. A single static instance behind a private
 * constructor holds the collected names. Run fills them through Start and only then calls Drop,
 * which walks them. Each catalog query and the drop pass open their own connection from
 * GetConnection.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using System.Data.SqlClient;
using System.Configuration;

namespace Cytebex.POC.Common.SQLDataSimulator
{
    public class SchemaMgr
    {
        /// <summary>
        /// Created once when the type is initialized. The private constructor prevents other
        /// instances, so all callers share the four collections below.
        /// </summary>
        static SchemaMgr _SchemaMgr = new SchemaMgr();
        public static SchemaMgr Instance
        {
            get { return _SchemaMgr; }
        }


        /// <summary>
        /// SortedSet drops duplicate names and keeps them sorted, so tables, views and procedures
        /// are dropped in sorted name order.
        /// </summary>
        SortedSet<string> _Tables = new SortedSet<string>();
        /// <summary>
        /// Maps each constraint name to its table. Add throws if a constraint name is already
        /// present, and nothing here clears these collections between runs.
        /// </summary>
        Dictionary<string,string> _Constraint2Tables= new Dictionary<string,string>();
        SortedSet<string> _Views = new SortedSet<string>();
        SortedSet<string> _Routines = new SortedSet<string>();

        private SchemaMgr() { }


        /// <summary>
        /// Start must run before Drop, because Drop only iterates the names Start collected.
        /// </summary>
        public void Run()
        {
            SqlConnection conn = GetConnection();
            conn.Open();

            Start(conn);
            Console.WriteLine("allconstraint count={0}/table counts={1}", _Constraint2Tables.Count, _Tables.Count);

            Console.WriteLine("Starting drop objects .......");
            Drop();

            conn.Close();
        }
        protected void Drop()
        {
            SqlConnection conn = GetConnection();
            conn.Open();
            // Constraints go first so that foreign keys no longer block table drops; tables
            // follow, then views and procedures.
            foreach (var c2t in _Constraint2Tables.Keys)
            {
                string tabName = _Constraint2Tables[c2t];
                // Closing brackets in names are doubled so the bracket quoting holds; for example,
                // table a]b becomes [dbo].[a]]b].
                string cmd = "ALTER TABLE [dbo].[" + tabName.Replace("]", "]]") + "] DROP CONSTRAINT [" + c2t.Replace("]", "]]") + "]";
                SqlCommand drop_con = new SqlCommand(cmd, conn);
                drop_con.ExecuteNonQuery();
            }

            foreach (var t in _Tables)
            {
                string cmd = " DROP TABLE [dbo].[" + t.Replace("]", "]]") + "]";
                SqlCommand drop_tab = new SqlCommand(cmd, conn);
                drop_tab.ExecuteNonQuery();
            }

            foreach (var v in _Views)
            {
                // Views and procedures are not schema-qualified, so SQL Server resolves them
                // through the connection's default schema.
                string cmd = " DROP view [" + v.Replace("]", "]]") + "]";
                SqlCommand drop_v = new SqlCommand(cmd, conn);
                drop_v.ExecuteNonQuery();
            }


            foreach (var r in _Routines)
            {
                string cmd = " DROP procedure [" + r.Replace("]", "]]") + "]";
                SqlCommand drop_v = new SqlCommand(cmd, conn);
                drop_v.ExecuteNonQuery();
            }
            conn.Close();
        }
        private void Start(SqlConnection conn)
        {

            // Only constraint types other than PRIMARY KEY are collected; primary keys are removed
            // along with their tables.
            string cmd = "select CONSTRAINT_NAME, TABLE_NAME from INFORMATION_SCHEMA.TABLE_CONSTRAINTS where CONSTRAINT_CATALOG=N'IVIS2' AND constraint_type !='PRIMARY KEY'";
            var constrains = LoadTable(cmd);
            foreach (var row in constrains.Rows)
            {
                DataRow r = (DataRow)row;
                Console.WriteLine(r[0].ToString() + "/" + r[1].ToString());
                _Constraint2Tables.Add(r[0].ToString(), r[1].ToString());
            }


            cmd = "select table_name from information_schema.tables where TABLE_CATALOG=N'IVIS2' and TABLE_TYPE='BASE TABLE'";
            var tabs = LoadTable(cmd);
            foreach (var row in tabs.Rows)
            {
                DataRow row1 = (DataRow)row;
                _Tables.Add(row1[0].ToString());
            }

            cmd = "select table_name from information_schema.tables where TABLE_CATALOG=N'IVIS2' and TABLE_TYPE='VIEW'";
            var views = LoadTable(cmd);
            foreach (var row in views.Rows)
            {
                DataRow row1 = (DataRow)row;
                _Views.Add(row1[0].ToString());
            }

            // This filters on the same catalog as the earlier queries and reads the routine name
            // column.
            cmd = "select * from information_schema.ROUTINES where ROUTINE_CATALOG=N'IVIS2' and ROUTINE_TYPE='PROCEDURE'";
            var routes = LoadTable(cmd);
            foreach (var row in routes.Rows)
            {
                DataRow row1 = (DataRow)row;
                // select * returns every routine column, so the name is read by column name.
                _Routines.Add(row1["ROUTINE_NAME"].ToString());
            }
        }



        /// <summary>
        /// Opens a fresh connection for each query and closes it after Fill, regardless of any
        /// connection the caller holds open.
        /// </summary>
        protected DataTable LoadTable(string cmd)
        {
            SqlConnection conn = GetConnection();
            conn.Open();

            DataTable dt = new DataTable();
            SqlDataAdapter adp = new SqlDataAdapter(cmd, conn);
            adp.Fill(dt);
            conn.Close();

            return dt;
        }
        /// <summary>
        /// Prints each configured connection-string name and returns a new, unopened connection on
        /// the "ApplicationServices" profile.
        /// </summary>
        public SqlConnection GetConnection()
        {
            SqlConnection conn = null;

            ConnectionStringSettingsCollection connectionStrings = System.Configuration.ConfigurationManager.ConnectionStrings;

            foreach (ConnectionStringSettings cs in connectionStrings)
            {
                Console.WriteLine(cs.Name);
            }
            // The connection string comes from the profile manager's lookup, and the configured
            // names above are only printed.
            conn = new SqlConnection(DBConnectionProfileMgr.ConnProfileMgr.DBConnectionStringLookUp("ApplicationServices"));


            return conn;
        }
    }
}
