/*
 * Builds a new SQL Server database from SQL scripts embedded in this assembly, and later brings an
 * existing database up to the scripted schema. The CreateDatabase overloads first call
 * CreatePlatformDB. It connects to master and runs the database, table, procedure, function and
 * index scripts in that order. The overloads then add custom data columns and workflow item
 * groups, types and their links through ServerSide and ExecuteSprocs, each step running only if
 * the one before succeeded. UpdateDatabase splits the same scripts into named blocks at --[name]
 * and --END marker lines, creates whatever the database lacks, runs every update block and stores
 * CurrentDatabaseVersion last.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using System.Reflection;
using System.IO;
using System.Data;
using System.Data.SqlClient;
using Platform.Core.SQL;
using Platform.Core.Objects;

namespace Platform.Core.Server
{
#region PlatformDatabase Namespace Class PlatformDatabase
    /// <summary>
    /// Creates a new SQL Server Database
    /// </summary>
    public static class PlatformDatabase
    {
        #region Private constants
        /// <summary>
        /// Version string that UpdateDatabaseVersion writes through sp_SetDatabaseVersion once
        /// UpdateDatabase has run its scripts.
        /// </summary>
        private const string CURRENT_DB_VERSION = "4.3";
        /// <summary>
        /// Token that the four-argument GetScriptFileContentFromResource replaces with the target
        /// database name; the next two tokens are replaced with the data and log file directories.
        /// </summary>
        private const string STR_Meridian2 = "Meridian2";
        private const string STR_DatabaseFileLocation = "DatabaseFileLocation";
        private const string STR_DatabaseLogFileLocation = "DatabaseLogFileLocation";
        /// <summary>
        /// Lines holding only this text are removed from every loaded script; GO is a batch
        /// separator for client tools, not a T-SQL statement, so SQL Server rejects it when it is
        /// sent in a SqlCommand.
        /// </summary>
        private const string STR_GO = "GO";
        /// <summary>
        /// Names of the embedded scripts; GetScriptFileContentFromResource matches them as
        /// substrings of the full manifest resource names.
        /// </summary>
        private const string STR_MERIDIAN_SPROCS_FILENAME = "CreateMeridianStoredProcedures.sql";
        private const string STR_MERIDIAN_TABLES_FILENAME = "CreateMeridianTables.sql";
        private const string STR_MERIDIAN_DB_FILENAME = "CreateMeridianDatabase.sql";
        private const string STR_MERIDIAN_DBFUNCTIONS_FILENAME = "CreateMeridianDBFunctions.sql";
        private const string STR_MERIDIAN_INDICIES_FILENAME = "CreateMeridianIndices.sql";
        private const string STR_MERIDIAN_DBUPDATE_FILENAME = "MeridianDBUpdates.sql";
        #endregion

        /// <summary>
        /// Exposes the version constant so UpdateDatabaseVersion and outside callers read the same
        /// value.
        /// </summary>
        public static string CurrentDatabaseVersion { get { return CURRENT_DB_VERSION; } }
        #region Public static methods

        #region CreateDatabase(SQLServerName, SqlServerUser, SQLServerPassword, DatabaseName, List<string> ColumnNames)
        /// <summary>
        /// Creates the database, then one custom data column per name. Returns the connection
        /// string, or null when the column step failed.
        /// </summary>
        public static string CreateDatabase(string SQLServerName, string SqlServerUser, string SQLServerPassword, string DatabaseName, string DatabaseFileLocation, string DatabaseLogFileLocation, List<string> ColumnNames)
        {
            string ConnectionString = CreatePlatformDB(SQLServerName, SqlServerUser, SQLServerPassword, DatabaseName, DatabaseFileLocation, DatabaseLogFileLocation);
            if (CreateCustomDataTable(ConnectionString, ColumnNames)) return ConnectionString;
            else return null;
        }
        #endregion

        #region CreateDatabase(SQLServerName, SqlServerUser, SQLServerPassword, DatabaseName, List<CustomDataEXInfo> CustomDataEXInfos)
        /// <summary>
        /// Like the name-list overload, but first sets up each CustomDataEXInfo through
        /// ServerSide.SetupNewCustomDataEXColumn. Only then does it create the plain custom data
        /// columns, taking their names from the infos' ColumnName values.
        /// </summary>
        public static string CreateDatabase(
            string SQLServerName, 
            string SqlServerUser,
            string SQLServerPassword, 
            string DatabaseName, 
            string DatabaseFileLocation,
            string DatabaseLogFileLocation,
            List<CustomDataEXInfo> CustomDataEXInfos) 
        {
            string ConnectionString = CreatePlatformDB(SQLServerName, SqlServerUser, SQLServerPassword, DatabaseName, DatabaseFileLocation, DatabaseLogFileLocation);

            // Names keep the order of CustomDataEXInfos; a null list throws here, after
            // CreatePlatformDB has already created the database.
            List<string> ColumnNames = new List<string>();

            foreach (CustomDataEXInfo info in CustomDataEXInfos)
            {
                ColumnNames.Add(info.ColumnName);
            }

            // Each later step runs only when every step before it returned true; the first false
            // skips the rest, but the database and columns already made stay in place.
            bool Success = CreateCustomDataEXColumns(ConnectionString, CustomDataEXInfos);
            if (Success) Success = CreateCustomDataTable(ConnectionString, ColumnNames);
            if (Success) return ConnectionString;
            else return null;
        }
        #endregion

        /// <summary>
        /// Full setup: database, extended and plain custom data columns, workflow item groups,
        /// workflow item types, and last the group-type links from the integer pairs, run once both
        /// groups and types exist.
        /// </summary>
        public static string CreateDatabase(
            string SQLServerName,
            string SqlServerUser,
            string SQLServerPassword,
            string DatabaseName,
            string DatabaseFileLocation,
            string DatabaseLogFileLocation,
            List<CustomDataEXInfo> CustomDataEXInfos,
            List<WFItemGroup> wfitemGroups,
            List<WFItemType> wfitemTypes,
            List<KeyValuePair<int, int>> wfitemGroupTypesConnections)
        {
            string ConnectionString = CreatePlatformDB(SQLServerName, SqlServerUser, SQLServerPassword, DatabaseName, DatabaseFileLocation, DatabaseLogFileLocation);

            List<string> ColumnNames = new List<string>();

            foreach (CustomDataEXInfo info in CustomDataEXInfos)
            {
                ColumnNames.Add(info.ColumnName);
            }

            bool Success = CreateCustomDataEXColumns(ConnectionString, CustomDataEXInfos);
            if (Success) Success = CreateCustomDataTable(ConnectionString, ColumnNames);
            if (Success) Success = CreateWFItemGroups(ConnectionString, wfitemGroups);
            if (Success) Success = CreateWFItemTypes(ConnectionString, wfitemTypes);
            if (Success) Success = ConnectWFItemGroupsToTypes(ConnectionString, wfitemGroupTypesConnections);
            // As in the other overloads, a failed step gives null.
            if (Success) return ConnectionString;
            else return null;
        }
        #endregion

        #region Private static methods
        /// <summary>
        /// Sets up each group with ServerSide.SetupWFItemGroup in list order; the first exception
        /// stops the loop and becomes false, leaving groups already set up in place.
        /// </summary>
        private static bool CreateWFItemGroups(string ConnectionString, IEnumerable<Platform.Core.Objects.WFItemGroup> wfitemGroups)
        {
            try
            {
                foreach (Objects.WFItemGroup wfitemGroup in wfitemGroups)
                {
                    ServerSide.SetupWFItemGroup(ConnectionString, wfitemGroup);
                }
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }
        /// <summary>
        /// Creates the WF Item Types.
        /// </summary>
        /// <param name="ConnectionString">The connection string.</param>
        /// <param name="wfitemTypes">The WF item types.</param>
        private static bool CreateWFItemTypes(string ConnectionString, IEnumerable<WFItemType> wfitemTypes)
        {
            // Same pattern as CreateWFItemGroups: types are set up one at a time, and any
            // exception ends the loop with false while keeping the types made before it.
            try
            {
                foreach (WFItemType wfitemType in wfitemTypes)
                {
                    ServerSide.SetupWFItemType(ConnectionString, wfitemType);
                }
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }
        /// <summary>
        /// Connects the WF Item Groups to types.
        /// </summary>
        /// <param name="ConnectionString">The connection string.</param>
        /// <param name="wfitemGroupTypesConnections">The WF item group types connections.</param>
        private static bool ConnectWFItemGroupsToTypes(string ConnectionString, IEnumerable<KeyValuePair<int,int>>wfitemGroupTypesConnections)
        {
            // Each pair's Key goes as the first id and its Value as the second to
            // ServerSide.ConnectWFItemGroupToWFItemType. Pairs are applied in list order, and an
            // exception skips the rest and returns false.
            try
            {
                foreach (KeyValuePair<int,int> wfitemTypegroupIDpair in wfitemGroupTypesConnections)
                {
                    ServerSide.ConnectWFItemGroupToWFItemType(ConnectionString, wfitemTypegroupIDpair.Key, wfitemTypegroupIDpair.Value);
                }
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }
        #region CreatePlatformDB(string SQLServerName, string SqlServerUser, string SQLServerPassword, string DatabaseName)
        /// <summary>
        /// Creates the database and its schema objects over one connection to master, then returns
        /// a connection string for the new database. A script error throws an exception whose
        /// message starts with 'Meridian Database Creation Failed: '.
        /// </summary>
        private static string CreatePlatformDB(string SQLServerName, string SqlServerUser, string SQLServerPassword, string DatabaseName, string DatabaseFileLocation, string DatabaseLogFileLocation)
        {
            {
                //NOTE: MUST CONNECT TO SERVER ON MASTER DB TO CREATE SECOND DATABASE
                string ConnectionString = "Data Source=" + SQLServerName + ";Initial Catalog=master;User ID=" + SqlServerUser + ";Password=" + SQLServerPassword;

                // The database does not exist yet, so the connection uses master as its initial
                // catalog; every script runs through this one command and connection.
                using (SqlConnection myConnection = new SqlConnection(ConnectionString))
                {
                    SqlCommand myCommand = new SqlCommand();
                    myCommand.Connection = myConnection;
                    myCommand.CommandType = CommandType.Text;

                    myConnection.Open();

                    try
                    {
                        // The directories are created on the file system of the process running
                        // this code, before the database script refers to those paths; existing
                        // directories are left as they are.
                        if (!Directory.Exists(DatabaseFileLocation)) Directory.CreateDirectory(DatabaseFileLocation);
                        if (!Directory.Exists(DatabaseLogFileLocation))Directory.CreateDirectory(DatabaseLogFileLocation);

                        //  Create Database
                        myCommand.CommandText = GetScriptFileContentFromResource(STR_MERIDIAN_DB_FILENAME,
                            DatabaseName,DatabaseFileLocation,DatabaseLogFileLocation);
                        // The database script and the table script each run as a single command,
                        // so each must form one valid batch once the GO text is removed.
                        myCommand.ExecuteNonQuery();

                        //  Create Meridian Tables
                        myCommand.CommandText = GetScriptFileContentFromResource(STR_MERIDIAN_TABLES_FILENAME,
                            DatabaseName, DatabaseFileLocation, DatabaseLogFileLocation);
                        myCommand.ExecuteNonQuery();

                        //  Create Stored Procedures
                        string StoredProceduresFileContent = GetScriptFileContentFromResource(STR_MERIDIAN_SPROCS_FILENAME,
                            DatabaseName, DatabaseFileLocation, DatabaseLogFileLocation);
                        // Procedures are split into --END delimited blocks and run one per
                        // command, since CREATE PROCEDURE must be the first statement in its
                        // batch.
                        List<string> StoredProcedures = GetStoredProcedures(StoredProceduresFileContent);

                        foreach (string Sproc in StoredProcedures)
                        {
                            string sprocText = Sproc;
                            myCommand.CommandText = sprocText;
                            myCommand.ExecuteNonQuery();
                        }

                        //  Create DB Functions
                        StoredProceduresFileContent = GetScriptFileContentFromResource(STR_MERIDIAN_DBFUNCTIONS_FILENAME,
                            DatabaseName, DatabaseFileLocation, DatabaseLogFileLocation);
                        // Function blocks are split and run the same way, because CREATE FUNCTION
                        // also has to start its batch.
                        StoredProcedures = GetStoredProcedures(StoredProceduresFileContent);

                        foreach (string Function in StoredProcedures)
                        {
                            string sprocText = Function;
                            myCommand.CommandText = sprocText;
                            myCommand.ExecuteNonQuery();
                        }

                        //  Create DB Indicies
                        StoredProceduresFileContent = GetScriptFileContentFromResource(STR_MERIDIAN_INDICIES_FILENAME,
                            DatabaseName, DatabaseFileLocation, DatabaseLogFileLocation);
                        // Index blocks run last, after the table script has created the tables
                        // they are built on.
                        StoredProcedures = GetStoredProcedures(StoredProceduresFileContent);

                        foreach (string Index in StoredProcedures)
                        {
                            string sprocText = Index;
                            myCommand.CommandText = sprocText;
                            myCommand.ExecuteNonQuery();
                        }

                        // Same server and credentials as the master connection, with Initial
                        // Catalog switched to DatabaseName so later steps work inside the new
                        // database.
                        string DatabaseConnectionString = "Data Source=" + SQLServerName + ";Initial Catalog=" + DatabaseName +
                            ";User ID=" + SqlServerUser + ";Password=" + SQLServerPassword;

                        return DatabaseConnectionString;
                    }
                    catch (Exception Ex)
                    {
                        // No transaction is used here, so scripts that already ran stay applied.
                        throw new InvalidOperationException("Meridian Database Creation Failed: " + Ex.Message, Ex);
                    }
                    finally
                    {
                        myCommand.Dispose();
                        myConnection.Close();
                    }
                }
            }
        }
        #endregion

        #region GetScriptFileContentFromResource(string ScriptFileName)
        /// <summary>
        /// Loads an embedded script and fills in its tokens. The loop keeps the last manifest
        /// resource name that contains ResourceName, so with two matches the later one in
        /// GetManifestResourceNames order wins. With no match the short name itself is tried.
        /// GetManifestResourceStream returns null for an unknown name, and the method then returns
        /// an empty string.
        /// </summary>
        private static string GetScriptFileContentFromResource(
            string ResourceName, 
            string Databasename, 
            string DatabaseFileLocation,
            string DatabaseLogFileLocation)
        {
            string[] resources = Assembly.GetExecutingAssembly().GetManifestResourceNames();

            foreach (string resource in resources)
            {
               if(resource.Contains(ResourceName))  ResourceName = resource;
            }

            Stream Scriptfile = Assembly.GetExecutingAssembly().GetManifestResourceStream(ResourceName);
            StreamReader sr = (Scriptfile == null ? null : new StreamReader(Scriptfile, Encoding.UTF8));

            if(sr != null)
            {
                // Replacements run in order: database name token, data file path, log file path,
                // then GO lines. Example: with DatabaseName Sales, every occurrence of Meridian2 in the
                // script becomes Sales.
                StringBuilder sb = new StringBuilder(sr.ReadToEnd());
                sb.Replace(STR_Meridian2, Databasename);
                sb.Replace(STR_DatabaseFileLocation, DatabaseFileLocation);
                sb.Replace(STR_DatabaseLogFileLocation, DatabaseLogFileLocation);
                sr.Close();
                sr.Dispose();
                return Regex.Replace(sb.ToString(), "^[ \\t]*" + STR_GO + "[ \\t]*\\r?$", string.Empty, RegexOptions.Multiline);
            }
            else
            {
                return string.Empty;
            }
        }
        ///----------------------------------------------
        private static string GetScriptFileContentFromResource(string ResourceName)
        {
            // Variant used by UpdateDatabase: same resource lookup, but only GO lines are removed, so the
            // name and path tokens stay as written.
            string[] resources = Assembly.GetExecutingAssembly().GetManifestResourceNames();

            foreach (string resource in resources)
            {
                if (resource.Contains(ResourceName)) ResourceName = resource;
            }

            Stream Scriptfile = Assembly.GetExecutingAssembly().GetManifestResourceStream(ResourceName);
            StreamReader sr = (Scriptfile == null ? null : new StreamReader(Scriptfile, Encoding.UTF8));

            if (sr != null)
            {
                StringBuilder sb = new StringBuilder(sr.ReadToEnd());
                sr.Close();
                sr.Dispose();
                return Regex.Replace(sb.ToString(), "^[ \\t]*" + STR_GO + "[ \\t]*\\r?$", string.Empty, RegexOptions.Multiline);
            }
            else
            {
                return string.Empty;
            }
        }
        #endregion

        #region CreateCustomDataTable(string ConnectionString, IEnumerable<string> ColumnNames)
        private static bool CreateCustomDataTable(string ConnectionString, IEnumerable<string> ColumnNames)
        {
            try
            {
                foreach (string ColumnName in ColumnNames)
                {
                    SqlParameter Parameter = new SqlParameter();
                    Parameter.ParameterName = "@ColumnName";
                    Parameter.Value = ColumnName.Trim();
                    Parameter.DbType = DbType.String;

                    List<SqlParameter> Params = new List<SqlParameter>();
                    Params.Add(Parameter);

                    ExecuteSprocs.ExecuteStoredProcedure(ConnectionString, "sp_CreateCustomDataColumn", Params);
                }

                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }
        #endregion

        #region CreateCustomDataEXColumns(string ConnectionString, IEnumerable<string> ColumnNames)
        /// <summary>
        /// Sets up the extended custom data columns one by one through
        /// ServerSide.SetupNewCustomDataEXColumn; any exception stops the loop and yields false,
        /// leaving earlier columns in place.
        /// </summary>
        private static bool CreateCustomDataEXColumns(string ConnectionString, IEnumerable<CustomDataEXInfo> CustomDataEXInfos)
        {
            try
            {
                foreach (CustomDataEXInfo info in CustomDataEXInfos)
                {
                    ServerSide.SetupNewCustomDataEXColumn(ConnectionString, info);
                }

                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }
        #endregion

        #region GetStoredProcedures(string StoredProceduresFileContent)
        /// <summary>
        /// Gets the stored procedures.
        /// </summary>
        /// <param name="StoredProceduresFileContent">Content of the stored procedures file.</param>
        private static List<string> GetStoredProcedures(string StoredProceduresFileContent)
        {
            // Gathers lines, each followed by \r\n, until a line that starts with --END in any
            // letter case. It then stores the block, marker line included. Text after the last
            // marker is not returned. Example: lines 'CREATE PROC a', '--END', 'CREATE PROC b',
            // '--end' give two blocks.
            List<string> StoredProcedures = new List<string>();
            StringReader sr = new StringReader(StoredProceduresFileContent);
            string Line = string.Empty;

            // Peek returns -1 once the reader is exhausted, which ends the loop.
            while (sr.Peek() > 0)
            {
                string ReadLine = sr.ReadLine();
                Line = Line + ReadLine + "\r\n";

                if (ReadLine.ToUpper().StartsWith("--END"))
                {
                    StoredProcedures.Add(Line);
                    Line = string.Empty;
                }
            }

            return StoredProcedures;
        }
        #endregion
        #endregion

        /// <summary>
        /// Updates the database.
        /// </summary>
        /// <param name="connectionString">The connection string.</param>
        public static void UpdateDatabase(string connectionString)
        {
            // Hands UpdateDatabase a null transaction; the connection is disposed when the call
            // returns, after any commit made there.
            using (SqlConnection connection = new SqlConnection(connectionString))
            {
                UpdateDatabase(connection, null);
            }
        }

        /// <summary>
        /// Updates the database.
        /// </summary>
        public static void UpdateDatabase(SqlConnection connection, SqlTransaction transaction)
        {           
            // Set by OpenConnectionAndInitTransaction; when true, this method commits after the
            // last block, otherwise committing is left to the caller.
            bool bStartedTransaction;
            ExecuteSprocs.OpenConnectionAndInitTransaction(ref connection, ref transaction, out bStartedTransaction);

            try
            {
                // Script tables are keyed by the names on their --[name] lines and database tables
                // by TABLE_NAME; every script name missing from the database is created.
                Dictionary<string, string> TablesDictionary = GetTablesDictionary(GetScriptFileContentFromResource(STR_MERIDIAN_TABLES_FILENAME));
                Dictionary<string, string> TablesDictionaryFromDB = GetTablesFromDB(connection,transaction);
                {
                    //  Check for Missing Tables
                    foreach (KeyValuePair<string, string> TablePair in TablesDictionary)
                    {
                        if (TablesDictionaryFromDB.ContainsKey(TablePair.Key))
                        {
                            Debug.WriteLine("DB Contains: " + TablePair.Key);
                        }
                        else
                        {
                            Debug.WriteLine("Database does not contain: " + TablePair.Key);
                            Debug.WriteLine("Updating database... Creating table: " + TablePair.Key);                            
                            // Runs the whole named block from the script, marker comment lines
                            // included, inside the shared transaction.
                            if (ExecuteSprocs.ExecuteTSQLCommand(connection, transaction, TablePair.Value) == null) throw new InvalidOperationException("Database update failed at " + TablePair.Key);
                        }
                    }
                }

                // Same comparison for procedures: names from the script's --[name] lines against
                // SPECIFIC_NAME values of routines of type PROCEDURE.
                TablesDictionary = GetStoredProcedureDictionary(GetScriptFileContentFromResource(STR_MERIDIAN_SPROCS_FILENAME));
                TablesDictionaryFromDB = GetStoredProceduresFromDB(connection, transaction);
                {
                    //  Check for Missing Stored Procedures
                    foreach (KeyValuePair<string, string> TablePair in TablesDictionary)
                    {
                        if (TablesDictionaryFromDB.ContainsKey(TablePair.Key))
                        {
                            Debug.WriteLine("DB Contains: " + TablePair.Key);
                        }
                        else
                        {
                            Debug.WriteLine("Database does not contain: " + TablePair.Key);
                            Debug.WriteLine("Updating database... Creating procedure: " + TablePair.Key);
                            if (ExecuteSprocs.ExecuteTSQLCommand(connection, transaction, TablePair.Value) == null) throw new InvalidOperationException("Database update failed at " + TablePair.Key);
                        }
                    }
                }

                // Same again for functions, against routines of type FUNCTION.
                TablesDictionary = GetFunctionsDictionary(GetScriptFileContentFromResource(STR_MERIDIAN_DBFUNCTIONS_FILENAME));
                TablesDictionaryFromDB = GetFunctionsFromDB(connection, transaction);
                {
                    //  Check for Missing Functions
                    foreach (KeyValuePair<string, string> TablePair in TablesDictionary)
                    {
                        if (TablesDictionaryFromDB.ContainsKey(TablePair.Key))
                        {
                            Debug.WriteLine("DB Contains: " + TablePair.Key);
                        }
                        else
                        {
                            Debug.WriteLine("Database does not contain: " + TablePair.Key);
                            Debug.WriteLine("Updating database... Creating function: " + TablePair.Key);
                            if (ExecuteSprocs.ExecuteTSQLCommand(connection, transaction, TablePair.Value) == null) throw new InvalidOperationException("Database update failed at " + TablePair.Key);
                        }
                    }
                }

                // Every named block of the update script runs on each call, with no check against
                // the database, so running UpdateDatabase twice runs each block twice.
                TablesDictionary = GetFunctionsDictionary(GetScriptFileContentFromResource(STR_MERIDIAN_DBUPDATE_FILENAME));
                if (TablesDictionary.Count > 0)
                {
                    //  Apply Database Update Scripts
                    foreach (KeyValuePair<string, string> TablePair in TablesDictionary)
                    {
                        Debug.WriteLine("Updating database using DBUpdates script...");
                        Debug.WriteLine("Database object: " + TablePair.Key);
                        if (ExecuteSprocs.ExecuteTSQLCommand(connection, transaction, TablePair.Value) == null) throw new InvalidOperationException("Database update failed at " + TablePair.Key);
                    }
                }

                // Reached only when every script ran without an exception, so the version is
                // recorded only after a complete update.
                UpdateDatabaseVersion(connection, transaction);
                if (bStartedTransaction)
                    transaction.Commit();
            }
            catch (Exception Ex)
            {
                // A failed block has already rolled the transaction back; nothing is committed.
                Debug.WriteLine(Ex.Message);
                if (bStartedTransaction && transaction.Connection != null)
                    transaction.Rollback();
                throw;
            }
        }

        /// <summary>
        /// Stores CurrentDatabaseVersion through sp_SetDatabaseVersion using the given connection
        /// and transaction; it commits only when its own OpenConnectionAndInitTransaction call sets
        /// bStartedTransaction.
        /// </summary>
        private static void UpdateDatabaseVersion(SqlConnection connection, SqlTransaction transaction)
        {
            bool bStartedTransaction;
            ExecuteSprocs.OpenConnectionAndInitTransaction(ref connection, ref transaction, out bStartedTransaction);

            SQLParametersList parameters = new SQLParametersList();
            parameters.AddParameter("@DBVersion", DbType.String, CurrentDatabaseVersion);

            ExecuteSprocs.ExecuteStoredProcedure(connection, transaction, "sp_SetDatabaseVersion", parameters.Parameters);
            if (bStartedTransaction)
                transaction.Commit(); 
        }

        /// <summary>
        /// Splits the procedure script into blocks as GetStoredProcedures does, keyed by the
        /// block's --[ line with --[ and ] removed, so --[sp_GetUser] gives sp_GetUser. The --[
        /// match is case sensitive, and a later --[ line in the same block replaces the name. A
        /// repeated name makes Dictionary.Add throw, which UpdateDatabase catches.
        /// </summary>
        private static Dictionary<string,string> GetStoredProcedureDictionary(string platformSprocsFileContent)
        {
            Dictionary<string, string> TablesDictionary = new Dictionary<string, string>();
            StringReader sr = new StringReader(platformSprocsFileContent);
            string Line = string.Empty;
            string SprocName = string.Empty;

            while (sr.Peek() > 0)
            {
                string ReadLine = sr.ReadLine();
                Line = Line + ReadLine + "\r\n";

                if (ReadLine.StartsWith("--["))
                {
                    SprocName = ReadLine.Replace("--[", "").Replace("]", "");
                }

                if (ReadLine.ToUpper().StartsWith("--END"))
                {
                    TablesDictionary.Add(SprocName, Line);
                    Line = string.Empty;
                    SprocName = string.Empty;
                }
            }

            return TablesDictionary;
        }
        ///----------------------------------------------------------
        private static Dictionary<string, string> GetTablesDictionary(string platformTablesFileContent)
        {
            // Identical splitting for the table script; UpdateDatabase compares these keys with
            // TABLE_NAME values.
            Dictionary<string, string> TablesDictionary = new Dictionary<string, string>();
            StringReader sr = new StringReader(platformTablesFileContent);
            string Line = string.Empty;
            string TableName = string.Empty;

            while (sr.Peek() > 0)
            {
                string ReadLine = sr.ReadLine();
                Line = Line + ReadLine + "\r\n";

                if (ReadLine.StartsWith("--["))
                    TableName = ReadLine.Replace("--[", "").Replace("]", "");

                if (ReadLine.ToUpper().StartsWith("--END"))
                {
                    TablesDictionary.Add(TableName, Line);
                    Line = string.Empty;
                    TableName = string.Empty;
                }
            }

            return TablesDictionary;
        }
        ///---------------------------------------------------
        private static Dictionary<string, string> GetFunctionsDictionary(string platformFunctionsFileContent)
        {
            // Same splitting, used both for the function script and for the update script.
            Dictionary<string, string> TablesDictionary = new Dictionary<string, string>();
            StringReader sr = new StringReader(platformFunctionsFileContent);
            string Line = string.Empty;
            string TableName = string.Empty;

            while (sr.Peek() > 0)
            {
                string ReadLine = sr.ReadLine();
                Line = Line + ReadLine + "\r\n";

                if (ReadLine.StartsWith("--["))
                    TableName = ReadLine.Replace("--[", "").Replace("]", "");

                if (ReadLine.ToUpper().StartsWith("--END"))
                {
                    TablesDictionary.Add(TableName, Line);
                    Line = string.Empty;
                    TableName = string.Empty;
                }
            }

            return TablesDictionary;
        }
        ///---------------------------------------------------
        private static Dictionary<string,string> GetFunctionsFromDB(SqlConnection connection, SqlTransaction transaction)
        {
            // Maps SPECIFIC_NAME to ROUTINE_DEFINITION for every function in the connected
            // database; UpdateDatabase uses only the keys. A null result or no rows gives an empty
            // dictionary.
            Dictionary<string, string> TablesDictionaryFromDB = new Dictionary<string, string>();

            DataTable functions = ExecuteSprocs.ExecuteTSQLCommand(connection, transaction, 
                "SELECT * FROM INFORMATION_SCHEMA.ROUTINES " +
                "WHERE ROUTINE_TYPE = 'FUNCTION'");

            if (functions != null && functions.Rows.Count > 0)
            {
                foreach (DataRow functionRow in functions.Rows)
                {
                    TablesDictionaryFromDB.Add(
                        functionRow["SPECIFIC_NAME"].ToString(), 
                        functionRow["ROUTINE_DEFINITION"].ToString());
                }
            }

            return TablesDictionaryFromDB;
        }
        ///-----------------------------------------------------------
        private static Dictionary<string, string> GetStoredProceduresFromDB(SqlConnection connection, SqlTransaction transaction)
        {
            // Same as GetFunctionsFromDB, for routines of type PROCEDURE.
            Dictionary<string, string> TablesDictionaryFromDB = new Dictionary<string, string>();

            DataTable procedures = ExecuteSprocs.ExecuteTSQLCommand(connection, transaction,
                "SELECT * FROM INFORMATION_SCHEMA.ROUTINES " +
                "WHERE ROUTINE_TYPE = 'PROCEDURE'");

            if (procedures != null && procedures.Rows.Count > 0)
            {
                foreach (DataRow procedureRow in procedures.Rows)
                {
                    TablesDictionaryFromDB.Add(
                        procedureRow["SPECIFIC_NAME"].ToString(), 
                        procedureRow["ROUTINE_DEFINITION"].ToString());
                }

            }

            return TablesDictionaryFromDB;
        }
        ///---------------------------------------------------------------------------
        private static Dictionary<string, string> GetTablesFromDB(SqlConnection connection, SqlTransaction transaction)
        {
            // INFORMATION_SCHEMA.TABLES lists views as well as base tables, so both count toward
            // the total UpdateDatabase compares; only the names are kept.
            Dictionary<string, string> TablesDictionaryFromDB = new Dictionary<string, string>();

            DataTable tables = ExecuteSprocs.ExecuteTSQLCommand(connection, transaction, 
                "SELECT * FROM INFORMATION_SCHEMA.TABLES");

            if (tables != null && tables.Rows.Count > 0)
            {
                foreach (DataRow tableRow in tables.Rows)
                {
                    TablesDictionaryFromDB.Add(tableRow["TABLE_NAME"].ToString(), string.Empty);
                }

            }

            return TablesDictionaryFromDB;
        }
    }
#endregion
}
