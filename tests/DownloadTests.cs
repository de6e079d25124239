/*
 * Runs a local GameServer over HTTP and downloads through three paths that Lua drives.
 * BundleResDownload updates the bundles listed in files.zz, WebClientEx saves a file with
 * progress, and DownloadPicture loads images into UITextures. Results collect in Lua globals and
 * are polled with RunUntil or by pumping frames, because the callbacks run on the main thread. The
 * server's Requests queue records every request line and is drained between runs, so counts cover
 * one run. Each test gets its own instance, folder and port, so CutBodyAt or a stopped server
 * never outlives its test.
 */
using System;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using UnityEngine;
using Xunit;

// Downloads from the stand-in server: bundle updates, Lua's file download (WebClientEx), pictures.
public class DownloadTests : IDisposable
{
	/// <summary>
	/// Ends in / because file names are appended by plain concatenation.
	/// </summary>
	readonly string dir = Path.Combine(Path.GetTempPath(), "download-tests-" + Guid.NewGuid().ToString("N")) + "/";
	readonly GameServer.Server server;

	public DownloadTests()
	{
		TestHost.Reset();
		API.CleanLuaEnv();
		CGameSet.StartGameConfig();
		Directory.CreateDirectory(dir);
		server = new GameServer.Server { FilesDir = dir };
		server.Start();
	}

	public void Dispose()
	{
		server.Stop();
		Directory.Delete(dir, true);
	}

	string Url(string name) { return "http://127.0.0.1:" + server.HttpPort + "/files/" + name; }

	/// <summary>
	/// Arguments come in name, text pairs. leaveOpen lets ToArray run after the archive is
	/// disposed, and disposing writes its directory.
	/// </summary>
	static byte[] Zip(string comment, params string[] nameThenText)
	{
		using (var m = new MemoryStream())
		{
			using (var z = new ZipArchive(m, ZipArchiveMode.Create, true))
			{
				z.Comment = comment;
				for (int i = 0; i < nameThenText.Length; i += 2)
					using (var w = new StreamWriter(z.CreateEntry(nameThenText[i]).Open())) w.Write(nameThenText[i + 1]);
			}
			return m.ToArray();
		}
	}

	// Bundles on the server: shaders.zz and ui`main.zz, listed with their sizes in files.zz.
	void Publish(string mainText)
	{
		byte[] shaders = Zip("shaders", "Unlit.shader", "Shader \"Game/Unlit\" {}"), main = Zip("ui`main", "ui`main.txt", mainText);
		File.WriteAllBytes(dir + "shaders.zz", shaders);
		File.WriteAllBytes(dir + "ui`main.zz", main);
		// Each listed line is name:0:size with the zips' real sizes. Republishing with other text
		// changes only ui`main's entry.
		File.WriteAllBytes(dir + "files.zz", Zip("", "files.txt",
			"<files>\r\nshaders:0:" + shaders.Length + "\r\nui`main:0:" + main.Length + "\r\n</files>\r\nui`main:\r\n"));
	}

	// A Lua table on a LuaBehaviour runs the update; a second update fetches only the changed bundle.
	[Fact]
	public void BundleUpdateFromLua()
	{
		AndroidJavaObject.Answers["com.seldavan.sdk.DiskUtils.freeSpace"] = 1000;
		// Removing earlier downloads makes the first update fetch every bundle.
		if (Directory.Exists(CGameSet.resFullPath + "bdResFiles")) Directory.Delete(CGameSet.resFullPath + "bdResFiles", true);
		// Listing UI/Main as a bundle resource lets CTools.Load find it after the update.
		BundleResManage.bundleResList.Add("UI/Main.prefab");
		Publish("first");
		// Each Update call makes a new updater object whose Start resets codes, so codes show only
		// the latest run. ready is cleared so polling waits for that run's OnBundlesReady.
		// InitAssetBundle is called only on Code_NoError.
		TestHost.Lua(@"
			Updater = {}
			function Updater.Start(self)
				self.codes = ''
				self.dl = self.gameObject:AddComponent(typeof(CS.BundleResDownload))
				self.dl:Init(self.this, URL)
				self.dl:GetServerBundleListFile()
			end
			function Updater.OnStartDownloadBd(self) self.codes = self.codes .. 'start,' end
			function Updater.OnDownloadBdResult(self, code)
				self.codes = self.codes .. tostring(code) .. ','
				if code == CS.BundleResDownload.ErrorCode_BundleRes.Code_NoError then self.dl:InitAssetBundle() end
			end
			function Updater.OnBundlesReady(self, code)
				self.ready = tostring(code)
				self.text = CS.CTools.Load('UI/Main').text
				self.shader = CS.BundleResManage.FindShader('Game/Unlit').name
			end
			function Update(url)
				URL = url
				Updater.ready = nil
				CS.UnityEngine.GameObject('updater'):AddComponent(typeof(CS.LuaBehaviour)):setBehaviour(Updater)
			end");
		var update = API.env.Global.Get<Action<string>>("Update");
		try
		{
			update(Url(""));
			Assert.True(TestHost.RunUntil(() => TestHost.Lua("return Updater.ready")[0] != null, 20));
			Assert.Equal(new object[] { "start,Code_NoError,", "Code_NoError", "first", "Game/Unlit" },
				TestHost.Lua("return Updater.codes, Updater.ready, Updater.text, Updater.shader"));

			Publish("second, changed");
			while (server.Requests.TryDequeue(out _)) { }
			update(Url(""));
			Assert.True(TestHost.RunUntil(() => TestHost.Lua("return Updater.ready")[0] != null, 20));
			// Only the list and the changed bundle are requested; the backtick is sent as %60.
			Assert.Equal(new[] { "GET /files/files.zz", "GET /files/ui%60main.zz" }, server.Requests.ToArray());
			Assert.Equal("second, changed", TestHost.Lua("return Updater.text")[0]);

			update(Url("none/"));
			// Read without running frames; the missing list ends the run with no start event.
			Assert.Equal("Code_ServerBdListFileNotFound,", TestHost.Lua("return Updater.codes")[0]);

			// a listed bundle the server lacks: three tries 3 s apart, then Code_DownloadBdFileFail
			File.WriteAllBytes(dir + "files.zz", Zip("", "files.txt", "<files>\r\nui`gone:0:5\r\n</files>\r\n"));
			update(Url(""));
			// Thirty 0.5 s frames give 15 s, enough for three tries 3 s apart.
			TestHost.Frames(30, 0.5f);
			Assert.Equal("start,Code_DownloadBdFileFail,", TestHost.Lua("return Updater.codes")[0]);
			Assert.Equal(3, server.Requests.Count(r => r == "GET /files/ui%60gone.zz"));

			// a bundle whose download breaks off halfway: three tries, then Code_DownloadBdFileFail
			Publish(string.Concat(Enumerable.Range(0, 200).Select(i => Guid.NewGuid())));
			server.CutBodyAt = 1000;
			while (server.Requests.TryDequeue(out _)) { }
			update(Url(""));
			TestHost.Frames(30, 0.5f);
			Assert.Equal("start,Code_DownloadBdFileFail,", TestHost.Lua("return Updater.codes")[0]);
			Assert.Equal(3, server.Requests.Count(r => r == "GET /files/ui%60main.zz"));
		}
		finally
		{
			BundleResManage.Clear();
			BundleResManage.bundleResList.Clear();
		}
	}

	// WebClientEx from Lua: progress and completion on the main thread; a missing file and a malformed URL end in complete(false, error).
	[Fact]
	public void WebClientExDownloadsFromLua()
	{
		// 100000 bytes of the repeating 0..255 pattern.
		File.WriteAllBytes(dir + "data.bin", Enumerable.Range(0, 100000).Select(i => (byte)i).ToArray());
		string path = TestHost.SdCard + "got.bin";
		TestHost.Lua(@"
			results, got, total = {}, 0, 0
			function Down(url, path)
				local wc = CS.WebClientEx(5000)
				wc.progress = function(n, all) got, total = n, all end
				wc.complete = function(ok, err) results[#results + 1] = {ok, err} end
				wc:downFile(url, path)
			end");
		var down = API.env.Global.Get<Action<string, string>>("Down");
		down(Url("data.bin"), path);
		// Polls until the completion has been recorded and progress has reached the full size.
		Assert.True(TestHost.RunUntil(() => (bool)TestHost.Lua("return #results == 1 and got == 100000")[0]));
		// tostring makes the counts compare as text whatever Lua number type they hold.
		Assert.Equal(new object[] { true, null, "100000", "100000" }, TestHost.Lua("return results[1][1], results[1][2], tostring(got), tostring(total)"));
		Assert.Equal(File.ReadAllBytes(dir + "data.bin"), File.ReadAllBytes(path));
		down(Url("missing.bin"), path);
		Assert.True(TestHost.RunUntil(() => Convert.ToInt64(TestHost.Lua("return #results")[0]) == 2));
		down("not a url", path);
		Assert.True(TestHost.RunUntil(() => Convert.ToInt64(TestHost.Lua("return #results")[0]) == 3));
		object[] r = TestHost.Lua("return results[2][1], results[2][2], results[3][1], results[3][2]");
		Assert.Equal(new object[] { false, false }, new[] { r[0], r[2] });
		// Both failures return ok false, with the 404 and the URI problem in the error string.
		Assert.Contains("404", (string)r[1]);
		Assert.Contains("URI", (string)r[3]);
	}

	// A PNG and a GIF reach their UITextures and Lua's callback; a non-image reply is refused; a second request comes from the cache.
	[Fact]
	public void PicturesDownloadAndCache()
	{
		var png = new Texture2D(3, 2, TextureFormat.ARGB32, false);
		png.SetPixel(0, 0, Color.red);
		File.WriteAllBytes(dir + "pic.png", png.EncodeToPNG());
		File.WriteAllBytes(dir + "anim.gif", Convert.FromBase64String("R0lGODlhAQABAIAAAP8AAAAAACwAAAAAAQABAAACAkQBADs="));
		// Not an image: it must be refused, leaving tex[1] empty and saving nothing.
		File.WriteAllText(dir + "note.txt", "not a picture");
		string saved = TestHost.SdCard + "pics/";
		if (Directory.Exists(saved)) Directory.Delete(saved, true);
		TestHost.Lua(@"
			pics = {}
			function Pic(url, path, tex)
				CS.DownloadPicture.DownloadPic(url, path, false, tex, false, function(u, data) pics[#pics + 1] = u .. '=' .. (data and #data or 'nil') return true end)
			end");
		var pic = API.env.Global.Get<Action<string, string, UITexture>>("Pic");
		UITexture[] tex = Enumerable.Range(0, 5).Select(i => new GameObject("pic" + i).AddComponent<UITexture>()).ToArray();
		pic(Url("pic.png"), saved + "a.png", tex[0]);
		pic(Url("note.txt"), saved + "n.png", tex[1]);
		pic(Url("anim.gif"), saved + "g.gif", tex[2]);
		// Only two callbacks arrive, because the text reply produces none.
		Assert.True(TestHost.RunUntil(() => Convert.ToInt64(TestHost.Lua("return #pics")[0]) == 2));
		Assert.Null(tex[1].mainTexture);
		Assert.False(File.Exists(saved + "n.png"));
		// With the server down, the next two requests must be served from the saved files.
		server.Stop();
		pic(Url("pic.png"), saved + "a.png", tex[3]);
		pic(Url("anim.gif"), saved + "g.gif", tex[4]);
		Assert.True(TestHost.RunUntil(() => Convert.ToInt64(TestHost.Lua("return #pics")[0]) == 4));
		// The callback gets the whole file, so the length it records equals the file size.
		string p = Url("pic.png") + "=" + new FileInfo(dir + "pic.png").Length, g = Url("anim.gif") + "=" + new FileInfo(dir + "anim.gif").Length;
		Assert.Equal(new object[] { p, g, p, g }, TestHost.Lua("return table.unpack(pics)"));
		// The PNG shows as 3×2 on tex 0 and 3 and the GIF as 1×1 on tex 2 and 4. The cached PNG
		// keeps its red pixel.
		Assert.Equal(new[] { 3, 2, 1, 1, 3, 2, 1, 1 }, new[] { 0, 2, 3, 4 }.SelectMany(i => new[] { tex[i].mainTexture.width, tex[i].mainTexture.height }));
		Assert.Equal(Color.red, ((Texture2D)tex[3].mainTexture).GetPixel(0, 0));

		// A stalled picture fails at the 5 s watchdog and the next one loads; its late answer calls back no more.
		TcpListener stalled = new TcpListener(IPAddress.Loopback, 0);
		stalled.Start();
		string late = "http://127.0.0.1:" + ((IPEndPoint)stalled.LocalEndpoint).Port + "/late.png";
		pic(late, saved + "late.png", null);
		pic(Url("pic.png"), saved + "a.png", null);
		// These 110 frames must outlast the watchdog. The stalled request reports nil data, and
		// the queued one then loads.
		TestHost.Frames(110);
		byte[] bytes = File.ReadAllBytes(dir + "pic.png");
		using (Socket s = stalled.AcceptSocket())
			s.Send(Encoding.ASCII.GetBytes("HTTP/1.1 200 OK\r\nContent-Type: image/png\r\nContent-Length: " + bytes.Length + "\r\n\r\n").Concat(bytes).ToArray());
		stalled.Stop();
		// Gives the late reply time to arrive before frames are pumped again.
		Thread.Sleep(500);
		TestHost.Frames(3);
		// Exactly two entries from index 5 onward, so the late reply adds no further callback.
		Assert.Equal(new object[] { late + "=nil", p }, TestHost.Lua("return table.unpack(pics, 5)"));

		// A picture answered without a content type is not shown, and the next one still loads.
		TcpListener bare = new TcpListener(IPAddress.Loopback, 0);
		bare.Start();
		// Accepts one connection, reads the request, then answers with no Content-Type header.
		bare.AcceptSocketAsync().ContinueWith(t => { using (Socket s = t.Result) { s.Receive(new byte[4096]); s.Send(Encoding.ASCII.GetBytes("HTTP/1.1 200 OK\r\nContent-Length: " + bytes.Length + "\r\n\r\n").Concat(bytes).ToArray()); } });
		pic("http://127.0.0.1:" + ((IPEndPoint)bare.LocalEndpoint).Port + "/bare.png", saved + "bare.png", null);
		pic(Url("pic.png"), saved + "a.png", null);
		Assert.True(TestHost.RunUntil(() => Convert.ToInt64(TestHost.Lua("return #pics")[0]) == 7));
		bare.Stop();
		// pics[7] belongs to the picture after the bare one, and the bare reply is not saved.
		Assert.Equal(p, TestHost.Lua("return pics[7]")[0]);
		Assert.False(File.Exists(saved + "bare.png"));
	}
}
