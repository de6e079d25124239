using System;
using System.Collections.Generic;

namespace PokerCommon.Net.Interface
{
    /// <summary>
    /// A message center's link: SocketDispatcher (TCP) or HttpDispatcher (HTTP); MessageCenter polls
    /// the queues every frame.
    /// </summary>
    public interface IDispatcher
    {
        bool Connect(string strHost, uint iPort, AsyncCallback callBack = null);
        bool Connect(string strUrl, string strBakUrl);
        int SendMsgNew(object sendData, int act, MyTask resultObj = null);
        Decompression GetMsg();
        MyTask GetMsg_New();
        SocketStatusInfo GetSocketStatus();
        bool IsConnect();
        void Close();
        void SetProxyServerInfo(List<string> proxyIpArr, List<int> proxyPortArr, string aimIp, int aimPort);
        void ReProxyConnect();
    }
}
