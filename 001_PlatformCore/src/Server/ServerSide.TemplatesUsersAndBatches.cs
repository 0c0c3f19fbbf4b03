/*
 * Acts as the server's single service object. It reads and writes task templates in SQL Server
 * through stored procedures, links templates to workflow item types, tracks logged-on users in an
 * in-memory ticket collection, and opens and closes import batches. Each public call that takes a
 * connection string wraps a new SqlConnection in a using block and passes a null transaction to a
 * private static worker. Every worker lets ExecuteSprocs open the connection and supply a
 * transaction, then commits only if it started that transaction, so several workers can share one
 * transaction owned by the caller. Logon and logoff pair the authentication result with a ticket
 * added to or removed from the shared collection.
 */
using System;
using System.ServiceModel;
using System.Net.Sockets;
using System.Collections.Generic;
using System.Data;


using System.Configuration;
using System.Data.SqlClient;


using Platform.Core.Server;
using Platform.Core;

using Platform.Core.Objects;
using Platform.Core.Exceptions;
using Platform.Core.Proxies;
using Platform.Core.SQL;
using System.Workflow.Runtime;
using System.Workflow.Runtime.Hosting;
using System.Workflow.Activities;
using Platform.Core.Authentication;
using Platform.Core.Authentication.UserTickets;

namespace Platform.Core.Server
{
	/// <summary>
	/// Server side program
	/// </summary>
	public partial class ServerSide : Singleton<ServerSide>
	{
		// Workflow configuration
		private readonly string STR_WORKFLOWASSEMBLY = System.Configuration.ConfigurationManager.AppSettings.Get("WorkFlowDefinitionAssembly");

		/// <summary>
		/// Both workflow settings are read from appSettings when the singleton is built, and
		/// ConfigurationManager.AppSettings.Get returns null for a missing key.
		/// </summary>
		private readonly string STR_WORKFLOWTYPENAME = System.Configuration.ConfigurationManager.AppSettings.Get("WorkFlowDefinitionTypeName");

		// user tickets collection
		private readonly UserTicketCollection m_objUserTicketsCollection = new UserTicketCollection();

		// constructor
		protected internal ServerSide()
		{ // Do not remove this constructor

			// Runs on every construction, so the workflow runtime is set up before any instance
			// method of the singleton can run.
			SetupWorkFlowRuntime();
		}

		#region Public Functions

		#region TaskTemplate Funtions
		/// <summary>
		/// The connection lives only for this call, and the using block disposes it on return or
		/// exception. Passing a null transaction leaves the choice of transaction to the worker's
		/// helper call.
		/// </summary>
		public void DeleteTaskTemplateByID(string connectionString, int taskTemplateID)
		{
			using (SqlConnection connection = new SqlConnection(connectionString))
				DeleteTaskTemplateByID(connection, null, taskTemplateID);
		}

		/// <summary>
		/// Returns null when no row matches the ID, as decided by the private overload.
		/// </summary>
		public TaskTemplate GetTaskTemplateByID(string connectionString, int taskTemplateID)
		{
			using (SqlConnection connection = new SqlConnection(connectionString))
				return GetTaskTemplateByID(connection, null, taskTemplateID);
		}

		public void ModifyTaskTemplate(string connectionString, int taskTemplateID, TaskTemplate taskTemplateChanges, string userName)
		{
			using (SqlConnection connection = new SqlConnection(connectionString))
				ModifyTaskTemplate(connection, null, taskTemplateID, taskTemplateChanges, userName);
		}

		public List<TaskTemplate> GetAllTaskTemplates(string connectionString)
		{
			using (SqlConnection connection = new SqlConnection(connectionString))
				return GetAllTaskTemplates(connection, null);
		}

		/// <summary>
		/// Lets a caller run the read inside its own connection and transaction; the worker commits
		/// only if the helper reports that it started a new transaction.
		/// </summary>
		public List<TaskTemplate> GetAllTaskTemplates(SqlConnection connection, SqlTransaction transaction)
		{
			return GetTaskTemplates(connection, transaction);
		}

		#endregion

		#region Internal Functions

		private static void AddTaskTemplateToWFItemType(SqlConnection connection, SqlTransaction transaction, int wfitemTypeID, int taskTemplateID, string userName)
		{
			ConnectTaskTemplateToWFItemType(connection, transaction, wfitemTypeID, taskTemplateID);
		}

		/// <summary>
		/// Every editable field is sent, so values left unset on taskTemplateChanges are written as
		/// they stand. The row is chosen by taskTemplateID alone.
		/// </summary>
		private static void ModifyTaskTemplate(SqlConnection connection, SqlTransaction transaction, int taskTemplateID, ITaskTemplate taskTemplateChanges, string userName)
		{
			// The helper sets this flag. True means this method owns the transaction and must
			// commit it; false leaves the caller's transaction open for the caller to commit.
			bool newTransaction;

			// Open connection and transaction
			ExecuteSprocs.OpenConnectionAndInitTransaction(ref connection, ref transaction, out newTransaction);

			// Create the parameters
			SQLParametersList parametersList = new SQLParametersList();
			parametersList.AddParameter("@TaskTemplateID", DbType.Int32, taskTemplateID);
			parametersList.AddParameter("@TemplateName", DbType.String, taskTemplateChanges.TemplateName);
			parametersList.AddParameter("@Priority", DbType.Int32, taskTemplateChanges.Priority);
			parametersList.AddParameter("@Category", DbType.Int32, taskTemplateChanges.Category);
			parametersList.AddParameter("@DefaultDaysBeforeDue", DbType.Int32, taskTemplateChanges.DefaultDaysBeforeDue);
			parametersList.AddParameter("@Note", DbType.String, taskTemplateChanges.Note);

			// Run the script
			ExecuteSprocs.ExecuteStoredProcedureScalar(connection, transaction, "sp_UpdateTaskTemplateRow", parametersList.Parameters);

			//Commit changes
			if (newTransaction)
				transaction.Commit();
		}

		private static void RemoveTaskTemplateFromWFItemType(SqlConnection connection, SqlTransaction transaction, int wfitemTypeID, int taskTemplateID, string userName)
		{
			DisconnectTaskTemplateFromWFItemType(connection, transaction, wfitemTypeID, taskTemplateID);
		}

		private static void ConnectTaskTemplateToWFItemType(SqlConnection connection, SqlTransaction transaction, int wfitemTypeID, int taskTemplateID)
		{
			bool newTransaction;

			// Open connection and transaction
			ExecuteSprocs.OpenConnectionAndInitTransaction(ref connection, ref transaction, out newTransaction);

			// Create the parameters
			SQLParametersList parametersList = new SQLParametersList();
			parametersList.AddParameter("@WFItemTypeID", DbType.Int32, wfitemTypeID);
			parametersList.AddParameter("@TaskTemplateID", DbType.Int32, taskTemplateID);
			parametersList.AddParameter("@ID", DbType.Int32,ParameterDirection.Output, DBNull.Value);

			// Run the script
			ExecuteSprocs.ExecuteStoredProcedureScalar(connection, transaction, "sp_InsertWFItemTypeXTaskTemplateRow", parametersList.Parameters);

			//Commit changes
			if (newTransaction)
				transaction.Commit();
		}

		/// <summary>
		/// Maps each DataRow to a TaskTemplate through its row constructor and keeps the order the
		/// procedure returned. An empty table gives an empty list, never null.
		/// </summary>
		private static List<TaskTemplate> CreateTaskTemplatesFromTable(DataTable table)
		{
			
			List<TaskTemplate> taskTemplateList = new List<TaskTemplate>();

			foreach (DataRow row in table.Rows)
				taskTemplateList.Add(new TaskTemplate(row));

			return taskTemplateList;
		}

		/// <summary>
		/// Deletes through sp_DeleteTaskTemplate and uses the same commit-only-if-owned transaction
		/// pattern as the other workers.
		/// </summary>
		private static void DeleteTaskTemplateByID(SqlConnection connection, SqlTransaction transaction, int taskTemplateID)
		{
			bool newTransaction;

			// Open connection and transaction
			ExecuteSprocs.OpenConnectionAndInitTransaction(ref connection, ref transaction, out newTransaction);

			// Create the parameters
			SQLParametersList parametersList = new SQLParametersList();
			parametersList.AddParameter("@TaskTemplateID", DbType.Int32, taskTemplateID);

			// Run the script
			ExecuteSprocs.ExecuteStoredProcedureScalar(connection, transaction, "sp_DeleteTaskTemplate", parametersList.Parameters);

			//Commit changes
			if (newTransaction)
				transaction.Commit();
		}

		/// <summary>
		/// Removes the link row for this pair of IDs, which reverses
		/// ConnectTaskTemplateToWFItemType.
		/// </summary>
		private static void DisconnectTaskTemplateFromWFItemType(SqlConnection connection, SqlTransaction transaction, int wfitemTypeID, int taskTemplateID)
		{
			bool newTransaction;

			// Open connection and transaction
			ExecuteSprocs.OpenConnectionAndInitTransaction(ref connection, ref transaction, out newTransaction);

			// Create the parameters
			SQLParametersList parametersList = new SQLParametersList();
			parametersList.AddParameter("@WFItemTypeID", DbType.Int32, wfitemTypeID);
			parametersList.AddParameter("@TaskTemplateID", DbType.Int32, taskTemplateID);

			// Run the script
			ExecuteSprocs.ExecuteStoredProcedureScalar(connection, transaction, "sp_DeleteWFItemTypeXTaskTemplateRow", parametersList.Parameters);

			//Commit changes
			if (newTransaction)
				transaction.Commit();
		}

		/// <summary>
		/// The read also runs in a transaction, so a call made inside a caller's transaction sees
		/// that transaction's own uncommitted changes.
		/// </summary>
		private static List<TaskTemplate> GetTaskTemplates(SqlConnection connection, SqlTransaction transaction)
		{
			bool newTransaction;

			// Open connection and transaction
			ExecuteSprocs.OpenConnectionAndInitTransaction(ref connection, ref transaction, out newTransaction);

			DataTable table = ExecuteSprocs.ExecuteStoredProcedure(connection, transaction, "sp_GetTaskTemplates");
			List<TaskTemplate> taskTemplateList = CreateTaskTemplatesFromTable(table);

			// Commit changes
			if (newTransaction)
				transaction.Commit();

			return taskTemplateList;
		}

		private static TaskTemplate GetTaskTemplateByID(SqlConnection connection, SqlTransaction transaction, int taskTemplateID)
		{

			bool newTransaction;

			// Open connection and transaction
			ExecuteSprocs.OpenConnectionAndInitTransaction(ref connection, ref transaction, out newTransaction);

			SQLParametersList parametersList = new SQLParametersList();
			parametersList.AddParameter("@TaskTemplateID", DbType.Int32, taskTemplateID);
			
			DataTable table = ExecuteSprocs.ExecuteStoredProcedure(connection, transaction, "sp_GetTaskTemplateByID", parametersList.Parameters);
			List<TaskTemplate> taskTemplateList = CreateTaskTemplatesFromTable(table);

			// Commit changes
			if (newTransaction)
				transaction.Commit();

			// Only the first row is used, and an empty result gives null; for example, an ID with
			// no matching row returns null rather than throwing.
			if (taskTemplateList.Count > 0)
				return taskTemplateList[0];
			else
				return null;
		}

		/// <summary>
		/// Unlike the other workers, this one does not call OpenConnectionAndInitTransaction and
		/// never commits, so all connection and transaction handling is left to the caller.
		/// </summary>
		private static List<TaskTemplate> GetWFItemTaskTemplatesByWFItemTypeID(SqlConnection connection, SqlTransaction transaction, int wfitemTypeID)
		{
			SQLParametersList parametersList = new SQLParametersList();
			parametersList.AddParameter("@WFItemTypeID", DbType.Int32, wfitemTypeID);

			DataTable table = ExecuteSprocs.ExecuteStoredProcedure(connection, transaction, "sp_GetTaskTemplatesForWFItemType", parametersList.Parameters);
			List<TaskTemplate> taskTemplateList = CreateTaskTemplatesFromTable(table);

			return taskTemplateList;
		}

		private static int InsertNewTaskTemplate(SqlConnection connection, SqlTransaction transaction, ITaskTemplate taskTemplateToAdd, string userName)
		{
			bool newTransaction;

			// Open connection and transaction
			ExecuteSprocs.OpenConnectionAndInitTransaction(ref connection, ref transaction, out newTransaction);

			// Create the parameters
			SQLParametersList parametersList = new SQLParametersList();
			parametersList.AddParameter("@TemplateName", DbType.String, taskTemplateToAdd.TemplateName);
			parametersList.AddParameter("@Priority", DbType.Int32, taskTemplateToAdd.Priority);
			parametersList.AddParameter("@Category", DbType.Int32, taskTemplateToAdd.Category);
			parametersList.AddParameter("@DefaultDaysBeforeDue", DbType.Int32, taskTemplateToAdd.DefaultDaysBeforeDue);
			parametersList.AddParameter("@Note", DbType.String, taskTemplateToAdd.Note);
			parametersList.AddParameter("@ID", DbType.Int32, ParameterDirection.Output, DBNull.Value);

			// Run the script
			ExecuteSprocs.ExecuteStoredProcedureScalar(connection, transaction, "sp_InsertTaskTemplateRow", parametersList.Parameters);

			//Commit changes
			if (newTransaction)
				transaction.Commit();

			// Return ID
			return (int)parametersList.GetParameterValue("@ID");
		}

		#endregion

		#region User Accounts

		/// <summary>
		/// Authenticates first. Only a LOGIN_OK result gets a new ticket, whose GUID and token are
		/// copied onto the returned user; any other result is returned unchanged.
		/// </summary>
		public Platform.Core.Authentication.User LogonUser(string Username, string Password)
		{
			Platform.Core.Authentication.User results = ProtiumServer.LogonUser(Username, Password);
			if (results.Loginresult == LoginResult.LOGIN_OK)
			{
				// create a user ticket
				Guid userUIDToken = m_objUserTicketsCollection.AddTicket(Username);
				results.UserGuid = userUIDToken;
				results.UserToken = m_objUserTicketsCollection.GetTicket(Username, userUIDToken);
			}

			return results;
		}

		/// <summary>
		/// Same as the two-argument overload except that the caller's UserGuid goes to AddTicket;
		/// the GUID stored on the result is the one AddTicket returns.
		/// </summary>
		public Platform.Core.Authentication.User LogonUser(string Username, string Password, Guid UserGuid)
		{
			Platform.Core.Authentication.User results = ProtiumServer.LogonUser(Username, Password);
			if (results.Loginresult == LoginResult.LOGIN_OK)
			{
				// create a user ticket
				Guid userUIDToken = m_objUserTicketsCollection.AddTicket(Username, UserGuid);
				results.UserGuid = userUIDToken;
				results.UserToken = m_objUserTicketsCollection.GetTicket(Username, userUIDToken);
			}

			return results;
		}
		/// <summary>
		/// The ticket is removed before the logoff call, so it is gone even when that call returns
		/// false.
		/// </summary>
		public bool LogOut(string Username)
		{
			m_objUserTicketsCollection.RemoveTicket(Username);
			return ProtiumServer.LogoffUser(Username);
		}

		/// <summary>
		/// Passes straight through without touching the ticket collection, so existing tickets are
		/// left in place.
		/// </summary>
		public bool ChangePassword(string Username, string OldPassword, string NewPassword)
		{
			return ProtiumServer.ChangeUserPassword(Username,
																							OldPassword,
																							NewPassword);
		}

		public bool LockUserAccount(string userName)
		{
			return ProtiumServer.LockUserAccount(userName);
		}

		// Async functions.
		public void LogonUserAsync(string username, string password)
		{
			// Must run inside a WCF operation on a duplex contract, because
			// OperationContext.Current is null otherwise. The logon result is pushed through the
			// client callback instead of being returned.
			IClientCallbackProxy client = OperationContext.Current.GetCallbackChannel<IClientCallbackProxy>();
			client.OnLogonUser(LogonUser(username, password));
		}

		#endregion

		#endregion

		/// <summary>
		/// Batch methods take a checksum. StartBatch returns 0 instead of a batch ID when a batch
		/// with that checksum already exists, so callers must treat 0 as no batch created.
		/// </summary>
		public static int StartNewBatch(SqlConnection connection, SqlTransaction transaction, string userName,string checksum)
		{
			return StartBatch(connection, transaction, userName,checksum);
		}

		/// <summary>
		/// Pass the ID that StartNewBatch returned; the checksum goes to the finish procedure along
		/// with it.
		/// </summary>
		public static void FinishNewBatch(SqlConnection connection, SqlTransaction transaction, int batchID,string checksum)
		{
			FinishBatch(connection, transaction, batchID,checksum);
		}

		public static int StartNewBatch(string connectionString, string userName, string checksum)
		{
			using (SqlConnection connection = new SqlConnection(connectionString))
				return StartBatch(connection, null, userName, checksum);
		}

		/// <summary>
		/// Uses the caller's connection with no transaction argument and does not dispose it, so
		/// the caller keeps ownership.
		/// </summary>
		public int StartNewBatch(SqlConnection connection, string userName, string checksum)
		{
			return StartBatch(connection, null, userName, checksum);
		}

		public void FinishNewBatch(string connectionString, int batchID, string checksum)
		{
			using (SqlConnection connection = new SqlConnection(connectionString))
				FinishBatch(connection, null, batchID, checksum);
		}

		public void FinishNewBatch(SqlConnection connection, int batchID, string checksum)
		{
			FinishBatch(connection, null, batchID, checksum);
		}

		public static List<string> GetCustomDataColumnNamesList(string connectionString)
		{
			using (SqlConnection connection = new SqlConnection(connectionString))
				return GetCustomDataColumnNames(connection);
		}

		public static List<string> GetCustomDataColumnNamesList(SqlConnection connection)
		{
			return GetCustomDataColumnNames(connection);
		}

		/// <summary>
		/// Runs an optional duplicate check and then the insert on one transaction. For example, if
		/// checksum "abc" is already recorded, BatchExists comes back true, an owned transaction is
		/// rolled back, and 0 is returned. An empty checksum skips the check and always starts a
		/// batch.
		/// </summary>
		private static int StartBatch(SqlConnection connection, SqlTransaction transaction, string userName, string checksum)
		{
			bool newTransaction;

			// Open connection and transaction
			ExecuteSprocs.OpenConnectionAndInitTransaction(ref connection, ref transaction, out newTransaction);

			// Create the parameters
			SQLParametersList parametersList = new SQLParametersList();

			// Only an exact empty string skips the check; a null checksum is not equal to
			// string.Empty and still goes through it.
			if (checksum != string.Empty)
			{
				parametersList.AddParameter("checksum", DbType.String, checksum);
				parametersList.AddParameter("BatchExists", DbType.Boolean, ParameterDirection.Output, false, 1);

				// Check if batch already exists.
				ExecuteSprocs.ExecuteStoredProcedureScalar(connection, transaction, "sp_CheckIfBatchExists", parametersList.Parameters);

				bool batchExists = (bool)parametersList.GetParameterValue("BatchExists");
				if (batchExists)
				{
					if (newTransaction)
						transaction.Rollback();
					return 0;
				}
			}

			// Clears the checksum parameters so only userName and the batchID output reach
			// sp_StartCreateBatch.
			parametersList.ClearParameters();
			parametersList.AddParameter("userName", System.Data.DbType.String, userName);
			parametersList.AddParameter("batchID", System.Data.DbType.Int32, System.Data.ParameterDirection.Output, DBNull.Value);

			// Run the script
			ExecuteSprocs.ExecuteStoredProcedureScalar(connection, transaction, "sp_StartCreateBatch", parametersList.Parameters);

			//Commit changes
			if (newTransaction)
				transaction.Commit();

			// Return batch ID
			return (int)parametersList.GetParameterValue("batchID");
		}

		/// <summary>
		/// UpdateDatabaseInformation runs on the same connection and transaction as
		/// sp_FinishCreateBatch, so both are covered by the single commit below when this method
		/// owns the transaction.
		/// </summary>
		private static void FinishBatch(SqlConnection connection, SqlTransaction transaction, int batchID, string checksum)
		{
			bool newTransaction;

			// Open connection and transaction
			ExecuteSprocs.OpenConnectionAndInitTransaction(ref connection, ref transaction, out newTransaction);

			// Create the parameters
			SQLParametersList parametersList = new SQLParametersList();
			parametersList.AddParameter("batchID", DbType.Int32, batchID);
			parametersList.AddParameter("checksum", DbType.String, checksum);

			// Run the script
			ExecuteSprocs.ExecuteStoredProcedureScalar(connection, transaction, "sp_FinishCreateBatch", parametersList.Parameters);

			UpdateDatabaseInformation(connection, transaction);

			//Commit changes
			if (newTransaction)
				transaction.Commit();
		}

		/// <summary>
		/// Runs with no transaction argument and collects ColumnNames values from the returned
		/// table in row order.
		/// </summary>
		private static List<String> GetCustomDataColumnNames(SqlConnection connection)
		{
			List<string> customdataCols = new List<string>();

			DataTable table = ExecuteSprocs.ExecuteStoredProcedure(connection, "sp_GetCustomDataColumnNames");

			for (int i = 1; i < table.Rows.Count; i++)
			{
				customdataCols.Add((string)table.Rows[i]["ColumnNames"]);
			}

			return customdataCols;
		}
	}
}
