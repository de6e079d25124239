/*
 * Keeps a static registry of network message centers keyed by string, builds HTTP or socket
 * dispatcher settings and hands them to MessageCenter.CreateCenter, and routes sends, keep-alive
 * settings, proxy changes and shutdown to the center under a given key. Every send method looks
 * the center up by key and returns -1 when the key is missing. HTTP sends also return -1 while the
 * dispatcher reports the same act as already sent, unless isForceSend is true. A center must be
 * created before it can be used, and ClearAll tears down the centers, the login callback and the
 * broadcast listeners together.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using UnityNewBase;
using PokerCommon.Net;
using PokerCommon.Net.HttpImpl;

// 网络消息中心
//
// 1.先new Message.DispatcherInfo()
// 2.设置info.msgCenterKey
// 3.设置url
// 4.CreateMsgCenter(DispatcherInfo info)
//
// Var  变
// Val  常
[XLua.LuaCallCSharp(XLua.GenFlag.No)]
public class MessageCenterManager
{
    /// <summary>
    /// The class name is wrapped in Unity rich-text color markup so these log lines stand out in
    /// the console.
    /// </summary>
    private const string TAG = "<color=#00ff00>MessageCenterManager </color>";

    /// <summary>
    /// Static and shared by all callers; AddMessageCenter writes into it and overwrites any entry
    /// already under the same key.
    /// </summary>
    private static Dictionary<string, MessageCenter> dic_MessageCenter = new Dictionary<string, MessageCenter>();
    /// <summary>
    /// 返回true直接阻止后边的代码执行，false不阻止
    /// </summary>
    public static Func<object, bool> callback_result_LB;
    //===========================

    //网络消息中心key
    public const string netMsgCenterKey_Http_LB = "Http_LB";
    public const string netMsgCenterKey_Socket_CenterPort = "Socket_CenterPort";
    public const string netMsgCenterKey_Socket_MainPort = "Socket_MainPort";
    public const string netMsgCenterKey_Socket_ChildPort = "Socket_ChildPort";
    //===========================
    //===========
    //登录返回,客户端进入游戏主界面之前调用
    public static void SetCallBack_Result_LB(Func<object, bool> callback)
    {
        // Only the first non-null callback is kept; later calls are ignored until
        // RemoveAllMessageCenter sets the field back to null.
        if (callback_result_LB == null)
        {
            callback_result_LB = callback;
        }
    }

    public static void CreateMsgCenter_LBHttp(string url, string urlBack)
    {
        CreateMsgCenter_Http(netMsgCenterKey_Http_LB, url, urlBack);
    }

    //创建HTTP协议调度器
    public static void CreateMsgCenter_Http(string msgCenterKey, string url, string urlBack)
    {
        // Every setting is filled in before the URL is checked, so an empty URL is logged and then
        // rejected without a center being created.
        Message.DispatcherInitInfo info = new Message.DispatcherInitInfo();
        info.msgCenterKey = msgCenterKey;
        info.m_type = Message.DispatcherInitInfo.DispathcerType.HTTP;

        info.m_strURL = url;
        info.m_strBakURL = urlBack;

        // Every HTTP center gets the same default logic pack (built with 0 and an empty string),
        // the Md5 AES decoder and the default data pack; none of these vary with the key.
        info.m_logicDataBale = new HttpLogicDataPackDefault(0, string.Empty);
        info.m_aesDec = new Lobby.Net.BY_HttpAesDecMd5();
        info.m_httpDataPack = new HttpDataPackDefault();

        if (CPrint.isPrint)
        {
            Debug.LogWarning(TAG + "创建网络消息中心-http,url=" + url);
        }

        // When this returns early, nothing is created, so later sends to this key return -1 unless
        // a center was already registered under it.
        if (string.IsNullOrEmpty(url))
        {
            Debug.LogError(TAG + "创建网络消息中心-http url为空");
            return;
        }

        MessageCenter.CreateCenter(info);
    }
    //创建SOCKET协议调度器
    public static void CreateMsgCenter_Socket(string msgCenterKey, string ip, int port, string intranetIp, int intranetPort, bool isChildPort)
    {
        Message.DispatcherInitInfo info = new Message.DispatcherInitInfo();
        info.msgCenterKey = msgCenterKey;
        info.m_type = Message.DispatcherInitInfo.DispathcerType.SOCKET;

        info.m_strIp = ip;
        // Casting int to uint wraps negative values, so a port of -1 becomes 4294967295 instead of
        // being rejected.
        info.m_iPort = (uint)port;
        info.m_strIntranetIp = intranetIp;
        info.m_iIntranetPort = (uint)intranetPort;

        // Only child-port centers get the fish AES decoder and logic pack; other socket centers
        // keep whatever DispatcherInitInfo provides by default.
        if (isChildPort)
        {
            info.m_aesDec = new Happy_BuYu.Game.BY_FishAesDec();
            info.m_logicDataBale = new Happy_BuYu.Game.BY_FishLogicDataPack();
        }

        if (CPrint.isPrint)
        {
            Debug.LogWarning(TAG + "创建网络消息中心-Socket,msgCenterKey=" + msgCenterKey + ",ip=" + ip + ":" + port + ",intranetIp=" + intranetIp + ":" + intranetPort);
        }

        MessageCenter.CreateCenter(info);
    }

    public static void SetProxyServerInfo(string msgCenterKey, string[] proxyIpArr, int[] proxyPortArr, int isReProxyConnect)
    {
        // An unknown key makes the whole call do nothing.
        MessageCenter mc = GetMessageCenter(msgCenterKey);
        if (mc != null)
        {
            List<string> ipList = new List<string>();
            for (int i = 0; i < proxyIpArr.Length; i++)
            {
                ipList.Add(proxyIpArr[i]);
            }

            List<int> portList = new List<int>();
            for (int i = 0; i < proxyPortArr.Length; i++)
            {
                portList.Add(proxyPortArr[i]);
            }

            Message.DispatcherInitInfo info = mc.GetDispatcherInfo();
            // The intranet address is taken from the center's stored init info rather than from
            // the arguments, so this call changes only the external proxy addresses.
            mc.dispatcher_SendMsg.SetProxyServerInfo(ipList, portList, info.m_strIntranetIp, (int)info.m_iIntranetPort);
            // The flag is an int, and only the value 1 triggers a reconnect; any other value just
            // stores the new proxy lists.
            if (isReProxyConnect == 1)
            {
                mc.dispatcher_SendMsg.ReProxyConnect();
            }
        }
    }

    public static void AddMessageCenter(string msgCenterKey, MessageCenter messageCenter)
    {
        // Replacing an entry does not close the center that was stored under that key before.
        dic_MessageCenter[msgCenterKey] = messageCenter;
    }

    //关闭一个网络消息中心
    public static void CloseMessageCenter(string msgCenterKey)
    {
        MessageCenter mc = GetMessageCenter(msgCenterKey);
        if (mc != null)
        {
            // The center is closed and its GameObject destroyed, but the dictionary entry stays;
            // RemoveMessageCenter is the variant that also drops it.
            mc.dispatcher_SendMsg.Close();

            if (mc.gameObject != null)
            {
                GameObject.Destroy(mc.gameObject);
            }
        }
    }

    //移除一个网络消息中心
    public static void RemoveMessageCenter(string msgCenterKey)
    {
        // The close must run first because CloseMessageCenter finds the center by key, which would
        // fail once the entry is removed.
        CloseMessageCenter(msgCenterKey);
        dic_MessageCenter.Remove(msgCenterKey);
    }

    //移除所有网络消息中心
    public static void RemoveAllMessageCenter()
    {
        // The dictionary is only read inside the loop and cleared afterwards, since removing
        // entries during a foreach would throw.
        foreach (KeyValuePair<string, MessageCenter> kv in dic_MessageCenter)
        {
            MessageCenter mc = kv.Value;

            if (CPrint.isPrint)
            {
                Debug.LogWarning(TAG + "RemoveAllMessageCenter() messageCenter key=" + mc.key + "," + mc);
            }

            if (mc != null)
            {
                mc.dispatcher_SendMsg.Close();
                // The dispatcher reference is cleared here as well as closed, which
                // CloseMessageCenter does not do.
                mc.dispatcher_SendMsg = null;
                if (mc.gameObject != null)
                {
                    GameObject.Destroy(mc.gameObject);
                }
            }
        }
        dic_MessageCenter.Clear();

        // Resetting the login callback lets SetCallBack_Result_LB install a new one after a full
        // teardown.
        callback_result_LB = null;
    }

    //移除监听，清空网络消息中心，断开连接
    public static void ClearAll()
    {
        if (CPrint.isPrint)
        {
            Debug.LogWarning(TAG + "--------------------ClearAll()------------------------");
        }

        // Centers are closed before the socket and inside-message listeners are removed.
        RemoveAllMessageCenter();

        MessageBroadcast.RemoveAllListener_Socket();
        MessageBroadcast.RemoveAllListener_InsideMsg();
    }

    public static MessageCenter GetMessageCenter(string msgCenterKey)
    {
        // A missing key gives null rather than a KeyNotFoundException, and callers check for null.
        if (!dic_MessageCenter.ContainsKey(msgCenterKey))
        {
            return null;
        }
        return dic_MessageCenter[msgCenterKey];
    }

    /// <summary>
    /// By default the duplicate-act guard is on and the send waits for its result.
    /// </summary>
    public static int SendMsg_HttpByObj_LB(int act, object sendDataObj, Callback5_V_Http callback, object objEx_Debug, bool isForceSend = false, bool needWaitResult = true)
    {
        return SendMsg_HttpByObj(netMsgCenterKey_Http_LB, act, sendDataObj, callback, objEx_Debug, isForceSend, needWaitResult);
    }

    public static int SendMsg2_HttpByObj(string msgCenterKey, int act, object sendDataObj, Callback5_V_Http callback, object objEx_Debug)   //测试用
    {
        int reslutSendId = SendMsg_HttpByObj(msgCenterKey, act, sendDataObj, callback, objEx_Debug, false, true);
        return reslutSendId;
    }

    //=====

    public static int SendMsg_HttpByObj(string msgCenterKey, int act, object sendDataObj, Callback5_V_Http callback, object objEx_Debug, bool isForceSend, bool needWaitResult)     //full
    {
        if (CPrint.isPrint)
        {
            Debug.LogWarning(TAG + "SendMsg_HttpByObj() msgCenterKey=" + msgCenterKey + ",act=" + CTools.IntTo0xStr(act));
        }

        // An unknown key and a blocked duplicate both return -1, so callers cannot tell the two
        // cases apart.
        if (!dic_MessageCenter.ContainsKey(msgCenterKey))
        {
            return -1;
        }

        // The guard applies only when the dispatcher is an HttpDispatcher. For example, if act
        // 0x1001 is still pending, a second non-forced send of 0x1001 returns -1, while a forced
        // one goes through.
        if (!isForceSend && dic_MessageCenter[msgCenterKey].dispatcher_SendMsg is HttpDispatcher)   //防止短时间重复发送
        {
            HttpDispatcher httpDispatcher = (HttpDispatcher)dic_MessageCenter[msgCenterKey].dispatcher_SendMsg;
            if (httpDispatcher.IsHaveActSend(act))
            {
                return -1;
            }
        }

        // The MyTask carries the callback and the flags into the dispatcher, and the dispatcher's
        // send id is returned unchanged.
        MyTask myData = new MyTask();
        myData.act = act;
        myData.objEx_Debug = objEx_Debug;
        myData.callback5_V_Http = callback;
        myData.needWaitResult = needWaitResult;
        myData.isForceSend = isForceSend;
        int sendId = dic_MessageCenter[msgCenterKey].dispatcher_SendMsg.SendMsgNew(sendDataObj, act, myData);

        return sendId;
    }

    //=====

    public static int SendMsg_HttpByBytes(string msgCenterKey, int act, byte[] sendDataBytes, Callback5_V_Http callback, object objEx_Debug, bool isForceSend, bool needWaitResult)     //full
    {
        if (CPrint.isPrint)
        {
            Debug.LogWarning(TAG + "SendMsg_HttpByBytes() msgCenterKey=" + msgCenterKey + ",act=" + CTools.IntTo0xStr(act));
        }

        if (!dic_MessageCenter.ContainsKey(msgCenterKey))
        {
            return -1;
        }

        // This is the same duplicate-act guard as in the object variant; only the payload type
        // passed to SendMsgNew differs.
        if (!isForceSend && dic_MessageCenter[msgCenterKey].dispatcher_SendMsg is HttpDispatcher)   //防止短时间重复发送
        {
            HttpDispatcher httpDispatcher = (HttpDispatcher)dic_MessageCenter[msgCenterKey].dispatcher_SendMsg;
            if (httpDispatcher.IsHaveActSend(act))
            {
                return -1;
            }
        }

        MyTask myData = new MyTask();
        myData.act = act;
        myData.objEx_Debug = objEx_Debug;
        myData.callback5_V_Http = callback;
        myData.needWaitResult = needWaitResult;
        myData.isForceSend = isForceSend;
        int sendId = dic_MessageCenter[msgCenterKey].dispatcher_SendMsg.SendMsgNew(sendDataBytes, act, myData);

        return sendId;
    }

    /// <summary>
    /// Fixes isForceSend to false and needWaitResult to true.
    /// </summary>
    public static int SendMsg2_HttpByBytes(string msgCenterKey, int act, byte[] sendDataBytes, Callback5_V_Http callback, object objEx_Debug)   //测试用
    {
        int reslutSendId = SendMsg_HttpByBytes(msgCenterKey, act, sendDataBytes, callback, objEx_Debug, false, true);
        return reslutSendId;
    }

    /// <summary>
    /// Routes to the login HTTP center under the fixed Http_LB key.
    /// </summary>
    public static int SendMsg_HttpByBytes_LB(int act, byte[] sendDataBytes, Callback5_V_Http callback, object objEx_Debug, bool isForceSend, bool needWaitResult)
    {
        return SendMsg_HttpByBytes(netMsgCenterKey_Http_LB, act, sendDataBytes, callback, objEx_Debug, isForceSend, needWaitResult);
    }
    //==========字节流二进制包 发送

    /// <summary>
    /// http当前是否在等待返回消息
    /// </summary>
    /// <returns></returns>
    public static bool IsSending_Http(string msgCenterKey)
    {
        if (CPrint.isPrint)
        {
            Debug.LogWarning(TAG + "IsSending_Http() msgCenterKey=" + msgCenterKey);
        }

        if (!dic_MessageCenter.ContainsKey(msgCenterKey))
        {
            return false;
        }

        // This checks whether the dispatcher is sending at all, not whether one act is pending; a
        // center that is not HTTP always reports false.
        if (dic_MessageCenter[msgCenterKey].dispatcher_SendMsg is HttpDispatcher)   //防止短时间重复发送
        {
            HttpDispatcher httpDispatcher = (HttpDispatcher)dic_MessageCenter[msgCenterKey].dispatcher_SendMsg;
            if (httpDispatcher.IsSending())
            {
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// http当前是否在等待返回消息
    /// </summary>
    /// <returns></returns>
    public static bool IsSending_Http_LB()
    {
        return IsSending_Http(netMsgCenterKey_Http_LB);
    }

    public static int SendMsg_SocketByObj(string msgCenterKey, int act, object dataObj)
    {
        if (CPrint.isPrint)
        {
            Debug.LogWarning(TAG + "SendMsg_Socket() msgCenterKey=" + msgCenterKey + ",act=" + CTools.IntTo0xStr(act));
        }

        if (!dic_MessageCenter.ContainsKey(msgCenterKey))
        {
            return -1;
        }

        // Socket sends pass no MyTask, so they carry no callback and skip the duplicate-act guard
        // that HTTP sends use.
        int sendId = dic_MessageCenter[msgCenterKey].dispatcher_SendMsg.SendMsgNew(dataObj, act, null);

        return sendId;
    }

    public static int SendMsg_SocketByBytes(string msgCenterKey, int act, byte[] sendDataBytes)
    {
        // Unlike the object variant, this path writes no log before sending.
        if (!dic_MessageCenter.ContainsKey(msgCenterKey))
        {
            return -1;
        }

        int sendId = dic_MessageCenter[msgCenterKey].dispatcher_SendMsg.SendMsgNew(sendDataBytes, act, null);

        return sendId;
    }

    public static void SetSocketKeepAliveMsg(string msgCenterKey, int act, int time)
    {
        if (!dic_MessageCenter.ContainsKey(msgCenterKey))
        {
            // An unknown key is ignored without logging.
            return;
        }

        // The act and time are passed straight to the center; their units are not defined in this
        // method.
        dic_MessageCenter[msgCenterKey].SetKeepAliveMsg(act, time);
    }
}
