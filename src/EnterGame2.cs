using UnityEngine;
using System.Collections;
using System.IO;
using XLua;

[LuaCallCSharp(GenFlag.No)]
public class EnterGame2 : LuaBehaviour {

	private const string TAG = "Activity ";
	protected bool isDebug = false;
	/// <summary>
	/// 这个是自动更新，资源更新进入的LUA框架
	/// </summary>
	protected string _name = "Game2/TestEnter.lua";

	void Awake()
	{
		// Creates the bundle loader before any asset or config work.
		MeLoadBundle.GetInstance();
		string configPath = API.FullPath_SDCardRes + "config.txt";
		if(File.Exists(configPath))
		{
			string configText = File.ReadAllText(configPath);
			// This config value is overridden just below, where printing is forced on.
			CPrint.isPrint = CTools.getBooleanProperty(configText, "isUseLogout", false);
		}
		GameConfig.SetDesignInfo();
		GameConfig.GetScreenWH();
		//设置print 完全开启
		CPrint.isPrint = true;
		//开始初始化 lua 文件
		InitAsstes ();
		HideSplash.Hide ();
	}

	/// <summary>
	/// 初始化外部文件（资源更新检查）
	/// </summary>
	private void InitAsstes() {
		//加载本地所有bundle 版本信息
		AssetFileManager.LoadBundleVersions (InitAsstesContinue, null);
	}

	/// <summary>
	/// Runs after bundle versions are loaded; SD card resources must be prepared before the Lua
	/// entry file runs.
	/// </summary>
	public void InitAsstesContinue(object parame){
		GameConfig.PreDoSDCardRes();
		//初始化LUA框架
		DoFile(_name);
	}

	/// <summary>
	/// Reloads the start.
	/// 这是重启方法
	/// </summary>
	public void ReStart(){
		// Set before the coroutine starts so scripts see a restart during reload.
		isReStart = true;
		StartCoroutine(onReStart());
	}
	/*
	 * 重启应用逻辑
	 * 
	 * 1. 利用coroutine 机制进行重启
	 * 1.1 需要先重新加载框架， 重新加载游戏
	 * 1.2 清理游戏或框架资源，重新加载
	 * 2. 目前已知 LuaTable 需要手动释放. 
	 * 
	 * 3. 整个框架的资源 数据 管理机制尽量由lua自管理. 通过c#只做特定功能的提升性能的方法.
	 */
	private IEnumerator onReStart(){
		//先协程等待
		yield return new WaitForEndOfFrame();
		//清理资源
		if(table!=null){
			// The Lua table is released before the Lua environment is cleaned, one frame apart.
			table.Dispose();
		}
		yield return new WaitForEndOfFrame();
		MessageCenterManager.ClearAll();
		API.CleanLuaEnv();
		CTools.UnLoadAllBundle(true, true);
		yield return new WaitForEndOfFrame();
		// Reuses the normal start path, so reload goes through the same bundle and Lua setup.
		InitAsstes ();
	}

	/// <summary>
	/// 是否重启应用
	/// </summary>
	public static bool isReStart = false;

}
