/*
 * A Begin/End pair in the asynchronous programming model for GetActivationCode:
 * EndGetActivationCode takes the IAsyncResult from Begin and returns the int code.
 */
using System;
using System.ServiceModel;

namespace Platform.Core.SoftwareActivation
{
    public interface ISoftwareActivatorProxyClientAsync
    {
        IAsyncResult BeginGetActivationCode(int customerName, int serialNumber, AsyncCallback callback, object asyncState);
        int EndGetActivationCode(IAsyncResult asyncResult);
    }

}
