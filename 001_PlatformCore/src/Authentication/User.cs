/*
 * A user of the authentication database. The server fills it from a query row and links its
 * groups, databases, security keys and the other users; the client builds one from the typed-in
 * name and password and logs it on through ClientSide, which copies the server's answer into it.
 */
using System;
using System.Collections.Generic;
using System.Data;
using Platform.Core.Authentication.Interfaces;
using Platform.Core.Authentication.UserTickets;
using Platform.Core.Client;
using Platform.Core.Objects;

namespace Platform.Core.Authentication
{
    [Serializable()]
    public class User : PlatformCoreObject, IUser
    {
        #region Properties
        [DataColumn("ID")]
        public int ID { get; set; }
        [DataColumn("FirstName")]
        public string FirstName { get; set; }
        [DataColumn("LastName")]
        public string LastName { get; set; }
        [DataColumn("DisplayName")]
        public string DisplayName { get; set; }
        [DataColumn("UserName")]
        public string UserName { get; set; }
        [DataColumn("Phone")]
        public string Phone { get; set; }
        [DataColumn("Mobile")]
        public string Mobile { get; set; }
        [DataColumn("Email")]
        public string Email { get; set; }
        [DataColumn("Description")]
        public string Description { get; set; }
        [DataColumn("IsAccountActive")]
        public bool IsAccountActive { get; set; }
        /// <summary>
        /// Only set on the client (typed in) and for a new user; the server never returns it.
        /// </summary>
        public string Password { get; set; }
        public List<Group> Groups { get; set; }
        public List<Database> Databases { get; set; }
        public List<SecurityKey> SecurityKeys { get; set; }
        /// <summary>
        /// Every other user of the system.
        /// </summary>
        public List<User> OtherUsers { get; set; }
        /// <summary>
        /// One entry per database of the user, in the order of Databases.
        /// </summary>
        public List<DBInfo> DatabaseInfos { get; set; } = new List<DBInfo>();
        public LoginResult Loginresult { get; set; }
        public DateTime LoginDateTime { get; set; }
        public DateTime RenewDateTime { get; set; }
        public Guid UserGuid { get; set; }
        public UserTicket UserToken { get; set; }
        /// <summary>
        /// The application modules the user may run.
        /// </summary>
        [DataColumn("SystemAppModules")]
        public ApplicationModules SystemAppModules { get; set; }
        #endregion Properties

        #region Constructors
        public User()
        {
        }

        /// <summary>
        /// Create a user object given a data row from a query
        /// </summary>
        public User(DataRow row)
        {
            SetObjectFields(row);
        }

        /// <summary>
        /// A user about to log on.
        /// </summary>
        public User(string userName, string password)
        {
            UserName = userName;
            Password = password;
        }
        #endregion Constructors

        #region Methods
        /// <summary>
        /// Logs the user on through ClientSide and takes over the server's answer, Loginresult
        /// included; without an answer Loginresult stays LOGIN_ERROR.
        /// </summary>
        public void Login()
        {
            User objLoggedOnUser = Singleton<ClientSide>.Instance().LogonUser(UserName, Password);
            if (objLoggedOnUser != null)
                CopyPrivateFields(objLoggedOnUser);
        }

        /// <summary>
        /// Locks the user's account.
        /// </summary>
        /// <returns>True if the server locked it.</returns>
        public bool LockAccount()
        {
            return Singleton<ClientSide>.Instance().LockUserAccount(UserName);
        }

        /// <summary>
        /// True if one of the user's security keys is named like the permission.
        /// </summary>
        public bool HasPermission(PredefinedSystemPermissions permission)
        {
            return SecurityKeys != null && SecurityKeys.Exists(objKey => objKey.KeyName == permission.ToString());
        }

        /// <summary>
        /// The other users (this one too if includeCurrentUser) that may have the permission: the
        /// server sends the other users without their keys, so only loaded keys can exclude one.
        /// </summary>
        public List<User> OtherSystemUsers(bool includeCurrentUser, PredefinedSystemPermissions permission)
        {
            List<User> lstUsers = new List<User>(OtherUsers ?? new List<User>());
            if (includeCurrentUser)
                lstUsers.Insert(0, this);
            return lstUsers.FindAll(objUser => objUser.SecurityKeys == null || objUser.HasPermission(permission));
        }
        #endregion Methods
    }
}
