// Stand-in for the xLua runtime: ObjectTranslator (C# objects as userdata, Lua <-> C# conversions, delegates) and its pool.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Text;
using XLua.LuaDLL;
using Lua = XLua.LuaDLL.Lua;
using LuaRegistry = KeraLua.LuaRegistry;
using LuaType = KeraLua.LuaType;
using KLua = KeraLua.Lua;

namespace XLua
{
	public class ObjectTranslatorPool
	{
		public static ObjectTranslatorPool Instance { get; } = new ObjectTranslatorPool();
		readonly Dictionary<IntPtr, ObjectTranslator> map = new Dictionary<IntPtr, ObjectTranslator>();

		public void Add(IntPtr L, ObjectTranslator translator) { lock (map) map[L] = translator; }
		public void Remove(IntPtr L) { lock (map) map.Remove(L); }

		public ObjectTranslator Find(IntPtr L)
		{
			lock (map)
			{
				ObjectTranslator t;
				if (map.TryGetValue(L, out t) || map.Count == 0) return t;
				map.TryGetValue(KLua.FromIntPtr(L).MainThread.Handle, out t);
				return t;
			}
		}
	}

	public partial class ObjectTranslator
	{
		const int Magic = 0x58434c55;
		public readonly LuaEnv luaEnv;
		internal int helpers;
		readonly List<object> objects = new List<object>();
		readonly Stack<int> free = new Stack<int>();
		readonly Dictionary<object, int> reverse = new Dictionary<object, int>(ReferenceEqualityComparer.Instance);
		readonly Dictionary<Type, Action<IntPtr>> delayWrap = new Dictionary<Type, Action<IntPtr>>();
		internal readonly Dictionary<Type, int> metaRefs = new Dictionary<Type, int>(), clsRefs = new Dictionary<Type, int>();
		readonly List<Type> types = new List<Type>();
		readonly Dictionary<Type, int> typeIds = new Dictionary<Type, int>();
		readonly Dictionary<int, WeakReference<DelegateBridgeBase>> bridges = new Dictionary<int, WeakReference<DelegateBridgeBase>>();

		public ObjectTranslator(LuaEnv env)
		{
			luaEnv = env;
			AddGenWraps();
		}

		// Implemented by the generated registration list (src/XLua/CSObjectWrap/XLuaGenAutoRegister.cs).
		partial void AddGenWraps();

		public void DelayWrapLoader(Type type, Action<IntPtr> loader) { delayWrap[type] = loader; }

		internal void PushHelper(IntPtr L, string name)
		{
			KLua l = KLua.FromIntPtr(L);
			l.RawGetInteger(LuaRegistry.Index, helpers);
			l.GetField(-1, name);
			l.Remove(-2);
		}

		// ---- types: a wrapper's __Register on first use, else reflection ----
		internal int TypeId(Type t)
		{
			int id;
			if (!typeIds.TryGetValue(t, out id))
			{
				id = types.Count;
				types.Add(t);
				typeIds[t] = id;
			}
			return id;
		}

		void Register(IntPtr L, Type t)
		{
			if (metaRefs.ContainsKey(t)) return;
			Action<IntPtr> reg;
			if (delayWrap.TryGetValue(t, out reg)) reg(L);
			else Utils.ReflectRegister(L, t, this);
		}

		internal int GetMeta(IntPtr L, Type t)
		{
			Register(L, t);
			return metaRefs[t];
		}

		internal int GetCls(IntPtr L, Type t)
		{
			Register(L, t);
			return clsRefs[t];
		}

		// ---- push ----
		public void Push(IntPtr L, object o)
		{
			KLua l = KLua.FromIntPtr(L);
			if (o == null) { l.PushNil(); return; }
			Type t = o.GetType();
			// Unlike xLua, which keeps a decimal as packed userdata so no precision is lost, this
			// stub turns a decimal into a double and pushes it as a plain Lua number.
			if (o is string) Lua.lua_pushstring(L, (string)o);
			else if (o is byte[]) l.PushBuffer((byte[])o);
			else if (o is LuaBase) Lua.lua_getref(L, ((LuaBase)o).Ref);
			else if (o is LuaInterface) Lua.lua_getref(L, ((LuaInterface)o).table.Ref);
			else if (o is bool) l.PushBoolean((bool)o);
			else if (o is double || o is float || o is decimal) l.PushNumber(Convert.ToDouble(o));
			else if (o is ulong) l.PushInteger(unchecked((long)(ulong)o));
			else if (o is IntPtr) l.PushLightUserData((IntPtr)o);
			else if (t.IsPrimitive) l.PushInteger(Convert.ToInt64(o));
			else PushObject(L, l, o, t);
		}

		public void PushAny(IntPtr L, object o) { Push(L, o); }

		public void PushByType<T>(IntPtr L, T v) { Push(L, v); }

		// Userdata of 8 bytes (magic, handle into objects); one userdata per live reference-type object.
		void PushObject(IntPtr L, KLua l, object o, Type t)
		{
			int meta = GetMeta(L, t);
			bool cache = !t.IsValueType;
			int h;
			if (cache && reverse.TryGetValue(o, out h))
			{
				PushHelper(L, "cache");
				if (l.RawGetInteger(-1, h) == LuaType.UserData)
				{
					l.Remove(-2);
					return;
				}
				l.Pop(2);
			}
			if (free.Count > 0) objects[h = free.Pop()] = o;
			else
			{
				h = objects.Count;
				objects.Add(o);
			}
			if (cache) reverse[o] = h;
			IntPtr p = l.NewUserData(8);
			Marshal.WriteInt32(p, Magic);
			Marshal.WriteInt32(p, 4, h);
			l.RawGetInteger(LuaRegistry.Index, meta);
			l.SetMetaTable(-2);
			if (cache)
			{
				PushHelper(L, "cache");
				l.PushCopy(-2);
				l.RawSetInteger(-2, h);
				l.Pop(1);
			}
		}

		int HandleAt(KLua l, int index)
		{
			if (l.Type(index) != LuaType.UserData || l.RawLen(index) != 8) return -1;
			IntPtr p = l.ToUserData(index);
			return Marshal.ReadInt32(p) == Magic ? Marshal.ReadInt32(p, 4) : -1;
		}

		public object FastGetCSObj(IntPtr L, int index)
		{
			int h = HandleAt(KLua.FromIntPtr(L), index);
			return h < 0 ? null : objects[h];
		}

		// ---- get ----
		static bool IsIntegral(Type u) { return u.IsPrimitive && u != typeof(float) && u != typeof(double) && u != typeof(bool); }

		public void Get<T>(IntPtr L, int index, out T v)
		{
			object o = GetObject(L, index, typeof(T));
			v = o == null ? default(T) : (T)o;
		}

		public object GetObject(IntPtr L, int index, Type type)
		{
			KLua l = KLua.FromIntPtr(L);
			index = l.AbsIndex(index);
			if (type.IsByRef) type = type.GetElementType();
			Type u = Nullable.GetUnderlyingType(type) ?? type;
			switch (l.Type(index))
			{
				case LuaType.None:
				case LuaType.Nil:
					return type.IsValueType && u == type ? Activator.CreateInstance(type) : null;
				case LuaType.Boolean:
					return Convert.ChangeType(l.ToBoolean(index), u == typeof(object) ? typeof(bool) : u);
				case LuaType.Number:
					object n;
					if (l.IsInteger(index))
					{
						long v = l.ToInteger(index);
						if (u == typeof(object)) return v;
						n = v;
					}
					else
					{
						double d = l.ToNumber(index);
						if (u == typeof(object)) return d;
						n = IsIntegral(u) || u.IsEnum ? (object)(long)d : d;
					}
					return u.IsEnum ? Enum.ToObject(u, n) : Convert.ChangeType(n, u, CultureInfo.InvariantCulture);
				case LuaType.String:
					byte[] b = l.ToBuffer(index, false);
					if (u == typeof(byte[])) return b;
					string s = Encoding.UTF8.GetString(b);
					if (u == typeof(string) || u == typeof(object)) return s;
					return u.IsEnum ? Enum.Parse(u, s) : Convert.ChangeType(s, u, CultureInfo.InvariantCulture);
				case LuaType.Table:
					return TableTo(L, l, index, type);
				case LuaType.Function:
					if (typeof(Delegate).IsAssignableFrom(u)) return GetDelegate(L, index, u);
					if (u.IsAssignableFrom(typeof(LuaFunction))) return new LuaFunction(NewRef(l, index), luaEnv);
					break;
				case LuaType.UserData:
					object o = FastGetCSObj(L, index);
					if (u == typeof(object) && o is RawObject) return ((RawObject)o).Target;
					if (o == null || u.IsInstanceOfType(o)) return o;
					if (o is IConvertible && (u.IsPrimitive || u.IsEnum)) return u.IsEnum ? Enum.ToObject(u, o) : Convert.ChangeType(o, u);
					break;
				case LuaType.LightUserData:
					if (u == typeof(IntPtr) || u == typeof(object)) return l.ToUserData(index);
					break;
			}
			throw new InvalidCastException("Lua " + l.TypeName(l.Type(index)) + " can not be converted to " + type);
		}

		static int NewRef(KLua l, int index)
		{
			l.PushCopy(index);
			return l.Ref(LuaRegistry.Index);
		}

		object TableTo(IntPtr L, KLua l, int index, Type type)
		{
			if (type.IsAssignableFrom(typeof(LuaTable))) return new LuaTable(NewRef(l, index), luaEnv);
			int n = l.RawLen(index);
			if (type.IsArray)
			{
				Type et = type.GetElementType();
				Array a = Array.CreateInstance(et, n);
				for (int i = 0; i < n; i++)
				{
					l.RawGetInteger(index, i + 1);
					a.SetValue(GetObject(L, -1, et), i);
					l.Pop(1);
				}
				return a;
			}
			if (type.IsGenericType && typeof(IList).IsAssignableFrom(type))
			{
				IList list = (IList)Activator.CreateInstance(type);
				Type et = type.GetGenericArguments()[0];
				for (int i = 1; i <= n; i++)
				{
					l.RawGetInteger(index, i);
					list.Add(GetObject(L, -1, et));
					l.Pop(1);
				}
				return list;
			}
			if (type.IsGenericType && typeof(IDictionary).IsAssignableFrom(type))
			{
				IDictionary dict = (IDictionary)Activator.CreateInstance(type);
				Type[] ga = type.GetGenericArguments();
				l.PushNil();
				while (l.Next(index))
				{
					dict[GetObject(L, -2, ga[0])] = GetObject(L, -1, ga[1]);
					l.Pop(1);
				}
				return dict;
			}
			Type u = Nullable.GetUnderlyingType(type) ?? type;
			if (u.IsValueType && !u.IsPrimitive && !u.IsEnum)
			{
				object o = Activator.CreateInstance(u);
				foreach (FieldInfo f in u.GetFields(BindingFlags.Public | BindingFlags.Instance))
				{
					Lua.lua_pushstring(L, f.Name);
					if (l.RawGet(index) != LuaType.Nil) f.SetValue(o, GetObject(L, -1, f.FieldType));
					l.Pop(1);
				}
				return o;
			}
			if (IsLuaInterface(type))
			{
				LuaInterface p = (LuaInterface)DispatchProxy.Create(type, typeof(LuaInterface));
				p.table = new LuaTable(NewRef(l, index), luaEnv);
				return p;
			}
			throw new InvalidCastException("Lua table can not be converted to " + type);
		}

		static bool IsLuaInterface(Type t) { return t.IsInterface && t.IsDefined(typeof(CSharpCallLuaAttribute), false); }

		public bool Assignable<T>(IntPtr L, int index) { return Assignable(L, index, typeof(T)); }

		public bool Assignable(IntPtr L, int index, Type type) { return Score(L, index, type) > 0; }

		// 0: not convertible; higher is a closer match (overload resolution).
		internal int Score(IntPtr L, int index, Type type)
		{
			KLua l = KLua.FromIntPtr(L);
			if (type.IsByRef) type = type.GetElementType();
			if (type == typeof(object)) return 1;
			Type u = Nullable.GetUnderlyingType(type) ?? type;
			switch (l.Type(index))
			{
				case LuaType.None:
				case LuaType.Nil:
					return !type.IsValueType || u != type ? 2 : 0;
				case LuaType.Boolean:
					return u == typeof(bool) ? 3 : 0;
				case LuaType.Number:
					if (u.IsEnum) return 1;
					if (!u.IsPrimitive || u == typeof(bool) || u == typeof(IntPtr) || u == typeof(UIntPtr)) return 0;
					return IsIntegral(u) == l.IsInteger(index) ? 3 : IsIntegral(u) ? 1 : 2;
				case LuaType.String:
					return u == typeof(string) ? 3 : u == typeof(byte[]) ? 2 : u.IsEnum ? 1 : 0;
				case LuaType.Table:
					if (type.IsAssignableFrom(typeof(LuaTable))) return type == typeof(LuaTable) ? 3 : 1;
					bool coll = type.IsGenericType && (typeof(IList).IsAssignableFrom(type) || typeof(IDictionary).IsAssignableFrom(type)) && !type.IsAbstract;
					return type.IsArray || coll || (u.IsValueType && !u.IsPrimitive && !u.IsEnum) || IsLuaInterface(type) ? 2 : 0;
				case LuaType.Function:
					if (type.IsAssignableFrom(typeof(LuaFunction))) return type == typeof(LuaFunction) ? 3 : 1;
					return typeof(Delegate).IsAssignableFrom(u) && u != typeof(Delegate) && u != typeof(MulticastDelegate) ? 2 : 0;
				case LuaType.UserData:
					object o = FastGetCSObj(L, index);
					if (o == null) return 0;
					if (o.GetType() == u) return 3;
					if (u.IsInstanceOfType(o)) return 2;
					return o is IConvertible && !(o is string) && (u.IsPrimitive || u.IsEnum) ? 1 : 0;
				case LuaType.LightUserData:
					return u == typeof(IntPtr) ? 3 : 0;
			}
			return 0;
		}

		internal object[] PopValues(IntPtr L, int oldTop)
		{
			int top = Lua.lua_gettop(L);
			object[] r = new object[Math.Max(0, top - oldTop)];
			for (int i = 0; i < r.Length; i++) r[i] = GetObject(L, oldTop + 1 + i, typeof(object));
			Lua.lua_settop(L, oldTop);
			return r;
		}

		// ---- delegates: one bridge per Lua function (by registry reference), one delegate per type ----
		public T GetDelegate<T>(IntPtr L, int index) where T : class { return (T)GetDelegate(L, index, typeof(T)); }

		internal object GetDelegate(IntPtr L, int index, Type type)
		{
			KLua l = KLua.FromIntPtr(L);
			index = l.AbsIndex(index);
			switch (l.Type(index))
			{
				case LuaType.None:
				case LuaType.Nil:
					return null;
				case LuaType.UserData:
					object o = FastGetCSObj(L, index);
					if (type.IsInstanceOfType(o)) return o;
					break;
				case LuaType.Function:
					if (type == typeof(Delegate) || type == typeof(MulticastDelegate)) break;
					PushHelper(L, "funcs");
					l.PushCopy(index);
					int r = l.RawGet(-2) == LuaType.Number ? (int)l.ToInteger(-1) : -1;
					l.Pop(2);
					WeakReference<DelegateBridgeBase> w = null;
					DelegateBridgeBase bridge = null;
					if (r < 0 || (bridges.TryGetValue(r, out w) && !w.TryGetTarget(out bridge)))
					{
						r = NewRef(l, index);
						PushHelper(L, "funcs");
						l.PushCopy(index);
						l.PushInteger(r);
						l.RawSet(-3);
						l.Pop(1);
					}
					if (bridge == null)
					{
						bridge = new DelegateBridge(r, luaEnv);
						bridges[r] = new WeakReference<DelegateBridgeBase>(bridge);
					}
					Delegate d;
					if (!bridge.TryGetDelegate(type, out d))
					{
						d = bridge.GetDelegateByType(type) ?? bridge.Build(type);
						bridge.AddDelegate(type, d);
					}
					return d;
			}
			throw new InvalidCastException("Lua " + l.TypeName(l.Type(index)) + " can not be converted to " + type);
		}

		internal void ReleaseRef(IntPtr L, int r)
		{
			KLua l = KLua.FromIntPtr(L);
			l.RawGetInteger(LuaRegistry.Index, r);
			if (l.Type(-1) == LuaType.Function)
			{
				PushHelper(L, "funcs");
				l.PushCopy(-2);
				if (l.RawGet(-2) == LuaType.Number && l.ToInteger(-1) == r)
				{
					l.PushCopy(-3);
					l.PushNil();
					l.RawSet(-4);
				}
				l.Pop(2);
			}
			l.Pop(1);
			l.Unref(LuaRegistry.Index, r);
			bridges.Remove(r);
		}

		// ---- C# functions the Lua half calls (LuaEnv's init chunk) ----
		internal static readonly Dictionary<string, lua_CSFunction> Callbacks = new Dictionary<string, lua_CSFunction>
		{
			{ "findtype", FindType }, { "basemeta", BaseMeta }, { "clsfb", ClsFallback }, { "getidx", GetIndexed },
			{ "setidx", SetIndexed }, { "__gc", Gc }, { "__eq", Eq }, { "__tostring", ToStr },
		};

		static ObjectTranslator Of(IntPtr L) { return ObjectTranslatorPool.Instance.Find(L); }

		static int FindType(IntPtr L)
		{
			Type t = Utils.FindType(Lua.lua_tostring(L, 1));
			if (t == null || t.ContainsGenericParameters) return 0;
			Lua.lua_getref(L, Of(L).GetCls(L, t));
			return 1;
		}

		static int BaseMeta(IntPtr L)
		{
			ObjectTranslator tr = Of(L);
			Type t = tr.types[Lua.xlua_tointeger(L, 1)].BaseType;
			if (t == null) return 0;
			KLua l = KLua.FromIntPtr(L);
			l.RawGetInteger(LuaRegistry.Index, tr.GetMeta(L, t));
			l.GetField(-1, Lua.lua_tostring(L, 2));
			return 1;
		}

		static int ClsFallback(IntPtr L)
		{
			ObjectTranslator tr = Of(L);
			Type t = tr.types[Lua.xlua_tointeger(L, 1)];
			Type nested = Lua.lua_type(L, 2) == LuaTypes.LUA_TSTRING ? t.GetNestedType(Lua.lua_tostring(L, 2), BindingFlags.Public) : null;
			if (nested != null && !nested.ContainsGenericParameters) Lua.lua_getref(L, tr.GetCls(L, nested));
			else KLua.FromIntPtr(L).PushNil();
			if (t.BaseType != null) Lua.lua_getref(L, tr.GetCls(L, t.BaseType));
			else KLua.FromIntPtr(L).PushNil();
			return 2;
		}

		static int GetIndexed(IntPtr L)
		{
			ObjectTranslator tr = Of(L);
			IList list = tr.FastGetCSObj(L, 1) as IList;
			if (list == null) return 0;
			tr.Push(L, list[Lua.xlua_tointeger(L, 2)]);
			return 1;
		}

		static int SetIndexed(IntPtr L)
		{
			ObjectTranslator tr = Of(L);
			IList list = (IList)tr.FastGetCSObj(L, 1);
			Type t = list.GetType();
			Type et = t.IsArray ? t.GetElementType() : t.IsGenericType ? t.GetGenericArguments()[0] : typeof(object);
			list[Lua.xlua_tointeger(L, 2)] = tr.GetObject(L, 3, et);
			return 0;
		}

		static int Gc(IntPtr L)
		{
			ObjectTranslator tr = Of(L);
			int h = tr == null ? -1 : tr.HandleAt(KLua.FromIntPtr(L), 1);
			if (h < 0) return 0;
			object o = tr.objects[h];
			tr.objects[h] = null;
			tr.free.Push(h);
			int cur;
			if (o != null && tr.reverse.TryGetValue(o, out cur) && cur == h) tr.reverse.Remove(o);
			return 0;
		}

		static int Eq(IntPtr L)
		{
			ObjectTranslator tr = Of(L);
			Lua.lua_pushboolean(L, Equals(tr.FastGetCSObj(L, 1), tr.FastGetCSObj(L, 2)));
			return 1;
		}

		static int ToStr(IntPtr L)
		{
			object o = Of(L).FastGetCSObj(L, 1);
			Lua.lua_pushstring(L, o == null ? "nil" : o.ToString());
			return 1;
		}
	}
}
