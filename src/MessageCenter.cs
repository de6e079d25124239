/*
 * Owns one network dispatcher per message-center key and turns its output into calls on the Unity
 * main thread. CreateCenter makes or reuses a persistent GameObject for the key, builds a socket
 * or HTTP dispatcher from the DispatcherInitInfo, and registers the component with
 * MessageCenterManager. Each Update drains the dispatcher's message, HTTP result and connection
 * status queues into MessageBroadcast and the HTTP callbacks, then sends a heartbeat when one is
 * set. SetKeepAliveMsg turns the heartbeat on, and destroying the object closes a connected
 * dispatcher.
 */
using System;
using UnityEngine;
using PokerCommon.Net.Interface;
using PokerCommon.Net.HttpImpl;
using PokerCommon.Net;
using Message;

public class MessageCenter : MonoBehaviour
{
    public string key;
    private const string TAG = "MessageCenter ";
    private DispatcherInitInfo dispatcherInfo;
    public IDispatcher dispatcher_SendMsg;
    
    /// <summary>
    /// Time of the last heartbeat in whole seconds; because it starts at 0, the first heartbeat
    /// goes out on the first frame the connection is up.
    /// </summary>
    private long m_lastKeepTime = 0;

    /// <summary>
    /// 间隔  保持连接发包  秒 为单位
    /// </summary>
    private int time_SendKeepAlive = 5;
    /// <summary>
    /// 心跳包消息类型
    /// </summary>
    private int keepAliveMsgType = -1;

    public static void CreateCenter(DispatcherInitInfo dispatcherInfo)
    {
        MessageCenter msgCenter = null;
        // Reusing a key closes the existing dispatcher and builds a new one on the same object.
        if (MessageCenterManager.GetMessageCenter(dispatcherInfo.msgCenterKey) == false )
        {
            string goName = "GO_MsgCenter_" + dispatcherInfo.msgCenterKey;

            
            GameObject goTemp = new GameObject(goName);

            // Kept across scene loads, so the connection outlives the scene that created it.
            GameObject.DontDestroyOnLoad(goTemp);

            msgCenter = goTemp.AddComponent<MessageCenter>();
            msgCenter.key = dispatcherInfo.msgCenterKey;
        }
        else
        {
            msgCenter = MessageCenterManager.GetMessageCenter(dispatcherInfo.msgCenterKey);
            // The old dispatcher is closed before the new one is built; for HTTP, the
            // HttpDispatcher component already on the object is reused and initialised again.
            msgCenter.dispatcher_SendMsg.Close();
            msgCenter.dispatcher_SendMsg = null;
        }
        msgCenter.dispatcherInfo = dispatcherInfo;
        
        switch (dispatcherInfo.m_type)
        {
            case DispatcherInitInfo.DispathcerType.SOCKET:
                
                msgCenter.dispatcher_SendMsg = new SocketDispatcher(dispatcherInfo.msgCenterKey , dispatcherInfo.m_aesDec,dispatcherInfo.m_dataBale,dispatcherInfo.m_logicDataBale);
                // Proxy and intranet settings are set before Connect is called; the intranet port
                // is narrowed from uint to int.
                msgCenter.dispatcher_SendMsg.SetProxyServerInfo(dispatcherInfo.ipArr_Proxp, dispatcherInfo.portArr_Proxy, dispatcherInfo.m_strIntranetIp, (int)dispatcherInfo.m_iIntranetPort);
                msgCenter.dispatcher_SendMsg.Connect(dispatcherInfo.m_strIp, dispatcherInfo.m_iPort);
                

                break;
            
            case DispatcherInitInfo.DispathcerType.HTTP:
                
                HttpDispatcher tmpHttp = msgCenter.gameObject.GetComponent<HttpDispatcher>();
                if(tmpHttp == null)
                {
                    tmpHttp = msgCenter.gameObject.AddComponent<HttpDispatcher>();
                }

                tmpHttp.Init(dispatcherInfo.msgCenterKey, dispatcherInfo.m_aesDec, dispatcherInfo.m_httpDataPack, dispatcherInfo.m_logicDataBale);
                msgCenter.dispatcher_SendMsg = tmpHttp;
                msgCenter.dispatcher_SendMsg.Connect(dispatcherInfo.m_strURL, dispatcherInfo.m_strBakURL);
                break;
            
        }
        // Runs on both the new and the reuse path, after the dispatcher is set.
        MessageCenterManager.AddMessageCenter(msgCenter.key, msgCenter);
    }

    public DispatcherInitInfo GetDispatcherInfo()
    {
        return this.dispatcherInfo;
    }
    
    void Update()
    {

        this.UpdateFiftyMS();
    }

    private void RefreshNetMsg()
    {
        

        // First queue: decoded socket packets, each broadcast by type to this key's socket
        // listeners until GetMsg returns null.
        while (true)
        {
            Decompression msgTask = this.dispatcher_SendMsg.GetMsg();
            if (msgTask == null)
            {
                break;
            }

            MessageBroadcast.BroadcastMsg_Socket(this.key, msgTask.iMsgType, msgTask.pMsg);


        }


        while (true)
        {
            MyTask resultObj = this.dispatcher_SendMsg.GetMsg_New();

            if (resultObj == null)
            {
                break;
            }

            // A result without a callback ends this pass over HTTP results for the frame.
            if (resultObj.callback5_V_Http == null)
            {
                break;
            }

            if (MessageCenterManager.callback_result_LB != null)
            {
                
                // When a registered filter returns true, it takes the result and the result's own
                // callback is skipped.
                if (MessageCenterManager.callback_result_LB(resultObj) == true)
                {
                    Debug.LogError("MessageCenter  卡账号 resultObj.act:" + resultObj.act);
                    continue;
                }

            }
            resultObj.callback5_V_Http(resultObj.act, resultObj.result, resultObj.dataStr, resultObj.dataBytes, resultObj.objEx_Debug);
            
        }

        while (true)
        {
            SocketStatusInfo statusInfo = this.dispatcher_SendMsg.GetSocketStatus();
            if (statusInfo == null)
            {
                break;
            }
            string msgType = statusInfo.m_strMsgType;
            object msgContent = statusInfo.m_content;
            // For these three status types the content is a SocketDetailInfo, which is turned into
            // a string before it reaches inside listeners; other types pass their content
            // unchanged.
            if (msgType == "socketLinkSuccess"
                || msgType == "socketNotLink"
                || msgType == "socketError")
            {
                SocketDetailInfo info = msgContent as SocketDetailInfo;
                msgContent = info.JointToStr();
            }

            MessageBroadcast.BroadcastMsg_Inside(this.key, msgType, msgContent);
        }
    }
    // 游戏更新， 【50毫秒处理逻辑】       UnityThread [ create network thread] ---》 network thread [parse pack ] ---》 UnityThread  [ process message ]
    private void UpdateFiftyMS()
    {
        RefreshNetMsg();

        if (keepAliveMsgType > 0)
        {
            
            // A tick is 100 nanoseconds, so dividing by 10,000,000 gives whole seconds. With the
            // default interval of 5, a heartbeat sent at second 100 is followed by the next at 105
            // or later.
            long curSeconds = DateTime.UtcNow.Ticks / 10000000;
                    
            if (this.dispatcher_SendMsg != null && this.dispatcher_SendMsg.IsConnect() && curSeconds - m_lastKeepTime >= time_SendKeepAlive)
            {
                DataOutputStream dataOS = new DataOutputStream();
                // The heartbeat body is built with writeString(string.Empty, 4) and sent with the
                // configured message type.
                dataOS.writeString(string.Empty, 4);
                dispatcher_SendMsg.SendMsgNew(dataOS.toByteArray(), keepAliveMsgType);

                m_lastKeepTime = curSeconds;
            }
        }
    }
    

    public void SetKeepAliveMsg(int msgType , int keepAliveTime)
    {
        this.keepAliveMsgType = msgType;
        // keepAliveTime is in seconds; 0 sends a heartbeat on every frame while connected.
        time_SendKeepAlive = keepAliveTime;
    }
    void OnDestroy()
    {
        //网络关闭网络
        if (this.dispatcher_SendMsg != null && this.dispatcher_SendMsg.IsConnect())
        {
            this.dispatcher_SendMsg.Close();
            this.dispatcher_SendMsg = null;
        }

    }

    public enum BaseErrorCode
    {
        //电量过低
        BATTERY_EXPIRED = 0x5D,
        //系统维护
        MAINTANCE = 0x5E,
        //版本过旧
        VERSION_OLD = 0x5F,
        //版本过期
        VERSION_EXPIRED = 0x60,
        //token过期
        TOKEN_EXPIRY = 0x61,
        COMMON_ERROR = 0x62,
        SYSTEM_ERROR = 0x63,
        // ios付款失败
        IosPay_Error = 0x64,
        WX_BanFun = 0x65
    }
}
