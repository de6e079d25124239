// Stand-in for the xLua runtime: LuaBase, LuaTable, LuaFunction, DelegateBridgeBase and LuaInterface (Lua values held from C#).
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Reflection;
using LuaAPI = XLua.LuaDLL.Lua;

namespace XLua
{
	public abstract class LuaBase : IDisposable
	{
		protected bool disposed;
		protected readonly int luaReference;
		protected readonly LuaEnv luaEnv;

		public LuaBase(int reference, LuaEnv luaenv)
		{
			luaReference = reference;
			luaEnv = luaenv;
		}

		~LuaBase() { Dispose(false); }

		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}

		public virtual void Dispose(bool disposeManagedResources)
		{
			if (disposed) return;
			disposed = true;
			// Even an explicit Dispose only queues the reference, and LuaEnv.Tick frees it later.
			// xLua's LuaBase frees it at once on Dispose and queues it only from the finalizer.
			luaEnv.ReleaseRef(luaReference);
		}

		internal int Ref { get { return luaReference; } }

		// Calls the referenced value; ret null: every result as object, void: none, else the first converted to ret.
		internal object[] CallRaw(object[] args, Type ret)
		{
			lock (luaEnv.luaEnvLock)
			{
				IntPtr L = luaEnv.L;
				ObjectTranslator translator = luaEnv.translator;
				int errFunc = LuaAPI.load_error_func(L, luaEnv.errorFuncRef);
				try
				{
					LuaAPI.lua_getref(L, luaReference);
					int n = args == null ? 0 : args.Length;
					LuaAPI.S(L).CheckStack(n + 8);
					for (int i = 0; i < n; i++) translator.PushAny(L, args[i]);
					if (LuaAPI.lua_pcall(L, n, ret == null ? -1 : ret == typeof(void) ? 0 : 1, errFunc) != 0) luaEnv.ThrowExceptionFromError(errFunc - 1);
					if (ret == null) return translator.PopValues(L, errFunc);
					return ret == typeof(void) ? null : new[] { translator.GetObject(L, errFunc + 1, ret) };
				}
				finally { LuaAPI.lua_settop(L, errFunc - 1); }
			}
		}
	}

	public class LuaTable : LuaBase
	{
		public LuaTable(int reference, LuaEnv luaenv) : base(reference, luaenv) { }

		public TValue Get<TValue>(string key)
		{
			TValue value;
			Get(key, out value);
			return value;
		}

		public void Get<TKey, TValue>(TKey key, out TValue value)
		{
			lock (luaEnv.luaEnvLock)
			{
				IntPtr L = luaEnv.L;
				int top = LuaAPI.lua_gettop(L);
				try
				{
					luaEnv.translator.PushHelper(L, "get");
					LuaAPI.lua_getref(L, luaReference);
					luaEnv.translator.PushByType(L, key);
					if (LuaAPI.lua_pcall(L, 2, 1, 0) != 0) luaEnv.ThrowExceptionFromError(top);
					luaEnv.translator.Get(L, -1, out value);
				}
				finally { LuaAPI.lua_settop(L, top); }
			}
		}

		public void Set<TKey, TValue>(TKey key, TValue value)
		{
			lock (luaEnv.luaEnvLock)
			{
				IntPtr L = luaEnv.L;
				int top = LuaAPI.lua_gettop(L);
				try
				{
					luaEnv.translator.PushHelper(L, "set");
					LuaAPI.lua_getref(L, luaReference);
					luaEnv.translator.PushByType(L, key);
					luaEnv.translator.PushByType(L, value);
					if (LuaAPI.lua_pcall(L, 3, 0, 0) != 0) luaEnv.ThrowExceptionFromError(top);
				}
				finally { LuaAPI.lua_settop(L, top); }
			}
		}

		public override string ToString() { return "table :" + luaReference; }
	}

	public class LuaFunction : LuaBase
	{
		public LuaFunction(int reference, LuaEnv luaenv) : base(reference, luaenv) { }

		public object[] Call(params object[] args) { return CallRaw(args, null); }

		public override string ToString() { return "function :" + luaReference; }
	}

	public abstract class DelegateBridgeBase : LuaBase
	{
		protected int errorFuncRef;
		readonly Dictionary<Type, Delegate> delegates = new Dictionary<Type, Delegate>();

		public DelegateBridgeBase(int reference, LuaEnv luaenv) : base(reference, luaenv)
		{
			errorFuncRef = luaenv.errorFuncRef;
		}

		public virtual Delegate GetDelegateByType(Type type) { return null; }

		public bool TryGetDelegate(Type key, out Delegate value) { return delegates.TryGetValue(key, out value); }

		public void AddDelegate(Type key, Delegate value) { delegates[key] = value; }

		// For delegate types the generated bridge lacks: a compiled lambda that calls the Lua function.
		internal Delegate Build(Type type)
		{
			MethodInfo invoke = type.GetMethod("Invoke");
			ParameterExpression[] ps = invoke.GetParameters().Select(p => Expression.Parameter(p.ParameterType, p.Name)).ToArray();
			Expression call = Expression.Call(Expression.Constant(this), typeof(DelegateBridgeBase).GetMethod("Invoke", BindingFlags.NonPublic | BindingFlags.Instance),
				Expression.Constant(invoke.ReturnType), Expression.NewArrayInit(typeof(object), ps.Select(p => Expression.Convert(p, typeof(object)))));
			if (invoke.ReturnType != typeof(void)) call = Expression.Convert(call, invoke.ReturnType);
			return Expression.Lambda(type, call, ps).Compile();
		}

		internal object Invoke(Type ret, object[] args)
		{
			object[] r = CallRaw(args, ret);
			return r == null ? null : r[0];
		}
	}

	// A Lua table as a [CSharpCallLua] interface: each method calls the table's function of that name as table:name(...).
	public class LuaInterface : DispatchProxy
	{
		internal LuaTable table;

		protected override object Invoke(MethodInfo method, object[] args)
		{
			using (LuaFunction f = table.Get<LuaFunction>(method.Name))
			{
				object[] r = f.CallRaw(new object[] { table }.Concat(args).ToArray(), method.ReturnType);
				return r == null ? null : r[0];
			}
		}
	}
}
