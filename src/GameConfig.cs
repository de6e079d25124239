/*
 * Holds the game's screen metrics, scale factors and resource version, and exposes them to Lua.
 * GetScreenWH turns the screen into landscape form, keeps the first size it sees and derives scale
 * factors against 1280x720. SetDesignInfo fixes frame rate, vsync and ambient light.
 * PreDoSDCardRes reads the "ver" entry of ver.txt in txt.ab twice, flipping API.isSkipSDCardRes
 * between the reads, and keeps the higher of the two versions.
 */
using UnityEngine;

[XLua.LuaCallCSharp]
public class GameConfig
{
		private const string TAG = "GameConfig ";
		//设备分辨率
		public static int w_Screen = Screen.width, h_Screen = Screen.height;
		//缩放系数
		public static float scaleWidth = 1f, scaleHeight = 1f;
		//资源版本号
		public static string ver_Res = "1";
		//初始屏幕分辨率(不随设备当前方向而变化)
		public static int w_Screen_Init = 0, h_Screen_Init = 0;

		//标准分辨率
		public const int gameScreenWidth = 1280;
		public const int gameScreenHeight = 720;

		public GameConfig()
		{
		}

		//获取设备屏幕分辨率宽高
		public static void GetScreenWH()
		{
				//当前方向(横屏时,宽是长,高是宽)
				int w = Screen.width;
				int h = Screen.height;
				// Swaps so w is always the longer side: a portrait 720x1280 screen becomes w=1280,
				// h=720.
				if (w < h) {
						w = Screen.height;
						h = Screen.width;
				}
				//当前设备,都是横屏的状态(宽是长,高是宽)
				if (w_Screen_Init == 0) {
						w_Screen_Init = w;
						h_Screen_Init = h;
				}

				w_Screen = w;
				h_Screen = h;

				// Example: 1920x1080 gives scaleWidth 1.5 and scaleHeight 1.5; 2340x1080 gives
				// 1.828125 and 1.5.
				scaleWidth = w_Screen / (float)gameScreenWidth;
				scaleHeight = h_Screen / (float)gameScreenHeight;
		}

		//设置开发信息
		public static void SetDesignInfo()
		{
				Application.targetFrameRate = 30;
				QualitySettings.vSyncCount = 0;
				RenderSettings.ambientLight = new Color(1.0f, 1.0f, 1.0f, 1.0f);

				UserFobidden.PlatformAPI_IOS.SetGameQuality();
		}

		//每次进游戏启动,预先处理SDCard目录里的资源
		public static void PreDoSDCardRes()
		{
				//先从Assets/StreamingAssets目录里,读SDCardRes里的版本
				API.isSkipSDCardRes = true;
				AssetBundle assetBundle = CTools.LoadBundleSync("txt.ab");
				string txt = CTools.ReadTxtFileFromBundle(assetBundle, "ver.txt");
				string strRes_Prefab = CTools.getStrProperty(txt, "ver");
				CTools.UnLoadBundleByFile(assetBundle, true, true);
				//再从SDCard目录里,读SDCardRes里的版本
				API.isSkipSDCardRes = false; //先切换读目录
				// Both reads use the same bundle and file names, so the flag set just before each
				// read is the only difference between them.
				assetBundle = CTools.LoadBundleSync("txt.ab");
				txt = CTools.ReadTxtFileFromBundle(assetBundle, "ver.txt");
				string strRes_SDCard = CTools.getStrProperty(txt, "ver"); //覆盖
				CTools.UnLoadBundleByFile(assetBundle, true, true);

				//取两个版本里的高版本,为当前使用版本; 如果SDCard里的低,先清理掉SDCard
				if (strRes_Prefab != null && strRes_SDCard != null) {
						// Compared as integers: prefab 12 against SD card 9 deletes the SD card
						// resources and uses 12. On a tie the SD card version wins. If neither
						// version is found, ver_Res keeps its previous value.
						if (int.Parse(strRes_Prefab) > int.Parse(strRes_SDCard)) {
								CTools.DeleteDirectory(API.FullPath_SDCardBdRes, true, false, false);
								GameConfig.ver_Res = strRes_Prefab;
						} else {
								GameConfig.ver_Res = strRes_SDCard;
						}
				} else if (strRes_Prefab != null && strRes_SDCard == null) {
						GameConfig.ver_Res = strRes_Prefab;
				} else if (strRes_Prefab == null && strRes_SDCard != null) {
						GameConfig.ver_Res = strRes_SDCard;
				}
		}
}
