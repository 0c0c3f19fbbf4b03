/*
 * Forwards logon requests to the shared ServerSide instance held by Singleton, and keeps no state,
 * so every proxy reaches the same ServerSide.
 */
using Platform.Core.Server;

namespace Platform.Core.Proxies
{
    /// <summary>
    /// Proxy class for the WCF service on the server.
    /// </summary>
    public class WCFServiceProxy : IWCFServerProxyCore
    {
        /// <summary>
        /// Logons the user async.
        /// </summary>
        /// <param name="Username">The username.</param>
        /// <param name="Password">The password.</param>
        public void LogonUserAsync(string Username, string Password)
        {
            Singleton<ServerSide>.Instance().LogonUserAsync(Username, Password);
        }
    }
}
