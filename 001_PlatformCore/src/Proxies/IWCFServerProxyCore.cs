/*
 * Declares a duplex WCF contract: a client must supply an IClientCallbackProxy implementation, and
 * since LogonUserAsync is one-way and returns nothing, any reply can reach the client only through
 * that callback.
 */
using System;
using System.ServiceModel;
using Platform.Core.Objects;

namespace Platform.Core.Proxies
{
    [ServiceContract(Namespace = "http://www.dalrotrasoftware.se/Neutron/NService",
        SessionMode = SessionMode.Allowed,
        CallbackContract = typeof(IClientCallbackProxy))]
    public interface IWCFServerProxyCore
    {
        [OperationContract(Action = "http://www.dalrotrasoftware.se/Neutron/NService/LogonUserAsync", IsOneWay = true)]
        void LogonUserAsync(string Username, string Password);
    }
}
