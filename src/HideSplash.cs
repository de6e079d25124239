/*
 * Gets an Android Java singleton through its static getInstance and calls onHideSplash on it to
 * hide a splash logo.
 */
using UnityEngine;
using XLua;

[LuaCallCSharp (GenFlag.No)]
public class HideSplash : MonoBehaviour {
	public static void Hide()
	{
		Debug.Log("HideSplash.cs准备隐藏UnitySplashSDK的自定义logo");
		AndroidJavaClass jc = new AndroidJavaClass("com.jalbero.UnitySplashSDK");
		AndroidJavaObject jo = jc.CallStatic<AndroidJavaObject>("getInstance");
		jo.Call("onHideSplash");
	}
	
}
