// Stand-in for Microsoft SQL Server: DDL statements (tables, indexes, procedures, functions, views) on SQLite.
using Microsoft.SqlServer.TransactSql.ScriptDom;

namespace SqlServerStandIn
{
    public static class Ddl
    {
        static string Q(string name) => Translator.Q(name);

        public static void Run(Session session, TSqlStatement statement)
        {
            Database db = session.Database;
            switch (statement)
            {
                case CreateTableStatement create: CreateTable(session, create); break;
                case AlterTableAddTableElementStatement add:
                    foreach (var column in add.Definition.ColumnDefinitions) AddColumn(session, Translator.Name(add.SchemaObjectName), column);
                    break;
                case AlterTableDropTableElementStatement drop:
                    foreach (var element in drop.AlterTableDropTableElements.Where(e => e.TableElementType == TableElementType.Column))
                        db.Execute("ALTER TABLE " + Q(Translator.Name(drop.SchemaObjectName)) + " DROP COLUMN " + Q(element.Name.Value), null);
                    break;
                // Every other ALTER TABLE form, such as altering a column or adding a constraint,
                // is accepted and does nothing here, whereas SQL Server applies it.
                case AlterTableStatement: break;
                case DropTableStatement dropTable:
                    foreach (var name in dropTable.Objects)
                        db.Execute("DROP TABLE " + (dropTable.IsIfExists ? "IF EXISTS " : "") + Q(Translator.Name(name)), null);
                    break;
                case CreateIndexStatement index:
                    {
                        string table = Translator.Name(index.OnName);
                        // SQLite index names are shared by the whole database, so each index is
                        // stored as table__index; SQL Server scopes index names to their table.
                        db.Execute("CREATE " + (index.Unique ? "UNIQUE " : "") + "INDEX " + Q(table + "__" + index.Name.Value) + " ON " + Q(table) + " ("
                            + string.Join(", ", index.Columns.Select(c => Q(c.Column.MultiPartIdentifier.Identifiers.Last().Value) + (c.SortOrder == SortOrder.Descending ? " DESC" : ""))) + ")", null);
                        break;
                    }
                case DropIndexStatement dropIndex:
                    foreach (var clause in dropIndex.DropIndexClauses)
                    {
                        string name = clause switch
                        {
                            DropIndexClause c => Translator.Name(c.Object) + "__" + c.Index.Value,
                            BackwardsCompatibleDropIndexClause b => b.Index.Identifiers[^2].Value + "__" + b.Index.Identifiers[^1].Value,
                            _ => throw new SqlError(102, "DROP INDEX form not supported.")
                        };
                        db.Execute("DROP INDEX IF EXISTS " + Q(name), null);
                    }
                    break;
                case ProcedureStatementBody procedure:
                    SaveRoutine(db, procedure.ProcedureReference.Name.BaseIdentifier.Value, "P", procedure);
                    break;
                case FunctionStatementBody function:
                    if (function.ReturnType is not ScalarFunctionReturnType) throw new SqlError(102, "Only scalar functions are supported by the stand-in.");
                    SaveRoutine(db, function.Name.BaseIdentifier.Value, "FN", function);
                    break;
                case DropProcedureStatement or DropFunctionStatement:
                    {
                        var drop = (DropObjectsStatement)statement;
                        string type = statement is DropProcedureStatement ? "P" : "FN";
                        foreach (var name in drop.Objects)
                        {
                            var p = new Dictionary<string, object> { ["@n"] = Translator.Name(name), ["@t"] = type };
                            if (db.Execute("DELETE FROM __objects WHERE name = @n AND type = @t", p) == 0 && !drop.IsIfExists)
                                throw new SqlError(3701, "Cannot drop the " + (type == "P" ? "procedure" : "function") + " '" + Translator.Name(name) + "', because it does not exist or you do not have permission.", 11);
                        }
                        break;
                    }
                case ViewStatementBody view:
                    {
                        string name = Translator.Name(view.SchemaObjectName);
                        if (view is AlterViewStatement or CreateOrAlterViewStatement) db.Execute("DROP VIEW IF EXISTS " + Q(name), null);
                        db.Execute("CREATE VIEW " + Q(name) + " AS " + new Translator(session, true).Query(view.SelectStatement.QueryExpression), null);
                        break;
                    }
                case DropViewStatement dropView:
                    foreach (var name in dropView.Objects)
                        db.Execute("DROP VIEW " + (dropView.IsIfExists ? "IF EXISTS " : "") + Q(Translator.Name(name)), null);
                    break;
                // Statistics, permission and checkpoint statements succeed here without any
                // effect, unlike SQL Server, which carries them out.
                case CreateStatisticsStatement or UpdateStatisticsStatement or GrantStatement or DenyStatement or RevokeStatement or CheckpointStatement:
                    break;
                default:
                    throw new SqlError(102, "Statement not supported by the SQL Server stand-in: " + statement.GetType().Name.Replace("Statement", "") + ".");
            }
            db.SchemaChanged();
        }

        static void SaveRoutine(Database db, string name, string type, TSqlFragment fragment)
        {
            string text = string.Concat(Enumerable.Range(fragment.FirstTokenIndex, fragment.LastTokenIndex - fragment.FirstTokenIndex + 1).Select(i => fragment.ScriptTokenStream[i].Text));
            bool exists = db.Definition(name, type) != null;
            bool alter = fragment is AlterProcedureStatement or AlterFunctionStatement || (fragment is CreateOrAlterProcedureStatement or CreateOrAlterFunctionStatement) && exists;
            db.SaveRoutine(name, type, text, alter);
        }

        static string ColumnDeclaration(Session session, ColumnDefinition column, bool identity, bool primaryKey)
        {
            // Computed columns, which SQL Server supports, throw here.
            if (column.DataType == null) throw new SqlError(102, "Computed columns are not supported by the stand-in.");
            SqlType type = SqlType.From(column.DataType);
            var sql = new System.Text.StringBuilder(Q(column.ColumnIdentifier.Value) + " ");
            sql.Append(identity ? "INTEGER PRIMARY KEY AUTOINCREMENT" : type.SqliteDeclaration());
            if (primaryKey) sql.Append(" PRIMARY KEY");
            if (column.Constraints.OfType<NullableConstraintDefinition>().Any(n => !n.Nullable)) sql.Append(" NOT NULL");
            if (column.Constraints.OfType<UniqueConstraintDefinition>().Any(u => !u.IsPrimaryKey)) sql.Append(" UNIQUE");
            if (column.DefaultConstraint != null) sql.Append(" DEFAULT (" + new Translator(session, true).Expr(column.DefaultConstraint.Expression) + ")");
            // String and GUID columns always compare without regard to case, and any COLLATE
            // clause on the column is ignored, whereas SQL Server follows the declared or database
            // collation.
            if (type.IsString || type.IsGuid) sql.Append(" COLLATE NOCASE");
            return sql.ToString();
        }

        static void CreateTable(Session session, CreateTableStatement create)
        {
            string table = Translator.Name(create.SchemaObjectName);
            var columns = create.Definition.ColumnDefinitions;
            var identity = columns.FirstOrDefault(c => c.IdentityOptions != null);
            var parts = new List<string>();
            var constraints = new List<string>();
            foreach (var column in columns)
            {
                bool columnKey = column.Constraints.OfType<UniqueConstraintDefinition>().Any(u => u.IsPrimaryKey);
                if (columnKey && identity != null && column != identity) constraints.Add("UNIQUE (" + Q(column.ColumnIdentifier.Value) + ")");
                parts.Add(ColumnDeclaration(session, column, column == identity, columnKey && identity == null));
            }
            foreach (var key in create.Definition.TableConstraints.OfType<UniqueConstraintDefinition>())
            {
                var names = key.Columns.Select(c => c.Column.MultiPartIdentifier.Identifiers.Last().Value).ToList();
                if (identity != null && key.IsPrimaryKey && names.Count == 1 && names[0].Equals(identity.ColumnIdentifier.Value, StringComparison.OrdinalIgnoreCase)) continue;
                constraints.Add((key.IsPrimaryKey && identity == null ? "PRIMARY KEY (" : "UNIQUE (") + string.Join(", ", names.Select(Q)) + ")");
            }
            parts.AddRange(constraints);
            session.Database.Execute("CREATE TABLE " + Q(table) + " (" + string.Join(", ", parts) + ")", null);
            if (identity?.IdentityOptions.IdentitySeed != null)
            {
                long seed = Convert.ToInt64(session.Eval(identity.IdentityOptions.IdentitySeed));
                if (seed != 1)
                    session.Database.Execute("INSERT INTO sqlite_sequence(name, seq) VALUES (@n, @s)", new Dictionary<string, object> { ["@n"] = table, ["@s"] = seed - 1 });
            }
        }

        static void AddColumn(Session session, string table, ColumnDefinition column)
        {
            ScalarExpression defaultValue = column.DefaultConstraint?.Expression;
            while (defaultValue is ParenthesisExpression p) defaultValue = p.Expression;
            bool constant = defaultValue == null || defaultValue is Literal;
            string declaration = ColumnDeclaration(session, column, false, false);
            if (!constant) declaration = declaration.Replace(" DEFAULT (" + new Translator(session, true).Expr(column.DefaultConstraint.Expression) + ")", "");
            if (defaultValue == null || !constant) declaration = declaration.Replace(" NOT NULL", "");
            session.Database.Execute("ALTER TABLE " + Q(table) + " ADD COLUMN " + declaration, null);
            if (!constant)
                session.Database.Execute("UPDATE " + Q(table) + " SET " + Q(column.ColumnIdentifier.Value) + " = " + new Translator(session, true).Expr(defaultValue), null);
        }
    }
}
