// Stand-in for Microsoft SQL Server: the databases (one SQLite file each), their catalog and the
// T-SQL functions that SQLite evaluates.
using System.Globalization;
using System.Text.RegularExpressions;
using Microsoft.Data.Sqlite;
using Microsoft.SqlServer.TransactSql.ScriptDom;

namespace SqlServerStandIn
{
    /// <summary>The server: the data folder with one SQLite file per database, and one lock for all requests.</summary>
    public class Server
    {
        public readonly string DataDir;
        public readonly object Gate = new();
        readonly Dictionary<string, Database> m_dicDatabases = new(StringComparer.OrdinalIgnoreCase);

        public Server(string dataDir)
        {
            DataDir = Path.GetFullPath(dataDir);
            Directory.CreateDirectory(DataDir);
            if (Get("master") == null) Create("master");
        }

        string FileOf(string name) => Directory.EnumerateFiles(DataDir, "*.sqlite")
            .FirstOrDefault(f => Path.GetFileNameWithoutExtension(f).Equals(name, StringComparison.OrdinalIgnoreCase));

        public IEnumerable<string> DatabaseNames() =>
            Directory.EnumerateFiles(DataDir, "*.sqlite").Select(Path.GetFileNameWithoutExtension).OrderBy(n => n.Equals("master", StringComparison.OrdinalIgnoreCase) ? "" : n, StringComparer.OrdinalIgnoreCase);

        /// <summary>The open database of that name, or null when it does not exist.</summary>
        public Database Get(string name)
        {
            if (m_dicDatabases.TryGetValue(name, out Database db)) return db;
            string file = FileOf(name);
            if (file == null) return null;
            db = new Database(this, Path.GetFileNameWithoutExtension(file), file);
            m_dicDatabases[name] = db;
            return db;
        }

        public Database Create(string name)
        {
            if (FileOf(name) != null) throw new SqlError(1801, "Database '" + name + "' already exists. Choose a different database name.");
            if (name.IndexOfAny(Path.GetInvalidFileNameChars()) >= 0 || name.Length == 0) throw new SqlError(102, "Invalid database name '" + name + "'.");
            var db = new Database(this, name, Path.Combine(DataDir, name + ".sqlite"));
            m_dicDatabases[name] = db;
            return db;
        }

        public void Drop(string name)
        {
            Database db = Get(name) ?? throw new SqlError(3701, "Cannot drop the database '" + name + "', because it does not exist or you do not have permission.");
            if (db.Name.Equals("master", StringComparison.OrdinalIgnoreCase)) throw new SqlError(3708, "Cannot drop the database 'master' because it is a system database.");
            m_dicDatabases.Remove(name);
            string path = db.Connection.DataSource;
            db.Connection.Close();
            db.Connection.Dispose();
            SqliteConnection.ClearAllPools();
            foreach (string f in new[] { path, path + "-wal", path + "-shm", path + "-journal" }) File.Delete(f);
        }
    }

    /// <summary>One database: a SQLite connection shared by all sessions, with the T-SQL catalog and functions.</summary>
    public class Database
    {
        public readonly string Name;
        public readonly Server Server;
        public readonly SqliteConnection Connection;
        public Session TranOwner;
        readonly Dictionary<string, Dictionary<string, SqlType>> m_dicColumnTypes = new(StringComparer.OrdinalIgnoreCase);
        static readonly Dictionary<string, SqlType> s_dicTypes = new();
        static readonly Dictionary<string, TSqlFragment> s_dicParsed = new();

        /// <summary>
        /// The system views are plain SQLite views with names such as sys_objects and
        /// INFORMATION_SCHEMA_TABLES, and they always report schema 'dbo', where SQL Server reports
        /// each object's real schema.
        /// </summary>
        const string Catalog = @"
CREATE TABLE IF NOT EXISTS __objects(name nvarchar(128) COLLATE NOCASE PRIMARY KEY, type nvarchar(2), definition ntext, id int);
CREATE VIEW IF NOT EXISTS sys_objects AS
  SELECT name COLLATE NOCASE AS name, rowid AS object_id, CASE type WHEN 'view' THEN 'V' ELSE 'U' END AS type, CASE type WHEN 'view' THEN 'VIEW' ELSE 'USER_TABLE' END AS type_desc, 0 AS parent_object_id
  FROM sqlite_master WHERE type IN ('table','view') AND name NOT LIKE '\_\_%' ESCAPE '\' AND name NOT LIKE 'sqlite%' AND name NOT LIKE 'sys\_%' ESCAPE '\' AND name NOT LIKE 'INFORMATION\_SCHEMA\_%' ESCAPE '\' AND name <> 'sysobjects'
  UNION ALL SELECT name, id, type, CASE type WHEN 'P' THEN 'SQL_STORED_PROCEDURE' ELSE 'SQL_SCALAR_FUNCTION' END, 0 FROM __objects;
CREATE VIEW IF NOT EXISTS sysobjects AS SELECT name, object_id AS id, type AS xtype, type FROM sys_objects;
CREATE VIEW IF NOT EXISTS sys_tables AS SELECT name, object_id FROM sys_objects WHERE type = 'U';
CREATE VIEW IF NOT EXISTS sys_views AS SELECT name, object_id FROM sys_objects WHERE type = 'V';
CREATE VIEW IF NOT EXISTS sys_procedures AS SELECT name, object_id FROM sys_objects WHERE type = 'P';
CREATE VIEW IF NOT EXISTS sys_columns AS SELECT p.name AS name, o.object_id AS object_id, p.cid + 1 AS column_id FROM sys_objects o JOIN pragma_table_info(o.name) p WHERE o.type IN ('U','V');
CREATE VIEW IF NOT EXISTS sys_indexes AS SELECT substr(i.name, length(i.tbl_name) + 3) AS name, t.rowid AS object_id FROM sqlite_master i JOIN sqlite_master t ON t.name = i.tbl_name AND t.type = 'table' WHERE i.type = 'index' AND i.sql IS NOT NULL;
CREATE VIEW IF NOT EXISTS INFORMATION_SCHEMA_TABLES AS SELECT t_dbname() AS TABLE_CATALOG, 'dbo' AS TABLE_SCHEMA, name AS TABLE_NAME, CASE type WHEN 'V' THEN 'VIEW' ELSE 'BASE TABLE' END AS TABLE_TYPE FROM sys_objects WHERE type IN ('U','V');
CREATE VIEW IF NOT EXISTS INFORMATION_SCHEMA_ROUTINES AS SELECT t_dbname() AS SPECIFIC_CATALOG, 'dbo' AS SPECIFIC_SCHEMA, name AS SPECIFIC_NAME, t_dbname() AS ROUTINE_CATALOG, 'dbo' AS ROUTINE_SCHEMA, name AS ROUTINE_NAME, CASE type WHEN 'P' THEN 'PROCEDURE' ELSE 'FUNCTION' END AS ROUTINE_TYPE, definition AS ROUTINE_DEFINITION FROM __objects;
CREATE VIEW IF NOT EXISTS INFORMATION_SCHEMA_COLUMNS AS SELECT t_dbname() AS TABLE_CATALOG, 'dbo' AS TABLE_SCHEMA, o.name AS TABLE_NAME, p.name AS COLUMN_NAME, p.cid + 1 AS ORDINAL_POSITION, p.dflt_value AS COLUMN_DEFAULT,
  CASE WHEN p.""notnull"" THEN 'NO' ELSE 'YES' END AS IS_NULLABLE, t_basetype(p.type) AS DATA_TYPE, t_typelength(p.type) AS CHARACTER_MAXIMUM_LENGTH FROM sys_objects o JOIN pragma_table_info(o.name) p WHERE o.type IN ('U','V');";

        public Database(Server server, string name, string path)
        {
            Server = server;
            Name = name;
            Connection = new SqliteConnection(new SqliteConnectionStringBuilder { DataSource = path, Pooling = false }.ToString());
            Connection.Open();
            RegisterFunctions();
            // With synchronous OFF, a power loss or system crash can lose committed writes, which
            // SQL Server's transaction log guards against.
            Execute("PRAGMA trusted_schema = ON; PRAGMA journal_mode = WAL; PRAGMA synchronous = OFF; PRAGMA busy_timeout = 10000;", null);
            Execute(Catalog, null);
        }

        #region running SQLite statements
        SqliteCommand Command(string sql, IDictionary<string, object> parameters)
        {
            var command = Connection.CreateCommand();
            command.CommandText = sql;
            if (parameters != null)
                foreach (var p in parameters) command.Parameters.AddWithValue(p.Key, p.Value ?? DBNull.Value);
            return command;
        }

        public static SqlError Wrap(SqliteException ex)
        {
            string message = ex.Message.StartsWith("SQLite Error") && ex.Message.IndexOf('\'') < ex.Message.LastIndexOf('\'')
                ? ex.Message.Substring(ex.Message.IndexOf('\'') + 1, ex.Message.LastIndexOf('\'') - ex.Message.IndexOf('\'') - 1) : ex.Message;
            if (message.Contains("UNIQUE constraint failed")) return new SqlError(2627, "Violation of PRIMARY KEY or UNIQUE KEY constraint. Cannot insert duplicate key (" + message + ").", 14);
            if (message.Contains("NOT NULL constraint failed")) return new SqlError(515, "Cannot insert the value NULL into column (" + message + "); column does not allow nulls.");
            if (message.StartsWith("no such table")) return new SqlError(208, "Invalid object name '" + message.Substring(message.IndexOf(':') + 1).Trim() + "'.");
            if (message.StartsWith("no such column")) return new SqlError(207, "Invalid column name '" + message.Substring(message.IndexOf(':') + 1).Trim() + "'.");
            // Any SQLite error not matched above becomes number 50000, the number SQL Server
            // reserves for user-raised messages, rather than the number SQL Server itself would
            // give.
            return new SqlError(50000, message);
        }

        public int Execute(string sql, IDictionary<string, object> parameters)
        {
            try
            {
                using var command = Command(sql, parameters);
                return command.ExecuteNonQuery();
            }
            catch (SqliteException ex) { throw Wrap(ex); }
        }

        public object Scalar(string sql, IDictionary<string, object> parameters)
        {
            try
            {
                using var command = Command(sql, parameters);
                object value = command.ExecuteScalar();
                return value is DBNull ? null : value;
            }
            catch (SqliteException ex) { throw Wrap(ex); }
        }

        /// <summary>Runs a query; names gets the column names, types the declared type of each column that comes straight from a table.</summary>
        public List<object[]> Query(string sql, IDictionary<string, object> parameters, out List<string> names, out List<SqlType> types, bool declared = true)
        {
            var rows = new List<object[]>();
            try
            {
                using var command = Command(sql, parameters);
                using var reader = command.ExecuteReader();
                names = Enumerable.Range(0, reader.FieldCount).Select(reader.GetName).ToList();
                types = new List<SqlType>();
                var schema = declared ? reader.GetSchemaTable().Rows.Cast<System.Data.DataRow>() : Enumerable.Empty<System.Data.DataRow>();
                foreach (System.Data.DataRow row in schema)
                {
                    string table = row["BaseTableName"] as string, column = row["BaseColumnName"] as string;
                    SqlType type = null;
                    if (!string.IsNullOrEmpty(table) && !string.IsNullOrEmpty(column) && !table.StartsWith("sqlite_"))
                        ColumnTypes(table).TryGetValue(column, out type);
                    types.Add(type);
                }
                while (reader.Read())
                {
                    var values = new object[reader.FieldCount];
                    for (int i = 0; i < values.Length; i++) values[i] = reader.IsDBNull(i) ? null : reader.GetValue(i);
                    rows.Add(values);
                }
            }
            catch (SqliteException ex) { throw Wrap(ex); }
            return rows;
        }
        #endregion

        #region catalog
        public void SchemaChanged() => m_dicColumnTypes.Clear();

        /// <summary>The declared SQL Server types of a table's columns.</summary>
        public Dictionary<string, SqlType> ColumnTypes(string table)
        {
            if (m_dicColumnTypes.TryGetValue(table, out var types)) return types;
            types = new Dictionary<string, SqlType>(StringComparer.OrdinalIgnoreCase);
            foreach (var column in Columns(table).Where(c => c.Type != null)) types[column.Name] = column.Type;
            m_dicColumnTypes[table] = types;
            return types;
        }

        public List<(string Name, SqlType Type, bool Identity)> Columns(string table)
        {
            var list = new List<(string, SqlType, bool)>();
            foreach (var row in Query("SELECT name, type, pk FROM pragma_table_info(@t)", new Dictionary<string, object> { ["@t"] = table }, out _, out _, false))
            {
                string declared = (string)row[1];
                bool identity = declared == "INTEGER" && (long)row[2] == 1;
                list.Add(((string)row[0], SqlType.Parse(declared), identity));
            }
            return list;
        }

        /// <summary>'U' table, 'V' view, 'P' procedure, 'FN' function, or null.</summary>
        public string ObjectType(string name) =>
            Scalar("SELECT type FROM sys_objects WHERE name = @n", new Dictionary<string, object> { ["@n"] = name }) as string;

        public string Definition(string name, string type) =>
            Scalar("SELECT definition FROM __objects WHERE name = @n AND type = @t", new Dictionary<string, object> { ["@n"] = name, ["@t"] = type }) as string;

        public void SaveRoutine(string name, string type, string definition, bool alter)
        {
            var p = new Dictionary<string, object> { ["@n"] = name, ["@t"] = type, ["@d"] = definition };
            if (alter)
            {
                if (Execute("UPDATE __objects SET definition = @d WHERE name = @n AND type = @t", p) == 0)
                    throw new SqlError(208, "Invalid object name '" + name + "'.");
                return;
            }
            if (ObjectType(name) != null) throw new SqlError(2714, "There is already an object named '" + name + "' in the database.");
            Execute("INSERT INTO __objects(name, type, definition, id) VALUES (@n, @t, @d, 1000000 + ifnull((SELECT max(id) FROM __objects), 0) % 1000000 + 1)", p);
        }

        /// <summary>The parsed CREATE/ALTER statement of a stored procedure or function.</summary>
        public static TSqlFragment ParseRoutine(string definition)
        {
            lock (s_dicParsed)
            {
                if (s_dicParsed.TryGetValue(definition, out var fragment)) return fragment;
                fragment = Session.Parse(definition).Batches.SelectMany(b => b.Statements).First(s => s is ProcedureStatementBodyBase);
                s_dicParsed[definition] = fragment;
                return fragment;
            }
        }

        public SqlType FunctionReturnType(string name)
        {
            string definition = Definition(name, "FN");
            return definition != null && ParseRoutine(definition) is FunctionStatementBody f && f.ReturnType is ScalarFunctionReturnType r ? SqlType.From(r.DataType) : null;
        }
        #endregion

        #region functions
        static object N(object v) => v is DBNull ? null : v;

        static SqlType TypeOf(string text)
        {
            lock (s_dicTypes)
            {
                if (!s_dicTypes.TryGetValue(text, out var type)) s_dicTypes[text] = type = SqlType.Parse(text);
                return type;
            }
        }

        static DateTime Date(object v) => SqlType.ToDate(v);

        /// <summary>
        /// The parts weekday and dw are missing from this list, so they fall through to the
        /// millisecond count, whereas SQL Server's DATEDIFF counts them as days.
        /// </summary>
        static long DateDiff(string part, DateTime a, DateTime b) => part switch
        {
            "year" or "yy" or "yyyy" => b.Year - a.Year,
            "quarter" or "qq" or "q" => (b.Year - a.Year) * 4 + (b.Month - 1) / 3 - (a.Month - 1) / 3,
            "month" or "mm" or "m" => (b.Year - a.Year) * 12 + b.Month - a.Month,
            "day" or "dd" or "d" or "dayofyear" or "dy" or "y" => (long)(b.Date - a.Date).TotalDays,
            "week" or "wk" or "ww" => (long)Math.Floor((b.Date.AddDays(-(int)b.DayOfWeek) - a.Date.AddDays(-(int)a.DayOfWeek)).TotalDays / 7),
            "hour" or "hh" => (long)(Trunc(b, TimeSpan.TicksPerHour) - Trunc(a, TimeSpan.TicksPerHour)) / TimeSpan.TicksPerHour,
            "minute" or "mi" or "n" => (long)(Trunc(b, TimeSpan.TicksPerMinute) - Trunc(a, TimeSpan.TicksPerMinute)) / TimeSpan.TicksPerMinute,
            "second" or "ss" or "s" => (long)(Trunc(b, TimeSpan.TicksPerSecond) - Trunc(a, TimeSpan.TicksPerSecond)) / TimeSpan.TicksPerSecond,
            _ => (long)(b - a).TotalMilliseconds
        };

        static long Trunc(DateTime d, long unit) => d.Ticks - d.Ticks % unit;

        static DateTime DateAdd(string part, long n, DateTime d) => part switch
        {
            "year" or "yy" or "yyyy" => d.AddYears((int)n),
            "quarter" or "qq" or "q" => d.AddMonths((int)n * 3),
            "month" or "mm" or "m" => d.AddMonths((int)n),
            "day" or "dd" or "d" or "dayofyear" or "dy" or "y" or "weekday" or "dw" => d.AddDays(n),
            "week" or "wk" or "ww" => d.AddDays(7 * n),
            "hour" or "hh" => d.AddHours(n),
            "minute" or "mi" or "n" => d.AddMinutes(n),
            "second" or "ss" or "s" => d.AddSeconds(n),
            _ => d.AddMilliseconds(n)
        };

        static long DatePart(string part, DateTime d) => part switch
        {
            "year" or "yy" or "yyyy" => d.Year,
            "quarter" or "qq" or "q" => (d.Month - 1) / 3 + 1,
            "month" or "mm" or "m" => d.Month,
            "dayofyear" or "dy" or "y" => d.DayOfYear,
            "day" or "dd" or "d" => d.Day,
            "weekday" or "dw" => (int)d.DayOfWeek + 1,
            "week" or "wk" or "ww" => CultureInfo.InvariantCulture.Calendar.GetWeekOfYear(d, CalendarWeekRule.FirstDay, DayOfWeek.Sunday),
            "hour" or "hh" => d.Hour,
            "minute" or "mi" or "n" => d.Minute,
            "second" or "ss" or "s" => d.Second,
            _ => d.Millisecond
        };

        static bool IsNumber(object v) => v is long or double;

        /// <summary>T-SQL '+': adds numbers, joins strings.</summary>
        static object Add(object a, object b)
        {
            a = N(a); b = N(b);
            if (a == null || b == null) return null;
            if (a is long la && b is long lb) return la + lb;
            if (IsNumber(a) && IsNumber(b)) return Convert.ToDouble(a) + Convert.ToDouble(b);
            if (a is string sa && b is string sb) return sa + sb;
            if (a is byte[] ba && b is byte[] bb) return ba.Concat(bb).ToArray();
            object text = a is string ? a : b, number = a is string ? b : a;
            if (double.TryParse((string)text, NumberStyles.Float, CultureInfo.InvariantCulture, out double d))
                return number is long l && d == Math.Floor(d) ? (object)((long)d + l) : d + Convert.ToDouble(number);
            if (DateTime.TryParse((string)text, CultureInfo.InvariantCulture, DateTimeStyles.None, out DateTime dt))
                return SqlType.FormatDate(dt.AddDays(Convert.ToDouble(number)));
            throw new SqlError(245, "Conversion failed when converting the varchar value '" + text + "' to data type int.");
        }

        void RegisterFunctions()
        {
            var c = Connection;
            c.CreateFunction("t_dbname", () => Name);
            c.CreateFunction("t_getdate", () => SqlType.FormatDate(DateTime.Now));
            c.CreateFunction("t_getutcdate", () => SqlType.FormatDate(DateTime.UtcNow));
            c.CreateFunction("t_newid", () => Guid.NewGuid().ToString().ToUpperInvariant());
            c.CreateFunction("t_len", (object v) => N(v) switch
            {
                null => (object)null,
                string s => (long)s.TrimEnd(' ').Length,
                byte[] b => (long)b.Length,
                var o => (long)Convert.ToString(o, CultureInfo.InvariantCulture).Length
            });
            // Every string counts two bytes per character and every value that is neither string
            // nor binary counts eight bytes; SQL Server counts one byte per varchar character and
            // the type's own size, such as 4 for int.
            c.CreateFunction("t_datalength", (object v) => N(v) switch
            {
                null => (object)null,
                string s => (long)s.Length * 2,
                byte[] b => (long)b.Length,
                _ => 8L
            });
            // Matching always ignores case, here and in t_replace, where SQL Server follows the
            // collation.
            c.CreateFunction("t_charindex", (object[] a) =>
            {
                if (a.Length < 2 || N(a[0]) == null || N(a[1]) == null) return (object)null;
                int start = a.Length > 2 && N(a[2]) != null ? Math.Max(0, (int)Convert.ToInt64(a[2]) - 1) : 0;
                string s = Convert.ToString(a[1], CultureInfo.InvariantCulture);
                if (start > s.Length) return 0L;
                return (long)s.IndexOf(Convert.ToString(a[0], CultureInfo.InvariantCulture), start, StringComparison.OrdinalIgnoreCase) + 1;
            });
            // A negative length gives an empty string here; SQL Server raises an invalid-length
            // error.
            c.CreateFunction("t_right", (object s, object n) =>
            {
                if (N(s) == null || N(n) == null) return (object)null;
                string text = Convert.ToString(s, CultureInfo.InvariantCulture);
                int count = (int)Math.Min(Convert.ToInt64(n), text.Length);
                return text.Substring(text.Length - Math.Max(0, count));
            });
            c.CreateFunction("t_replace", (object s, object find, object with) =>
            {
                if (N(s) == null || N(find) == null || N(with) == null) return (object)null;
                string f = Convert.ToString(find, CultureInfo.InvariantCulture);
                string text = Convert.ToString(s, CultureInfo.InvariantCulture);
                if (f.Length == 0) return text;
                string replacement = Convert.ToString(with, CultureInfo.InvariantCulture);
                return Regex.Replace(text, Regex.Escape(f), _ => replacement, RegexOptions.IgnoreCase);
            });
            // A negative count gives an empty string here, and likewise in t_space; SQL Server's
            // REPLICATE and SPACE return NULL.
            c.CreateFunction("t_replicate", (object s, object n) => N(s) == null || N(n) == null ? null : string.Concat(Enumerable.Repeat((string)Convert.ToString(s), (int)Math.Max(0, Convert.ToInt64(n)))));
            c.CreateFunction("t_space", (object n) => N(n) == null ? null : new string(' ', (int)Math.Max(0, Convert.ToInt64(n))));
            // Only strings that double.TryParse accepts count as numeric, so text such as '$',
            // which SQL Server's ISNUMERIC reports as 1, gives 0 here.
            c.CreateFunction("t_isnumeric", (object v) => N(v) is long or double || N(v) is string s && double.TryParse(s, NumberStyles.Float, CultureInfo.InvariantCulture, out _) ? 1L : 0L);
            c.CreateFunction("t_floor", (object v) => N(v) switch { null => (object)null, long l => l, var o => Math.Floor(Convert.ToDouble(o)) });
            c.CreateFunction("t_ceiling", (object v) => N(v) switch { null => (object)null, long l => l, var o => Math.Ceiling(Convert.ToDouble(o)) });
            c.CreateFunction("t_power", (object a, object b) => N(a) == null || N(b) == null ? (object)null : Math.Pow(Convert.ToDouble(a), Convert.ToDouble(b)));
            c.CreateFunction("t_dateadd", (string part, object n, object d) => N(n) == null || N(d) == null ? null : SqlType.FormatDate(DateAdd(part, Convert.ToInt64(n), Date(d))));
            c.CreateFunction("t_datediff", (string part, object a, object b) => N(a) == null || N(b) == null ? (object)null : DateDiff(part, Date(a), Date(b)));
            c.CreateFunction("t_datepart", (string part, object d) => N(d) == null ? (object)null : DatePart(part, Date(d)));
            c.CreateFunction("t_add", (object a, object b) => Add(a, b));
            c.CreateFunction("t_div", (object a, object b) => (N(a), N(b)) switch
            {
                (null, _) or (_, null) => null,
                (_, long l) when l == 0 => throw new SqlError(8134, "Divide by zero error encountered."),
                (_, double d) when d == 0 => throw new SqlError(8134, "Divide by zero error encountered."),
                (long x, long y) => x / y,
                var (x, y) => (object)(Convert.ToDouble(x) / Convert.ToDouble(y))
            });
            c.CreateFunction("t_conv", (object v, string type) => TypeOf(type).ToStore(N(v)));
            c.CreateFunction("t_basetype", (string type) => TypeOf(type)?.Name);
            c.CreateFunction("t_typelength", (string type) => TypeOf(type) is SqlType t && (t.IsString || t.IsBinary) ? (object)(long)t.Length : null);
            // Any database or schema prefix is dropped, so a name such as otherdb..T is looked up
            // in this database, and a temporary name such as tempdb..#t gives null; SQL Server
            // resolves both.
            c.CreateFunction("t_object_id", (object[] a) =>
            {
                if (a.Length == 0 || N(a[0]) is not string name) return (object)null;
                name = name.Split('.').Last().Trim('[', ']', '"');
                if (name.StartsWith("#")) return null;
                return Scalar("SELECT object_id FROM sys_objects WHERE name = @n", new Dictionary<string, object> { ["@n"] = name });
            });
            c.CreateFunction("t_db_id", (object[] a) =>
            {
                string name = a.Length > 0 && N(a[0]) is string s ? s : Name;
                // Database IDs are positions in the name list, sorted with master first and the
                // rest alphabetically, so creating or dropping a database can renumber the others;
                // SQL Server gives master 1 and keeps each database's ID fixed.
                int index = Server.DatabaseNames().ToList().FindIndex(n => n.Equals(name, StringComparison.OrdinalIgnoreCase));
                return index < 0 ? null : (object)(long)(index + 1);
            });
            c.CreateFunction("t_udf", (object[] a) => Session.Current.CallFunction((string)a[0], a.Skip(1).Select(N).ToList()));
        }
        #endregion
    }

    /// <summary>A declared T-SQL variable.</summary>
    public class Variable
    {
        public SqlType Type;
        public object Value;
    }

    /// <summary>The variables of one batch, procedure or function call.</summary>
    public class Frame
    {
        readonly Dictionary<string, Variable> m_dicVariables = new(StringComparer.OrdinalIgnoreCase);
        public object ReturnValue;

        public void Declare(string name, SqlType type, object value)
        {
            if (m_dicVariables.ContainsKey(name)) throw new SqlError(134, "The variable name '" + name + "' has already been declared. Variable names must be unique within a query batch or stored procedure.", 15);
            m_dicVariables[name] = new Variable { Type = type, Value = type.ToStore(value) };
        }

        public Variable Get(string name) =>
            m_dicVariables.TryGetValue(name, out var v) ? v : throw new SqlError(137, "Must declare the scalar variable \"" + name + "\".", 15);

        public void Set(string name, object value)
        {
            Variable v = Get(name);
            v.Value = v.Type.ToStore(value);
        }
    }
}
