/*
 * Keeps one TCP link to a game server, either direct or through a list of proxies, and passes
 * received messages and link-status events to the caller through two synchronized queues that the
 * caller polls. Connect resolves the host and starts an asynchronous connect, then blocks for up
 * to ten seconds on connectDone, which ConnectCallback sets. If the link comes up, Connect starts
 * a receive loop; if it fails, HandleConnectError either retries the direct address, moves to the
 * next proxy, or queues a final failure status. ReceiveCallBack runs on a socket thread and sends
 * each packet through m_data, m_aesDec and m_logicData into m_queMsg. SendMsgNew runs the same
 * chain in reverse. Both threads read m_bConnect and m_bAlreadyClose to decide whether to send and
 * whether to report a failure.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using PokerCommon.Net.Interface;
using PokerCommon.Net.Proxy;
using PokerCommon.Net.Defaultimpl;
using PokerUtil;
using UnityEngine;
using UnityNewBase_360.Utilities;

namespace PokerCommon.Net
{
    public class SocketDispatcher : IDispatcher
    {
        /// <summary>
        /// Prefix for every console log line written by this class.
        /// </summary>
        private const string TAG = "SocketDispatcher ";

        //最大尝试连接socket的次数
        private const int maxCount_TryConnect = 2;
        //当前尝试连接socket的次数
        private int curCount_TryConnect;

        /// <summary>
        /// True from a successful TCP connect until Close, ExceptClose or ChangeConnect clears it.
        /// SendMsgNew refuses to send while it is false, and ExceptClose reports only while it is
        /// true.
        /// </summary>
        public bool m_bConnect;

        /// <summary>
        /// Once set, ReceiveCallBack returns without reading and SendMsgNew returns -1. Only a
        /// later successful Connect clears it.
        /// </summary>
        public bool m_bAlreadyClose;
        /// <summary>
        /// Signalled in ConnectCallback's finally block, whether or not the connect worked, so the
        /// wait in Connect ends early on both outcomes.
        /// </summary>
        ManualResetEvent connectDone = new ManualResetEvent(false);
        /// <summary>
        /// Replaced by a new socket on every Connect attempt, so the address family can follow the
        /// resolved host.
        /// </summary>
        Socket m_socket = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);
        /// <summary>
        /// Auto-reset event that holds a ReceiveCallBack while m_isLock is set. UnlockMsg releases
        /// it.
        /// </summary>
        AutoResetEvent m_ev = new AutoResetEvent(false);
        /// <summary>
        /// Decoded messages queued by the receive thread and taken one at a time by GetMsg.
        /// </summary>
        Queue m_queMsg = Queue.Synchronized(new Queue());
        /// <summary>
        /// Status events such as socketLinkSuccess, socketNotLink, socketNullProxy, socketClose,
        /// socketProxy and socketNormal, taken one at a time by GetSocketStatus.
        /// </summary>
        Queue m_queSocketExp = Queue.Synchronized(new Queue());
        public string m_strIp = string.Empty;

        private string m_strKey = string.Empty;
        public IAesDec m_aesDec;
        public IDataPack m_data;
        public ILogicDataPack m_logicData;
        private bool m_isLock = false;
        public uint m_iPort;

        //尝试连接socket时做的域名转换，主要针对httpdns
        private string newIpStr;
        //尝试连接socket时做的域名转换前原始域名
        private string hostOld;
        //httpdns解析出ip
        public string ip_TencentHttpDns;


        //代理相关
        private bool m_bProxy = false;                   //是否是通过代理连接的
        /// <summary>
        /// Index into both ipArr_Proxp and portArr_Proxy. The two lists are read at the same
        /// position, so they must have the same length.
        /// </summary>
        private int index_CurUsedProxpIp;//正在使用的代理ip索引
        private List<string> ipArr_Proxp;    //代理ip
        private List<int> portArr_Proxy; //代理port

        //代理相关
        public uint m_iProxyAimPort;
        /// <summary>
        /// Address that the proxy is asked to reach through SetConnectInfo once the TCP link to the
        /// proxy is up.
        /// </summary>
        public string m_proxyAimIp = string.Empty;//内网游戏服务器ip
        /// <summary>
        /// Created on first use by ReProxyConnect or HandleConnectError and reused for later
        /// proxies after Init.
        /// </summary>
        IProxy m_proxy;

        /// <summary>
        /// The three codec objects form the send and receive chains. ChangeConnect later replaces
        /// each one with a new instance of the same type.
        /// </summary>
        public SocketDispatcher(string strKey, IAesDec aesDec, IDataPack dataPack, ILogicDataPack logicDataBale)
        {
            m_strKey = strKey;
            m_aesDec = aesDec;
            m_data = dataPack;
            m_logicData = logicDataBale;
            // Keeps Nagle's algorithm enabled on the socket built with the field.
            m_socket.NoDelay = false;
        }

        /// <summary>
        /// Blocks the calling thread for up to 10 s. On failure it can call itself again through
        /// HandleConnectError, so the value returned is the result of the last attempt in that
        /// chain.
        /// </summary>
        public bool Connect(string strHost, uint iPort, AsyncCallback callBack)
        {
            // An existing link is kept as is: a call while connected neither reconnects nor
            // changes the address.
            if (m_bConnect) return true;

            // Counts attempts until a success resets the count to zero. HandleConnectError
            // compares it with maxCount_TryConnect.
            curCount_TryConnect++;
            strHost = CTools.HttpToHttps(strHost);

            m_strIp = strHost;
            m_iPort = iPort;
            if (CPrint.isPrint) UnityEngine.Debug.LogWarning(TAG + "连接 " + m_strIp + ":" + m_iPort);

            string socketLog = string.Empty;
            socketLog += "连接第" + curCount_TryConnect + "次,";

            newIpStr = m_strIp;
            hostOld = CTools.GetHost(m_strIp);

            ip_TencentHttpDns = string.Empty;

            try
            {
                // ip_TencentHttpDns is cleared just above, so newIpStr stays equal to m_strIp
                // here.
                if (!string.IsNullOrEmpty(ip_TencentHttpDns))
                {
                    newIpStr = m_strIp.Replace(hostOld, ip_TencentHttpDns);
                }
                socketLog += "原ip=" + m_strIp + ",newIp=" + newIpStr + ",port=" + m_iPort + ",httpdnsIp=" + ip_TencentHttpDns + ",hostOld=" + hostOld;

                //IPv6
                AddressFamily ipType = AddressFamily.InterNetwork;
                // May rewrite newIpStr and pick the address family. A bracketed result such as an
                // IPv6 literal forces InterNetworkV6 after the call.
                IPv6Support.getIPType(newIpStr, m_iPort + string.Empty, out newIpStr, out ipType);
                if (newIpStr.IndexOf("[") >= 0)
                {
                    ipType = AddressFamily.InterNetworkV6;
                }

                // Only the first resolved address is tried. An empty result makes ips[0] throw,
                // and the catch below sends that to HandleConnectError(2).
                IPAddress[] ips = Dns.GetHostAddresses(newIpStr);
                IPEndPoint remoteEP = new IPEndPoint(ips[0], (int)m_iPort);

                socketLog += ",ips[0]=" + ips[0].ToString() + ",remoteEP=" + remoteEP.ToString();

                connectDone.Reset();
                if (m_socket != null && m_socket.Connected)
                {
                    m_socket.Close();
                }
                // A new socket is needed because a socket that failed or was closed cannot be
                // connected again.
                m_socket = new Socket(ipType, SocketType.Stream, ProtocolType.Tcp);
                m_socket.BeginConnect(remoteEP, new AsyncCallback(ConnectCallback), m_socket);
                // Waits for ConnectCallback. If the 10000 ms pass first, the Connected check below
                // decides the outcome anyway.
                connectDone.WaitOne(10000, false);

                socketLog += ",m_socket.Connected=" + m_socket.Connected;
                if (CPrint.isPrint)
                    UnityEngine.Debug.LogWarning(TAG + socketLog);

                //检测Ping的 因为此方法阻塞，换到异步线程执行
                String pingUrl = m_strIp + "|" + ip_TencentHttpDns;
                // Runs after every attempt, whether or not the socket connected.
                GameLog.ExecuteGamePing(pingUrl, "GetGamePingTime");

                if (m_socket.Connected)
                {
                    // One 4096-byte buffer is passed as the async state and reused by every later
                    // BeginReceive on this link.
                    byte[] bufTmp = new byte[4096];
                    // m_bConnect turns true once TCP connects, even on a proxy link whose
                    // handshake has not finished yet. It is set before the receive starts, so a
                    // link the server closes at once still reports socketClose.
                    m_bConnect = true;
                    m_bAlreadyClose = false;
                    m_socket.BeginReceive(bufTmp, 0, bufTmp.Length, SocketFlags.None, new AsyncCallback(ReceiveCallBack), bufTmp);
                }
                else
                {
                    socketLog = "SocketDispatcher 1 Socket.Connected=false," + socketLog;
                    CTools.writeLog(CGameSet.resFullPath, GameLog.GetLogFileName("Net_"), socketLog, false);
                    // From 1 means the socket did not connect within the wait. From 2, in the
                    // catch, means resolving or starting the connect threw.
                    HandleConnectError(1);
                }
            }
            catch (Exception e)
            {
                if (CPrint.isPrint)
                    UnityEngine.Debug.LogWarning(TAG + "Connect()" + e.ToString());

                socketLog = "SocketDispatcher 2 " + socketLog + ",Exception=" + e.ToString();
                CTools.writeLog(CGameSet.resFullPath, GameLog.GetLogFileName("Net_"), socketLog, false);
                HandleConnectError(2);
            }

            return m_bConnect;
        }

        //使用代理重新连接
        public void ReProxyConnect()
        {
            if (null != ipArr_Proxp && ipArr_Proxp.Count > 0)
            {
                index_CurUsedProxpIp = 0;
                string foreignIp = ipArr_Proxp[index_CurUsedProxpIp];
                int foreignPort = portArr_Proxy[index_CurUsedProxpIp];

                if (CPrint.isPrint) UnityEngine.Debug.LogWarning(TAG + "连接第" + (index_CurUsedProxpIp + 1) + "个代理ip（共" + ipArr_Proxp.Count + "个）" + foreignIp + ":" + foreignPort);

                // SetProxy comes before Connect so that ConnectCallback sees m_bProxy and sends
                // the proxy request instead of reporting success.
                SetProxy(true, foreignIp, foreignPort, index_CurUsedProxpIp);

                if (m_proxy == null)
                {
                    m_proxy = new HttpProxy();
                }
                m_proxy.Init();

                // The proxy must know the target before Connect, because ConnectCallback asks
                // m_proxy for the request bytes right after the TCP connect.
                m_proxy.SetConnectInfo(m_proxyAimIp, (int)m_iProxyAimPort);//设置内部服务器连接信息
                Connect(foreignIp, (uint)foreignPort, null);
            }
        }

        /// <summary>
        /// Chooses between retrying the direct address and trying a proxy. In proxy mode it moves
        /// to the next proxy; with three proxies, failures at index 0 and then 1 try index 1 and
        /// then 2, and a failure at index 2 queues socketNullProxy. In direct mode with a non-empty
        /// proxy list, it switches to proxy index 0.
        /// </summary>
        private void HandleConnectError(int from)
        {
            if (CPrint.isPrint)
                UnityEngine.Debug.LogWarning(TAG + "连接失败 from=" + from + ",m_bProxy=" + m_bProxy + ",index_CurUsedProxpIp=" + index_CurUsedProxpIp
                + ",地址=" + m_strIp + ":" + m_iPort);
            int errorType = 0;//0:socketNotLink断线重连 1：代理失败再次进行下一次代理
            if (m_bProxy)
            {
                // Reads ipArr_Proxp without a null check, so proxy mode depends on
                // SetProxyServerInfo having given a list.
                if (index_CurUsedProxpIp < ipArr_Proxp.Count - 1)
                {
                    errorType = 1;
                    index_CurUsedProxpIp++;
                }
                else
                {
                    string socketDetailIp = m_strIp;
                    string socketDetailLogInfo = "SocketDispatcher  Proxy=" + m_bProxy + ", Proxy Invalid";
                    SocketDetailInfo socketDetailInfo = new SocketDetailInfo(0, socketDetailIp, (int)m_iPort, "netErrorCode=3", socketDetailLogInfo);
                    SocketStatusInfo socketInfo = new SocketStatusInfo("socketNullProxy", socketDetailInfo);
                    m_queSocketExp.Enqueue(socketInfo);
                    return;
                }
            }
            else
            {
                if (null != ipArr_Proxp && ipArr_Proxp.Count > 0)
                {
                    errorType = 1;
                    index_CurUsedProxpIp = 0;
                }
            }

            if (errorType == 0)//断线重连
            {
                //达到最大连接次数后回调socketNotLink，防止反复重复连接
                if (curCount_TryConnect >= maxCount_TryConnect)
                {
                    m_bConnect = false;
                    string socketDetailIp = m_strIp + "," + ip_TencentHttpDns;
                    string socketDetailLogInfo = "SocketDispatcher 3 Proxy=" + m_bProxy + ",connect fail," + socketDetailIp + ":" + m_iPort + ",intranetIp=" + m_proxyAimIp + ":" + m_iProxyAimPort;
                    SocketDetailInfo socketDetailInfo = new SocketDetailInfo(0, socketDetailIp, (int)m_iPort, "netErrorCode=3", socketDetailLogInfo);
                    SocketStatusInfo socketInfo = new SocketStatusInfo("socketNotLink", socketDetailInfo);
                    m_queSocketExp.Enqueue(socketInfo);
                }
                else
                {
                    string socketLog = "SocketDispatcher 连接Socket失败，将第" + (curCount_TryConnect + 1) + "次连接Socket,原ip=" + m_strIp + ",newIp=" + newIpStr + ", port=" + m_iPort + ",httpdnsIp=" + ip_TencentHttpDns + ",hostOld=" + hostOld;
                    CTools.writeLog(CGameSet.resFullPath, GameLog.GetLogFileName("Net_"), socketLog, false);
                    // Retries the address the caller gave, not newIpStr, so resolution runs again.
                    Connect(m_strIp, m_iPort, null);
                }
            }
            else if (errorType == 1)//再次进行下一次代理
            {
                string foreignIp = ipArr_Proxp[index_CurUsedProxpIp];
                int foreignPort = portArr_Proxy[index_CurUsedProxpIp];

                if (CPrint.isPrint)
                    UnityEngine.Debug.LogWarning(TAG + "连接第" + (index_CurUsedProxpIp + 1) + "个代理ip（共" + ipArr_Proxp.Count + "个）" + foreignIp + ":" + foreignPort);
                SetProxy(true, foreignIp, foreignPort, index_CurUsedProxpIp);

                if (m_proxy == null)
                {
                    m_proxy = new HttpProxy();
                }
                m_proxy.Init();

                m_proxy.SetConnectInfo(m_proxyAimIp, (int)m_iProxyAimPort);//设置内部服务器连接信息
                Connect(foreignIp, (uint)foreignPort, null);
            }
        }

        /// <summary>
        /// Runs on a socket thread. When EndConnect throws, it returns after signalling connectDone
        /// and queues nothing, and Connect then sees Connected false and reports the failure.
        /// </summary>
        private void ConnectCallback(IAsyncResult ar)
        {
            try
            {
                Socket client = ((Socket)ar.AsyncState);
                client.EndConnect(ar);
            }
            catch (Exception e)
            {
                if (CPrint.isPrint) UnityEngine.Debug.LogWarning(TAG + "ConnectCallback()" + e.ToString());
                return;
            }
            finally
            {
                connectDone.Set();
            }

            // A direct link counts as up as soon as TCP connects. A proxy link is only reported up
            // when JudgeProxyReceive sees the proxy's success reply.
            if (!m_bProxy)
            {
                SocketStatusInfo socketInfo = null;
                string socketDetailIp = m_strIp + "," + ip_TencentHttpDns;
                string socketDetailLogInfo = "SocketDispatcher ConnectCallback() " + socketDetailIp + ":" + m_iPort + ",代理模式" + m_bProxy;
                SocketDetailInfo socketDetailInfo = new SocketDetailInfo(0, socketDetailIp, (int)m_iPort, string.Empty, socketDetailLogInfo);
                socketInfo = new SocketStatusInfo("socketLinkSuccess", socketDetailInfo);
                m_queSocketExp.Enqueue(socketInfo);

                curCount_TryConnect = 0;
            }
            else
            {
                if (m_bProxy)
                {
                    // Sends the proxy request synchronously on this callback thread. The reply
                    // comes back through the receive loop that Connect starts.
                    byte[] sendData = m_proxy.SendConnectInfo();
                    m_socket.Send(sendData, 0, sendData.Length, SocketFlags.None);
                }
            }
        }

        /// <summary>
        /// Reads the socket's own state, which can differ from m_bConnect; for example, a proxy
        /// link is TCP-connected before its handshake has finished.
        /// </summary>
        public bool IsConnect()
        {
            return m_socket.Connected;
        }

        /// <summary>
        /// Returns -1 when closed or not connected, the byte count from Socket.Send on success, and
        /// -3 when sending threw. A throw also calls ExceptClose(4), which queues socketClose.
        /// </summary>
        public int SendMsgNew(object sendData, int act, MyTask resultObj)
        {
            string socketLog = string.Empty;

            if (CPrint.isPrint) socketLog = "SocketDispatcher SendMsg(obj) 发送网络消息msgType=" + CTools.IntTo0xStr(act) + ",m_strIp=" + m_strIp + ":" + m_iPort + ",httpdnsIp=" + ip_TencentHttpDns + ",代理模式=" + m_bProxy + ",m_bAlreadyClose=" + m_bAlreadyClose + ",m_bConnect=" + m_bConnect;



            if (m_bAlreadyClose) return -1;

            if (!m_bConnect) return -1;

            int iSend = -3;

            byte[] data = null;

            // Raw byte payloads are framed according to the logic packer type. Any other object is
            // converted with XConvert.ToByte.
            if (sendData is byte[])
            {
                byte[] tmpData = sendData as byte[];

                if (m_logicData is Happy_BuYu.Game.BY_FishLogicDataPack)
                {
                    data = tmpData;
                }
                else if (m_logicData is LogicDataPackDefault)
                {
                    // Copies the payload two bytes in, so the array has two zero bytes at the
                    // front before m_logicData.Pack gets it along with act. For example, 10
                    // payload bytes give a 12-byte array.
                    data = new byte[tmpData.Length + 2];
                    Array.Copy(tmpData, 0, data, 2, tmpData.Length);
                }
            }
            else
            {
                data = PokerUtil.XConvert.ToByte(sendData);
            }


            m_logicData.Pack(data, act);
            byte[] pk = m_aesDec.Encrypt(data);

            try
            {
                // m_data.Pack is told whether m_aesDec encrypts, so the outer frame can mark the
                // body's state.
                byte[] buffer = m_data.Pack(pk, m_aesDec.IsEnc());

                GameLog.Log_Flow(TAG, act, 1, buffer.Length);
                iSend = m_socket.Send(buffer, buffer.Length, SocketFlags.None);
            }
            catch (Exception e)
            {
                if (CPrint.isPrint) UnityEngine.Debug.LogError(TAG + "SendMsg() Exception 4=" + e.ToString());

                socketLog = "SocketDispatcher 5 原ip=" + m_strIp + ",newIp=" + newIpStr + ", port=" + m_iPort + ",httpdnsIp=" + ip_TencentHttpDns + ",hostOld=" + hostOld + ",Exception=" + e.ToString();
                CTools.writeLog(CGameSet.resFullPath, GameLog.GetLogFileName("Net_"), socketLog, false);
                ExceptClose(4, e.ToString());
            }

            return iSend;
        }

        /// <summary>
        /// Returns null when the queue is empty, so callers can poll it every frame.
        /// </summary>
        public Decompression GetMsg()
        {
            if (m_queMsg.Count <= 0)
            {
                return null;
            }
            Decompression obj = m_queMsg.Dequeue() as Decompression;
            return obj;
        }

        /// <summary>
        /// Returns null when nothing is pending. Each status is returned once.
        /// </summary>
        public SocketStatusInfo GetSocketStatus()
        {
            if (m_queSocketExp.Count <= 0)
            {
                return null;
            }
            SocketStatusInfo socketStatus = m_queSocketExp.Dequeue() as SocketStatusInfo;
            return socketStatus;
        }


        /// <summary>
        /// Always returns null.
        /// </summary>
        public MyTask GetMsg_New()
        {
            return null;
        }


        /// <summary>
        /// Drops the current link and any unread status events, then connects to a new host with
        /// fresh codec objects.
        /// </summary>
        public void ChangeConnect(string strHost, uint iPort, string strIntranetHost, uint iIntranetPort)
        {
            if (m_bConnect)
            {
                m_bConnect = false;
                m_socket.Close();
                m_queSocketExp.Clear();
            }

            // Activator.CreateInstance(Type) needs a public parameterless constructor on each
            // codec type; without one this throws before any connect is tried. The new objects
            // carry none of the state held by the old ones.
            m_aesDec = (IAesDec)System.Activator.CreateInstance(m_aesDec.GetType());
            m_data = (IDataPack)System.Activator.CreateInstance(m_data.GetType());
            m_logicData = (ILogicDataPack)System.Activator.CreateInstance(m_logicData.GetType());

            //设置代理连接信息
            SetProxyServerInfo(ipArr_Proxp, portArr_Proxy, strIntranetHost, (int)iIntranetPort);

            //初始状态非代理
            SetProxy(false, string.Empty, 0, 0);//非代理

            Connect(strHost, iPort, null);
        }

        //锁定消息队列
        public void LockMsg()
        {
            // ReceiveCallBack checks this before reading, so incoming data waits in the socket
            // until UnlockMsg.
            m_isLock = true;
        }

        //解锁消息队列
        public void UnlockMsg()
        {
            m_isLock = false;
            // Releases one receive callback that is waiting on m_ev.
            m_ev.Set();
        }

        /// <summary>
        /// Does nothing unless connected. m_bAlreadyClose is set before the socket closes, so the
        /// receive callback that the close fires returns without queuing socketClose.
        /// </summary>
        public void Close()
        {
            try
            {
                if (!m_bConnect)
                {
                    return;
                }

                if (CPrint.isPrint) UnityEngine.Debug.LogWarning(TAG + "Close()");
                m_bAlreadyClose = true;
                m_bConnect = false;
                m_socket.Close();
            }
            catch (Exception e)
            {
                if (CPrint.isPrint) UnityEngine.Debug.LogWarning(TAG + "Close()" + e);
            }
        }

        /// <summary>
        /// Each call handles one read and then starts the next one, so there is at most one receive
        /// pending at a time.
        /// </summary>
        private void ReceiveCallBack(IAsyncResult ar)
        {
            if (m_bAlreadyClose)
            {
                return;
            }
            if (m_isLock)
            {
                // Blocks this socket thread until UnlockMsg signals m_ev.
                m_ev.WaitOne();
            }
            byte[] bufTmp = (byte[])ar.AsyncState;
            try
            {
                int revLen = m_socket.EndReceive(ar);
                // A read of zero bytes means the other end closed the connection in an orderly
                // way, and it is reported through ExceptClose(1).
                if (revLen == 0)
                {
                    // 接收到消息为0，则认为是服务器被关闭通知所有线程
                    string socketLog = "SocketDispatcher ReceiveCallBack() Exception 1 len=" + revLen + ",原ip=" + m_strIp + ",newIp=" + newIpStr + ",port=" + m_iPort + ",httpdnsIp=" + ip_TencentHttpDns + ",hostOld=" + hostOld;
                    if (CPrint.isPrint) UnityEngine.Debug.LogError(socketLog);
                    ExceptClose(1, socketLog);
                    return;
                }

                // 通过代理连接的需要处理连接回复消息
                if (JudgeProxyReceive(bufTmp))
                {
                    return;
                }

                // m_data buffers partial data and returns how many complete packets it now holds.
                // Each one is then taken, decrypted and unpacked in order.
                int nCount = m_data.PushData(bufTmp, revLen);
                for (int i = 0; i < nCount; ++i)
                {
                    byte[] data = m_data.GetData();
                    data = m_aesDec.Decrypt(data);
                    int msgType = m_logicData.UnPack(data);

                    GameLog.Log_Flow(TAG, msgType, 2, data.Length);

                    m_queMsg.Enqueue(new Decompression(msgType, data, data.Length));
                }
                // Started again only after all complete packets are queued, so messages keep the
                // order they arrived in.
                m_socket.BeginReceive(bufTmp, 0, bufTmp.Length, SocketFlags.None, new AsyncCallback(ReceiveCallBack), bufTmp);
            }
            catch (ObjectDisposedException)
            {
                if (CPrint.isPrint) UnityEngine.Debug.LogWarning(TAG + "ReceiveCallBack() ObjectDisposedException,but continue");
            }
            catch (Exception e)
            {
                if (CPrint.isPrint)
                {
                    UnityEngine.Debug.LogError(TAG + "HashCode=" + GetHashCode() + " ReceiveCallBack() Exception 2=" + e.ToString());
                    if (e is SocketException)
                    {
                        UnityEngine.Debug.LogError(TAG + "HashCode=" + GetHashCode() + " ReceiveCallBack() ErrorCode=" + (e as SocketException).ErrorCode);
                    }


                }
                string socketLog = "SocketDispatcher 3 原ip=" + m_strIp + ",newIp=" + newIpStr + ", port=" + m_iPort + ",httpdnsIp=" + ip_TencentHttpDns + ",hostOld=" + hostOld + ",Exception=" + e.ToString();
                CTools.writeLog(CGameSet.resFullPath, GameLog.GetLogFileName("Net_"), socketLog, false);
                // Any other read failure ends the link and queues socketClose with from=2.
                ExceptClose(2, e.ToString());
            }
        }

        //判断是否是代理连接的消息，true为接收连接过程的消息
        private bool JudgeProxyReceive(byte[] buf)
        {
            // Only looks at data while the proxy handshake is not finished; after that, every read
            // goes to normal parsing.
            if (m_bProxy && m_proxy.GetConnectStatus() == 0)
            {
                int revInfo = m_proxy.JudgeConnectInfoSuccess(buf);//返回标志 0x00失败 0x01接收到连接成功的消息 0x02接收到连接成功后的正常游戏消息
                if (revInfo == 1)//收到消息成功连接的消息 其他信息都是异常的
                {
                    string socketDetailIp = ipArr_Proxp[index_CurUsedProxpIp];
                    string socketDetailLogInfo = "SocketDispatcher JudgeProxyReceive() " + ipArr_Proxp[index_CurUsedProxpIp] + ":" + portArr_Proxy[index_CurUsedProxpIp] + ",代理模式:" + m_bProxy;
                    SocketDetailInfo socketDetailInfo = new SocketDetailInfo(0, socketDetailIp, portArr_Proxy[index_CurUsedProxpIp], string.Empty, socketDetailLogInfo);
                    SocketStatusInfo socketInfo = new SocketStatusInfo("socketLinkSuccess", socketDetailInfo);
                    m_queSocketExp.Enqueue(socketInfo);

                    // Starts the next read itself because the caller returns right away when this
                    // method returns true.
                    m_socket.BeginReceive(buf, 0, buf.Length, SocketFlags.None, new AsyncCallback(ReceiveCallBack), buf);

                    curCount_TryConnect = 0;

                    return true;
                }
                else if (revInfo == 0)//代理连接失败
                {
                    string socketDetailIp = m_strIp + "," + ip_TencentHttpDns;
                    string socketDetailLogInfo = "SocketDispatcher 5 Proxy connect fail," + ipArr_Proxp[index_CurUsedProxpIp] + ":" + portArr_Proxy[index_CurUsedProxpIp] + ",intranetIp=" + m_proxyAimIp + ":" + m_iProxyAimPort;
                    SocketDetailInfo socketDetailInfo = new SocketDetailInfo(0, socketDetailIp, (int)m_iPort, "netErrorCode=5", socketDetailLogInfo);
                    SocketStatusInfo socketInfo = new SocketStatusInfo("socketNotLink", socketDetailInfo);
                    m_queSocketExp.Enqueue(socketInfo);

                    return true;
                }
            }
            // Any other reply code, or a finished handshake, lets the caller parse the buffer as
            // game data.
            return false;
        }

        // 异常关闭
        private void ExceptClose(int from, string exceptionInfo)
        {
            // The m_bConnect check means only the first failure reports socketClose. m_bConnect
            // is cleared, so a later Connect connects again.
            if (m_bConnect)
            {
                m_bConnect = false;
                string socketDetailIp = m_strIp + "," + ip_TencentHttpDns;
                string socketDetailLogInfo = "SocketDispatcher 6 Exception close " + from + "," + exceptionInfo + ",Proxy=" + m_bProxy + ",connect " + socketDetailIp + ":" + m_iPort + ",intranetIp=" + m_proxyAimIp + ":" + m_iProxyAimPort;
                SocketDetailInfo socketDetailInfo = new SocketDetailInfo(0, socketDetailIp, (int)m_iPort, "netErrorCode=6,from=" + from, socketDetailLogInfo);
                SocketStatusInfo socketInfo = new SocketStatusInfo("socketClose", socketDetailInfo);
                m_queSocketExp.Enqueue(socketInfo);
                // The socket closes after m_bAlreadyClose would have been checked, so a receive
                // callback fired by this close can still run its EndReceive and go to the
                // ObjectDisposedException catch.
                m_socket.Close();
                m_bAlreadyClose = true;
            }
        }


        #region 无效方法
        /// <summary>
        /// Does nothing.
        /// </summary>
        public void ChangeConnect(string strUrl, string strBakURL)
        {
        }

        /// <summary>
        /// Always returns false without touching the socket.
        /// </summary>
        public bool Connect(string strUrl, string strBakUrl)
        {
            return false;
        }
        #endregion

        #region 代理相关

        /// <summary>
        /// Reports the mode set by the last SetProxy call, not whether the link is up.
        /// </summary>
        public bool IsProxy()
        {
            return m_bProxy;
        }


        //设置代理和内网连接信息 m_proxyAimIp
        public void SetProxyServerInfo(List<string> proxyIpArr, List<int> proxyPortArr, string aimIp, int aimPort)
        {
            // Stores the caller's list objects, so changes the caller makes later are seen by
            // HandleConnectError and ReProxyConnect.
            ipArr_Proxp = proxyIpArr;
            portArr_Proxy = proxyPortArr;

            if (CPrint.isPrint && null != proxyIpArr && proxyIpArr.Count > 0)
            {
                if (CPrint.isPrint) UnityEngine.Debug.LogWarning(TAG + "设置的代理ip数量=" + proxyIpArr.Count);
            }

            // With no internal target given, the proxy is asked to reach the current direct
            // address.
            if (string.IsNullOrEmpty(aimIp))
            {
                m_proxyAimIp = m_strIp;
                m_iProxyAimPort = m_iPort;
            }
            else
            {
                m_proxyAimIp = aimIp;
                m_iProxyAimPort = (uint)aimPort;
            }

            if (CPrint.isPrint) UnityEngine.Debug.LogWarning(TAG + "设置的内网ip=" + aimIp + ":" + aimPort);
        }

        //设置连接代理状态
        public void SetProxy(bool bProxy, string ip_Proxp, int port_Proxy, int index)
        {
            // Sets the mode only and queues a status event. It does not connect.
            m_bProxy = bProxy;
            string socketStat = string.Empty;
            string socketDetailIp = string.Empty;
            int socketDetailPort = 0;
            string socketDetailLogInfo = string.Empty;

            if (m_bProxy)
            {
                socketStat = "socketProxy";
                socketDetailIp = ip_Proxp;
                socketDetailPort = port_Proxy;
                socketDetailLogInfo = "SocketDispatcher SetProxy() m_bProxy=" + m_bProxy + " " + ip_Proxp + ":" + port_Proxy;
                // Makes proxyIndex one-based in the event: proxy index 0 is reported as 1, while
                // direct mode reports 0.
                index++;
            }
            else
            {
                // Direct mode also resets the position in the proxy list, so the next fallback
                // starts at the first proxy.
                index_CurUsedProxpIp = 0;
                socketStat = "socketNormal";
                socketDetailIp = m_strIp + "," + ip_TencentHttpDns;
                socketDetailPort = (int)m_iPort;
                socketDetailLogInfo = "SocketDispatcher SetProxy() m_bProxy=" + m_bProxy + " " + socketDetailIp + ":" + m_iPort;
                index = 0;
            }

            SocketDetailInfo socketDetailInfo = new SocketDetailInfo(0, socketDetailIp, socketDetailPort, string.Empty, socketDetailLogInfo);
            socketDetailInfo.proxyIndex = index;
            // Proxy mode queues socketProxy and direct mode socketNormal; the link's own success
            // comes later from the connect.
            SocketStatusInfo socketInfo = new SocketStatusInfo(socketStat, socketDetailInfo);
            m_queSocketExp.Enqueue(socketInfo);
        }
        #endregion




        private void RemoveReceiveCallBack(IAsyncResult ar)
        {

        }

        /// <summary>
        /// Writes each byte as a decimal number followed by a comma. For example, {1, 255} becomes
        /// "1,255,".
        /// </summary>
        private string BytesToStr(byte[] data)
        {
            string tmpStr = string.Empty;
            for (int i = 0; i < data.Length; i++)
            {
                tmpStr += data[i] + ",";
            }
            return tmpStr;
        }
    }
}
