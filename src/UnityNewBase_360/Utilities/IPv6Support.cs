using System;
using System.Net.Sockets;

namespace UnityNewBase_360.Utilities
{
    class IPv6Support
    {
        private const string TAG = "IPv6Support ";

        public static void getIPType(string serverIp, string serverPorts, out string newServerIp, out AddressFamily mIPType)
        {
            // Defaults are set before the lookup, so a failed lookup still yields the original ip
            // with InterNetwork. An IPv6 address from the lookup gives InterNetworkV6.
            mIPType = AddressFamily.InterNetwork;
            newServerIp = serverIp;
            try
            {
                newServerIp = PlatformAPI.getIPv6(serverIp, serverPorts);
                System.Net.IPAddress address;
                if (System.Net.IPAddress.TryParse(newServerIp, out address) && address.AddressFamily == AddressFamily.InterNetworkV6)
                {
                    mIPType = AddressFamily.InterNetworkV6;
                }
            }
            catch (Exception e)
            {
                UnityEngine.Debug.LogError("IPv6Support GetIPv6 Exception=" + e);
            }
        }
    }
}
