// SQL Server stand-in (stands in for Microsoft SQL Server, which can't be had here): one client
// connection. Logs the client in, then runs its SQL batches, RPC calls (sp_executesql, stored
// procedures, sp_reset_connection) and transaction-manager requests on one PostgreSQL connection,
// statement by statement, interpreting T-SQL's own control flow (DECLARE, SET, IF, WHILE, EXEC,
// TRY/CATCH, transactions) and translating the rest to PostgreSQL.
using System.Net.Sockets;
using System.Text;
using Microsoft.SqlServer.TransactSql.ScriptDom;
using Npgsql;
using NpgsqlTypes;

namespace SqlServerStandIn;

/// <summary>The variables of one batch or procedure call.</summary>
class Scope
{
    public readonly Dictionary<string, SqlValue> Vars = new();
    public bool InProc, Returned, Break, Continue;
    public int ReturnStatus;
    public SqlValue Get(string name) => Vars.TryGetValue(name, out var v) ? v : null;
}

partial class Session
{
    const byte Done = 0xFD, DoneProc = 0xFE, DoneInProc = 0xFF;
    static long transactions;
    readonly TcpClient client;
    readonly TdsStream tds;
    // The PostgreSQL connection is taken from Npgsql's pool when a request needs it and given back
    // after the request, unless a transaction or a temporary table needs it kept: clients pool their
    // SqlClient connections and leave them idle, which would otherwise hold PostgreSQL's connections.
    NpgsqlConnection pgConn;
    public bool KeepPg;
    NpgsqlConnection pg
    {
        get
        {
            if (pgConn != null) return pgConn;
            pgConn = new NpgsqlConnection(Program.PgConnectionString);
            pgConn.Open();
            if (Database != null) SearchPath(Database);
            return pgConn;
        }
    }
    TokenWriter w;
    string loginDb;
    long tranId;
    bool noCount;
    Exception lastError;
    readonly HashSet<string> savepoints = new(StringComparer.OrdinalIgnoreCase);
    public string Database;
    public long LastRowCount;
    public int TranCount;
    public Exception LastError => lastError;

    public Session(TcpClient c) { client = c; tds = new TdsStream(c.GetStream()); }

    public static string SchemaOf(string db) => db.ToLowerInvariant();

    public void Run()
    {
        try
        {
            var m = tds.Read();
            if (m.Type != 0x12) return;
            tds.Write(4, PreloginResponse(m.Data), m.Session);
            m = tds.Read();
            if (m.Type != 0x10 || !Login(m)) return;
            while (true) Handle(tds.Read());
        }
        catch (Exception e) when (e is EndOfStreamException || e is IOException || e is ObjectDisposedException) { }
        catch (Exception e) { Console.Error.WriteLine(e); }
        finally { pgConn?.Dispose(); client.Close(); }
    }

    static byte[] PreloginResponse(byte[] req)
    {
        byte mars = 0;
        for (int i = 0; req[i] != 0xFF; i += 5)
            if (req[i] == 4) mars = req[(req[i + 1] << 8) | req[i + 2]];
        var opts = new (byte token, byte[] data)[] { (0, new byte[] { 10, 50, 0x06, 0x40, 0, 0 }), (1, new byte[] { 2 }), (2, new byte[] { 0 }), (3, Array.Empty<byte>()), (4, new[] { mars }) };
        var ms = new MemoryStream();
        int off = opts.Length * 5 + 1;
        foreach (var (t, d) in opts) { ms.WriteByte(t); ms.WriteByte((byte)(off >> 8)); ms.WriteByte((byte)off); ms.WriteByte(0); ms.WriteByte((byte)d.Length); off += d.Length; }
        ms.WriteByte(0xFF);
        foreach (var (_, d) in opts) ms.Write(d);
        return ms.ToArray();
    }

    bool Login(TdsMessage m)
    {
        var d = m.Data;
        string Str(int at) => Encoding.Unicode.GetString(d, BitConverter.ToUInt16(d, at), BitConverter.ToUInt16(d, at + 2) * 2);
        int packetSize = BitConverter.ToInt32(d, 8);
        string db = Str(68);
        w = new TokenWriter();
        try
        {
            Database = "master";
            UseDb(db.Length > 0 ? db : Program.DefaultDatabase);
        }
        catch (SqlError e)
        {
            w = new TokenWriter();
            w.Message(true, 4060, 11, $"Cannot open database \"{db}\" requested by the login. The login failed.");
            w.Message(true, 18456, 14, $"Login failed for user '{Str(40)}'. {e.Message}");
            w.Done(Done, TokenWriter.DoneError, 0, 0);
            tds.Write(4, w.ToArray(), m.Session);
            return false;
        }
        loginDb = Database;
        // Any login name is accepted without a password check and is only recorded, while SQL
        // Server refuses a wrong password or an unknown login with error 18456.
        Query("INSERT INTO tsql.logins VALUES ($1) ON CONFLICT DO NOTHING", Str(40));
        w.EnvChangeBytes(7, TokenWriter.Collation, Array.Empty<byte>());
        w.EnvChange(2, "us_english", "");
        var ack = new TokenWriter();
        ack.Byte(1); ack.Bytes(new byte[] { 0x74, 0, 0, 4 }); ack.BVarChar("Microsoft SQL Server"); ack.Bytes(new byte[] { 10, 50, 6, 0x40 });
        var a = ack.Ms.ToArray();
        w.Byte(0xAD); w.UShort(a.Length); w.Bytes(a);
        packetSize = Math.Clamp(packetSize, 512, 32767);
        w.EnvChange(4, packetSize.ToString(), "4096");
        w.Done(Done, 0, 0, 0);
        tds.Write(4, w.ToArray(), m.Session);
        tds.PacketSize = packetSize;
        Release();
        return true;
    }

    void Handle(TdsMessage m)
    {
        w = new TokenWriter();
        if ((m.Status & 0x18) != 0) Reset();
        var r = new BinaryReader(new MemoryStream(m.Data), Encoding.Unicode);
        switch (m.Type)
        {
            case 1: Guard(Done, () => { AllHeaders(r); Batch(Encoding.Unicode.GetString(m.Data, (int)r.BaseStream.Position, m.Data.Length - (int)r.BaseStream.Position), new Scope()); }); break;
            case 3: Guard(DoneProc, () => Rpc(r)); break;
            case 14: Guard(Done, () => { AllHeaders(r); TransactionManager(r); w.Done(Done, 0, 0, 0); }); break;
            case 6: w.Done(Done, TokenWriter.DoneAttn, 0, 0); break;
            default: w.Message(true, 4002, 16, $"The stand-in does not take TDS packets of type {m.Type}."); w.Done(Done, TokenWriter.DoneError, 0, 0); break;
        }
        Release();
        tds.Write(4, w.ToArray(), m.Session);
    }

    void Release()
    {
        if (pgConn == null || TranCount > 0 || KeepPg) return;
        pgConn.Dispose();
        pgConn = null;
    }

    static void AllHeaders(BinaryReader r)
    {
        int total = r.ReadInt32();
        r.ReadBytes(total - 4);
    }

    /// <summary>Runs a request; an error ends it with an ERROR token and a DONE that says so.</summary>
    void Guard(byte doneToken, Action run)
    {
        try { run(); }
        catch (Exception e) { Fail(e, doneToken); }
    }

    void Fail(Exception e, byte doneToken)
    {
        var err = Map(e, lastNames);
        lastError = err;
        if (Program.Log) Console.Error.WriteLine($"error {err.Number}: {err.Message} ({(e is SqlError or PostgresException ? e.Message : e.ToString())})");
        w.Message(true, err.Number, err.Class, err.Message);
        w.Done(doneToken, TokenWriter.DoneError, 0, 0);
    }

    Dictionary<string, string> lastNames = new();

    static SqlError Map(Exception e, Dictionary<string, string> spelt = null)
    {
        if (e is SqlError s) return s;
        if (e is not PostgresException p) return new SqlError(50000, e.Message);
        string quoted = System.Text.RegularExpressions.Regex.Match(p.MessageText, "\"([^\"]*)\"").Groups[1].Value;
        if (spelt != null && (spelt.TryGetValue(quoted, out var orig) || names.TryGetValue(quoted, out orig))) quoted = orig;
        return p.SqlState switch
        {
            "42P01" => new SqlError(208, $"Invalid object name '{quoted}'."),
            "42703" => new SqlError(207, $"Invalid column name '{(quoted.Length > 0 ? quoted : p.MessageText)}'."),
            "23505" => new SqlError(2627, $"Violation of PRIMARY KEY constraint '{p.ConstraintName}'. Cannot insert duplicate key in object 'dbo.{p.TableName}'."),
            "23503" => new SqlError(547, $"The statement conflicted with the FOREIGN KEY constraint \"{p.ConstraintName}\". The conflict occurred in table \"dbo.{p.TableName}\"."),
            "23514" => new SqlError(547, $"The statement conflicted with the CHECK constraint \"{p.ConstraintName}\"."),
            "23502" => new SqlError(515, $"Cannot insert the value NULL into column '{p.ColumnName}', table '{p.TableName}'; column does not allow nulls."),
            "42601" => new SqlError(102, $"Incorrect syntax near '{quoted}'."),
            "22P02" or "22007" or "22008" => new SqlError(245, "Conversion failed: " + p.MessageText),
            "22012" => new SqlError(8134, "Divide by zero error encountered."),
            "22001" => new SqlError(8152, "String or binary data would be truncated."),
            "22003" => new SqlError(8115, "Arithmetic overflow error: " + p.MessageText),
            "2BP01" => new SqlError(3726, $"Could not drop object '{quoted}' because it is referenced by another object. " + p.MessageText),
            "42P07" => new SqlError(2714, $"There is already an object named '{quoted}' in the database."),
            "42883" => new SqlError(195, p.MessageText),
            "40P01" => new SqlError(1205, "Transaction was deadlocked on lock resources with another process and has been chosen as the deadlock victim. Rerun the transaction."),
            _ => new SqlError(50000, p.MessageText)
        };
    }

    /// <summary>
    /// Only the open transaction, NOCOUNT and the current database are put back, while SQL Server's
    /// connection reset also drops the connection's temporary tables and restores every other SET
    /// option.
    /// </summary>
    void Reset()
    {
        if (TranCount > 0) { Pg("ROLLBACK"); TranCount = 0; }
        noCount = false;
        if (!string.Equals(Database, loginDb, StringComparison.OrdinalIgnoreCase)) UseDb(loginDb);
    }

    void Pg(string sql)
    {
        using var cmd = new NpgsqlCommand(sql, pg);
        cmd.ExecuteNonQuery();
    }

    void UseDb(string name)
    {
        using (var cmd = new NpgsqlCommand("SELECT count(*) FROM pg_namespace WHERE nspname = $1", pg))
        {
            cmd.Parameters.Add(new NpgsqlParameter { Value = SchemaOf(name) });
            if (Convert.ToInt32(cmd.ExecuteScalar()) == 0) throw new SqlError(911, $"Database '{name}' does not exist. Make sure that the name is entered correctly.");
        }
        SearchPath(name);
        string old = Database;
        Database = Program.Databases.FirstOrDefault(x => x.Equals(name, StringComparison.OrdinalIgnoreCase)) ?? name;
        w.EnvChange(1, Database, old);
        w.Message(false, 5701, 0, $"Changed database context to '{Database}'.");
    }

    /// <summary>The table a view stands for when it is that one table under another name, else the name given.</summary>
    public string TableOf(string name)
    {
        using var cmd = new NpgsqlCommand("SELECT tsql.alias_of(to_regclass($1))::regclass::text", pg);
        cmd.Parameters.Add(new NpgsqlParameter { Value = name });
        return cmd.ExecuteScalar() as string ?? name;
    }

    void SearchPath(string db) => Pg($"SET search_path TO {Translator.Quote(SchemaOf(db))}, tsql, public");

    // ---- transactions ----

    void Begin(byte iso)
    {
        if (TranCount == 0)
        {
            Pg("BEGIN");
            string level = iso switch { 1 => "READ UNCOMMITTED", 3 => "REPEATABLE READ", 4 => "SERIALIZABLE", 5 => "REPEATABLE READ", _ => null };
            if (level != null) Pg("SET TRANSACTION ISOLATION LEVEL " + level);
            tranId = Interlocked.Increment(ref transactions);
            w.EnvChangeBytes(8, BitConverter.GetBytes(tranId), Array.Empty<byte>());
        }
        TranCount++;
    }

    void Commit()
    {
        if (TranCount == 0) throw new SqlError(3902, "The COMMIT TRANSACTION request has no corresponding BEGIN TRANSACTION.");
        if (--TranCount > 0) return;
        savepoints.Clear();
        Pg("COMMIT");
        w.EnvChangeBytes(9, Array.Empty<byte>(), BitConverter.GetBytes(tranId));
    }

    void Rollback(string name)
    {
        if (TranCount == 0) throw new SqlError(3903, "The ROLLBACK TRANSACTION request has no corresponding BEGIN TRANSACTION.");
        // A name that is not a savepoint here rolls back the whole transaction, while SQL Server
        // does that only for the outermost transaction's name and raises error 6401 for any other
        // name it does not know.
        if (!string.IsNullOrEmpty(name) && savepoints.Contains(name)) { Pg("ROLLBACK TO SAVEPOINT " + Translator.Quote(name)); return; }
        TranCount = 0;
        savepoints.Clear();
        Pg("ROLLBACK");
        w.EnvChangeBytes(10, Array.Empty<byte>(), BitConverter.GetBytes(tranId));
    }

    void Save(string name)
    {
        if (TranCount == 0) throw new SqlError(628, "Cannot issue SAVE TRANSACTION when there is no active transaction.");
        savepoints.Add(name);
        Pg("SAVEPOINT " + Translator.Quote(name));
    }

    void TransactionManager(BinaryReader r)
    {
        ushort type = r.ReadUInt16();
        string Name() => r.BaseStream.Position < r.BaseStream.Length ? Encoding.Unicode.GetString(r.ReadBytes(r.ReadByte() * 2)) : "";
        switch (type)
        {
            case 5: { byte iso = r.ReadByte(); Name(); Begin(iso); break; }
            case 7: { Name(); bool again = r.BaseStream.Position < r.BaseStream.Length && (r.ReadByte() & 1) != 0; Commit(); if (again) Begin(r.ReadByte()); break; }
            case 8: { string n = Name(); bool again = r.BaseStream.Position < r.BaseStream.Length && (r.ReadByte() & 1) != 0; Rollback(n); if (again) Begin(r.ReadByte()); break; }
            case 9: Save(Name()); break;
            default: throw new SqlError(8524, $"The stand-in does not take transaction-manager request {type}.");
        }
    }

    // ---- RPC ----

    void Rpc(BinaryReader r)
    {
        try { AllHeaders(r); }
        catch (Exception e) { Fail(e, DoneProc); return; }
        var len = r.BaseStream.Length;
        while (r.BaseStream.Position < len)
        {
            ushort nameLen = r.ReadUInt16();
            string proc = nameLen == 0xFFFF
                ? r.ReadUInt16() switch { 10 => "sp_executesql", 11 => "sp_prepare", 12 => "sp_execute", 13 => "sp_prepexec", 15 => "sp_unprepare", var id => "sp_proc" + id }
                : Encoding.Unicode.GetString(r.ReadBytes(nameLen * 2));
            r.ReadUInt16();
            var args = new List<(string Name, SqlValue Value)>();
            var spelt = new List<string>();
            while (r.BaseStream.Position < len && PeekByte(r) is not (0xFF or 0x80 or 0xFE))
            {
                string name = Encoding.Unicode.GetString(r.ReadBytes(r.ReadByte() * 2));
                byte status = r.ReadByte();
                var v = TdsTypes.ReadParam(r);
                args.Add((name.ToLowerInvariant(), v with { Output = (status & 1) != 0 }));
                spelt.Add(name);
            }
            RunRpc(proc, args, spelt);
            if (r.BaseStream.Position < len) r.ReadByte();
        }
    }

    static byte PeekByte(BinaryReader r) { var b = r.ReadByte(); r.BaseStream.Position--; return b; }

    /// <summary>Runs one RPC call; output parameters go back by the name the client spelt.</summary>
    void RunRpc(string proc, List<(string Name, SqlValue Value)> args, List<string> spelt)
    {
        try
        {
            var scope = new Scope { InProc = true };
            var outputs = new List<(int Ordinal, string Name, SqlValue Declared)>();
            string p = proc.ToLowerInvariant();
            if (p == "sp_executesql" || p.EndsWith(".sp_executesql"))
            {
                // The second argument, the parameter declarations, is skipped, so each value keeps
                // the type the client sent and is not converted to the declared type as SQL Server
                // does.
                for (int i = 2; i < args.Count; i++)
                {
                    scope.Vars[args[i].Name] = args[i].Value;
                    if (args[i].Value.Output) outputs.Add((i, spelt[i], args[i].Value));
                }
                Batch((string)args[0].Value.Value, scope);
                foreach (var o in outputs) ReturnValue(o.Ordinal, o.Name, Coerce(scope.Get(o.Name.ToLowerInvariant())?.Value, o.Declared.Type));
            }
            else if (p == "sp_reset_connection") Reset();
            else
            {
                // sp_prepare, sp_execute, sp_prepexec, sp_unprepare and other numbered procedures
                // arrive here under those names and are looked up in tsql.procs like user
                // procedures, so unless stored there they fail with error 2812, while SQL Server
                // runs them as system procedures.
                var outs = CallProcedure(proc, args.Select(a => (a.Name.Length > 0 ? a.Name : null, a.Value)).ToList(), scope);
                w.Byte(0x79); w.Int(scope.ReturnStatus);
                for (int i = 0; i < args.Count; i++)
                    if (args[i].Value.Output && outs.TryGetValue(args[i].Name, out var val)) ReturnValue(i, spelt[i], Coerce(val?.Value, args[i].Value.Type));
            }
            w.Done(DoneProc, 0, 0xE0, 0);
        }
        catch (Exception e) { Fail(e, DoneProc); }
    }

    void ReturnValue(int ordinal, string name, object value)
    {
        if (value is DBNull) value = null;
        var col = TdsTypes.ColumnFor(value);
        w.Byte(0xAC); w.UShort(ordinal); w.BVarChar(name); w.Byte(1);
        w.Int(0); w.UShort(0x0001 | 0x0008);
        TdsTypes.WriteTypeInfo(w, col);
        TdsTypes.WriteValue(w, col, TdsTypes.Normalize(value, col.Kind));
    }

    // ---- T-SQL ----

    static TSqlScript Parse(string text)
    {
        var parser = new TSql160Parser(true);
        var frag = parser.Parse(new StringReader(text), out var errors);
        if (errors.Count > 0) throw new SqlError(102, errors[0].Message);
        return (TSqlScript)frag;
    }

    void Batch(string text, Scope scope)
    {
        if (Program.Log) Console.Error.WriteLine("batch: " + text);
        // Text split by GO separators runs here as batches one after another, while SQL Server
        // does not take GO at all and reports a syntax error for it.
        foreach (var b in Parse(text).Batches) Run(b.Statements, text, scope);
    }

    void Run(IEnumerable<TSqlStatement> statements, string src, Scope scope)
    {
        foreach (var st in statements)
        {
            if (scope.Returned || scope.Break || scope.Continue) return;
            Exec(st, src, scope);
        }
    }

    byte DoneToken(Scope s) => s.InProc ? DoneInProc : Done;

    void Exec(TSqlStatement st, string src, Scope sc)
    {
        switch (st)
        {
            case UseStatement u: UseDb(u.DatabaseName.Value); break;
            case BeginTransactionStatement: Begin(0); break;
            case CommitTransactionStatement: Commit(); break;
            case RollbackTransactionStatement rb: Rollback(rb.Name?.Identifier?.Value); break;
            case SaveTransactionStatement sv: Save(sv.Name?.Identifier?.Value ?? "tsql_save"); break;
            // Of the ON/OFF options only NOCOUNT is kept; XACT_ABORT, ANSI_NULLS and the rest
            // change nothing here, while SQL Server applies them.
            case PredicateSetStatement ps: if (ps.Options.HasFlag(SetOptions.NoCount)) noCount = ps.IsOn; break;
            case SetIdentityInsertStatement si: if (!si.IsOn) SyncIdentity(si.Table, src, sc); break;
            case SetVariableStatement sv:
            {
                string name = sv.Variable.Name.ToLowerInvariant();
                var old = sc.Get(name) ?? throw new SqlError(137, $"Must declare the scalar variable \"{sv.Variable.Name}\".");
                sc.Vars[name] = old with { Value = Coerce(Eval(sv.Expression, src, sc).Value, old.Type) };
                break;
            }
            // Other SET statements, such as SET TRANSACTION ISOLATION LEVEL, are accepted and do
            // nothing here, while SQL Server applies them.
            case TSqlStatement s when s.GetType().Name.StartsWith("Set"): break;
            case DeclareVariableStatement dv:
                foreach (var d in dv.Declarations)
                {
                    var type = TypeOf(d.DataType);
                    sc.Vars[d.VariableName.Value.ToLowerInvariant()] = new SqlValue(d.Value == null ? DBNull.Value : Coerce(Eval(d.Value, src, sc).Value, type), type);
                }
                break;
            case IfStatement i:
                if (EvalBool(i.Predicate, src, sc)) Exec(i.ThenStatement, src, sc);
                else if (i.ElseStatement != null) Exec(i.ElseStatement, src, sc);
                break;
            case WhileStatement wh:
                while (!sc.Returned && EvalBool(wh.Predicate, src, sc))
                {
                    sc.Continue = false;
                    Exec(wh.Statement, src, sc);
                    if (sc.Break) { sc.Break = false; break; }
                }
                sc.Continue = false;
                break;
            case BreakStatement: sc.Break = true; break;
            case ContinueStatement: sc.Continue = true; break;
            case BeginEndBlockStatement be: Run(be.StatementList.Statements, src, sc); break;
            case ReturnStatement rs:
                sc.ReturnStatus = rs.Expression == null ? 0 : Convert.ToInt32(Eval(rs.Expression, src, sc).Value);
                sc.Returned = true;
                break;
            case PrintStatement pr: w.Message(false, 0, 0, Convert.ToString(Eval(pr.Expression, src, sc).Value)); break;
            case RaiseErrorStatement re:
            {
                string msg = Convert.ToString(Eval(re.FirstParameter, src, sc).Value);
                foreach (var op in re.OptionalParameters)
                {
                    // Each % and the one character after it give way to the next argument, so %5d
                    // leaves its d behind, while SQL Server reads flags, width and precision as
                    // part of the specifier.
                    int at = msg.IndexOf('%');
                    if (at < 0 || at + 1 >= msg.Length) break;
                    msg = msg[..at] + Convert.ToString(Eval(op, src, sc).Value) + msg[(at + 2)..];
                }
                int sev = Convert.ToInt32(Eval(re.SecondParameter, src, sc).Value);
                // Severity above 10 ends the request unless a TRY block catches it, while in SQL
                // Server a RAISERROR at severity 11 to 18 outside TRY sends the error and the
                // batch goes on with the next statement.
                if (sev > 10) throw new SqlError(50000, msg, (byte)sev);
                w.Message(false, 50000, (byte)sev, msg);
                break;
            }
            case ThrowStatement th:
                // A THROW without arguments rethrows the session's last error even outside a CATCH
                // block whenever one was recorded earlier, while SQL Server raises error 10704
                // there every time.
                if (th.ErrorNumber == null) throw lastError ?? new SqlError(10704, "To rethrow an error, a THROW statement must be used inside a CATCH block.");
                throw new SqlError(Convert.ToInt32(Eval(th.ErrorNumber, src, sc).Value), Convert.ToString(Eval(th.Message, src, sc).Value));
            case TryCatchStatement tc:
                try { Run(tc.TryStatements.Statements, src, sc); }
                catch (Exception e) when (e is SqlError || e is PostgresException)
                {
                    lastError = Map(e, lastNames);
                    Run(tc.CatchStatements.Statements, src, sc);
                }
                break;
            case ProcedureStatementBody pb: StoreProcedure(pb, src); w.Done(DoneToken(sc), 0, 0, 0); break;
            case DropProcedureStatement dp:
                // Dropping a procedure that does not exist deletes nothing and raises no error
                // here, while SQL Server raises error 3701 unless IF EXISTS is given.
                foreach (var o in dp.Objects) Query("DELETE FROM tsql.procs WHERE db = $1 AND name = $2", ProcDb(o), o.BaseIdentifier.Value.ToLowerInvariant());
                w.Done(DoneToken(sc), 0, 0, 0);
                break;
            case ExecuteStatement ex: Execute(ex, src, sc); break;
            case BackupDatabaseStatement bd: BackupDatabase(bd, src, sc); break;
            case RestoreStatement rs: RestoreDatabase(rs, src, sc); break;
            case DbccStatement db: Dbcc(db, sc); break;
            // Creating a database that already exists succeeds silently here, while SQL Server
            // raises error 1801.
            case CreateDatabaseStatement cd: Pg("CREATE SCHEMA IF NOT EXISTS " + Translator.Quote(SchemaOf(cd.DatabaseName.Value)) + "; COMMENT ON SCHEMA " + Translator.Quote(SchemaOf(cd.DatabaseName.Value)) + " IS 'database'"); w.Done(DoneToken(sc), 0, 0, 0); break;
            case CreateSchemaStatement cs:
                // the schema is marked as the current database's, which holds it (see Held)
                Generic(st, src, sc);
                Pg("COMMENT ON SCHEMA " + Translator.Quote(cs.Name.Value) + " IS '" + SchemaOf(Database).Replace("'", "''") + "'");
                break;
            // Dropping a database that does not exist raises no error here, while SQL Server
            // raises error 3701 unless IF EXISTS is given.
            case DropDatabaseStatement dd:
                // the database's stored procedures and the schemas it holds go with it
                foreach (var n in dd.Databases) Pg("DROP SCHEMA IF EXISTS " + Translator.Quote(SchemaOf(n.Value)) + " CASCADE;" + DropSchemas(Held(SchemaOf(n.Value)))
                    + " DELETE FROM tsql.procs WHERE db = '" + SchemaOf(n.Value).Replace("'", "''") + "'");
                w.Done(DoneToken(sc), 0, 0, 0);
                break;
            // ALTER TABLE CHECK/NOCHECK CONSTRAINT and ALTER DATABASE SET are accepted and change
            // nothing here, while SQL Server applies them.
            case AlterTableConstraintModificationStatement or AlterDatabaseSetStatement: w.Done(DoneToken(sc), 0, 0, 0); break;
            case AlterTableAddTableElementStatement at when at.Definition.TableConstraints.Count == 1 && at.Definition.TableConstraints[0] is DefaultConstraintDefinition dc:
            {
                // ADD CONSTRAINT DF_x DEFAULT (v) FOR col
                var tr = Translator.Of(src, this, sc.Get);
                Pg($"ALTER TABLE {tr.Translate(at.SchemaObjectName)} ALTER COLUMN {Translator.Quote(dc.Column.Value)} SET DEFAULT {tr.Translate(dc.Expression)}");
                w.Done(DoneToken(sc), 0, 0, 0);
                break;
            }
            case SelectStatement sel when sel.QueryExpression is QuerySpecification q && q.SelectElements.Count > 0 && q.SelectElements.All(e => e is SelectSetVariable):
                AssignSelect(sel, q, src, sc);
                break;
            default: Generic(st, src, sc); break;
        }
    }

    void Generic(TSqlStatement st, string src, Scope sc)
    {
        if (tinyints == null) LoadCatalog();
        var tr = Translator.Of(src, this, sc.Get);
        string sql = tr.Translate(st);
        int curCmd = st switch { InsertStatement => 0xC3, UpdateStatement => 0xC5, DeleteStatement => 0xC4, SelectStatement => 0xC1, _ => 0 };
        Statement(sql, tr, rd =>
        {
            long rows = -1;
            do { if (rd.FieldCount > 0) { rows = SendRows(rd, tr.Names, src); curCmd = 0xC1; } } while (rd.NextResult());
            if (rows < 0) rows = rd.RecordsAffected;
            LastRowCount = Math.Max(rows, 0);
            bool counted = curCmd != 0 && !noCount;
            w.Done(DoneToken(sc), counted ? TokenWriter.DoneCount : 0, curCmd, counted ? LastRowCount : 0);
        });
        if (curCmd == 0) RememberNames(tr);
    }

    /// <summary>Runs one PostgreSQL statement. In a transaction it runs under a savepoint, so that
    /// an error ends only the statement, as in SQL Server, and not the whole transaction.</summary>
    void Statement(string sql, Translator tr, Action<NpgsqlDataReader> read)
    {
        if (Program.Log) Console.Error.WriteLine("pg: " + sql);
        lastNames = tr.Names;
        bool sp = TranCount > 0;
        if (sp) Pg("SAVEPOINT tsql_statement");
        try
        {
            using (var cmd = new NpgsqlCommand(sql, pg))
            {
                foreach (var a in tr.Args) cmd.Parameters.Add(Param(a));
                using var rd = cmd.ExecuteReader();
                read(rd);
            }
            if (sp) Pg("RELEASE SAVEPOINT tsql_statement");
        }
        catch (PostgresException) when (sp)
        {
            Pg("ROLLBACK TO SAVEPOINT tsql_statement");
            throw;
        }
    }

    static NpgsqlParameter Param(SqlValue v)
    {
        var p = new NpgsqlParameter { Value = v.Value ?? DBNull.Value };
        if (v.Type == NpgsqlDbType.Unknown) { p.DataTypeName = "unknown"; if (v.Value is not (string or DBNull or null)) p.Value = Convert.ToString(v.Value, System.Globalization.CultureInfo.InvariantCulture); }
        else p.NpgsqlDbType = v.Type;
        return p;
    }

    // Names as the DDL spelt them (PostgreSQL keeps them lower-case), and the table columns that are
    // tinyint (PostgreSQL reports the domain as smallint); both change only with DDL.
    static readonly System.Collections.Concurrent.ConcurrentDictionary<string, string> names = new();
    static volatile HashSet<(uint, short)> tinyints;
    // the names of the columns that are tinyint wherever they stand (no smallint column has the name)
    static volatile HashSet<string> tinyintNames;
    const System.Reflection.BindingFlags Any = System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic;
    static readonly System.Reflection.FieldInfo rowDescription = typeof(NpgsqlDataReader).GetField("RowDescription", Any);
    static readonly System.Reflection.PropertyInfo fieldItem = rowDescription?.FieldType.GetProperty("Item", Any);
    static readonly System.Reflection.PropertyInfo tableOid = fieldItem?.PropertyType.GetProperty("TableOID", Any);
    static readonly System.Reflection.PropertyInfo attNumber = fieldItem?.PropertyType.GetProperty("ColumnAttributeNumber", Any);

    void LoadCatalog()
    {
        if (names.IsEmpty)
            using (var cmd = new NpgsqlCommand("SELECT lower, name FROM tsql.names", pg))
            using (var rd = cmd.ExecuteReader())
                while (rd.Read()) names[rd.GetString(0)] = rd.GetString(1);
        var set = new HashSet<(uint, short)>();
        using (var cmd = new NpgsqlCommand("SELECT attrelid::oid::bigint, attnum FROM pg_attribute WHERE atttypid = 'tsql.tinyint'::regtype", pg))
        using (var rd = cmd.ExecuteReader())
            while (rd.Read()) set.Add(((uint)rd.GetInt64(0), rd.GetInt16(1)));
        var byName = new HashSet<string>();
        using (var cmd = new NpgsqlCommand("SELECT attname::text FROM pg_attribute WHERE atttypid = 'tsql.tinyint'::regtype EXCEPT SELECT attname::text FROM pg_attribute WHERE atttypid = 'int2'::regtype AND attrelid >= 16384", pg))
        using (var rd = cmd.ExecuteReader())
            while (rd.Read()) byName.Add(rd.GetString(0));
        tinyintNames = byName;
        tinyints = set;
    }

    void RememberNames(Translator tr)
    {
        foreach (var (lower, name) in tr.Names)
        {
            if (names.TryGetValue(lower, out var had) && had == name) continue;
            names[lower] = name;
            Query("INSERT INTO tsql.names (lower, name) VALUES ($1, $2) ON CONFLICT (lower) DO UPDATE SET name = excluded.name", lower, name);
        }
        tinyints = null;
    }

    // A column that a set operation (UNION ALL of Entity Framework's Include) or an expression gives
    // has no table: it is tinyint when the column it is named after, following "x.[col] AS [alias]"
    // in the statement, is one of the names that are only ever tinyint.
    static bool TinyintByName(string src, string name)
    {
        for (int hop = 0; hop < 8; hop++)
        {
            var m = System.Text.RegularExpressions.Regex.Match(src, @"\.\[(\w+)\]\s+AS\s+\[" + System.Text.RegularExpressions.Regex.Escape(name) + @"\]", System.Text.RegularExpressions.RegexOptions.IgnoreCase);
            if (!m.Success || string.Equals(m.Groups[1].Value, name, StringComparison.OrdinalIgnoreCase)) break;
            name = m.Groups[1].Value;
        }
        return tinyintNames.Contains(name.ToLowerInvariant());
    }

    long SendRows(NpgsqlDataReader rd, Dictionary<string, string> stmtNames, string src)
    {
        int n = rd.FieldCount;
        var cols = new List<TdsTypes.Column>();
        object desc = attNumber == null ? null : rowDescription.GetValue(rd);
        for (int i = 0; i < n; i++)
        {
            string name = rd.GetName(i);
            string pgType = rd.GetDataTypeName(i);
            if (pgType == "smallint" && desc != null && fieldItem.GetValue(desc, new object[] { i }) is object field
                && ((uint)tableOid.GetValue(field) != 0 ? tinyints.Contains(((uint)tableOid.GetValue(field), (short)attNumber.GetValue(field))) : TinyintByName(src, name)))
                pgType = "tinyint";
            cols.Add(new TdsTypes.Column
            {
                Name = name == "?column?" ? "" : stmtNames.TryGetValue(name, out var orig) || names.TryGetValue(name, out orig) ? orig : name,
                Kind = TdsTypes.KindOf(rd.GetFieldType(i), pgType)
            });
        }
        var rows = new List<object[]>();
        while (rd.Read())
        {
            var row = new object[n];
            for (int i = 0; i < n; i++)
            {
                var v = TdsTypes.Normalize(rd.IsDBNull(i) ? null : rd.GetValue(i), cols[i].Kind);
                row[i] = v;
                if (v is string s && s.Length > 4000) cols[i].Max = true;
                else if (v is byte[] b && b.Length > 8000) cols[i].Max = true;
                else if (v is decimal d) cols[i].Scale = Math.Max(cols[i].Scale, d.Scale);
            }
            rows.Add(row);
        }
        TdsTypes.WriteColMetadata(w, cols);
        foreach (var row in rows)
        {
            w.Byte(0xD1);
            for (int i = 0; i < n; i++) TdsTypes.WriteValue(w, cols[i], row[i]);
        }
        return rows.Count;
    }

    void AssignSelect(SelectStatement sel, QuerySpecification q, string src, Scope sc)
    {
        var tr = Translator.Of(src, this, sc.Get);
        string sql = tr.Translate(sel);
        var targets = q.SelectElements.Cast<SelectSetVariable>().Select(e => e.Variable.Name.ToLowerInvariant()).ToList();
        Statement(sql, tr, rd =>
        {
            long rows = 0;
            while (rd.Read())
            {
                rows++;
                for (int i = 0; i < targets.Count; i++)
                {
                    var old = sc.Get(targets[i]) ?? throw new SqlError(137, $"Must declare the scalar variable \"{targets[i]}\".");
                    sc.Vars[targets[i]] = old with { Value = Coerce(rd.IsDBNull(i) ? DBNull.Value : rd.GetValue(i), old.Type) };
                }
            }
            LastRowCount = rows;
        });
        if (!noCount) w.Done(DoneToken(sc), TokenWriter.DoneCount, 0xC1, LastRowCount);
    }

    SqlValue Eval(ScalarExpression e, string src, Scope sc)
    {
        if (e is IntegerLiteral il) return new SqlValue(int.Parse(il.Value), NpgsqlDbType.Integer);
        if (e is StringLiteral sl) return new SqlValue(sl.Value, NpgsqlDbType.Unknown);
        if (e is VariableReference vr) return sc.Get(vr.Name.ToLowerInvariant()) ?? throw new SqlError(137, $"Must declare the scalar variable \"{vr.Name}\".");
        var tr = Translator.Of(src, this, sc.Get);
        object v = null;
        Statement("SELECT " + tr.Translate(e), tr, rd => { if (rd.Read()) v = rd.GetValue(0); });
        return new SqlValue(v ?? DBNull.Value, TypeOf(v));
    }

    bool EvalBool(BooleanExpression e, string src, Scope sc)
    {
        var tr = Translator.Of(src, this, sc.Get);
        bool result = false;
        Statement("SELECT CASE WHEN " + tr.Translate(e) + " THEN 1 ELSE 0 END", tr, rd => { if (rd.Read()) result = rd.GetInt32(0) == 1; });
        return result;
    }

    static NpgsqlDbType TypeOf(object v) => v switch
    {
        int => NpgsqlDbType.Integer, long => NpgsqlDbType.Bigint, short => NpgsqlDbType.Smallint, bool => NpgsqlDbType.Boolean,
        decimal => NpgsqlDbType.Numeric, double => NpgsqlDbType.Double, float => NpgsqlDbType.Real, DateTime => NpgsqlDbType.Timestamp,
        Guid => NpgsqlDbType.Uuid, byte[] => NpgsqlDbType.Bytea, _ => NpgsqlDbType.Unknown
    };

    /// <summary>
    /// Declared lengths and ranges are not kept: char and varchar variables fall to Unknown and
    /// hold the whole string, so a varchar(3) keeps all of 'abcdef' where SQL Server keeps 'abc',
    /// and tinyint is held as smallint, so 300 is stored where SQL Server raises an overflow.
    /// </summary>
    static NpgsqlDbType TypeOf(DataTypeReference t) => (t as SqlDataTypeReference)?.SqlDataTypeOption switch
    {
        SqlDataTypeOption.Int => NpgsqlDbType.Integer, SqlDataTypeOption.BigInt => NpgsqlDbType.Bigint,
        SqlDataTypeOption.SmallInt or SqlDataTypeOption.TinyInt => NpgsqlDbType.Smallint, SqlDataTypeOption.Bit => NpgsqlDbType.Boolean,
        SqlDataTypeOption.Decimal or SqlDataTypeOption.Numeric or SqlDataTypeOption.Money or SqlDataTypeOption.SmallMoney => NpgsqlDbType.Numeric,
        SqlDataTypeOption.Float => NpgsqlDbType.Double, SqlDataTypeOption.Real => NpgsqlDbType.Real, SqlDataTypeOption.Date => NpgsqlDbType.Date,
        SqlDataTypeOption.DateTime or SqlDataTypeOption.DateTime2 or SqlDataTypeOption.SmallDateTime => NpgsqlDbType.Timestamp,
        SqlDataTypeOption.UniqueIdentifier => NpgsqlDbType.Uuid,
        SqlDataTypeOption.Binary or SqlDataTypeOption.VarBinary or SqlDataTypeOption.Image => NpgsqlDbType.Bytea,
        _ => NpgsqlDbType.Unknown
    };

    /// <summary>A value turned into the type a variable or parameter was declared with.</summary>
    static object Coerce(object v, NpgsqlDbType t)
    {
        if (v == null || v is DBNull) return DBNull.Value;
        var inv = System.Globalization.CultureInfo.InvariantCulture;
        return t switch
        {
            NpgsqlDbType.Integer => Convert.ToInt32(v, inv), NpgsqlDbType.Bigint => Convert.ToInt64(v, inv), NpgsqlDbType.Smallint => Convert.ToInt16(v, inv),
            NpgsqlDbType.Boolean => v is string s ? s == "1" || s.Equals("true", StringComparison.OrdinalIgnoreCase) : Convert.ToBoolean(v, inv),
            NpgsqlDbType.Numeric => Convert.ToDecimal(v, inv), NpgsqlDbType.Double => Convert.ToDouble(v, inv), NpgsqlDbType.Real => Convert.ToSingle(v, inv),
            NpgsqlDbType.Timestamp or NpgsqlDbType.Date => v is DateTime { Kind: DateTimeKind.Utc } u ? DateTime.SpecifyKind(u.ToLocalTime(), DateTimeKind.Unspecified) : Convert.ToDateTime(v, inv),
            NpgsqlDbType.Uuid => v is Guid ? v : Guid.Parse(Convert.ToString(v, inv)),
            NpgsqlDbType.Unknown => v is byte[] ? v : Convert.ToString(v, inv),
            _ => v
        };
    }

    void Query(string sql, params object[] args)
    {
        using var cmd = new NpgsqlCommand(sql, pg);
        foreach (var a in args) cmd.Parameters.Add(new NpgsqlParameter { Value = a });
        cmd.ExecuteNonQuery();
    }

    void SyncIdentity(SchemaObjectName table, string src, Scope sc)
    {
        var tr = Translator.Of(src, this, sc.Get);
        string t = tr.Translate(table);
        using var cmd = new NpgsqlCommand($"SELECT attname FROM pg_attribute WHERE attrelid = '{t.Replace("'", "''")}'::regclass AND attidentity <> ''", pg);
        if (cmd.ExecuteScalar() is string col)
            Pg($"SELECT setval(pg_get_serial_sequence('{t.Replace("'", "''")}', '{col}'), coalesce((SELECT max({Translator.Quote(col)}) FROM {t}), 0) + 1, false)");
    }

    // ---- stored procedures ----

    string ProcDb(SchemaObjectName n) => SchemaOf(n.DatabaseIdentifier?.Value ?? Database);

    void StoreProcedure(ProcedureStatementBody pb, string src)
    {
        var name = pb.ProcedureReference.Name;
        string body = src.Substring(pb.StartOffset, pb.FragmentLength);
        if (pb is CreateProcedureStatement)
        {
            using var cmd = new NpgsqlCommand("SELECT count(*) FROM tsql.procs WHERE db = $1 AND name = $2", pg);
            cmd.Parameters.Add(new NpgsqlParameter { Value = ProcDb(name) });
            cmd.Parameters.Add(new NpgsqlParameter { Value = name.BaseIdentifier.Value.ToLowerInvariant() });
            if (Convert.ToInt32(cmd.ExecuteScalar()) > 0) throw new SqlError(2714, $"There is already an object named '{name.BaseIdentifier.Value}' in the database.");
        }
        Query("INSERT INTO tsql.procs (db, name, body) VALUES ($1, $2, $3) ON CONFLICT (db, name) DO UPDATE SET body = excluded.body",
            ProcDb(name), name.BaseIdentifier.Value.ToLowerInvariant(), body);
    }

    void Execute(ExecuteStatement ex, string src, Scope sc)
    {
        if (ex.ExecuteSpecification.ExecutableEntity is not ExecutableProcedureReference pr || pr.ProcedureReference?.ProcedureReference == null)
        {
            if (ex.ExecuteSpecification.ExecutableEntity is ExecutableStringList sl)
            {
                string text = string.Concat(sl.Strings.Select(s => Convert.ToString(Eval(s, src, sc).Value)));
                Batch(text, new Scope { InProc = sc.InProc });
                return;
            }
            throw new SqlError(2812, "The stand-in runs only named stored procedures.");
        }
        var name = pr.ProcedureReference.ProcedureReference.Name;
        var args = pr.Parameters.Select(p => (p.Variable?.Name.ToLowerInvariant(), p.IsOutput && p.ParameterValue is VariableReference ? Eval(p.ParameterValue, src, sc) with { Output = true } : Eval(p.ParameterValue, src, sc))).ToList();
        var inner = new Scope { InProc = true };
        var baseName = name.BaseIdentifier.Value.ToLowerInvariant();
        if (baseName == "sp_executesql")
        {
            foreach (var (n, v) in args.Skip(2)) inner.Vars[n] = v;
            Batch(Convert.ToString(args[0].Item2.Value), inner);
            foreach (var p in pr.Parameters.Skip(2).Where(p => p.IsOutput && p.ParameterValue is VariableReference))
                sc.Vars[((VariableReference)p.ParameterValue).Name.ToLowerInvariant()] = inner.Get(p.Variable.Name.ToLowerInvariant());
            return;
        }
        var outs = CallProcedure((name.DatabaseIdentifier != null ? name.DatabaseIdentifier.Value + "." : "") + name.BaseIdentifier.Value, args, inner);
        for (int i = 0; i < pr.Parameters.Count; i++)
        {
            var p = pr.Parameters[i];
            if (!p.IsOutput || p.ParameterValue is not VariableReference target) continue;
            string key = p.Variable?.Name.ToLowerInvariant() ?? outs.Keys.ElementAtOrDefault(i);
            if (key != null && outs.TryGetValue(key, out var val))
            {
                var tn = target.Name.ToLowerInvariant();
                sc.Vars[tn] = sc.Get(tn) is SqlValue old ? old with { Value = Coerce(val.Value, old.Type) } : val;
            }
        }
        if (ex.ExecuteSpecification.Variable is VariableReference rv && sc.Get(rv.Name.ToLowerInvariant()) is SqlValue r)
            sc.Vars[rv.Name.ToLowerInvariant()] = r with { Value = Coerce(inner.ReturnStatus, r.Type) };
    }

    /// <summary>Runs a stored procedure kept in tsql.procs. Returns its parameters by name, for the
    /// output ones.</summary>
    Dictionary<string, SqlValue> CallProcedure(string fullName, List<(string Name, SqlValue Value)> args, Scope scope)
    {
        var parts = fullName.Replace("[", "").Replace("]", "").Split('.');
        string db = parts.Length >= 3 ? SchemaOf(parts[0]) : SchemaOf(Database);
        // Only the database and the bare name pick the procedure; a schema part is dropped, so
        // dbo.p and x.p are one procedure here, while SQL Server keeps a separate procedure in
        // each schema.
        string name = parts[^1].ToLowerInvariant();
        string body;
        using (var cmd = new NpgsqlCommand("SELECT body FROM tsql.procs WHERE db = $1 AND name = $2", pg))
        {
            cmd.Parameters.Add(new NpgsqlParameter { Value = db });
            cmd.Parameters.Add(new NpgsqlParameter { Value = name });
            body = cmd.ExecuteScalar() as string ?? throw new SqlError(2812, $"Could not find stored procedure '{parts[^1]}'.");
        }
        var proc = (ProcedureStatementBody)Parse(body).Batches[0].Statements[0];
        for (int i = 0; i < proc.Parameters.Count; i++)
        {
            var p = proc.Parameters[i];
            string pn = p.VariableName.Value.ToLowerInvariant();
            var type = TypeOf(p.DataType);
            var given = args.FirstOrDefault(a => a.Name == pn);
            // A parameter neither named nor given by position takes its default or else NULL, and
            // arguments beyond the declared parameters are ignored, while SQL Server raises error
            // 201 for a missing parameter without a default and error 8144 for too many arguments.
            if (given.Value == null && i < args.Count && args[i].Name == null) given = args[i];
            object v = given.Value != null ? given.Value.Value : p.Value != null ? Eval(p.Value, body, scope).Value : DBNull.Value;
            scope.Vars[pn] = new SqlValue(Coerce(v, type), type);
        }
        Run(proc.StatementList?.Statements ?? new List<TSqlStatement>(), body, scope);
        // Every parameter and local variable comes back, so a caller copies out any one it marked
        // OUTPUT even where the procedure did not declare it OUTPUT, while SQL Server rejects such
        // a call with error 8162.
        return scope.Vars;
    }
}
