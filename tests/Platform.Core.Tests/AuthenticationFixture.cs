/*
 * Builds the authentication database once for a test class. It connects to master, drops any
 * database of the configured name, runs the creation script embedded in the assembly of
 * ProtiumServer batch by batch, and then adds the EditWorkflow key and two users through the
 * server's own procedures. CreateUser and AddDatabase stay available so tests can add their own
 * users and databases to the same shared database.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.IO;
using System.Text.RegularExpressions;
using Platform.Core.Authentication;
using Platform.Core.Server;
using Platform.Core.SQL;
using Xunit;

namespace Platform.Core.Tests
{
    /// <summary>
    /// The authentication database that connectionStrings/AuthenticationDatabase names, made afresh on the
    /// SQL Server stand-in from Platform.Core's script, with one active user and one inactive (carl).
    /// Users are made with the security key EditWorkflow.
    /// </summary>
    public class AuthenticationFixture
    {
        public const string UserName = "anna";
        public const string Password = "anna-pw";
        public const ApplicationModules Modules = ApplicationModules.RETRIEVAL | ApplicationModules.SCAN | ApplicationModules.WORKFLOW | ApplicationModules.Worker;
        public readonly User User;
        /// <summary>
        /// Set in the constructor before any user is made, since CreateUser hands this key to every
        /// new account.
        /// </summary>
        private readonly int m_intEditWorkflowKeyID;

        public AuthenticationFixture()
        {
            SqlConnectionStringBuilder builder = new SqlConnectionStringBuilder(AuthenticationDatabase.DatabaseConnectionString);
            string strDatabase = builder.InitialCatalog;
            // The target database may not exist yet, so the script runs over a connection to
            // master.
            builder.InitialCatalog = "master";
            string strScript;
            // The script is read from the assembly's resources, and every occurrence of
            // Authentication in its text becomes the configured catalog name.
            using (StreamReader reader = new StreamReader(typeof(ProtiumServer).Assembly.GetManifestResourceStream("Platform.Core.src.Server.Scripts.CreateAuthenticationDatabase.sql")))
                strScript = reader.ReadToEnd().Replace("Authentication", strDatabase);
            using (SqlConnection connection = new SqlConnection(builder.ConnectionString))
            {
                connection.Open();
                // Dropping first means each run starts from the script alone, without rows left by
                // an earlier run.
                new SqlCommand("IF DB_ID(N'" + strDatabase + "') IS NOT NULL DROP DATABASE [" + strDatabase + "]", connection).ExecuteNonQuery();
                // GO is a batch separator of the SQL Server tools, not a T-SQL statement, so the
                // text is split on lines that hold only GO. Multiline makes ^ and $ match at each
                // line, and blank pieces are skipped.
                foreach (string strBatch in Regex.Split(strScript, @"^\s*GO\s*$", RegexOptions.Multiline))
                    if (strBatch.Trim().Length > 0)
                        new SqlCommand(strBatch, connection).ExecuteNonQuery();
            }
            m_intEditWorkflowKeyID = AddProcedureRow("spInsertSecurityKey", new SqlParameter("@KeyName", "EditWorkflow"));
            User = CreateUser(UserName, Password, true);
            CreateUser("carl", "carl-pw", false);
        }

        /// <summary>
        /// Creates an account with every module of the client (none of the server's procedures sets them).
        /// </summary>
        public User CreateUser(string strUserName, string strPassword, bool blnActive)
        {
            User newUser = new User(strUserName, strPassword) { DisplayName = "User " + strUserName, IsAccountActive = blnActive };
            User created = Singleton<ProtiumServer>.Instance().CreateUser(Guid.Empty, newUser);
            using (SqlConnection connection = new SqlConnection(AuthenticationDatabase.DatabaseConnectionString))
            {
                connection.Open();
                SqlCommand command = new SqlCommand("UPDATE tbl_USERS SET SystemAppModules = @Modules WHERE ID = @ID", connection);
                command.Parameters.AddWithValue("@Modules", (int)Modules);
                command.Parameters.AddWithValue("@ID", created.ID);
                command.ExecuteNonQuery();
            }
            AddProcedureRow("spAddSecurityKeyToUser", new SqlParameter("@SecurityKeyID", m_intEditWorkflowKeyID), new SqlParameter("@UserID", created.ID));
            return created;
        }

        /// <summary>
        /// Registers a platform database and gives it to the user.
        /// </summary>
        public void AddDatabase(string strName, string strConnectionString, int intUserID)
        {
            int intDatabaseID = AddProcedureRow("spInsertDatabase", new SqlParameter("@DatabaseName", strName), new SqlParameter("@DatabaseConnectionString", strConnectionString), new SqlParameter("@Description", strName));
            AddProcedureRow("spAddDatabaseToUser", new SqlParameter("@DatabaseID", intDatabaseID), new SqlParameter("@UserID", intUserID));
        }

        /// <summary>
        /// Runs a procedure of the authentication database that adds a row and returns its ID in @ID.
        /// </summary>
        private static int AddProcedureRow(string strProcedure, params SqlParameter[] arrParameters)
        {
            // The @ID parameter starts at 0 and is read back after the call; the cast throws if
            // the procedure leaves it NULL, since Value is then DBNull.
            SqlParameter paramID = new SqlParameter("@ID", 0) { Direction = ParameterDirection.InputOutput };
            // A null result from ExecuteStoredProcedure fails the test here, before the ID is
            // read.
            Assert.NotNull(ExecuteSprocs.ExecuteStoredProcedure(AuthenticationDatabase.DatabaseConnectionString, strProcedure, new List<SqlParameter>(arrParameters) { paramID }));
            return (int)paramID.Value;
        }
    }
}
