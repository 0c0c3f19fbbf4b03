/*
 * Exercises ExecuteSprocs end to end. Each test creates its own database through the master
 * catalog, adds a table and two stored procedures, then runs both procedures on one connection
 * inside one transaction and either commits or rolls back. A later read on a fresh connection,
 * outside any transaction, shows whether the insert and the update survived. The row carries large
 * binary and text values so that image, ntext, bit, bigint, float and uniqueidentifier columns all
 * make the round trip.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using Platform.Core.SQL;
using Xunit;

namespace Platform.Core.Tests
{
    /// <summary>
    /// Runs Platform.Core's ExecuteSprocs against the SQL Server stand-in (stubs/SqlServer), whose port
    /// the test command passes in SQLSTANDIN_PORT.
    /// </summary>
    public class SqlServerStandInTests
    {
        #region Setup
        private static string ConnectionString(string strDatabase)
        {
            // The port comes only from SQLSTANDIN_PORT, so that variable has to be set before
            // these tests run; master is used only to create each test database.
            return "Data Source=127.0.0.1," + Environment.GetEnvironmentVariable("SQLSTANDIN_PORT") +
                ";Initial Catalog=" + strDatabase + ";User ID=sa;Password=sa";
        }

        /// <summary>
        /// Creates a database with one table, a procedure that adds a row and returns it with an
        /// output parameter, and a procedure that changes a row.
        /// </summary>
        private static string CreateDatabase()
        {
            // Ten hex characters of a new GUID, for example StandIn3f2a9c1b0d, keep databases from
            // separate tests and runs apart.
            string strDatabase = "StandIn" + Guid.NewGuid().ToString("N").Substring(0, 10);
            Assert.NotNull(ExecuteSprocs.ExecuteTSQLCommand(ConnectionString("master"), "CREATE DATABASE " + strDatabase, null));
            string strConnection = ConnectionString(strDatabase);
            Assert.NotNull(ExecuteSprocs.ExecuteTSQLCommand(strConnection,
                "CREATE TABLE Items (ItemID int IDENTITY(1,1) PRIMARY KEY, Name nvarchar(50) NOT NULL, Created datetime NOT NULL, " +
                "Active bit NOT NULL DEFAULT 1, Size bigint NULL, Ratio float NULL, Uid uniqueidentifier NOT NULL DEFAULT NEWID(), Data image NULL, Notes ntext NULL)", null));
            // spAddItem both returns the inserted row as a result set and fills @ItemID from
            // SCOPE_IDENTITY, and stores DATALENGTH(@Data) as Size, so one call tests returned
            // rows and output parameters together.
            Assert.NotNull(ExecuteSprocs.ExecuteTSQLCommand(strConnection,
                "CREATE PROCEDURE spAddItem @Name nvarchar(50), @Created datetime, @Data image, @ItemID int OUTPUT AS\r\n" +
                "BEGIN\r\n SET NOCOUNT ON\r\n INSERT INTO Items (Name, Created, Size, Ratio, Data) VALUES (@Name, @Created, DATALENGTH(@Data), 0.5, @Data)\r\n" +
                " SET @ItemID = SCOPE_IDENTITY()\r\n SELECT ItemID, Name, Created, Active, Size, Ratio, Uid, Data, Notes FROM Items WHERE ItemID = @ItemID\r\nEND", null));
            // Besides the notes, this procedure sets Active to 0, which is how the committed test
            // can tell that the second procedure ran.
            Assert.NotNull(ExecuteSprocs.ExecuteTSQLCommand(strConnection,
                "CREATE PROCEDURE spSetItemNotes @ItemID int, @Notes ntext AS UPDATE Items SET Notes = @Notes, Active = 0 WHERE ItemID = @ItemID", null));
            return strConnection;
        }

        /// <summary>
        /// Adds and changes an item in one transaction, checks what the procedures returned, then
        /// commits or rolls back. Returns the new item's id.
        /// </summary>
        private static int AddItemInTransaction(string strConnection, byte[] bytData, string strNotes, bool blnCommit)
        {
            SqlConnection connection = new SqlConnection(strConnection);
            SqlTransaction transaction = null;
            // Both arguments are passed by ref; the connection and transaction it leaves behind
            // are shared by both procedure calls below.
            ExecuteSprocs.OpenConnectionAndInitTransaction(ref connection, ref transaction);

            SQLParametersList lstParams = new SQLParametersList();
            lstParams.AddParameter("@Name", DbType.String, ParameterDirection.Input, "Contract");
            lstParams.AddParameter("@Created", DbType.DateTime, ParameterDirection.Input, new DateTime(2024, 2, 29, 13, 45, 10));
            lstParams.AddParameter("@Data", DbType.Binary, ParameterDirection.Input, bytData);
            lstParams.AddParameter("@ItemID", DbType.Int32, ParameterDirection.Output, 0);
            DataTable dtItem = ExecuteSprocs.ExecuteStoredProcedure(connection, transaction, "spAddItem", lstParams.Parameters);

            // Index 3 is @ItemID only because of the order of the AddParameter calls above;
            // reordering them breaks this read.
            int intItemID = (int)lstParams.Parameters[3].Value;
            Assert.Equal(1, dtItem.Rows.Count);
            DataRow row = dtItem.Rows[0];
            Assert.Equal(intItemID, row["ItemID"]);
            Assert.Equal("Contract", row["Name"]);
            Assert.Equal(new DateTime(2024, 2, 29, 13, 45, 10), row["Created"]);
            Assert.Equal(true, row["Active"]);
            // Size is bigint, so the expected length is cast to long; a plain int would not equal
            // the boxed long from the row.
            Assert.Equal((long)bytData.Length, row["Size"]);
            Assert.Equal(0.5, row["Ratio"]);
            Assert.IsType<Guid>(row["Uid"]);
            Assert.Equal(bytData, (byte[])row["Data"]);
            // Notes was never set, so the column holds DBNull rather than null.
            Assert.Equal(DBNull.Value, row["Notes"]);

            List<SqlParameter> lstNotes = new List<SqlParameter>
            {
                new SqlParameter("@ItemID", intItemID),
                new SqlParameter("@Notes", SqlDbType.NText) { Value = strNotes }
            };
            // The scalar variant is used on a procedure that selects nothing; its return value is
            // ignored.
            ExecuteSprocs.ExecuteStoredProcedureScalar(connection, transaction, "spSetItemNotes", lstNotes);

            if (blnCommit) transaction.Commit();
            else transaction.Rollback();
            // The id is returned even after a rollback so the caller can look for the row that
            // should be gone.
            connection.Close();
            return intItemID;
        }

        private static DataTable ReadItem(string strConnection, int intItemID)
        {
            return ExecuteSprocs.ExecuteTSQLCommand(strConnection,
                "SELECT Name, Active, Notes, DATALENGTH(Data) AS DataLength FROM Items WHERE ItemID = @ItemID",
                new List<SqlParameter> { new SqlParameter("@ItemID", intItemID) });
        }
        #endregion

        [Fact]
        public void CommittedProceduresKeepTheirRows()
        {
            string strConnection = CreateDatabase();
            // Three megabytes of bytes from a fixed seed and a two-megabyte string push large
            // image and ntext values through parameters and back, repeatably.
            byte[] bytData = new byte[3 * 1024 * 1024];
            new Random(7).NextBytes(bytData);
            string strNotes = new string('n', 2 * 1024 * 1024);

            int intItemID = AddItemInTransaction(strConnection, bytData, strNotes, true);

            DataTable dtItem = ReadItem(strConnection, intItemID);
            Assert.Equal(1, dtItem.Rows.Count);
            Assert.Equal(typeof(string), dtItem.Columns["Notes"].DataType);
            Assert.Equal(strNotes, dtItem.Rows[0]["Notes"]);
            Assert.Equal(false, dtItem.Rows[0]["Active"]);
            // DATALENGTH comes back as int here, which matches bytData.Length without a cast.
            Assert.Equal(bytData.Length, dtItem.Rows[0]["DataLength"]);
        }

        [Fact]
        public void RolledBackProceduresLeaveNoRows()
        {
            string strConnection = CreateDatabase();

            int intItemID = AddItemInTransaction(strConnection, new byte[] { 1, 2, 3 }, "draft", false);

            DataTable dtItem = ReadItem(strConnection, intItemID);
            Assert.NotNull(dtItem);
            // The table was created outside the transaction, so the query still returns a table,
            // just with no rows.
            Assert.Equal(0, dtItem.Rows.Count);
        }
    }
}
