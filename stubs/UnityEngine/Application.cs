// Stand-in for the Unity engine: Application (paths, platform and reachability are settings of the host), RuntimePlatform, NetworkReachability.
using System;
using System.IO;

namespace UnityEngine
{
	public enum RuntimePlatform { WindowsPlayer = 2, WindowsEditor = 7, IPhonePlayer = 8, Android = 11, WP8Player = 21 }

	public enum NetworkReachability { NotReachable = 0, ReachableViaCarrierDataNetwork = 1, ReachableViaLocalAreaNetwork = 2 }

	public static class Application
	{
		public delegate void LogCallback(string condition, string stackTrace, LogType type);
		public delegate void AdvertisingIdentifierCallback(string advertisingId, bool trackingEnabled, string errorMsg);

		public static string dataPath { get; set; } = Path.TrimEndingDirectorySeparator(AppContext.BaseDirectory);
		public static string streamingAssetsPath { get; set; } = Path.Combine(AppContext.BaseDirectory, "StreamingAssets");
		public static string persistentDataPath { get; set; } = Path.Combine(Path.GetTempPath(), "GamePersistentData");
		public static RuntimePlatform platform { get; set; } = RuntimePlatform.Android;
		public static NetworkReachability internetReachability { get; set; } = NetworkReachability.ReachableViaLocalAreaNetwork;
		public static bool isPlaying => true;
		public static bool runInBackground { get; set; }
		public static int targetFrameRate { get; set; } = -1;

		// No renderer exists, so there is no picture to write.
		public static void CaptureScreenshot(string filename) => Debug.Log("CaptureScreenshot: nothing rendered, " + filename + " not written");

		/// <summary>
		/// This only logs the link, whereas Unity opens it with the system's handler.
		/// </summary>
		public static void OpenURL(string url) => Debug.Log("OpenURL: " + url);

		/// <summary>
		/// This only sets a flag and the process keeps running, unlike Unity's Quit.
		/// </summary>
		public static void Quit() => EngineLoop.QuitRequested = true;
	}
}
