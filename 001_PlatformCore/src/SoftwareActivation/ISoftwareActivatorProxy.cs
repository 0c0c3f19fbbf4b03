/*
 * Declares the WCF contract of a separate activation service, with its own XML namespace, that
 * extends IServerCore. All three operations are request-reply and exchange only ints and a byte
 * array. GetActivationCode derives an int code from two ints, IsActivated checks a code and
 * returns a bool, and GetSoftwareConfiguration returns configuration bytes for a code.
 */
using System;
using Platform.Core.Proxies;
using System.ServiceModel;

namespace Platform.Core.SoftwareActivation
{
    [ServiceContract(Namespace = "http://www.dalrotrasoftware.se/SoftwareActivator/ActivatorService",
        SessionMode = SessionMode.Allowed,
        ProtectionLevel = System.Net.Security.ProtectionLevel.None)]
	public interface ISoftwareActivatorProxy : IServerCore
    {
        [OperationContract(Action = "http://www.dalrotrasoftware.se/SoftwareActivator/ActivatorService/GetActivationCode")]
        int GetActivationCode(int customerName, int serialNumber);

        [OperationContract(Action = "http://www.dalrotrasoftware.se/SoftwareActivator/ActivatorService/IsActivated")]
        bool IsActivated(int activationCode);

        [OperationContract(Action = "http://www.dalrotrasoftware.se/SoftwareActivator/ActivatorService/GetSoftwareConfiguration")]
        byte[] GetSoftwareConfiguration(int activationCode);
    }
}
