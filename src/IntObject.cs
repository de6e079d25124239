/*
 * Wraps an int passed to the constructor and returns it boxed through the read-only Target
 * property.
 */
using UnityEngine;
using XLua;

[XLua.LuaCallCSharp(XLua.GenFlag.No)]
public class IntObject : RawObject
{
    public IntObject(int i)
    {
        mTarget = i;
    }
    public object Target
    {
        get
        {
            return mTarget;
        }
    }

    private int mTarget;
}
