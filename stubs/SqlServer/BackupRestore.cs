// SQL Server stand-in, BACKUP DATABASE and RESTORE DATABASE (stands in for SQL Server's backup
// files): a database, a PostgreSQL schema here, with the schemas it holds (see Held), is written to
// the named file with pg_dump and brought back from it with pg_restore, under the name the RESTORE
// gives. Progress and completion come as the informational messages SQL Server sends ("n percent
// processed."). DBCC SHRINKFILE and SHRINKDATABASE compact the current database's tables with VACUUM
// (outside a transaction).
using System.Diagnostics;
using System.Text.RegularExpressions;
using Microsoft.SqlServer.TransactSql.ScriptDom;
using Npgsql;

namespace SqlServerStandIn;

partial class Session
{
    string Disk(IList<DeviceInfo> devices, string src, Scope sc)
    {
        if (devices.Count == 0 || devices[0].PhysicalDevice == null) throw new SqlError(3201, "Only backup to and restore from DISK is supported.");
        // SQL Server takes \ as the folder separator, as Mono does with MONO_IOMAP.
        return Convert.ToString(Eval(devices[0].PhysicalDevice, src, sc).Value).Replace('\\', '/');
    }

    string DbName(IdentifierOrValueExpression name, string src, Scope sc) =>
        name.Identifier?.Value ?? Convert.ToString(Eval(name.ValueExpression, src, sc).Value);

    void BackupDatabase(BackupDatabaseStatement b, string src, Scope sc)
    {
        string db = DbName(b.DatabaseName, src, sc), file = Disk(b.Devices, src, sc);
        if (!Exists(SchemaOf(db))) throw new SqlError(911, $"Database '{db}' does not exist. Make sure that the name is entered correctly.");
        string dir = Path.GetDirectoryName(Path.GetFullPath(file));
        if (!Directory.Exists(dir)) throw new SqlError(3201, $"Cannot open backup device '{file}'. Operating system error 3(The system cannot find the path specified.).");
        PgTool($"pg_dump -Fc -n {Arg(SchemaOf(db))}{string.Concat(Held(SchemaOf(db)).Select(h => " -n " + Arg(h)))} -f {Arg(file)}");
        w.Message(false, 3211, 0, "100 percent processed.");
        w.Message(false, 3014, 0, $"BACKUP DATABASE successfully processed {new FileInfo(file).Length / 8192 + 1} pages.");
        w.Done(DoneToken(sc), 0, 0, 0);
    }

    void RestoreDatabase(RestoreStatement r, string src, Scope sc)
    {
        if (r.Kind != RestoreStatementKind.Database) throw new SqlError(3013, "Only RESTORE DATABASE is supported.");
        string target = SchemaOf(DbName(r.DatabaseName, src, sc)), file = Disk(r.Devices, src, sc);
        if (!File.Exists(file)) throw new SqlError(3201, $"Cannot open backup device '{file}'. Operating system error 2(The system cannot find the file specified.).");
        // The database's own schema is marked 'database' in the dump, the schemas it holds with its name.
        var marks = Regex.Matches(PgTool($"pg_restore -s -f - {Arg(file)}"), @"COMMENT ON SCHEMA (\S+) IS '([^']*)';");
        string source = marks.FirstOrDefault(m => m.Groups[2].Value == "database")?.Groups[1].Value ?? "";
        if (source == "") throw new SqlError(3241, $"The media family on device '{file}' is incorrectly formed.");
        var held = marks.Where(m => m.Groups[2].Value == source).Select(m => m.Groups[1].Value).ToList();
        // The dump makes its own schemas: the ones the target holds go with it. Under another name the
        // database is restored beside the one that stands and renamed, all in one transaction, so other
        // sessions never miss either database; a schema's name is one for all databases here, so such a
        // copy goes without the schemas it held.
        var aside = source == target ? new List<string>() : held.Prepend(source).Where(Exists).ToList();
        string pre = $"DROP SCHEMA IF EXISTS {Translator.Quote(target)} CASCADE;" + DropSchemas(Held(target))
            + string.Concat(aside.Select(a => $" ALTER SCHEMA {Translator.Quote(a)} RENAME TO {Translator.Quote(a + "_restore_aside")};"));
        // The stored procedures, kept beside the schema (tsql.procs), come with it: the backed-up
        // database's own, as SQL Server keeps them in the backup.
        string post = (source == target ? "" : $"ALTER SCHEMA {Translator.Quote(source)} RENAME TO {Translator.Quote(target)};"
                + $" DELETE FROM tsql.procs WHERE db = '{target.Replace("'", "''")}'; INSERT INTO tsql.procs SELECT '{target.Replace("'", "''")}', name, body FROM tsql.procs WHERE db = '{source.Replace("'", "''")}';"
                + DropSchemas(held))
            + string.Concat(aside.Select(a => $" ALTER SCHEMA {Translator.Quote(a + "_restore_aside")} RENAME TO {Translator.Quote(a)};"));
        PgTool($"{{ echo {Arg(pre)}; pg_restore --no-owner -f - {Arg(file)}; echo {Arg(post)}; }} | psql -q -X --single-transaction -v ON_ERROR_STOP=1");
        tinyints = null; // the restored tables are new ones
        w.Message(false, 3211, 0, "100 percent processed.");
        w.Message(false, 3014, 0, $"RESTORE DATABASE successfully processed {new FileInfo(file).Length / 8192 + 1} pages.");
        w.Done(DoneToken(sc), 0, 0, 0);
    }

    bool Exists(string schema)
    {
        using var cmd = new NpgsqlCommand("SELECT count(*) FROM pg_namespace WHERE nspname = $1", pg);
        cmd.Parameters.Add(new NpgsqlParameter { Value = schema });
        return Convert.ToInt32(cmd.ExecuteScalar()) > 0;
    }

    /// <summary>The schemas a database holds: CREATE SCHEMA in it marks each with the database's name.</summary>
    List<string> Held(string db)
    {
        var held = new List<string>();
        using var cmd = new NpgsqlCommand("SELECT nspname::text FROM pg_namespace WHERE obj_description(oid, 'pg_namespace') = $1", pg);
        cmd.Parameters.Add(new NpgsqlParameter { Value = db });
        using var rd = cmd.ExecuteReader();
        while (rd.Read()) held.Add(rd.GetString(0));
        return held;
    }

    /// <summary>The statements that drop the schemas named, with what they hold.</summary>
    static string DropSchemas(IEnumerable<string> schemas) => string.Concat(schemas.Select(h => $" DROP SCHEMA {Translator.Quote(h)} CASCADE;"));

    static string Arg(string s) => "'" + s.Replace("'", "'\\''") + "'";

    /// <summary>Runs a shell command of PostgreSQL's tools on the stand-in's server, database and
    /// login; its output, or the error it gives.</summary>
    static string PgTool(string command)
    {
        var csb = new NpgsqlConnectionStringBuilder(Program.PgConnectionString);
        var psi = new ProcessStartInfo("/bin/sh", new[] { "-c", command }) { RedirectStandardOutput = true, RedirectStandardError = true };
        psi.Environment["PGHOST"] = csb.Host;
        psi.Environment["PGPORT"] = csb.Port.ToString();
        psi.Environment["PGUSER"] = csb.Username;
        psi.Environment["PGDATABASE"] = csb.Database;
        psi.Environment["PGPASSWORD"] = csb.Password ?? "";
        using var p = Process.Start(psi);
        var err = p.StandardError.ReadToEndAsync();
        string output = p.StandardOutput.ReadToEnd();
        p.WaitForExit();
        if (p.ExitCode != 0) throw new SqlError(3013, $"{command.Split(' ')[0]} failed: {err.Result.Trim()}");
        return output;
    }

    void Dbcc(DbccStatement d, Scope sc)
    {
        if (d.Command != DbccCommand.ShrinkFile && d.Command != DbccCommand.ShrinkDatabase) throw new SqlError(2526, $"Incorrect DBCC statement. DBCC {d.Command} is not supported here.");
        if (TranCount == 0)
        {
            var tables = new List<string>();
            using (var cmd = new NpgsqlCommand("SELECT quote_ident(schemaname) || '.' || quote_ident(tablename) FROM pg_tables WHERE schemaname = $1", pg))
            {
                cmd.Parameters.Add(new NpgsqlParameter { Value = SchemaOf(Database) });
                using var rd = cmd.ExecuteReader();
                while (rd.Read()) tables.Add(rd.GetString(0));
            }
            foreach (string t in tables) Pg("VACUUM " + t);
        }
        w.Message(false, 2528, 0, "DBCC execution completed. If DBCC printed error messages, contact your system administrator.");
        w.Done(DoneToken(sc), 0, 0, 0);
    }
}
