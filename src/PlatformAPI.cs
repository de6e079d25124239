/*
 * A static facade for device and platform questions: platform kind, network mode, device model,
 * app version, memory, disk and battery. It also starts platform actions such as SMS, browser, web
 * view, vibration, app install and ping or traceroute commands. Most members forward to
 * PlatformAPI_Android, and several are empty or return fixed values. The MAC address, command
 * line, version name and code, and the phone-info JSON are kept in static fields once read.
 * GetPhoneInfoByIndex reads that JSON by the infoIndex_ positions, the command methods use
 * isOpenPing and deviceNamesStr_NoPing as a gate, and DoCommand_Ping turns ping output into a
 * seven-slot array laid out by PingInfoIndex.
 */
using UnityEngine;
using System;

using UserFobidden;

public class PlatformAPI
{
    //打印调用
    private const string TAG = "<color=#FFFF00>PlatformAPI </color>";

    /// <summary>
    /// The numeric values are set explicitly. GetPlatformId never returns UNITY_EDITOR, because the
    /// Windows editor maps to POKER_PC.
    /// </summary>
    public enum PlatformType
    {
        POKER_PC = 0,
        UNITY_EDITOR = 2,
        ANDROID = 4,
        IOS = 5,
        WP = 8
    }
    #region other
    /// <summary>
    /// Cache for ReadCmdline; null means the native side has not been asked yet.
    /// </summary>
    private static string g_strCmdline;
    /// <summary>
    /// Caches filled by GetVer_Name, GetVer_Code and GetPhoneInfo; each is read again from native
    /// code while it is still empty or zero.
    /// </summary>
    static string ver_Name;
    static int ver_Code;
    static string phoneInfoStr;

    //设备信息_索引
    public const int infoIndex_Manufacturer = 0;
    /// <summary>
    /// These positions are passed to GetPhoneInfoByIndex, which uses them as indexes into the JSON
    /// array from GetPhoneInfo.
    /// </summary>
    public const int infoIndex_Model = 1;
    public const int infoIndex_SdkVer = 2;
    public const int infoIndex_SdkVerNum = 3;
    public const int infoIndex_ScreenWH = 4;
    public const int infoIndex_NetOperatorName = 5;
    public const int infoIndex_NetTypeNum = 6;
    public const int infoIndex_NetType = 7;
    public const int infoIndex_Imei = 8;
    public const int infoIndex_MacAddress = 9;
    public const int infoIndex_FreeMem = 10;
    public const int infoIndex_Totalmem = 11;
    public const int infoIndex_Platform = 12;
    public const int infoIndex_Ver = 13;

    /// <summary>
    /// Defaults to false, so calls coming from "GetGamePingTime" are dropped until something sets
    /// this to true.
    /// </summary>
    public static bool isOpenPing;//是否开启ping相关功能
    /// <summary>
    /// Matched with string.Contains against the whole text, so any model name that occurs anywhere
    /// inside it counts as listed. For example, with "A100,B200" the model "A10" also matches.
    /// </summary>
    public static string deviceNamesStr_NoPing;//不需要Ping的设备,按型号加入

    /// <summary>
    /// Size of the array that DoCommand_Ping returns; it equals the seven members of PingInfoIndex.
    /// </summary>
    const int pingInfoCount = 7;//ping指令返回的解析后的信息
    /// <summary>
    /// Windows player and editor, and any platform not matched below (for example macOS), all
    /// report POKER_PC.
    /// </summary>
    public static PlatformType GetPlatformId()
    {
        if (Application.platform == RuntimePlatform.WindowsPlayer || Application.platform == RuntimePlatform.WindowsEditor)
        {
            return PlatformType.POKER_PC;
        }
        else if (Application.platform == RuntimePlatform.Android)
        {
            return PlatformType.ANDROID;
        }
        else if (Application.platform == RuntimePlatform.IPhonePlayer)
        {
            return PlatformType.IOS;
        }
        else if (Application.platform == RuntimePlatform.WP8Player)
        {
            return PlatformType.WP;
        }
        else
        {
            return PlatformType.POKER_PC;
        }
    }

    /// <summary>
    /// A null or empty native result is stored as the text "null". That value is non-empty, so the
    /// native call runs at most once per process.
    /// </summary>
    public static string GetMacAddress()
    {
        if (!string.IsNullOrEmpty(macAddress))
        {
            return macAddress;
        }

        string szBuffer = string.Empty;
        szBuffer = PlatformAPI_Android._GetMacAddress();
        if (string.IsNullOrEmpty(szBuffer))
        {
            szBuffer = "null";
        }

        macAddress = szBuffer;
        return szBuffer;
    }

    static string macAddress = null;

    public static string GetIMSI()
    {
        return PlatformAPI_Android._GetIMSI();
    }

    /// <summary>
    /// ios 需要区分ipad ipodtoch 和iphone
    /// </summary>
    /// <returns></returns>
    public static string GetCheckVersionOsTypeName()
    {
        // An iOS device counts as an iPad only at exactly 1024x768 or 2048x1536. A portrait
        // 768x1024 screen therefore reports "iPhone", and so does any platform that is neither
        // Android nor iOS.
        if (Application.platform == RuntimePlatform.Android)
        {
            return "android";
        }
        else if (Application.platform == RuntimePlatform.IPhonePlayer)
        {
            if ((Screen.width == 1024 && Screen.height == 768) || (Screen.width == 2048 && Screen.height == 1536))
            {
                return "iPad";
            }
            else
            {
                return "iPhone";
            }
        }
        return "iPhone";
    }

    public static bool CanSendSMS()
    {
        return PlatformAPI_Android._CanSendSMS();
    }

    /// <summary>
    /// CanOpenApp, RegisterWeiXin and AuthorizeWeiXin always return false, and OpenApp does
    /// nothing.
    /// </summary>
    public static bool CanOpenApp(string strAppUrl)
    {
        return false;
    }

    public static bool RegisterWeiXin()
    {
        return false;
    }

    public static bool AuthorizeWeiXin()
    {
        return false;
    }

    public static void OpenApp(string strAppUrl)
    {
    }

    public static bool OpenSendSMSView(string szContent, string szTarget)
    {
        return PlatformAPI_Android._OpenSendSMSView(szContent, szTarget);
    }

    public static void SetCallBack(string strGO, string strFunc)
    {
        PlatformAPI_Android._SetCallBack(strGO, strFunc);
    }

    public static string GetPhoneNum()
    {
        return PlatformAPI_Android._GetPhoneNum();
    }

    public static void OpenWebView(string strURL, string strTitleName, bool bLandscape, string extraInfo)
    {
        // The title and extraInfo are joined into one argument, and the orientation is sent as the
        // text "1" for landscape or "0" otherwise.
        PlatformAPI_Android._OpenWebView(strURL, strTitleName + extraInfo, (bLandscape == true ? "1" : "0"));
    }

    public static void OpenBrowser(string szUrl)
    {
        PlatformAPI_Android._OpenBrowser(szUrl);
    }

    public static void OpenURL(string url)
    {
        // The URL is converted to https before it is logged or checked. An empty result returns
        // without opening anything.
        url = CTools.HttpToHttps(url);

        if (CPrint.isPrint)
        {
            Debug.LogWarning(TAG + "OpenURL() url=" + url);
        }

        if (string.IsNullOrEmpty(url))
        {
            return;
        }

        Application.OpenURL(url);
    }

    /// <summary>
    /// SetWindowTitle, SendMsg, HookWndProc, UnHookWndProc and FlashWindow have empty bodies, and
    /// GetHWND always returns 0.
    /// </summary>
    public static void SetWindowTitle(string strTitle)
    {
    }

    public static uint GetHWND()
    {

        return 0;
    }

    public static void SendMsg(int hWnd, uint iMsg, uint wParam, uint lParam, bool bSync = true)
    {
    }

    public static void HideKeyboard()
    {
        // The native hide call is made only while Unity reports the touch keyboard as visible.
        if (TouchScreenKeyboard.visible)
        {
            PlatformAPI_Android._HideKeyboard();
        }
    }

    /// <summary>
    /// These App Store order methods have empty bodies, so they do nothing on any platform.
    /// </summary>
    public static void AppStoreMakeUpOrderCheck(string strProductId)
    {
    }

    public static void AppStoreCharge(string strOrderID, string strProductID)
    {
    }

    public static void AppStoreCloseOrder(string strOrderID)
    {
    }

    public static string GetOsVersion()
    {
        return PlatformAPI_Android._GetOsVersion();
    }

    public static string GetOsTypeName()
    {
        return PlatformAPI_Android._GetOsTypeName();
    }

    public static string GetOsName()
    {
        // Always "android", whatever the platform. GetOsTypeName and GetOsVersion ask the native
        // side instead.
        return "android";
    }

    public static string ReadCmdline()
    {
        // Any non-null result, including an empty string, is kept. A null result leads to another
        // native call next time.
        if (g_strCmdline != null)
        {
            return g_strCmdline;
        }

        g_strCmdline = PlatformAPI_Android._GetCmdline();

        return g_strCmdline;
    }

    public static void UpdateApkByUrl(string strPath)
    {
        // Does nothing on any platform other than Android.
        if (Application.platform == RuntimePlatform.Android)
        {
           PlatformAPI_Android._UpdateApkByUrl(strPath);
        }
    }
    #endregion


    public static string GetNetMode()
    {
        // Carrier data maps to "GPRS" and LAN to "WIFI". Any other reachability value falls
        // through to "NONE".
        if (Application.internetReachability == NetworkReachability.NotReachable)
        {
            return "NONE";
        }

        if (Application.internetReachability == NetworkReachability.ReachableViaCarrierDataNetwork)
        {
            return "GPRS";
        }

        if (Application.internetReachability == NetworkReachability.ReachableViaLocalAreaNetwork)
        {
            return "WIFI";
        }

        return "NONE";
    }

    public static string GetNetWorkOperator()
    {
        return PlatformAPI_Android.GetNetWorkOperator();
    }

    public static bool IsSDCardExist()
    {
        return PlatformAPI_Android._IsSDCardExist();
    }

    public static string GetSDCardRootPath()
    {
        return PlatformAPI_Android._GetSDCardRootPath();
    }

    public static bool CopyModelToSdcard(string assetPath, string sdPath)
    {
        return PlatformAPI_Android._CopyModelToSdcard(assetPath, sdPath);
    }

    public static void HookWndProc()
    {
    }

    public static void UnHookWndProc()
    {
    }

    /// <summary>
    /// The length is passed through unchanged; its unit is whatever the native call expects.
    /// </summary>
    public static void StartVibrator(int vibTimeLen)    // 振动
    {
        PlatformAPI_Android._StartVibrator(vibTimeLen);
    }

    public static void FlashWindow()
    {
    }

    public static void InstallApp(string strPath)
    {
        PlatformAPI_Android._InstallApp(strPath);
    }

    public static int GetFreeMemory()
    {
        return PlatformAPI_Android.getFreeMemory();

    }

    public static int GetTotalMemory()
    {
        return PlatformAPI_Android.getTotalMemory();
    }

    /// <summary>
    /// 取客户端本地现在的客户端版本号
    /// </summary>
    /// <returns></returns>
    public static string GetVer_Name()
    {
        // A non-empty version is cached. A null or empty native result is returned as it is and
        // fetched again on the next call.
        if (!string.IsNullOrEmpty(ver_Name))
        {
            return ver_Name;
        }

        ver_Name = "1.0.0.0";
        ver_Name = PlatformAPI_Android._GetSelfAppVersion();
        if (CPrint.isPrint)
        {
            Debug.LogWarning(TAG + "ver_Name=" + ver_Name);
        }
        return ver_Name;
    }

    /// <summary>
    /// 取客户端本地现在的客户端版本号code
    /// </summary>
    /// <returns></returns>
    public static int GetVer_Code()
    {
        // Only a positive code is cached, so a result of 0 or below makes every later call ask the
        // native side again.
        if (ver_Code > 0)
        {
            return ver_Code;
        }
        ver_Code = 0;
        ver_Code = PlatformAPI_Android.getVersionCode();
        if (CPrint.isPrint)
        {
            Debug.LogWarning(TAG + "ver_Code=" + ver_Code);
        }
        return ver_Code;
    }

    public static string GetPhoneName()
    {
        // The engine's device model, e.g. "iPhone6,2"; a model not matched below is returned as is.
        string phoneName = SystemInfo.deviceModel;

        // Each check below is a substring test tried in order, and the first hit wins. For
        // example, "iPad3,4" passes over the iPad2 groups and the iPad3,1 to 3,3 group, then
        // becomes "iPad4".
        if (CPrint.isPrint)
        {
            Debug.LogWarning(TAG + "1设备名=" + phoneName);
        }
        #region 苹果机型判断

        //设备名中还会包含系统版本号
        //设备名后的数字可能是系统版本号
        if (phoneName.IndexOf("iPod1,1") >= 0)
        {
            phoneName = "iTouch1";
        }
        else if (phoneName.IndexOf("iPod2,1") >= 0)
        {
            phoneName = "iTouch2";
        }
        else if (phoneName.IndexOf("iPod3,1") >= 0)
        {
            phoneName = "iTouch3";
        }
        else if (phoneName.IndexOf("iPod4,1") >= 0)
        {
            phoneName = "iTouch4";
        }
        else if (phoneName.IndexOf("iPod5,1") >= 0)
        {
            phoneName = "iTouch5";
        }
        else if (phoneName.IndexOf("iPhone1,1") >= 0)
        {
            phoneName = "iPhone";
        }
        else if (phoneName.IndexOf("iPhone1,2") >= 0)
        {
            phoneName = "iPhone3G";
        }
        else if (phoneName.IndexOf("iPhone2,1") >= 0)
        {
            phoneName = "iPhone3GS";
        }
        else if ((phoneName.IndexOf("iPhone3,1") >= 0) || (phoneName.IndexOf("iPhone3,2") >= 0) || (phoneName.IndexOf("iPhone3,3") >= 0))
        {
            phoneName = "iPhone4";
        }
        else if (phoneName.IndexOf("iPhone4,1") >= 0)
        {
            phoneName = "iPhone4S";
        }
        else if ((phoneName.IndexOf("iPhone5,1") >= 0) || (phoneName.IndexOf("iPhone5,2") >= 0))
        {
            phoneName = "iPhone5";
        }
        else if (phoneName.IndexOf("iPhone6,2") >= 0)
        {
            phoneName = "iPhone5S";
        }
        else if (phoneName.IndexOf("iPad1,1") >= 0)
        {
            phoneName = "iPad";
        }
        else if ((phoneName.IndexOf("iPad2,1") >= 0) || (phoneName.IndexOf("iPad2,2") >= 0) || (phoneName.IndexOf("iPad2,3") >= 0) || (phoneName.IndexOf("iPad2,4") >= 0))
        {
            phoneName = "iPad2";
        }
        else if ((phoneName.IndexOf("iPad2,5") >= 0) || (phoneName.IndexOf("iPad2,6") >= 0) || (phoneName.IndexOf("iPad2,7") >= 0))
        {
            phoneName = "iPadMini";
        }
        else if ((phoneName.IndexOf("iPad3,1") >= 0) || (phoneName.IndexOf("iPad3,2") >= 0) || (phoneName.IndexOf("iPad3,3") >= 0))
        {
            phoneName = "iPad3";
        }
        else if ((phoneName.IndexOf("iPad3,4") >= 0) || (phoneName.IndexOf("iPad3,5") >= 0) || (phoneName.IndexOf("iPad3,6") >= 0))
        {
            phoneName = "iPad4";
        }
        #endregion

        if (CPrint.isPrint)
        {
            Debug.LogWarning(TAG + "2设备名=" + phoneName);
        }
        return phoneName;
    }

    /// <summary>
    /// Multiplying by 1.0 makes the division floating-point: 1048576 bytes gives 1.0 and 524288
    /// gives 0.5 instead of 0.
    /// </summary>
    public static double MB(long bytes)
    {
        return (1.0 * bytes / 1024 / 1024);
    }

    public static string GetPhoneInfo()
    {
        // Cached only when non-empty, so an empty native result is fetched again on later calls.
        if (!string.IsNullOrEmpty(phoneInfoStr))
        {
            return phoneInfoStr;
        }

        phoneInfoStr = PlatformAPI_Android.getPhoneInfo();
        if (CPrint.isPrint)
        {
            Debug.LogWarning(TAG + "机器信息=" + phoneInfoStr);
        }

        return phoneInfoStr;
    }

    /// <summary>
    /// The cached JSON text is parsed again on every call. The empty string is returned when the
    /// info is empty, the parse gives null, the array is empty, the index is not below the element
    /// count, or the element is null. For example, infoIndex_Model (1) on a 14-element array
    /// returns the second element.
    /// </summary>
    public static string GetPhoneInfoByIndex(int infoIndex)
    {
        string infoStr = GetPhoneInfo();
        if (!string.IsNullOrEmpty(infoStr))
        {
            JSONObject jsonObj = JSON.Load(infoStr);
            if (jsonObj != null)
            {
                int realCount = jsonObj.Count;
                if (realCount > 0)
                {
                    int index = infoIndex;
                    if (index < realCount && jsonObj[index] != null)
                    {
                        return (string)jsonObj[index];
                    }
                }
            }
        }

        return string.Empty;
    }

    public static string GetLocalIp()
    {
        // Nothing is cached; each call asks the native side and returns its value.
        string localIp = "127.0.0.1";
        localIp = PlatformAPI_Android.getLocalIP();
        if (CPrint.isPrint)
        {
            Debug.LogWarning(TAG + "localIp=" + localIp);
        }
        return localIp;
    }

    /// <summary>
    /// Always "Android", unlike GetPhoneName, which reads the engine's device model.
    /// </summary>
    public static string GetPhoneModel()
    {
        return "Android";
    }

    /// <summary>
    /// 磁盘剩余空间
    /// </summary>
    /// <returns></returns>
    public static int GetDiskFreespace()
    {
        return PlatformAPI_Android.GetDiskFreespace();
    }

    /// <summary>
    /// 获得主机的IPV6地址
    /// </summary>
    /// <param name="mHost"></param>
    /// <param name="mPort"></param>
    /// <returns></returns>
    public static string getIPv6(string mHost, string mPort)
    {
        // The host comes back unchanged and the port is ignored.
        return mHost;
    }
    public static void RegistNetWorkListener()
    {
        PlatformAPI_Android.RegistNetWorkListener();
    }
    /// <summary>
    /// 执行ping命令
    /// </summary>
    /// <param name="url"></param>
    /// <param name="count"></param>
    /// <param name="from">发起调用者</param>
    public static void executeCommand_ping(string url, int count, string from)
    {
        if (CPrint.isPrint)
        {
            Debug.LogWarning(TAG + "将ping " + url + ",from=" + from + ",isOpenPing=" + isOpenPing + ",deviceNamesStr_NoPing=" + deviceNamesStr_NoPing + ",deviceName=" + GetPhoneInfoByIndex(infoIndex_Model));
        }

        // Only the exact, case-sensitive caller name "GetGamePingTime" is gated. Every other
        // caller is forwarded without any check.
        if ("GetGamePingTime".Equals(from))
        {
            // Dropped when ping is switched off, or when the device model from the phone info
            // occurs within the no-ping list.
            if (!isOpenPing || (!string.IsNullOrEmpty(deviceNamesStr_NoPing) && deviceNamesStr_NoPing.Contains(GetPhoneInfoByIndex(infoIndex_Model))))
            {
                return;
            }
        }
        PlatformAPI_Android.executeCommand_ping(url, count, from);
    }

    public static void executeCommand(string[] commands, string from)
    {
        if (CPrint.isPrint)
        {
            Debug.LogWarning(TAG + "执行命令,from=" + from+ ",isOpenPing=" + isOpenPing+ ",deviceNamesStr_NoPing=" + deviceNamesStr_NoPing + ",deviceName=" + GetPhoneInfoByIndex(infoIndex_Model));
        }

        if ("GetGamePingTime".Equals(from))
        {
            // Same gate as executeCommand_ping: callers other than "GetGamePingTime" always reach
            // the native call.
            if (!isOpenPing || (!string.IsNullOrEmpty(deviceNamesStr_NoPing) && deviceNamesStr_NoPing.Contains(GetPhoneInfoByIndex(infoIndex_Model))))
            {
                return;
            }
        }
        PlatformAPI_Android.executeCommand(commands, from);
    }

    /// <summary>
    /// 处理ping的结果
    /// </summary>
    /// <param name="pingInfoStr"></param>
    /// <returns>domain,ip,received,loss,min,avg,max  length == 7</returns>
    public static string[] DoCommand_Ping(string pingInfoStr)
    {
        // Slots whose marker pair is not found stay null, so callers must handle null entries in
        // the returned array.
        string[] infoArr = new string[pingInfoCount];//domain,ip,received,loss,min,avg,max

        //截出有用信息
        string successMsg = string.Empty;

        //需要判断后面的";"后面,没有字符串印象
        int index1 = pingInfoStr.IndexOf("successMsg：");
        // The start marker uses a full-width colon, so text with an ASCII colon does not match and
        // the method returns null.
        int index2 = pingInfoStr.IndexOf(";successMsgEnd");
        if (CPrint.isPrint)
        {
            Debug.LogWarning(TAG + "处理ping的结果信息 index1=" + index1 + ",index2=" + index2 + ",pingInfoStr=" + pingInfoStr);
        }
        if (index1 >= 0 && index2 >= 0 && index2 > index1)
        {
            // The length removes the start marker itself. For "successMsg：PING x;successMsgEnd"
            // this yields "PING x".
            successMsg = pingInfoStr.Substring(index1 + "successMsg：".Length, index2 - index1 - "successMsg：".Length);
        }

        if (CPrint.isPrint)
        {
            Debug.LogWarning(TAG + "处理ping的结果信息 successMsg=" + successMsg);
        }
        if (string.IsNullOrEmpty(successMsg))
        {
            return null;
        }

        int startIndex = 0;
        int endIndex = 0;

        startIndex = successMsg.IndexOf("PING ");
        // Both searches take the first occurrence, so the domain is the text between "PING " and
        // the first " (" after it.
        endIndex = successMsg.IndexOf(" (");
        string domain = string.Empty;
        if (startIndex >= 0 && endIndex >= 0 && endIndex > startIndex)
        {
            domain = successMsg.Substring(startIndex + ("PING ".Length), endIndex - startIndex - ("PING ".Length));
            infoArr[(int)PingInfoIndex.Ping_domian] = domain;
        }
        if (CPrint.isPrint)
        {
            Debug.LogWarning(TAG + "处理ping的结果信息 域名=" + domain);
        }

        startIndex = successMsg.IndexOf("(");
        endIndex = successMsg.IndexOf(")");
        string ipStr = string.Empty;
        if (startIndex >= 0 && endIndex >= 0 && endIndex > startIndex)
        {
            ipStr = successMsg.Substring(startIndex + 1, endIndex - startIndex - 1);
            infoArr[(int)PingInfoIndex.Ping_ip] = ipStr;
        }
        if (CPrint.isPrint)
        {
            Debug.LogWarning(TAG + "处理ping的结果信息 ip=" + ipStr);
        }

        // For "4 packets transmitted, 4 received, 0% packet loss" this yields received "4", and
        // the next block yields loss "0".
        startIndex = successMsg.IndexOf("transmitted, ");
        endIndex = successMsg.IndexOf(" received");
        string received = string.Empty;
        if (startIndex >= 0 && endIndex >= 0 && endIndex > startIndex)
        {
            received = successMsg.Substring(startIndex + ("transmitted, ".Length), endIndex - startIndex - ("transmitted, ".Length));
            infoArr[(int)PingInfoIndex.Ping_received] = received;
        }
        if (CPrint.isPrint)
        {
            Debug.LogWarning(TAG + "处理ping的结果信息 received=" + received);
        }

        startIndex = successMsg.IndexOf("received, ");
        endIndex = successMsg.IndexOf("% packet loss");
        string loss = string.Empty;
        if (startIndex >= 0 && endIndex >= 0 && endIndex > startIndex)
        {
            loss = successMsg.Substring(startIndex + ("received, ".Length), endIndex - startIndex - ("received, ".Length));
            infoArr[(int)PingInfoIndex.Ping_loss] = loss;
        }
        if (CPrint.isPrint)
        {
            Debug.LogWarning(TAG + "处理ping的结果信息 loss=" + loss);
        }

        startIndex = successMsg.IndexOf("rtt min/avg/max/mdev = ");
        if (startIndex >= 0)
        {
            // 23 is the length of the "rtt min/avg/max/mdev = " marker, so etc starts at the first
            // number.
            string etc = successMsg.Substring(startIndex + 23);
            // Cuts at the first " ms". For "10.1/12.3/15.0/1.2 ms" this leaves
            // "10.1/12.3/15.0/1.2".
            etc = etc.Substring(0, etc.IndexOf(" ms"));
            if (CPrint.isPrint)
            {
                Debug.LogWarning(TAG + "min etc=" + etc);
            }

            // The first three parts fill min, avg and max. The fourth part, mdev, is not stored.
            string[] tempArr = CTools.splitStr(etc, "/", false);
            CPrint.printArray_string1(tempArr, TAG + "处理ping的结果信息 tempArr");
            infoArr[(int)PingInfoIndex.Ping_min] = tempArr[0];
            infoArr[(int)PingInfoIndex.Ping_avg] = tempArr[1];
            infoArr[(int)PingInfoIndex.Ping_max] = tempArr[2];
        }

        CPrint.printArray_string1(infoArr, TAG + "处理ping的结果信息 infoArr");
        return infoArr;
    }

    /// <summary>
    /// 执行命令traceroute
    /// </summary>
    /// <param name="url"></param>
    public static void executeCommand_traceroute(string url)
    {
        if (CPrint.isPrint)
        {
            Debug.LogWarning(TAG + "执行命令traceroute " + url);
        }
        // Only logs and forwards; unlike ping, there is no isOpenPing or device gate here.
        PlatformAPI_Android.executeCommand_traceroute(url);
    }

    /// <summary>
    /// 取得电池电量
    /// 不需要或者没实现,返回100
    /// </summary>
    /// <returns></returns>
    public static int GetBatteryLevel()
    {
        // Stays 100 when the system file cannot be read or parsed. Leading and trailing whitespace
        // such as a newline is accepted, so "57\n" gives 57.
        int batteryLevel = 100;

        try
        {
            string tempStr = System.IO.File.ReadAllText("/sys/class/power_supply/battery/capacity");
            batteryLevel = int.Parse(tempStr);
        }
        catch (Exception ex)
        {
            if (CPrint.isPrint)
            {
                Debug.LogError(TAG + "Failed to read battery power; " + ex.Message);
            }
        }
        // Clamps the parsed value to the range 0 to 100; for example -5 becomes 0 and 150 becomes
        // 100.
        if (batteryLevel < 0)
        {
            batteryLevel = 0;
        }
        else if (batteryLevel > 100)
        {
            batteryLevel = 100;
        }

        if (CPrint.isPrint)
        {
            Debug.Log(TAG + "当前电量=" + batteryLevel);
        }
        return batteryLevel;
    }

    /// <summary>
    /// The member order sets the slot index in the DoCommand_Ping result: Ping_domian is 0 and
    /// Ping_max is 6, matching pingInfoCount.
    /// </summary>
    public enum PingInfoIndex
    {
        Ping_domian,//PING xxx.com,
        Ping_ip,//ip,是一个数组,用逗号隔开
        Ping_received,//包含收到的包的多少
        Ping_loss,//包含丢包率
        Ping_min,//大于或等于1个数组,数组中是数字但可能是字符串,如果是数组是多个,用逗号隔开
        Ping_avg,//大于或等于1个数组,数组中是数字但可能是字符串,如果是数组是多个,用逗号隔开
        Ping_max,//大于或等于1个数组,数组中是数字但可能是字符串,如果是数组是多个,用逗号隔开
    }
}
