/*
 * Gives Lua one persistent GameObject that loads bundles through CTools and reports back through a
 * callback. The callback comes either at once or, through a coroutine, one frame later. Unloading
 * calls CTools directly.
 */
using UnityEngine;
using System.Collections;

/// <summary>
/// bundle 载入器（给LUA用）: LoadBundle 立即回调, StartLoadBundle 下一帧载入后回调
/// </summary>
[XLua.LuaCallCSharp(XLua.GenFlag.No)]
public class MeLoadBundle : MonoBehaviour
{
	static MeLoadBundle instance;

	public static MeLoadBundle GetInstance()
	{
		if (instance == null)
		{
			GameObject go = new GameObject("MeLoadBundle");
			// The object survives scene loads, so a scene change does not stop its coroutines.
			DontDestroyOnLoad(go);
			instance = go.AddComponent<MeLoadBundle>();
		}
		return instance;
	}

	public void LoadBundle(string resPath, Callback<string, AssetBundle, object> completeCallback, object param)
	{
		AssetBundle ab = CTools.LoadBundleSync(resPath);
		if (completeCallback != null)
		{
			// The callback gets whatever LoadBundleSync returned. A null callback just skips the
			// notification.
			completeCallback(resPath, ab, param);
		}
	}

	public void StartLoadBundle(string resPath, Callback<string, AssetBundle, object> completeCallback, object param)
	{
		// The coroutine runs on the singleton rather than on this component, so it still runs when
		// called on another instance.
		GetInstance().StartCoroutine(onLoadBundle(resPath, completeCallback, param));
	}

	private IEnumerator onLoadBundle(string resPath, Callback<string, AssetBundle, object> completeCallback, object param)
	{
		yield return null;
		LoadBundle(resPath, completeCallback, param);
	}

	public void UnLoadBundle(AssetBundle pkg)
	{
		CTools.UnLoadBundleByFile(pkg, true, true);
	}

	public void UnLoadBundle(string resPath)
	{
		CTools.UnLoadBundleByName(resPath, true, true);
	}

	public void UnLoadAllBundle()
	{
		CTools.UnLoadAllBundle(true, true);
	}

	public static string FormatException(System.Exception exception)
	{
		return LuaBehaviour.FormatException(exception);
	}
}
