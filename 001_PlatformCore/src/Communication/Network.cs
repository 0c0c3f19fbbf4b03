/*
 * Facts about the machine's network that the client uses, such as the key for the remembered
 * password.
 */
using System.Net.NetworkInformation;

namespace Platform.Core.Communication
{
    public static class Network
    {
        /// <summary>
        /// The MAC address (hex digits, no separators) of the first network interface that has
        /// one and is not the loopback; empty if there is none.
        /// </summary>
        public static string NetworkInterfaceMACAddress
        {
            get
            {
                foreach (NetworkInterface objInterface in NetworkInterface.GetAllNetworkInterfaces())
                {
                    string strAddress = objInterface.GetPhysicalAddress().ToString();
                    if (objInterface.NetworkInterfaceType != NetworkInterfaceType.Loopback && strAddress.Length > 0)
                        return strAddress;
                }
                return string.Empty;
            }
        }
    }
}
