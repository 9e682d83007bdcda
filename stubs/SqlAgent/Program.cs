// Stand-in for SQL Server Agent's service program (SQLAGENT, a host program that can't be had here): the
// process that runs beside the server and runs the Agent jobs whose schedule is due. It takes them through
// the SMO stand-in's JobServer (stubs/SMO/Agent.cs), over the SQL Server stand-in on 127.0.0.1 at
// SQLSERVER_PORT (1433); a process that asks whether the Agent runs finds it by this program's name.
using System.Data.SqlClient;
using System.Threading;
using Microsoft.SqlServer.Management.Common;
using Microsoft.SqlServer.Management.Smo;

static class SqlAgent
{
    static void Main()
    {
        string port = System.Environment.GetEnvironmentVariable("SQLSERVER_PORT") ?? "1433";
        var server = new Server(new ServerConnection(new SqlConnection("Data Source=127.0.0.1," + port + ";Initial Catalog=msdb;User ID=SQLAGENT;Password=SQLAGENT")));
        var jobServer = server.JobServer;
        System.Console.WriteLine("SQL Server Agent stand-in running the due jobs of 127.0.0.1," + port);
        Thread.Sleep(Timeout.Infinite);
    }
}
