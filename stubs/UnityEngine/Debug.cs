// Stand-in for the Unity engine: Debug (thread-safe, to the console), LogType.
using System;

namespace UnityEngine
{
	public enum LogType { Error = 0, Assert = 1, Warning = 2, Log = 3, Exception = 4 }

	public static class Debug
	{
		static readonly object gate = new object();

		static void Write(string prefix, object message)
		{
			string text = prefix + (message == null ? "Null" : message.ToString());
			lock (gate) Console.Out.WriteLine(text);
		}

		public static void Log(object message) => Write("", message);
		public static void LogWarning(object message) => Write("Warning: ", message);
		public static void LogError(object message) => Write("Error: ", message);
		public static void LogError(object message, Object context) => Write("Error: ", message);
		public static void LogException(Exception exception) => Write("Exception: ", exception);
		/// <summary>
		/// This draws nothing, whereas Unity shows the ray in the Scene view.
		/// </summary>
		public static void DrawRay(Vector3 start, Vector3 dir, Color color, float duration) { }
	}
}
