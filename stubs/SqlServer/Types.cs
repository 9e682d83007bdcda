// SQL Server stand-in (stands in for Microsoft SQL Server, which can't be had here): TDS data types.
// Decodes the typed parameter values SqlClient sends, and encodes PostgreSQL result columns as the
// SQL Server types SqlClient reads (COLMETADATA and ROW tokens).
using System.Text;
using NpgsqlTypes;

namespace SqlServerStandIn;

/// <summary>A T-SQL value: what it holds and the PostgreSQL type it binds as.</summary>
record SqlValue(object Value, NpgsqlDbType Type, bool Output = false);

static class TdsTypes
{
    static readonly DateTime Epoch1900 = new(1900, 1, 1);

    /// <summary>Reads TYPE_INFO and then the value of one RPC parameter.</summary>
    public static SqlValue ReadParam(BinaryReader r)
    {
        byte t = r.ReadByte();
        switch (t)
        {
            case 0x1F: return new SqlValue(DBNull.Value, NpgsqlDbType.Unknown);
            case 0x30: return new SqlValue((short)r.ReadByte(), NpgsqlDbType.Smallint);
            case 0x32: return new SqlValue(r.ReadByte() != 0, NpgsqlDbType.Boolean);
            case 0x34: return new SqlValue(r.ReadInt16(), NpgsqlDbType.Smallint);
            case 0x38: return new SqlValue(r.ReadInt32(), NpgsqlDbType.Integer);
            case 0x7F: return new SqlValue(r.ReadInt64(), NpgsqlDbType.Bigint);
            case 0x3B: return new SqlValue(r.ReadSingle(), NpgsqlDbType.Real);
            case 0x3E: return new SqlValue(r.ReadDouble(), NpgsqlDbType.Double);
            case 0x3C: return new SqlValue(Money(r, 8), NpgsqlDbType.Numeric);
            case 0x7A: return new SqlValue(Money(r, 4), NpgsqlDbType.Numeric);
            case 0x3D: return new SqlValue(DateTime8(r), NpgsqlDbType.Timestamp);
            case 0x3A: return new SqlValue(Epoch1900.AddDays(r.ReadUInt16()).AddMinutes(r.ReadUInt16()), NpgsqlDbType.Timestamp);
            case 0x26: case 0x68: case 0x6D: case 0x6E: case 0x6F: case 0x24:
            {
                int max = r.ReadByte(); // the type's size: a null value (length 0) still has it
                int len = r.ReadByte();
                var nt = t switch
                {
                    0x26 => max == 8 ? NpgsqlDbType.Bigint : max == 4 ? NpgsqlDbType.Integer : NpgsqlDbType.Smallint,
                    0x68 => NpgsqlDbType.Boolean,
                    0x6D => max == 4 ? NpgsqlDbType.Real : NpgsqlDbType.Double,
                    0x6E => NpgsqlDbType.Numeric,
                    0x6F => NpgsqlDbType.Timestamp,
                    _ => NpgsqlDbType.Uuid
                };
                if (len == 0) return new SqlValue(DBNull.Value, nt);
                object v = t switch
                {
                    0x26 => len == 1 ? (short)r.ReadByte() : len == 2 ? r.ReadInt16() : len == 4 ? r.ReadInt32() : r.ReadInt64(),
                    0x68 => r.ReadByte() != 0,
                    0x6D => len == 4 ? (double)r.ReadSingle() : r.ReadDouble(),
                    0x6E => Money(r, len),
                    0x6F => len == 4 ? Epoch1900.AddDays(r.ReadUInt16()).AddMinutes(r.ReadUInt16()) : DateTime8(r),
                    _ => new Guid(r.ReadBytes(16))
                };
                if (nt == NpgsqlDbType.Real) nt = NpgsqlDbType.Double;
                return new SqlValue(v, nt);
            }
            case 0x6A: case 0x6C:
            {
                r.ReadByte(); r.ReadByte(); byte scale = r.ReadByte();
                int len = r.ReadByte();
                if (len == 0) return new SqlValue(DBNull.Value, NpgsqlDbType.Numeric);
                bool pos = r.ReadByte() == 1;
                var mag = r.ReadBytes(len - 1);
                var big = new System.Numerics.BigInteger(mag, isUnsigned: true);
                var d = (decimal)big / (decimal)Math.Pow(10, scale);
                d = decimal.Round(d, scale);
                return new SqlValue(pos ? d : -d, NpgsqlDbType.Numeric);
            }
            case 0x28:
            {
                int len = r.ReadByte();
                return len == 0 ? new SqlValue(DBNull.Value, NpgsqlDbType.Date) : new SqlValue(Date3(r), NpgsqlDbType.Date);
            }
            case 0x29: case 0x2A: case 0x2B:
            {
                byte scale = r.ReadByte();
                int len = r.ReadByte();
                var nt = t == 0x29 ? NpgsqlDbType.Time : t == 0x2A ? NpgsqlDbType.Timestamp : NpgsqlDbType.TimestampTz;
                if (len == 0) return new SqlValue(DBNull.Value, nt);
                var time = Time(r, scale);
                if (t == 0x29) return new SqlValue(time, nt);
                var dt = Date3(r).Add(time);
                if (t == 0x2A) return new SqlValue(dt, nt);
                short offset = r.ReadInt16();
                // The offset is used only to get back to UTC, so the value bound is a plain UTC
                // DateTime and the sent offset is dropped, unlike SQL Server, which keeps the
                // offset in a datetimeoffset value.
                return new SqlValue(new DateTimeOffset(DateTime.SpecifyKind(dt, DateTimeKind.Utc)).ToOffset(TimeSpan.FromMinutes(offset)).UtcDateTime, nt);
            }
            case 0xA5: case 0xAD: case 0xA7: case 0xAF: case 0xE7: case 0xEF: case 0xF1:
            {
                bool isChar = t != 0xA5 && t != 0xAD && t != 0xF1;
                ushort max = 0xFFFF;
                if (t == 0xF1) { if (r.ReadByte() != 0) { BVar(r); BVar(r); UsVar(r); } }
                else max = r.ReadUInt16();
                if (isChar) r.ReadBytes(5);
                byte[] data;
                if (max == 0xFFFF) data = Plp(r);
                else { ushort len = r.ReadUInt16(); data = len == 0xFFFF ? null : r.ReadBytes(len); }
                if (!isChar && t != 0xF1) return new SqlValue(data == null ? DBNull.Value : data, NpgsqlDbType.Bytea);
                bool unicode = t == 0xE7 || t == 0xEF || t == 0xF1;
                // Non-Unicode values are always decoded as Latin1 and the collation bytes skipped
                // above are ignored, unlike SQL Server, which uses the code page of the sent
                // collation.
                object s = data == null ? DBNull.Value : unicode ? Encoding.Unicode.GetString(data) : Encoding.Latin1.GetString(data);
                return new SqlValue(s, NpgsqlDbType.Unknown);
            }
            case 0x23: case 0x63: case 0x22:
            {
                r.ReadInt32();
                if (t != 0x22) r.ReadBytes(5);
                // an RPC parameter's text, ntext or image value is its length and bytes, with no text pointer
                int len = r.ReadInt32();
                if (len == -1) return new SqlValue(DBNull.Value, t == 0x22 ? NpgsqlDbType.Bytea : NpgsqlDbType.Unknown);
                var data = r.ReadBytes(len);
                if (t == 0x22) return new SqlValue(data, NpgsqlDbType.Bytea);
                return new SqlValue(t == 0x63 ? Encoding.Unicode.GetString(data) : Encoding.Latin1.GetString(data), NpgsqlDbType.Unknown);
            }
            // Any other parameter type throws here, while SQL Server also accepts others such as
            // sql_variant and table-valued parameters.
            default: throw new NotSupportedException($"TDS parameter type 0x{t:X2} is not supported by the stand-in");
        }
    }

    static string BVar(BinaryReader r) => Encoding.Unicode.GetString(r.ReadBytes(r.ReadByte() * 2));
    static string UsVar(BinaryReader r) => Encoding.Unicode.GetString(r.ReadBytes(r.ReadUInt16() * 2));

    static byte[] Plp(BinaryReader r)
    {
        ulong total = r.ReadUInt64();
        if (total == ulong.MaxValue) return null;
        var ms = new MemoryStream();
        for (uint n; (n = r.ReadUInt32()) != 0;) ms.Write(r.ReadBytes((int)n));
        return ms.ToArray();
    }

    static decimal Money(BinaryReader r, int len)
    {
        long v = len == 4 ? r.ReadInt32() : ((long)r.ReadInt32() << 32) | r.ReadUInt32();
        return v / 10000m;
    }

    static DateTime DateTime8(BinaryReader r)
    {
        int days = r.ReadInt32(); uint ticks = r.ReadUInt32();
        return Epoch1900.AddDays(days).AddMilliseconds(Math.Round(ticks * 10 / 3.0));
    }

    static DateTime Date3(BinaryReader r)
    {
        var b = r.ReadBytes(3);
        return DateTime.MinValue.AddDays(b[0] | b[1] << 8 | b[2] << 16);
    }

    static TimeSpan Time(BinaryReader r, byte scale)
    {
        int len = scale <= 2 ? 3 : scale <= 4 ? 4 : 5;
        var b = r.ReadBytes(len);
        long v = 0;
        for (int i = len - 1; i >= 0; i--) v = v << 8 | b[i];
        for (int i = scale; i < 7; i++) v *= 10;
        return TimeSpan.FromTicks(v);
    }

    /// <summary>The SQL Server type a result column is sent as.</summary>
    public enum Kind { Int1, Int2, Int4, Int8, Bit, Float4, Float8, Decimal, Date, Time, DateTime2, DateTimeOffset, Guid, NVarChar, VarBinary }

    public class Column
    {
        public string Name; public Kind Kind; public bool Max; public byte Scale;
    }

    public static Kind KindOf(Type t, string pgType) => pgType switch
    {
        "tinyint" => Kind.Int1,
        _ => Type.GetTypeCode(t) switch
        {
            TypeCode.Byte => Kind.Int1,
            TypeCode.Int16 => Kind.Int2,
            TypeCode.Int32 => Kind.Int4,
            TypeCode.Int64 => Kind.Int8,
            TypeCode.Boolean => Kind.Bit,
            TypeCode.Single => Kind.Float4,
            TypeCode.Double => Kind.Float8,
            TypeCode.Decimal => Kind.Decimal,
            TypeCode.DateTime => pgType == "date" ? Kind.Date : pgType == "timestamp with time zone" ? Kind.DateTimeOffset : Kind.DateTime2,
            _ => t == typeof(Guid) ? Kind.Guid : t == typeof(byte[]) ? Kind.VarBinary
                : t == typeof(TimeSpan) ? Kind.Time : t == typeof(DateOnly) ? Kind.Date : t == typeof(TimeOnly) ? Kind.Time
                : t == typeof(DateTimeOffset) ? Kind.DateTimeOffset : Kind.NVarChar
        }
    };

    /// <summary>Turns what Npgsql read into the value the column kind sends.</summary>
    public static object Normalize(object v, Kind k)
    {
        if (v == null || v is DBNull) return null;
        switch (k)
        {
            case Kind.Date: return v is DateOnly d ? d.ToDateTime(TimeOnly.MinValue) : (DateTime)v;
            case Kind.Time: return v is TimeOnly t ? t.ToTimeSpan() : (TimeSpan)v;
            case Kind.DateTime2: return v is DateTimeOffset o ? o.LocalDateTime : v is DateTime dt && dt.Kind == DateTimeKind.Utc ? dt.ToLocalTime() : v;
            // timestamptz: sent as datetimeoffset, in the server's offset (SQL Server keeps the one stored)
            case Kind.DateTimeOffset: return v is DateTimeOffset ? v : new DateTimeOffset(DateTime.SpecifyKind((DateTime)v, DateTimeKind.Utc)).ToLocalTime();
            case Kind.NVarChar: return v is string ? v : v is bool b ? (b ? "1" : "0") : Convert.ToString(v, System.Globalization.CultureInfo.InvariantCulture);
            case Kind.Int1: return Convert.ToByte(v);
            default: return v;
        }
    }

    public static void WriteColMetadata(TokenWriter w, IList<Column> cols)
    {
        w.Byte(0x81); w.UShort(cols.Count);
        foreach (var c in cols)
        {
            // Every column is sent as nullable and updatable with user type 0, whatever the source
            // column is, unlike SQL Server, which reports each column's real nullability.
            w.Int(0); w.UShort(0x0001 | 0x0008); // nullable, read/write
            WriteTypeInfo(w, c);
            w.BVarChar(c.Name);
        }
    }

    public static void WriteTypeInfo(TokenWriter w, Column c)
    {
            switch (c.Kind)
            {
                case Kind.Int1: w.Byte(0x26); w.Byte(1); break;
                case Kind.Int2: w.Byte(0x26); w.Byte(2); break;
                case Kind.Int4: w.Byte(0x26); w.Byte(4); break;
                case Kind.Int8: w.Byte(0x26); w.Byte(8); break;
                case Kind.Bit: w.Byte(0x68); w.Byte(1); break;
                case Kind.Float4: w.Byte(0x6D); w.Byte(4); break;
                case Kind.Float8: w.Byte(0x6D); w.Byte(8); break;
                // Decimal columns always report precision 38 here, whereas SQL Server reports the
                // column's declared precision.
                case Kind.Decimal: w.Byte(0x6A); w.Byte(17); w.Byte(38); w.Byte(c.Scale); break;
                case Kind.Date: w.Byte(0x28); break;
                case Kind.Time: w.Byte(0x29); w.Byte(7); break;
                case Kind.DateTime2: w.Byte(0x2A); w.Byte(7); break;
                case Kind.DateTimeOffset: w.Byte(0x2B); w.Byte(7); break;
                case Kind.Guid: w.Byte(0x24); w.Byte(16); break;
                // Non-max strings and binaries always report a length of 8000 bytes, not the
                // declared column length that SQL Server sends.
                case Kind.NVarChar: w.Byte(0xE7); w.UShort(c.Max ? 0xFFFF : 8000); w.Bytes(TokenWriter.Collation); break;
                case Kind.VarBinary: w.Byte(0xA5); w.UShort(c.Max ? 0xFFFF : 8000); break;
            }
    }

    public static void WriteValue(TokenWriter w, Column c, object v)
    {
        if (v == null)
        {
            if (c.Kind == Kind.NVarChar || c.Kind == Kind.VarBinary) { if (c.Max) w.Long(-1); else w.UShort(0xFFFF); }
            else w.Byte(0);
            return;
        }
        switch (c.Kind)
        {
            case Kind.Int1: w.Byte(1); w.Byte((byte)v); break;
            case Kind.Int2: w.Byte(2); w.Bytes(BitConverter.GetBytes(Convert.ToInt16(v))); break;
            case Kind.Int4: w.Byte(4); w.Int(Convert.ToInt32(v)); break;
            case Kind.Int8: w.Byte(8); w.Long(Convert.ToInt64(v)); break;
            case Kind.Bit: w.Byte(1); w.Byte((bool)v ? (byte)1 : (byte)0); break;
            case Kind.Float4: w.Byte(4); w.Bytes(BitConverter.GetBytes((float)v)); break;
            case Kind.Float8: w.Byte(8); w.Bytes(BitConverter.GetBytes((double)v)); break;
            case Kind.Decimal:
            {
                var d = (decimal)v;
                var scaled = new System.Numerics.BigInteger(decimal.Round(d * (decimal)Math.Pow(10, c.Scale), 0));
                var mag = System.Numerics.BigInteger.Abs(scaled).ToByteArray(isUnsigned: true);
                var buf = new byte[16]; Array.Copy(mag, buf, Math.Min(16, mag.Length));
                w.Byte(17); w.Byte(d < 0 ? (byte)0 : (byte)1); w.Bytes(buf);
                break;
            }
            case Kind.Date: w.Byte(3); WriteDate(w, (DateTime)v); break;
            case Kind.Time: w.Byte(5); WriteTime(w, ((TimeSpan)v).Ticks); break;
            case Kind.DateTime2: { var dt = (DateTime)v; w.Byte(8); WriteTime(w, dt.TimeOfDay.Ticks); WriteDate(w, dt); break; }
            case Kind.DateTimeOffset:
            {
                var o = (DateTimeOffset)v; var utc = o.UtcDateTime;
                w.Byte(10); WriteTime(w, utc.TimeOfDay.Ticks); WriteDate(w, utc); w.Bytes(BitConverter.GetBytes((short)o.Offset.TotalMinutes));
                break;
            }
            case Kind.Guid: w.Byte(16); w.Bytes(((Guid)v).ToByteArray()); break;
            case Kind.NVarChar: WriteBytes(w, c, Encoding.Unicode.GetBytes((string)v)); break;
            case Kind.VarBinary: WriteBytes(w, c, (byte[])v); break;
        }
    }

    static void WriteBytes(TokenWriter w, Column c, byte[] b)
    {
        if (!c.Max) { w.UShort(b.Length); w.Bytes(b); return; }
        w.Long(b.Length);
        if (b.Length > 0) { w.Int(b.Length); w.Bytes(b); }
        w.Int(0);
    }

    static void WriteDate(TokenWriter w, DateTime d)
    {
        int days = (int)(d.Date - DateTime.MinValue).TotalDays;
        w.Byte((byte)days); w.Byte((byte)(days >> 8)); w.Byte((byte)(days >> 16));
    }

    static void WriteTime(TokenWriter w, long ticks)
    {
        for (int i = 0; i < 5; i++) { w.Byte((byte)ticks); ticks >>= 8; }
    }

    /// <summary>The TYPE_INFO and value of an output parameter sent back in RETURNVALUE.</summary>
    public static Column ColumnFor(object v) =>
        new() { Kind = v == null ? Kind.NVarChar : KindOf(v.GetType(), null), Max = true, Scale = v is decimal d ? d.Scale : (byte)0 };
}
