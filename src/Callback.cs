/*
 * Declares the delegate types passed between C# and Lua. The generic Callback forms take zero,
 * one, three, four or five arguments; there is no two-argument form. The named delegates have set
 * parameter types, and some return an object or a bool to the caller.
 */
using UnityEngine;

// Callback signatures shared by C# and Lua (bridged in XLua/DelegateBridge.cs).
public delegate void Callback();
public delegate void Callback<T>(T arg1);
public delegate void Callback<T, U, V>(T arg1, U arg2, V arg3);
public delegate void Callback<T, U, V, W>(T arg1, U arg2, V arg3, W arg4);
public delegate void Callback<T, U, V, W, X>(T arg1, U arg2, V arg3, W arg4, X arg5);

public delegate void Callback2_Obj(object obj, object objEx);
public delegate object Callback2_O(string type, object obj, object objEx);
public delegate void Callback2_V(string name, byte[] bytes);
public delegate bool Callback2_B_Inside(string msgType, object msgContent);
public delegate bool Callback2_B_Socket(int msgType, byte[] data);
public delegate object Callback4_O(string callType, object objEx, object error, object msgType);
public delegate void Callback5_V_Http(int act, int result, string dataStr, byte[] dataBytes, object objEx_Debug);
public delegate void Callback2_UIScrollViewDragToTopOrBottom(GameObject go, Vector3 pos);
