/*
 * Routes messages to listeners registered under a message-center key. One registry holds network
 * listeners taking an int type and bytes; the other holds internal listeners taking a string type
 * and object content. A broadcast calls the key's listeners in the order they were added and stops
 * at the first one that returns true; unknown keys are ignored. MessageCenter feeds both
 * registries from its dispatcher each frame, and listeners register and remove themselves through
 * the Add and Remove methods.
 */
using System.Collections.Generic;
using UnityEngine;
using XLua;
/// <summary>
/// 记得 _OnNetMsg_Socket 方法  要在监听类的基类加
/// </summary>
[LuaCallCSharp]
public class MessageBroadcast  {
    /// <summary>
    /// 消息中心Key
    /// </summary>
    private static Dictionary<string, List<Callback2_B_Socket>> listenerList_Socket = new Dictionary<string, List<Callback2_B_Socket>>();

    /// <summary>
    /// 消息中心Key ，消息类型，如果 onUpdate_Inside return true表示消息被处理 不再传递； return false  表示消息继续传递
    /// </summary>
    private static Dictionary<string, List<Callback2_B_Inside>> listenerList_InsideMsg = new Dictionary<string, List<Callback2_B_Inside>>();
    private const string TAG = "MessageBroadcast ";
    /// <summary>
    /// When no listener returns true, every listener for the key is called once and the message is
    /// then dropped; nothing is queued for keys that have no listeners yet.
    /// </summary>
    public static void BroadcastMsg_Socket(string msgCenterKey, int msgType, byte[] dataBytes)
    {
        if (listenerList_Socket == null || !listenerList_Socket.ContainsKey(msgCenterKey))
        {
            return ;
        }

        List<Callback2_B_Socket> msgListener_Arr = listenerList_Socket[msgCenterKey];
        if (msgListener_Arr == null)
        {
            return ;
        }

        // A copy is walked, so a listener that adds or removes listeners while handling the
        // message changes neither who gets this message nor its order.
        msgListener_Arr = new List<Callback2_B_Socket>(msgListener_Arr);
        for (int i = 0; i < msgListener_Arr.Count; i++)
        {
           
            if (msgListener_Arr[i](msgType, dataBytes))
            {
                return;
            }
                
        }
        return ;

    }

    /// <summary>
    /// 增加网络的监听
    /// </summary>
    /// <param name="msgCenterKey"></param>
    /// <param name="listener"></param>
    public static void AddListener_Socket(string msgCenterKey, Callback2_B_Socket listener)
    {
        if(listener == null)
        {
            UnityEngine.Debug.LogError("加入key=" + msgCenterKey + "的TCP网络接收监听对象==null");
            return;
        }
        UnityEngine.Debug.Log("加入key="+ msgCenterKey + "的TCP网络接收监听对象=" + listener);
        // A listener already in the list is not added twice, so adding the same delegate again
        // keeps its first position and it still gets each message once.
        if (listenerList_Socket.ContainsKey(msgCenterKey))
        {
            if (!listenerList_Socket[msgCenterKey].Contains(listener))
            {
                listenerList_Socket[msgCenterKey].Add(listener);
            }              
        }
        else
        {
            List<Callback2_B_Socket> arry = new List<Callback2_B_Socket>();
            arry.Add(listener);

            listenerList_Socket.Add(msgCenterKey, arry);
        }
        
    }

    /// <summary>
    /// 关闭网络的监听
    /// </summary>
    /// <param name="msgCenterKey"></param>
    /// <param name="listener"></param>
    public static void RemoveListener_Socket(string msgCenterKey, Callback2_B_Socket listener)
    {

        // Removing an unknown key or a listener not in the list does nothing; a key's list stays
        // in the dictionary even after it becomes empty.
        if (listenerList_Socket == null){
            return;
        }

        if (!listenerList_Socket.ContainsKey(msgCenterKey))
        {
            return ;
        }

        if (listenerList_Socket[msgCenterKey].Contains(listener))
        {
            listenerList_Socket[msgCenterKey].Remove(listener);
        }

        return ;
    }

    /// <summary>
    /// Drops the listeners of every key at once, including those of other message centers.
    /// </summary>
    public static void RemoveAllListener_Socket()
    {
        if(listenerList_Socket != null)
        {
            listenerList_Socket.Clear();
        }
    }
    






    /// <summary>
    /// 内部消息广播   MsgType --》 MsgContent 
    /// </summary>
    /// <param name="msgCenterKey"></param>
    /// <param name="msgType"></param>
    /// <param name="msgContent"></param>
    public static void BroadcastMsg_Inside(string msgCenterKey, string msgType, object msgContent)
    {
        if (listenerList_InsideMsg == null || !listenerList_InsideMsg.ContainsKey(msgCenterKey))
        {
            return;
        }

        List<Callback2_B_Inside> msgListener_Arr = listenerList_InsideMsg[msgCenterKey];
        if (msgListener_Arr == null)
        {
            return;
        }

        // Walks a copy for the same reason as the socket broadcast, so listeners may add or remove
        // themselves while handling a message.
        msgListener_Arr = new List<Callback2_B_Inside>(msgListener_Arr);
        for (int i = 0; i < msgListener_Arr.Count; i++)
        {
           
            // Returning true consumes the message, so listeners added later for the same key do
            // not see it.
            if (msgListener_Arr[i](msgType, msgContent))
            {
                return;
            }
                
        }
        return;
    }

    /// <summary>
    /// 增加内部消息监听
    /// </summary>
    /// <param name="msgCenterKey"></param>
    /// <param name="listener"></param>
    public static void AddListener_InsideMsg(string msgCenterKey , Callback2_B_Inside listener)
    {
        // Duplicate listeners are ignored, as for sockets.
        if (listenerList_InsideMsg.ContainsKey(msgCenterKey))
        {
            if (!listenerList_InsideMsg[msgCenterKey].Contains(listener))
            {
                listenerList_InsideMsg[msgCenterKey].Add(listener);
            }              
        }
        else
        {
            List<Callback2_B_Inside> arry = new List<Callback2_B_Inside>();
            arry.Add(listener);

            listenerList_InsideMsg.Add(msgCenterKey, arry);
        }

        
    }

    /// <summary>
    /// 内部消息关闭监听
    /// </summary>
    /// <param name="msgCenterKey"></param>
    /// <param name="listener"></param>
    public static void RemoveListener_InsideMsg(string msgCenterKey , Callback2_B_Inside listener)
    {

        if (listenerList_InsideMsg == null){
            return;
        }

        if (!listenerList_InsideMsg.ContainsKey(msgCenterKey))
        {
            return ;
        }

        if (listenerList_InsideMsg[msgCenterKey].Contains(listener))
        {
            listenerList_InsideMsg[msgCenterKey].Remove(listener);
        }

        return ;
    }

    /// <summary>
    /// Clears the internal registry for every key; the socket registry is left as it is.
    /// </summary>
    public static void RemoveAllListener_InsideMsg()
    {
        if(listenerList_InsideMsg != null)
        {
            listenerList_InsideMsg.Clear();
        }

    }

}
