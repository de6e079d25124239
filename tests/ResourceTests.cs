/*
 * Lua loads prefabs from Resources and from a bundle, places instances and draws from PoolManager.
 * TestBundles writes the bundles the code reads: a zip of the given entries, with the bundle name
 * as its comment, encrypted by API.Encrypt and saved as FullPath_SDCardBdRes + name +
 * assetbundle_extension. Wav builds a mono 8-bit WAV.
 */
using System;
using System.IO;
using System.IO.Compression;
using System.Text;
using UnityEngine;
using Xunit;

// Lua loads prefabs from Resources/ and from a bundle and places instances.
public class ResourceTests
{
	[Fact]
	public void PrefabsFromResourcesAndBundlesPlacedFromLua()
	{
		TestHost.Reset();
		TestBundles.Write("res_ui", "Assets/UI/Panel.prefab", "");
		object[] r = TestHost.Lua(@"
			local V = CS.UnityEngine.Vector3
			local parent = CS.UnityEngine.GameObject('parent')
			parent.transform.position = V(10, 0, 0)
			local a = CS.CTools.makeInstance('Prefabs/Blank', parent.transform, V(1, 2, 3))
			local b = CS.CTools.Instantiate(a, parent.transform, V(0, 1, 0), V(2, 2, 2))
			local panel = CS.CTools.LoadGameObject('UI/Panel', 'res_ui')
			local c = CS.CTools.Attach(CS.CTools.Instantiate(panel, nil, V(0, 0, 0), V(1, 1, 1)).transform, nil, 5, 0, 0, 0, 90, 0, 3, 3, 3)
			return CS.CTools.Load('Prefabs/Blank'), a, b, panel, c, CS.CTools.Load(CS.CTools.LoadBundleSync('res_ui'), 'Panel')");
		GameObject a = (GameObject)r[1], b = (GameObject)r[2];
		Assert.Equal("Blank", ((GameObject)r[0]).name);
		Assert.Equal(("Blank(Clone)", new Vector3(11, 2, 3), Vector3.one), (a.name, a.transform.position, a.transform.localScale));
		Assert.Equal(("Blank(Clone)(Clone)", new Vector3(10, 1, 0), new Vector3(2, 2, 2)), (b.name, b.transform.position, b.transform.localScale));
		Assert.Equal("Panel", ((GameObject)r[3]).name);
		Transform c = (Transform)r[4];
		Assert.Equal(("Panel(Clone)", new Vector3(5, 0, 0), 90.0, new Vector3(3, 3, 3)), (c.name, c.position, Math.Round(c.eulerAngles.y, 3), c.localScale));
		Assert.Same(r[3], r[5]);
		// The third pooled load must give a new object, and the fourth must give the third one
		// again.
		Assert.Equal(true, TestHost.Lua(@"local P, V = CS.PoolManager, CS.UnityEngine.Vector3.zero P.ClearPool()
			local a = P.loadGameOject('Prefabs/Blank', nil, V, true) P.loadGameOject('Prefabs/Blank', nil, V, false)
			local c = P.loadGameOject('Prefabs/Blank', nil, V, true) return c ~= a and P.loadGameOject('Prefabs/Blank', nil, V, true) == c")[0]);
	}
}

// Encrypted bundles on the SD card, as CTools.LoadBundleSync reads them: name -> SDCardRes/AssetBundles/<name>.ab.
static class TestBundles
{
	public static void Write(string name, params object[] entryThenContent)
	{
		using (var m = new MemoryStream())
		{
			// leaveOpen keeps the stream usable after the archive is disposed, which is when the
			// zip's central directory gets written.
			using (var z = new ZipArchive(m, ZipArchiveMode.Create, true))
			{
				z.Comment = name;
				for (int i = 0; i < entryThenContent.Length; i += 2)
				{
					// A byte[] is stored as is; anything else is taken as a string and UTF-8
					// encoded.
					byte[] data = entryThenContent[i + 1] as byte[] ?? Encoding.UTF8.GetBytes((string)entryThenContent[i + 1]);
					using (var s = z.CreateEntry((string)entryThenContent[i]).Open()) s.Write(data, 0, data.Length);
				}
			}
			byte[] bytes = m.ToArray();
			API.Encrypt(ref bytes);
			Directory.CreateDirectory(API.FullPath_SDCardBdRes);
			File.WriteAllBytes(API.FullPath_SDCardBdRes + name + API.assetbundle_extension, bytes);
		}
	}

	// A silent mono 8-bit WAV of the given length (8000 bytes a second).
	public static byte[] Wav(int seconds)
	{
		var m = new MemoryStream();
		var w = new BinaryWriter(m);
		int size = 8000 * seconds;
		w.Write(Encoding.ASCII.GetBytes("RIFF"));
		// The RIFF size counts the 36 header bytes after this field plus the data: 2 seconds give
		// 16000 data bytes and a size of 16036.
		w.Write(36 + size);
		w.Write(Encoding.ASCII.GetBytes("WAVEfmt "));
		w.Write(16);
		w.Write((short)1);
		w.Write((short)1);
		w.Write(8000);
		w.Write(8000);
		w.Write((short)1);
		w.Write((short)8);
		w.Write(Encoding.ASCII.GetBytes("data"));
		w.Write(size);
		w.Write(new byte[size]);
		return m.ToArray();
	}
}
