// Stand-in for the Unity engine: PlayerPrefs (kept in memory, written by Save to PlayerPrefs.json under Application.persistentDataPath).
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text.Json;

namespace UnityEngine
{
	public static class PlayerPrefs
	{
		static Dictionary<string, string> prefs;
		static string loadedFrom;

		static string FilePath => Path.Combine(Application.persistentDataPath, "PlayerPrefs.json");

		// values are stored with a type letter: i (int), f (float), s (string)
		static Dictionary<string, string> Prefs
		{
			get
			{
				// The store is reloaded from file whenever Application.persistentDataPath changes,
				// so values set and not yet saved are dropped, while Unity keeps one store
				// regardless of that path.
				if (prefs == null || loadedFrom != Application.persistentDataPath)
				{
					loadedFrom = Application.persistentDataPath;
					prefs = File.Exists(FilePath) ? JsonSerializer.Deserialize<Dictionary<string, string>>(File.ReadAllText(FilePath)) : new Dictionary<string, string>();
				}
				return prefs;
			}
		}

		static string Get(string key, char type) => Prefs.TryGetValue(key, out var v) && v.Length > 0 && v[0] == type ? v.Substring(1) : null;

		public static int GetInt(string key, int defaultValue) =>
			int.TryParse(Get(key, 'i'), NumberStyles.Integer, CultureInfo.InvariantCulture, out int v) ? v : defaultValue;

		public static float GetFloat(string key, float defaultValue) =>
			float.TryParse(Get(key, 'f'), NumberStyles.Float, CultureInfo.InvariantCulture, out float v) ? v : defaultValue;

		public static string GetString(string key, string defaultValue) => Get(key, 's') ?? defaultValue;

		public static void SetInt(string key, int value) => Prefs[key] = "i" + value.ToString(CultureInfo.InvariantCulture);
		public static void SetFloat(string key, float value) => Prefs[key] = "f" + value.ToString("R", CultureInfo.InvariantCulture);
		public static void SetString(string key, string value) => Prefs[key] = "s" + value;

		public static void Save()
		{
			Directory.CreateDirectory(Application.persistentDataPath);
			File.WriteAllText(FilePath, JsonSerializer.Serialize(Prefs));
		}
	}
}
