// Stand-in for SQL Server (not the product's code): column and parameter types. Maps SQL Server
// type names to the TDS wire types, encodes result values and decodes RPC parameter values. Values
// are kept in SQLite as: integers (int types, bit), reals (float, decimal, money), text (strings,
// dates as 'yyyy-MM-dd HH:mm:ss.fffffff', uniqueidentifier upper-case), blobs (binary).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text;

namespace SqlServerStandIn
{
    /// <summary>A SQL Server column type, as read from a declared type such as "nvarchar(50)".</summary>
    internal sealed class SqlType
    {
        public string Name;     // lower-case base name: int, bigint, nvarchar, decimal, ...
        public int Length;      // characters or bytes; -1 for max
        public byte Precision = 18, Scale;

        public static SqlType Int => new SqlType { Name = "int" };
        public static SqlType BigInt => new SqlType { Name = "bigint" };
        public static SqlType NVarChar => new SqlType { Name = "nvarchar", Length = 4000 };

        public static SqlType Parse(string declared)
        {
            if (string.IsNullOrWhiteSpace(declared)) return null;
            string s = declared.Trim().ToLowerInvariant().Replace("[", "").Replace("]", "").Replace(" identity", "");
            var t = new SqlType();
            int paren = s.IndexOf('(');
            string args = null;
            if (paren >= 0)
            {
                args = s.Substring(paren + 1).TrimEnd(')', ' ');
                s = s.Substring(0, paren).Trim();
            }
            if (s == "integer") s = "int";
            t.Name = s;
            if (args != null)
            {
                var parts = args.Split(',');
                if (parts[0].Trim() == "max") t.Length = -1;
                else if (int.TryParse(parts[0].Trim(), out int a))
                {
                    t.Length = a;
                    t.Precision = (byte)Math.Min(38, Math.Max(1, a));
                    if (parts.Length > 1 && int.TryParse(parts[1].Trim(), out int b)) t.Scale = (byte)b;
                }
            }
            else if (s == "decimal" || s == "numeric") { t.Precision = 18; t.Scale = 0; }
            if (IsString(s) || IsBinary(s))
            {
                if (s.Contains("text") || s == "image" || s == "xml") t.Length = -1;
                else if (args == null) t.Length = (s == "nvarchar" || s == "varchar" || s == "varbinary") ? 1 : 1;
                // A declared length above 8000, such as varchar(9000), becomes max here; SQL
                // Server rejects such a declaration with an error.
                if (t.Length > 8000) t.Length = -1;
            }
            return Known(s) ? t : null;
        }

        public static bool IsString(string n) => n == "nvarchar" || n == "varchar" || n == "nchar" || n == "char" ||
                                                n == "text" || n == "ntext" || n == "sysname" || n == "xml";
        public static bool IsBinary(string n) => n == "varbinary" || n == "binary" || n == "image" || n == "timestamp" || n == "rowversion";
        private static bool Known(string n) => IsString(n) || IsBinary(n) || n == "int" || n == "bigint" || n == "smallint" ||
            n == "tinyint" || n == "bit" || n == "decimal" || n == "numeric" || n == "money" || n == "smallmoney" ||
            n == "float" || n == "real" || n == "datetime" || n == "datetime2" || n == "smalldatetime" || n == "date" ||
            n == "time" || n == "datetimeoffset" || n == "uniqueidentifier";

        public bool IsStringType => IsString(Name);
        public bool IsIntegerType => Name == "int" || Name == "bigint" || Name == "smallint" || Name == "tinyint" || Name == "bit";

        /// <summary>Turns a SQLite value into the CLR value this type sends; throws when it can't.</summary>
        public object Convert(object v)
        {
            if (v == null || v is DBNull) return null;
            switch (Name)
            {
                case "int": return System.Convert.ToInt32(v, CultureInfo.InvariantCulture);
                case "bigint": return System.Convert.ToInt64(v, CultureInfo.InvariantCulture);
                case "smallint": return System.Convert.ToInt16(v, CultureInfo.InvariantCulture);
                case "tinyint": return System.Convert.ToByte(v, CultureInfo.InvariantCulture);
                case "bit":
                    if (v is string bs) return bs == "1" || bs.Equals("true", StringComparison.OrdinalIgnoreCase);
                    return System.Convert.ToDouble(v, CultureInfo.InvariantCulture) != 0;
                case "float": return System.Convert.ToDouble(v, CultureInfo.InvariantCulture);
                case "real": return System.Convert.ToSingle(v, CultureInfo.InvariantCulture);
                case "decimal": case "numeric": case "money": case "smallmoney":
                    return Math.Round(System.Convert.ToDecimal(v, CultureInfo.InvariantCulture), Name.Contains("money") ? 4 : Scale);
                case "datetime": case "datetime2": case "smalldatetime": case "date":
                    return Values.ToDateTime(v);
                case "time": return Values.ToDateTime(v).TimeOfDay;
                case "datetimeoffset": return new DateTimeOffset(Values.ToDateTime(v), TimeSpan.Zero);
                case "uniqueidentifier":
                    return v is byte[] gb && gb.Length == 16 ? new Guid(gb) : Guid.Parse(System.Convert.ToString(v, CultureInfo.InvariantCulture));
                default:
                    if (IsBinary(Name)) return v is byte[] b ? b : Encoding.UTF8.GetBytes(System.Convert.ToString(v, CultureInfo.InvariantCulture));
                    // Fixed-length text comes back padded to its length, as SQL Server stores it.
                    return (Name == "char" || Name == "nchar") && Length > 0 ? Values.ToText(v).PadRight(Length) : Values.ToText(v);
            }
        }

        /// <summary>TYPE_INFO of COLMETADATA.</summary>
        public void WriteTypeInfo(TdsWriter w)
        {
            switch (Name)
            {
                case "int": w.Byte(0x26); w.Byte(4); break;
                case "bigint": w.Byte(0x26); w.Byte(8); break;
                case "smallint": w.Byte(0x26); w.Byte(2); break;
                case "tinyint": w.Byte(0x26); w.Byte(1); break;
                case "bit": w.Byte(0x68); w.Byte(1); break;
                case "float": w.Byte(0x6D); w.Byte(8); break;
                case "real": w.Byte(0x6D); w.Byte(4); break;
                // smallmoney goes out as an 8-byte MONEYN here; SQL Server describes a smallmoney
                // column with length 4.
                case "money": case "smallmoney": w.Byte(0x6E); w.Byte(8); break;
                case "decimal": case "numeric": w.Byte(0x6A); w.Byte(17); w.Byte(Precision); w.Byte(Scale); break;
                // smalldatetime goes out as an 8-byte datetime here, so clients see datetime; SQL
                // Server sends it with length 4, so clients see smalldatetime.
                case "datetime": case "smalldatetime": w.Byte(0x6F); w.Byte(8); break;
                // datetime2, time and datetimeoffset always carry scale 7 here, whatever the
                // column declares; SQL Server sends the declared scale, such as 3 for
                // datetime2(3).
                case "datetime2": w.Byte(0x2A); w.Byte(7); break;
                case "date": w.Byte(0x28); break;
                case "time": w.Byte(0x29); w.Byte(7); break;
                case "datetimeoffset": w.Byte(0x2B); w.Byte(7); break;
                case "uniqueidentifier": w.Byte(0x24); w.Byte(16); break;
                default:
                    if (IsBinary(Name))
                    {
                        // Every binary type, image and timestamp included, is described as
                        // varbinary; SQL Server describes binary, image and timestamp columns with
                        // their own TDS types.
                        w.Byte(0xA5); w.UShort(Length < 0 ? 0xFFFF : Math.Max(1, Length));
                    }
                    else
                    {
                        // Every text type, varchar, char, text and xml included, is described as
                        // nvarchar and sent as UTF-16. SQL Server sends varchar and char as
                        // single-byte types in the collation's code page, and text, ntext and xml
                        // with their own TDS types.
                        w.Byte(0xE7); w.UShort(Length < 0 ? 0xFFFF : Math.Max(1, Length) * 2); w.Bytes(TdsWriter.Collation);
                    }
                    break;
            }
        }

        /// <summary>One value of a ROW token; v is what Convert returned.</summary>
        public void WriteValue(TdsWriter w, object v)
        {
            switch (Name)
            {
                case "int": if (v == null) w.Byte(0); else { w.Byte(4); w.Int((int)v); } return;
                case "bigint": if (v == null) w.Byte(0); else { w.Byte(8); w.Long((long)v); } return;
                case "smallint": if (v == null) w.Byte(0); else { w.Byte(2); w.UShort((short)v); } return;
                case "tinyint": if (v == null) w.Byte(0); else { w.Byte(1); w.Byte((byte)v); } return;
                case "bit": if (v == null) w.Byte(0); else { w.Byte(1); w.Byte((bool)v ? (byte)1 : (byte)0); } return;
                case "float": if (v == null) w.Byte(0); else { w.Byte(8); w.Bytes(BitConverter.GetBytes((double)v)); } return;
                case "real": if (v == null) w.Byte(0); else { w.Byte(4); w.Bytes(BitConverter.GetBytes((float)v)); } return;
                case "money": case "smallmoney":
                    if (v == null) { w.Byte(0); return; }
                    long money = (long)((decimal)v * 10000m);
                    w.Byte(8); w.Int((int)(money >> 32)); w.UInt((uint)money);
                    return;
                case "decimal": case "numeric":
                    if (v == null) { w.Byte(0); return; }
                    {
                        decimal d = (decimal)v;
                        decimal scaled = decimal.Truncate(Math.Abs(d) * Pow10(Scale));
                        int[] bits = decimal.GetBits(scaled);
                        w.Byte(17); w.Byte(d < 0 ? (byte)0 : (byte)1);
                        w.Int(bits[0]); w.Int(bits[1]); w.Int(bits[2]); w.Int(0);
                    }
                    return;
                case "datetime": case "smalldatetime":
                    if (v == null) { w.Byte(0); return; }
                    {
                        var dt = (DateTime)v;
                        var baseDate = new DateTime(1900, 1, 1);
                        int days = (int)(dt.Date - baseDate).TotalDays;
                        uint ticks = (uint)Math.Round(dt.TimeOfDay.Ticks / (TimeSpan.TicksPerMillisecond * 10 / 3.0));
                        w.Byte(8); w.Int(days); w.UInt(ticks);
                    }
                    return;
                case "datetime2":
                    if (v == null) { w.Byte(0); return; }
                    { var dt = (DateTime)v; w.Byte(8); Time5(w, dt.TimeOfDay.Ticks); Date3(w, dt); }
                    return;
                case "date":
                    if (v == null) { w.Byte(0); return; }
                    w.Byte(3); Date3(w, (DateTime)v);
                    return;
                case "time":
                    if (v == null) { w.Byte(0); return; }
                    w.Byte(5); Time5(w, ((TimeSpan)v).Ticks);
                    return;
                case "datetimeoffset":
                    if (v == null) { w.Byte(0); return; }
                    { var dto = (DateTimeOffset)v; w.Byte(10); Time5(w, dto.UtcDateTime.TimeOfDay.Ticks); Date3(w, dto.UtcDateTime); w.UShort((short)dto.Offset.TotalMinutes); }
                    return;
                case "uniqueidentifier":
                    if (v == null) { w.Byte(0); return; }
                    w.Byte(16); w.Bytes(((Guid)v).ToByteArray());
                    return;
            }
            byte[] bytes = v == null ? null : v is byte[] raw ? raw : Encoding.Unicode.GetBytes((string)v);
            if (Length >= 0)
            {
                if (bytes == null) { w.UShort(0xFFFF); return; }
                w.UShort(bytes.Length); w.Bytes(bytes);
                return;
            }
            // PLP (max types): total length, chunks, terminator.
            if (bytes == null) { w.Long(-1); return; }
            w.Long(bytes.Length);
            if (bytes.Length > 0) { w.Int(bytes.Length); w.Bytes(bytes); }
            w.Int(0);
        }

        private static decimal Pow10(int n) { decimal r = 1; for (int i = 0; i < n; i++) r *= 10; return r; }

        private static void Time5(TdsWriter w, long ticks)
        {
            for (int i = 0; i < 5; i++) { w.Byte((byte)(ticks & 0xFF)); ticks >>= 8; }
        }

        private static void Date3(TdsWriter w, DateTime dt)
        {
            int days = (int)(dt.Date - DateTime.MinValue).TotalDays;
            w.Byte((byte)days); w.Byte((byte)(days >> 8)); w.Byte((byte)(days >> 16));
        }

        public override string ToString() => Name + (Length != 0 ? "(" + (Length < 0 ? "max" : Length.ToString()) + ")" : "");
    }

    /// <summary>Conversions shared by the engine and the wire.</summary>
    internal static class Values
    {
        public const string DateFormat = "yyyy-MM-dd HH:mm:ss.fffffff";
        private static readonly string[] DateFormats =
        {
            "yyyy-MM-dd HH:mm:ss.FFFFFFF", "yyyy-MM-ddTHH:mm:ss.FFFFFFF", "yyyy-MM-dd", "yyyyMMdd",
            "yyyy-MM-dd HH:mm", "yyyyMMdd HH:mm:ss", "yyyy-MM-ddTHH:mm:ss.FFFFFFFK", "yyyy-MM-dd HH:mm:ss.FFFFFFF zzz",
            "yyyy.MM.dd", "yyyy/MM/dd", "dd/MM/yyyy", "dd/MM/yyyy HH:mm:ss", "HH:mm:ss.FFFFFFF"
        };

        public static string FormatDate(DateTime d) => d.ToString(DateFormat, CultureInfo.InvariantCulture);

        public static DateTime ToDateTime(object v)
        {
            if (v is DateTime dt) return dt;
            if (v is long || v is double)
            {
                // A number of days since 1900-01-01, as SQL Server converts numbers to datetime.
                return new DateTime(1900, 1, 1).AddDays(System.Convert.ToDouble(v, CultureInfo.InvariantCulture));
            }
            string s = System.Convert.ToString(v, CultureInfo.InvariantCulture).Trim();
            // A slashed date such as '01/02/2020' is tried day first here, giving 1 February. SQL
            // Server under its default us_english language reads it month first, giving 2 January.
            if (DateTime.TryParseExact(s, DateFormats, CultureInfo.InvariantCulture, DateTimeStyles.AllowWhiteSpaces, out dt)) return dt;
            return DateTime.Parse(s, CultureInfo.InvariantCulture);
        }

        public static string ToText(object v)
        {
            if (v == null || v is DBNull) return null;
            if (v is double d) return d.ToString("R", CultureInfo.InvariantCulture);
            if (v is byte[] b) return Encoding.UTF8.GetString(b);
            return System.Convert.ToString(v, CultureInfo.InvariantCulture);
        }

        /// <summary>Turns a client value into what SQLite keeps.</summary>
        public static object ToStorage(object v)
        {
            switch (v)
            {
                case null: return DBNull.Value;
                case DBNull _: return v;
                case bool b: return b ? 1L : 0L;
                case DateTime d: return FormatDate(d);
                // Only the clock time of a datetimeoffset is kept and its offset is dropped, and
                // Convert reads it back with offset zero; SQL Server stores and returns the
                // offset.
                case DateTimeOffset o: return FormatDate(o.DateTime);
                case TimeSpan t: return t.ToString("c", CultureInfo.InvariantCulture);
                case Guid g: return g.ToString("D").ToUpperInvariant();
                // decimal and money are kept as double, so a value with more than about 15
                // significant digits loses exactness; SQL Server keeps decimal exact up to 38
                // digits.
                case decimal m: return (double)m;
                case float f: return (double)f;
                case byte or short or int or long: return System.Convert.ToInt64(v);
                default: return v;
            }
        }
    }

    /// <summary>Reads TYPE_INFO plus value of an RPC parameter.</summary>
    internal static class ParamReader
    {
        private static Encoding Ansi
        {
            get
            {
                try { Encoding.RegisterProvider(CodePagesEncodingProvider.Instance); return Encoding.GetEncoding(1252); }
                catch { return Encoding.Latin1; }
            }
        }

        /// <summary>TYPE_INFO as the client sends it (RPC parameters, bulk load metadata).</summary>
        internal sealed class TypeInfo
        {
            public byte Type;
            public int Length;      // fixed length, or the length-prefix size in bytes (1, 2 or 4)
            public bool Plp;
            public byte Scale;
            public string Name;
        }

        public static TypeInfo ReadTypeInfo(TdsReader r)
        {
            var t = new TypeInfo { Type = r.Byte() };
            switch (t.Type)
            {
                case 0x1F: t.Name = "null"; t.Length = 0; break;
                case 0x30: t.Name = "tinyint"; t.Length = 1; break;
                case 0x34: t.Name = "smallint"; t.Length = 2; break;
                case 0x38: t.Name = "int"; t.Length = 4; break;
                case 0x7F: t.Name = "bigint"; t.Length = 8; break;
                case 0x32: t.Name = "bit"; t.Length = 1; break;
                case 0x3B: t.Name = "real"; t.Length = 4; break;
                case 0x3E: t.Name = "float"; t.Length = 8; break;
                case 0x3D: t.Name = "datetime"; t.Length = 8; break;
                case 0x3A: t.Name = "smalldatetime"; t.Length = 4; break;
                case 0x3C: t.Name = "money"; t.Length = 8; break;
                case 0x7A: t.Name = "smallmoney"; t.Length = 4; break;
                case 0x26: case 0x68: case 0x6D: case 0x6E: case 0x6F: case 0x24:
                    r.Byte();
                    t.Name = t.Type switch { 0x26 => "int", 0x68 => "bit", 0x6D => "float", 0x6E => "money", 0x6F => "datetime", _ => "uniqueidentifier" };
                    break;
                case 0x6A: case 0x6C: r.Byte(); r.Byte(); t.Scale = r.Byte(); t.Name = "decimal"; break;
                case 0x28: t.Name = "date"; break;
                case 0x29: case 0x2A: case 0x2B:
                    t.Scale = r.Byte();
                    t.Name = t.Type == 0x29 ? "time" : t.Type == 0x2A ? "datetime2" : "datetimeoffset";
                    break;
                case 0xE7: case 0xEF: case 0xA7: case 0xAF: case 0xA5: case 0xAD:
                    {
                        int max = r.UShort();
                        bool binary = t.Type == 0xA5 || t.Type == 0xAD;
                        // The collation bytes are skipped, and varchar and text values are always
                        // decoded with code page 1252, or Latin-1 when that fails. SQL Server uses
                        // the code page of the collation that was sent.
                        if (!binary) r.Bytes(5);
                        t.Plp = max == 0xFFFF;
                        t.Name = binary ? "varbinary" : (t.Type == 0xE7 || t.Type == 0xEF) ? "nvarchar" : "varchar";
                        break;
                    }
                case 0x63: case 0x23: case 0x22:
                    r.Int();
                    if (t.Type != 0x22) r.Bytes(5);
                    t.Name = t.Type == 0x22 ? "image" : "ntext";
                    break;
                case 0xF1:
                    t.Name = "xml"; t.Plp = true;
                    if (r.Byte() != 0) { r.BVarchar(); r.BVarchar(); r.UsVarchar(); }
                    break;
                default:
                    // Types not listed here, among them sql_variant, user-defined types and
                    // table-valued parameters, throw. SQL Server accepts them as RPC parameters.
                    throw new NotSupportedException("TDS type 0x" + t.Type.ToString("X2") + " is not supported by the stand-in.");
            }
            return t;
        }

        public static object ReadValue(TdsReader r, out string typeName)
        {
            var t = ReadTypeInfo(r);
            typeName = t.Name;
            return ReadValue(r, t, false);
        }

        /// <summary>One value of the given type; bulk load rows carry text pointers before text values.</summary>
        public static object ReadValue(TdsReader r, TypeInfo t, bool bulk)
        {
            switch (t.Type)
            {
                case 0x1F: return null;
                case 0x30: return (long)r.Byte();
                case 0x34: return (long)(short)r.UShort();
                case 0x38: return (long)r.Int();
                case 0x7F: return r.Long();
                case 0x32: return r.Byte() != 0;
                case 0x3B: return (double)BitConverter.ToSingle(r.Bytes(4), 0);
                case 0x3E: return BitConverter.ToDouble(r.Bytes(8), 0);
                case 0x3D: return DateTime8(r);
                case 0x3A: { int days = r.UShort(); int mins = r.UShort(); return new DateTime(1900, 1, 1).AddDays(days).AddMinutes(mins); }
                case 0x3C: return Money8(r);
                case 0x7A: return r.Int() / 10000m;
                case 0x26: case 0x68: case 0x6D: case 0x6E: case 0x6F: case 0x24:
                    {
                        int len = r.Byte();
                        if (len == 0) return null;
                        switch (t.Type)
                        {
                            case 0x26:
                                return len switch { 1 => (long)r.Byte(), 2 => (long)(short)r.UShort(), 4 => (long)r.Int(), _ => r.Long() };
                            case 0x68: return r.Byte() != 0;
                            case 0x6D: return len == 4 ? BitConverter.ToSingle(r.Bytes(4), 0) : BitConverter.ToDouble(r.Bytes(8), 0);
                            case 0x6E: return len == 4 ? r.Int() / 10000m : Money8(r);
                            case 0x6F:
                                if (len == 4) { int days = r.UShort(); int mins = r.UShort(); return new DateTime(1900, 1, 1).AddDays(days).AddMinutes(mins); }
                                return DateTime8(r);
                            default: return new Guid(r.Bytes(16));
                        }
                    }
                case 0x6A: case 0x6C:
                    {
                        int len = r.Byte();
                        if (len == 0) return null;
                        bool positive = r.Byte() == 1;
                        var mag = new byte[16];
                        Buffer.BlockCopy(r.Data, r.Pos, mag, 0, len - 1);
                        r.Pos += len - 1;
                        return new decimal(BitConverter.ToInt32(mag, 0), BitConverter.ToInt32(mag, 4), BitConverter.ToInt32(mag, 8), !positive, t.Scale);
                    }
                case 0x28:
                    {
                        int len = r.Byte();
                        if (len == 0) return null;
                        return ReadDate3(r);
                    }
                case 0x29: case 0x2A: case 0x2B:
                    {
                        int len = r.Byte();
                        if (len == 0) return null;
                        int timeLen = t.Scale <= 2 ? 3 : t.Scale <= 4 ? 4 : 5;
                        long ticks = 0;
                        for (int i = 0; i < timeLen; i++) ticks |= (long)r.Byte() << (8 * i);
                        for (int i = t.Scale; i < 7; i++) ticks *= 10;
                        if (t.Type == 0x29) return new TimeSpan(ticks);
                        DateTime date = ReadDate3(r).AddTicks(ticks);
                        if (t.Type == 0x2B) { short offset = (short)r.UShort(); return new DateTimeOffset(date, TimeSpan.Zero).ToOffset(TimeSpan.FromMinutes(offset)); }
                        return date;
                    }
                case 0xE7: case 0xEF: case 0xA7: case 0xAF: case 0xA5: case 0xAD: case 0xF1:
                    {
                        byte[] bytes;
                        if (t.Plp) bytes = ReadPlp(r);
                        else
                        {
                            int len = r.UShort();
                            bytes = len == 0xFFFF ? null : r.Bytes(len);
                        }
                        if (bytes == null) return null;
                        if (t.Type == 0xA5 || t.Type == 0xAD) return bytes;
                        return (t.Type == 0xA7 || t.Type == 0xAF) ? Ansi.GetString(bytes) : Encoding.Unicode.GetString(bytes);
                    }
                case 0x63: case 0x23: case 0x22:
                    {
                        if (bulk)
                        {
                            int ptr = r.Byte();
                            if (ptr == 0) return null;
                            r.Bytes(ptr + 8);
                        }
                        int len = r.Int();
                        if (len == -1) return null;
                        var bytes = r.Bytes(len);
                        if (t.Type == 0x22) return bytes;
                        return t.Type == 0x63 ? Encoding.Unicode.GetString(bytes) : Ansi.GetString(bytes);
                    }
                default:
                    throw new NotSupportedException("TDS type 0x" + t.Type.ToString("X2") + " is not supported by the stand-in.");
            }
        }

        private static byte[] ReadPlp(TdsReader r)
        {
            ulong total = r.ULong();
            if (total == ulong.MaxValue) return null;
            var ms = new System.IO.MemoryStream();
            while (true)
            {
                int chunk = (int)r.UInt();
                if (chunk == 0) break;
                ms.Write(r.Data, r.Pos, chunk);
                r.Pos += chunk;
            }
            return ms.ToArray();
        }

        private static DateTime ReadDate3(TdsReader r)
        {
            int days = r.Byte() | (r.Byte() << 8) | (r.Byte() << 16);
            return DateTime.MinValue.AddDays(days);
        }

        private static DateTime DateTime8(TdsReader r)
        {
            int days = r.Int();
            uint ticks = r.UInt();
            return new DateTime(1900, 1, 1).AddDays(days).AddTicks((long)Math.Round(ticks * (TimeSpan.TicksPerMillisecond * 10 / 3.0)));
        }

        private static decimal Money8(TdsReader r)
        {
            long high = r.Int();
            uint low = r.UInt();
            return ((high << 32) | low) / 10000m;
        }
    }
}
