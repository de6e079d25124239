/*
 * Routes calls between C# and Lua. CCallLua logs the call and forwards only the OpenCloseNetWaitUI
 * call type to callback2_O, doing nothing while no callback is assigned. LuaCallC only logs and
 * returns null.
 */
using UnityEngine;
using XLua;
using UnityEngine.SceneManagement;

[LuaCallCSharp(GenFlag.No)]
public class Call_CLua
{
    private const string TAG = "Call_CLua ";

    public static string CallType_OpenCloseNetWaitUI = "OpenCloseNetWaitUI";

    /// <summary>
    /// Until this is assigned, CCallLua only logs; both methods return null in every case.
    /// </summary>
    public static Callback4_O callback2_O = null;

    /// <summary>
    /// C#调用Lua的函数
    /// </summary>
    /// <param name="callType"></param>
    /// <param name="objEx"></param>
    /// <returns></returns>
    public static object CCallLua(string callType, object objEx, string error, int msgType)
    {
        if (CPrint.isPrint)
        {
            if (error == null)
                Debug.LogWarning("Call_CLua c#调用lua callType=" + callType + ",objEx=" + objEx + ", msgType" + msgType);
            else
                Debug.LogWarning("Call_CLua c#调用lua callType=" + callType + ",objEx=" + objEx + ",error=" + error + ", msgType" + msgType);
        }

        if (null == callback2_O)
            return null;

        // Other call types are logged but not forwarded.
        if (callType == CallType_OpenCloseNetWaitUI)
            callback2_O(callType, objEx, error, msgType);
        return null;
    }

    /// <summary>
    /// Lua调用C#的函数
    /// </summary>
    /// <param name="callType"></param>
    /// <param name="objEx"></param>
    /// <returns></returns>
    public static object LuaCallC(string callType, object objEx)
    {
        if (CPrint.isPrint)
            Debug.LogWarning("Call_CLua lua调用c# callType=" + callType + ",objEx=" + objEx);

        return null;
    }
}
