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
            // with InterNetwork. mIPType is not changed afterwards.
            mIPType = AddressFamily.InterNetwork;
            newServerIp = serverIp;
            try
            {
                newServerIp = PlatformAPI.getIPv6(serverIp, serverPorts);
            }
            catch (Exception e)
            {
                UnityEngine.Debug.LogError("IPv6Support GetIPv6 Exception=" + e);
            }
        }
    }
}
