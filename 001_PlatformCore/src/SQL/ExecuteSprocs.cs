/*
 * Runs stored procedures and text SQL commands against SQL Server through public overloads that
 * all pass their work to three private executors. Overloads taking a connection string create and
 * dispose their own connection. Those taking a SqlConnection reuse it and leave it open after
 * success, and attach a SqlTransaction to the command when one is given. The reader-based
 * executors copy the first result set into a DataTable; on any exception they roll back the
 * supplied transaction, close the connection and return null, while the scalar executor rolls
 * back, closes and rethrows. OpenConnectionAndInitTransaction prepares a connection and
 * transaction before a series of calls.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;

namespace Platform.Core.SQL
{
    public static class ExecuteSprocs
    {

        #region OpenConnectionAndInitTransaction
        /// <summary>
        /// If connection is not open, open it.
        /// If transaction has not been started, start one.
        /// </summary>
        public static void OpenConnectionAndInitTransaction(ref SqlConnection connection, ref SqlTransaction transaction)
        {
            // Only the Closed state leads to Open; a connection in another state such as Broken is
            // passed on unchanged, whereas the executors call Open for any state other than Open.
            if (connection.State == ConnectionState.Closed) connection.Open();
            // Both arguments are ref, so a transaction started here is written back to the
            // caller's variable and later calls passing it run inside it; an existing transaction
            // is kept as it is.
            if (transaction == null) transaction = connection.BeginTransaction();
        }
        /// <summary>
        /// If connection is not open, open it.
        /// If transaction has not been started, start one.
        /// </summary>
        public static void OpenConnectionAndInitTransaction(ref SqlConnection connection, ref SqlTransaction transaction, out bool transactionBegunHere)
        {
            transactionBegunHere = false;
            if (connection.State == ConnectionState.Closed) connection.Open();
            if (transaction == null)
            {
                transaction = connection.BeginTransaction();
                // True only when this call started the transaction, so the caller can tell a
                // transaction begun here from one passed in by an outer caller.
                transactionBegunHere = true;
            }
        }
        #endregion
        #region Stored Procedures

        #region Standard SPROCS
        public static DataTable ExecuteStoredProcedure(string DBConnectionString, string SProcName, List<SqlParameter> Parameters)
        {
            // The connection lives only for this call: ExecuteSProc opens it and the using block
            // disposes it after the DataTable has been filled, so the returned table stays usable.
            using (SqlConnection conn = new SqlConnection(DBConnectionString))
            {
                return ExecuteSProc(conn, null, SProcName, Parameters);
            }
        }

        public static DataTable ExecuteStoredProcedure(SqlConnection DBConnection, string SProcName, List<SqlParameter> Parameters)
        {
            // No transaction is attached, and a connection that ExecuteSProc opens stays open
            // afterwards for the caller to close.
            return ExecuteSProc(DBConnection, null, SProcName, Parameters);

        }

        public static DataTable ExecuteStoredProcedure(SqlConnection DBConnection, SqlTransaction Transaction, string SProcName, List<SqlParameter> Parameters)
        {
            return ExecuteSProc(DBConnection, Transaction, SProcName, Parameters);
        }

        public static DataTable ExecuteStoredProcedure(SqlConnection DBConnection, string SProcName)
        {
            return ExecuteSProc(DBConnection, null, SProcName, null);
        }

        public static DataTable ExecuteStoredProcedure(SqlConnection DBConnection, SqlTransaction Transaction, string SProcName)
        {
            return ExecuteSProc(DBConnection, Transaction, SProcName, null);
        }
        #endregion

        #region ExecuteStoredProcedureScalar
        public static void ExecuteStoredProcedureScalar(string DBConnectionString, string SProcName, List<SqlParameter> Parameters)
        {
            using (SqlConnection conn = new SqlConnection(DBConnectionString))
            {
                // The scalar result is discarded; a failure reaches the caller as an exception
                // after the connection has been closed.
                ExecuteSProcScalar(conn, null, SProcName, Parameters);
            }
        }

        public static void ExecuteStoredProcedureScalar(SqlConnection DBConnection, string SProcName, List<SqlParameter> Parameters)
        {
            ExecuteSProcScalar(DBConnection, null, SProcName, Parameters);

        }

        public static void ExecuteStoredProcedureScalar(SqlConnection DBConnection, SqlTransaction Transaction, string SProcName, List<SqlParameter> Parameters)
        {
            ExecuteSProcScalar(DBConnection, Transaction, SProcName, Parameters);
        }

        public static void ExecuteStoredProcedureScalar(SqlConnection DBConnection, SqlTransaction Transaction, string SProcName)
        {
            ExecuteSProcScalar(DBConnection, Transaction, SProcName, null);
        }
        #endregion

        #endregion

        #region Direct TSQL Commands

        #region Standard TSQL Commands
        public static DataTable ExecuteTSQLCommand(string DBConnectionString, string CommandText, List<SqlParameter> Parameters)
        {
            using (SqlConnection conn = new SqlConnection(DBConnectionString))
            {
                // Same lifetime as the stored procedure overload: the connection is opened inside
                // ExecuteTSQL and disposed when this call returns.
                return ExecuteTSQL(conn, null, CommandText, Parameters);
            }
        }

        public static DataTable ExecuteTSQLCommand(SqlConnection DBConnection, string CommandText, List<SqlParameter> Parameters)
        {
            return ExecuteTSQL(DBConnection, null, CommandText, Parameters);
        }

        public static DataTable ExecuteTSQLCommand(SqlConnection DBConnection, SqlTransaction Transaction, string CommandText, List<SqlParameter> Parameters)
        {
            return ExecuteTSQL(DBConnection, Transaction, CommandText, Parameters);
        }

        public static DataTable ExecuteTSQLCommand(SqlConnection DBConnection, SqlTransaction Transaction, string CommandText)
        {
            return ExecuteTSQL(DBConnection, Transaction, CommandText, null);
        }
        #endregion

        #endregion

        /// <summary>
        /// The main Stored Procedure Executioner
        /// </summary>
        static private DataTable ExecuteSProc(SqlConnection databaseConnection, SqlTransaction transaction, string sProcName, IEnumerable<SqlParameter> parameters)
        {
            using (SqlCommand sqlComm = new SqlCommand())
            {
                // Configure the command and parameter.
                sqlComm.Connection = databaseConnection;
                sqlComm.CommandType = CommandType.StoredProcedure;
                sqlComm.CommandText = sProcName;

                if (transaction != null) sqlComm.Transaction = transaction;

                // Add parameters
                if (parameters != null)
                {
                    foreach (var parm in parameters)
                    {
                        // Parameters are added before the try block, so an exception here reaches
                        // the caller directly, without rollback or the null return.
                        sqlComm.Parameters.Add(parm);
                    }
                }

                // Open the connection and execute the reader.
                try
                {
                    // Any state other than Open leads to Open, which is what lets the
                    // connection-string overloads work with a fresh closed connection.
                    if (databaseConnection.State != ConnectionState.Open) databaseConnection.Open();
                    SqlDataReader reader = sqlComm.ExecuteReader();
                    var returnData = new DataTable(sProcName);
                    if (reader != null)
                    {
                        int fieldCount = reader.FieldCount;
                        for (var i = 0; i <= fieldCount - 1; i++)
                        {
                            // The schema comes from the reader: one column per field, named and
                            // typed as reported, e.g. a result of Id int and Name nvarchar gives
                            // an Int32 and a String column. If two result columns share a name,
                            // Columns.Add throws and the catch below returns null.
                            returnData.Columns.Add(reader.GetName(i), reader.GetFieldType(i));
                        }
                        // Only the first result set is read, and values are copied as they are, so
                        // SQL NULL arrives as DBNull.Value. With no result set FieldCount is 0 and
                        // the returned table has no columns or rows.
                        while (reader.Read())
                        {
                            var returnRow = returnData.NewRow();
                            for (var i = 0; i <= fieldCount - 1; i++)
                            {
                                returnRow[i] = reader.GetValue(i);
                            }
                            returnData.Rows.Add(returnRow);
                        }
                    }
                    // Marks the copied rows as Unchanged, so GetChanges and row state show no
                    // pending additions to the caller.
                    returnData.AcceptChanges();
                    if (reader != null)
                    {
                        reader.Close();
                        reader.Dispose();
                    }
                    sqlComm.Dispose();
                    return returnData;
                }
                catch (Exception)
                {
                    // Any failure, including an error while copying rows, rolls back the caller's
                    // transaction and closes even a caller-supplied connection; that transaction
                    // cannot then be committed, and the caller gets null instead of an exception.
                    if (transaction != null) transaction.Rollback();
                    databaseConnection.Close();
                    return null;
                }
            }
        }

        /// <summary>
        /// Execute the specified SPROC, Scalar return, used for UPDATE, INSERT, DELETE
        /// </summary>
        static private void ExecuteSProcScalar(SqlConnection databaseConnection, SqlTransaction transaction, string sProcName, IEnumerable<SqlParameter> parameters)
        {
            using (SqlCommand sqlComm = new SqlCommand())
            {
                // Configure the command and parameter.
                sqlComm.Connection = databaseConnection;
                sqlComm.CommandType = CommandType.StoredProcedure;
                sqlComm.CommandText = sProcName;

                if (transaction != null) sqlComm.Transaction = transaction;

                // Add parameters
                if (parameters != null)
                {
                    foreach (var parm in parameters)
                    {
                        sqlComm.Parameters.Add(parm);
                    }
                }

                // Open the connection and execute the command.
                try
                {
                    if (databaseConnection.State != ConnectionState.Open) databaseConnection.Open();
                    // The value ExecuteScalar returns is ignored, so this path only reports
                    // success or an exception.
                    sqlComm.ExecuteScalar();
                }
                catch (Exception)
                {
                    if (transaction != null) transaction.Rollback();
                    databaseConnection.Close();
                    // Unlike the reader executors, the exception is rethrown after rollback and
                    // close, so callers see the original error.
                    throw;
                }
            }
        }

        /// <summary>
        /// Execute a TSQL command
        /// </summary>
        static private DataTable ExecuteTSQL(SqlConnection DBConnection, SqlTransaction Transaction, string CommandText, IEnumerable<SqlParameter> Parameters)
        {
            using (SqlCommand sqlComm = new SqlCommand())
            {
                // Configure the command and parameter.
                sqlComm.Connection = DBConnection;
                // Same flow as ExecuteSProc, except the text runs as a SQL batch and the resulting
                // DataTable is left unnamed.
                sqlComm.CommandType = CommandType.Text;
                sqlComm.CommandText = CommandText;

                if (Transaction != null) sqlComm.Transaction = Transaction;

                // Add parameters
                if (Parameters != null)
                {
                    foreach (var parm in Parameters)
                    {
                        sqlComm.Parameters.Add(parm);
                    }
                }

                // Open the connection and execute the reader.
                try
                {
                    if (DBConnection.State != ConnectionState.Open) DBConnection.Open();
                    SqlDataReader reader = sqlComm.ExecuteReader();
                    var returnData = new DataTable();
                    if (reader != null)
                    {
                        int fieldCount = reader.FieldCount;
                        for (var i = 0; i <= fieldCount - 1; i++)
                        {
                            returnData.Columns.Add(reader.GetName(i), reader.GetFieldType(i));
                        }
                        while (reader.Read())
                        {
                            var returnRow = returnData.NewRow();
                            for (var i = 0; i <= fieldCount - 1; i++)
                            {
                                returnRow[i] = reader.GetValue(i);
                            }
                            returnData.Rows.Add(returnRow);
                        }
                    }
                    returnData.AcceptChanges();
                    if (reader != null)
                    {
                        reader.Close();
                        reader.Dispose();
                    }
                    sqlComm.Dispose();
                    return returnData;
                }
                catch (Exception)
                {
                    // As in ExecuteSProc, a failure rolls back the given transaction, closes the
                    // connection and yields null rather than an exception.
                    if (Transaction != null) Transaction.Rollback();
                    DBConnection.Close();
                    return null;
                }
            }
        }
    }
}
