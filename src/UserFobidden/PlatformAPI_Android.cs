/*
 * Wraps calls from C# into Android Java code through Unity's AndroidJavaClass bridge, with one
 * static method per native call. Most methods open the class named by g_strPackageName and call a
 * static Java method; others first fetch an object through a static getInstance, or take the
 * current activity, and call an instance method on it. No state is kept between calls, and return
 * values come back as string, bool or int as Java supplies them. Several methods pass along a
 * GameObject name and a method name, the pair that Unity's UnitySendMessage addresses.
 */
using UnityEngine;

namespace UserFobidden
{
	public class PlatformAPI_Android
	{

		private const string TAG="PlatformAPI_Android ";
		/// <summary>
		/// Although it holds a Java class name, this field is public and mutable, and each method
		/// that reads it resolves the class again, so changing it redirects all of them at once.
		/// </summary>
		public static string g_strPackageName = "com.base.AndroidApi";

		public static string GetSelfPackageName()
		{
			// A new AndroidJavaClass is built on each call, and the Java string is returned
			// unchanged.
			AndroidJavaClass jc = new AndroidJavaClass(g_strPackageName);
			string strRet = jc.CallStatic<string>("GetSelfPackageName");
			return strRet;			
		}	

		public static string _GetIMSI()
		{
			AndroidJavaClass jc = new AndroidJavaClass(g_strPackageName);
			string strRet = jc.CallStatic<string>("GetIMSI");
			return strRet;			
		}
		
		public static bool _CanSendSMS()
		{
			AndroidJavaClass jc = new AndroidJavaClass(g_strPackageName);
			string strRet = jc.CallStatic<string>("CanSendSMS");
			// Java answers with a string, not a bool; only exactly "1" counts as true, so "0",
			// "true", an empty string or null all give false.
			if (strRet == "1")
				return true;
			return false;
		}
		
		public static bool _OpenSendSMSView(string szContent, string szTarget)
		{
			AndroidJavaClass jc = new AndroidJavaClass(g_strPackageName);
			// SendSMS is fired without a result, so the true below only means the call was made,
			// not that a message was sent.
			jc.CallStatic("SendSMS",szContent, szTarget);
			return true;
		}
		
		public static void _OpenWebView(string strURL, string strTitleName, string strNeedLandscape)
		{
			Debug.Log(TAG+"OpenWebView: " + strURL);
			AndroidJavaClass jc = new AndroidJavaClass(g_strPackageName);
			// The landscape flag is passed as a string, so its accepted values are whatever the
			// Java side parses.
			jc.CallStatic("OpenWebView",strURL,strTitleName,strNeedLandscape);
		}
		
		public static void _OpenBrowser(string szUrl)
		{
			AndroidJavaClass jc = new AndroidJavaClass(g_strPackageName);
			jc.CallStatic("OpenBrowser",szUrl);
		}
		

		//检测Sd卡是否存在
		public static bool _IsSDCardExist()
		{
			AndroidJavaClass jc = new AndroidJavaClass(g_strPackageName);
			// Unlike _CanSendSMS, this Java method returns a real boolean.
			return jc.CallStatic<bool>("IsSDCardExist");
		}

		public static string _GetSDCardRootPath()
		{
			AndroidJavaClass jc = new AndroidJavaClass(g_strPackageName);
			// Calls the Java method GetSDResPath, so the returned path is whatever that method
			// reports.
			return jc.CallStatic<string>("GetSDResPath");
		}

		public static string _GetMacAddress()
		{
			// This class is reached through a static getInstance call that returns an object, and
			// getMac is then called on that instance rather than statically.
			AndroidJavaClass jc = new AndroidJavaClass("com.jalbero.PhoneUtil");
			AndroidJavaObject jo = jc.CallStatic<AndroidJavaObject> ("getInstance");
			var strMac = jo.Call<string> ("getMac");
			return strMac;
		}

		public static void _HideKeyboard()
		{
		}
		
		public static string _GetOsVersion()
		{
			AndroidJavaClass jc = new AndroidJavaClass(g_strPackageName);
			return jc.CallStatic<string>("GetOsVersion");
		}

		public static string _GetOsTypeName()
		{
			AndroidJavaClass jc = new AndroidJavaClass(g_strPackageName);
			// The value comes from the Java method GetDeviceUserName.
			return jc.CallStatic<string>("GetDeviceUserName");
		}

		/// <summary>
		/// 获取服务商名称. 
		/// </summary>
		/// <returns>The net work operator.</returns>
		public static string GetNetWorkOperator()
		{
			AndroidJavaClass jc = new AndroidJavaClass(g_strPackageName);
			return jc.CallStatic<string>("GetNetWorkOperator");
		}
		/// <summary>
		/// 获取网络状态
		/// </summary>
		/// <returns>The network status.</returns>
		public static string GetNetStatusName()
		{
			AndroidJavaClass jc = new AndroidJavaClass(g_strPackageName);
			return jc.CallStatic<string>("GetNetStatusName");
		}

		public static string _GetPhoneNum()
		{
			AndroidJavaClass jc = new AndroidJavaClass(g_strPackageName);
			return jc.CallStatic<string>("GetPhoneNum");
		}
		
		public static string _GetCmdline()
		{
			AndroidJavaClass jc = new AndroidJavaClass(g_strPackageName);
			// Reads the Java GetCmdLine result; the Win32 counterpart GetCmdline returns an empty
			// string instead.
			return jc.CallStatic<string>("GetCmdLine");
		}

		public static bool _CopyModelToSdcard(string assetPath,string sdPath)
		{
			AndroidJavaClass jc = new AndroidJavaClass(g_strPackageName);
			// The copy result is the boolean returned by Java, passed straight back.
			return jc.CallStatic<bool>("CopyModelToSdcard", assetPath, sdPath);
		}

		public static void _UpdateApkByUrl(string strPath)
		{
			AndroidJavaClass jc = new AndroidJavaClass(g_strPackageName);
			jc.CallStatic("UpdateApkByUrl", strPath);
		}
		
		public static void  _SetCallBack(string strGO, string strFunc)
		{
			AndroidJavaClass jc = new AndroidJavaClass(g_strPackageName);
			// Registers a GameObject name and a method name with Java, the same pair shape that
			// SdkHelper.Awake passes to PlatformAPI.SetCallBack.
			jc.CallStatic("SetCallBack", strGO, strFunc);
		}
		/// <summary>
		/// Starts the vibrator.
		/// </summary>
		/// <param name="vibTimeLen">Vib time length.</param>
		public static void _StartVibrator(int vibTimeLen)
		{
			AndroidJavaClass jc = new AndroidJavaClass(g_strPackageName);
			// The duration is passed unchanged as an int; its unit is set by the Java
			// StartVibrator method.
			jc.CallStatic("StartVibrator", vibTimeLen);
		}
		
		/// <summary>
		/// Gets the self app version.
		/// </summary>
		/// <returns>The self app version.</returns>
		public static string _GetSelfAppVersion()
		{
			AndroidJavaClass jc = new AndroidJavaClass(g_strPackageName);
			return jc.CallStatic<string>("GetSelfVersion");
		}
		/// <summary>
		/// 获取版本号
		/// </summary>
		/// <returns>The version code.</returns>
		public static int getVersionCode()
		{
			AndroidJavaClass jc = new AndroidJavaClass(g_strPackageName);
			// Returns the int from Java getVerCode, which is separate from the string returned by
			// _GetSelfAppVersion.
			return jc.CallStatic<int>("getVerCode");
		}
		/// <summary>
		/// Installs the first activity of the app.
		/// </summary>
		/// <param name="strPath">String path.</param>
		public static void _InstallApp(string strPath)
		{
			AndroidJavaClass jc = new AndroidJavaClass(g_strPackageName);
			jc.CallStatic("InstallApp", strPath);
		}

		//游戏androld调用的方法直接所在类使用原始包名
		public static void TakePhoto(string act,string path, string gameObjectName, string method,string picName,int picWidth,int picHeight)
		{
			// Uses a separate Java class with its own getInstance; the seven arguments, including
			// gameObjectName and method, must match the Java takePhoto parameters in this order.
			AndroidJavaClass jc = new AndroidJavaClass("com.jalbero.TakePhoto");
			AndroidJavaObject jo = jc.CallStatic<AndroidJavaObject> ("getInstance");
			jo.Call ("takePhoto",act, path, gameObjectName, method, picName, picWidth, picHeight);
		}

		public static string getPhoneInfo()
		{
			AndroidJavaClass jc = new AndroidJavaClass("com.jalbero.PhoneUtil");
			AndroidJavaObject jo = jc.CallStatic<AndroidJavaObject> ("getInstance");
			var str = jo.Call<string> ("getUserOtherInfo");
			return str;
		}

		public static void patchApk(string newApkPath, string patchPath, string gameObjectName, string method){
			AndroidJavaClass jc = new AndroidJavaClass("com.jalbero.PhoneUtil");
			AndroidJavaObject jo = jc.CallStatic<AndroidJavaObject> ("getInstance");
			// Same call as SdkHelper.patchApk, with identical arguments in the same order.
			jo.Call ("patchApk", newApkPath, patchPath, gameObjectName, method);
		}

        public static void openNet(string gameObjectName, string method)
        {
            AndroidJavaClass jc = new AndroidJavaClass("com.jalbero.PhoneUtil");
            AndroidJavaObject jo = jc.CallStatic<AndroidJavaObject>("getInstance");
            jo.Call("openNet", gameObjectName, method);
        }
        public static void callPhone(string phoneNumber)
        {
            AndroidJavaClass jc = new AndroidJavaClass("com.jalbero.PhoneUtil");
            AndroidJavaObject jo = jc.CallStatic<AndroidJavaObject>("getInstance");
            jo.Call("CallPhone", phoneNumber);
        }

		public static void startNotifyService(string configStr)
		{
			// Server-driven and local notifications live in two different Java classes, though
			// both are started through a method named startService.
			AndroidJavaClass jc = new AndroidJavaClass("com.notifyFromServer.NotifyMgr");
			AndroidJavaObject jo = jc.CallStatic<AndroidJavaObject> ("getInstance");
			jo.Call ("startService", configStr);
		}

        public static void startNotifyService_Local(string configStr, bool notifyWithNet, bool isNotify_GameRunning, long timeOffset, string titleNotify)
        {
            AndroidJavaClass jc = new AndroidJavaClass("com.notifyLocal.NotifyMgr");
            AndroidJavaObject jo = jc.CallStatic<AndroidJavaObject>("getInstance");
            // timeOffset is a C# long so that it maps to a Java long; all five arguments must
            // match the Java startService parameters in order and type.
            jo.Call("startService", configStr, notifyWithNet, isNotify_GameRunning, timeOffset, titleNotify);
        }

		/// <summary>
		/// 获得拉起大厅携带的参数 
		/// </summary>
		public static string getData_JalberoLobby(){
			// Unlike the other calls, this reads UnityPlayer's static currentActivity and calls
			// the named method on that activity object, so the method must exist on the game's
			// Android activity class.
			AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer"); 
			AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity"); 
			var id = jo.Call<string>("getData_JalberoLobby"); 
			return id;
		}

		/// <summary>
		/// 获取内存基础信息.
		/// </summary>
		public static int getFreeMemory(){
			AndroidJavaClass jc = new AndroidJavaClass("com.jalbero.PhoneUtil");
			AndroidJavaObject jo = jc.CallStatic<AndroidJavaObject> ("getInstance");
			// Free and total memory are returned as int exactly as Java reports them; the unit is
			// fixed on the Java side.
			int free = jo.Call<int>("getFreeMemory");
			return free;
		}

		public static int getTotalMemory(){
			AndroidJavaClass jc = new AndroidJavaClass("com.jalbero.PhoneUtil");
			AndroidJavaObject jo = jc.CallStatic<AndroidJavaObject> ("getInstance");
			int total = jo.Call<int>("getTotalMemory");
			return total;
		}

		public static string getLocalIP(){
			AndroidJavaClass jc = new AndroidJavaClass("com.jalbero.PhoneUtil");
			AndroidJavaObject jo = jc.CallStatic<AndroidJavaObject> ("getInstance");
			var ip = jo.Call<string>("getLocalHostIp");
			return ip;
		}

		public static void clearBackgroundProcess(){
			AndroidJavaClass jc = new AndroidJavaClass("com.jalbero.PhoneUtil");
			AndroidJavaObject jo = jc.CallStatic<AndroidJavaObject> ("getInstance");
			jo.Call("clearProcess");
		}

		/// <summary>
		/// 获取磁盘基础信息.
		/// </summary>
		public static int GetDiskFreespace(){
            //must be has permission "android.permission.WRITE_EXTERNAL_STORAGE" !!!!
			AndroidJavaClass jc = new AndroidJavaClass("com.seldavan.sdk.DiskUtils");				
			//根目录：false，数据目录：true
			return jc.CallStatic<int>("freeSpace", true);
		}

		public static void RegistNetWorkListener()
        {
			AndroidJavaClass jc = new AndroidJavaClass(g_strPackageName);
			jc.CallStatic("RegistNetWorkListener");
        }


        /// <summary>
        /// 网络相关.
        /// </summary>
        /// <param name="url">URL.</param>
        /// <param name="count">Count.</param>
        /// <param name="from">From.</param>
        public static void executeCommand_ping(string url, int count,string from){
			AndroidJavaClass jc = new AndroidJavaClass(g_strPackageName);
			// count is forwarded as an int, and from is passed through unchanged to Java.
			jc.CallStatic("executeCommand_ping", url, count,from);
		}
		public static void executeCommand(string[] commands, string from){
			AndroidJavaClass jc = new AndroidJavaClass(g_strPackageName);
			// The C# string array is passed to Java as a Java String array by the bridge.
			jc.CallStatic("executeCommand", commands, from);
		}
		public static void executeCommand_traceroute(string url)
		{
			AndroidJavaClass jc = new AndroidJavaClass(g_strPackageName);
			jc.CallStatic("executeCommand_traceroute", url);
		}
        public static void SetEnableInput(bool bEnableInput)
        {
            AndroidJavaClass jc = new AndroidJavaClass(g_strPackageName);
            jc.CallStatic("SetEnableInput", bEnableInput);
        }
        public static bool CheckDeviceHasNavigationBar()
        {
            AndroidJavaClass jc = new AndroidJavaClass(g_strPackageName);
            return jc.CallStatic<bool>("CheckDeviceHasNavigationBar");
        }
    }
}
