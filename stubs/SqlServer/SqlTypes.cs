// Stand-in for Microsoft SQL Server: SQL Server data types, their SQLite storage form and their .NET form.
using System.Globalization;
using System.Numerics;
using System.Text;
using System.Text.RegularExpressions;
using Microsoft.SqlServer.TransactSql.ScriptDom;

namespace SqlServerStandIn
{
    /// <summary>
    /// A declared SQL Server type: base name (lower case), length (-1 for max), precision and scale.
    /// Values are kept in SQLite form: integers and bits as long, float/decimal as double,
    /// strings, datetimes as 'yyyy-MM-dd HH:mm:ss.fff' text, guids as upper-case text, binaries as byte[].
    /// </summary>
    public class SqlType
    {
        public string Name;
        public int Length;
        public int Precision;
        public int Scale;
        public const string DateFormat = "yyyy-MM-dd HH:mm:ss.fff";
        static readonly CultureInfo Inv = CultureInfo.InvariantCulture;

        public SqlType(string name, int length = 0, int precision = 0, int scale = 0)
        {
            Name = name.ToLowerInvariant();
            Length = length;
            Precision = precision;
            Scale = scale;
            if (Name == "integer") Name = "int";
            if (Name == "sysname") { Name = "nvarchar"; Length = 128; }
            if (Name == "money" || Name == "smallmoney") { Precision = 19; Scale = 4; }
            // Unlike SQL Server, which keeps decimal and numeric values exact up to 38 digits,
            // this stub stores them as double, so digits beyond about 15 to 17 significant places
            // are lost.
            if ((Name == "decimal" || Name == "numeric") && Precision == 0) Precision = 18;
        }

        public static readonly SqlType Int = new SqlType("int"), BigInt = new SqlType("bigint"), Bit = new SqlType("bit"),
            Float = new SqlType("float"), NVarChar = new SqlType("nvarchar", 4000), NVarCharMax = new SqlType("nvarchar", -1),
            DateTime = new SqlType("datetime"), Guid = new SqlType("uniqueidentifier"), VarBinaryMax = new SqlType("varbinary", -1),
            Decimal = new SqlType("decimal", 0, 38, 10);

        public bool IsInteger => Name is "int" or "bigint" or "smallint" or "tinyint";
        public bool IsBit => Name == "bit";
        public bool IsFloat => Name is "float" or "real";
        public bool IsDecimal => Name is "decimal" or "numeric" or "money" or "smallmoney";
        public bool IsNumeric => IsInteger || IsBit || IsFloat || IsDecimal;
        public bool IsString => Name is "nvarchar" or "varchar" or "nchar" or "char" or "ntext" or "text" or "xml";
        public bool IsLob => Name is "ntext" or "text" or "image";
        public bool IsBinary => Name is "varbinary" or "binary" or "image" or "timestamp" or "rowversion";
        public bool IsDate => Name is "datetime" or "smalldatetime" or "date" or "datetime2" or "time";
        public bool IsGuid => Name == "uniqueidentifier";

        public override string ToString()
        {
            if (Name is "nvarchar" or "varchar" or "nchar" or "char" or "varbinary" or "binary")
                return Name + "(" + (Length < 0 ? "max" : Math.Max(Length, 1).ToString()) + ")";
            if (Name is "decimal" or "numeric") return Name + "(" + Precision + "," + Scale + ")";
            return Name;
        }

        /// <summary>Parses a declared type text such as nvarchar(50), decimal(18,2) or varbinary(max).</summary>
        public static SqlType Parse(string text)
        {
            if (string.IsNullOrWhiteSpace(text)) return null;
            Match m = Regex.Match(text.Trim(), @"^(\w+)\s*(?:\(\s*(max|-?\d+)\s*(?:,\s*(\d+)\s*)?\))?", RegexOptions.IgnoreCase);
            if (!m.Success) return null;
            string name = m.Groups[1].Value.ToLowerInvariant();
            string a = m.Groups[2].Value, b = m.Groups[3].Value;
            if (name is "decimal" or "numeric")
                return new SqlType(name, 0, a == "" ? 18 : int.Parse(a), b == "" ? 0 : int.Parse(b));
            int length = a == "" ? (name is "nvarchar" or "varchar" or "char" or "nchar" or "varbinary" or "binary" ? 1 : 0)
                : a.Equals("max", StringComparison.OrdinalIgnoreCase) ? -1 : int.Parse(a);
            return new SqlType(name, length);
        }

        /// <summary>The type of a ScriptDom data type reference.</summary>
        public static SqlType From(DataTypeReference reference)
        {
            if (reference is SqlDataTypeReference sql)
            {
                string name = sql.SqlDataTypeOption.ToString().ToLowerInvariant();
                var values = sql.Parameters.Select(p => p is MaxLiteral ? -1 : int.Parse(p.Value)).ToList();
                if (name is "decimal" or "numeric")
                    return new SqlType(name, 0, values.Count > 0 ? values[0] : 18, values.Count > 1 ? values[1] : 0);
                bool sized = name is "nvarchar" or "varchar" or "char" or "nchar" or "varbinary" or "binary";
                // A sized type with no length always gets 30 here, while SQL Server uses 30 only
                // in CAST and CONVERT and 1 in declarations.
                return new SqlType(name, values.Count > 0 ? values[0] : (sized ? 30 : 0));
            }
            string user = reference.Name.BaseIdentifier.Value;
            return Parse(user) ?? NVarChar;
        }

        /// <summary>The SQLite column type declared for this type (keeps SQLite's affinity right).</summary>
        public string SqliteDeclaration() => ToString().Replace("(max)", "(-1)");

        #region conversions
        /// <summary>Converts any value (SQLite or .NET form) to the SQLite form of this type.</summary>
        public object ToStore(object value)
        {
            if (value == null || value is DBNull) return null;
            try
            {
                if (IsInteger || IsBit)
                {
                    // Integer targets get no range check, so a value beyond the int, smallint or
                    // tinyint range is stored as is, where SQL Server raises an arithmetic
                    // overflow error. Such a value only fails later in ToClr, as OverflowException
                    // rather than SqlError.
                    long n = value switch
                    {
                        long l => l,
                        int i => i,
                        short s => s,
                        byte by => by,
                        bool bo => bo ? 1 : 0,
                        double d => (long)Math.Truncate(d),
                        float f => (long)Math.Truncate(f),
                        decimal m => (long)Math.Truncate(m),
                        string s when IsBit && s.Trim().Equals("true", StringComparison.OrdinalIgnoreCase) => 1,
                        string s when IsBit && s.Trim().Equals("false", StringComparison.OrdinalIgnoreCase) => 0,
                        string s => (long)Math.Truncate(decimal.Parse(s.Trim(), NumberStyles.Float, Inv)),
                        _ => Convert.ToInt64(value, Inv)
                    };
                    return IsBit ? (n != 0 ? 1L : 0L) : n;
                }
                if (IsFloat || IsDecimal)
                {
                    double d = value switch
                    {
                        string s => double.Parse(s.Trim(), NumberStyles.Float, Inv),
                        bool bo => bo ? 1 : 0,
                        _ => Convert.ToDouble(value, Inv)
                    };
                    return IsDecimal ? Math.Round(d, Scale) : d;
                }
                // Every date type is kept to whole milliseconds. SQL Server rounds datetime to
                // .000, .003 or .007 seconds, keeps 100 ns for datetime2 and time, and keeps no
                // time part for date.
                if (IsDate) return FormatDate(ToDate(value));
                if (IsGuid)
                    return value switch
                    {
                        System.Guid g => g.ToString().ToUpperInvariant(),
                        byte[] b when b.Length == 16 => new System.Guid(b).ToString().ToUpperInvariant(),
                        _ => System.Guid.Parse(value.ToString().Trim()).ToString().ToUpperInvariant()
                    };
                if (IsBinary)
                    return value switch
                    {
                        byte[] b => b,
                        string s => Encoding.Unicode.GetBytes(s),
                        System.Guid g => g.ToByteArray(),
                        long l => BitConverter.GetBytes(l).Reverse().ToArray(),
                        _ => Encoding.Unicode.GetBytes(value.ToString())
                    };
                string text = value switch
                {
                    string s => s,
                    double d => d.ToString("R", Inv),
                    float f => f.ToString("R", Inv),
                    System.DateTime dt => FormatDate(dt),
                    System.Guid g => g.ToString().ToUpperInvariant(),
                    bool bo => bo ? "1" : "0",
                    byte[] b => Encoding.Unicode.GetString(b),
                    IFormattable f => f.ToString(null, Inv),
                    _ => value.ToString()
                };
                // Over-long text is cut silently, and binaries are never cut. SQL Server raises a
                // truncation error on INSERT and UPDATE when ANSI_WARNINGS is ON.
                if (Length > 0 && text.Length > Length && !IsLob) text = text.Substring(0, Length);
                return text;
            }
            catch (Exception ex) when (ex is FormatException or InvalidCastException or OverflowException)
            {
                throw new SqlError(245, "Conversion failed when converting the value '" + value + "' to data type " + Name + ".");
            }
        }

        /// <summary>Converts a SQLite-form value to the .NET value the client reads for this type.</summary>
        public object ToClr(object value)
        {
            object v = ToStore(value);
            if (v == null) return null;
            switch (Name)
            {
                case "int": return checked((int)(long)v);
                case "smallint": return checked((short)(long)v);
                case "tinyint": return checked((byte)(long)v);
                case "bigint": return (long)v;
                case "bit": return (long)v != 0;
                case "float": return (double)v;
                case "real": return (float)(double)v;
            }
            if (IsDecimal) return (decimal)(double)v;
            if (IsDate) return ToDate(v);
            if (IsGuid) return System.Guid.Parse((string)v);
            return v;
        }

        public static string FormatDate(System.DateTime value) => value.ToString(DateFormat, Inv);

        public static System.DateTime ToDate(object value)
        {
            switch (value)
            {
                case System.DateTime dt: return dt;
                case DateTimeOffset dto: return dto.DateTime;
                case long l: return new System.DateTime(1900, 1, 1).AddDays(l);
                case double d: return new System.DateTime(1900, 1, 1).AddDays(d);
                case int i: return new System.DateTime(1900, 1, 1).AddDays(i);
            }
            string s = value.ToString().Trim();
            if (System.DateTime.TryParse(s, Inv, DateTimeStyles.None, out var parsed)) return parsed;
            if (s.Length == 8 && System.DateTime.TryParseExact(s, "yyyyMMdd", Inv, DateTimeStyles.None, out parsed)) return parsed;
            throw new SqlError(241, "Conversion failed when converting date and/or time from character string.");
        }

        /// <summary>The type to report for a column whose values have no declared type.</summary>
        public static SqlType FromValues(IEnumerable<object> values)
        {
            SqlType found = null;
            foreach (object v in values)
            {
                SqlType t = v switch
                {
                    long l when l >= int.MinValue && l <= int.MaxValue => Int,
                    long => BigInt,
                    int => Int,
                    double => Float,
                    byte[] => VarBinaryMax,
                    string => NVarChar,
                    _ => null
                };
                if (t == null) continue;
                if (found == null || found == Int && t == BigInt || found.IsInteger && t == Float) found = t;
                else if (found != t && !(found == BigInt && t == Int) && !(found == Float && t.IsInteger)) found = NVarChar;
            }
            return found ?? Int;
        }

        /// <summary>The type of a .NET value received from the client.</summary>
        public static SqlType OfClr(object value) => value switch
        {
            int or short or byte => Int,
            long => BigInt,
            bool => Bit,
            double or float => Float,
            decimal => Decimal,
            System.DateTime => DateTime,
            System.Guid => Guid,
            byte[] => VarBinaryMax,
            _ => NVarCharMax
        };

        /// <summary>decimal to its unscaled 128-bit integer at the given scale (for TDS DECIMALN).</summary>
        public static BigInteger Unscaled(decimal value, int scale)
        {
            decimal scaled = Math.Round(Math.Abs(value) * (decimal)Math.Pow(10, scale));
            return new BigInteger(scaled);
        }
        #endregion
    }

    /// <summary>An error raised while running T-SQL; goes back to the client as a TDS ERROR token.</summary>
    public class SqlError : Exception
    {
        public int Number;
        public int Severity;
        public int State;
        public SqlError(int number, string message, int severity = 16, int state = 1) : base(message)
        {
            Number = number;
            Severity = severity;
            State = state;
        }
    }
}
