/*
 * Loads a centerManager text asset from Resources once into a shared ConfFileReader and copies its
 * settings into static fields that the rest of the game reads. LoadFile must run first, because it
 * fixes the run type, and the web address getters then read a section named after that run type
 * from the same reader. The run type taken from the file can be replaced by the CGameSet debug and
 * build values. runType_Init keeps the value chosen at load. All state is static, so every caller
 * sees the one loaded configuration.
 */
using System;
using System.IO;
using Utilities;

using UnityEngine;

using ICSharpCode.SharpZipLib.Zip;
using PokerCommon.Net.HttpImpl;
using PokerCommon.Net.Interface;

using XLua;

[LuaCallCSharp]
public class CenterServerManage
{

    #region 全局变量,读取中央管理服配置数据
    private const string TAG = "CenterServerManage ";

    /// <summary>
    /// Shared by LoadFile and the URL getters; it holds nothing until LoadFile has loaded the
    /// bytes.
    /// </summary>
    private static ConfFileReader m_pFileCenterManagerInfo = new ConfFileReader();

    /// <summary>
    /// Set before the file is read, so any later LoadFile call returns true at once without reading
    /// again.
    /// </summary>
    private static bool m_bReadManConfFile = false;

    /// <summary>
    /// 运行环境数量
    /// </summary>
    private static int run_type_amount = 3;

    /// <summary>
    /// 运行环境类型1：代码直连  2：正式环境 （默认）   3 ： 测试环境
    /// 【修改点1：在这里修改】 走什么环境
    /// </summary>
    public static int m_iRunType = 0;

    public static int runType_Init = 0;

    /// <summary>
    /// 账户名
    /// </summary>
    public static string m_szUserName = string.Empty;

    /// <summary>
    /// 密码
    /// </summary>
    public static string m_szPassword = string.Empty;

    /// <summary>
    /// 玩家ID
    /// </summary>
    public static int m_iUserId = 0;

    /// <summary>
    /// token
    /// </summary>
    public static string m_szUserToken = string.Empty;

    /// <summary>
    /// 服务器连接信息
    /// </summary>
	public static string m_s_strServerIP = string.Empty;

    /// <summary>
    /// 服务器连接信息
    /// </summary>
    public static int m_s_iPort = 0;

    /// <summary>
    /// 平台类型， 在读取 centerManager 中赋值， 这里为初始化给的默认值
    /// </summary>
    public static int m_iPlatform = 0;

    /// <summary>
    /// 【修改点2：在这里修改】  主大厅登录渠道类型  由于一个渠道管了两种账号类型  所以用渠道来区分  系统只用一个 不需要 按子渠道 分
    /// </summary>
    public static int m_iAgentID;

    #endregion

    #region 访问中央管理服务器获取状态信息
    public static string verTips = string.Empty;
    #endregion

    public static bool LoadFile()
    {
        Debug.LogWarning("CenterServerManage m_bReadManConfFile=" + m_bReadManConfFile);
        if (m_bReadManConfFile)
        {
            return true;
        }
        m_bReadManConfFile = true;
        string strSecName = string.Empty;

        //Read File centerManager.ini

        byte[] bContentCenterManagerInfo = GetFileContent("Profiles/centerManager");
        if (bContentCenterManagerInfo == null)
        {
            Debug.LogError(TAG + string.Format("读取文件 centerManager 失败"));
            return false;
        }
        m_pFileCenterManagerInfo.Load(bContentCenterManagerInfo);
        //登录服务器类型
        strSecName = "run_type";
        // The file value comes first, then the debug value, then CGameSet.m_iRunType, and each
        // override applies only when it is above zero. For example, file 2, debug 3 and m_iRunType
        // 0 give 3, while m_iRunType 1 would give 1.
        m_iRunType = m_pFileCenterManagerInfo.GetInt(strSecName, "mb_run_type", 0);
        if (CGameSet.m_iRunType_Debug > 0)
        {
            m_iRunType = CGameSet.m_iRunType_Debug;
        }
        if (CGameSet.m_iRunType > 0)
        {
            m_iRunType = CGameSet.m_iRunType;
        }
        // Keeps the run type chosen here even if m_iRunType is changed later.
        runType_Init = m_iRunType;
        m_iPlatform = m_pFileCenterManagerInfo.GetInt(strSecName, "platform_id", 2);
        verTips = m_pFileCenterManagerInfo.GetString(strSecName, "version_tips", string.Empty);
        run_type_amount = m_pFileCenterManagerInfo.GetInt(strSecName, "run_type_amount", 3);

        // Account and direct-connect settings come from the section for the chosen run type, so
        // run type 2 reads test_user_info2; keys missing there leave empty strings and zeros.
        strSecName = "test_user_info" + m_iRunType;
        m_szUserName = m_pFileCenterManagerInfo.GetString(strSecName, "user_name", string.Empty);
        m_szPassword = m_pFileCenterManagerInfo.GetString(strSecName, "password", string.Empty);
        m_iUserId = m_pFileCenterManagerInfo.GetInt(strSecName, "user_id", 0);
        m_szUserToken = m_pFileCenterManagerInfo.GetString(strSecName, "user_token", string.Empty);

        m_s_strServerIP = m_pFileCenterManagerInfo.GetString(strSecName, "direct_connect_gs_ip", string.Empty);
        m_s_iPort = m_pFileCenterManagerInfo.GetInt(strSecName, "direct_connect_gs_port", 0);

        if (CPrint.isPrint)
        {
            Debug.LogWarning("CenterServerManage 直连IP=" + m_s_strServerIP + ":" + m_s_iPort + ",m_iRunType=" + m_iRunType);
        }
        return true;
    }
    /// <summary>
    /// Returns a copy of the asset's bytes, or null when the asset is missing or empty, logging an
    /// error in both cases. The copy is taken before Resources.UnloadAsset, so the returned array
    /// is filled before the asset is unloaded.
    /// </summary>
    private static byte[] GetFileContent(string strFilePath)
    {
        byte[] block = null;
        TextAsset textAsset = Resources.Load(strFilePath, typeof(TextAsset)) as TextAsset;
        if (textAsset != null)
        {
            if (textAsset.bytes.Length > 0)
            {
                block = new byte[textAsset.bytes.Length];
                Array.Copy(textAsset.bytes, block, block.Length);
            }
            Resources.UnloadAsset(textAsset);
        }
        if (block == null)
        {
            Debug.LogError(TAG + string.Format("{0}---读取失败", strFilePath));
        }
        return block;
    }

    /// <summary>
    /// 根据 初始化时 运行环境 判断是否是 测试环境（当前始终返回 false）
    /// </summary>
    /// <returns></returns>
    public static bool IsTestServer_InitRunType()
    {
        return false;
    }

    /// <summary>
    /// 当前 运行环境  判断是否是 测试环境（当前始终返回 false）
    /// </summary>
    /// <returns></returns>
    public static bool IsTestServer_CurRunType()
    {
        return false;
    }

    /// <summary>
    /// Reads url_1 from section web_url_N for run type N, but only when N is from 1 to
    /// run_type_amount; otherwise, or before LoadFile, it returns an empty string. For example, run
    /// type 3 with the default amount of 3 reads web_url_3, while run type 0 yields an empty
    /// string.
    /// </summary>
    public static string GetWebUrl()
    {
        string urlWeb = string.Empty;
        if (m_iRunType >= 1 && m_iRunType <= run_type_amount)
        {
            urlWeb = m_pFileCenterManagerInfo.GetString(string.Format("web_url_{0}", m_iRunType), "url_1", string.Empty);
        }
        return urlWeb;
    }

    /// <summary>
    /// Same section rule as GetWebUrl, reading url_back_1 instead.
    /// </summary>
    public static string GetWebBackUrl()
    {
        string urlWebBack = string.Empty;
        if (m_iRunType >= 1 && m_iRunType <= run_type_amount)
        {
            urlWebBack = m_pFileCenterManagerInfo.GetString(string.Format("web_url_{0}", m_iRunType), "url_back_1", string.Empty);
        }
        return urlWebBack;
    }

    /// <summary>
    /// Same section rule as GetWebUrl, reading url_conf.
    /// </summary>
    public static string GetConfUrl()
    {
        string confUrl = string.Empty;
        if (m_iRunType >= 1 && m_iRunType <= run_type_amount)
        {
            confUrl = m_pFileCenterManagerInfo.GetString(string.Format("web_url_{0}", m_iRunType), "url_conf", string.Empty);
        }
        return confUrl;
    }

    /// <summary>
    /// Same section rule, reading downLoadImageUrl.
    /// </summary>
    public static string GetDownLoadImageUrl()
    {
        string confUrl = string.Empty;
        if (m_iRunType >= 1 && m_iRunType <= run_type_amount)
        {
            confUrl = m_pFileCenterManagerInfo.GetString(string.Format("web_url_{0}", m_iRunType), "downLoadImageUrl", string.Empty);
        }
        return confUrl;
    }

    /// <summary>
    /// 登录成功后  设置 玩家信息 便于首页界面访问
    /// </summary>
    public static void GetUserInfo(ref int iUserId ,ref string strUserToken)
    {
        // Copies the values LoadFile read from the test_user_info section into the caller's
        // variables; the static fields are left unchanged.
        iUserId = m_iUserId;
        strUserToken = m_szUserToken;
    }
}
