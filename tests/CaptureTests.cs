using System;
using System.IO;
using UnityEngine;
using Xunit;

// Screen capture to a file (J29) and the camera capture effect (J30), called from Lua.
public class CaptureTests
{
	public CaptureTests()
	{
		TestHost.Reset();
		API.CleanLuaEnv();
		CGameSet.StartGameConfig();
		SdkHelper.GetInstance();
	}

	// J29: a 200x100 rect saved as a 50x50 PNG under ScreenCapture/, its bytes handed to Lua and the texture to a UITexture.
	[Fact]
	public void CaptureByRectWritesPng()
	{
		string file = ScreenCapture.GetScreenCaptureSavePath() + "shot.png";
		if (File.Exists(file)) File.Delete(file);
		var tex = new GameObject("tex").AddComponent<UITexture>();
		TestHost.Lua(@"function Shot(tex)
			CS.ScreenCapture.StartCaptureByRect(tex, CS.UnityEngine.Rect(10, 20, 200, 100), 1, 50, 50, 'shot', function(name, bytes) shot = name .. '=' .. #bytes end)
		end");
		API.env.Global.Get<Action<UITexture>>("Shot")(tex);
		TestHost.Frames(2);
		Assert.True(File.Exists(file));
		Assert.Equal("shot=" + new FileInfo(file).Length, TestHost.Lua("return shot")[0]);
		var png = new Texture2D(1, 1);
		Assert.True(png.LoadImage(File.ReadAllBytes(file)));
		Assert.Equal(new[] { 50, 50, 50, 50 }, new[] { png.width, png.height, tex.mainTexture.width, tex.mainTexture.height });
	}

	// J30: the snapshot goes onto showCapture, hiddenUI hides, the copy twists for half a second, shrinks, and the callback gets hiddenUI.
	[Fact]
	public void CamCaptureRunsEffectAndCallsBack()
	{
		var camGo = new GameObject("cam");
		camGo.AddComponent<Camera>();
		var cap = camGo.AddComponent<CamCapture>();
		var show = new GameObject("show");
		var mr = show.AddComponent<MeshRenderer>();
		mr.sharedMaterial = new Material(Shader.Find("Capture"));
		show.transform.localScale = new Vector3(100, 100, 1);
		cap.showCapture = show;
		cap.hiddenUI = new GameObject("ui");
		TestHost.Lua("function Cap(cap) cap:DoCaptureAndRotateScale(function(ui, ex) capturedUi = ui end) end");
		API.env.Global.Get<Action<CamCapture>>("Cap")(cap);
		Assert.Equal(new[] { Screen.width, Screen.height }, new[] { mr.sharedMaterial.mainTexture.width, mr.sharedMaterial.mainTexture.height });
		Assert.False(cap.hiddenUI.activeSelf);
		TestHost.Frames(8, 0.05f);
		Assert.Equal(100f, show.transform.localScale.x);
		int frames = 8;
		while (TestHost.Lua("return capturedUi")[0] == null && frames++ < 400) TestHost.Frames(1, 0.05f);
		Assert.Same(cap.hiddenUI, TestHost.Lua("return capturedUi")[0]);
		Assert.True(show.transform.localScale.x < 10);
		Assert.False(show.activeSelf || camGo.activeSelf || camGo.GetComponent<Camera>().enabled);
		Assert.Null(mr.sharedMaterial.mainTexture);
	}

	// The capture's rotate option: CTools.RotateTexture turns a w x h texture a quarter, edges included.
	[Fact]
	public void RotatedTextureKeepsItsEdges()
	{
		Texture2D tex = new Texture2D(3, 2);
		tex.SetPixel(2, 1, Color.red);
		tex.SetPixel(0, 0, Color.white);
		Texture2D rotated = CTools.RotateTexture(tex, 90);
		Assert.Equal(new[] { 2, 3 }, new[] { rotated.width, rotated.height });
		Assert.Equal(Color.red, rotated.GetPixel(1, 0));
		Assert.Equal(Color.white, rotated.GetPixel(0, 2));
	}
}
