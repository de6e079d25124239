// Stand-in for the xLua runtime: LuaEnv, one Lua 5.4 state (KeraLua) with CS, typeof, require loaders and an error handler.
using System;
using System.Collections.Generic;
using System.Text;
using LuaRegistry = KeraLua.LuaRegistry;
using LuaStatus = KeraLua.LuaStatus;
using KLua = KeraLua.Lua;

namespace XLua
{
	public class LuaEnv : IDisposable
	{
		public delegate byte[] CustomLoader(ref string filepath);

		// Lua half of the bridge: C# functions are called through wrap(), which raises the error a C# function
		// recorded (marker + message as its results) once the C# frame has returned.
		const string InitLua = @"
local M, C = ...
local error, type, rawset, setmetatable, tostring = error, type, rawset, setmetatable, tostring
local function chk(a, ...) if a == M then error((...), 2) end return a, ... end
local function wrap(f) return function(...) return chk(f(...)) end end
for k, f in pairs(C) do if k ~= '__gc' then C[k] = wrap(f) end end
local findtype, basemeta, clsfb, getidx, setidx = C.findtype, C.basemeta, C.clsfb, C.getidx, C.setidx
local X = {wrap = wrap, __gc = C.__gc, __eq = C.__eq, __tostring = C.__tostring, cache = setmetatable({}, {__mode = 'v'}), funcs = {}}
function X.objidx(methods, getters, tid)
	local base
	return function(o, k)
		local v = methods[k] if v ~= nil then return v end
		v = getters[k] if v ~= nil then return v(o) end
		if type(k) == 'number' then return getidx(o, k) end
		if base == nil then base = basemeta(tid, '__index') or false end
		if base then return base(o, k) end
	end
end
function X.objnewidx(setters, tid)
	local base
	return function(o, k, v)
		local s = setters[k] if s ~= nil then return s(o, v) end
		if type(k) == 'number' then return setidx(o, k, v) end
		if base == nil then base = basemeta(tid, '__newindex') or false end
		if base then return base(o, k, v) end
		error('no such field: ' .. tostring(k), 2)
	end
end
function X.clsidx(getters, tid)
	return function(c, k)
		local g = getters[k] if g ~= nil then return g() end
		local n, b = clsfb(tid, k)
		if n ~= nil then rawset(c, k, n) return n end
		if b then return b[k] end
	end
end
function X.clsnewidx(setters, tid)
	return function(c, k, v)
		local s = setters[k] if s ~= nil then return s(v) end
		local _, b = clsfb(tid, k)
		if b then b[k] = v return end
		error('no such static field: ' .. tostring(k), 2)
	end
end
local function ns(path)
	return setmetatable({}, {__index = function(t, k)
		if type(k) ~= 'string' then return nil end
		local full = path and path .. '.' .. k or k
		local c = findtype(full)
		if c == nil then c = ns(full) end
		rawset(t, k, c)
		return c
	end})
end
CS = ns(nil)
function typeof(c) return c.UnderlyingSystemType end
function X.get(t, k) return t[k] end
function X.set(t, k, v) t[k] = v end
function X.err(e) if type(e) == 'string' then return debug.traceback(e, 2) end return e end
table.insert(package.searchers, 2, C.searcher)
return X
";

		KLua lua;
		IntPtr state;
		/// <summary>
		/// Both rawL and L throw ObjectDisposedException once Dispose has closed the state. In
		/// xLua, L throws InvalidOperationException after disposal.
		/// </summary>
		public IntPtr rawL { get { if (state == IntPtr.Zero) throw new ObjectDisposedException("LuaEnv"); return state; } }
		public IntPtr L { get { return rawL; } }
		public ObjectTranslator translator;
		public readonly object luaEnvLock = new object();
		public int errorFuncRef;
		readonly List<CustomLoader> loaders = new List<CustomLoader>();
		readonly List<int> released = new List<int>();
		LuaTable global;

		public LuaEnv()
		{
			lua = new KLua(true);
			state = lua.Handle;
			translator = new ObjectTranslator(this);
			ObjectTranslatorPool.Instance.Add(state, translator);
			lua.LoadBuffer(Encoding.UTF8.GetBytes(InitLua), "xlua_init");
			lua.PushLightUserData(LuaDLL.Lua.ErrorMarker);
			lua.NewTable();
			foreach (var kv in ObjectTranslator.Callbacks)
			{
				lua.PushString(kv.Key);
				Utils.PushCSFunction(state, kv.Value, false);
				lua.RawSet(-3);
			}
			lua.PushString("searcher");
			Utils.PushCSFunction(state, Searcher, false);
			lua.RawSet(-3);
			if (lua.PCall(2, 1, 0) != LuaStatus.OK) throw new LuaException(LuaDLL.Lua.lua_tostring(state, -1));
			lua.GetField(-1, "err");
			errorFuncRef = lua.Ref(LuaRegistry.Index);
			translator.helpers = lua.Ref(LuaRegistry.Index);
		}

		public LuaTable Global
		{
			get
			{
				lock (luaEnvLock)
				{
					if (global == null)
					{
						lua.RawGetInteger(LuaRegistry.Index, 2);
						global = new LuaTable(lua.Ref(LuaRegistry.Index), this);
					}
					return global;
				}
			}
		}

		public void AddLoader(CustomLoader loader) { loaders.Add(loader); }

		void Load(string chunk, string chunkName, LuaTable env, int oldTop)
		{
			if (KLua.FromIntPtr(L).LoadBuffer(Encoding.UTF8.GetBytes(chunk), chunkName) != LuaStatus.OK) ThrowExceptionFromError(oldTop);
			if (env != null)
			{
				LuaDLL.Lua.lua_getref(L, env.Ref);
				lua.SetUpValue(-2, 1);
			}
		}

		public T LoadString<T>(string chunk, string chunkName = "chunk", LuaTable env = null)
		{
			lock (luaEnvLock)
			{
				int top = LuaDLL.Lua.lua_gettop(L);
				try
				{
					Load(chunk, chunkName, env, top);
					return (T)translator.GetObject(L, -1, typeof(T));
				}
				finally { LuaDLL.Lua.lua_settop(L, top); }
			}
		}

		public object[] DoString(string chunk, string chunkName = "chunk", LuaTable env = null)
		{
			lock (luaEnvLock)
			{
				int errFunc = LuaDLL.Lua.load_error_func(L, errorFuncRef);
				try
				{
					Load(chunk, chunkName, env, errFunc - 1);
					if (LuaDLL.Lua.lua_pcall(L, 0, -1, errFunc) != 0) ThrowExceptionFromError(errFunc - 1);
					return translator.PopValues(L, errFunc);
				}
				finally { LuaDLL.Lua.lua_settop(L, errFunc - 1); }
			}
		}

		public void ThrowExceptionFromError(int oldTop)
		{
			object err = translator.GetObject(L, -1, typeof(object));
			LuaDLL.Lua.lua_settop(L, oldTop);
			Exception e = err as Exception;
			if (e != null) throw e;
			throw new LuaException(err == null ? "Unknown Lua Error" : err.ToString());
		}

		internal void ReleaseRef(int reference) { lock (released) released.Add(reference); }

		// Frees the registry references of LuaTable/LuaFunction/bridges that were disposed or collected.
		public void Tick()
		{
			lock (luaEnvLock)
			{
				int[] refs;
				lock (released)
				{
					refs = released.ToArray();
					released.Clear();
				}
				if (state == IntPtr.Zero) return;
				foreach (int r in refs) translator.ReleaseRef(state, r);
			}
		}

		public void Dispose()
		{
			lock (luaEnvLock)
			{
				if (state == IntPtr.Zero) return;
				// Closes the state without xLua's check that no C# delegate still holds a Lua
				// function. xLua's Dispose throws in that case.
				lua.Close();
				ObjectTranslatorPool.Instance.Remove(state);
				state = IntPtr.Zero;
			}
		}

		// package.searchers[2]: asks the custom loaders for the module name as given (e.g. 'Game2/TestEnter.lua').
		static int Searcher(IntPtr L)
		{
			LuaEnv env = ObjectTranslatorPool.Instance.Find(L).luaEnv;
			string name = LuaDLL.Lua.lua_tostring(L, 1);
			foreach (CustomLoader loader in env.loaders)
			{
				string path = name;
				byte[] code = loader(ref path);
				if (code == null) continue;
				if (code.Length >= 3 && code[0] == 0xEF && code[1] == 0xBB && code[2] == 0xBF) code = code.AsSpan(3).ToArray();
				if (KLua.FromIntPtr(L).LoadBuffer(code, "@" + path) != LuaStatus.OK)
					return LuaDLL.Lua.luaL_error(L, "error loading module " + name + " from CustomLoader, " + LuaDLL.Lua.lua_tostring(L, -1));
				LuaDLL.Lua.lua_pushstring(L, path);
				return 2;
			}
			LuaDLL.Lua.lua_pushstring(L, "\n\tno such file '" + name + "' in CustomLoaders!");
			return 1;
		}
	}
}
