/*
 * Holds shared integer result codes and the string tags used to name messages passed into Unity,
 * as constants marked with the XLua attribute so Lua code can reach them.
 */
using UnityEngine;

[XLua.LuaCallCSharp(XLua.GenFlag.No)]
public class Constant {

    /// <summary>
    /// Results are plain ints, where 0 means success and 1 means failure; no other result code is
    /// defined here.
    /// </summary>
    public const int type_Result_Succ = 0;           //逻辑执行成功
    public const int type_Result_Fail = 1;           //逻辑执行失败

    //已知支持的Unity强制转换类型
    public const string UnityMessageType_CallPhone = "CallPhone";                               //打电话                                                                  
    /// <summary>
    /// Each tag is matched by its exact string, so a rename here must also change whichever side
    /// sends that tag.
    /// </summary>
    public const string UnityMessageType_OpenNetSet = "OpenNetSet";                             //打开网络设置                                                                 
    public const string UnityMessageType_webparam = "webparam";                                 //web广告
    public const string UnityMessageType_webclose = "webclose";                                 //关闭广告
    public const string UnityMessageType_onDestroy = "onDestroy";                               //系统回调，程序退出
    public const string UnityMessageType_onPause = "onPause";                                   //系统回调，程序暂停
    public const string UnityMessageType_onResume = "onResume";                                 //系统回调，程序恢复

    /// <summary>
    /// These four carry device measurements or command output rather than app lifecycle events.
    /// </summary>
    public const string UnityMessageType_netWorkRssi = "netWorkRssi";                           //网络设备信号强度
    public const string UnityMessageType_CommandResult = "CommandResult";                       //ping命令返回结果
    public const string UnityMessageType_IosSet = "IosSet";                                     //ios的管理权限转移
    public const string UnityMessageType_CommandTracerouteResult = "CommandTracerouteResult";   //traceroute命令返回结果

    public const string UnityMessageType_ResumeMusic = "ResumeMusic";                         //恢复播放音乐 
}
