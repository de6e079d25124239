using UnityEngine;
using XLua;

[LuaCallCSharp (GenFlag.No)]
public class HideSplash : MonoBehaviour {
	public static void Hide()
	{
		// Calls into an Android Java class, so this only works on an Android device build.
		Debug.Log("HideSplash.cs准备隐藏UnitySplashSDK的自定义logo");
		AndroidJavaClass jo = new AndroidJavaClass("com.jalbero.UnitySplashSDK");
		AndroidJavaObject jb = jo.CallStatic<AndroidJavaObject>("getInstance");
		jb.Call("onHideSplash");
	}
	
}
