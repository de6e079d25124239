/*
 * Static game settings prepared at startup. StartGameConfig first runs CreateResPath, which builds
 * resFullPath, creates the folder and a .nomedia file, and reads the optional debug.txt and
 * config.txt files in it. CreateResPath only marks itself done after all of that succeeds, so an
 * exception leaves it to be tried again on the next call. Where config.txt and debug.txt share a
 * key, config.txt is read second and wins.
 */
using UnityEngine;
using System;
using UnityEngine.SceneManagement;
using XLua;
using System.IO;

/// <summary>
/// 游戏设置
/// </summary>
[LuaCallCSharp(GenFlag.No)]
public class CGameSet
{
	private const string TAG = "CGameSet ";

	public const string folderName_Dolphin = "DolphinUpdate";

	/// <summary>
	/// Other classes append subfolders to it; for example, BundleResDownload uses resFullPath +
	/// "bdResFiles/".
	/// </summary>
	public static string resFullPath;					        //资源的根目录，相对->安全区"Application.persistentDataPath/"，绝对->sd卡目录

	/// <summary>
	/// Set only at the end of a successful CreateResPath.
	/// </summary>
	private static bool isCreateResPath = false;			    //判断文件夹目录是否已被创建

	public static bool isPrint_Frequent = false;			    //是否开启输出频繁调用的调试信息
	public static bool isWriteGameLog = false;				    //是否把游戏日志写入文件
	public static bool isRunByOldSrc = false;				    //根据老代码特征运行
	public static bool isDownloadCodePackage = true;		    //是否下载程序包
	public static bool isCheckResVer = true;				    //是否检测资源版本
	public static bool isJumpServer = false;				    //是否跳过维护服务器
	public static bool isOpenSetServerAdress = false;		    //是否打开服务器地址设置界面
	public static bool isDebug1Yuan = false;				    //是否调试模式下支付为1元
	public static bool isUseLocalTime = false;				    //是否使用本地时间
	public static bool isUnloadRes = true;					    //是否不加载资源
	public static bool isShowDebugInfo = false;				    //是否打开debug信息界面
    public static bool isForceNewPlayerTeach = false;           //强制开启新手教学
    public static bool isJumpIosAudit = false;                  //是否跳过iOS审核机制，跳过审核机制必须要有服务器端支持

    public static int m_iRunType;	                            //运行方式
    /// <summary>
    /// Read from debug.txt and passed through DebugNumToConfigNum.
    /// </summary>
    public static int m_iRunType_Debug;	                        //文件运行方式

    /// <summary>
    /// 游戏必要的配置，
    /// 因为游戏启动时可能会从GameRoot初始化的一些配置到此
    /// </summary>
    public static void StartGameConfig()
    {
        CreateResPath();                            //如在线不下载包，且只用SD卡时出现问题自己还可以修改
        GameConfig.GetScreenWH();                   //获取屏幕宽高
        CenterServerManage.LoadFile();              //从文件中获取服务器信息,服务器的ip等
        // The user id and token are copied after CenterServerManage.LoadFile, which is what fills
        // them.
        GlobalData.userId = CenterServerManage.m_iUserId;
        GlobalData.userToken = CenterServerManage.m_szUserToken;
        GameConfig.SetDesignInfo();                 //设置设计尺寸
    }

    /// <summary>
    /// 创建资源路径
    /// </summary>
    private static void CreateResPath()
    {
        Debug.LogWarning("CGameSet isCreateResPath=" + isCreateResPath);
        if (isCreateResPath)
            return;

        try
        {
            Input.multiTouchEnabled = false;
            Application.runInBackground = true;

            resFullPath = CTools.getSDRootPath() + API.subPath_SDCardRes;
            CTools.EnsureFolders(resFullPath);
            // A .nomedia file tells the Android media scanner to skip this folder.
            if (!File.Exists(resFullPath + ".nomedia"))
            {
                File.Create(resFullPath + ".nomedia").Dispose();
            }
            
            //创建SDKHelper
            SdkHelper.GetInstance();

            string fileName_DeBug = resFullPath + "debug.txt";
            if (File.Exists(fileName_DeBug))
            {
                string content_DeBug = File.ReadAllText(fileName_DeBug);
                m_iRunType_Debug = CTools.getByteProperty(content_DeBug, "m_iRunType");
                m_iRunType_Debug = DebugNumToConfigNum(m_iRunType_Debug);
                isUseLocalTime = CTools.getBooleanProperty(content_DeBug, "isUseLocalTime", false);
                isForceNewPlayerTeach = CTools.getBooleanProperty(content_DeBug, "isForceNewPlayerTeach", false);
            }

            string fileName = resFullPath + "config.txt";
            Debug.LogWarning("CGameSet 卡里config文件路径=" + fileName + "," + File.Exists(fileName));
            if (File.Exists(fileName))
            {
                string content = File.ReadAllText(fileName);
                // The key "isUseLogout" sets CPrint.isPrint, which gates most logging across the
                // code; note also that isWriteGameLog reads the key "isWriteToolsLog".
                CPrint.isPrint = CTools.getBooleanProperty(content, "isUseLogout", false);
                isPrint_Frequent = CTools.getBooleanProperty(content, "isPrint_Frequent", false);
                isRunByOldSrc = CTools.getBooleanProperty(content, "isRunByOldSrc", false);
                isJumpServer = CTools.getBooleanProperty(content, "isJumpServer", false);
                isDownloadCodePackage = CTools.getBooleanProperty(content, "isDownloadCodePackage", true);
                isCheckResVer = CTools.getBooleanProperty(content, "isCheckResVer", true);
                isOpenSetServerAdress = CTools.getBooleanProperty(content, "isOpenSetServerAdress", false);
                isDebug1Yuan = CTools.getBooleanProperty(content, "isDebug1Yuan", false);
                // Read after debug.txt, so when config.txt exists these values replace the ones
                // from debug.txt, including the false defaults.
                isUseLocalTime = CTools.getBooleanProperty(content, "isUseLocalTime", false);
                isWriteGameLog = CTools.getBooleanProperty(content, "isWriteToolsLog", false);
                isForceNewPlayerTeach = CTools.getBooleanProperty(content, "isForceNewPlayerTeach", false);

                m_iRunType = CTools.getByteProperty(content, "m_iRunType");
                //debug信息
                isShowDebugInfo = CTools.getBooleanProperty(content, "isShowDebugInfo", false);
            }
            Debug.LogWarning("CGameSet 是否打印=" + CPrint.isPrint + ",是否打印频繁的=" + isPrint_Frequent + ",是否根据老的代码运行=" + isRunByOldSrc
                + ",是否跳过服务器维护=" + isJumpServer + ",是否下载程序包=" + isDownloadCodePackage + ",是否检测资源版本=" + isCheckResVer
                + ",是否打开服务器地址设置界面=" + isOpenSetServerAdress + ",是否设置支付为1元=" + isDebug1Yuan + ",是否使用本地时间=" + isUseLocalTime
                + ",是否写入游戏日志=" + isWriteGameLog + ",是否显示debug信息=" + isShowDebugInfo);
            Debug.LogWarning("CGameSet 运行模式=" + m_iRunType + "," + m_iRunType_Debug);



            // Reached only if every step above succeeded.
            isCreateResPath = true;
        }
        catch (Exception)
        {
            // Any failure, such as unavailable storage, is swallowed here and resFullPath may stay
            // unset.
            if (CPrint.isPrint)
                Debug.LogWarning("CGameSet 亲，您的SD卡被占用了，请确认SD卡的状态！");
        }
    }

    /// <summary>
    /// 将Dubug模式下的编号转换为服务器上的编号
    /// 这样做的意图是在Dubug模式下，可选模式多点，而不必考虑与服务器的协调
    /// </summary>
    /// <param name="debugNum"></param>
    /// <returns></returns>
    public static int DebugNumToConfigNum(int debugNum)
    {
        // Currently returns the number unchanged.
        return debugNum;
    }
}
