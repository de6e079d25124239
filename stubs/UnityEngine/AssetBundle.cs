// Stand-in for the Unity engine: AssetBundle and AssetBundleManifest in a plain format.
// A bundle is a zip file whose entries are the assets, by path (e.g. "Assets/UI/main.prefab", "lightmap.txt"); its name is
// the zip's comment. LoadAsset(name) matches, ignoring case, the full entry path, the entry's file name, or that name without
// extension, and types the entry by extension as Resources does (a "<entry>.sprites" entry lists an image's Sprites).
// The entry named "AssetBundleManifest" is the manifest: lines "bundleName: dep1, dep2" give each bundle's direct dependencies;
// a line "AssetBundlesWithVariant: a.hd, b.sd" lists the bundles that are variants ("name.variant"). Lines starting with '#'
// are comments.
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Linq;

namespace UnityEngine
{
	public sealed class AssetBundle : Object
	{
		ZipArchive zip;
		readonly Dictionary<string, Object[]> loaded = new Dictionary<string, Object[]>();

		AssetBundle() { }

		public static AssetBundle LoadFromMemory(byte[] binary)
		{
			try
			{
				var zip = new ZipArchive(new MemoryStream(binary), ZipArchiveMode.Read);
				return new AssetBundle { zip = zip, name = zip.Comment };
			}
			catch (InvalidDataException) { return null; }
		}

		public Object LoadAsset(string name) => Entry(name).FirstOrDefault();

		public T LoadAsset<T>(string name) where T : Object => Entry(name).OfType<T>().FirstOrDefault();

		public Object[] LoadAssetWithSubAssets(string name, Type type) => Entry(name).Where(type.IsInstanceOfType).ToArray();

		public Object[] LoadAllAssets() => zip == null ? new Object[0] : Entries().SelectMany(Assets).ToArray();

		public void Unload(bool unloadAllLoadedObjects)
		{
			if (unloadAllLoadedObjects) foreach (var o in loaded.Values.SelectMany(a => a)) DestroyImmediate(o);
			loaded.Clear();
			zip?.Dispose();
			zip = null;
			DestroyImmediate(this);
		}

		IEnumerable<ZipArchiveEntry> Entries() =>
			zip.Entries.Where(e => e.Name.Length > 0 && !e.FullName.EndsWith(".sprites", StringComparison.OrdinalIgnoreCase));

		Object[] Entry(string name)
		{
			if (zip == null || name == null) return new Object[0];
			name = name.Replace('\\', '/');
			var e = Entries().FirstOrDefault(x => x.FullName.Equals(name, StringComparison.OrdinalIgnoreCase))
				?? Entries().FirstOrDefault(x => x.Name.Equals(name, StringComparison.OrdinalIgnoreCase))
				?? Entries().FirstOrDefault(x => Path.GetFileNameWithoutExtension(x.Name).Equals(name, StringComparison.OrdinalIgnoreCase));
			return e == null ? new Object[0] : Assets(e);
		}

		Object[] Assets(ZipArchiveEntry e)
		{
			if (loaded.TryGetValue(e.FullName, out var a)) return a;
			if (e.FullName == "AssetBundleManifest") a = new Object[] { new AssetBundleManifest(AssetFile.Lines(AssetFile.Text(Read(e)))) };
			else a = AssetFile.Make(e.Name, Read(e), s => zip.GetEntry(e.FullName + s) is ZipArchiveEntry x ? Read(x) : null);
			return loaded[e.FullName] = a;
		}

		static byte[] Read(ZipArchiveEntry e)
		{
			using (var s = e.Open()) using (var m = new MemoryStream()) { s.CopyTo(m); return m.ToArray(); }
		}
	}

	public sealed class AssetBundleManifest : Object
	{
		readonly Dictionary<string, string[]> deps = new Dictionary<string, string[]>(StringComparer.OrdinalIgnoreCase);
		readonly string[] variants = new string[0];

		internal AssetBundleManifest(IEnumerable<string> lines)
		{
			name = "AssetBundleManifest";
			foreach (var line in lines)
			{
				int c = line.IndexOf(':');
				if (c < 0) continue;
				var list = line.Substring(c + 1).Split(',').Select(s => s.Trim()).Where(s => s.Length > 0).ToArray();
				if (line.Substring(0, c).Trim() == "AssetBundlesWithVariant") variants = list;
				else deps[line.Substring(0, c).Trim()] = list;
			}
		}

		public string[] GetAllAssetBundlesWithVariant() => (string[])variants.Clone();

		public string[] GetAllDependencies(string assetBundleName)
		{
			var all = new List<string>();
			void Add(string b)
			{
				if (!deps.TryGetValue(b, out var ds)) return;
				foreach (var d in ds)
					if (!all.Contains(d) && !d.Equals(assetBundleName, StringComparison.OrdinalIgnoreCase)) { all.Add(d); Add(d); }
			}
			Add(assetBundleName);
			return all.ToArray();
		}
	}
}
