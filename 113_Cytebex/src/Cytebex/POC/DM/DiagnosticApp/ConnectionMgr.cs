/*
 * Supplies the SQL Server connection string, and unopened connections built from it, by looking up
 * a named connection profile.
 */
using System;
using Cytebex.POC.Common.DBConnectionProfileMgr;
using System.Data.SqlClient;

namespace Cytebex.POC.DM.DiagnosticApp
{
    public class ConnectionMgr
    {
        public static SqlConnection GetConnectionStringByName(String name)
        {
            SqlConnection result = new SqlConnection(GetConnectionString());
            return result;
        }

        public static String GetConnectionString()
        {
            // The key is fixed, so every connection built here uses the ApplicationServices
            // profile.
            return ConnProfileMgr.DBConnectionStringLookUp("ApplicationServices");
        }
    }
}
