/*
 * Names the authentication database that ProtiumServer keeps users, groups, databases and security
 * keys in. The connection string comes from the connectionStrings section of the configuration.
 */
using System;
using System.Configuration;

namespace Platform.Core.Authentication
{
    public static class AuthenticationDatabase
    {
        /// <summary>
        /// Name of the entry in connectionStrings that holds the authentication database
        /// </summary>
        public const string ConnectionStringName = "AuthenticationDatabase";

        /// <summary>
        /// Connection string of the authentication database, or null when the configuration has none;
        /// %NAME% parts are taken from the environment (e.g. Data Source=127.0.0.1,%SQLSTANDIN_PORT%)
        /// </summary>
        public static string DatabaseConnectionString
        {
            get
            {
                ConnectionStringSettings objSettings = ConfigurationManager.ConnectionStrings[ConnectionStringName];
                return objSettings == null ? null : Environment.ExpandEnvironmentVariables(objSettings.ConnectionString);
            }
        }
    }
}
