/*
 * Boots EnterGame2, which runs the packaged TestEnter entry, then has ReStart load an entry from
 * the SD card in a new Lua environment. The other tests run StartGameConfig from Lua and check the
 * SD card folder and switches it sets. They also check that writeLog and DelLog honour the log
 * switch and the deletion record.
 */
using System;
using System.IO;
using UnityEngine;
using XLua;
using Xunit;

// Start and restart, runtime switches and logging, as the boot scene and Lua run them.
public class StartTests
{
	[Fact]
	public void BootRunsThePackagedEntryAndRestartRunsTheSdCardOneInAFreshLuaEnv()
	{
		TestHost.Reset();
		API.CleanLuaEnv();
		string sdEntry = TestHost.SdCardRes + "Game2/TestEnter.lua";
		Directory.CreateDirectory(Path.GetDirectoryName(sdEntry));
		// No SD card entry may exist at boot, so the packaged one runs.
		File.Delete(sdEntry);
		StringWriter log = new StringWriter();
		TextWriter console = Console.Out;
		// The packaged entry's start line is read from the captured console output.
		Console.SetOut(log);
		EnterGame2 boot;
		try
		{
			boot = new GameObject("EnterGame2").AddComponent<EnterGame2>();
			TestHost.Frames(1);
		}
		finally
		{
			Console.SetOut(console);
		}
		Assert.Contains("TestEnter: Lua side started", log.ToString());
		Assert.Equal("1", GameConfig.ver_Res);

		File.WriteAllText(sdEntry, "return { from = 'sdcard', Start = function(self) starts = (starts or 0) + 1 end }");
		try
		{
			TestHost.Lua("marker = 1 CS.UnityEngine.GameObject.Find('EnterGame2'):GetComponent(typeof(CS.EnterGame2)):ReStart()");
			TestHost.Frames(5);
			Assert.Equal("sdcard", boot.GetChunk().Get<string>("from"));
			Assert.Equal(1L, API.env.Global.Get<long>("starts"));
			// The global set before ReStart is gone, showing the environment was replaced.
			Assert.Null(API.env.Global.Get<object>("marker"));
		}
		finally
		{
			File.Delete(sdEntry);
		}
	}

	[Fact]
	public void StartGameConfigFromLuaCreatesTheDataFolderAndReadsSwitches()
	{
		TestHost.Reset();
		TestHost.Lua("CS.CGameSet.StartGameConfig()");
		Assert.Equal(TestHost.SdCardRes, CGameSet.resFullPath);
		Assert.True(File.Exists(CGameSet.resFullPath + ".nomedia"));
		Assert.True(CGameSet.isWriteGameLog);
		Assert.True(CGameSet.isShowDebugInfo);
		Assert.Equal(1, CGameSet.m_iRunType_Debug);
		Assert.Equal(CenterServerManage.m_iUserId, GlobalData.userId);
	}

	[Fact]
	public void ToolLogIsWrittenOnlyWhenOnOrForcedAndOldLogsAreDeleted()
	{
		TestHost.Reset();
		CGameSet.StartGameConfig();
		string file = GameLog.GetLogFileName("Test_");
		string path = CGameSet.resFullPath + "logs/" + file;
		CTools.deleteFile(path);
		try
		{
			CGameSet.isWriteGameLog = false;
			// With logging off an unforced write is skipped; the forced write from Lua also
			// records the user id.
			CTools.writeLog(CGameSet.resFullPath, file, "skipped");
			Assert.False(File.Exists(path));
			TestHost.Lua("CS.CTools.writeLog(CS.CGameSet.resFullPath, '" + file + "', 'forced', true)");
			Assert.Contains("forced", File.ReadAllText(path));
			Assert.Contains("userId=" + GlobalData.userId, File.ReadAllText(path));
		}
		finally
		{
			CGameSet.isWriteGameLog = true;
		}

		// With the record emptied, DelLog deletes the existing log, while a second call right
		// after leaves a newly written one in place.
		PlayerPrefs.SetString(GameLog.name_Record_DelLog, string.Empty);
		GameLog.DelLog();
		Assert.False(File.Exists(path));
		CTools.writeLog(CGameSet.resFullPath, file, "kept");
		GameLog.DelLog();
		Assert.True(File.Exists(path));
	}
}
