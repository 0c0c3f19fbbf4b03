/*
 * Service-side implementation of IProtiumServerProxy that the WCF host exposes. PerSession gives
 * each client session its own instance, and ConcurrencyMode.Multiple lets calls from one session
 * run on that instance at the same time; the instance holds no fields. Only About and
 * CreateNewUser do work, and CreateNewUser hands its arguments to the ProtiumServer that
 * Singleton<ProtiumServer>.Instance() returns.
 */
using System;
using System.Collections.Generic;
using System.ServiceModel;

using Platform.Core;
using Platform.Core.Authentication;
using Platform.Core.Plugins;
using Platform.Core.Proxies;
using Platform.Core.Server;

namespace Platform.Proxies.WCFProxy
{
    [ServiceBehavior(InstanceContextMode = InstanceContextMode.PerSession, ConcurrencyMode = ConcurrencyMode.Multiple, IncludeExceptionDetailInFaults = true)]
    [PluginAttribute(PluginType.Server)]
    internal class ProtiumWCFServiceProxy : IProtiumServerProxy
    {
        #region IProtiumServerProxy Members

        public ServerCommunicationType CommunicationType { get { return ServerCommunicationType.WCFService; } }

        ///<summary>
        /// Returns the type of Server this proxy represents
        ///</summary>
        public ServerType TypeOfServer { get { return ServerType.ApplicationServer; } }

        public string ServiceURL
        {
            get { return string.Empty; }
            set { }
        }

        public bool IsServerSide { get { return true; } }

        public bool IsDuplexCapable { get { return false; } }

        public string About() { return "This is the Protium WCFService Version 2010.R1"; }

        /// <summary>
        /// This throws NotSupportedException, as do DeleteUser and GetAllUsers. Because
        /// IncludeExceptionDetailInFaults is set, the client receives it as a fault that carries
        /// the exception details.
        /// </summary>
        public Guid LogonProtiumAdmin(string username, string password) { throw new NotSupportedException();  }

        public User CreateNewUser(Guid adminGuid, User user) { return Singleton<ProtiumServer>.Instance().CreateUser(adminGuid, user); }

        public void DeleteUser(Guid adminGuid, int userID) { throw new NotSupportedException(); }

        public List<User> GetAllUsers(Guid adminGuid) { throw new NotSupportedException(); }

        #endregion
    }
}
