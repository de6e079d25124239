/*
 * Gives game logic and Lua a single persistent MonoBehaviour that forwards calls to Android Java
 * classes and receives their replies. GetInstance lazily creates a GameObject kept across scene
 * loads. Awake stores the instance, registers the object's name and CallBack_Sdk as the native
 * callback target, and loads the Lua script for the first instance. Reply strings arrive on
 * CallBack_Sdk, are written to a log file, and non-empty ones go to OnGameShareHandler. The static
 * wrappers build a new AndroidJavaClass on each call.
 */
using UnityEngine;

/// <summary>
/// 封装SdkHelper给游戏逻辑提供接口
/// </summary>
[XLua.LuaCallCSharp(XLua.GenFlag.No)]
public class SdkHelper : LuaBehaviour
{
    //游戏类名
    public static string className_AndroidJavaClass = "com.base.SdkLogic";
    /// <summary>
    /// Used by WxShareImg only when isSystem is true.
    /// </summary>
    public static string className_AndroidSystemShareJavaClass = "com.base.AndroidShare";

    private const string TAG = "SdkHelper ";
    /// <summary>
    /// Set both by GetInstance and by Awake, so the SdkHelper that most recently ran Awake becomes
    /// the instance.
    /// </summary>
    public static SdkHelper self;

    private static GameObject go_SdkHelper = null;
    public static SdkHelper GetInstance()
    {
        if (null == self)
        {
            GameObject go = new GameObject("GO_SdkHelper");
            // Awake runs inside AddComponent, so self is already this component when the
            // assignment here repeats it.
            self = go.AddComponent<SdkHelper>();
            go_SdkHelper = go;
            // Keeps the helper alive across scene loads, so the registered callback target keeps
            // existing.
            GameObject.DontDestroyOnLoad(go_SdkHelper);
        }
        return self;
    }

    void Awake()
    {
        self = this;
        Debug.LogWarning("SdkHelper Awake()");
        // Registers this GameObject's name and the method name CallBack_Sdk as the native callback
        // target; renaming either one breaks the match with the method below.
        PlatformAPI.SetCallBack(name, "CallBack_Sdk");
        // go_SdkHelper is only set by GetInstance after AddComponent returns, so the first instance
        // loads the Lua script.
        if (null == go_SdkHelper)
        {
            //加载Lua
            DoFile("LuaBase/ChannelBase/LSdkHelper");
        }
    }

    /// <summary>
    /// Android插件向Unity回调函数，命名是约定好的，可在java层更改
    /// 微信支付成功:{"payRet":000}
    /// 微信分享成功:{"shareRet":000}
    /// 微信登录失败:{"errCode":-4}
    /// </summary>
    /// <param name="callInfoStr"></param>
    public void CallBack_Sdk(string callInfoStr)
    {
		string curMsg = "SdkHelper CallBack_Sdk() SDK回调,callInfoStr=" + callInfoStr;
		// Logging happens before the empty check, so empty or null callbacks are still written to
		// the log.
		CTools.writeLog(CGameSet.resFullPath,GameLog.GetLogFileName("SdkCallBack_"), curMsg, false);
        if (string.IsNullOrEmpty(callInfoStr))
        {
            return;
        }
        // OnGameShareHandler receives every non-empty callback string, whatever kind of result it
        // carries.
        OnGameShareHandler(callInfoStr);
    }

    /// <summary>
    /// 微信登录
    /// </summary>
    public static void wxSdkLogin()
    {
        // Fires the static Java method without waiting for a result; the outcome arrives later as
        // a string on CallBack_Sdk.
        AndroidJavaClass jc = new AndroidJavaClass(className_AndroidJavaClass);
        jc.CallStatic("wxSdkLogin");
    }

    /// <summary>
    /// 微信支付
    /// </summary>
    /// <param name="orderInfo">订单信息，都化到客户端组装</param>
    public static void wxSdkPay(string orderInfo)
    {
        AndroidJavaClass jc = new AndroidJavaClass(className_AndroidJavaClass);
        jc.CallStatic("wxSdkPay", orderInfo);
    }

    /// <summary>
    /// 支付宝支付
    /// 调用支付宝结果同步返回，但没有真正的支付成功，需要与微信和服务器通知一样，设置密钥来向Server服务器验证
    /// </summary>
    /// <param name="orderInfo">订单信息，都化到客户端组装</param>
    public static void alipayV2(string orderInfo)
    {
        AndroidJavaClass jc = new AndroidJavaClass(className_AndroidJavaClass);
        jc.CallStatic("alipayV2", orderInfo);
    }

	public static void patchApk(string newApkPath, string patchPath, string gameObjectName, string method){
		AndroidJavaClass jc = new AndroidJavaClass("com.jalbero.PhoneUtil");
		// Gets the Java singleton, then passes gameObjectName and method after the two paths, in
		// the order the Java patchApk expects.
		AndroidJavaObject jo = jc.CallStatic<AndroidJavaObject> ("getInstance");
		jo.Call ("patchApk", newApkPath, patchPath, gameObjectName, method);
	}

	/// <summary>
	/// 获取apk的包路径
	/// </summary>
	public static string GetApkPackagePath()
	{
		AndroidJavaClass jc = new AndroidJavaClass("com.jalbero.PhoneUtil");
		AndroidJavaObject jo = jc.CallStatic<AndroidJavaObject> ("getInstance");
		return jo.Call<string> ("GetApkPackagePath");
	}
	/// <summary>
	/// 是否安装某包
	/// </summary>
	public static bool CheckPackageInstalled(string packageName)
	{
		AndroidJavaClass jc = new AndroidJavaClass("com.jalbero.PhoneUtil");
		AndroidJavaObject jo = jc.CallStatic<AndroidJavaObject> ("getInstance");
		return jo.Call<bool> ("CheckPackageInstalled",packageName);
	}

    /// <summary>
    /// 分享图片到微信
    /// </summary>
    /// <param name="imgData">图片byte数组</param>
    /// <param name="shareType">分享类型：0微信好友，1朋友圈，2微博</param>
    public static bool WxShareImg(byte[] imgData, int shareType, int w, int h, bool isSystem = false)
    {
        if (isSystem)
        {
            AndroidJavaClass jc = new AndroidJavaClass(className_AndroidSystemShareJavaClass);
            // The system share path passes only the image bytes and share type; w and h are sent
            // only to the other class.
            jc.CallStatic("wxShareImg", imgData, shareType);
        }
        else
        {
            AndroidJavaClass jc = new AndroidJavaClass(className_AndroidJavaClass);
            jc.CallStatic("wxShareImg", imgData, shareType, w, h);
        }
        // Returns true as soon as a call has been made, without any result from Java.
        return true;
    }

    //分享文字
    public static void WxShareFont(int shareType, string content)
    {
    }

    //分享网页类型
    public static void WxSharePage(int shareType, string title, string description, string url)
    {
    }

    /// <summary>
    /// 上报游戏统计到服务器.
    /// </summary>
    /// <param name="channel"></param>
    public static void InitLog(string channel)
    {
        AndroidJavaClass jc = new AndroidJavaClass(className_AndroidJavaClass);
        jc.CallStatic("InitLog", channel);
    }

    /// <summary>
    /// 上报游戏统计到服务器.
    /// </summary>
    /// <param name="conversionType"></param>
    public static void LogEvent(string conversionType)
    {
        AndroidJavaClass jc = new AndroidJavaClass(className_AndroidJavaClass);
        jc.CallStatic("LogEvent", conversionType);
    }
}
