/*
 * Declares a WCF service contract built on IServerCore. It offers an About string, an admin logon
 * that returns a Guid, and calls to create, delete and list users, each taking that Guid. A second
 * contract describes a one-way notice to a client when a user logs on.
 */
using System;
using System.Collections.Generic;
using System.Net.Security;
using System.ServiceModel;
using Platform.Core.Authentication;

namespace Platform.Core.Proxies
{
    /// <summary>
    /// SessionMode.Allowed lets the chosen binding decide whether a session is used.
    /// </summary>
    [ServiceContract(Namespace = "http://www.vendor.example/Protium/PService", ProtectionLevel = ProtectionLevel.None, SessionMode=SessionMode.Allowed )]
    public interface IProtiumServerProxy : IServerCore
    {
        [OperationContract(Action = "http://www.vendor.example/Protium/PService/About")]
        string About();

        [OperationContract(Action = "http://www.vendor.example/Protium/PService/LogonProtiumAdmin")]
        Guid LogonProtiumAdmin(string username, string password);

        [OperationContract(Action = "http://www.vendor.example/Protium/PService/CreateNewUser")]
        User CreateNewUser(Guid adminGuid, User user);

        /// <summary>
        /// One-way, so the operation must return void and the caller gets no reply or fault back,
        /// even if the delete fails.
        /// </summary>
        [OperationContract(IsOneWay = true, Action = "http://www.vendor.example/Protium/PService/DeleteUser")]
        void DeleteUser(Guid adminGuid, int userID);

        [OperationContract(Action = "http://www.vendor.example/Protium/PService/GetAllUsers")]
        List<User> GetAllUsers(Guid adminGuid);
      
    }

    public interface IClientCallbackProxy
    {
        /// <summary>
        /// One-way, so the sender does not wait for the client to finish handling the notice.
        /// </summary>
        [OperationContract(IsOneWay = true)]
        void OnLogonUser(User user);
    }
}
