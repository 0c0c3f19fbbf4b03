/*
 * Client side of the IProtiumServerProxy contract over WCF. ClientBase<IProtiumServerProxy> builds
 * the channel from its endpoint, and each operation passes its arguments straight to Channel and
 * returns the service's answer. The fixed properties mark it as a client-side, duplex-capable WCF
 * proxy for an application server. It is the counterpart of ProtiumWCFServiceProxy, which reports
 * IsServerSide as true.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.ServiceModel;

using Platform.Core.Authentication;
using Platform.Core.Plugins;
using Platform.Core.Proxies;

namespace Platform.Proxies.WCFProxy
{
    /// <summary>
    /// The Client Proxy Class for communicating via WCF 
    /// </summary>
    [DebuggerStepThrough]
    [PluginAttribute(PluginType.Client)]
    public class ProtiumWCFClientProxy : ClientBase<IProtiumServerProxy>, IProtiumServerProxy
    {
        #region Constructor
        #endregion

        #region Properties
        ///<summary>
        /// Returns the type of communication this particular server proxy uses
        ///</summary>
        public ServerCommunicationType CommunicationType { get { return ServerCommunicationType.WCFService; } }

        ///<summary>
        /// Returns the type of Server this proxy represents
        ///</summary>
        public ServerType TypeOfServer { get { return ServerType.ApplicationServer; } }

        public string ServiceURL
        {
            get { return this.Endpoint.Address.Uri.AbsoluteUri; }
            set { }
        }

        public bool IsServerSide
        {
            get { return false; }
        }

        public bool IsDuplexCapable
        {
            get { return true; }
        }
        #endregion

        /// <summary>
        /// Unlike WCFClientProxy, the calls here use the inherited ClientBase channel directly, so
        /// they run under whatever synchronization context the calling thread has.
        /// </summary>
        public string About() { return Channel.About(); }

        /// <summary>
        /// The Guid comes back from the service unchanged, and the three calls below each take an
        /// adminGuid that they forward as given.
        /// </summary>
        public Guid LogonProtiumAdmin(string username, string password) { return Channel.LogonProtiumAdmin(username, password); }

        public User CreateNewUser(Guid adminGuid, User user) { return Channel.CreateNewUser(adminGuid, user); }

        public void DeleteUser(Guid adminGuid, int userID) {   Channel.DeleteUser(adminGuid, userID);   }

        public List<User> GetAllUsers(Guid adminGuid) {  return Channel.GetAllUsers(adminGuid);  }
    }
}
