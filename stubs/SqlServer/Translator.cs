// SQL Server stand-in (stands in for Microsoft SQL Server, which can't be had here): turns one parsed
// T-SQL fragment into PostgreSQL text. The fragment's own text is kept and only the pieces that differ
// are rewritten in place: names (bracketed, case-insensitive, database.dbo.table), N'..', TOP,
// @variables (bound as $n), @@globals, functions, CAST/CONVERT types and DDL clauses.
using System.Text;
using Microsoft.SqlServer.TransactSql.ScriptDom;

namespace SqlServerStandIn;

class Translator : TSqlFragmentVisitor
{
    record Edit(int Start, int End, Func<string> Text, bool Closing = false)
    {
        static int next;
        public readonly int Seq = Interlocked.Increment(ref next);
    }

    readonly string src;
    readonly Session session;
    readonly Func<string, SqlValue> variable;
    readonly List<Edit> edits = new();
    readonly HashSet<Edit> applied = new(ReferenceEqualityComparer.Instance);
    readonly HashSet<TSqlFragment> skip = new();
    readonly HashSet<TSqlFragment> ddlTypes = new();
    readonly Dictionary<string, int> bound = new();
    public readonly List<SqlValue> Args = new();
    /// <summary>Lower-case name to the spelling the statement used, to give result columns back their case.</summary>
    public readonly Dictionary<string, string> Names = new();

    Translator(string text, Session s, Func<string, SqlValue> vars) { src = text; session = s; variable = vars; }

    public static Translator Of(string text, Session s, Func<string, SqlValue> vars) => new(text, s, vars);

    /// <summary>The PostgreSQL text of a fragment of the script this translator was made for.</summary>
    public string Translate(TSqlFragment f)
    {
        f.Accept(this);
        Tokens(f);
        // By start; at one start, insertions first, then the widest edit (it holds the others).
        edits.Sort((a, b) => a.Start != b.Start ? a.Start.CompareTo(b.Start)
            : (a.End == a.Start) != (b.End == b.Start) ? (a.End == a.Start ? -1 : 1)
            : a.End != b.End ? b.End.CompareTo(a.End)
            // Insertions at one point: what closes an inner node, then what closes its parent, then
            // what opens (a parent node is visited first); of equal edits the parent's wins.
            : a.Closing != b.Closing ? (a.Closing ? -1 : 1) : a.Closing ? b.Seq.CompareTo(a.Seq) : a.Seq.CompareTo(b.Seq));
        string text = Emit(f);
        // ScriptDom leaves the EXISTS keyword out of a predicate that stands alone (IF EXISTS ...).
        if (f is ExistsPredicate && !text.TrimStart().StartsWith("EXISTS", StringComparison.OrdinalIgnoreCase)) text = "EXISTS " + text;
        return text;
    }

    string Emit(TSqlFragment f) => f == null ? "" : Emit(f.StartOffset, f.StartOffset + f.FragmentLength);

    /// <summary>A fragment's text for a second place, with its edits, which stay as they were for where it stands.</summary>
    string EmitAgain(TSqlFragment f)
    {
        var had = new HashSet<Edit>(applied, ReferenceEqualityComparer.Instance);
        applied.RemoveWhere(ed => ed.Start >= f.StartOffset && ed.End <= End(f));
        string text = Emit(f);
        applied.Clear();
        applied.UnionWith(had);
        return text;
    }

    string Emit(int s, int e)
    {
        var sb = new StringBuilder();
        int pos = s;
        foreach (var ed in edits)
        {
            if (ed.Start < pos || ed.End > e || ed.Start > e || !applied.Add(ed)) continue;
            sb.Append(src, pos, ed.Start - pos).Append(ed.Text());
            pos = ed.End;
        }
        sb.Append(src, pos, e - pos);
        return sb.ToString();
    }

    void Replace(TSqlFragment f, Func<string> text) => edits.Add(new Edit(f.StartOffset, f.StartOffset + f.FragmentLength, text));
    void Replace(TSqlFragment f, string text) => Replace(f, () => text);
    void Insert(int at, string text) => edits.Add(new Edit(at, at, () => text));
    void Close(int at, Func<string> text) => edits.Add(new Edit(at, at, text, true));
    static int End(TSqlFragment f) => f.StartOffset + f.FragmentLength;

    public static string Quote(string name) => "\"" + name.ToLowerInvariant().Replace("\"", "\"\"") + "\"";

    string Name(Identifier id)
    {
        Names.TryAdd(id.Value.ToLowerInvariant(), id.Value);
        return Quote(id.Value);
    }

    public override void Visit(Identifier node)
    {
        if (!skip.Contains(node)) Replace(node, () => Name(node));
    }

    public override void Visit(SchemaObjectName node)
    {
        if (node.BaseIdentifier == null) return;
        if (node.SchemaIdentifier?.Value.Equals("information_schema", StringComparison.OrdinalIgnoreCase) == true
            && node.BaseIdentifier.Value.ToLowerInvariant() is "columns" or "schemata")
        {
            Replace(node, () => "tsql." + node.BaseIdentifier.Value.ToLowerInvariant() + "('" + (node.DatabaseIdentifier == null ? session.Database.ToLowerInvariant() : Session.SchemaOf(node.DatabaseIdentifier.Value)).Replace("'", "''") + "')");
            return;
        }
        Replace(node, () =>
        {
            string schema = null;
            if (node.DatabaseIdentifier != null) schema = Quote(Session.SchemaOf(node.DatabaseIdentifier.Value));
            else if (node.SchemaIdentifier != null && !node.SchemaIdentifier.Value.Equals("dbo", StringComparison.OrdinalIgnoreCase))
                schema = node.SchemaIdentifier.Value.ToLowerInvariant();
            return (schema == null ? "" : schema + ".") + Name(node.BaseIdentifier);
        });
    }

    public override void Visit(ColumnReferenceExpression node)
    {
        var ids = node.MultiPartIdentifier?.Identifiers;
        if (ids != null && ids.Count > 2)
            Replace(node, () => Name(ids[^2]) + "." + Name(ids[^1]));
    }

    public override void Visit(StringLiteral node)
    {
        if (node.IsNational) Replace(node, () => src.Substring(node.StartOffset + 1, node.FragmentLength - 1));
    }

    // LIKE '%[_]0': a bracketed single character stands for itself; PostgreSQL's LIKE escapes it.
    public override void Visit(LikePredicate node)
    {
        if (node.SecondExpression is StringLiteral { Value: var v } lit && v.Contains('['))
            Replace(lit, () => "'" + System.Text.RegularExpressions.Regex.Replace(v, @"\[(.)\]",
                m => (m.Groups[1].Value is "_" or "%" ? "\\" : "") + m.Groups[1].Value).Replace("'", "''") + "'");
    }

    public override void Visit(VariableReference node)
    {
        Replace(node, () =>
        {
            var key = node.Name.ToLowerInvariant();
            if (!bound.TryGetValue(key, out int i))
            {
                var v = variable(key) ?? throw new SqlError(137, $"Must declare the scalar variable \"{node.Name}\".");
                Args.Add(v);
                bound[key] = i = Args.Count;
            }
            return "$" + i;
        });
    }

    public override void Visit(GlobalVariableExpression node)
    {
        // Any global not listed here, such as @@LANGUAGE, gives NULL in this stub, and @@ERROR is
        // always 0, where SQL Server gives the error number of the last statement. @@ROWCOUNT and
        // @@TRANCOUNT are written in as numbers when the text is made, not read as the statement
        // runs.
        Replace(node, () => node.Name.ToUpperInvariant() switch
        {
            "@@ROWCOUNT" => session.LastRowCount.ToString(),
            "@@IDENTITY" => "tsql.scope_identity()",
            "@@TRANCOUNT" => session.TranCount.ToString(),
            "@@ERROR" => "0",
            "@@SPID" => "pg_backend_pid()",
            "@@VERSION" => "'Microsoft SQL Server 2008 R2 (SQL Server stand-in on PostgreSQL)'",
            "@@SERVERNAME" => "'SQLSTANDIN'",
            _ => "NULL"
        });
    }

    static readonly HashSet<string> DateFunctions = new(StringComparer.OrdinalIgnoreCase) { "DATEADD", "DATEDIFF", "DATEPART", "DATENAME" };

    public override void Visit(FunctionCall node)
    {
        skip.Add(node.FunctionName);
        string name = node.FunctionName.Value.ToUpperInvariant();
        var ps = node.Parameters;
        if (DateFunctions.Contains(name) && ps.Count > 0)
        {
            string part = src.Substring(ps[0].StartOffset, ps[0].FragmentLength).Trim('[', ']');
            if (System.Text.RegularExpressions.Regex.IsMatch(part, @"^\w+$")) Replace(ps[0], "'" + part.ToLowerInvariant() + "'");
        }
        string pg = name switch
        {
            "ISNULL" => "coalesce", "NEWID" => "gen_random_uuid", "DATALENGTH" => "octet_length", "REPLICATE" => "repeat",
            "CHAR" => "chr", "NCHAR" => "chr", "COUNT_BIG" => "count", "ATN2" => "atan2", "LOG" => "ln", "SUM" => "tsql.sum", "COUNT" => "count",
            "USER_NAME" or "SUSER_SNAME" or "SUSER_NAME" or "CURRENT_USER" => "current_user",
            _ => Helpers.Contains(name) ? "tsql." + name.ToLowerInvariant() : null
        };
        if (name == "DB_NAME" && ps.Count == 0) { Replace(node, () => "'" + session.Database + "'"); return; }
        if (name.StartsWith("ERROR_"))
        {
            var err = session.LastError as SqlError;
            // Once an error is set, ERROR_LINE, ERROR_STATE, ERROR_PROCEDURE and any other ERROR_
            // function all give 1 in this stub, where SQL Server gives the error's own line, state
            // or procedure name.
            Replace(node, () => name switch
            {
                "ERROR_MESSAGE" => err == null ? "NULL" : "'" + err.Message.Replace("'", "''") + "'",
                "ERROR_NUMBER" => err == null ? "NULL" : err.Number.ToString(),
                "ERROR_SEVERITY" => err == null ? "NULL" : err.Class.ToString(),
                _ => err == null ? "NULL" : "1"
            });
            return;
        }
        if (pg != null) Replace(node.FunctionName, pg);
        if (name == "COUNT" && node.OverClause == null) { Insert(node.StartOffset, "CAST("); Close(End(node), () => " AS integer)"); }
        if (name == "CONCAT") { Insert(node.StartOffset, "CAST("); Close(End(node), () => " AS citext)"); } // its text keeps the default collation: compares without case
    }

    /// <summary>Functions the stand-in adds in schema tsql of PostgreSQL (see Program.Bootstrap).</summary>
    public static readonly HashSet<string> Helpers = new(StringComparer.OrdinalIgnoreCase)
    {
        "GETDATE", "GETUTCDATE", "SYSDATETIME", "SYSUTCDATETIME", "LEN", "CHARINDEX", "DATEADD", "DATEDIFF", "DATEPART", "DATENAME",
        "DAY", "MONTH", "YEAR", "SCOPE_IDENTITY", "IDENT_CURRENT", "OBJECT_ID", "SCHEMA_ID", "ISNUMERIC", "SPACE", "SQUARE", "ISDATE", "EOMONTH",
        "PATINDEX", "REPLACE", "SERVERPROPERTY"
    };

    // x = '' (a literal or a variable holding it): SQL Server converts '' to x's type (tsql.blank).
    public override void Visit(BooleanComparisonExpression node)
    {
        bool Blank(ScalarExpression e) => e is StringLiteral { Value: var v } ? v.Trim().Length == 0
            : e is VariableReference r && variable(r.Name.ToLowerInvariant()) is SqlValue { Type: NpgsqlTypes.NpgsqlDbType.Unknown, Value: string s } && s.Trim().Length == 0;
        // (not where the other side is text of no known type too)
        bool Untyped(ScalarExpression e) => e is StringLiteral || e is VariableReference r && variable(r.Name.ToLowerInvariant())?.Type == NpgsqlTypes.NpgsqlDbType.Unknown;
        var (a, b) = (node.FirstExpression, node.SecondExpression);
        if (Blank(a) && !Untyped(b)) Replace(a, () => "tsql.blank(" + EmitAgain(b) + ")");
        else if (Blank(b) && !Untyped(a)) Replace(b, () => "tsql.blank(" + EmitAgain(a) + ")");
    }

    public override void Visit(ConvertCall node)
    {
        Replace(node, () =>
        {
            string type = PgType(node.DataType, false);
            if (node.Style is Literal style && (type.StartsWith("varchar") || type == "text"))
            {
                string fmt = style.Value switch
                {
                    "101" => "MM/DD/YYYY", "103" => "DD/MM/YYYY", "104" => "DD.MM.YYYY", "111" => "YYYY/MM/DD", "112" => "YYYYMMDD",
                    "108" => "HH24:MI:SS", "120" => "YYYY-MM-DD HH24:MI:SS", "121" => "YYYY-MM-DD HH24:MI:SS.MS", "126" => "YYYY-MM-DD\"T\"HH24:MI:SS.MS",
                    _ => null
                };
                // Only the styles listed are formatted; any other style falls through to a plain
                // CAST in this stub, where SQL Server formats the value by that style.
                if (fmt != null) return $"CAST(to_char(CAST({Emit(node.Parameter)} AS timestamp), '{fmt}') AS {type})";
            }
            return $"CAST({Emit(node.Parameter)} AS {type})";
        });
    }

    public override void Visit(TryConvertCall node) => Replace(node, () => $"CAST({Emit(node.Parameter)} AS {PgType(node.DataType, false)})");
    public override void Visit(TryCastCall node) => Replace(node, () => $"CAST({Emit(node.Parameter)} AS {PgType(node.DataType, false)})");

    // A computed column that the query leaves unnamed has no name in SQL Server (PostgreSQL would
    // name it after its function).
    public override void Visit(SelectScalarExpression node)
    {
        if (node.ColumnName == null && node.Expression is not ColumnReferenceExpression) Close(End(node), () => " AS \"?column?\"");
    }

    // SELECT @v = expr: the session reads the row and sets the variable.
    public override void Visit(SelectSetVariable node) => Replace(node, () => Emit(node.Expression));

    public override void Visit(IIfCall node) =>
        Replace(node, () => $"CASE WHEN {Emit(node.Predicate)} THEN {Emit(node.ThenExpression)} ELSE {Emit(node.ElseExpression)} END");

    public override void Visit(ColumnDefinition node)
    {
        if (node.DataType != null) ddlTypes.Add(node.DataType);
        if (node.IdentityOptions != null)
        {
            var io = node.IdentityOptions;
            // GENERATED BY DEFAULT takes explicit values in INSERT at any time, unlike SQL Server,
            // which rejects them unless IDENTITY_INSERT is ON for the table.
            Replace(io, () => io.IdentitySeed == null ? "GENERATED BY DEFAULT AS IDENTITY"
                : $"GENERATED BY DEFAULT AS IDENTITY (START WITH {Emit(io.IdentitySeed)} INCREMENT BY {Emit(io.IdentityIncrement)})");
        }
    }

    public override void Visit(ColumnWithSortOrder node)
    {
        if (node.Column != null) Replace(node, () => Emit(node.Column));
    }

    public override void Visit(SqlDataTypeReference node)
    {
        foreach (var id in node.Name.Identifiers) skip.Add(id);
        Replace(node, () => PgType(node, ddlTypes.Contains(node)));
    }

    public override void Visit(UserDataTypeReference node)
    {
        foreach (var id in node.Name.Identifiers) skip.Add(id);
        skip.Add(node.Name);
        string n = node.Name.BaseIdentifier.Value.ToLowerInvariant();
        Replace(node, n == "sysname" ? "varchar(128)" : n);
    }

    /// <summary>The PostgreSQL type of a SQL Server type. Columns of character types are citext,
    /// which compares without case as SQL Server's default collation does.</summary>
    public string PgType(DataTypeReference t, bool column)
    {
        if (t is XmlDataTypeReference) return "xml";
        if (t is not SqlDataTypeReference s) return Emit(t);
        var p = s.Parameters;
        string arg(int i) => p.Count > i ? p[i].Value : null;
        bool max = p.Count > 0 && p[0] is MaxLiteral;
        switch (s.SqlDataTypeOption)
        {
            case SqlDataTypeOption.BigInt: return "bigint";
            case SqlDataTypeOption.Int: return "integer";
            case SqlDataTypeOption.SmallInt: return "smallint";
            case SqlDataTypeOption.TinyInt: return "tsql.tinyint";
            case SqlDataTypeOption.Bit: return "boolean";
            case SqlDataTypeOption.Decimal: case SqlDataTypeOption.Numeric: return $"numeric({arg(0) ?? "18"},{arg(1) ?? "0"})";
            case SqlDataTypeOption.Money: return "numeric(19,4)";
            case SqlDataTypeOption.SmallMoney: return "numeric(10,4)";
            case SqlDataTypeOption.Float: return p.Count > 0 && int.Parse(arg(0)) <= 24 ? "real" : "double precision";
            case SqlDataTypeOption.Real: return "real";
            // SMALLDATETIME and DATETIME become timestamp at full precision in this stub, where
            // SQL Server rounds SMALLDATETIME to the minute and DATETIME to steps of about 3 ms.
            case SqlDataTypeOption.DateTime: case SqlDataTypeOption.SmallDateTime: case SqlDataTypeOption.DateTime2: return "timestamp";
            case SqlDataTypeOption.Date: return "date";
            case SqlDataTypeOption.Time: return "time";
            case SqlDataTypeOption.DateTimeOffset: return "timestamptz";
            case SqlDataTypeOption.Char: case SqlDataTypeOption.NChar: case SqlDataTypeOption.VarChar: case SqlDataTypeOption.NVarChar:
                if (column) return "citext";
                // CHAR(n) and NCHAR(n) get no blank padding here (varchar, text or citext), where
                // SQL Server pads them with spaces to n characters.
                return max || p.Count == 0 ? "text" : $"varchar({arg(0)})";
            case SqlDataTypeOption.Text: case SqlDataTypeOption.NText: return column ? "citext" : "text";
            case SqlDataTypeOption.Binary: case SqlDataTypeOption.VarBinary: case SqlDataTypeOption.Image:
            // TIMESTAMP and ROWVERSION become plain bytea, so no value is generated or changed
            // when a row is written, unlike SQL Server, which sets a new rowversion on each insert
            // and update.
            case SqlDataTypeOption.Timestamp: case SqlDataTypeOption.Rowversion: return "bytea";
            case SqlDataTypeOption.UniqueIdentifier: return "uuid";
            default: return "text";
        }
    }

    public override void Visit(QuerySpecification node)
    {
        var top = node.TopRowFilter;
        if (top == null) return;
        Replace(top, "");
        // TOP n PERCENT is dropped with no LIMIT, so the query returns every row in this stub,
        // where SQL Server returns that share of them.
        if (top.Percent) return;
        int end = End(node);
        if (node.OrderByClause != null) end = Math.Max(end, End(node.OrderByClause));
        Close(end, () => " LIMIT " + Emit(top.Expression));
    }

    public override void Visit(InsertSpecification node)
    {
        if (node.InsertOption != InsertOption.Into && node.Target != null) Insert(node.Target.StartOffset, "INTO ");
    }

    public override void Visit(DeleteSpecification node)
    {
        if (node.Target == null) return;
        if (node.TopRowFilter != null) { LimitRows(node, node.Target, node.WhereClause, node.TopRowFilter, t => "DELETE FROM " + t); return; }
        if (node.FromClause?.TableReferences.Count == 1 && node.FromClause.TableReferences[0] is QualifiedJoin qj && qj.QualifiedJoinType == QualifiedJoinType.Inner)
        {
            // DELETE a FROM x a INNER JOIN y b ON c: PostgreSQL's DELETE FROM x a USING y b WHERE c.
            Replace(node, () =>
            {
                var tables = new List<TableReference>(); var conds = new List<string>();
                TableReference t = qj;
                for (; t is QualifiedJoin j && j.QualifiedJoinType == QualifiedJoinType.Inner; t = j.FirstTableReference)
                { tables.Insert(0, j.SecondTableReference); conds.Insert(0, "(" + Emit(j.SearchCondition) + ")"); }
                tables.Insert(0, t);
                string target = (node.Target as NamedTableReference)?.SchemaObject.BaseIdentifier.Value;
                var del = tables.FirstOrDefault(r => r is NamedTableReference n && target != null
                    && target.Equals(n.Alias?.Value ?? n.SchemaObject.BaseIdentifier.Value, StringComparison.OrdinalIgnoreCase)) ?? t;
                if (node.WhereClause != null) conds.Add("(" + Emit(node.WhereClause.SearchCondition) + ")");
                return $"DELETE FROM {Emit(del)} USING {string.Join(", ", tables.Where(r => r != del).Select(r => Emit(r)))} WHERE {string.Join(" AND ", conds)}";
            });
            return;
        }
        var tokens = node.ScriptTokenStream;
        int i = node.Target.FirstTokenIndex - 1;
        while (i >= 0 && (tokens[i].TokenType == TSqlTokenType.WhiteSpace || tokens[i].TokenType == TSqlTokenType.MultilineComment || tokens[i].TokenType == TSqlTokenType.SingleLineComment)) i--;
        if (i >= 0 && tokens[i].TokenType != TSqlTokenType.From) Insert(node.Target.StartOffset, "FROM ");
    }

    public override void Visit(UpdateSpecification node)
    {
        if (node.TopRowFilter != null && node.FromClause == null)
            LimitRows(node, node.Target, node.WhereClause, node.TopRowFilter,
                t => "UPDATE " + t + " SET " + string.Join(", ", node.SetClauses.Select(c => Emit(c))));
    }

    /// <summary>DELETE/UPDATE TOP (n): the statement on the first n rows that its WHERE finds.</summary>
    void LimitRows(TSqlFragment node, TableReference target, WhereClause where, TopRowFilter top, Func<string, string> head) =>
        Replace(node, () =>
        {
            // A view has no ctid: the rows are those of the table it stands for (tsql.alias_of).
            string t = session.TableOf(Emit(target));
            return $"{head(t)} WHERE ctid IN (SELECT ctid FROM {t} {Emit(where)} LIMIT {Emit(top.Expression)})";
        });

    // CROSS/OUTER APPLY (EF's navigation with FirstOrDefault) are PostgreSQL's LATERAL joins.
    public override void Visit(UnqualifiedJoin node)
    {
        if (node.UnqualifiedJoinType == UnqualifiedJoinType.CrossJoin) return;
        bool outer = node.UnqualifiedJoinType == UnqualifiedJoinType.OuterApply;
        edits.Add(new Edit(End(node.FirstTableReference), node.SecondTableReference.StartOffset, () => outer ? " LEFT JOIN LATERAL " : " CROSS JOIN LATERAL "));
        if (outer) Close(End(node.SecondTableReference), () => " ON true");
    }

    // T-SQL's TRUNCATE starts the identity again.
    public override void Visit(TruncateTableStatement node) => Close(End(node), () => " RESTART IDENTITY");

    public override void Visit(NamedTableReference node)
    {
        if (node.TableHints.Count == 0) return;
        int from = End((TSqlFragment)node.Alias ?? node.SchemaObject);
        edits.Add(new Edit(from, End(node), () => ""));
    }

    public override void Visit(CreateTableStatement node)
    {
        // Names starting with ## also become session TEMP tables here, where SQL Server's ##
        // tables are global and seen by other sessions.
        if (node.SchemaObjectName.BaseIdentifier.Value.StartsWith("#")) { Insert(node.StartOffset + "CREATE".Length, " TEMP"); session.KeepPg = true; }
    }

    public override void Visit(SelectStatement node)
    {
        if (node.Into != null && node.Into.BaseIdentifier.Value.StartsWith("#")) { Insert(node.Into.StartOffset, "TEMP "); session.KeepPg = true; }
    }

    // CREATE SCHEMA s AUTHORIZATION dbo: the schema is the login's; there is no role dbo.
    public override void Visit(CreateSchemaStatement node)
    {
        if (node.Owner != null) edits.Add(new Edit(End(node.Name), End(node.Owner), () => ""));
    }

    public override void Visit(AlterViewStatement node) => edits.Add(new Edit(node.StartOffset, node.StartOffset + 5, () => "CREATE OR REPLACE"));

    /// <summary>Token-level rewrites for what no node holds: CLUSTERED, ON [PRIMARY], index options,
    /// WITH CHECK, ROWGUIDCOL, COLLATE.</summary>
    void Tokens(TSqlFragment f)
    {
        var t = f.ScriptTokenStream;
        if (t == null) return;
        int last = f.LastTokenIndex;
        int Next(int i) { i++; while (i <= last && (t[i].TokenType == TSqlTokenType.WhiteSpace || t[i].TokenType == TSqlTokenType.SingleLineComment || t[i].TokenType == TSqlTokenType.MultilineComment)) i++; return i; }
        string U(int i) => i <= last ? t[i].Text.Trim('[', ']').ToUpperInvariant() : "";
        void Drop(int a, int b) => edits.Add(new Edit(t[a].Offset, t[b].Offset + t[b].Text.Length, () => ""));
        // WITH NOCHECK is removed with WITH CHECK, so PostgreSQL checks the rows already in the
        // table when the constraint is added, where SQL Server skips them. COLLATE and its
        // collation name are removed too, so the named collation is not applied.
        for (int i = f.FirstTokenIndex; i <= last; i++)
        {
            string u = U(i);
            if (u is "CLUSTERED" or "NONCLUSTERED" or "ROWGUIDCOL") Drop(i, i);
            else if ((u == "ON" || u == "TEXTIMAGE_ON") && U(Next(i)) == "PRIMARY") { Drop(i, Next(i)); i = Next(i); }
            else if ((u == "WITH" && (U(Next(i)) is "CHECK" or "NOCHECK")) || u == "COLLATE") { Drop(i, Next(i)); i = Next(i); }
            else if (u == "WITH" && U(Next(i)) == "(" && U(Next(Next(i))) is "PAD_INDEX" or "STATISTICS_NORECOMPUTE" or "IGNORE_DUP_KEY" or "ALLOW_ROW_LOCKS" or "ALLOW_PAGE_LOCKS" or "FILLFACTOR" or "DATA_COMPRESSION" or "SORT_IN_TEMPDB" or "ONLINE" or "DROP_EXISTING" or "OPTIMIZE_FOR_SEQUENTIAL_KEY")
            {
                int j = Next(i), depth = 0;
                for (; j <= last; j++) { if (t[j].Text == "(") depth++; else if (t[j].Text == ")" && --depth == 0) break; }
                Drop(i, Math.Min(j, last)); i = j;
            }
        }
    }
}

/// <summary>An error to send to the client as SQL Server would number it.</summary>
class SqlError : Exception
{
    public int Number; public byte Class;
    public SqlError(int number, string message, byte cls = 16) : base(message) { Number = number; Class = cls; }
}
