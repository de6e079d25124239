/*
 * Builds a GameObject with a LuaBehaviour that loads the named module, and returns it even if
 * loading fails.
 */
using UnityEngine;
using XLua;

[XLua.LuaCallCSharp(XLua.GenFlag.No)]
public class LuaManager
{
	public static GameObject createLuaObject(string luaName)
	{
		GameObject go = new GameObject();
		LuaBehaviour lb = go.AddComponent<LuaBehaviour>();

		lb.DoFile(luaName);

		return go;
	}
}
