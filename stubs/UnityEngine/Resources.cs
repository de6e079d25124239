// Stand-in for the Unity engine: Resources (assets read from files under AppContext.BaseDirectory + "Resources/").
// A path names a file without its extension (folders and file names matched ignoring case); the extension gives the type:
// .txt .bytes .json .xml .csv or none -> TextAsset; .png .jpg .jpeg .tga .bmp -> Texture2D, followed by its Sprites
// (lines "name: x, y, width, height" of a sidecar "<file>.sprites", pixels from the bottom left; without one, one Sprite of
// the whole image); .wav .mp3 .ogg -> AudioClip (length from a WAV header, else 0); .prefab -> a prefab asset GameObject
// (the file's content is not read: a placeholder stands for the art); .mat -> Material (lines "shader: Name",
// "_Prop: r, g, b, a" or "_Prop: number"); .shader -> Shader (named by its `Shader "Name"` line, else by the file);
// .anim -> AnimationClip. Other files are not assets. FindObjectsOfTypeAll finds the textures not yet destroyed.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;

namespace UnityEngine
{
	public static class Resources
	{
		static readonly Dictionary<string, Object[]> cache = new Dictionary<string, Object[]>();

		public static Object Load(string path) => Load(path, typeof(Object));

		public static Object Load(string path, Type systemTypeInstance) =>
			Files(path).SelectMany(Assets).FirstOrDefault(systemTypeInstance.IsInstanceOfType);

		public static T Load<T>(string path) where T : Object => (T)Load(path, typeof(T));

		public static Object[] LoadAll(string path)
		{
			string dir = Find(path, true);
			IEnumerable<string> files = dir != null ? Directory.GetFiles(dir, "*", SearchOption.AllDirectories).OrderBy(f => f, StringComparer.Ordinal) : Files(path);
			return files.SelectMany(Assets).ToArray();
		}

		public static void UnloadAsset(Object assetToUnload)
		{
			foreach (var key in cache.Where(kv => kv.Value.Contains(assetToUnload)).Select(kv => kv.Key).ToList()) cache.Remove(key);
		}

		public static Object[] FindObjectsOfTypeAll(Type type)
		{
			lock (Texture.made) return Texture.made.Where(t => !t.m_destroyed && type.IsInstanceOfType(t)).ToArray();
		}

		public static AsyncOperation UnloadUnusedAssets()
		{
			cache.Clear();
			return new AsyncOperation();
		}

		static Object[] Assets(string file)
		{
			if (!cache.TryGetValue(file, out var a) || a.Any(o => o == null))
				cache[file] = a = AssetFile.Make(Path.GetFileName(file), File.ReadAllBytes(file), s => File.Exists(file + s) ? File.ReadAllBytes(file + s) : null);
			return a;
		}

		// path walked one folder at a time, ignoring case; the last part names a folder (dir) or files of any extension
		static string Find(string path, bool dir)
		{
			string at = Path.Combine(AppContext.BaseDirectory, "Resources");
			var parts = (path ?? "").Replace('\\', '/').Split('/', StringSplitOptions.RemoveEmptyEntries);
			for (int i = 0; i < parts.Length - (dir ? 0 : 1); i++)
			{
				if (!Directory.Exists(at)) return null;
				at = Directory.GetDirectories(at).OrderBy(d => d, StringComparer.Ordinal).FirstOrDefault(d => string.Equals(Path.GetFileName(d), parts[i], StringComparison.OrdinalIgnoreCase));
				if (at == null) return null;
			}
			return Directory.Exists(at) ? at : null;
		}

		static IEnumerable<string> Files(string path)
		{
			string dir = Find(path, false), name = Path.GetFileName((path ?? "").Replace('\\', '/'));
			if (dir == null || name.Length == 0) return Enumerable.Empty<string>();
			return Directory.GetFiles(dir).OrderBy(f => f, StringComparer.Ordinal)
				.Where(f => string.Equals(Path.GetFileNameWithoutExtension(f), name, StringComparison.OrdinalIgnoreCase));
		}
	}

	// Typing of asset files by extension, shared by Resources and AssetBundle: the main asset first, then its sub-assets.
	internal static class AssetFile
	{

		internal static Object[] Make(string fileName, byte[] data, Func<string, byte[]> sidecar)
		{
			string name = Path.GetFileNameWithoutExtension(fileName), ext = Path.GetExtension(fileName).ToLowerInvariant();
			switch (ext)
			{
				case "": case ".txt": case ".bytes": case ".json": case ".xml": case ".csv":
					return new Object[] { new TextAsset(name, data) };
				case ".png": case ".jpg": case ".jpeg": case ".tga": case ".bmp":
					var tex = new Texture2D(2, 2) { name = name };
					tex.LoadImage(data);
					var list = new List<Object> { tex };
					byte[] sheet = sidecar(".sprites");
					if (sheet == null) list.Add(new Sprite(name, tex, new Rect(0, 0, tex.width, tex.height)));
					else foreach (var line in Lines(Text(sheet)))
					{
						int c = line.IndexOf(':');
						if (c < 0) continue;
						var n = line.Substring(c + 1).Split(',').Select(s => float.Parse(s, CultureInfo.InvariantCulture)).ToArray();
						list.Add(new Sprite(line.Substring(0, c).Trim(), tex, new Rect(n[0], n[1], n[2], n[3])));
					}
					return list.ToArray();
				case ".wav": case ".mp3": case ".ogg":
					return new Object[] { new AudioClip(name, ext == ".wav" ? WavLength(data) : 0) };
				case ".prefab":
					return new Object[] { GameObject.CreateAsset(name) };
				case ".mat":
					return new Object[] { Material.Parse(name, Lines(Text(data))) };
				case ".shader":
					var m = Regex.Match(Text(data), "^\\s*Shader\\s+\"([^\"]+)\"");
					return new Object[] { new Shader(m.Success ? m.Groups[1].Value : name) };
				case ".anim":
					return new Object[] { new AnimationClip(name) };
			}
			return new Object[0];
		}

		internal static string Text(byte[] data) => new StreamReader(new MemoryStream(data), Encoding.UTF8, true).ReadToEnd();

		internal static IEnumerable<string> Lines(string text) =>
			text.Split('\n').Select(l => l.Trim()).Where(l => l.Length > 0 && !l.StartsWith("#"));

		static float WavLength(byte[] d)
		{
			if (d.Length < 12 || Encoding.ASCII.GetString(d, 0, 4) != "RIFF" || Encoding.ASCII.GetString(d, 8, 4) != "WAVE") return 0;
			int byteRate = 0;
			for (long at = 12; at + 8 <= d.Length; at += 8 + (((uint)BitConverter.ToInt32(d, (int)at + 4) + 1L) & ~1L))
			{
				string id = Encoding.ASCII.GetString(d, (int)at, 4);
				uint size = (uint)BitConverter.ToInt32(d, (int)at + 4);
				if (id == "fmt " && at + 20 <= d.Length) byteRate = BitConverter.ToInt32(d, (int)at + 16);
				if (id == "data") return byteRate > 0 ? (float)size / byteRate : 0;
			}
			return 0;
		}
	}
}
