/*
 * Drives CTools and LoadFileUtil through Lua against real files under TestHost's SD card folder.
 * It writes, reads, hashes and classifies files, reads a text table from Builds/Txt, and checks
 * and extracts one entry from a zip that Application.dataPath names. Application.dataPath is
 * static and read by the code under test, so each test that repoints it restores it in a finally
 * block.
 */
using System.IO;
using System.IO.Compression;
using UnityEngine;
using Xunit;

// Files, checksums and unzipping from the package, as Lua reaches them through CToolsWrap.
public class FileTests
{
	[Fact]
	public void FilesAreWrittenCheckedAndHashed()
	{
		TestHost.Reset();
		string dir = TestHost.SdCard + "files/";
		CTools.DeleteDirectory(dir, true, true, true);
		Texture2D tex = new Texture2D(2, 2);
		// A PNG written from C# gives Lua a binary file: CheckIsTextFile returns false for it and
		// CheckFileExtension reports PNG.
		CTools.writeFileFromBytes(tex.EncodeToPNG(), dir + "pic.png");
		// The a/b/ folders do not exist yet, so the expected read shows WriteFileFromString
		// creating them.
		object[] r = TestHost.Lua(@"local dir = '" + dir + @"'
			CS.CTools.WriteFileFromString('123456789', dir .. 'a/b/t.txt')
			CS.CTools.CreateFile(dir .. 'made.txt') CS.CTools.WriteFileFromString('made', dir .. 'made.txt')
			local t = dir .. 'a/b/t.txt'
			return CS.CTools.ReadTxtFile(t), CS.CTools.GetFileCrcString(t), CS.CTools.GetMD5FromFilePath(t),
				CS.CTools.CheckIsTextFile(t), CS.CTools.CheckIsTextFile(dir .. 'pic.png'),
				CS.CTools.CheckFileExtension(dir .. 'pic.png') == CS.CTools.FileExtension.PNG,
				CS.CTools.replaceFileNameSuffix('x/pic.png'), CS.CTools.findFile(t), CS.CTools.readUTFFile(dir .. 'a/b/t.bin'), CS.CTools.ReadTxtFile(dir .. 'made.txt')");
		Assert.Equal(new object[] { "123456789", "CBF43926", "255c53cd02b1ada258a80ce31b4f609b", true, false, true, "x/pic.gf", true, "123456789", "made" }, r);

		// With false as the first flag the folder itself remains; GetFileSystemEntries would throw
		// on a missing folder, so the next line checks that it is emptied, not removed.
		Assert.True(CTools.DeleteDirectory(dir, false, true, true));
		Assert.Empty(Directory.GetFileSystemEntries(dir));
	}

	[Fact]
	public void DataTextIsReadFromBuildsTxt()
	{
		TestHost.Reset();
		string dataPath = Application.dataPath;
		Application.dataPath = TestHost.SdCard + "data";
		try
		{
			Directory.CreateDirectory(Application.dataPath + "/Builds/Txt");
			File.WriteAllText(Application.dataPath + "/Builds/Txt/levels.txt", "1,2,3");
			Assert.Equal(new object[] { "1,2,3", null }, TestHost.Lua("return CS.LoadFileUtil.LoadTxtData('levels.txt'), CS.LoadFileUtil.LoadTxtData('none.txt')"));
		}
		finally { Application.dataPath = dataPath; }
	}

	[Fact]
	public void OneEntryIsUnzippedFromThePackage()
	{
		TestHost.Reset();
		string package = TestHost.SdCard + "game.apk";
		using (ZipArchive zip = ZipFile.Open(package, ZipArchiveMode.Create))
		using (StreamWriter w = new StreamWriter(zip.CreateEntry("assets/bin/data.bytes").Open()))
			w.Write("data");
		string dataPath = Application.dataPath;
		Application.dataPath = package;
		try
		{
			string target = TestHost.SdCard + "unzipped/copy.bytes";
			// A leading slash is tolerated: '/assets/bin/data.bytes' finds the entry stored as
			// 'assets/bin/data.bytes'.
			object[] r = TestHost.Lua("return CS.CTools.CheckZipFile('/assets/bin/data.bytes'), CS.CTools.CheckZipFile('assets/none'), " +
				"CS.CTools.UnzipFile('/assets/bin/data.bytes', '" + target + "')");
			Assert.Equal(new object[] { true, false, true }, r);
			Assert.Equal("data", File.ReadAllText(target));
		}
		finally
		{
			Application.dataPath = dataPath;
			// ZipFile.Open in Create mode refuses an existing file, so the archive is deleted for
			// the next run.
			File.Delete(package);
		}
	}
}
