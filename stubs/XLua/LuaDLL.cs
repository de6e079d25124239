// Stand-in for the xLua runtime: LuaDLL.Lua, the C API calls the wrappers make, mapped onto KeraLua's Lua 5.4.
using System;
using System.Runtime.InteropServices;
using System.Text;
using KLua = KeraLua.Lua;

namespace XLua.LuaDLL
{
	[UnmanagedFunctionPointer(CallingConvention.Cdecl)]
	public delegate int lua_CSFunction(IntPtr L);

	public static class Lua
	{
		// First return value of a C# function that failed; the Lua side raises the message after it.
		internal static readonly IntPtr ErrorMarker = new IntPtr(0x7e5a11);

		internal static KLua S(IntPtr L) { return KLua.FromIntPtr(L); }

		// Records the error: pushes the marker and the message; the calling Lua closure raises it.
		public static int luaL_error(IntPtr L, string message)
		{
			var l = S(L);
			l.PushLightUserData(ErrorMarker);
			lua_pushstring(L, message);
			// This returns normally and code after the call still runs, so a caller must return
			// this count for the error to be raised. The C API's luaL_error raises at once and
			// never returns.
			return 2;
		}

		public static int lua_gettop(IntPtr L) { return S(L).GetTop(); }
		public static void lua_settop(IntPtr L, int newTop) { S(L).SetTop(newTop); }
		public static LuaTypes lua_type(IntPtr L, int index) { return (LuaTypes)(int)S(L).Type(index); }
		public static bool lua_isnil(IntPtr L, int index) { return S(L).Type(index) == KeraLua.LuaType.Nil; }
		public static double lua_tonumber(IntPtr L, int index) { return S(L).ToNumber(index); }
		public static int xlua_tointeger(IntPtr L, int index) { return (int)S(L).ToInteger(index); }
		public static bool lua_toboolean(IntPtr L, int index) { return S(L).ToBoolean(index); }

		public static string lua_tostring(IntPtr L, int index)
		{
			byte[] b = S(L).ToBuffer(index, false);
			return b == null ? null : Encoding.UTF8.GetString(b);
		}

		public static byte[] lua_tobytes(IntPtr L, int index)
		{
			var l = S(L);
			return l.Type(index) == KeraLua.LuaType.String ? l.ToBuffer(index, false) : null;
		}

		public static void lua_pushstring(IntPtr L, string str)
		{
			if (str == null) S(L).PushNil(); else S(L).PushBuffer(Encoding.UTF8.GetBytes(str));
		}

		public static void lua_pushstring(IntPtr L, byte[] str)
		{
			if (str == null) S(L).PushNil(); else S(L).PushBuffer(str);
		}

		public static void lua_pushnumber(IntPtr L, double number) { S(L).PushNumber(number); }
		public static void lua_pushboolean(IntPtr L, bool value) { S(L).PushBoolean(value); }
		public static void xlua_pushinteger(IntPtr L, int value) { S(L).PushInteger(value); }
		public static void lua_pushint64(IntPtr L, long value) { S(L).PushInteger(value); }
		public static int lua_pcall(IntPtr L, int nArgs, int nResults, int errfunc) { return (int)S(L).PCall(nArgs, nResults, errfunc); }
		public static void lua_getref(IntPtr L, int reference) { S(L).RawGetInteger(KeraLua.LuaRegistry.Index, reference); }

		public static int load_error_func(IntPtr L, int Ref)
		{
			lua_getref(L, Ref);
			return lua_gettop(L);
		}
	}
}

namespace XLua
{
	public enum LuaTypes
	{
		LUA_TNONE = -1, LUA_TNIL = 0, LUA_TBOOLEAN = 1, LUA_TLIGHTUSERDATA = 2, LUA_TNUMBER = 3,
		LUA_TSTRING = 4, LUA_TTABLE = 5, LUA_TFUNCTION = 6, LUA_TUSERDATA = 7, LUA_TTHREAD = 8
	}
}
