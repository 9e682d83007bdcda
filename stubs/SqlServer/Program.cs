// SQL Server stand-in (stands in for Microsoft SQL Server, which can't be had here): a TDS listener
// on 127.0.0.1 that System.Data.SqlClient talks to as to SQL Server; the work is done by PostgreSQL.
// Settings (environment): SQLSERVER_PORT (1433), SQLSERVER_PG (the Npgsql connection string of the
// PostgreSQL server; its database is made if missing), SQLSERVER_LOG=1 (print each statement).
// Each SQL Server database (IVISDM, IVISDM_BCKUP_RESTORE_MGR, master) is a schema of that database.
using System.Net;
using System.Net.Sockets;
using Npgsql;

namespace SqlServerStandIn;

static class Program
{
    public static string PgConnectionString;
    public static readonly string[] Databases = { "master", "IVISDM", "IVISDM_BCKUP_RESTORE_MGR" };
    public const string DefaultDatabase = "master";
    public static bool Log;

    static int Main(string[] args)
    {
        int port = int.Parse(Environment.GetEnvironmentVariable("SQLSERVER_PORT") ?? "1433");
        PgConnectionString = Environment.GetEnvironmentVariable("SQLSERVER_PG")
            ?? "Host=127.0.0.1;Port=5432;Username=sqlserver;Password=sqlserver;Database=sqlserver";
        Log = Environment.GetEnvironmentVariable("SQLSERVER_LOG") == "1";
        Bootstrap();
        // Only connections from this host are accepted, unlike SQL Server, whose TCP listener can
        // take connections from other machines.
        var listener = new TcpListener(IPAddress.Loopback, port);
        listener.Start();
        Console.WriteLine($"SQL Server stand-in listening on 127.0.0.1:{port}");
        while (true)
        {
            var client = listener.AcceptTcpClient();
            client.NoDelay = true;
            new Thread(new Session(client).Run) { IsBackground = true }.Start();
        }
    }

    /// <summary>Makes the PostgreSQL database, one schema per SQL Server database, and in schema
    /// tsql the functions, types and the procedure store that the translated T-SQL uses.</summary>
    static void Bootstrap()
    {
        var csb = new NpgsqlConnectionStringBuilder(PgConnectionString);
        string dbName = csb.Database;
        csb.Database = "postgres";
        using (var admin = new NpgsqlConnection(csb.ConnectionString))
        {
            admin.Open();
            using var check = new NpgsqlCommand("SELECT count(*) FROM pg_database WHERE datname = $1", admin);
            check.Parameters.Add(new NpgsqlParameter { Value = dbName });
            if (Convert.ToInt32(check.ExecuteScalar()) == 0)
                new NpgsqlCommand($"CREATE DATABASE \"{dbName}\"", admin).ExecuteNonQuery();
        }
        using var pg = new NpgsqlConnection(PgConnectionString);
        pg.Open();
        var sql = string.Join("\n", Databases.Select(d => $"CREATE SCHEMA IF NOT EXISTS \"{Session.SchemaOf(d)}\"; COMMENT ON SCHEMA \"{Session.SchemaOf(d)}\" IS 'database';")) + Functions;
        new NpgsqlCommand(sql, pg).ExecuteNonQuery();
        pg.ReloadTypes(); // citext and the domain may be new since this connection read the types
    }

    /// <summary>
    /// Several functions here answer less than SQL Server does. SERVERPROPERTY gives fixed strings
    /// (version 10.50.1600.1, name SQLSTANDIN) whatever the host, where SQL Server reports the
    /// running instance. DATABASEPROPERTYEX knows only Status and gives NULL for every other
    /// property. OBJECT_ID ignores its type argument, which SQL Server uses to give NULL for an
    /// object of another type. SCOPE_IDENTITY gives the session's last sequence value from any
    /// scope, triggers included. ISNUMERIC gives 0 for currency signs and commas, which SQL Server
    /// counts as numeric.
    /// </summary>
    const string Functions = """

CREATE EXTENSION IF NOT EXISTS citext SCHEMA public;
CREATE SCHEMA IF NOT EXISTS tsql;
CREATE TABLE IF NOT EXISTS tsql.procs (db text, name text, body text, PRIMARY KEY (db, name));
CREATE TABLE IF NOT EXISTS tsql.names (lower text PRIMARY KEY, name text);
-- T-SQL compares bit columns with 1 and 0.
UPDATE pg_cast SET castcontext = 'i' WHERE castsource = 'integer'::regtype AND casttarget = 'boolean'::regtype;
DO $$ BEGIN CREATE DOMAIN tsql.tinyint AS smallint CHECK (VALUE BETWEEN 0 AND 255); EXCEPTION WHEN duplicate_object THEN NULL; END $$;
DO $$ BEGIN CREATE OPERATOR tsql.+ (LEFTARG = text, RIGHTARG = text, FUNCTION = textcat); EXCEPTION WHEN duplicate_function THEN NULL; END $$;
-- T-SQL compares text with a number as the number, and '' with a value of another type as that
-- type's empty value (0, 1900-01-01): tsql.blank gives it for the type of the other side.
DO $$ DECLARE t text; n text; op text; nm text; f text; BEGIN
 FOREACH t IN ARRAY ARRAY['citext', 'text'] LOOP FOREACH n IN ARRAY ARRAY['smallint', 'integer', 'bigint', 'numeric'] LOOP
 FOREACH op IN ARRAY ARRAY['=', '<>', '<', '>', '<=', '>='] LOOP
  nm := CASE op WHEN '=' THEN 'eq' WHEN '<>' THEN 'ne' WHEN '<' THEN 'lt' WHEN '>' THEN 'gt' WHEN '<=' THEN 'le' ELSE 'ge' END;
  f := format('tsql.cmp_%s_%s_%s', nm, t, n);
  EXECUTE format('CREATE OR REPLACE FUNCTION %s(%s, %s) RETURNS boolean LANGUAGE sql IMMUTABLE AS ''SELECT $1::%s %s $2''', f, t, n, n, op);
  BEGIN EXECUTE format('CREATE OPERATOR tsql.%s (LEFTARG = %s, RIGHTARG = %s, FUNCTION = %s)', op, t, n, f); EXCEPTION WHEN duplicate_function THEN NULL; END;
  f := format('tsql.cmp_%s_%s_%s', nm, n, t);
  EXECUTE format('CREATE OR REPLACE FUNCTION %s(%s, %s) RETURNS boolean LANGUAGE sql IMMUTABLE AS ''SELECT $1 %s $2::%s''', f, n, t, op, n);
  BEGIN EXECUTE format('CREATE OPERATOR tsql.%s (LEFTARG = %s, RIGHTARG = %s, FUNCTION = %s)', op, n, t, f); EXCEPTION WHEN duplicate_function THEN NULL; END;
 END LOOP; END LOOP; END LOOP; END $$;
CREATE OR REPLACE FUNCTION tsql.blank(anyelement) RETURNS anyelement LANGUAGE plpgsql IMMUTABLE AS
 $f$DECLARE r ALIAS FOR $0; BEGIN
 r := CASE WHEN pg_typeof($1) IN ('timestamp'::regtype, 'timestamptz'::regtype, 'date'::regtype) THEN '1900-01-01'
 WHEN pg_typeof($1) IN ('smallint'::regtype, 'integer'::regtype, 'bigint'::regtype, 'numeric'::regtype, 'real'::regtype,
  'double precision'::regtype, 'boolean'::regtype, 'tsql.tinyint'::regtype) THEN '0' ELSE '' END;
 RETURN r; END$f$;
-- SERVERPROPERTY: the stand-in's name, and the edition and version it answers as (@@VERSION's).
CREATE OR REPLACE FUNCTION tsql.serverproperty(text) RETURNS text LANGUAGE sql IMMUTABLE AS $f$SELECT CASE lower($1)
 WHEN 'edition' THEN 'Standard Edition (64-bit)' WHEN 'engineedition' THEN '2' WHEN 'productversion' THEN '10.50.1600.1'
 WHEN 'productlevel' THEN 'RTM' WHEN 'servername' THEN 'SQLSTANDIN' WHEN 'machinename' THEN 'SQLSTANDIN' END$f$;
-- T-SQL's LIKE takes a number as its text.
CREATE OR REPLACE FUNCTION tsql.numlike(bigint, text) RETURNS boolean LANGUAGE sql IMMUTABLE AS 'SELECT $1::text LIKE $2';
DO $$ BEGIN CREATE OPERATOR tsql.~~ (LEFTARG = bigint, RIGHTARG = text, FUNCTION = tsql.numlike); EXCEPTION WHEN duplicate_function THEN NULL; END $$;
CREATE OR REPLACE FUNCTION tsql.getdate() RETURNS timestamp LANGUAGE sql STABLE AS 'SELECT localtimestamp(3)';
CREATE OR REPLACE FUNCTION tsql.sysdatetime() RETURNS timestamp LANGUAGE sql STABLE AS 'SELECT localtimestamp';
CREATE OR REPLACE FUNCTION tsql.sysdatetimeoffset() RETURNS timestamptz LANGUAGE sql STABLE AS 'SELECT now()';
CREATE OR REPLACE FUNCTION tsql.getutcdate() RETURNS timestamp LANGUAGE sql STABLE AS 'SELECT (now() AT TIME ZONE ''utc'')::timestamp(3)';
CREATE OR REPLACE FUNCTION tsql.sysutcdatetime() RETURNS timestamp LANGUAGE sql STABLE AS 'SELECT now() AT TIME ZONE ''utc''';
CREATE OR REPLACE FUNCTION tsql.len(text) RETURNS integer LANGUAGE sql IMMUTABLE AS 'SELECT length(rtrim($1))';
CREATE OR REPLACE FUNCTION tsql.space(integer) RETURNS text LANGUAGE sql IMMUTABLE AS 'SELECT repeat('' '', $1)';
CREATE OR REPLACE FUNCTION tsql.square(double precision) RETURNS double precision LANGUAGE sql IMMUTABLE AS 'SELECT $1 * $1';
CREATE OR REPLACE FUNCTION tsql.charindex(text, text, integer DEFAULT 1) RETURNS integer LANGUAGE sql IMMUTABLE AS
 'SELECT CASE WHEN strpos(lower(substr($2, greatest($3, 1))), lower($1)) = 0 THEN 0 ELSE strpos(lower(substr($2, greatest($3, 1))), lower($1)) + greatest($3, 1) - 1 END';
CREATE OR REPLACE FUNCTION tsql.isnumeric(text) RETURNS integer LANGUAGE sql IMMUTABLE AS
 $f$SELECT CASE WHEN $1 ~ '^\s*[-+]?([0-9]+\.?[0-9]*|\.[0-9]+)([eE][-+]?[0-9]+)?\s*$' THEN 1 ELSE 0 END$f$;
CREATE OR REPLACE FUNCTION tsql.patindex(text, text) RETURNS integer LANGUAGE sql IMMUTABLE AS
 $f$SELECT CASE WHEN left($1, 1) <> '%' THEN CASE WHEN $2 ILIKE $1 THEN 1 ELSE 0 END
 ELSE coalesce((SELECT min(i) FROM generate_series(1, length($2)) i WHERE substr($2, i) ILIKE substr($1, 2)), 0) END$f$;
CREATE OR REPLACE FUNCTION tsql.replace(text, text, text) RETURNS text LANGUAGE sql IMMUTABLE AS
 $f$SELECT CASE WHEN $2 = '' THEN $1 ELSE regexp_replace($1, regexp_replace($2, '([^a-zA-Z0-9_ ])', '\\\1', 'g'), replace($3, '\', '\\'), 'gi') END$f$;
CREATE OR REPLACE FUNCTION tsql.isdate(text) RETURNS integer LANGUAGE plpgsql IMMUTABLE AS
 $f$BEGIN PERFORM $1::timestamp; RETURN 1; EXCEPTION WHEN others THEN RETURN 0; END$f$;
CREATE OR REPLACE FUNCTION tsql.unit(text) RETURNS text LANGUAGE sql IMMUTABLE AS $f$SELECT CASE lower($1)
 WHEN 'yy' THEN 'year' WHEN 'yyyy' THEN 'year' WHEN 'qq' THEN 'quarter' WHEN 'q' THEN 'quarter' WHEN 'mm' THEN 'month' WHEN 'm' THEN 'month'
 WHEN 'dy' THEN 'dayofyear' WHEN 'y' THEN 'dayofyear' WHEN 'dd' THEN 'day' WHEN 'd' THEN 'day' WHEN 'wk' THEN 'week' WHEN 'ww' THEN 'week'
 WHEN 'dw' THEN 'weekday' WHEN 'w' THEN 'weekday' WHEN 'hh' THEN 'hour' WHEN 'mi' THEN 'minute' WHEN 'n' THEN 'minute'
 WHEN 'ss' THEN 'second' WHEN 's' THEN 'second' WHEN 'ms' THEN 'millisecond' ELSE lower($1) END$f$;
CREATE OR REPLACE FUNCTION tsql.dateadd(text, double precision, timestamp) RETURNS timestamp LANGUAGE sql IMMUTABLE AS $f$SELECT $3 + CASE tsql.unit($1)
 WHEN 'year' THEN interval '1 year' * trunc($2) WHEN 'quarter' THEN interval '3 months' * trunc($2) WHEN 'month' THEN interval '1 month' * trunc($2)
 WHEN 'week' THEN interval '7 days' * trunc($2) WHEN 'hour' THEN interval '1 hour' * trunc($2) WHEN 'minute' THEN interval '1 minute' * trunc($2)
 WHEN 'second' THEN interval '1 second' * trunc($2) WHEN 'millisecond' THEN interval '1 millisecond' * trunc($2) ELSE interval '1 day' * trunc($2) END$f$;
CREATE OR REPLACE FUNCTION tsql.datepart(text, timestamp) RETURNS integer LANGUAGE sql IMMUTABLE AS $f$SELECT CASE tsql.unit($1)
 WHEN 'weekday' THEN extract(dow FROM $2)::integer + 1 WHEN 'dayofyear' THEN extract(doy FROM $2)::integer
 WHEN 'week' THEN ((extract(doy FROM $2)::integer + extract(dow FROM date_trunc('year', $2))::integer - 1) / 7) + 1
 WHEN 'millisecond' THEN (extract(milliseconds FROM $2)::integer % 1000) ELSE floor(date_part(tsql.unit($1), $2))::integer END$f$;
CREATE OR REPLACE FUNCTION tsql.datename(text, timestamp) RETURNS text LANGUAGE sql IMMUTABLE AS $f$SELECT CASE tsql.unit($1)
 WHEN 'month' THEN to_char($2, 'FMMonth') WHEN 'weekday' THEN to_char($2, 'FMDay') ELSE tsql.datepart($1, $2)::text END$f$;
CREATE OR REPLACE FUNCTION tsql.datediff(text, timestamp, timestamp) RETURNS integer LANGUAGE sql IMMUTABLE AS $f$SELECT (CASE tsql.unit($1)
 WHEN 'year' THEN extract(year FROM $3) - extract(year FROM $2)
 WHEN 'quarter' THEN (extract(year FROM $3) * 4 + extract(quarter FROM $3)) - (extract(year FROM $2) * 4 + extract(quarter FROM $2))
 WHEN 'month' THEN (extract(year FROM $3) * 12 + extract(month FROM $3)) - (extract(year FROM $2) * 12 + extract(month FROM $2))
 WHEN 'week' THEN floor(($3::date - date '1899-12-31') / 7.0) - floor(($2::date - date '1899-12-31') / 7.0)
 WHEN 'hour' THEN extract(epoch FROM date_trunc('hour', $3) - date_trunc('hour', $2)) / 3600
 WHEN 'minute' THEN extract(epoch FROM date_trunc('minute', $3) - date_trunc('minute', $2)) / 60
 WHEN 'second' THEN extract(epoch FROM date_trunc('second', $3) - date_trunc('second', $2))
 WHEN 'millisecond' THEN extract(epoch FROM date_trunc('milliseconds', $3) - date_trunc('milliseconds', $2)) * 1000
 ELSE $3::date - $2::date END)::integer$f$;
CREATE OR REPLACE FUNCTION tsql.day(timestamp) RETURNS integer LANGUAGE sql IMMUTABLE AS 'SELECT extract(day FROM $1)::integer';
CREATE OR REPLACE FUNCTION tsql.month(timestamp) RETURNS integer LANGUAGE sql IMMUTABLE AS 'SELECT extract(month FROM $1)::integer';
CREATE OR REPLACE FUNCTION tsql.year(timestamp) RETURNS integer LANGUAGE sql IMMUTABLE AS 'SELECT extract(year FROM $1)::integer';
CREATE OR REPLACE FUNCTION tsql.eomonth(timestamp) RETURNS date LANGUAGE sql IMMUTABLE AS $f$SELECT (date_trunc('month', $1) + interval '1 month - 1 day')::date$f$;
CREATE OR REPLACE FUNCTION tsql.databasepropertyex(text, text) RETURNS text LANGUAGE sql STABLE AS $f$SELECT CASE WHEN lower($2) = 'status' AND EXISTS (SELECT 1 FROM pg_namespace WHERE nspname = lower($1)) THEN 'ONLINE' END$f$;
CREATE OR REPLACE FUNCTION tsql.scope_identity() RETURNS numeric LANGUAGE plpgsql AS
 $f$BEGIN RETURN lastval(); EXCEPTION WHEN others THEN RETURN NULL; END$f$;
CREATE OR REPLACE FUNCTION tsql.pgname(text) RETURNS text LANGUAGE sql IMMUTABLE AS
 $f$SELECT lower(replace(replace(replace(replace($1, '[', ''), ']', ''), 'dbo.', ''), '..', '.'))$f$;
CREATE OR REPLACE FUNCTION tsql.object_id(text, text DEFAULT NULL) RETURNS integer LANGUAGE sql STABLE AS
 $f$SELECT coalesce(to_regclass(tsql.pgname($1))::oid::integer, (SELECT -abs(hashtext(db || '.' || name)) FROM tsql.procs WHERE name = tsql.pgname($1) AND db = current_schema()))$f$;
CREATE OR REPLACE FUNCTION tsql.ident_current(text) RETURNS numeric LANGUAGE plpgsql AS $f$DECLARE c text; v numeric; BEGIN
 SELECT attname INTO c FROM pg_attribute WHERE attrelid = tsql.pgname($1)::regclass AND attidentity <> '';
 EXECUTE format('SELECT last_value FROM %s', pg_get_serial_sequence(tsql.pgname($1), c)) INTO v; RETURN v; END$f$;
-- The catalog views and functions that schema scripts ask before they create an object.
CREATE SCHEMA IF NOT EXISTS sys;
CREATE OR REPLACE FUNCTION tsql.schema_id(text DEFAULT NULL) RETURNS integer LANGUAGE sql STABLE AS
 $f$SELECT oid::integer FROM pg_namespace WHERE nspname = CASE WHEN $1 IS NULL OR lower($1) = 'dbo' THEN current_schema() ELSE lower($1) END$f$;
-- A view that is one table under another name (all its columns, in order) stands for that table:
-- it is listed as a table, and DELETE/UPDATE TOP on it works on the table's rows.
CREATE OR REPLACE FUNCTION tsql.alias_of(oid) RETURNS oid LANGUAGE sql STABLE AS
 $f$SELECT min(d.refobjid) FROM pg_rewrite r JOIN pg_depend d ON d.classid = 'pg_rewrite'::regclass AND d.objid = r.oid
 AND d.refclassid = 'pg_class'::regclass AND d.refobjid <> r.ev_class
 WHERE r.ev_class = $1 AND (SELECT relkind FROM pg_class WHERE oid = $1) = 'v'
 HAVING count(DISTINCT d.refobjid) = 1 AND (SELECT relkind FROM pg_class WHERE oid = min(d.refobjid)) IN ('r', 'p')
 AND (SELECT array_agg(attname ORDER BY attnum) FROM pg_attribute WHERE attrelid = $1 AND attnum > 0)
 = (SELECT array_agg(attname ORDER BY attnum) FROM pg_attribute WHERE attrelid = min(d.refobjid) AND attnum > 0 AND NOT attisdropped)$f$;
CREATE OR REPLACE VIEW sys.objects AS
 SELECT c.oid::integer AS object_id, coalesce(nm.name, c.relname)::citext AS name, (CASE WHEN c.relkind = 'v' AND tsql.alias_of(c.oid) IS NULL THEN 'V' ELSE 'U' END)::citext AS type,
  (CASE WHEN c.relnamespace = tsql.schema_id() THEN 'dbo' ELSE n.nspname END)::citext AS schema_name, c.relnamespace::integer AS schema_id
 FROM pg_class c JOIN pg_namespace n ON n.oid = c.relnamespace LEFT JOIN tsql.names nm ON nm.lower = c.relname WHERE c.relkind IN ('r', 'v', 'p')
 UNION ALL SELECT -abs(hashtext(db || '.' || name)), name::citext, 'P'::citext, 'dbo'::citext, (SELECT oid::integer FROM pg_namespace WHERE nspname = db) FROM tsql.procs;
CREATE OR REPLACE VIEW sys.tables AS SELECT object_id, name, schema_id FROM sys.objects WHERE type = 'U';
CREATE OR REPLACE VIEW sys.views AS SELECT object_id, name, schema_id FROM sys.objects WHERE type = 'V';
CREATE OR REPLACE VIEW sys.procedures AS SELECT object_id, name, schema_id FROM sys.objects WHERE type = 'P';
CREATE OR REPLACE VIEW sys.schemas AS SELECT oid::integer AS schema_id, (CASE WHEN oid = tsql.schema_id() THEN 'dbo' ELSE nspname END)::citext AS name FROM pg_namespace;
-- INFORMATION_SCHEMA.COLUMNS of one database: its own schema is dbo, as in sys.schemas.
CREATE OR REPLACE FUNCTION tsql.columns(text) RETURNS TABLE (table_catalog citext, table_schema citext, table_name citext, column_name citext,
 ordinal_position integer, is_nullable citext, data_type citext) LANGUAGE sql STABLE AS
 $f$SELECT $1::citext, (CASE WHEN c.table_schema = $1 THEN 'dbo' ELSE c.table_schema END)::citext, c.table_name::citext, c.column_name::citext,
 c.ordinal_position::integer, c.is_nullable::citext, c.data_type::citext FROM information_schema.columns c
 WHERE c.table_schema NOT IN ('pg_catalog', 'information_schema') ORDER BY c.table_schema, c.table_name, c.ordinal_position$f$;
-- INFORMATION_SCHEMA.SCHEMATA of one database: its own schema (dbo) and the schemas made in it (a
-- database's schema is marked 'database' by its comment, a schema made in it with its name). Schemas
-- that an earlier stand-in made unmarked are 039's trim schemas, which IVISDM holds.
DO $$ DECLARE s text; BEGIN FOR s IN SELECT nspname FROM pg_namespace WHERE obj_description(oid, 'pg_namespace') IS NULL
 AND nspname NOT IN ('tsql', 'sys', 'information_schema') AND nspname NOT LIKE 'pg\_%' LOOP EXECUTE format('COMMENT ON SCHEMA %I IS %L', s, 'ivisdm'); END LOOP; END $$;
CREATE OR REPLACE FUNCTION tsql.schemata(text) RETURNS TABLE (catalog_name citext, schema_name citext, schema_owner citext) LANGUAGE sql STABLE AS
 $f$SELECT $1::citext, (CASE WHEN nspname = $1 THEN 'dbo' ELSE nspname END)::citext, 'dbo'::citext FROM pg_namespace
 WHERE nspname = $1 OR obj_description(oid, 'pg_namespace') = $1$f$;
-- Index upkeep (030's RebuildIndexes): the indexes and their tables by number; PostgreSQL keeps no
-- fragmentation figure of SQL Server's kind (VACUUM tends its indexes), so none reads as fragmented.
CREATE OR REPLACE FUNCTION tsql.db_id(text DEFAULT NULL) RETURNS integer LANGUAGE sql STABLE AS
 $f$SELECT oid::integer FROM pg_namespace WHERE nspname = coalesce(lower($1), current_schema())$f$;
CREATE OR REPLACE FUNCTION tsql.object_name(integer) RETURNS citext LANGUAGE sql STABLE AS
 $f$SELECT coalesce(nm.name, c.relname)::citext FROM pg_class c LEFT JOIN tsql.names nm ON nm.lower = c.relname WHERE c.oid = $1::oid$f$;
CREATE OR REPLACE VIEW tsql.sysindexes AS SELECT i.indrelid::integer AS id, (row_number() OVER (PARTITION BY i.indrelid ORDER BY i.indexrelid))::integer AS indid,
 c.relname::citext AS name FROM pg_index i JOIN pg_class c ON c.oid = i.indexrelid WHERE c.relnamespace = tsql.schema_id();
CREATE OR REPLACE FUNCTION sys.dm_db_index_physical_stats(integer, integer, integer, integer, text)
 RETURNS TABLE (object_id integer, index_id integer, avg_fragmentation_in_percent double precision) LANGUAGE sql STABLE AS
 $f$SELECT i.id, i.indid, 0::double precision FROM tsql.sysindexes i WHERE $1 IS NULL OR $1 = tsql.schema_id()$f$;
-- sys.master_files (039's trim check): each database's data file, its schema's tables in the
-- PostgreSQL database's folder, and its log, PostgreSQL's WAL folder; their size in 8 KB pages.
CREATE OR REPLACE FUNCTION tsql.db_name(integer) RETURNS citext LANGUAGE sql STABLE AS $f$SELECT nspname::citext FROM pg_namespace WHERE oid = $1::oid$f$;
CREATE OR REPLACE VIEW sys.master_files AS
 SELECT n.oid::integer AS database_id, f.file_id, f.type, f.type_desc::citext, (n.nspname || f.suffix)::citext AS name, f.physical_name::citext,
  ceil(f.bytes / 8192.0)::integer AS size
 FROM pg_namespace n CROSS JOIN LATERAL (VALUES
  (1, 0, 'ROWS', '', current_setting('data_directory') || '/base/' || (SELECT oid FROM pg_database WHERE datname = current_database()),
   (SELECT coalesce(sum(pg_total_relation_size(c.oid)), 0) FROM pg_class c WHERE c.relnamespace = n.oid AND c.relkind = 'r')),
  (2, 1, 'LOG', '_log', current_setting('data_directory') || '/pg_wal', (SELECT sum(size) FROM pg_ls_waldir()))) f(file_id, type, type_desc, suffix, physical_name, bytes)
 WHERE obj_description(n.oid, 'pg_namespace') = 'database';
-- The logins the stand-in has taken (it takes every login, and notes each at its login): master's
-- syslogins, and in each database a user of that name, a member of the fixed roles whose rights
-- every login has here (sys.database_principals and _role_members, sysusers and sysmembers).
CREATE TABLE IF NOT EXISTS tsql.logins (name citext PRIMARY KEY);
CREATE OR REPLACE VIEW master.syslogins AS SELECT name, name AS loginname FROM tsql.logins;
CREATE OR REPLACE VIEW sys.database_principals AS
 SELECT r.principal_id, r.name::citext, 'R'::citext AS type, 'DATABASE_ROLE'::citext AS type_desc
 FROM (VALUES (0, 'public'), (16384, 'db_owner'), (16387, 'db_ddladmin'), (16390, 'db_datareader'), (16391, 'db_datawriter')) r(principal_id, name)
 UNION ALL SELECT 1, 'dbo', 'S', 'SQL_USER'
 UNION ALL SELECT (4 + row_number() OVER (ORDER BY name))::integer, name, 'S', 'SQL_USER' FROM tsql.logins;
CREATE OR REPLACE VIEW sys.database_role_members AS SELECT r.principal_id AS role_principal_id, u.principal_id AS member_principal_id
 FROM sys.database_principals r JOIN sys.database_principals u ON u.type = 'S' WHERE r.type = 'R' AND r.principal_id > 0;
CREATE OR REPLACE VIEW tsql.sysusers AS SELECT principal_id::smallint AS uid, name, (type = 'R')::integer AS issqlrole FROM sys.database_principals;
CREATE OR REPLACE VIEW tsql.sysmembers AS SELECT member_principal_id::smallint AS memberuid, role_principal_id::smallint AS groupuid FROM sys.database_role_members;
-- SUM keeps the type of what it adds, as in T-SQL.
CREATE OR REPLACE FUNCTION tsql.sum_add(integer, smallint) RETURNS integer LANGUAGE sql IMMUTABLE AS 'SELECT CASE WHEN $2 IS NULL THEN $1 ELSE coalesce($1, 0) + $2 END';
CREATE OR REPLACE FUNCTION tsql.sum_add(integer, integer) RETURNS integer LANGUAGE sql IMMUTABLE AS 'SELECT CASE WHEN $2 IS NULL THEN $1 ELSE coalesce($1, 0) + $2 END';
CREATE OR REPLACE FUNCTION tsql.sum_add(bigint, bigint) RETURNS bigint LANGUAGE sql IMMUTABLE AS 'SELECT CASE WHEN $2 IS NULL THEN $1 ELSE coalesce($1, 0) + $2 END';
CREATE OR REPLACE FUNCTION tsql.sum_add(numeric, numeric) RETURNS numeric LANGUAGE sql IMMUTABLE AS 'SELECT CASE WHEN $2 IS NULL THEN $1 ELSE coalesce($1, 0) + $2 END';
CREATE OR REPLACE FUNCTION tsql.sum_add(double precision, double precision) RETURNS double precision LANGUAGE sql IMMUTABLE AS 'SELECT CASE WHEN $2 IS NULL THEN $1 ELSE coalesce($1, 0) + $2 END';
DO $$ BEGIN
 CREATE AGGREGATE tsql.sum(smallint) (SFUNC = tsql.sum_add, STYPE = integer);
 CREATE AGGREGATE tsql.sum(integer) (SFUNC = tsql.sum_add, STYPE = integer);
 CREATE AGGREGATE tsql.sum(bigint) (SFUNC = tsql.sum_add, STYPE = bigint);
 CREATE AGGREGATE tsql.sum(numeric) (SFUNC = tsql.sum_add, STYPE = numeric);
 CREATE AGGREGATE tsql.sum(double precision) (SFUNC = tsql.sum_add, STYPE = double precision);
EXCEPTION WHEN duplicate_function THEN NULL; END $$;
""";
}
