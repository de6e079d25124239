/*
 * Manages local log files and traffic counting, exposed to Lua. Log file names are a prefix plus
 * the local date, so each prefix gets one file per day. DelLog wipes the log and screenshot
 * directories at most once every three days, and a PlayerPrefs timestamp tracks when it last did.
 * ExecuteGamePing builds one ping command from a connection address and hands it to the platform.
 * StartFlow, Log_Flow and EndFlow must be called in that order. StartFlow zeroes four shared byte
 * counters and sets isStartFlow, Log_Flow adds to them only while the flag is set, and EndFlow
 * writes the totals and the elapsed seconds.
 */
using System;
using System.Text;
using System.Text.RegularExpressions;
using UnityEngine;

[XLua.LuaCallCSharp]
public class GameLog
{
		private const string TAG = "GameLog ";

		public const string name_Record_DelLog = "DelLog";
		public const string fileName_Log_Net = "Net_";
		public const string fileName_Log_SdkCallBack = "SdkCallBack_";
		public const string fileName_Log_Fps = "Fps_";
		public const string fileName_Log_Flow = "Flow_";

		//获取日志文件名,带日期
		public static string GetLogFileName(string logFileNamePrefix)
		{
				// Result is the prefix, then the yyyy-MM-dd local date, then ".txt", for example
				// Flow_ followed by the date and the extension.
				return logFileNamePrefix + CTools.UnityTimeToFormat(CTools.GetTime_Local(), "yyyy-MM-dd") + ".txt";
		}
		//删除旧日志
		public static void DelLog()
		{
				//记录删日志时间
				string time_Record = PlayerPrefs.GetString(name_Record_DelLog, string.Empty);
				if (CPrint.isPrint) {
						Debug.LogWarning("GameLog time_Record=" + time_Record);
				}

				bool is3DayPast = false;
				// An empty record counts as overdue, so the first run on a device always deletes.
				if (!string.IsNullOrEmpty(time_Record)) {
						DateTime dt_Past = CTools.getDateTimeByStr(time_Record);
						long timeMillisecond_Past = CTools.GetTime_TodaySomeTime(dt_Past, 0, 0, 0);
						long timeMillisecond_Today = CTools.GetTime_TodaySomeTime(DateTime.Now, 0, 0, 0);
						// Both times pass through GetTime_TodaySomeTime with 0,0,0 before the
						// comparison, and the gap must reach three days' worth of milliseconds.
						if (timeMillisecond_Today >= timeMillisecond_Past + 3 * CTools.MillionSecondsOneDay) {
								is3DayPast = true;
						}
				} else {
						is3DayPast = true;
				}
				//每三天删一次
				if (is3DayPast) {
						if (CPrint.isPrint) {
								Debug.LogWarning("GameLog 删本地日志");
						}
						//在SDCard创建读写目录时,先删除上次的残留
						CTools.DeleteDirectory(CTools.getSDRootPath() + "logs", false, true, true);
						CTools.DeleteDirectory(CGameSet.resFullPath + "logs", false, true, true);
						//截图目录; 相当于PlatformAPI.DestroyIntent_Photo
						CTools.DeleteDirectory(ScreenCapture.GetScreenCaptureSavePath(), false, true, true);
						//++设置日志记录时间
						PlayerPrefs.SetString(name_Record_DelLog, CTools.UnityTimeToFormat(CTools.GetTime_Local(), "yyyy-MM-dd HH:mm:ss"));
				}
		}

		//------------------组装Ping命令,通过SDK执行------------------
		//ipStr为Http/Tcp连接时获取的IP地址/域名,含端口号
		public static void ExecuteGamePing(string ipStr, string from)
		{
				if (string.IsNullOrEmpty(ipStr)) {
						return;
				}
				//先从ipStr里分离出原始Host.Port
				string[] pc_All = CTools.splitStr(ipStr, "|", false);
				string hostAndPort = string.Empty;
				string hostAndPort_1 = string.Empty;
				if (pc_All != null) {
						hostAndPort = pc_All[0];
						if (pc_All.Length > 1) {
								hostAndPort_1 = pc_All[1];
						}
				}
				string hostAndPort_Preger = hostAndPort;
				if (!string.IsNullOrEmpty(hostAndPort_1)) {
						hostAndPort_Preger = hostAndPort_1;
				}

				string host = CTools.GetHost(hostAndPort_Preger);
				
				//从host中分离出原始Host地址
				if (!string.IsNullOrEmpty(host) && Regex.IsMatch(host, @"^[A-Za-z0-9.\-:\[\]]+$")) {
						//根据配置,拼接ping命令
						int count_Ping = 1;
						// Sends one echo request with a one-second deadline; the array holds this
						// single command string.
						string[] cmd = new string[] { "ping -c " + count_Ping + " -w 1 " + host };
						//回调不重要
						PlatformAPI.executeCommand(cmd, from);
				}
		}

		public static bool isStartFlow = false; //是否开始计算流量
		private static long time_StartFlow;
		//计算流量
		private static int len_NetOut, len_NetIn, len_NetOut_Http, len_NetIn_Http;
		//开始计算流量
		public static void StartFlow()
		{
				// The counters are int and are zeroed here only, so they add up until the next
				// StartFlow.
				len_NetIn_Http = len_NetOut_Http = len_NetIn = len_NetOut = 0;
				time_StartFlow = CTools.GetTime_Local();
				isStartFlow = true;
				string logStr = "GameLog 开始计算流量----------------------";
				CTools.writeLog(CGameSet.resFullPath, GetLogFileName(fileName_Log_Flow), logStr, false);
		}
		//结束计算流量
		public static void EndFlow()
		{
				isStartFlow = false;
				string logStr = TAG + "结束计算流量,";
				// time_StartFlow is in milliseconds, so 4500 ms elapsed is written as 4.5 seconds.
				float timeCost = (CTools.GetTime_Local() - time_StartFlow) / 1000f;
				logStr += "用时: " + timeCost + " 秒,";
				logStr += "输出(Tcp): " + len_NetOut + " ,输入(Tcp): " + len_NetIn + " ,";
				logStr += "输出(Http): " + len_NetOut_Http + " ,输入(Http): " + len_NetIn_Http + " ,";
				int len_Flow = len_NetOut + len_NetIn + len_NetOut_Http + len_NetIn_Http;
				logStr += "总计: " + len_Flow;
				CTools.writeLog(CGameSet.resFullPath, GetLogFileName(fileName_Log_Flow), logStr, false);
		}
		//写流量日志
		//// --------------- netType: 0 默认; 1 发送; 2 接收---------------
		public static void Log_Flow(string logStr, int netAct, int netType, int dataLen)
		{
				if (!isStartFlow) {
						return;
				}
				//写日志
				//是否16进制
				logStr = logStr + (netAct > 0 ? CTools.IntTo0xStr(netAct) : "" + netAct);
				
				//写收发流量日志
				if (logStr.StartsWith("SocketDispatcher")) {
						if (netType == 1) {
								logStr += ",输出(Tcp)";
								len_NetOut += dataLen;
						} else if (netType == 2) {
								logStr += ",输入(Tcp)";
								len_NetIn += dataLen;
						}
				} else {
						if (netType == 1) {
								logStr += ",输出(Http)";
								len_NetOut_Http += dataLen;
						} else if (netType == 2) {
								logStr += ",输入(Http)";
								len_NetIn_Http += dataLen;
						}
				}
				logStr = logStr + ",dataLen=" + dataLen;
				CTools.writeLog(CGameSet.resFullPath, GetLogFileName(fileName_Log_Flow), logStr, false);
		}
}
