// Runs T-SQL script files on SQL Server (here the stand-in of stubs/SqlServer) through
// System.Data.SqlClient, one batch at a time; a line holding only GO ends a batch, as in sqlcmd.
// Usage: mono Apply.exe "<connection string>" file.sql...
using System;
using System.Data.SqlClient;
using System.IO;
using System.Text;
using System.Text.RegularExpressions;

static class Apply
{
    static int Main(string[] args)
    {
        using (var conn = new SqlConnection(args[0]))
        {
            conn.Open();
            for (int i = 1; i < args.Length; i++)
            {
                var batch = new StringBuilder();
                int line = 0, start = 1;
                foreach (var text in File.ReadAllLines(args[i]))
                {
                    line++;
                    if (!Regex.IsMatch(text, @"^\s*GO\s*$", RegexOptions.IgnoreCase)) { batch.AppendLine(text); continue; }
                    if (!Run(conn, batch.ToString(), args[i], start)) return 1;
                    batch.Clear();
                    start = line + 1;
                }
                if (!Run(conn, batch.ToString(), args[i], start)) return 1;
            }
        }
        return 0;
    }

    static bool Run(SqlConnection conn, string sql, string file, int line)
    {
        if (sql.Trim().Length == 0) return true;
        try
        {
            using (var cmd = new SqlCommand(sql, conn) { CommandTimeout = 600 }) cmd.ExecuteNonQuery();
            return true;
        }
        catch (SqlException e)
        {
            Console.Error.WriteLine("{0}:{1}: {2}", file, line, e.Message);
            return false;
        }
    }
}
