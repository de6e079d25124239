/*
 * Checks PlatformAPI, SdkHelper, GameLog's ping and UnityWindowMsg as Lua calls them.
 * AndroidJavaObject logs each Java call as a 'class.method(args)' string in Calls. It answers from
 * Answers, keyed by call path, with a fixed value or a function of the arguments. Each test notes
 * Calls.Count first and compares only the later calls. Statics the tests switch, such as
 * Application.platform, the screen size and PlatformAPI flags, are set back in finally blocks.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using PokerUtil;
using UnityEngine;
using Xunit;

// Platform and device calls as Lua makes them, against the device stand-in.
public class PlatformTests
{
	// What the device answers to getUserOtherInfo: manufacturer, model, SDK, ... by PlatformAPI.infoIndex_*.
	const string PhoneInfo = "[\"Maker\",\"Model-Z9\",\"9\",\"28\",\"1080*1920\",\"Op\",\"1\",\"WIFI\",\"imei\",\"mac\",\"100\",\"200\",\"4\",\"1.0\"]";

	/// <summary>
	/// xUnit builds a new instance per test, so every test starts from a reset host, a fresh Lua
	/// environment and the phone-info answer.
	/// </summary>
	public PlatformTests()
	{
		TestHost.Reset();
		API.CleanLuaEnv();
		AndroidJavaObject.Answers["com.jalbero.PhoneUtil.getInstance.getUserOtherInfo"] = PhoneInfo;
	}

	// Plays the native side's UnitySendMessage(gameObject, method, text).
	static void Native(string go, string method, string text)
	{
		// Every MonoBehaviour on the named object is searched, non-public methods included. Those
		// without the method are skipped by the ?. call, while a missing object makes
		// GameObject.Find return null and the loop throw.
		foreach (MonoBehaviour mb in GameObject.Find(go).GetComponents<MonoBehaviour>())
			mb.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(mb, new object[] { text });
	}

	/// <summary>
	/// GetSDResPath lookups are filtered out so the expected sequences list only feature calls; the
	/// snapshot is taken under the lock on Calls.
	/// </summary>
	static string[] CallsFrom(int start) { lock (AndroidJavaObject.Calls) return AndroidJavaObject.Calls.Skip(start).Where(c => !c.Contains("GetSDResPath")).ToArray(); }

	// SdkHelper loads its Lua, sends login, pay, share and patch to the device; native replies reach the Lua table.
	[Fact]
	public void SdkCallsReachDeviceAndRepliesReachLua()
	{
		string mod = TestHost.SdCard + "SDCardRes/LuaBase/ChannelBase/LSdkHelper";
		Directory.CreateDirectory(Path.GetDirectoryName(mod));
		File.WriteAllText(mod, "local M = {got = {}}\n" +
			"function M.OnGameShareHandler(self, s) M.got[#M.got + 1] = 'sdk ' .. s end\n" +
			"function M.OnPatchResult(self, s) M.got[#M.got + 1] = 'patch ' .. s end\nreturn M");
		string logDir = CGameSet.resFullPath;
		bool writeLog = CGameSet.isWriteGameLog;
		// Logging is switched on and redirected to the SD card, so the callback log read at the
		// end is written there.
		CGameSet.resFullPath = TestHost.SdCard + "SDCardRes";
		CGameSet.isWriteGameLog = true;
		try
		{
			int n = AndroidJavaObject.Calls.Count;
			TestHost.Lua("h = CS.SdkHelper.GetInstance() CS.SdkHelper.wxSdkLogin() CS.SdkHelper.wxSdkPay('order=7&fee=100') " +
				"CS.SdkHelper.alipayV2('ali-order') CS.SdkHelper.WxShareImg('\\137PNG', 1, 64, 32) CS.SdkHelper.WxShareImg('\\137PNG', 0, 64, 32, true) " +
				"CS.SdkHelper.patchApk('/sd/new.apk', '/sd/p.patch', 'GO_SdkHelper', 'OnPatchResult')");
			// GetInstance registers the callback object and method with AndroidApi before any SDK
			// call. Lua's decimal escape makes '\137PNG' four bytes, hence byte[4]. With the
			// trailing true, the share goes to AndroidShare with only the bytes and the scene.
			// PhoneUtil calls log the getInstance() lookup before the method itself.
			Assert.Equal(new[] { "com.base.AndroidApi.SetCallBack(GO_SdkHelper,CallBack_Sdk)", "com.base.SdkLogic.wxSdkLogin()",
				"com.base.SdkLogic.wxSdkPay(order=7&fee=100)", "com.base.SdkLogic.alipayV2(ali-order)", "com.base.SdkLogic.wxShareImg(byte[4],1,64,32)",
				"com.base.AndroidShare.wxShareImg(byte[4],0)", "com.jalbero.PhoneUtil.getInstance()",
				"com.jalbero.PhoneUtil.getInstance.patchApk(/sd/new.apk,/sd/p.patch,GO_SdkHelper,OnPatchResult)" }, CallsFrom(n));
			Native("GO_SdkHelper", "CallBack_Sdk", "{\"errCode\":-4}");
			// An empty reply reaches no Lua handler: got holds two entries afterwards, not three.
			Native("GO_SdkHelper", "CallBack_Sdk", "");
			Native("GO_SdkHelper", "OnPatchResult", "100");
			// Lua integers arrive as long, hence 2L; the chunk's this field points back to the
			// helper.
			Assert.Equal(new object[] { 2L, "sdk {\"errCode\":-4}", "patch 100", true }, TestHost.Lua("return #h:GetChunk().got, h:GetChunk().got[1], h:GetChunk().got[2], h:GetChunk().this == h"));
			Assert.Contains("{\"errCode\":-4}", File.ReadAllText(CGameSet.resFullPath + "/logs/" + GameLog.GetLogFileName("SdkCallBack_")));
		}
		finally
		{
			CGameSet.resFullPath = logDir;
			CGameSet.isWriteGameLog = writeLog;
		}
	}

	// Device facts computed from what the device answers.
	[Fact]
	public void DeviceInfoIsComputedFromDeviceAnswers()
	{
		AndroidJavaObject.Answers["com.base.AndroidApi.CanSendSMS"] = "1";
		// freeSpace answers from its first argument: true gives 512, the value GetDiskFreespace is
		// expected to return.
		AndroidJavaObject.Answers["com.seldavan.sdk.DiskUtils.freeSpace"] = (Func<object[], object>)(a => (bool)a[0] ? 512 : 1);
		// PhoneInfo holds 14 entries, indexes 0 to 13, so index 14 gives an empty string.
		// GetHashCode on an enum returns its underlying value: 4 for the Android platform id here,
		// 5 for the iPhone one below.
		Assert.Equal(new object[] { "Model-Z9", "1.0", "", true, 512L, 4L, "android" }, TestHost.Lua("local P = CS.PlatformAPI " +
			"return P.GetPhoneInfoByIndex(P.infoIndex_Model), P.GetPhoneInfoByIndex(P.infoIndex_Ver), P.GetPhoneInfoByIndex(14), P.CanSendSMS(), " +
			"P.GetDiskFreespace(), P.GetPlatformId():GetHashCode(), P.GetCheckVersionOsTypeName()"));
		// The Android answer now reads true, yet on the iPhone player CanSendSMS is expected to
		// return false.
		AndroidJavaObject.Answers["com.base.AndroidApi.CanSendSMS"] = "true";
		Application.platform = RuntimePlatform.IPhonePlayer;
		int w = Screen.width, h = Screen.height;
		// A 2048 by 1536 screen on the iPhone player is expected to report the iPad OS type name.
		Screen.width = 2048; Screen.height = 1536;
		SystemInfo.deviceModel = "iPhone6,2";
		try
		{
			Assert.Equal(new object[] { false, 5L, "iPad", "iPhone5S" }, TestHost.Lua("local P = CS.PlatformAPI return P.CanSendSMS(), P.GetPlatformId():GetHashCode(), P.GetCheckVersionOsTypeName(), P.GetPhoneName()"));
		}
		finally { Application.platform = RuntimePlatform.Android; Screen.width = w; Screen.height = h; SystemInfo.deviceModel = ""; }
	}

	// Phone features, notifications, APK update and install reach the device with the arguments the code builds.
	[Fact]
	public void PhoneFeatureCallsReachDevice()
	{
		int n = AndroidJavaObject.Calls.Count;
		// OpenWebView joins the title and its suffix into 'Ad#1' and sends true as 1. Singleton
		// classes log getInstance() before each method, and startService booleans appear as true
		// and false.
		Assert.Equal(true, TestHost.Lua("local P, A = CS.PlatformAPI, CS.UserFobidden.PlatformAPI_Android " +
			"P.OpenWebView('http://127.0.0.1/ad', 'Ad', true, '#1') P.OpenBrowser('http://127.0.0.1/') local sms = P.OpenSendSMSView('hi', '10086') " +
			"P.StartVibrator(300) P.HideKeyboard() A.TakePhoto('head', '/sd/pic', 'GO_SdkHelper', 'OnPhoto', 'me.jpg', 128, 96) A.callPhone('10086') " +
			"A.startNotifyService('cfg') A.startNotifyService_Local('cfg', true, false, 3600, 'Title') " +
			"P.UpdateApkByUrl('http://127.0.0.1/new.apk') P.InstallApp('/sd/new.apk') CS.HideSplash.Hide() P.RegistNetWorkListener() return sms")[0]);
		// Off Android, UpdateApkByUrl reaches no device: the expected list holds only the one
		// Android call.
		Application.platform = RuntimePlatform.WindowsPlayer;
		try { TestHost.Lua("CS.PlatformAPI.UpdateApkByUrl('http://127.0.0.1/new.apk')"); }
		finally { Application.platform = RuntimePlatform.Android; }
		Assert.Equal(new[] { "com.base.AndroidApi.OpenWebView(http://127.0.0.1/ad,Ad#1,1)", "com.base.AndroidApi.OpenBrowser(http://127.0.0.1/)",
			"com.base.AndroidApi.SendSMS(hi,10086)", "com.base.AndroidApi.StartVibrator(300)", "com.jalbero.TakePhoto.getInstance()",
			"com.jalbero.TakePhoto.getInstance.takePhoto(head,/sd/pic,GO_SdkHelper,OnPhoto,me.jpg,128,96)", "com.jalbero.PhoneUtil.getInstance()",
			"com.jalbero.PhoneUtil.getInstance.CallPhone(10086)", "com.notifyFromServer.NotifyMgr.getInstance()", "com.notifyFromServer.NotifyMgr.getInstance.startService(cfg)",
			"com.notifyLocal.NotifyMgr.getInstance()", "com.notifyLocal.NotifyMgr.getInstance.startService(cfg,true,false,3600,Title)",
			"com.base.AndroidApi.UpdateApkByUrl(http://127.0.0.1/new.apk)", "com.base.AndroidApi.InstallApp(/sd/new.apk)",
			"com.jalbero.UnitySplashSDK.getInstance()", "com.jalbero.UnitySplashSDK.getInstance.onHideSplash()", "com.base.AndroidApi.RegistNetWorkListener()" }, CallsFrom(n));
	}

	// The game ping is built for the device only for a plain host and when pinging is on; the device's answer is parsed into its 7 fields.
	[Fact]
	public void PingReachesDeviceAndItsAnswerIsParsed()
	{
		string[] cmd = null;
		AndroidJavaObject.Answers["com.base.AndroidApi.executeCommand"] = (Func<object[], object>)(a => cmd = (string[])a[0]);
		int n = AndroidJavaObject.Calls.Count;
		try
		{
			TestHost.Lua("local P = CS.PlatformAPI P.isOpenPing = false CS.GameLog.ExecuteGamePing('127.0.0.1:9000', 'GetGamePingTime') P.isOpenPing = true " +
				"CS.GameLog.ExecuteGamePing('a_b:9000', 'GetGamePingTime') P.executeCommand_ping('127.0.0.1', 3, 'Lobby') " +
				"P.deviceNamesStr_NoPing = 'Model-Z9,Model-A1' P.executeCommand_ping('127.0.0.1', 3, 'GetGamePingTime') P.deviceNamesStr_NoPing = nil " +
				"CS.GameLog.ExecuteGamePing('localhost:1|127.0.0.1:9000', 'GetGamePingTime')");
		}
		finally { PlatformAPI.isOpenPing = false; PlatformAPI.deviceNamesStr_NoPing = null; }
		Assert.Equal(new[] { "com.base.AndroidApi.executeCommand_ping(127.0.0.1,3,Lobby)", "com.base.AndroidApi.executeCommand(System.String[],GetGamePingTime)" },
			CallsFrom(n).Where(c => c.Contains("execute")));
		Assert.Equal(new[] { "ping -c 1 -w 1 127.0.0.1" }, cmd);
		// The reply is cut out between the successMsg marker and ';successMsgEnd'. The seven
		// fields hold the host twice, two counts from the statistics line, then the min, avg and
		// max times. Text without the marker gives nil.
		object[] r = TestHost.Lua("local P = CS.PlatformAPI return P.DoCommand_Ping('successMsg：PING 127.0.0.1 (127.0.0.1) 56(84) bytes of data.\\n" +
			"64 bytes from 127.0.0.1: icmp_seq=1 ttl=64 time=0.045 ms\\n\\n--- 127.0.0.1 ping statistics ---\\n1 packets transmitted, 1 received, 0% packet loss, time 0ms\\n" +
			"rtt min/avg/max/mdev = 0.045/0.050/0.061/0.000 ms;successMsgEnd'), P.DoCommand_Ping('ping: unknown host')");
		Assert.Equal(new[] { "127.0.0.1", "127.0.0.1", "1", "0", "0.045", "0.050", "0.061" }, r[0]);
		Assert.Null(r[1]);
	}

	// The borderless-window hook needs user32 (absent here): off the Windows player it does nothing; on it, it reaches user32.
	// Frame messages it swallows are handled without the OS; the others (a press on the border too) go to user32.
	[Fact]
	public void WindowHookIsGuardedAndRoutesMessages()
	{
		// Off the Windows player both calls return without loading user32.
		TestHost.Lua("CS.PokerUtil.UnityWindowMsg.HookWndProc(function(h, m, w, l) return 0 end) CS.PokerUtil.UnityWindowMsg.UnHookWndProc()");
		Application.platform = RuntimePlatform.WindowsPlayer;
		try { Assert.Contains("user32", Assert.ThrowsAny<Exception>(() => TestHost.Lua("CS.PokerUtil.UnityWindowMsg.HookWndProc(function(h, m, w, l) return 0 end)")).Message); }
		finally { Application.platform = RuntimePlatform.Android; }
		// wParam carries the hit-test code: the minimise button, or 10 for the left border as the
		// variable names it.
		IntPtr min = (IntPtr)UnityWindowMsg.HTMINBUTTON, leftBorder = (IntPtr)10;
		// Order matters. An up on the minimise button with no press before it is swallowed, and so
		// is a right-button down. A down on the minimise button is swallowed but remembered, so
		// the next up there reaches ReleaseCapture.
		Assert.Equal(IntPtr.Zero, UnityWindowMsg.WindowProc2(IntPtr.Zero, UnityWindowMsg.WM_NCLBUTTONUP, min, IntPtr.Zero));
		Assert.Equal(IntPtr.Zero, UnityWindowMsg.WindowProc2(IntPtr.Zero, UnityWindowMsg.WM_NCRBUTTONDOWN, IntPtr.Zero, IntPtr.Zero));
		Assert.Equal(IntPtr.Zero, UnityWindowMsg.WindowProc2(IntPtr.Zero, UnityWindowMsg.WM_NCLBUTTONDOWN, min, IntPtr.Zero));
		Assert.Contains("ReleaseCapture", Assert.Throws<DllNotFoundException>(() => UnityWindowMsg.WindowProc2(IntPtr.Zero, UnityWindowMsg.WM_NCLBUTTONUP, min, IntPtr.Zero)).StackTrace);
		// Messages outside the swallowed set, a left-border press included, go to CallWindowProc.
		Assert.Contains("CallWindowProc", Assert.Throws<DllNotFoundException>(() => UnityWindowMsg.WindowProc2(IntPtr.Zero, UnityWindowMsg.WM_MOUSEMOVE, IntPtr.Zero, IntPtr.Zero)).StackTrace);
		Assert.Contains("CallWindowProc", Assert.Throws<DllNotFoundException>(() => UnityWindowMsg.WindowProc2(IntPtr.Zero, UnityWindowMsg.WM_NCLBUTTONDOWN, leftBorder, IntPtr.Zero)).StackTrace);
	}
}
