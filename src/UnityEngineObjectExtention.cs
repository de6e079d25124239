/*
 * Extension that uses UnityEngine.Object's overloaded ==, so destroyed objects also count as null.
 */
using UnityEngine;

[XLua.ReflectionUse]
[XLua.LuaCallCSharp(XLua.GenFlag.No)]
public static class UnityEngineObjectExtention
{
    public static bool IsNull(this Object o)
    {
        return o == null;
    }
}
