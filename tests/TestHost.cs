using System;
using System.IO;
using System.Threading;
using UnityEngine;

// Shared by the tests: the SD card the device stand-in reports, running frames, running Lua.
static class TestHost
{
	public static readonly string SdCard = Path.Combine(Path.GetTempPath(), "game-tests-sdcard-" + Environment.ProcessId) + "/";

	public static readonly string SdCardRes = SdCard + "SDCardRes/";

	// Resets the engine (which also clears the device's answers) and points the SD card at SdCard,
	// whose config.txt and debug.txt turn on the tool log and choose run type 1.
	public static void Reset()
	{
		EngineLoop.Reset();
		Directory.CreateDirectory(SdCardRes);
		File.WriteAllText(SdCardRes + "config.txt", "isWriteToolsLog=1\r\nisShowDebugInfo=1\r\n");
		File.WriteAllText(SdCardRes + "debug.txt", "m_iRunType=1\r\n");
		AndroidJavaObject.Answers["com.base.AndroidApi.GetSDResPath"] = SdCard.TrimEnd('/');
	}

	public static void Frames(int n, float dt = 0.05f)
	{
		for (int i = 0; i < n; i++) EngineLoop.RunFrame(dt);
	}

	// Runs frames while real time passes (for threads and sockets) until done() or the time is up.
	public static bool RunUntil(Func<bool> done, float seconds = 10, float dt = 0.02f)
	{
		DateTime end = DateTime.Now.AddSeconds(seconds);
		while (!done())
		{
			if (DateTime.Now > end) return false;
			Thread.Sleep((int)(dt * 1000));
			EngineLoop.RunFrame(dt);
		}
		return true;
	}

	public static object[] Lua(string chunk)
	{
		return API.env.DoString(chunk);
	}
}
