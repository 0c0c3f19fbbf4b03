// Stand-in for Microsoft SQL Server: one client session; runs T-SQL batches, procedures and functions
// statement by statement (control flow and variables here, each query in SQLite).
using Microsoft.SqlServer.TransactSql.ScriptDom;

namespace SqlServerStandIn
{
    /// <summary>Where a session's results go (TDS tokens, or nowhere for the script runner).</summary>
    public interface IResultSink
    {
        void ResultSet(List<ResultColumn> columns, List<object[]> rows);
        void StatementDone(long rowCount, ushort command);
        void Message(SqlError error);
        void DatabaseChanged(string oldName, string newName);
        void TransactionChanged(byte type, long newId, long oldId);
    }

    /// <summary>A procedure argument: by name or position, in and out in SQLite form.</summary>
    public class Argument
    {
        public string Name;
        public object Value;
        public bool Output;
        public bool UseDefault;
        public SqlType Type;
        public string Target;
    }

    public enum Flow { Normal, Break, Continue, Return }

    public class Session
    {
        [ThreadStatic] public static Session Current;
        public readonly Server Server;
        public Database Database;
        public IResultSink Sink;
        public Frame Frame = new();
        public int TranCount;
        public long TranId;
        public long RowCount;
        public long ErrorNumber;
        public object LastIdentity;
        public bool NoCount;
        public int Depth;
        public SqlError CaughtError;
        int m_intTryDepth;
        Database m_tranDatabase;
        static long s_lngTransactions;

        public Session(Server server, Database database, IResultSink sink)
        {
            Server = server;
            Database = database;
            Sink = sink;
        }

        public object Global(string name) => name.ToUpperInvariant() switch
        {
            "@@ROWCOUNT" => RowCount,
            "@@IDENTITY" => LastIdentity,
            "@@ERROR" => ErrorNumber,
            "@@TRANCOUNT" => (long)TranCount,
            "@@SPID" => 51L,
            "@@VERSION" => "Microsoft SQL Server stand-in 16.0 (SQLite storage)",
            "@@SERVERNAME" => "localhost",
            "@@FETCH_STATUS" => -1L,
            _ => throw new SqlError(137, "Must declare the scalar variable \"" + name + "\".", 15)
        };

        public static TSqlScript Parse(string text)
        {
            var parser = new TSql160Parser(true);
            var fragment = parser.Parse(new StringReader(text), out IList<ParseError> errors);
            if (errors.Count == 0) return (TSqlScript)fragment;
            // Lenient: a CREATE PROCEDURE/FUNCTION/VIEW after other statements starts a batch of its own.
            var parts = System.Text.RegularExpressions.Regex.Split(text, @"^(?=[ \t]*(?:CREATE|ALTER)[ \t]+(?:PROC|PROCEDURE|FUNCTION|VIEW)\b)",
                System.Text.RegularExpressions.RegexOptions.Multiline | System.Text.RegularExpressions.RegexOptions.IgnoreCase);
            // SQL Server rejects a CREATE PROCEDURE, FUNCTION or VIEW that is not the first
            // statement of its batch (error 111). Here the text is instead cut before each such
            // line and every piece is parsed as a batch of its own, so the script runs where SQL
            // Server would refuse it.
            var script = new TSqlScript();
            foreach (string part in parts.Length > 1 ? parts : Array.Empty<string>())
            {
                var partScript = (TSqlScript)parser.Parse(new StringReader(part), out IList<ParseError> partErrors);
                if (partErrors.Count > 0) break;
                foreach (var batch in partScript.Batches) script.Batches.Add(batch);
                if (part == parts[^1]) return script;
            }
            throw new SqlError(102, errors[0].Message + " (line " + errors[0].Line + ")", 15);
        }

        #region batches and routines
        /// <summary>Runs a client batch in a fresh frame.</summary>
        public void RunBatch(string text) => RunIn(text, new Frame());

        void RunIn(string text, Frame frame)
        {
            TSqlScript script = Parse(text);
            Frame saved = Frame;
            Frame = frame;
            try
            {
                foreach (var batch in script.Batches)
                    foreach (var statement in batch.Statements)
                        if (Exec(statement) == Flow.Return) return;
            }
            finally { Frame = saved; }
        }

        /// <summary>Runs a stored procedure; output arguments get their values back. Returns the return status.</summary>
        public int CallProcedure(string name, List<Argument> arguments)
        {
            name = name.Split('.').Last().Trim('[', ']');
            if (name.Equals("sp_executesql", StringComparison.OrdinalIgnoreCase)) { ExecuteSql(arguments); return 0; }
            string definition = Database.Definition(name, "P") ?? throw new SqlError(2812, "Could not find stored procedure '" + name + "'.");
            var body = (ProcedureStatementBody)Database.ParseRoutine(definition);
            var frame = Bind(name, body.Parameters, arguments);
            bool savedNoCount = NoCount;
            Frame saved = Frame;
            Frame = frame;
            Depth++;
            try { ExecList(body.StatementList); }
            finally
            {
                Frame = saved;
                Depth--;
                NoCount = savedNoCount;
            }
            Unbind(body.Parameters, arguments, frame);
            return frame.ReturnValue == null ? 0 : Convert.ToInt32(frame.ReturnValue);
        }

        /// <summary>Runs a scalar user function (called from SQLite through t_udf).</summary>
        public object CallFunction(string name, List<object> values)
        {
            string definition = Database.Definition(name, "FN") ?? throw new SqlError(4121, "Cannot find either column \"dbo\" or the user-defined function \"" + name + "\".");
            var body = (FunctionStatementBody)Database.ParseRoutine(definition);
            var frame = Bind(name, body.Parameters, values.Select(v => new Argument { Value = v }).ToList());
            Frame saved = Frame;
            Frame = frame;
            try { ExecList(body.StatementList); }
            finally { Frame = saved; }
            return ((ScalarFunctionReturnType)body.ReturnType).DataType is var type ? SqlType.From(type).ToStore(frame.ReturnValue) : frame.ReturnValue;
        }

        Frame Bind(string name, IList<ProcedureParameter> parameters, List<Argument> arguments)
        {
            var frame = new Frame();
            var given = new Dictionary<ProcedureParameter, Argument>();
            int position = 0;
            foreach (var argument in arguments)
            {
                ProcedureParameter parameter;
                if (string.IsNullOrEmpty(argument.Name))
                {
                    if (position >= parameters.Count) throw new SqlError(8144, "Procedure or function " + name + " has too many arguments specified.");
                    parameter = parameters[position++];
                }
                else
                {
                    string argumentName = argument.Name.StartsWith("@") ? argument.Name : "@" + argument.Name;
                    parameter = parameters.FirstOrDefault(p => p.VariableName.Value.Equals(argumentName, StringComparison.OrdinalIgnoreCase))
                        ?? throw new SqlError(8145, argumentName + " is not a parameter for procedure " + name + ".");
                }
                given[parameter] = argument;
            }
            foreach (var parameter in parameters)
            {
                SqlType type = SqlType.From(parameter.DataType);
                object value;
                if (given.TryGetValue(parameter, out var argument) && !argument.UseDefault) value = argument.Value;
                else if (parameter.Value != null) value = Eval(parameter.Value);
                else throw new SqlError(201, "Procedure or function '" + name + "' expects parameter '" + parameter.VariableName.Value + "', which was not supplied.");
                frame.Declare(parameter.VariableName.Value, type, value);
            }
            return frame;
        }

        static void Unbind(IList<ProcedureParameter> parameters, List<Argument> arguments, Frame frame)
        {
            int position = 0;
            foreach (var argument in arguments)
            {
                var parameter = string.IsNullOrEmpty(argument.Name) ? parameters[position++]
                    : parameters.First(p => p.VariableName.Value.Equals(argument.Name.StartsWith("@") ? argument.Name : "@" + argument.Name, StringComparison.OrdinalIgnoreCase));
                var variable = frame.Get(parameter.VariableName.Value);
                argument.Type = variable.Type;
                if (argument.Output) argument.Value = parameter.Modifier == ParameterModifier.Output ? variable.Value : argument.Value;
            }
        }

        /// <summary>sp_executesql: statement, parameter declarations, then the parameters.</summary>
        void ExecuteSql(List<Argument> arguments)
        {
            if (arguments.Count == 0) throw new SqlError(201, "Procedure or function 'sp_executesql' expects parameter '@statement', which was not supplied.");
            string statement = Convert.ToString(arguments[0].Value);
            string declarations = arguments.Count > 1 ? Convert.ToString(arguments[1].Value) : "";
            var rest = arguments.Skip(2).ToList();
            IList<ProcedureParameter> parameters = new List<ProcedureParameter>();
            if (!string.IsNullOrWhiteSpace(declarations))
                parameters = ((ProcedureStatementBody)Parse("CREATE PROCEDURE p__ " + declarations + " AS RETURN").Batches[0].Statements[0]).Parameters;
            var frame = Bind("sp_executesql", parameters, rest);
            Depth++;
            try { RunIn(statement, frame); }
            finally { Depth--; }
            Unbind(parameters, rest, frame);
        }
        #endregion

        #region transactions
        public void BeginTran()
        {
            if (TranCount == 0)
            {
                m_tranDatabase = Database;
                if (Database.TranOwner == null)
                {
                    Database.Execute("BEGIN", null);
                    Database.TranOwner = this;
                }
                TranId = Interlocked.Increment(ref s_lngTransactions);
                Sink.TransactionChanged(8, TranId, 0);
            }
            TranCount++;
        }

        public void Commit()
        {
            if (TranCount == 0) throw new SqlError(3902, "The COMMIT TRANSACTION request has no corresponding BEGIN TRANSACTION.");
            if (--TranCount > 0) return;
            EndTran("COMMIT");
            Sink.TransactionChanged(9, 0, TranId);
        }

        public void Rollback()
        {
            if (TranCount == 0) throw new SqlError(3903, "The ROLLBACK TRANSACTION request has no corresponding BEGIN TRANSACTION.");
            TranCount = 0;
            EndTran("ROLLBACK");
            Sink.TransactionChanged(10, 0, TranId);
        }

        void EndTran(string sql)
        {
            Database database = m_tranDatabase;
            m_tranDatabase = null;
            if (database == null || database.TranOwner != this) return;
            database.TranOwner = null;
            database.Execute(sql, null);
            database.SchemaChanged();
        }

        /// <summary>Ends the session: an open transaction is rolled back.</summary>
        public void Close()
        {
            if (TranCount > 0) { TranCount = 0; EndTran("ROLLBACK"); }
        }
        #endregion

        #region statements
        Flow ExecList(StatementList list)
        {
            if (list == null) return Flow.Normal;
            foreach (var statement in list.Statements)
            {
                Flow flow = Exec(statement);
                if (flow != Flow.Normal) return flow;
            }
            return Flow.Normal;
        }

        public Flow Exec(TSqlStatement statement)
        {
            try
            {
                Flow flow = Run(statement);
                if (statement is not (IfStatement or WhileStatement or BeginEndBlockStatement or TryCatchStatement or RaiseErrorStatement)) ErrorNumber = 0;
                return flow;
            }
            catch (Exception ex) when (ex is not SqlError)
            {
                // Any failure that is not a SqlError, such as one raised by SQLite, reaches the
                // caller as error 50000 carrying that message. SQL Server would report its own
                // error number for the fault.
                throw new SqlError(50000, ex.Message);
            }
        }

        Flow Run(TSqlStatement statement)
        {
            switch (statement)
            {
                case BeginEndBlockStatement block: return ExecList(block.StatementList);
                case DeclareVariableStatement declare:
                    foreach (var d in declare.Declarations)
                        Frame.Declare(d.VariableName.Value, SqlType.From(d.DataType), d.Value == null ? null : Eval(d.Value));
                    return Flow.Normal;
                case SetVariableStatement set:
                    {
                        ScalarExpression e = set.AssignmentKind == AssignmentKind.Equals ? set.Expression
                            : new BinaryExpression { FirstExpression = set.Variable, SecondExpression = set.Expression, BinaryExpressionType = Translator.Compound(set.AssignmentKind) };
                        Frame.Set(set.Variable.Name, Eval(e));
                        return Flow.Normal;
                    }
                case IfStatement ifStatement:
                    if (EvalBool(ifStatement.Predicate)) return Exec(ifStatement.ThenStatement);
                    return ifStatement.ElseStatement != null ? Exec(ifStatement.ElseStatement) : Flow.Normal;
                case WhileStatement loop:
                    while (EvalBool(loop.Predicate))
                    {
                        Flow flow = Exec(loop.Statement);
                        if (flow == Flow.Break) break;
                        if (flow == Flow.Return) return flow;
                    }
                    return Flow.Normal;
                case BreakStatement: return Flow.Break;
                case ContinueStatement: return Flow.Continue;
                case ReturnStatement ret:
                    Frame.ReturnValue = ret.Expression == null ? null : Eval(ret.Expression);
                    return Flow.Return;
                // PRINT does nothing here, and its expression is not even evaluated. SQL Server
                // sends the printed text to the client as an informational message, but nothing
                // reaches Sink.Message.
                case PrintStatement: return Flow.Normal;
                case PredicateSetStatement predicate:
                    if (predicate.Options.HasFlag(SetOptions.NoCount)) NoCount = predicate.IsOn;
                    return Flow.Normal;
                // These SET options are accepted and dropped, while SQL Server applies them. For
                // example, SET ROWCOUNT caps how many rows later statements return or change, and
                // SET IDENTITY_INSERT ON lets an INSERT give explicit values to an identity
                // column.
                case SetTransactionIsolationLevelStatement or SetIdentityInsertStatement or SetOnOffStatement or SetCommandStatement or SetRowCountStatement:
                    return Flow.Normal;
                case SelectStatement select: RunSelect(select); return Flow.Normal;
                case InsertStatement insert: RunInsert(insert.InsertSpecification); return Flow.Normal;
                case UpdateStatement update: RunUpdate(update.UpdateSpecification); return Flow.Normal;
                case DeleteStatement delete: RunDelete(delete.DeleteSpecification); return Flow.Normal;
                case TruncateTableStatement truncate:
                    {
                        string table = Translator.Name(truncate.TableName);
                        Database.Execute("DELETE FROM " + Translator.Q(table), null);
                        if (Database.Columns(table).Any(c => c.Identity))
                            Database.Execute("DELETE FROM sqlite_sequence WHERE name = @n", new Dictionary<string, object> { ["@n"] = table });
                    }
                    return Flow.Normal;
                case ExecuteStatement execute: RunExecute(execute.ExecuteSpecification); return Flow.Normal;
                case BeginTransactionStatement: BeginTran(); return Flow.Normal;
                case CommitTransactionStatement: Commit(); return Flow.Normal;
                case RollbackTransactionStatement: Rollback(); return Flow.Normal;
                // SAVE TRANSACTION sets no savepoint here, and Rollback ignores any name. So
                // ROLLBACK TRANSACTION to a savepoint ends the whole transaction and sets the
                // count to zero, whereas SQL Server undoes only the work after the savepoint and
                // leaves the transaction open.
                case SaveTransactionStatement: return Flow.Normal;
                case RaiseErrorStatement raise: RaiseError(raise); return Flow.Normal;
                case ThrowStatement throwStatement:
                    if (throwStatement.ErrorNumber == null) throw CaughtError ?? new SqlError(10704, "To rethrow an error, a THROW statement must be used inside a CATCH block.");
                    throw new SqlError(Convert.ToInt32(Eval(throwStatement.ErrorNumber)), Convert.ToString(Eval(throwStatement.Message)), 16, Convert.ToInt32(Eval(throwStatement.State)));
                case TryCatchStatement tryCatch: return TryCatch(tryCatch);
                case UseStatement use:
                    {
                        Database database = Server.Get(use.DatabaseName.Value) ?? throw new SqlError(911, "Database '" + use.DatabaseName.Value + "' does not exist. Make sure that the name is entered correctly.");
                        string old = Database.Name;
                        Database = database;
                        Sink.DatabaseChanged(old, database.Name);
                        return Flow.Normal;
                    }
                case CreateDatabaseStatement createDatabase: Server.Create(createDatabase.DatabaseName.Value); return Flow.Normal;
                case DropDatabaseStatement dropDatabase:
                    foreach (var name in dropDatabase.Databases)
                    {
                        if (dropDatabase.IsIfExists && Server.Get(name.Value) == null) continue;
                        if (Database.Name.Equals(name.Value, StringComparison.OrdinalIgnoreCase))
                            throw new SqlError(3702, "Cannot drop database \"" + name.Value + "\" because it is currently in use.");
                        Server.Drop(name.Value);
                    }
                    return Flow.Normal;
            }
            Ddl.Run(this, statement);
            return Flow.Normal;
        }

        Flow TryCatch(TryCatchStatement tryCatch)
        {
            m_intTryDepth++;
            bool inTry = true;
            try
            {
                return ExecList(tryCatch.TryStatements);
            }
            catch (SqlError error)
            {
                m_intTryDepth--;
                inTry = false;
                SqlError saved = CaughtError;
                CaughtError = error;
                ErrorNumber = error.Number;
                try { return ExecList(tryCatch.CatchStatements); }
                finally { CaughtError = saved; }
            }
            finally
            {
                if (inTry) m_intTryDepth--;
            }
        }

        void RaiseError(RaiseErrorStatement raise)
        {
            object first = Eval(raise.FirstParameter);
            string message = first is long number ? "Error " + number + " raised." : Convert.ToString(first);
            int severity = Convert.ToInt32(Eval(raise.SecondParameter));
            int state = Convert.ToInt32(Eval(raise.ThirdParameter));
            var values = raise.OptionalParameters.Select(Eval).ToList();
            int next = 0;
            // SQL Server applies the width and precision of a RAISERROR placeholder, so '%5d' pads
            // the number to five characters. Here the flags, width and precision are matched but
            // dropped, and each placeholder becomes the plain invariant-culture text of its value.
            message = System.Text.RegularExpressions.Regex.Replace(message, @"%[-+ 0#]*(\d+|\*)?(\.(\d+|\*))?(h|l)?[sdiuxXo%]", m =>
                m.Value == "%%" ? "%" : next < values.Count ? Convert.ToString(values[next++], System.Globalization.CultureInfo.InvariantCulture) : "(null)");
            var error = new SqlError(50000, message, severity, state);
            ErrorNumber = severity > 10 ? 50000 : 0;
            if (severity > 10 && m_intTryDepth > 0) throw error;
            Sink.Message(error);
        }
        #endregion

        #region queries and DML
        public object Eval(ScalarExpression e)
        {
            switch (e)
            {
                case null or NullLiteral: return null;
                case IntegerLiteral i: return long.Parse(i.Value);
                case StringLiteral s: return s.Value;
                case VariableReference v: return Frame.Get(v.Name).Value;
            }
            var translator = new Translator(this);
            string sql = "SELECT " + translator.Expr(e);
            return Database.Scalar(sql, translator.Parameters);
        }

        public bool EvalBool(BooleanExpression b)
        {
            var translator = new Translator(this);
            string sql = "SELECT CASE WHEN " + translator.Bool(b) + " THEN 1 ELSE 0 END";
            return Database.Scalar(sql, translator.Parameters) is long l && l == 1;
        }

        void RunSelect(SelectStatement select)
        {
            // SQL Server creates a new table from the selected rows. This stub refuses SELECT INTO
            // with error 102 instead.
            if (select.Into != null) throw new SqlError(102, "SELECT INTO is not supported by the stand-in.");
            var translator = new Translator(this);
            var columns = new List<ResultColumn>();
            var assignTo = new List<string>();
            string sql = translator.Query(select.QueryExpression, columns, assignTo);
            var rows = Database.Query(sql, translator.Parameters, out var names, out var declared);
            RowCount = rows.Count;
            if (assignTo.Count > 0)
            {
                foreach (var row in rows)
                    for (int i = 0; i < assignTo.Count; i++) Frame.Set(assignTo[i], row[i]);
                return;
            }
            bool mapped = columns.Count == names.Count && columns.All(c => !c.Star);
            var byAlias = new Dictionary<string, ResultColumn>(StringComparer.OrdinalIgnoreCase);
            foreach (var column in columns.Where(c => !c.Star)) byAlias.TryAdd(column.Alias, column);
            var result = new List<ResultColumn>();
            for (int i = 0; i < names.Count; i++)
            {
                int index = i;
                ResultColumn element = mapped ? columns[i] : declared[i] == null ? byAlias.GetValueOrDefault(names[i]) : null;
                SqlType type = declared[i] ?? element?.Type ?? SqlType.FromValues(rows.Select(r => r[index]).Where(v => v != null));
                result.Add(new ResultColumn { Name = element?.Name ?? names[i], Type = type });
            }
            foreach (var row in rows)
                for (int i = 0; i < row.Length; i++) row[i] = result[i].Type.ToClr(row[i]);
            Sink.ResultSet(result, rows);
            Sink.StatementDone(rows.Count, 0xC1);
        }

        void RunInsert(InsertSpecification spec)
        {
            var translator = new Translator(this);
            translator.PushScope();
            if (spec.Target is not NamedTableReference target) throw new SqlError(102, "INSERT target not supported.");
            string table = translator.Table(target.SchemaObject, out _).Trim('"');
            var tableColumns = Database.Columns(table);
            if (tableColumns.Count == 0) throw new SqlError(208, "Invalid object name '" + table + "'.");
            var names = spec.Columns.Count > 0 ? spec.Columns.Select(c => c.MultiPartIdentifier.Identifiers.Last().Value).ToList()
                : tableColumns.Where(c => !c.Identity).Select(c => c.Name).ToList();
            var types = names.Select(n => tableColumns.Any(c => c.Name.Equals(n, StringComparison.OrdinalIgnoreCase))
                ? tableColumns.First(c => c.Name.Equals(n, StringComparison.OrdinalIgnoreCase)).Type : throw new SqlError(207, "Invalid column name '" + n + "'.")).ToList();
            string sql = "INSERT INTO " + Translator.Q(table);
            switch (spec.InsertSource)
            {
                case ValuesInsertSource values when values.IsDefaultValues:
                    sql += " DEFAULT VALUES";
                    break;
                case ValuesInsertSource values:
                    sql += " (" + string.Join(", ", names.Select(Translator.Q)) + ") VALUES "
                        + string.Join(", ", values.RowValues.Select(r => "(" + string.Join(", ", r.ColumnValues.Select((v, i) =>
                            i < types.Count && types[i] != null ? "t_conv(" + translator.Expr(v) + ", '" + types[i] + "')" : translator.Expr(v))) + ")"));
                    break;
                case SelectInsertSource source:
                    sql += " (" + string.Join(", ", names.Select(Translator.Q)) + ") " + translator.Query(source.Select);
                    break;
                // SQL Server accepts INSERT ... EXEC and inserts the result set of the procedure
                // or string it runs. Every insert source other than VALUES, DEFAULT VALUES or a
                // query ends here with error 102.
                default:
                    throw new SqlError(102, "INSERT ... EXEC is not supported by the stand-in.");
            }
            int count = Database.Execute(sql, translator.Parameters);
            RowCount = count;
            if (count > 0 && tableColumns.Any(c => c.Identity)) LastIdentity = Database.Scalar("SELECT last_insert_rowid()", null);
            Sink.StatementDone(count, 0xC3);
        }

        void RunUpdate(UpdateSpecification spec)
        {
            var translator = new Translator(this);
            translator.PushScope();
            var target = spec.Target as NamedTableReference ?? throw new SqlError(102, "UPDATE target not supported.");
            var conditions = new List<string>();
            string head = null, from = null;
            NamedTableReference real = null;
            if (spec.FromClause != null)
            {
                var parts = spec.FromClause.TableReferences.Select(r => Without(translator, r, target, conditions, ref real, ref head)).Where(p => p != null).ToList();
                from = parts.Count > 0 ? string.Join(", ", parts) : null;
            }
            if (head == null) { real = target; head = translator.From(target); }
            string table = translator.Table(real.SchemaObject, out _).Trim('"');
            var columnTypes = Database.ColumnTypes(table);
            var sets = new List<string>();
            foreach (var clause in spec.SetClauses)
            {
                if (clause is not AssignmentSetClause assignment || assignment.Column == null) throw new SqlError(102, "UPDATE SET form not supported by the stand-in.");
                string column = assignment.Column.MultiPartIdentifier.Identifiers.Last().Value;
                ScalarExpression value = assignment.AssignmentKind == AssignmentKind.Equals ? assignment.NewValue
                    : new BinaryExpression { FirstExpression = assignment.Column, SecondExpression = assignment.NewValue, BinaryExpressionType = Translator.Compound(assignment.AssignmentKind) };
                if (!columnTypes.TryGetValue(column, out SqlType type)) throw new SqlError(207, "Invalid column name '" + column + "'.");
                sets.Add(Translator.Q(column) + " = t_conv(" + translator.Expr(value) + ", '" + type + "')");
            }
            if (spec.WhereClause?.SearchCondition != null) conditions.Add(translator.Bool(spec.WhereClause.SearchCondition));
            string sql = "UPDATE " + head + " SET " + string.Join(", ", sets) + (from != null ? " FROM " + from : "")
                + (conditions.Count > 0 ? " WHERE " + string.Join(" AND ", conditions.Select(c => "(" + c + ")")) : "");
            int count = Database.Execute(sql, translator.Parameters);
            RowCount = count;
            Sink.StatementDone(count, 0xC5);
        }

        void RunDelete(DeleteSpecification spec)
        {
            var translator = new Translator(this);
            translator.PushScope();
            var target = spec.Target as NamedTableReference ?? throw new SqlError(102, "DELETE target not supported.");
            string sql;
            if (spec.FromClause == null)
            {
                sql = "DELETE FROM " + translator.From(target);
                if (spec.WhereClause?.SearchCondition != null) sql += " WHERE " + translator.Bool(spec.WhereClause.SearchCondition);
            }
            else
            {
                string from = string.Join(", ", spec.FromClause.TableReferences.Select(translator.From));
                string alias = target.SchemaObject.BaseIdentifier.Value;
                NamedTableReference real = Named(spec.FromClause.TableReferences, alias) ?? target;
                sql = "DELETE FROM " + translator.Table(real.SchemaObject, out _) + " WHERE rowid IN (SELECT " + Translator.Q(alias) + ".rowid FROM " + from
                    + (spec.WhereClause?.SearchCondition != null ? " WHERE " + translator.Bool(spec.WhereClause.SearchCondition) : "") + ")";
            }
            int count = Database.Execute(sql, translator.Parameters);
            RowCount = count;
            Sink.StatementDone(count, 0xC4);
        }

        static bool Matches(NamedTableReference named, string name) =>
            (named.Alias?.Value ?? named.SchemaObject.BaseIdentifier.Value).Equals(name, StringComparison.OrdinalIgnoreCase);

        static NamedTableReference Named(IEnumerable<TableReference> references, string name)
        {
            foreach (var reference in references)
            {
                switch (reference)
                {
                    case NamedTableReference named when Matches(named, name): return named;
                    case JoinTableReference join:
                        {
                            var found = Named(new[] { join.FirstTableReference, join.SecondTableReference }, name);
                            if (found != null) return found;
                            break;
                        }
                    case JoinParenthesisTableReference paren:
                        {
                            var found = Named(new[] { paren.Join }, name);
                            if (found != null) return found;
                            break;
                        }
                }
            }
            return null;
        }

        /// <summary>The FROM of an UPDATE with the updated table taken out (its join conditions go to WHERE).</summary>
        static string Without(Translator translator, TableReference reference, NamedTableReference target, List<string> conditions, ref NamedTableReference real, ref string head)
        {
            switch (reference)
            {
                case NamedTableReference named when real == null && Matches(named, target.SchemaObject.BaseIdentifier.Value):
                    real = named;
                    head = translator.From(named);
                    return null;
                case QualifiedJoin join:
                    {
                        string left = Without(translator, join.FirstTableReference, target, conditions, ref real, ref head);
                        string right = Without(translator, join.SecondTableReference, target, conditions, ref real, ref head);
                        string condition = translator.Bool(join.SearchCondition);
                        if (left == null || right == null)
                        {
                            conditions.Add(condition);
                            return left ?? right;
                        }
                        string kind = join.QualifiedJoinType == QualifiedJoinType.LeftOuter ? " LEFT JOIN " : join.QualifiedJoinType == QualifiedJoinType.Inner ? " INNER JOIN " : " FULL JOIN ";
                        return left + kind + right + " ON " + condition;
                    }
                case JoinParenthesisTableReference paren:
                    {
                        string inner = Without(translator, paren.Join, target, conditions, ref real, ref head);
                        return inner == null ? null : "(" + inner + ")";
                    }
            }
            return translator.From(reference);
        }

        void RunExecute(ExecuteSpecification spec)
        {
            switch (spec.ExecutableEntity)
            {
                case ExecutableStringList list:
                    {
                        string text = string.Concat(list.Strings.Select(s => Convert.ToString(Eval(s))));
                        Depth++;
                        try { RunIn(text, new Frame()); }
                        finally { Depth--; }
                        return;
                    }
                case ExecutableProcedureReference procedure:
                    {
                        string name = procedure.ProcedureReference.ProcedureReference?.Name.BaseIdentifier.Value
                            ?? Convert.ToString(Eval(procedure.ProcedureReference.ProcedureVariable));
                        var arguments = procedure.Parameters.Select(p => new Argument
                        {
                            Name = p.Variable?.Name,
                            UseDefault = p.ParameterValue is DefaultLiteral,
                            Value = p.ParameterValue is DefaultLiteral ? null : Eval(p.ParameterValue),
                            Output = p.IsOutput,
                            Target = p.IsOutput ? (p.ParameterValue as VariableReference)?.Name : null
                        }).ToList();
                        int status = CallProcedure(name, arguments);
                        foreach (var argument in arguments.Where(a => a.Target != null)) Frame.Set(argument.Target, argument.Value);
                        if (spec.Variable != null) Frame.Set(spec.Variable.Name, (long)status);
                        return;
                    }
            }
            throw new SqlError(102, "EXECUTE form not supported by the stand-in.");
        }
        #endregion
    }
}
