// Stand-in for Microsoft SQL Server (a TDS front end that hands each request on to PostgreSQL), written for this project.
// This file: TDS data types (TYPE_INFO and values): decoding RPC parameters, encoding columns and output parameters.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Numerics;
using System.Text;

namespace SqlServerStandIn
{
    sealed class TdsType
    {
        public const byte Null = 0x1F, Image = 0x22, Text = 0x23, Guid = 0x24, IntN = 0x26, DateN = 0x28, TimeN = 0x29, DateTime2N = 0x2A,
            DateTimeOffsetN = 0x2B, Int1 = 0x30, Bit = 0x32, Int2 = 0x34, Int4 = 0x38, DateTim4 = 0x3A, Flt4 = 0x3B, Money = 0x3C,
            DateTime = 0x3D, Flt8 = 0x3E, NText = 0x63, BitN = 0x68, DecimalN = 0x6A, NumericN = 0x6C, FltN = 0x6D, MoneyN = 0x6E,
            DateTimN = 0x6F, Money4 = 0x7A, Int8 = 0x7F, BigVarBinary = 0xA5, BigVarChar = 0xA7, BigBinary = 0xAD, BigChar = 0xAF,
            NVarChar = 0xE7, NChar = 0xEF, Xml = 0xF1;

        static readonly Dictionary<byte, int> FixedLength = new Dictionary<byte, int>
        {
            [Null] = 0, [Int1] = 1, [Bit] = 1, [Int2] = 2, [Int4] = 4, [DateTim4] = 4, [Flt4] = 4, [Money] = 8,
            [DateTime] = 8, [Flt8] = 8, [Money4] = 4, [Int8] = 8,
        };

        /// <summary>The server collation: Polish_CI_AS (LCID 0x0415, code page 1250), so that varchar parameters keep Polish letters.</summary>
        public static readonly byte[] ServerCollation = { 0x15, 0x04, 0xD0, 0x00, 0x00 };
        static readonly DateTime Base1900 = new DateTime(1900, 1, 1);

        public byte Code;
        public int MaxLen;
        public byte Precision, Scale;
        public byte[] Collation;

        public TdsType(byte code, int maxLen = 0, byte precision = 0, byte scale = 0)
        {
            Code = code; MaxLen = maxLen; Precision = precision; Scale = scale;
            if (IsChar) Collation = ServerCollation;
        }

        bool IsChar => Code == BigVarChar || Code == BigChar || Code == NVarChar || Code == NChar || Code == Text || Code == NText;
        bool IsUnicode => Code == NVarChar || Code == NChar || Code == NText || Code == Xml;
        bool IsBinary => Code == BigVarBinary || Code == BigBinary || Code == Image;
        bool IsPlp => Code == Xml || (MaxLen == 0xFFFF && (Code == BigVarChar || Code == NVarChar || Code == BigVarBinary));

        // ---------------------------------------------------------------- reading (RPC parameters)

        public static TdsType ReadInfo(TdsReader r)
        {
            var t = new TdsType(r.U8());
            switch (t.Code)
            {
                case Guid: case IntN: case BitN: case FltN: case MoneyN: case DateTimN:
                    t.MaxLen = r.U8(); break;
                case DecimalN: case NumericN:
                    t.MaxLen = r.U8(); t.Precision = r.U8(); t.Scale = r.U8(); break;
                case DateN: break;
                case TimeN: case DateTime2N: case DateTimeOffsetN:
                    t.Scale = r.U8(); break;
                case BigVarChar: case BigChar: case NVarChar: case NChar:
                    t.MaxLen = r.U16(); t.Collation = r.Bytes(5); break;
                case BigVarBinary: case BigBinary:
                    t.MaxLen = r.U16(); break;
                case Text: case NText:
                    t.MaxLen = r.I32(); t.Collation = r.Bytes(5); break;
                case Image:
                    t.MaxLen = r.I32(); break;
                case Xml:
                    if (r.U8() != 0) { r.BVarChar(); r.BVarChar(); r.Unicode(r.U16()); }
                    break;
                default:
                    // Type codes outside the cases above, such as sql_variant, user-defined types
                    // and table-valued parameters, raise error 8016 here, whereas SQL Server
                    // accepts them as RPC parameters.
                    if (!FixedLength.TryGetValue(t.Code, out t.MaxLen))
                        throw new TdsError(8016, $"The incoming tabular data stream (TDS) remote procedure call (RPC) protocol stream is incorrect. Type 0x{t.Code:X2} is not supported by this server.");
                    break;
            }
            return t;
        }

        public object ReadValue(TdsReader r)
        {
            byte[] b;
            if (FixedLength.TryGetValue(Code, out int fixedLen))
                return Code == Null ? DBNull.Value : DecodeFixed(r.Bytes(fixedLen));
            switch (Code)
            {
                case Guid: case IntN: case BitN: case FltN: case MoneyN: case DateTimN:
                    b = r.Bytes(r.U8());
                    return b.Length == 0 ? DBNull.Value : DecodeFixed(b);
                case DecimalN: case NumericN:
                    b = r.Bytes(r.U8());
                    return b.Length == 0 ? DBNull.Value : DecodeDecimal(b, Scale);
                case DateN: case TimeN: case DateTime2N: case DateTimeOffsetN:
                    b = r.Bytes(r.U8());
                    return b.Length == 0 ? DBNull.Value : DecodeDateTime2(b);
                case Text: case NText: case Image:
                    int n = r.I32();
                    b = n < 0 ? null : r.Bytes(n);
                    break;
                default:
                    if (IsPlp) b = r.Plp();
                    else { ushort len = r.U16(); b = len == 0xFFFF ? null : r.Bytes(len); }
                    break;
            }
            if (b == null) return DBNull.Value;
            if (IsBinary) return b;
            string s = IsUnicode ? Encoding.Unicode.GetString(b) : CodePageOf(Collation).GetString(b);
            if (Code == Xml) s = s.TrimStart('\uFEFF');
            // CHAR(n)/NCHAR(n) values come padded; SQL Server ignores trailing blanks in comparisons, PostgreSQL's text does not.
            if (Code == BigChar || Code == NChar) s = s.TrimEnd(' ');
            return s;
        }

        object DecodeFixed(byte[] b)
        {
            switch (Code)
            {
                case Guid: return new System.Guid(b);
                case Bit: case BitN: return b[0] != 0;
                case Flt4: case Flt8: case FltN:
                    return b.Length == 4 ? (object)BitConverter.ToSingle(b, 0) : BitConverter.ToDouble(b, 0);
                case Money: case Money4: case MoneyN:
                    if (b.Length == 4) return BitConverter.ToInt32(b, 0) / 10000m;
                    return (((long)BitConverter.ToInt32(b, 0) << 32) | BitConverter.ToUInt32(b, 4)) / 10000m;
                case DateTime: case DateTim4: case DateTimN:
                    if (b.Length == 4) return Base1900.AddDays(BitConverter.ToUInt16(b, 0)).AddMinutes(BitConverter.ToUInt16(b, 2));
                    return Base1900.AddDays(BitConverter.ToInt32(b, 0)).AddTicks((long)Math.Round(BitConverter.ToUInt32(b, 4) * (TimeSpan.TicksPerSecond / 300.0) / TimeSpan.TicksPerMillisecond) * TimeSpan.TicksPerMillisecond);
                default: // integers
                    switch (b.Length)
                    {
                        case 1: return (short)b[0]; // tinyint is unsigned; PostgreSQL has no byte type
                        case 2: return BitConverter.ToInt16(b, 0);
                        case 4: return BitConverter.ToInt32(b, 0);
                        default: return BitConverter.ToInt64(b, 0);
                    }
            }
        }

        static decimal DecodeDecimal(byte[] b, byte scale)
        {
            var mag = new BigInteger(b.AsSpan(1), isUnsigned: true);
            var value = (decimal)mag;
            if (scale > 0) value /= (decimal)BigInteger.Pow(10, scale);
            return b[0] == 1 ? value : -value;
        }

        object DecodeDateTime2(byte[] b)
        {
            int p = 0;
            TimeSpan time = TimeSpan.Zero;
            if (Code != DateN)
            {
                int timeLen = Scale <= 2 ? 3 : Scale <= 4 ? 4 : 5;
                long units = 0;
                for (int i = timeLen - 1; i >= 0; i--) units = (units << 8) | b[i];
                time = TimeSpan.FromTicks(units * (long)Math.Pow(10, 7 - Scale));
                p = timeLen;
                if (Code == TimeN) return time;
            }
            int days = b[p] | (b[p + 1] << 8) | (b[p + 2] << 16);
            var value = new DateTime(1, 1, 1).AddDays(days).Add(time);
            if (Code == DateTimeOffsetN)
                return new DateTimeOffset(value, TimeSpan.Zero).ToOffset(TimeSpan.FromMinutes(BitConverter.ToInt16(b, p + 3)));
            return value;
        }

        /// <summary>The code page of a non-Unicode collation (the parameter's own, sent by the client): 1250 for Polish, as the server's, else 1252.</summary>
        public static Encoding CodePageOf(byte[] collation)
        {
            int lcid = collation != null && collation.Length == 5 ? collation[0] | (collation[1] << 8) : 0;
            return Encoding.GetEncoding((lcid & 0x3FF) == 0x15 ? 1250 : 1252);
        }

        // ---------------------------------------------------------------- writing (columns and output parameters)

        /// <summary>The type used to send an output parameter back: the nullable form of what the client declared.</summary>
        public TdsType ForOutput()
        {
            switch (Code)
            {
                case Int1: return new TdsType(IntN, 1);
                case Int2: return new TdsType(IntN, 2);
                case Int4: return new TdsType(IntN, 4);
                case Int8: return new TdsType(IntN, 8);
                case Bit: return new TdsType(BitN, 1);
                case Flt4: return new TdsType(FltN, 4);
                case Flt8: return new TdsType(FltN, 8);
                case Money: return new TdsType(MoneyN, 8);
                case Money4: return new TdsType(MoneyN, 4);
                case DateTime: return new TdsType(DateTimN, 8);
                case DateTim4: return new TdsType(DateTimN, 4);
                case Text: return new TdsType(BigVarChar, 0xFFFF) { Collation = Collation ?? ServerCollation };
                // An xml output parameter goes back as nvarchar(max), not as xml as SQL Server
                // returns it.
                case NText: case Xml: return new TdsType(NVarChar, 0xFFFF);
                case Image: return new TdsType(BigVarBinary, 0xFFFF);
                case Null: return new TdsType(NVarChar, 8000);
                // A datetimeoffset output parameter goes back as datetime2 and loses its offset,
                // whereas SQL Server returns it as datetimeoffset.
                case DateTimeOffsetN: return new TdsType(DateTime2N, 0, 0, Scale);
                case DecimalN: case NumericN: return Precision == 0 ? new TdsType(NumericN, 17, 38, Scale) : this;
                default: return this;
            }
        }

        public void WriteInfo(TdsWriter w)
        {
            w.U8(Code);
            switch (Code)
            {
                case Guid: case IntN: case BitN: case FltN: case MoneyN: case DateTimN:
                    w.U8((byte)MaxLen); break;
                case DecimalN: case NumericN:
                    w.U8((byte)MaxLen); w.U8(Precision); w.U8(Scale); break;
                case TimeN: case DateTime2N:
                    w.U8(Scale); break;
                case BigVarChar: case BigChar: case NVarChar: case NChar:
                    w.U16((ushort)MaxLen); w.Bytes(Collation ?? ServerCollation); break;
                case BigVarBinary: case BigBinary:
                    w.U16((ushort)MaxLen); break;
                case DateN: break;
                default: throw new InvalidOperationException("type 0x" + Code.ToString("X2") + " is not written by this server");
            }
        }

        public void WriteValue(TdsWriter w, object v)
        {
            bool isNull = v == null || v is DBNull;
            switch (Code)
            {
                case Guid: case IntN: case BitN: case FltN: case MoneyN: case DateTimN:
                    if (isNull) { w.U8(0); return; }
                    var fixedBytes = EncodeFixed(v);
                    w.U8((byte)fixedBytes.Length); w.Bytes(fixedBytes);
                    return;
                case DecimalN: case NumericN:
                    if (isNull) { w.U8(0); return; }
                    var dec = EncodeDecimal(Convert.ToDecimal(v, CultureInfo.InvariantCulture));
                    w.U8((byte)dec.Length); w.Bytes(dec);
                    return;
                case DateN: case TimeN: case DateTime2N:
                    if (isNull) { w.U8(0); return; }
                    var dt2 = EncodeDateTime2(v);
                    w.U8((byte)dt2.Length); w.Bytes(dt2);
                    return;
            }
            byte[] b = null;
            if (!isNull)
            {
                if (IsBinary) b = v as byte[] ?? Encoding.UTF8.GetBytes(ToText(v));
                else
                {
                    string s = ToText(v);
                    b = IsUnicode ? Encoding.Unicode.GetBytes(s) : CodePageOf(Collation).GetBytes(s);
                }
                if (!IsPlp && b.Length > MaxLen) Array.Resize(ref b, MaxLen & (IsUnicode ? ~1 : ~0));
            }
            if (IsPlp)
            {
                if (b == null) { w.U64(ulong.MaxValue); return; }
                w.U64((ulong)b.Length);
                if (b.Length > 0) { w.U32((uint)b.Length); w.Bytes(b); }
                w.U32(0);
            }
            else if (b == null) w.U16(0xFFFF);
            else { w.U16((ushort)b.Length); w.Bytes(b); }
        }

        byte[] EncodeFixed(object v)
        {
            var ci = CultureInfo.InvariantCulture;
            switch (Code)
            {
                case Guid:
                    return (v is System.Guid g ? g : System.Guid.Parse(ToText(v))).ToByteArray();
                case BitN:
                    return new[] { (byte)(ToBool(v) ? 1 : 0) };
                case FltN:
                    double d = Convert.ToDouble(v is bool fb ? (fb ? 1 : 0) : v, ci);
                    return MaxLen == 4 ? BitConverter.GetBytes((float)d) : BitConverter.GetBytes(d);
                case MoneyN:
                    long money = (long)Math.Round(Convert.ToDecimal(v, ci) * 10000m);
                    if (MaxLen == 4) return BitConverter.GetBytes((int)money);
                    return BitConverter.GetBytes((int)(money >> 32)).Concat(BitConverter.GetBytes((uint)money)).ToArray();
                case DateTimN:
                    var t = ToDateTime(v);
                    if (MaxLen == 4)
                        return BitConverter.GetBytes((ushort)(t.Date - Base1900).Days).Concat(BitConverter.GetBytes((ushort)Math.Round(t.TimeOfDay.TotalMinutes))).ToArray();
                    int days = (t.Date - Base1900).Days;
                    long ticks300 = (long)Math.Round(t.TimeOfDay.Ticks / (TimeSpan.TicksPerSecond / 300.0));
                    if (ticks300 >= 300L * 86400) { days++; ticks300 = 0; }
                    return BitConverter.GetBytes(days).Concat(BitConverter.GetBytes((uint)ticks300)).ToArray();
                default: // IntN
                    long n = v is bool ib ? (ib ? 1 : 0) : v is string str ? long.Parse(str.Trim(), ci) : Convert.ToInt64(v, ci);
                    switch (MaxLen)
                    {
                        case 1: return new[] { (byte)n };
                        case 2: return BitConverter.GetBytes((short)n);
                        case 4: return BitConverter.GetBytes((int)n);
                        default: return BitConverter.GetBytes(n);
                    }
            }
        }

        public static int DecimalLength(int precision) => precision <= 9 ? 5 : precision <= 19 ? 9 : precision <= 28 ? 13 : 17;

        byte[] EncodeDecimal(decimal value)
        {
            value = Math.Round(value, Math.Min((int)Scale, 28), MidpointRounding.AwayFromZero);
            int[] bits = decimal.GetBits(value);
            int valueScale = (bits[3] >> 16) & 0xFF;
            var mag = new BigInteger((uint)bits[0]) | (new BigInteger((uint)bits[1]) << 32) | (new BigInteger((uint)bits[2]) << 64);
            mag *= BigInteger.Pow(10, Scale - valueScale);
            int len = DecimalLength(Precision);
            var result = new byte[len];
            result[0] = (byte)(value < 0 ? 0 : 1);
            var magBytes = mag.ToByteArray(isUnsigned: true);
            if (magBytes.Length > len - 1) throw new TdsError(8115, "Arithmetic overflow error converting numeric to data type numeric.");
            Buffer.BlockCopy(magBytes, 0, result, 1, magBytes.Length);
            return result;
        }

        byte[] EncodeDateTime2(object v)
        {
            var ms = new MemoryStream();
            DateTime t = v is TimeSpan ts ? new DateTime(1, 1, 1).Add(ts) : ToDateTime(v);
            if (Code != DateN)
            {
                int timeLen = Scale <= 2 ? 3 : Scale <= 4 ? 4 : 5;
                long units = t.TimeOfDay.Ticks / (long)Math.Pow(10, 7 - Scale);
                for (int i = 0; i < timeLen; i++) ms.WriteByte((byte)(units >> (8 * i)));
            }
            if (Code != TimeN)
            {
                int days = (t.Date - new DateTime(1, 1, 1)).Days;
                ms.WriteByte((byte)days); ms.WriteByte((byte)(days >> 8)); ms.WriteByte((byte)(days >> 16));
            }
            return ms.ToArray();
        }

        static bool ToBool(object v)
        {
            if (v is bool b) return b;
            if (v is string s)
            {
                s = s.Trim();
                return s == "1" || s.Equals("true", StringComparison.OrdinalIgnoreCase) || s.Equals("T", StringComparison.OrdinalIgnoreCase);
            }
            return Convert.ToDecimal(v, CultureInfo.InvariantCulture) != 0;
        }

        static DateTime ToDateTime(object v)
        {
            switch (v)
            {
                case DateTime dt: return dt.Kind == DateTimeKind.Utc ? dt.ToLocalTime() : dt;
                case DateOnly d: return d.ToDateTime(TimeOnly.MinValue);
                case DateTimeOffset o: return o.LocalDateTime;
                default: return System.DateTime.Parse(ToText(v), CultureInfo.InvariantCulture);
            }
        }

        /// <summary>Text form of a value, as SQL Server's conversion to nvarchar would give it.</summary>
        public static string ToText(object v)
        {
            var ci = CultureInfo.InvariantCulture;
            switch (v)
            {
                case null: return null;
                case DBNull _: return null;
                case string s: return s;
                case bool b: return b ? "1" : "0";
                // Dates come out as yyyy-MM-dd HH:mm:ss.fff, whereas SQL Server's default
                // conversion of datetime to nvarchar gives the style 0 form, such as "Jan  1 2000
                // 12:00AM".
                case DateTime dt: return ToDateTime(dt).ToString("yyyy-MM-dd HH:mm:ss.fff", ci);
                case DateTimeOffset o: return o.ToString("yyyy-MM-dd HH:mm:ss.fffffff zzz", ci);
                case DateOnly d: return d.ToString("yyyy-MM-dd", ci);
                case byte[] bytes: return "0x" + Convert.ToHexString(bytes);
                case IFormattable f: return f.ToString(null, ci);
                case IEnumerable e: return "{" + string.Join(",", e.Cast<object>().Select(ToText)) + "}";
                default: return v.ToString();
            }
        }

        // ---------------------------------------------------------------- PostgreSQL result columns

        /// <summary>The TDS type for a PostgreSQL column (by type OID), given all its values (rows are buffered).</summary>
        public static TdsType ForPostgres(uint oid, IEnumerable<object> values)
        {
            var present = values.Where(v => v != null && !(v is DBNull)).ToList();
            switch (oid)
            {
                case 16: return new TdsType(BitN, 1);
                case 21: return new TdsType(IntN, 2);
                case 23: return new TdsType(IntN, 4);
                case 20: case 26: case 28: return new TdsType(IntN, 8);
                case 700: return new TdsType(FltN, 4);
                case 701: return new TdsType(FltN, 8);
                case 2950: return new TdsType(Guid, 16);
                // PostgreSQL date, timestamp and timestamptz columns are all sent as datetime, so
                // a date column arrives with a midnight time, and fractions of a second are
                // rounded to steps of 1/300 second by EncodeFixed.
                case 1082: case 1114: case 1184: return new TdsType(DateTimN, 8);
                case 17: return new TdsType(BigVarBinary, present.Any(v => v is byte[] b && b.Length > 8000) ? 0xFFFF : 8000);
                case 790:
                case 1700:
                    int scale = 0, intDigits = 1;
                    foreach (decimal d in present.Select(v => Convert.ToDecimal(v, CultureInfo.InvariantCulture)))
                    {
                        scale = Math.Max(scale, (decimal.GetBits(d)[3] >> 16) & 0xFF);
                        intDigits = Math.Max(intDigits, Math.Truncate(Math.Abs(d)).ToString(CultureInfo.InvariantCulture).Length);
                    }
                    // Precision and scale come from the values, not from a declared type as SQL
                    // Server reports them, and precision is never below 18. For example, 12.5 and
                    // 123456 give scale 1 and six integer digits, so precision is max(7, 18) = 18.
                    // An all-NULL column gives numeric(18,0).
                    int precision = Math.Min(38, Math.Max(intDigits + scale, 18));
                    return new TdsType(NumericN, DecimalLength(precision), (byte)precision, (byte)Math.Min(scale, precision));
                default:
                    return new TdsType(NVarChar, present.Any(v => (ToText(v)?.Length ?? 0) > 4000) ? 0xFFFF : 8000);
            }
        }
    }
}
