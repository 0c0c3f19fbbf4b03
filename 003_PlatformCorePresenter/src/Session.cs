using Platform.Core.Authentication;
using Platform.Core.Objects;

namespace Platform.Core.Presenter
{
    /// <summary>
    /// Static class containing current session info.
    /// </summary>
    public static class Session
    {
        private static User currentUser;
        /// <summary>
        /// Get or set the current user
        /// </summary>
        public static User CurrentUser
        {
            get { return currentUser; }
            set { currentUser = value; }
        }

        private static DBInfo dbInfo;
        /// <summary>
        /// Get or set the current database information
        /// </summary>
        public static DBInfo CurrentDatabaseInfo
        {
            get { return dbInfo; }
            set { dbInfo = value; }
        }


        /// <summary>
        /// Get ApplicationModules flags for the current user.
        /// </summary>
        public static ApplicationModules ApplicationMode
        {
            get 
            {
                return CurrentUser.SystemAppModules;
            }
        }

    }
}
