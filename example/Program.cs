// The host's part (plays the Unity player): points the device's SD card at a folder (and answers its
// free space in MB), creates the boot GameObject with EnterGame2 and runs frames until
// Application.Quit or the frame count, then ends the process as the player does.
// Usage: dotnet run --project example -- <sdcard-folder> [frames]
using System;
using System.Diagnostics;
using System.IO;
using System.Threading;
using UnityEngine;

class Program
{
	static void Main(string[] args)
	{
		string sdCard = Path.GetFullPath(args.Length > 0 ? args[0] : "sdcard");
		int frames = args.Length > 1 ? int.Parse(args[1]) : -1;
		Directory.CreateDirectory(sdCard);
		AndroidJavaObject.Answers["com.base.AndroidApi.GetSDResPath"] = sdCard;
		AndroidJavaObject.Answers["com.seldavan.sdk.DiskUtils.freeSpace"] = (int)(new DriveInfo(sdCard).AvailableFreeSpace >> 20);

		new GameObject("EnterGame2").AddComponent<EnterGame2>();
		Stopwatch clock = Stopwatch.StartNew();
		double last = 0;
		for (int i = 0; i != frames; i++)
		{
			Thread.Sleep(1000 / 30);
			double now = clock.Elapsed.TotalSeconds;
			EngineLoop.RunFrame((float)(now - last));
			last = now;
			if (EngineLoop.QuitRequested) break;
		}
		Environment.Exit(0);
	}
}
