/*
 * Declares the members that server proxies share: the communication and server types, a settable
 * service URL, and whether the code runs server side and supports duplex calls.
 * IProtiumServerProxy extends it.
 */
using System.Workflow.Runtime;
using Platform.Core.Authentication;
using System.ServiceModel;
using System.Net.Mail;
using Platform.Core.Data.Objects;
using Platform.Core.Objects;
using Platform.Core.Exceptions;

namespace Platform.Core.Proxies
{
  public interface IServerCore
    {
        ServerCommunicationType CommunicationType { get; }
        ServerType TypeOfServer { get; }
        string ServiceURL { get; set; }
        bool IsServerSide { get; }
        bool IsDuplexCapable { get; }
    }
}
