using System;
using System.IO;
using UnityEngine;
using Xunit;

// Screen capture to a file and the camera capture effect, called from Lua.
public class CaptureTests
{
	public CaptureTests()
	{
		TestHost.Reset();
		API.CleanLuaEnv();
		CGameSet.StartGameConfig();
		SdkHelper.GetInstance();
	}

	// A 200x100 rect saved as a 50x50 PNG under ScreenCapture/, its bytes handed to Lua and the texture to a UITexture.
	// Another save type encodes and writes nothing but still calls back; no texture is left but the one shown.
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
		TestHost.Lua("CS.ScreenCapture.StartCaptureByRect(nil, CS.UnityEngine.Rect(0, 0, 40, 20), 0, 10, 10, 'raw', function(name, bytes) raw = name .. tostring(bytes) end, false, 90)");
		TestHost.Frames(2);
		Assert.True(File.Exists(file));
		Assert.Equal("shot=" + new FileInfo(file).Length, TestHost.Lua("return shot")[0]);
		Assert.Equal(("rawnil", false), (TestHost.Lua("return raw")[0], File.Exists(ScreenCapture.GetScreenCaptureSavePath() + "raw.png")));
		Assert.Same(tex.mainTexture, Assert.Single(Resources.FindObjectsOfTypeAll(typeof(Texture))));
		var png = new Texture2D(1, 1);
		Assert.True(png.LoadImage(File.ReadAllBytes(file)));
		Assert.Equal(new[] { 50, 50, 50, 50 }, new[] { png.width, png.height, tex.mainTexture.width, tex.mainTexture.height });
	}

	// Capture by camera: the rect is read where it lies on the screen, and no texture is left behind.
	[Fact]
	public void CaptureByCameraReadsTheRectOnTheScreen()
	{
		TestHost.Lua(@"local cam = CS.UnityEngine.GameObject('cam'):AddComponent(typeof(CS.UnityEngine.Camera))
			cam.backgroundColor = CS.UnityEngine.Color.red
			CS.ScreenCapture.StartCaptureByCamera(cam, CS.UnityEngine.Rect(100, 50, 64, 32), 1, 64, 32, nil, function(name, bytes) shot = bytes end)");
		TestHost.Frames(2);
		Assert.Empty(Resources.FindObjectsOfTypeAll(typeof(Texture)));
		var png = new Texture2D(1, 1);
		Assert.True(png.LoadImage(API.env.Global.Get<byte[]>("shot")));
		Assert.Equal((64, 32, Color.red, Color.red), (png.width, png.height, png.GetPixel(0, 0), png.GetPixel(63, 31)));
	}

	// The snapshot goes onto showCapture, hiddenUI hides, the copy twists for half a second, shrinks, and the callback gets hiddenUI.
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

	// Live captures: CamCapture2 destroys each snapshot it replaces; CLobby3DCamCapture added again releases the render texture it replaces.
	[Fact]
	public void LiveCapturesFreeWhatTheyReplace()
	{
		var show = new GameObject("show");
		Material mat = show.AddComponent<MeshRenderer>().sharedMaterial = new Material(Shader.Find("Capture"));
		var camGo = new GameObject("cam");
		camGo.AddComponent<Camera>();
		camGo.AddComponent<CamCapture2>().showCapture = show;
		TestHost.Frames(50);
		Texture first = mat.mainTexture;
		Assert.NotNull(first);
		TestHost.Frames(50);
		Assert.True(first == null && mat.mainTexture != null);

		object[] r = TestHost.Lua(@"local cam, quad = CS.UnityEngine.GameObject('lobbycam'):AddComponent(typeof(CS.UnityEngine.Camera)), CS.UnityEngine.GameObject('quad')
			quad:AddComponent(typeof(CS.UnityEngine.MeshRenderer)).sharedMaterial = CS.UnityEngine.Material(CS.UnityEngine.Shader.Find('Capture'))
			CS.CLobby3DCamCapture.AddCLobby3DCamCapture(cam.gameObject, quad)
			local first = cam.targetTexture
			CS.CLobby3DCamCapture.AddCLobby3DCamCapture(cam.gameObject, quad)
			return first, cam.targetTexture, quad:GetComponent(typeof(CS.UnityEngine.MeshRenderer)).sharedMaterial.mainTexture");
		Assert.Equal((false, true), (((RenderTexture)r[0]).IsCreated(), ((RenderTexture)r[1]).IsCreated()));
		Assert.Same(r[1], r[2]);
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
