using XLua;
using UnityEngine;

/// <summary> 将Lua脚本或者Lua脚本Table 关联到 Unity物件上
/// 
/// </summary>
[XLua.LuaCallCSharp(XLua.GenFlag.No)]
public class UnityGameObjectLinkLua 
{

	 /// <summary>  lua脚本关联到Unity物件上  
     /// 通过 lua脚本名 关联LuaBehaviour
	 /// </summary>
	/// <param name="obj"></param>
	/// <param name="luaName"></param>
	/// <returns></returns>
	public static LuaTable CreateLinkByLuaName(GameObject obj, string luaName)
    {
        if (null == obj || CTools.isNull(luaName))
        {
            return null;
        }

        // An existing LuaBehaviour is reused, so an object keeps one; calling again loads another
        // file into the same component.
        LuaBehaviour luaBehaviour = obj.GetComponent<LuaBehaviour>();
        if (null == luaBehaviour)
            luaBehaviour = obj.AddComponent<LuaBehaviour>();

        luaBehaviour.DoFile(luaName);

        // This returns whatever table DoFile left on the behaviour.
        return luaBehaviour.table;
    }


    /// <summary> lua脚本关联到Unity物件上
    /// 通过 lua脚本 关联LuaBehaviour
    /// </summary>
    /// <param name="obj"></param>
    /// <param name="luaTable"></param>
    /// <returns></returns>
    public static LuaTable CreateLinkByLuaTable(GameObject obj, LuaTable luaTable)
    {
        if (null == obj || null == luaTable)
        {
            return null;
        }

        LuaBehaviour luaBehaviour = obj.GetComponent<LuaBehaviour>();
        if (null == luaBehaviour)
            luaBehaviour = obj.AddComponent<LuaBehaviour>();

        luaBehaviour.setBehaviour(luaTable);

        // This returns the given table, not one read back from the behaviour.
        return luaTable;
    }
}
