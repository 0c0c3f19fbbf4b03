// Stand-in for Microsoft SQL Server: turns parsed T-SQL queries and expressions into SQLite SQL,
// with T-SQL variables passed as SQLite parameters.
using Microsoft.SqlServer.TransactSql.ScriptDom;

namespace SqlServerStandIn
{
    /// <summary>A result column: its name and its SQL Server type (null: decide from the values).</summary>
    public class ResultColumn
    {
        public string Name;
        public SqlType Type;
        public bool Star;
        public string Alias;
    }

    /// <summary>Translates one statement's queries and expressions to SQLite SQL.</summary>
    public class Translator
    {
        readonly Session m_session;
        public readonly Dictionary<string, object> Parameters = new(StringComparer.OrdinalIgnoreCase);
        readonly List<List<(string Alias, string Table)>> m_lstScopes = new();
        readonly Dictionary<string, List<ResultColumn>> m_dicDerived = new(StringComparer.OrdinalIgnoreCase);
        readonly bool m_blnInline;

        public Translator(Session session, bool inline = false)
        {
            m_session = session;
            m_blnInline = inline;
        }

        public static string Q(string name) => "\"" + name.Replace("\"", "\"\"") + "\"";
        static string Literal(string text) => "'" + text.Replace("'", "''") + "'";

        string Param(object value)
        {
            if (m_blnInline) return value == null ? "NULL" : value is string s ? Literal(s) : Convert.ToString(value, System.Globalization.CultureInfo.InvariantCulture);
            string name = "@p" + Parameters.Count;
            Parameters[name] = value;
            return name;
        }

        #region names
        /// <summary>The SQLite table (or system view) for a table name; alias is the name T-SQL code uses.</summary>
        public string Table(SchemaObjectName name, out string alias)
        {
            string schema = name.SchemaIdentifier?.Value?.ToLowerInvariant();
            string baseName = name.BaseIdentifier.Value;
            alias = baseName;
            if (schema == "information_schema") return Q("INFORMATION_SCHEMA_" + baseName.ToUpperInvariant());
            if (baseName.Equals("sysdatabases", StringComparison.OrdinalIgnoreCase) || schema == "sys" && baseName.Equals("databases", StringComparison.OrdinalIgnoreCase))
            {
                // Each row carries only name, database_id and dbid, numbered by the order of the
                // server's database list; SQL Server's sysdatabases and sys.databases have many
                // more columns.
                var rows = m_session.Server.DatabaseNames().Select((n, i) => "SELECT " + Literal(n) + " COLLATE NOCASE AS name, " + (i + 1) + " AS database_id, " + (i + 1) + " AS dbid");
                return "(" + string.Join(" UNION ALL ", rows) + ")";
            }
            if (schema == "sys") return Q("sys_" + baseName.ToLowerInvariant());
            return Q(baseName);
        }

        public static string Name(SchemaObjectName name) => name.BaseIdentifier.Value;
        #endregion

        #region queries
        /// <summary>Translates a query; columns receives the result columns when not null.</summary>
        public string Query(QueryExpression query, List<ResultColumn> columns = null, List<string> assignTo = null)
        {
            switch (query)
            {
                case QuerySpecification spec:
                    return Spec(spec, columns, assignTo);
                case BinaryQueryExpression binary:
                    {
                        string op = binary.BinaryQueryExpressionType switch
                        {
                            BinaryQueryExpressionType.Union => binary.All ? " UNION ALL " : " UNION ",
                            BinaryQueryExpressionType.Except => " EXCEPT ",
                            _ => " INTERSECT "
                        };
                        string sql = Member(binary.FirstQueryExpression, columns) + op + Member(binary.SecondQueryExpression, null);
                        return sql + OrderBy(binary.OrderByClause);
                    }
                case QueryParenthesisExpression paren:
                    return "SELECT * FROM (" + Query(paren.QueryExpression, columns) + ")" + OrderBy(paren.OrderByClause);
            }
            throw new SqlError(102, "Query form not supported: " + query.GetType().Name);
        }

        string Member(QueryExpression query, List<ResultColumn> columns)
        {
            if (query is QuerySpecification spec && spec.TopRowFilter == null && spec.OrderByClause == null) return Spec(spec, columns, null);
            return "SELECT * FROM (" + Query(query, columns) + ")";
        }

        string Spec(QuerySpecification spec, List<ResultColumn> columns, List<string> assignTo)
        {
            m_lstScopes.Add(new List<(string, string)>());
            try
            {
                string from = spec.FromClause == null ? "" : " FROM " + string.Join(", ", spec.FromClause.TableReferences.Select(From));
                var parts = new List<string>();
                int index = 0;
                foreach (SelectElement element in spec.SelectElements)
                {
                    switch (element)
                    {
                        case SelectStarExpression star:
                            parts.Add(star.Qualifier == null ? "*" : Q(star.Qualifier.Identifiers.Last().Value) + ".*");
                            columns?.Add(new ResultColumn { Star = true });
                            break;
                        case SelectScalarExpression scalar:
                            {
                                string alias = scalar.ColumnName?.Value ?? (scalar.Expression as ColumnReferenceExpression)?.MultiPartIdentifier?.Identifiers.Last().Value;
                                parts.Add(Expr(scalar.Expression) + " AS " + Q(alias ?? "c" + index));
                                columns?.Add(new ResultColumn { Name = alias ?? "", Type = TypeOf(scalar.Expression), Alias = alias ?? "c" + index });
                                break;
                            }
                        case SelectSetVariable set:
                            if (assignTo == null) throw new SqlError(141, "A SELECT statement that assigns a value to a variable must not be combined with data-retrieval operations.");
                            if (set.AssignmentKind != AssignmentKind.Equals)
                                parts.Add(Expr(new BinaryExpression { FirstExpression = set.Variable, SecondExpression = set.Expression, BinaryExpressionType = Compound(set.AssignmentKind) }));
                            else parts.Add(Expr(set.Expression));
                            assignTo.Add(set.Variable.Name);
                            break;
                    }
                    index++;
                }
                var sql = new System.Text.StringBuilder("SELECT ");
                if (spec.UniqueRowFilter == UniqueRowFilter.Distinct) sql.Append("DISTINCT ");
                sql.Append(string.Join(", ", parts)).Append(from);
                if (spec.WhereClause != null) sql.Append(" WHERE ").Append(Bool(spec.WhereClause.SearchCondition));
                if (spec.GroupByClause != null)
                    sql.Append(" GROUP BY ").Append(string.Join(", ", spec.GroupByClause.GroupingSpecifications.Select(g => g is ExpressionGroupingSpecification e ? Expr(e.Expression) : throw new SqlError(102, "GROUP BY form not supported"))));
                if (spec.HavingClause != null) sql.Append(" HAVING ").Append(Bool(spec.HavingClause.SearchCondition));
                sql.Append(OrderBy(spec.OrderByClause));
                // TOP with PERCENT adds no LIMIT here, so every row comes back, whereas SQL Server
                // returns only that share of the rows; WITH TIES is not looked at either.
                if (spec.TopRowFilter != null && !spec.TopRowFilter.Percent) sql.Append(" LIMIT ").Append(Expr(spec.TopRowFilter.Expression));
                return sql.ToString();
            }
            finally
            {
                m_lstScopes.RemoveAt(m_lstScopes.Count - 1);
            }
        }

        string OrderBy(OrderByClause clause)
        {
            if (clause == null) return "";
            return " ORDER BY " + string.Join(", ", clause.OrderByElements.Select(o => Expr(o.Expression) + (o.SortOrder == SortOrder.Descending ? " DESC" : "")));
        }

        public static BinaryExpressionType Compound(AssignmentKind kind) => kind switch
        {
            AssignmentKind.AddEquals => BinaryExpressionType.Add,
            AssignmentKind.SubtractEquals => BinaryExpressionType.Subtract,
            AssignmentKind.MultiplyEquals => BinaryExpressionType.Multiply,
            AssignmentKind.DivideEquals => BinaryExpressionType.Divide,
            _ => BinaryExpressionType.Modulo
        };

        public void PushScope() => m_lstScopes.Add(new List<(string, string)>());

        public string From(TableReference reference)
        {
            switch (reference)
            {
                case NamedTableReference named:
                    {
                        string table = Table(named.SchemaObject, out string alias);
                        alias = named.Alias?.Value ?? alias;
                        m_lstScopes.Last().Add((alias, table.StartsWith("\"") ? table.Trim('"') : null));
                        return table + " AS " + Q(alias);
                    }
                case QualifiedJoin join:
                    {
                        string kind = join.QualifiedJoinType switch
                        {
                            QualifiedJoinType.Inner => " INNER JOIN ",
                            QualifiedJoinType.LeftOuter => " LEFT JOIN ",
                            QualifiedJoinType.RightOuter => " RIGHT JOIN ",
                            _ => " FULL JOIN "
                        };
                        string left = From(join.FirstTableReference), right = From(join.SecondTableReference);
                        return left + kind + right + " ON " + Bool(join.SearchCondition);
                    }
                case UnqualifiedJoin cross when cross.UnqualifiedJoinType == UnqualifiedJoinType.CrossJoin:
                    // CROSS JOIN is the only unqualified join handled; CROSS APPLY and OUTER
                    // APPLY, valid in SQL Server, fall through to the error below.
                    return From(cross.FirstTableReference) + " CROSS JOIN " + From(cross.SecondTableReference);
                case QueryDerivedTable derived:
                    {
                        var columns = new List<ResultColumn>();
                        string sql = "(" + Query(derived.QueryExpression, columns) + ") AS " + Q(derived.Alias.Value);
                        m_dicDerived[derived.Alias.Value] = columns;
                        m_lstScopes.Last().Add((derived.Alias.Value, null));
                        return sql;
                    }
                case JoinParenthesisTableReference paren:
                    return "(" + From(paren.Join) + ")";
            }
            throw new SqlError(102, "FROM form not supported: " + reference.GetType().Name);
        }
        #endregion

        #region expressions
        public string Expr(ScalarExpression e)
        {
            switch (e)
            {
                case null: return "NULL";
                case NullLiteral: return "NULL";
                case StringLiteral s: return Literal(s.Value);
                case BinaryLiteral b:
                    {
                        string hex = b.Value.StartsWith("0x", StringComparison.OrdinalIgnoreCase) ? b.Value.Substring(2) : b.Value;
                        return "X'" + (hex.Length % 2 == 1 ? "0" + hex : hex) + "'";
                    }
                case Literal literal: return literal.Value;
                case VariableReference v: return Param(m_session.Frame.Get(v.Name).Value);
                case GlobalVariableExpression g: return Param(m_session.Global(g.Name));
                case ColumnReferenceExpression c:
                    {
                        if (c.ColumnType == ColumnType.Wildcard) return "*";
                        var ids = c.MultiPartIdentifier.Identifiers;
                        if (ids.Count == 1) return Q(ids[0].Value);
                        return Q(ids[ids.Count - 2].Value) + "." + Q(ids[ids.Count - 1].Value);
                    }
                case ParenthesisExpression p: return "(" + Expr(p.Expression) + ")";
                case UnaryExpression u:
                    return (u.UnaryExpressionType == UnaryExpressionType.Negative ? "-" : u.UnaryExpressionType == UnaryExpressionType.BitwiseNot ? "~" : "+") + "(" + Expr(u.Expression) + ")";
                case BinaryExpression b:
                    {
                        string l = Expr(b.FirstExpression), r = Expr(b.SecondExpression);
                        switch (b.BinaryExpressionType)
                        {
                            case BinaryExpressionType.Add:
                                {
                                    SqlType lt = TypeOf(b.FirstExpression), rt = TypeOf(b.SecondExpression);
                                    if (lt != null && rt != null && (lt.IsString || rt.IsString) && !(lt.IsNumeric || rt.IsNumeric)) return "(" + l + " || " + r + ")";
                                    if (lt != null && rt != null && lt.IsNumeric && rt.IsNumeric) return "(" + l + " + " + r + ")";
                                    if (lt != null && lt.IsDate && rt != null && rt.IsNumeric) return "t_dateadd('ms', round((" + r + ") * 86400000), " + l + ")";
                                    return "t_add(" + l + ", " + r + ")";
                                }
                            case BinaryExpressionType.Subtract:
                                return TypeOf(b.FirstExpression) is { IsDate: true } && TypeOf(b.SecondExpression) is { IsNumeric: true }
                                    ? "t_dateadd('ms', -round((" + r + ") * 86400000), " + l + ")" : "(" + l + " - " + r + ")";
                            case BinaryExpressionType.Multiply: return "(" + l + " * " + r + ")";
                            case BinaryExpressionType.Divide: return "t_div(" + l + ", " + r + ")";
                            case BinaryExpressionType.Modulo: return "(" + l + " % " + r + ")";
                            case BinaryExpressionType.BitwiseAnd: return "(" + l + " & " + r + ")";
                            case BinaryExpressionType.BitwiseOr: return "(" + l + " | " + r + ")";
                            default: return "((" + l + " | " + r + ") - (" + l + " & " + r + "))";
                        }
                    }
                case FunctionCall f: return Function(f);
                case LeftFunctionCall left: return "substr(" + Expr(left.Parameters[0]) + ", 1, " + Expr(left.Parameters[1]) + ")";
                case RightFunctionCall right: return "t_right(" + Expr(right.Parameters[0]) + ", " + Expr(right.Parameters[1]) + ")";
                case CastCall cast: return Cast(Expr(cast.Parameter), SqlType.From(cast.DataType));
                // The CONVERT style argument is not read, so date and number formats that SQL
                // Server picks by style come out the same as a plain CAST.
                case ConvertCall convert: return Cast(Expr(convert.Parameter), SqlType.From(convert.DataType));
                // TRY_CAST gets the same translation as CAST, with no step that turns a failed
                // conversion into NULL as SQL Server does.
                case TryCastCall tryCast: return Cast(Expr(tryCast.Parameter), SqlType.From(tryCast.DataType));
                case SearchedCaseExpression sc:
                    return "CASE" + string.Concat(sc.WhenClauses.Select(w => " WHEN " + Bool(w.WhenExpression) + " THEN " + Expr(w.ThenExpression)))
                        + (sc.ElseExpression != null ? " ELSE " + Expr(sc.ElseExpression) : "") + " END";
                case SimpleCaseExpression simple:
                    return "CASE " + Expr(simple.InputExpression) + string.Concat(simple.WhenClauses.Select(w => " WHEN " + Expr(w.WhenExpression) + " THEN " + Expr(w.ThenExpression)))
                        + (simple.ElseExpression != null ? " ELSE " + Expr(simple.ElseExpression) : "") + " END";
                case CoalesceExpression co: return "coalesce(" + string.Join(", ", co.Expressions.Select(Expr)) + ")";
                case NullIfExpression ni: return "nullif(" + Expr(ni.FirstExpression) + ", " + Expr(ni.SecondExpression) + ")";
                case IIfCall iif: return "CASE WHEN " + Bool(iif.Predicate) + " THEN " + Expr(iif.ThenExpression) + " ELSE " + Expr(iif.ElseExpression) + " END";
                case ScalarSubquery sub: return "(" + Query(sub.QueryExpression) + ")";
                case ParameterlessCall pc:
                    // Every parameterless call except CURRENT_TIMESTAMP becomes the fixed text
                    // 'dbo'; in SQL Server, USER, SESSION_USER and SYSTEM_USER return the caller's
                    // user or login name.
                    return pc.ParameterlessCallType == ParameterlessCallType.CurrentTimestamp ? "t_getdate()" : "'dbo'";
            }
            throw new SqlError(102, "Expression not supported: " + e.GetType().Name);
        }

        static string Cast(string value, SqlType type)
        {
            if (type.IsInteger) return "CAST(" + value + " AS INTEGER)";
            if (type.IsFloat) return "CAST(" + value + " AS REAL)";
            // Decimal targets pass through REAL before rounding, so results can carry
            // floating-point error, while SQL Server keeps exact decimal digits.
            if (type.IsDecimal) return "round(CAST(" + value + " AS REAL), " + type.Scale + ")";
            return "t_conv(" + value + ", " + Literal(type.ToString()) + ")";
        }

        static readonly Dictionary<string, string> s_dicSameFunctions = new(StringComparer.OrdinalIgnoreCase)
        {
            ["isnull"] = "ifnull", ["coalesce"] = "coalesce", ["nullif"] = "nullif", ["substring"] = "substr", ["upper"] = "upper",
            ["lower"] = "lower", ["ltrim"] = "ltrim", ["rtrim"] = "rtrim", ["trim"] = "trim", ["replace"] = "t_replace", ["abs"] = "abs",
            ["sum"] = "sum", ["min"] = "min", ["max"] = "max", ["avg"] = "avg", ["count"] = "count", ["count_big"] = "count",
            ["getdate"] = "t_getdate", ["current_timestamp"] = "t_getdate", ["sysdatetime"] = "t_getdate", ["getutcdate"] = "t_getutcdate",
            ["sysutcdatetime"] = "t_getutcdate", ["newid"] = "t_newid", ["len"] = "t_len", ["datalength"] = "t_datalength",
            ["charindex"] = "t_charindex", ["object_id"] = "t_object_id", ["db_id"] = "t_db_id", ["floor"] = "t_floor",
            ["ceiling"] = "t_ceiling", ["replicate"] = "t_replicate", ["space"] = "t_space", ["isnumeric"] = "t_isnumeric", ["power"] = "t_power", ["nchar"] = "char",
        };

        string Function(FunctionCall f)
        {
            string name = f.FunctionName.Value.ToLowerInvariant();
            var args = f.Parameters;
            if (f.CallTarget == null)
            {
                switch (name)
                {
                    case "dateadd": return "t_dateadd(" + Literal(DatePart(args[0])) + ", " + Expr(args[1]) + ", " + Expr(args[2]) + ")";
                    case "datediff": return "t_datediff(" + Literal(DatePart(args[0])) + ", " + Expr(args[1]) + ", " + Expr(args[2]) + ")";
                    case "datepart": return "t_datepart(" + Literal(DatePart(args[0])) + ", " + Expr(args[1]) + ")";
                    case "year": case "month": case "day": return "t_datepart('" + name + "', " + Expr(args[0]) + ")";
                    // Only the first two arguments reach SQLite; a third ROUND argument, which in
                    // SQL Server makes a nonzero value truncate instead of round, is dropped.
                    case "round": return "round(" + Expr(args[0]) + ", " + Expr(args[1]) + ")";
                    // STR ignores its length and decimals arguments and pads nothing; SQL Server
                    // right-aligns in a 10-character field and rounds to a whole number by
                    // default, so STR(3.7) is nine spaces then 4.
                    case "str": return "CAST(" + Expr(args[0]) + " AS TEXT)";
                    // SCOPE_IDENTITY reads the same value as @@IDENTITY; SQL Server limits it to
                    // the current scope, so identities made by triggers do not count for it.
                    case "scope_identity": return Param(m_session.Global("@@IDENTITY"));
                    case "ident_current": return "(SELECT seq FROM sqlite_sequence WHERE name = " + Expr(args[0]) + ")";
                    case "db_name": return Param(m_session.Database.Name);
                    // Fixed 'dbo' for every caller, unlike SQL Server, which returns the current
                    // user or login name.
                    case "user_name": case "suser_sname": case "suser_name": case "current_user": return "'dbo'";
                    case "error_message": return Param(m_session.CaughtError?.Message);
                    case "error_number": return Param((long?)m_session.CaughtError?.Number);
                    case "error_severity": return Param((long?)m_session.CaughtError?.Severity);
                    case "error_state": return Param((long?)m_session.CaughtError?.State);
                    // Always 1, whereas SQL Server reports the line where the caught error
                    // happened.
                    case "error_line": return Param(1L);
                    // Always NULL, whereas SQL Server names the procedure or trigger in which the
                    // caught error happened.
                    case "error_procedure": return "NULL";
                    // Gives only 1 or 0; SQL Server also returns -1 when the open transaction can
                    // no longer be committed.
                    case "xact_state": return Param(m_session.TranCount > 0 ? 1L : 0L);
                }
                if (s_dicSameFunctions.TryGetValue(name, out string sqlite))
                {
                    string distinct = f.UniqueRowFilter == UniqueRowFilter.Distinct ? "DISTINCT " : "";
                    return sqlite + "(" + distinct + string.Join(", ", args.Select(Expr)) + ")";
                }
            }
            if (m_session.Database.ObjectType(name) == "FN")
                return "t_udf(" + Literal(name) + string.Concat(args.Select(a => ", " + Expr(a))) + ")";
            throw new SqlError(195, "'" + f.FunctionName.Value + "' is not a recognized built-in function name.");
        }

        static string DatePart(ScalarExpression e) => e switch
        {
            ColumnReferenceExpression c => c.MultiPartIdentifier.Identifiers.Last().Value.ToLowerInvariant(),
            StringLiteral s => s.Value.ToLowerInvariant(),
            _ => e.ScriptTokenStream[e.FirstTokenIndex].Text.ToLowerInvariant()
        };

        public string Bool(BooleanExpression b)
        {
            switch (b)
            {
                case BooleanComparisonExpression c:
                    {
                        string op = c.ComparisonType switch
                        {
                            BooleanComparisonType.Equals => " = ",
                            BooleanComparisonType.GreaterThan => " > ",
                            BooleanComparisonType.LessThan => " < ",
                            BooleanComparisonType.GreaterThanOrEqualTo or BooleanComparisonType.NotLessThan => " >= ",
                            BooleanComparisonType.LessThanOrEqualTo or BooleanComparisonType.NotGreaterThan => " <= ",
                            _ => " <> "
                        };
                        return Expr(c.FirstExpression) + op + Expr(c.SecondExpression);
                    }
                case BooleanBinaryExpression bin:
                    return "(" + Bool(bin.FirstExpression) + (bin.BinaryExpressionType == BooleanBinaryExpressionType.And ? " AND " : " OR ") + Bool(bin.SecondExpression) + ")";
                case BooleanNotExpression not: return "NOT (" + Bool(not.Expression) + ")";
                case BooleanParenthesisExpression p: return "(" + Bool(p.Expression) + ")";
                case BooleanIsNullExpression isNull: return Expr(isNull.Expression) + (isNull.IsNot ? " IS NOT NULL" : " IS NULL");
                case LikePredicate like:
                    return Expr(like.FirstExpression) + (like.NotDefined ? " NOT LIKE " : " LIKE ") + Expr(like.SecondExpression)
                        + (like.EscapeExpression != null ? " ESCAPE " + Expr(like.EscapeExpression) : "");
                case InPredicate inPredicate:
                    return Expr(inPredicate.Expression) + (inPredicate.NotDefined ? " NOT IN (" : " IN (")
                        + (inPredicate.Subquery != null ? Query(inPredicate.Subquery.QueryExpression) : string.Join(", ", inPredicate.Values.Select(Expr))) + ")";
                case ExistsPredicate exists: return "EXISTS (" + Query(exists.Subquery.QueryExpression) + ")";
                case BooleanTernaryExpression t:
                    return Expr(t.FirstExpression) + (t.TernaryExpressionType == BooleanTernaryExpressionType.NotBetween ? " NOT BETWEEN " : " BETWEEN ")
                        + Expr(t.SecondExpression) + " AND " + Expr(t.ThirdExpression);
            }
            throw new SqlError(102, "Condition not supported: " + b.GetType().Name);
        }
        #endregion

        #region static types
        /// <summary>The SQL Server type of an expression where it can be told without running it.</summary>
        public SqlType TypeOf(ScalarExpression e)
        {
            switch (e)
            {
                case IntegerLiteral: return SqlType.Int;
                // Only the digits after the point shape this type; SQL Server also sizes the
                // precision from all the digits, so 12.345 is decimal(5,3) there.
                case NumericLiteral n: return new SqlType("decimal", 0, 38, n.Value.Contains('.') ? n.Value.Length - n.Value.IndexOf('.') - 1 : 0);
                case MoneyLiteral: return new SqlType("money");
                case RealLiteral: return SqlType.Float;
                case StringLiteral: return SqlType.NVarChar;
                case BinaryLiteral: return SqlType.VarBinaryMax;
                case VariableReference v: return m_session.Frame.Get(v.Name).Type;
                // Every global variable other than @@IDENTITY is typed int here, though SQL
                // Server's @@VERSION and @@SERVERNAME are nvarchar.
                case GlobalVariableExpression g: return g.Name.Equals("@@IDENTITY", StringComparison.OrdinalIgnoreCase) ? new SqlType("numeric", 0, 38, 0) : SqlType.Int;
                case ColumnReferenceExpression c: return ColumnTypeOf(c);
                case ParenthesisExpression p: return TypeOf(p.Expression);
                case UnaryExpression u: return TypeOf(u.Expression);
                case CastCall cast: return SqlType.From(cast.DataType);
                case ConvertCall convert: return SqlType.From(convert.DataType);
                case TryCastCall tryCast: return SqlType.From(tryCast.DataType);
                case LeftFunctionCall or RightFunctionCall: return SqlType.NVarChar;
                case SearchedCaseExpression sc: return sc.WhenClauses.Select(w => TypeOf(w.ThenExpression)).FirstOrDefault(t => t != null) ?? TypeOf(sc.ElseExpression);
                case SimpleCaseExpression simple: return simple.WhenClauses.Select(w => TypeOf(w.ThenExpression)).FirstOrDefault(t => t != null) ?? TypeOf(simple.ElseExpression);
                case CoalesceExpression co: return co.Expressions.Select(TypeOf).FirstOrDefault(t => t != null);
                case NullIfExpression ni: return TypeOf(ni.FirstExpression);
                case IIfCall iif: return TypeOf(iif.ThenExpression) ?? TypeOf(iif.ElseExpression);
                case ParameterlessCall pc: return pc.ParameterlessCallType == ParameterlessCallType.CurrentTimestamp ? SqlType.DateTime : SqlType.NVarChar;
                case ScalarSubquery sub when sub.QueryExpression is QuerySpecification spec && spec.SelectElements.Count == 1 && spec.SelectElements[0] is SelectScalarExpression only:
                    {
                        PushScope();
                        try
                        {
                            if (spec.FromClause != null) foreach (var r in spec.FromClause.TableReferences) From(r);
                            return TypeOf(only.Expression);
                        }
                        finally { m_lstScopes.RemoveAt(m_lstScopes.Count - 1); }
                    }
                case BinaryExpression b:
                    {
                        SqlType l = TypeOf(b.FirstExpression), r = TypeOf(b.SecondExpression);
                        if (l == null || r == null) return null;
                        if (l.IsString || r.IsString) return l.IsNumeric ? l : r.IsNumeric ? r : SqlType.NVarCharMax;
                        if (l.IsDate || r.IsDate) return SqlType.DateTime;
                        if (l.IsFloat || r.IsFloat) return SqlType.Float;
                        if (l.IsDecimal || r.IsDecimal) return l.IsDecimal ? l : r;
                        if (l.Name == "bigint" || r.Name == "bigint") return SqlType.BigInt;
                        return SqlType.Int;
                    }
                case FunctionCall f:
                    {
                        string name = f.FunctionName.Value.ToLowerInvariant();
                        switch (name)
                        {
                            case "getdate" or "getutcdate" or "sysdatetime" or "sysutcdatetime" or "dateadd": return SqlType.DateTime;
                            case "newid": return SqlType.Guid;
                            case "count" or "len" or "datalength" or "charindex" or "datediff" or "datepart" or "year" or "month" or "day"
                                or "object_id" or "db_id" or "error_number" or "error_severity" or "error_state" or "error_line" or "isnumeric" or "xact_state":
                                return SqlType.Int;
                            case "count_big": return SqlType.BigInt;
                            case "scope_identity" or "ident_current": return new SqlType("numeric", 0, 38, 0);
                            case "isnull" or "coalesce" or "nullif" or "sum" or "min" or "max" or "avg" or "abs" or "round" or "floor" or "ceiling":
                                return f.Parameters.Count > 0 ? TypeOf(f.Parameters[0]) : null;
                            case "substring" or "upper" or "lower" or "ltrim" or "rtrim" or "trim" or "replace" or "replicate":
                                {
                                    SqlType t = f.Parameters.Count > 0 ? TypeOf(f.Parameters[0]) : null;
                                    return t != null && t.IsString ? t : SqlType.NVarChar;
                                }
                            case "str" or "db_name" or "error_message" or "user_name" or "suser_sname" or "space": return SqlType.NVarChar;
                        }
                        return m_session.Database.FunctionReturnType(name);
                    }
            }
            return null;
        }

        SqlType ColumnTypeOf(ColumnReferenceExpression c)
        {
            if (c.ColumnType == ColumnType.Wildcard) return null;
            var ids = c.MultiPartIdentifier.Identifiers;
            string column = ids.Last().Value;
            string qualifier = ids.Count > 1 ? ids[ids.Count - 2].Value : null;
            for (int i = m_lstScopes.Count - 1; i >= 0; i--)
            {
                foreach (var (alias, table) in m_lstScopes[i])
                {
                    if (qualifier != null && !alias.Equals(qualifier, StringComparison.OrdinalIgnoreCase)) continue;
                    if (table == null)
                    {
                        var found = m_dicDerived.GetValueOrDefault(alias)?.FirstOrDefault(d => !d.Star && d.Name.Equals(column, StringComparison.OrdinalIgnoreCase));
                        if (found != null || qualifier != null) return found?.Type;
                        continue;
                    }
                    if (m_session.Database.ColumnTypes(table).TryGetValue(column, out SqlType type)) return type;
                }
            }
            return null;
        }
        #endregion
    }
}
