/*
 * Manages the authentication store: users, groups, databases and security keys, the links between
 * them, logon, account activation and passwords. Each operation builds a SqlParameter list and
 * runs one named stored procedure against AuthenticationDatabase.DatabaseConnectionString through
 * ExecuteSprocs. It then reads either the returned DataTable or an output parameter. Row-based
 * reads turn each DataRow into a Group, User, Database or SecurityKey. GetUser also fills the
 * user's groups (each with its databases, users and keys), merges databases and keys from groups
 * and direct grants without duplicate IDs, and lists the other users. LogonUser checks the
 * password through spLoginUser first and loads the full user only when that reports LOGIN_OK; the
 * database is the only state shared between calls.
 */
using System;
using System.Data;



using System.Xml.Serialization;
using System.Configuration.Install;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Diagnostics;
using System.ComponentModel;
using System.ServiceModel;

using Platform.Core.Authentication;
using Platform.Core.Authentication.Interfaces;
using Platform.Core.Objects;
using Platform.Core.SQL;


namespace Platform.Core.Server
	{
	/// <summary>
	/// WCF creates a single service instance and routes every call to it; CreateUser is the only
	/// member here that runs on that instance, since the rest are static.
	/// </summary>
	[ServiceBehavior(InstanceContextMode = InstanceContextMode.Single)]
	public class ProtiumServer : Singleton<ProtiumServer>
		{
		/// <summary>
		/// Protected, so code outside this class and its subclasses cannot create instances with
		/// new.
		/// </summary>
		protected ProtiumServer()
			{
			}

		#region Accessible Methods


		#region Group

		/// <summary>
		/// Name-only form: passes 0 for the ID and lets the two-argument overload run spGetGroup.
		/// </summary>
		public static bool GroupExists(string GroupName)
			{
			return GroupExists(0, GroupName);
			}

		/// <summary>
		/// ID-only form: passes an empty name to the same spGetGroup lookup.
		/// </summary>
		public static bool GroupExists(int GroupID)
			{
			return GroupExists(GroupID, string.Empty);
			}


		internal static int AddGroup(Group group)
			{
			try
				{
				SQLParametersList lstParams = new SQLParametersList();
				lstParams.ClearParameters();
				lstParams.AddParameter("@GroupName", DbType.String, group.GroupName);
				lstParams.AddParameter("@DisplayName", DbType.String, group.DisplayName);
				lstParams.AddParameter("@Description", DbType.String, group.Description);
				lstParams.AddParameter("@ID", DbType.Int32, ParameterDirection.Output, DBNull.Value);

				ExecuteSprocs.ExecuteStoredProcedure(AuthenticationDatabase.DatabaseConnectionString, "spInsertGroup", lstParams.Parameters);
				return (int)lstParams.GetParameterValue("@ID");
				}
			catch (Exception e)
				{
				throw e;
				}
			}


		static string ModifyGroup(Group OldGroup, Group NewGroup)
			{
			List<SqlParameter> parameters = new List<SqlParameter>();
			parameters.Add(new SqlParameter("@GroupID", OldGroup.ID));
			parameters.Add(new SqlParameter("@GroupName", NewGroup.GroupName));
			parameters.Add(new SqlParameter("@DisplayName", NewGroup.DisplayName));
			parameters.Add(new SqlParameter("@Description", NewGroup.Description));
			// InputOutput with an empty starting value; Size 255 gives the procedure room to
			// return up to 255 characters, which the empty starting string alone would not.
			SqlParameter ResultParameter = new SqlParameter("@ChangeResult", string.Empty);
			ResultParameter.Direction = ParameterDirection.InputOutput;
			ResultParameter.DbType = DbType.String;
			ResultParameter.Size = 255;
			parameters.Add(ResultParameter);
			ExecuteSprocs.ExecuteStoredProcedure(AuthenticationDatabase.DatabaseConnectionString, "spModifyGroup", parameters);

			return (string)ResultParameter.Value;
			}


		/// <summary>
		/// Sends both the ID and the name to spDeleteGroup and returns true once the call
		/// completes; a failure comes back as an exception, not as false.
		/// </summary>
		static bool DeleteGroup(Group GroupObject)
			{
			try
				{
				List<SqlParameter> parameters = new List<SqlParameter>();
				parameters.Add(new SqlParameter("@GroupID", GroupObject.ID));
				parameters.Add(new SqlParameter("@GroupName", GroupObject.GroupName));

				ExecuteSprocs.ExecuteStoredProcedure(AuthenticationDatabase.DatabaseConnectionString, "spDeleteGroup", parameters);

				return true;
				}
			catch (Exception e)
				{
				throw e;
				}
			}


		/// <summary>
		/// Returns the first row of spGetGroup as a Group, or null when no row matches. Unlike
		/// GetUserGroups, it leaves the group's databases, users and keys unloaded.
		/// </summary>
		internal static Group GetGroup(int GroupID, string GroupName)
			{
			List<SqlParameter> parameters = new List<SqlParameter>();
			parameters.Add(new SqlParameter("@GroupID", GroupID));
			parameters.Add(new SqlParameter("@GroupName", GroupName));

			DataTable dt = ExecuteSprocs.ExecuteStoredProcedure(AuthenticationDatabase.DatabaseConnectionString, "spGetGroup", parameters);

			if (dt.Rows.Count > 0)
				return new Group(dt.Rows[0]);
			else
				return null;
			}


		/// <summary>
		/// A null table from ExecuteSprocs is treated as no groups and yields an empty list rather
		/// than null; groups are built from their rows only.
		/// </summary>
		internal static List<Group> GetAllGroups()
			{
			List<SqlParameter> parameters = new List<SqlParameter>();
			List<Group> GroupList = new List<Group>();

			DataTable dt = ExecuteSprocs.ExecuteStoredProcedure(AuthenticationDatabase.DatabaseConnectionString, "spGetAllGroups", parameters);
			if (dt == null)
				return GroupList;

			foreach (DataRow dr in dt.Rows)
				GroupList.Add(new Group(dr));

			return GroupList;
			}


		/// <summary>
		/// For each of the user's groups it runs three more procedures to fill Databases, Users and
		/// SecurityKeys, so a user in 4 groups costs 1 + 4 × 3 = 13 calls. GetAllDatabasesForUser
		/// and GetAllSecurityKeysForUser read these lists later.
		/// </summary>
		internal static List<Group> GetUserGroups(int UserID)
			{
			List<SqlParameter> parameters = new List<SqlParameter>();
			parameters.Add(new SqlParameter("@UserID", UserID));
			List<Group> GroupList = new List<Group>();

			DataTable dt = ExecuteSprocs.ExecuteStoredProcedure(AuthenticationDatabase.DatabaseConnectionString, "spGetUserGroups", parameters);
			if (dt == null)
				return GroupList;

			foreach (DataRow dr in dt.Rows)
				{
				Group group = new Group(dr);
				group.Databases = GetGroupDatabases(group.ID);
				// Group members are built from rows only and carry no groups of their own, so
				// loading a group does not lead back into GetUser.
				group.Users = GetGroupUsers(group.ID);
				group.SecurityKeys = GetGroupSecurityKeys(group.ID);
				GroupList.Add(group);
				}
			return GroupList;
			}


		/// <summary>
		/// True when spGetGroup returns at least one row for the ID and name pair; the public
		/// overloads fill the half they don't use with 0 or an empty string.
		/// </summary>
		static bool GroupExists(int GroupID, string GroupName)
			{
			List<SqlParameter> parameters = new List<SqlParameter>();
			parameters.Add(new SqlParameter("@GroupID", GroupID));
			parameters.Add(new SqlParameter("@GroupName", GroupName));

			DataTable dt = ExecuteSprocs.ExecuteStoredProcedure(AuthenticationDatabase.DatabaseConnectionString, "spGetGroup", parameters);

			int count = (int)dt.Rows.Count;

			if (count > 0)
				return true;
			else
				return false;
			}

		#endregion



		#region User

		/// <summary>
		/// The only instance member; it returns the user re-read from the database by InsertUser,
		/// not the newUser object passed in.
		/// </summary>
		public User CreateUser(Guid adminGuid, User newUser)
			{
			return CreateNewUser(adminGuid, newUser);
			}

		/// <summary>
		/// Name-only form: passes 0 as the ID to the spGetUser lookup.
		/// </summary>
		public static bool UserExists(string UserName)
			{
			return UserExists(0, UserName);
			}

		/// <summary>
		/// ID-only form: passes an empty name to the same lookup.
		/// </summary>
		public static bool UserExists(int UserID)
			{
			return UserExists(UserID, string.Empty);
			}

		static User CreateNewUser(Guid adminGuid, User newUser)
			{
			return InsertUser(newUser);
			}


		internal static User InsertUser(IUser newUser)
			{
			try
				{
				SQLParametersList lstParams = new SQLParametersList();
				lstParams.ClearParameters();
				lstParams.AddParameter("@FirstName", DbType.String, newUser.FirstName);
				lstParams.AddParameter("@LastName", DbType.String, newUser.LastName);
				lstParams.AddParameter("@DisplayName", DbType.String, newUser.DisplayName);
				lstParams.AddParameter("@UserName", DbType.String, newUser.UserName);
				lstParams.AddParameter("@Phone", DbType.String, newUser.Phone);
				lstParams.AddParameter("@Mobile", DbType.String, newUser.Mobile);
				lstParams.AddParameter("@Email", DbType.String, newUser.Email);
				lstParams.AddParameter("@IsAccountActive", DbType.Boolean, newUser.IsAccountActive);
				lstParams.AddParameter("@Password", DbType.String, newUser.Password);
				lstParams.AddParameter("@Description", DbType.String, newUser.Description);
				lstParams.AddParameter("@ID", DbType.Int32, ParameterDirection.Output, DBNull.Value);

				// Uses the scalar variant, but its return value is not read; only the @ID output
				// is used.
				ExecuteSprocs.ExecuteStoredProcedureScalar(AuthenticationDatabase.DatabaseConnectionString, "spInsertUser", lstParams.Parameters);

				int UserID = (int)lstParams.GetParameterValue("@ID");
				User user = GetUser(UserID, string.Empty);
				return user;
				}
			catch (Exception)
				{
				throw;
				}
			}


		/// <summary>
		/// Password is not part of this update; it changes through SetUserPassword or
		/// ChangeUserPassword. The row is picked by oldUser.ID, and every other value, UserName
		/// included, comes from newUser.
		/// </summary>
		public static string ModifyUser(User oldUser, User newUser)
			{
			List<SqlParameter> Parameters = new List<SqlParameter>();
			Parameters.Add(new SqlParameter("@UserID", oldUser.ID));
			Parameters.Add(new SqlParameter("@FirstName", newUser.FirstName));
			Parameters.Add(new SqlParameter("@LastName", newUser.LastName));
			Parameters.Add(new SqlParameter("@DisplayName", newUser.DisplayName));
			Parameters.Add(new SqlParameter("@UserName", newUser.UserName));
			Parameters.Add(new SqlParameter("@Phone", newUser.Phone));
			Parameters.Add(new SqlParameter("@Mobile", newUser.Mobile));
			Parameters.Add(new SqlParameter("@Email", newUser.Email));
			Parameters.Add(new SqlParameter("@IsAccountActive", newUser.IsAccountActive));
			Parameters.Add(new SqlParameter("@Description", newUser.Description));
			SqlParameter ResultParameter = new SqlParameter("@ChangeResult", string.Empty);
			ResultParameter.Direction = ParameterDirection.InputOutput;
			ResultParameter.DbType = DbType.String;
			ResultParameter.Size = 255;
			Parameters.Add(ResultParameter);
			ExecuteSprocs.ExecuteStoredProcedure(AuthenticationDatabase.DatabaseConnectionString, "spModifyUser", Parameters);

			return (string)ResultParameter.Value;
			}


		/// <summary>
		/// Returns true once the call completes. A failure is rethrown as a new Exception with the
		/// same message and the original kept as InnerException.
		/// </summary>
		public static bool DeleteUser(User UserObject)
			{
			try
				{
				List<SqlParameter> parameters = new List<SqlParameter>();
				parameters.Add(new SqlParameter("@UserID", UserObject.ID));
				parameters.Add(new SqlParameter("@UserName", UserObject.UserName));

				ExecuteSprocs.ExecuteStoredProcedure(AuthenticationDatabase.DatabaseConnectionString, "spDeleteUser", parameters);
				return true;
				}
			catch (Exception ex)
				{
				throw new Exception(ex.Message, ex);
				}
			}

		/// <summary>
		/// Users built from their rows only, with no groups, databases or keys loaded; a null table
		/// yields an empty list.
		/// </summary>
		internal static List<User> GetAllUsers()
			{
			List<SqlParameter> parameters = new List<SqlParameter>();
			List<User> UserList = new List<User>();

			DataTable dt = ExecuteSprocs.ExecuteStoredProcedure(AuthenticationDatabase.DatabaseConnectionString, "spGetAllUsers", parameters);
			if (dt == null)
				return UserList;

			foreach (DataRow dr in dt.Rows)
				UserList.Add(new User(dr));

			return UserList;
			}


		/// <summary>
		/// Name-only lookup that passes 0 as the ID; LogonSQLServer uses it to load the user after
		/// a successful password check.
		/// </summary>
		internal static User GetUser(string username)
			{
			return GetUser(0, username);
			}


		/// <summary>
		/// Returns null when the table is null or has no rows. Otherwise it builds the user and
		/// fills the related lists in an order that matters. Groups come first, because
		/// GetAllDatabasesForUser and GetAllSecurityKeysForUser read user.Groups to merge group
		/// grants with direct ones.
		/// </summary>
		internal static User GetUser(int userID, string username)
			{
			List<SqlParameter> parameters = new List<SqlParameter>();
			parameters.Add(new SqlParameter("@UserID", userID));
			parameters.Add(new SqlParameter("@UserName", username));

			DataTable dt = ExecuteSprocs.ExecuteStoredProcedure(AuthenticationDatabase.DatabaseConnectionString, "spGetUser", parameters);
			if (dt == null || dt.Rows.Count == 0)
				return null;

			User user = new User(dt.Rows[0]);
			user.Groups = GetUserGroups(user.ID);
			user.Databases = GetAllDatabasesForUser(user);
			user.SecurityKeys = GetAllSecurityKeysForUser(user);
			// OtherUsers is every user except this one, taken from GetAllUsers, so each full user
			// load also reads the whole user table.
			user.OtherUsers = GetOtherSystemUsers(user);

			// Create DatabaseInfos
			foreach (Platform.Core.Authentication.Database db in user.Databases)
				user.DatabaseInfos.Add(new Platform.Core.Objects.DBInfo(db.DatabaseConnectionString));

			return user;
			}

		/// <summary>
		/// Members of one group as plain row-built users; a null table gives an empty list.
		/// </summary>
		internal static List<User> GetGroupUsers(int groupID)
			{
			List<SqlParameter> parameters = new List<SqlParameter>();
			parameters.Add(new SqlParameter("@GroupID", groupID));
			List<User> UserList = new List<User>();

			DataTable dt = ExecuteSprocs.ExecuteStoredProcedure(AuthenticationDatabase.DatabaseConnectionString, "spGetGroupUsers", parameters);
			if (dt == null)
				return UserList;

			foreach (DataRow dr in dt.Rows)
				UserList.Add(new User(dr));

			return UserList;
			}

		/// <summary>
		/// Removes the entry whose ID matches currentUser. FindIndex returns -1 when that user is
		/// absent, and the list is then returned whole. Example: IDs [1, 5, 7] with current user 5
		/// give [1, 7].
		/// </summary>
		internal static List<User> GetOtherSystemUsers(IUser currentUser)
			{
			List<User> users = GetAllUsers();
			int indexOfCurrentUser = users.FindIndex(user => user.ID == currentUser.ID);
			if (indexOfCurrentUser >= 0)
				users.RemoveAt(indexOfCurrentUser);
			return users;
			}


		/// <summary>
		/// True when spGetUser returns at least one row; the public overloads supply 0 or an empty
		/// string for the half they don't use.
		/// </summary>
		static bool UserExists(int UserID, string UserName)
			{
			List<SqlParameter> parameters = new List<SqlParameter>();
			parameters.Add(new SqlParameter("@UserID", UserID));
			parameters.Add(new SqlParameter("@UserName", UserName));

			DataTable dt = ExecuteSprocs.ExecuteStoredProcedure(AuthenticationDatabase.DatabaseConnectionString, "spGetUser", parameters);

			int count = (int)dt.Rows.Count;

			if (count > 0)
				return true;
			else
				return false;
			}


		static int AddUserToGroup(int userID, int groupID)
			{
			List<SqlParameter> parameters = new List<SqlParameter>();
			parameters.Add(new SqlParameter("@UserID", userID));
			parameters.Add(new SqlParameter("@GroupID", groupID));
			// Passing the int variable selects the SqlParameter(string, object) constructor; a
			// literal 0 would convert to SqlDbType and pick the type-only constructor, which sets
			// no starting value.
			int result = 0;
			SqlParameter ResultParameter = new SqlParameter("@ID", result);
			ResultParameter.Direction = ParameterDirection.InputOutput;
			ResultParameter.DbType = DbType.Int32;
			parameters.Add(ResultParameter);

			ExecuteSprocs.ExecuteStoredProcedure(AuthenticationDatabase.DatabaseConnectionString, "spAddUserToGroup", parameters);

			return (int)ResultParameter.Value;
			}


		/// <summary>
		/// Nothing is read back; success is the absence of an exception.
		/// </summary>
		static void RemoveUserFromGroup(int userID, int groupID)
			{
			List<SqlParameter> parameters = new List<SqlParameter>();
			parameters.Add(new SqlParameter("@UserID", userID));
			parameters.Add(new SqlParameter("@GroupID", groupID));

			ExecuteSprocs.ExecuteStoredProcedure(AuthenticationDatabase.DatabaseConnectionString, "spRemoveUserFromGroup", parameters);
			}

		#endregion



		#region Database

		/// <summary>
		/// Name-only form: passes 0 as the ID to spGetDatabase.
		/// </summary>
		public static bool DatabaseExists(string DatabaseName)
			{
			return DatabaseExists(0, DatabaseName);
			}

		public static bool DatabaseExists(int DatabaseID)
			{
			return DatabaseExists(DatabaseID, string.Empty);
			}
		static int AddDatabase(Database ObjectToAdd)
			{
			try
				{
				List<SqlParameter> parameters = new List<SqlParameter>();
				parameters.Add(new SqlParameter("@DatabaseName", ObjectToAdd.DatabaseName));
				parameters.Add(new SqlParameter("@DatabaseConnectionString", ObjectToAdd.DatabaseConnectionString));
				parameters.Add(new SqlParameter("@Description", ObjectToAdd.Description));
				int result = 0;
				SqlParameter ResultParameter = new SqlParameter("@ID", result);
				ResultParameter.Direction = ParameterDirection.InputOutput;
				ResultParameter.DbType = DbType.Int32;
				parameters.Add(ResultParameter);

				ExecuteSprocs.ExecuteStoredProcedure(AuthenticationDatabase.DatabaseConnectionString, "spInsertDatabase", parameters);

				return (int)ResultParameter.Value;
				}
			catch (Exception e)
				{
				throw e;
				}
			}


		static string ModifyDatabase(Database OldDatabase, Database NewDatabase)
			{
			List<SqlParameter> parameters = new List<SqlParameter>();
			parameters.Add(new SqlParameter("@DatabaseID", OldDatabase.ID));
			parameters.Add(new SqlParameter("@DatabaseName", NewDatabase.DatabaseName));
			parameters.Add(new SqlParameter("@DatabaseConnectionString", NewDatabase.DatabaseConnectionString));
			parameters.Add(new SqlParameter("@Description", NewDatabase.Description));
			SqlParameter ResultParameter = new SqlParameter("@ChangeResult", string.Empty);
			ResultParameter.Direction = ParameterDirection.InputOutput;
			ResultParameter.DbType = DbType.String;
			ResultParameter.Size = 255;
			parameters.Add(ResultParameter);
			ExecuteSprocs.ExecuteStoredProcedure(AuthenticationDatabase.DatabaseConnectionString, "spModifyDatabase", parameters);

			return (string)ResultParameter.Value;
			}


		/// <summary>
		/// Same pattern as DeleteGroup: ID and name go to spDeleteDatabase, and the method returns
		/// true or throws.
		/// </summary>
		static bool DeleteDatabase(Database DatabaseObject)
			{
			try
				{
				List<SqlParameter> parameters = new List<SqlParameter>();
				parameters.Add(new SqlParameter("@DatabaseID", DatabaseObject.ID));
				parameters.Add(new SqlParameter("@DatabaseName", DatabaseObject.DatabaseName));

				ExecuteSprocs.ExecuteStoredProcedure(AuthenticationDatabase.DatabaseConnectionString, "spDeleteDatabase", parameters);

				return true;
				}
			catch (Exception e)
				{
				throw e;
				}
			}


		/// <summary>
		/// Every stored database built from its row; a null table gives an empty list.
		/// </summary>
		internal static List<Database> GetAllDatabases()
			{
			List<SqlParameter> parameters = new List<SqlParameter>();
			List<Database> dbList = new List<Database>();

			DataTable dt = ExecuteSprocs.ExecuteStoredProcedure(AuthenticationDatabase.DatabaseConnectionString, "spGetAllDatabases", parameters);
			if (dt == null)
				return dbList;

			foreach (DataRow dr in dt.Rows)
				dbList.Add(new Database(dr));

			return dbList;
			}


		/// <summary>
		/// Only databases granted to the user directly; group grants are merged in
		/// GetAllDatabasesForUser.
		/// </summary>
		internal static List<Database> GetUserDatabases(int userID)
			{
			List<SqlParameter> parameters = new List<SqlParameter>();
			parameters.Add(new SqlParameter("@UserID", userID));
			List<Database> dbList = new List<Database>();

			DataTable dt = ExecuteSprocs.ExecuteStoredProcedure(AuthenticationDatabase.DatabaseConnectionString, "spGetUserDatabases", parameters);
			if (dt == null)
				return dbList;

			foreach (DataRow dr in dt.Rows)
				dbList.Add(new Database(dr));

			return dbList;
			}


		/// <summary>
		/// Public, unlike the other loaders here; GetUserGroups uses it to fill each group's
		/// Databases.
		/// </summary>
		public static List<Database> GetGroupDatabases(int groupID)
			{
			List<SqlParameter> parameters = new List<SqlParameter>();
			parameters.Add(new SqlParameter("@GroupID", groupID));
			List<Database> DatabaseList = new List<Database>();

			DataTable dt = ExecuteSprocs.ExecuteStoredProcedure(AuthenticationDatabase.DatabaseConnectionString, "spGetGroupDatabases", parameters);
			if (dt == null)
				return DatabaseList;

			foreach (DataRow dr in dt.Rows)
				DatabaseList.Add(new Database(dr));

			return DatabaseList;
			}


		/// <summary>
		/// Needs user.Groups already filled with their Databases, as GetUser does before calling
		/// it. Group grants come first, in group order, then direct grants; each is added only if
		/// its ID is not yet in the list. Example: groups A {1, 2} and B {2, 3} plus direct {3, 4}
		/// give [1, 2, 3, 4], keeping the first object seen for each ID.
		/// </summary>
		private static List<Database> GetAllDatabasesForUser(IUser user)
			{
			// Get all databases assigned to the user
			List<Database> DatabaseList = new List<Database>();


			foreach (Group group in user.Groups)
				foreach (Database objDatabase in group.Databases)
					if (DatabaseList.Find(db => db.ID == objDatabase.ID) == null)
						DatabaseList.Add(objDatabase);

			// Runs spGetUserDatabases itself rather than reading a list stored on the user.
			foreach (Database objDatabase in GetUserDatabases(user.ID))
				if (DatabaseList.Find(db => db.ID == objDatabase.ID) == null)
					DatabaseList.Add(objDatabase);

			return DatabaseList;
			}


		/// <summary>
		/// True when spGetDatabase returns at least one row for the ID and name pair.
		/// </summary>
		static bool DatabaseExists(int DatabaseID, string DatabaseName)
			{
			List<SqlParameter> parameters = new List<SqlParameter>();
			parameters.Add(new SqlParameter("@DatabaseID", DatabaseID));
			parameters.Add(new SqlParameter("@DatabaseName", DatabaseName));

			DataTable dt = ExecuteSprocs.ExecuteStoredProcedure(AuthenticationDatabase.DatabaseConnectionString, "spGetDatabase", parameters);

			int count = (int)dt.Rows.Count;

			if (count > 0)
				return true;
			else
				return false;
			}


		static int AddDatabaseToGroup(int databaseID, int groupID)
			{
			List<SqlParameter> parameters = new List<SqlParameter>();
			parameters.Add(new SqlParameter("@DatabaseID", databaseID));
			parameters.Add(new SqlParameter("@GroupID", groupID));
			int result = 0;
			SqlParameter ResultParameter = new SqlParameter("@ID", result);
			ResultParameter.Direction = ParameterDirection.InputOutput;
			ResultParameter.DbType = DbType.Int32;
			parameters.Add(ResultParameter);

			ExecuteSprocs.ExecuteStoredProcedure(AuthenticationDatabase.DatabaseConnectionString, "spAddDatabaseToGroup", parameters);

			return (int)ResultParameter.Value;
			}


		/// <summary>
		/// Direct grant to a user, the kind GetUserDatabases reads back and GetAllDatabasesForUser
		/// merges after group grants.
		/// </summary>
		static int AddDatabaseToUser(int databaseID, int userID)
			{
			List<SqlParameter> parameters = new List<SqlParameter>();
			parameters.Add(new SqlParameter("@DatabaseID", databaseID));
			parameters.Add(new SqlParameter("@UserID", userID));
			int result = 0;
			SqlParameter ResultParameter = new SqlParameter("@ID", result);
			ResultParameter.Direction = ParameterDirection.InputOutput;
			ResultParameter.DbType = DbType.Int32;
			parameters.Add(ResultParameter);

			ExecuteSprocs.ExecuteStoredProcedure(AuthenticationDatabase.DatabaseConnectionString, "spAddDatabaseToUser", parameters);

			return (int)ResultParameter.Value;
			}


		/// <summary>
		/// Drops only the group link; the database row stays.
		/// </summary>
		static void RemoveDatabaseFromGroup(int databaseID, int groupID)
			{
			List<SqlParameter> parameters = new List<SqlParameter>();
			parameters.Add(new SqlParameter("@DatabaseID", databaseID));
			parameters.Add(new SqlParameter("@GroupID", groupID));

			ExecuteSprocs.ExecuteStoredProcedure(AuthenticationDatabase.DatabaseConnectionString, "spRemoveDatabaseFromGroup", parameters);
			}


		/// <summary>
		/// Drops only the direct user link; access through a group is not touched.
		/// </summary>
		static void RemoveDatabaseFromUser(int databaseID, int userID)
			{
			List<SqlParameter> parameters = new List<SqlParameter>();
			parameters.Add(new SqlParameter("@DatabaseID", databaseID));
			parameters.Add(new SqlParameter("@UserID", userID));

			ExecuteSprocs.ExecuteStoredProcedure(AuthenticationDatabase.DatabaseConnectionString, "spRemoveDatabaseFromUser", parameters);
			}
		#endregion



		#region Security Keys

		static int AddSecurityKey(SecurityKey newKey)
			{
			try
				{
				SQLParametersList lstParams = new SQLParametersList();
				lstParams.AddParameter("@KeyName", DbType.String, newKey.KeyName);
				lstParams.AddParameter("@KeyValue", DbType.String, newKey.KeyValue);
				lstParams.AddParameter("@Description", DbType.String, newKey.Description);
				lstParams.AddParameter("@ID", DbType.Int32, ParameterDirection.Output, DBNull.Value);

				ExecuteSprocs.ExecuteStoredProcedure(AuthenticationDatabase.DatabaseConnectionString, "spInsertSecurityKey", lstParams.Parameters);

				return (int)lstParams.GetParameterValue("@ID");
				}
			catch (Exception e)
				{
				throw e;
				}
			}

		static string ModifySecurityKey(int oldSecKeyID, SecurityKey NewSecurityKey)
			{
			List<SqlParameter> parameters = new List<SqlParameter>();
			parameters.Add(new SqlParameter("@KeyID", oldSecKeyID));
			parameters.Add(new SqlParameter("@KeyName", NewSecurityKey.KeyName));
			parameters.Add(new SqlParameter("@KeyValue", NewSecurityKey.KeyValue));
			parameters.Add(new SqlParameter("@Description", NewSecurityKey.Description));
			SqlParameter ResultParameter = new SqlParameter("@ChangeResult", string.Empty);
			ResultParameter.Direction = ParameterDirection.InputOutput;
			ResultParameter.DbType = DbType.String;
			ResultParameter.Size = 255;
			parameters.Add(ResultParameter);
			ExecuteSprocs.ExecuteStoredProcedure(AuthenticationDatabase.DatabaseConnectionString, "spModifySecurityKey", parameters);

			return (string)ResultParameter.Value;
			}


		/// <summary>
		/// Deletes the key itself via spDeleteSecurityKey, unlike RemoveSecurityKeyFromGroup and
		/// RemoveSecurityKeyFromUser, which only drop a link.
		/// </summary>
		static bool RemoveSecurityKey(SecurityKey SecurityKeyObject)
			{
			try
				{
				List<SqlParameter> parameters = new List<SqlParameter>();
				parameters.Add(new SqlParameter("@SecurityKeyID", SecurityKeyObject.ID));
				parameters.Add(new SqlParameter("@KeyName", SecurityKeyObject.KeyName));

				ExecuteSprocs.ExecuteStoredProcedure(AuthenticationDatabase.DatabaseConnectionString, "spDeleteSecurityKey", parameters);
				return true;
				}
			catch (Exception e)
				{
				throw e;
				}
			}


		/// <summary>
		/// Every stored key built from its row; a null table gives an empty list.
		/// </summary>
		static List<SecurityKey> GetAllSecurityKeys()
			{
			List<SqlParameter> parameters = new List<SqlParameter>();
			List<SecurityKey> SecurityKeyList = new List<SecurityKey>();

			DataTable dt = ExecuteSprocs.ExecuteStoredProcedure(AuthenticationDatabase.DatabaseConnectionString, "spGetAllSecurityKeys", parameters);
			if (dt == null)
				return SecurityKeyList;

			foreach (DataRow dr in dt.Rows)
				SecurityKeyList.Add(new SecurityKey(dr));

			return SecurityKeyList;
			}

		/// <summary>
		/// Builds its parameter through SQLParametersList with an explicit Int32 type. The table is
		/// fetched before the result list is created, but a null table still gives an empty list.
		/// </summary>
		static List<SecurityKey> GetGroupSecurityKeys(int groupID)
			{
			SQLParametersList lstParams = new SQLParametersList();
			lstParams.AddParameter("@GroupID", DbType.Int32, groupID);

			DataTable dt = ExecuteSprocs.ExecuteStoredProcedure(AuthenticationDatabase.DatabaseConnectionString, "spGetGroupSecurityKeys", lstParams.Parameters);
			List<SecurityKey> SecurityKeyList = new List<SecurityKey>();

			if (dt == null)
				return SecurityKeyList;

			foreach (DataRow dr in dt.Rows)
				SecurityKeyList.Add(new SecurityKey(dr));

			return SecurityKeyList;
			}

		/// <summary>
		/// Only keys granted to the user directly; group keys are merged in
		/// GetAllSecurityKeysForUser.
		/// </summary>
		static List<SecurityKey> GetUserSecurityKeys(int userID)
			{
			List<SqlParameter> parameters = new List<SqlParameter>();
			parameters.Add(new SqlParameter("@UserID", userID));
			List<SecurityKey> SecurityKeyList = new List<SecurityKey>();

			DataTable dt = ExecuteSprocs.ExecuteStoredProcedure(AuthenticationDatabase.DatabaseConnectionString, "spGetUserSecurityKeys", parameters);
			if (dt == null)
				return SecurityKeyList;

			foreach (DataRow dr in dt.Rows)
				SecurityKeyList.Add(new SecurityKey(dr));

			return SecurityKeyList;
			}

		/// <summary>
		/// Same merge as GetAllDatabasesForUser: group keys first, then direct keys, skipping
		/// duplicate IDs. Example: one group with keys {10, 11} and direct keys {11, 12} give [10,
		/// 11, 12].
		/// </summary>
		static List<SecurityKey> GetAllSecurityKeysForUser(IUser user)
			{
			// Get all security keys assigned to the user
			List<SecurityKey> SecurityKeyList = new List<SecurityKey>();

			foreach (Group group in user.Groups)
				foreach (SecurityKey secKey in group.SecurityKeys)
					if (SecurityKeyList.Find(key => key.ID == secKey.ID) == null)
						SecurityKeyList.Add(secKey);

			foreach (SecurityKey secKey in GetUserSecurityKeys(user.ID))
				if (SecurityKeyList.Find(key => key.ID == secKey.ID) == null)
					SecurityKeyList.Add(secKey);

			return SecurityKeyList;
			}


		static int AddSecurityKeyToGroup(int SecurityKeyID, int GroupID)
			{
			List<SqlParameter> parameters = new List<SqlParameter>();
			parameters.Add(new SqlParameter("@SecurityKeyID", SecurityKeyID));
			parameters.Add(new SqlParameter("@GroupID", GroupID));
			int result = 0;
			SqlParameter ResultParameter = new SqlParameter("@ID", result);
			ResultParameter.Direction = ParameterDirection.InputOutput;
			ResultParameter.DbType = DbType.Int32;
			parameters.Add(ResultParameter);

			ExecuteSprocs.ExecuteStoredProcedure(AuthenticationDatabase.DatabaseConnectionString, "spAddSecurityKeyToGroup", parameters);

			return (int)ResultParameter.Value;
			}

		static int AddSecurityKeyToUser(int SecurityKeyID, int UserID)
			{
			List<SqlParameter> parameters = new List<SqlParameter>();
			parameters.Add(new SqlParameter("@SecurityKeyID", SecurityKeyID));
			parameters.Add(new SqlParameter("@UserID", UserID));
			int result = 0;
			SqlParameter ResultParameter = new SqlParameter("@ID", result);
			ResultParameter.Direction = ParameterDirection.InputOutput;
			ResultParameter.DbType = DbType.Int32;
			parameters.Add(ResultParameter);

			ExecuteSprocs.ExecuteStoredProcedure(AuthenticationDatabase.DatabaseConnectionString, "spAddSecurityKeyToUser", parameters);

			return (int)ResultParameter.Value;
			}


		/// <summary>
		/// Drops only the group link; the key row stays.
		/// </summary>
		static void RemoveSecurityKeyFromGroup(int SecurityKeyID, int GroupID)
			{
			List<SqlParameter> parameters = new List<SqlParameter>();
			parameters.Add(new SqlParameter("@SecurityKeyID", SecurityKeyID));
			parameters.Add(new SqlParameter("@GroupID", GroupID));

			ExecuteSprocs.ExecuteStoredProcedure(AuthenticationDatabase.DatabaseConnectionString, "spRemoveSecurityKeyFromGroup", parameters);
			}

		/// <summary>
		/// Drops only the direct user link; keys reached through groups remain.
		/// </summary>
		static void RemoveSecurityKeyFromUser(int SecurityKeyID, int UserID)
			{
			List<SqlParameter> parameters = new List<SqlParameter>();
			parameters.Add(new SqlParameter("@SecurityKeyID", SecurityKeyID));
			parameters.Add(new SqlParameter("@UserID", UserID));

			ExecuteSprocs.ExecuteStoredProcedure(AuthenticationDatabase.DatabaseConnectionString, "spRemoveSecurityKeyFromUser", parameters);
			}


		/// <summary>
		/// Name-only form: passes 0 as the ID.
		/// </summary>
		static bool SecurityKeyExists(string SecurityKeyName)
			{
			return SecurityKeyExists(0, SecurityKeyName);
			}

		static bool SecurityKeyExists(int SecurityKeyID)
			{
			return SecurityKeyExists(SecurityKeyID, string.Empty);
			}


		static bool SecurityKeyExists(int SecurityKeyID, string SecurityKeyName)
			{
			List<SqlParameter> parameters = new List<SqlParameter>();
			parameters.Add(new SqlParameter("@KeyID", SecurityKeyID));
			parameters.Add(new SqlParameter("@KeyName", SecurityKeyName));

			DataTable dt = ExecuteSprocs.ExecuteStoredProcedure(AuthenticationDatabase.DatabaseConnectionString, "spGetSecurityKey", parameters);

			int count = (int)dt.Rows.Count;

			if (count > 0)
				return true;
			else
				return false;
			}
		#endregion

		#endregion
		#region User Logon





		/// <summary>
		/// Does not let exceptions escape. Any exception from the credential check or the user load
		/// becomes a User holding only the name and LOGIN_ERROR. Callers must test Loginresult,
		/// since a User comes back in every case.
		/// </summary>
		public static User LogonUser(string username, string password)
			{
			try
				{
				return LogonSQLServer(username, password);
				}
			catch (Exception ex)
				{
				// Debug.WriteLine is only compiled into builds with DEBUG defined, so release
				// builds drop the message.
				Debug.WriteLine(ex.Message);
				return new User() { UserName = username, Loginresult = LoginResult.LOGIN_ERROR };
				}

			}

		public static bool LogoffUser(string username)
			{
			bool returnValue;
			try
				{
				returnValue = true;
				}
			catch
				{
				returnValue = false;
				}

			return returnValue;
			}

		/// <summary>
		/// Locks by name, passing 0 as the ID. DisableUserAccount returns the active flag reported
		/// after spInactivateAccount, so the negation is true when the account is reported
		/// inactive; any exception gives false.
		/// </summary>
		public static bool LockUserAccount(string UserName)
			{
			bool returnvalue;
			try
				{
				returnvalue = !DisableUserAccount(0, UserName);
				}
			catch
				{
				returnvalue = false;
				}

			return returnvalue;
			}

		/// <summary>
		/// Boolean wrapper over the four-argument overload: true only when spChangeUserPassword
		/// reports exactly "1"; any other text, or an exception, gives false.
		/// </summary>
		public static bool ChangeUserPassword(string UserName, string oldPassWord, string newPassWord)
			{
			bool returnValue = false;
			try
				{
				if (ChangeUserPassword(0, UserName, oldPassWord, newPassWord) == "1")
					returnValue = true;
				}
			catch
				{
				returnValue = false;
				}

			return returnValue;
			}


		/// <summary>
		/// Two steps: PerformLogin checks the credentials, and the full user is loaded with GetUser
		/// only on LOGIN_OK. For any other result, the returned User carries just the name and that
		/// result.
		/// </summary>
		private static User LogonSQLServer(string username, string password)
			{
			LoginResult result;

			result = PerformLogin(0, username, password);
			User user = new User();
			user.UserName = username;
			user.Loginresult = result;

			if (user.Loginresult == LoginResult.LOGIN_OK)
				{
				// Replaces the placeholder user; the newly loaded user has no login result yet, so
				// it is set again below.
				user = GetUser(username);
				if (user == null)
					return new User() { UserName = username, Loginresult = LoginResult.LOGIN_USER_DOESNT_EXIST };
				user.Loginresult = LoginResult.LOGIN_OK;
				user.LoginDateTime = DateTime.Now;
				// Renewal is a fixed 24 hours after login: a login at 09:00 gives a RenewDateTime
				// of 09:00 the next day, in local time from a separate DateTime.Now read.
				user.RenewDateTime = DateTime.Now.Add(new TimeSpan(24, 0, 0));
				}
			return user;
			}


		private static LoginResult PerformLogin(int UserID, string UserName, string Password)
			{
			List<SqlParameter> parameters = new List<SqlParameter>();
			parameters.Add(new SqlParameter("@UserID", UserID));
			parameters.Add(new SqlParameter("@UserName", UserName));
			parameters.Add(new SqlParameter("@Password", Password));
			SqlParameter ResultParameter = new SqlParameter("@LoginResult", string.Empty);
			ResultParameter.Direction = ParameterDirection.InputOutput;
			ResultParameter.DbType = DbType.String;
			ResultParameter.Size = 255;
			parameters.Add(ResultParameter);
			if (ExecuteSprocs.ExecuteStoredProcedure(AuthenticationDatabase.DatabaseConnectionString, "spLoginUser", parameters) == null)
				return LoginResult.SERVER_ERROR;

			// If the procedure leaves the output as DBNull, this cast throws, and LogonUser turns
			// that into LOGIN_ERROR.
			string sResult = (string)ResultParameter.Value;

			// The empty starting value and USER_DOES_NOT_EXIST both map to
			// LOGIN_USER_DOESNT_EXIST. The comparisons are case-sensitive, and any text not listed
			// falls through to SERVER_ERROR.
			if (sResult == string.Empty)
				return LoginResult.LOGIN_USER_DOESNT_EXIST;
			else if (sResult == "ACCOUNT_INACTIVE")
				return LoginResult.LOGIN_USER_ACCOUNT_INACTIVE;
			else if (sResult == "BAD_PASSWORD")
				return LoginResult.LOGIN_BAD_PASSWORD;
			else if (sResult == "USER_DOES_NOT_EXIST")
				return LoginResult.LOGIN_USER_DOESNT_EXIST;
			else if (sResult == "LOGIN_OK")
				return LoginResult.LOGIN_OK;
			else
				return LoginResult.SERVER_ERROR;
			}


		public static bool DisableUserAccount(int userID, string UserName)
			{
			List<SqlParameter> parameters = new List<SqlParameter>();
			parameters.Add(new SqlParameter("@UserID", userID));
			parameters.Add(new SqlParameter("@UserName", UserName));
			int result = 0;
			SqlParameter ResultParameter = new SqlParameter("@IsAccountActive", result);
			ResultParameter.Direction = ParameterDirection.InputOutput;
			ResultParameter.DbType = DbType.Int32;
			parameters.Add(ResultParameter);


			ExecuteSprocs.ExecuteStoredProcedure(AuthenticationDatabase.DatabaseConnectionString, "spInactivateAccount", parameters);

			return Convert.ToBoolean(ResultParameter.Value);
			}

		/// <summary>
		/// Same shape as DisableUserAccount but calls spActivateAccount, so true means the account
		/// is reported active.
		/// </summary>
		public static bool EnableUserAccount(int userID, string UserName)
			{
			List<SqlParameter> parameters = new List<SqlParameter>();
			parameters.Add(new SqlParameter("@UserID", userID));
			parameters.Add(new SqlParameter("@UserName", UserName));
			int result = 0;
			SqlParameter ResultParameter = new SqlParameter("@IsAccountActive", result);
			ResultParameter.Direction = ParameterDirection.InputOutput;
			ResultParameter.DbType = DbType.Int32;
			parameters.Add(ResultParameter);

			ExecuteSprocs.ExecuteStoredProcedure(AuthenticationDatabase.DatabaseConnectionString, "spActivateAccount", parameters);

			return Convert.ToBoolean(ResultParameter.Value);
			}

		/// <summary>
		/// Reads the flag through spIsAccountActive, sending both ID and name as the other account
		/// procedures do.
		/// </summary>
		public static bool IsAccountActive(int userID, string UserName)
			{
			List<SqlParameter> parameters = new List<SqlParameter>();
			parameters.Add(new SqlParameter("@UserID", userID));
			parameters.Add(new SqlParameter("@UserName", UserName));
			int result = 0;
			SqlParameter ResultParameter = new SqlParameter("@IsAccountActive", result);
			ResultParameter.Direction = ParameterDirection.InputOutput;
			ResultParameter.DbType = DbType.Int32;
			parameters.Add(ResultParameter);

			ExecuteSprocs.ExecuteStoredProcedure(AuthenticationDatabase.DatabaseConnectionString, "spIsAccountActive", parameters);

			return Convert.ToBoolean(ResultParameter.Value);
			}


		public static string SetUserPassword(User user, string newPassword)
			{
			List<SqlParameter> parameters = new List<SqlParameter>();
			parameters.Add(new SqlParameter("@UserID", user.ID));
			parameters.Add(new SqlParameter("@UserName", user.UserName));
			parameters.Add(new SqlParameter("@NewPassword", newPassword));
			SqlParameter ResultParameter = new SqlParameter("@ChangeResult", string.Empty);
			ResultParameter.Direction = ParameterDirection.InputOutput;
			ResultParameter.DbType = DbType.String;
			ResultParameter.Size = 255;
			parameters.Add(ResultParameter);
			ExecuteSprocs.ExecuteStoredProcedure(AuthenticationDatabase.DatabaseConnectionString, "spSetUserPassword", parameters);

			return (string)ResultParameter.Value;
			}

		/// <summary>
		/// Same as the User overload, with the ID and name given directly.
		/// </summary>
		public static string SetUserPassword(int userID, string username, string newPassword)
			{
			List<SqlParameter> parameters = new List<SqlParameter>();
			parameters.Add(new SqlParameter("@UserID", userID));
			parameters.Add(new SqlParameter("@UserName", username));
			parameters.Add(new SqlParameter("@NewPassword", newPassword));
			SqlParameter ResultParameter = new SqlParameter("@ChangeResult", string.Empty);
			ResultParameter.Direction = ParameterDirection.InputOutput;
			ResultParameter.DbType = DbType.String;
			ResultParameter.Size = 255;
			parameters.Add(ResultParameter);
			ExecuteSprocs.ExecuteStoredProcedure(AuthenticationDatabase.DatabaseConnectionString, "spSetUserPassword", parameters);

			return (string)ResultParameter.Value;
			}


		public static string ChangeUserPassword(User userObject, string oldPassWord, string newPassword)
			{
			List<SqlParameter> parameters = new List<SqlParameter>();
			parameters.Add(new SqlParameter("@UserID", userObject.ID));
			parameters.Add(new SqlParameter("@UserName", userObject.UserName));
			parameters.Add(new SqlParameter("@OldPassword", oldPassWord));
			parameters.Add(new SqlParameter("@NewPassword", newPassword));
			SqlParameter ResultParameter = new SqlParameter("@ChangeResult", string.Empty);
			ResultParameter.Direction = ParameterDirection.InputOutput;
			ResultParameter.DbType = DbType.String;
			ResultParameter.Size = 255;
			parameters.Add(ResultParameter);
			ExecuteSprocs.ExecuteStoredProcedure(AuthenticationDatabase.DatabaseConnectionString, "spChangeUserPassword", parameters);

			return (string)ResultParameter.Value;
			}


		/// <summary>
		/// Target of the Boolean overload, which passes 0 as the ID and compares this result with
		/// "1".
		/// </summary>
		public static string ChangeUserPassword(int userID, string userName, string oldPassWord, string newPassword)
			{
			List<SqlParameter> parameters = new List<SqlParameter>();
			parameters.Add(new SqlParameter("@UserID", userID));
			parameters.Add(new SqlParameter("@UserName", userName));
			parameters.Add(new SqlParameter("@OldPassword", oldPassWord));
			parameters.Add(new SqlParameter("@NewPassword", newPassword));
			SqlParameter ResultParameter = new SqlParameter("@ChangeResult", string.Empty);
			ResultParameter.Direction = ParameterDirection.InputOutput;
			ResultParameter.DbType = DbType.String;
			ResultParameter.Size = 255;
			parameters.Add(ResultParameter);
			ExecuteSprocs.ExecuteStoredProcedure(AuthenticationDatabase.DatabaseConnectionString, "spChangeUserPassword", parameters);

			return (string)ResultParameter.Value;
			}

		#endregion User Logon
		}


	}
