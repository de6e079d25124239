/*
 * Writes zipped bundles into the resource folder and loads them from Lua and C#. The first test
 * checks dependency loading, group tags, unloading by group, name and all, and the asynchronous
 * loader's next-frame callback. A second test covers downloaded plain bundles with a missing
 * dependency, and a third a bundle that does not exist. BundleTable is shared across tests, so
 * tests clear it at the start and in finally.
 */
using System.IO;
using System.Linq;
using System.IO.Compression;
using System.Text;
using UnityEngine;
using Xunit;

// Encrypted bundles with dependencies and groups, loaded from Lua through CToolsWrap and MeLoadBundle.
public class BundleTests
{
	// A bundle as the engine stand-in reads it (a zip of assets, named by its comment), encrypted by API.Encrypt unless plain.
	static void WriteBundle(string dir, string name, string entry, string text, bool plain = false)
	{
		// leaveOpen is true so the stream outlives the archive. Disposing the archive first writes
		// its directory, which ToArray must include.
		MemoryStream ms = new MemoryStream();
		using (ZipArchive zip = new ZipArchive(ms, ZipArchiveMode.Create, true))
		{
			zip.Comment = name;
			using (StreamWriter w = new StreamWriter(zip.CreateEntry(entry).Open())) w.Write(text);
		}
		byte[] bytes = ms.ToArray();
		if (!plain) API.Encrypt(ref bytes);
		File.WriteAllBytes(dir + name, bytes);
	}

	[Fact]
	public void BundlesLoadWithDependenciesAndUnloadByGroupNameAndAll()
	{
		TestHost.Reset();
		API.CleanLuaEnv();
		CTools.UnLoadAllBundle(true, true);
		string dir = TestHost.SdCardRes + "AssetBundles/";
		Directory.CreateDirectory(dir);
		// The manifest entry makes ui.ab depend on common.ab.
		WriteBundle(dir, "AssetBundles", "AssetBundleManifest", "ui.ab: common.ab\n");
		WriteBundle(dir, "ui.ab", "panel.txt", "panel");
		WriteBundle(dir, "common.ab", "font.txt", "font");
		try
		{
			// Names are lowercased and given .ab ('UI' becomes ui.ab). Group 5 also reaches the
			// dependency common.ab.
			object[] r = TestHost.Lua(@"
				CS.CTools.InitManifest()
				local ui = CS.CTools.LoadBundleSync('UI', 5)
				local txt = CS.CTools.LoadBundleSync('txt')
				return CS.CTools.ReadTxtFileFromBundle(ui, 'panel.txt'), CS.CTools.ReadTxtFileFromBundle(txt, 'ver.txt')");
			Assert.Equal("panel", r[0]);
			Assert.Equal("ver=1\r\n", r[1]);
			Assert.Equal(5, ((BundleObj)API.BundleTable["common.ab"]).group);

			CTools.UnLoadBundleByGroup(5, true, true);
			Assert.Equal(new[] { "txt.ab" }, API.BundleTable.Keys.Cast<string>());
			// With false as the last argument the entry stays in the table; only true removes it.
			CTools.UnLoadBundleByName("txt", true, false);
			Assert.True(API.BundleTable.ContainsKey("txt.ab"));
			CTools.UnLoadBundleByName("txt", true, true);
			Assert.Empty(API.BundleTable.Keys);

			TestHost.Lua(@"CS.MeLoadBundle.GetInstance():StartLoadBundle('common', function(path, ab, param)
				loaded = CS.CTools.ReadTxtFileFromBundle(ab, 'font.txt') .. param end, '!')");
			// Nothing is loaded until a frame runs; the callback then appends its param to the
			// text.
			Assert.Null(API.env.Global.Get<string>("loaded"));
			TestHost.Frames(1);
			Assert.Equal("font!", API.env.Global.Get<string>("loaded"));
			TestHost.Lua("CS.MeLoadBundle.GetInstance():UnLoadAllBundle()");
			Assert.Empty(API.BundleTable.Keys);
			// Unloading UI by name leaves its dependency common.ab loaded.
			TestHost.Lua("local m = CS.MeLoadBundle.GetInstance() m:LoadBundle('UI', nil, nil) m:UnLoadBundle('UI')");
			Assert.Equal(new[] { "common.ab" }, API.BundleTable.Keys.Cast<string>());
		}
		finally
		{
			CTools.UnLoadAllBundle(true, true);
			AssetFileManager.LoadBundleVersions_ClearCache();
			Directory.Delete(dir, true);
		}
	}

	// Downloaded bundles (plain <id>.dat): a resource whose dependency or own bundle failed to load still unloads, with the rest.
	[Fact]
	public void DownloadedBundlesUnloadWhenOneFailedToLoad()
	{
		TestHost.Reset();
		API.CleanLuaEnv();
		string dir = TestHost.SdCard + "bdResFilesUnload/";
		Directory.CreateDirectory(dir);
		WriteBundle(dir, "shaders.dat", "Unlit.shader", "Shader \"Game/Unlit\" {}", true);
		// ui`main depends on ui`font, which has no file, and UI/Gone has no bundle at all.
		WriteBundle(dir, "ui`main.dat", "ui`main.txt", "main", true);
		BundleResManage.bundleResList.AddRange(new[] { "UI/Main.prefab", "UI/Gone.prefab" });
		try
		{
			Assert.True(BundleResManage.Init(dir, new[] { "ui`main:ui`font" }));
			object[] r = TestHost.Lua(@"local main, gone = CS.CTools.Load('UI/Main'), CS.CTools.Load('UI/Gone')
				local text = main.text
				CS.BundleResManage.UnloadBundle('UI/Main', true)
				CS.BundleResManage.UnloadBundle('UI/Gone', true)
				return text, main, gone, CS.BundleResManage.GetCachedObj('UI/Main')");
			// The cast to UnityEngine.Object makes == report the unloaded asset as null.
			Assert.Equal(("main", true, null, null), (r[0], (Object)r[1] == null, r[2], r[3]));
		}
		finally
		{
			BundleResManage.Clear();
			BundleResManage.bundleResList.Clear();
			Directory.Delete(dir, true);
		}
	}

	[Fact]
	public void MissingBundleIsNullAndLeavesNoLoadStackBehind()
	{
		TestHost.Reset();
		Assert.Null(CTools.LoadBundleSync("nothing"));
		// A failed load leaves nothing on the load stack.
		Assert.False(API.isInLoadStack("nothing.ab"));
	}
}
