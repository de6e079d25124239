// Stand-in for the xLua runtime: Utils (registration with xLua's stack layout, the C# function trampoline, reflection calls).
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using XLua.LuaDLL;
using LuaRegistry = KeraLua.LuaRegistry;
using KLua = KeraLua.Lua;

namespace XLua
{
	public static class Utils
	{
		public const int OBJ_META_IDX = -4, METHOD_IDX = -3, GETTER_IDX = -2, SETTER_IDX = -1;
		public const int CLS_IDX = -4, CLS_META_IDX = -3, CLS_GETTER_IDX = -2, CLS_SETTER_IDX = -1;

		// One native entry for every C# function; upvalue 1 is the function's slot. Kept alive here.
		static readonly KeraLua.LuaFunction trampoline = Dispatch;
		static lua_CSFunction[] funcs = new lua_CSFunction[1024];
		static int funcCount;

		static int Dispatch(IntPtr L)
		{
			lua_CSFunction f = funcs[(int)KLua.FromIntPtr(L).ToInteger(KLua.UpValueIndex(1))];
			try
			{
				return f(L);
			}
			catch (Exception e)
			{
				if (e is TargetInvocationException && e.InnerException != null) e = e.InnerException;
				return LuaDLL.Lua.luaL_error(L, "c# exception:" + e);
			}
		}

		// Pushes f as a Lua function; wrapped, it raises on the Lua side the error f recorded with luaL_error.
		public static void PushCSFunction(IntPtr L, lua_CSFunction f, bool wrap = true)
		{
			KLua l = KLua.FromIntPtr(L);
			int id;
			lock (trampoline)
			{
				if (funcCount == funcs.Length) Array.Resize(ref funcs, funcs.Length * 2);
				funcs[id = funcCount++] = f;
			}
			if (wrap) ObjectTranslatorPool.Instance.Find(L).PushHelper(L, "wrap");
			l.PushInteger(id);
			l.PushCClosure(trampoline, 1);
			if (wrap) l.Call(1, 1);
		}

		public static void RegisterFunc(IntPtr L, int idx, string name, lua_CSFunction func)
		{
			KLua l = KLua.FromIntPtr(L);
			if (idx < 0) idx = l.GetTop() + idx + 1;
			LuaDLL.Lua.lua_pushstring(L, name);
			PushCSFunction(L, func);
			l.RawSet(idx);
		}

		public static void RegisterObject(IntPtr L, ObjectTranslator translator, int idx, string name, object obj)
		{
			KLua l = KLua.FromIntPtr(L);
			if (idx < 0) idx = l.GetTop() + idx + 1;
			LuaDLL.Lua.lua_pushstring(L, name);
			translator.PushAny(L, obj);
			l.RawSet(idx);
		}

		// Leaves meta (-4), methods (-3), getters (-2), setters (-1).
		public static void BeginObjectRegister(Type type, IntPtr L, ObjectTranslator translator, int meta_count, int method_count, int getter_count, int setter_count, int type_id = -1)
		{
			// The type and type_id arguments are ignored in this stub, and four fresh tables are
			// always created; in xLua, type_id picks the metatable when type is null, and a call
			// with neither one throws.
			KLua l = KLua.FromIntPtr(L);
			l.CheckStack(20);
			l.CreateTable(0, meta_count + 3);
			l.CreateTable(0, method_count);
			l.CreateTable(0, getter_count);
			l.CreateTable(0, setter_count);
		}

		static void SetIndexer(IntPtr L, ObjectTranslator translator, int target, string key, string factory, int a, int b, int tid)
		{
			KLua l = KLua.FromIntPtr(L);
			LuaDLL.Lua.lua_pushstring(L, key);
			translator.PushHelper(L, factory);
			l.PushCopy(a);
			if (b != 0) l.PushCopy(b);
			l.PushInteger(tid);
			l.Call(b != 0 ? 3 : 2, 1);
			l.RawSet(target);
		}

		public static void EndObjectRegister(Type type, IntPtr L, ObjectTranslator translator, lua_CSFunction csIndexer, lua_CSFunction csNewIndexer, Type base_type, lua_CSFunction arrayIndexer, lua_CSFunction arrayNewIndexer)
		{
			// csIndexer, csNewIndexer, base_type, arrayIndexer and arrayNewIndexer are all ignored
			// in this stub; xLua passes them into the __index and __newindex closures it builds,
			// so that C# indexers, array access and base-class members are resolved there.
			KLua l = KLua.FromIntPtr(L);
			int top = l.GetTop(), meta = top - 3, tid = translator.TypeId(type);
			SetIndexer(L, translator, meta, "__index", "objidx", top - 2, top - 1, tid);
			SetIndexer(L, translator, meta, "__newindex", "objnewidx", top, 0, tid);
			foreach (string mm in new[] { "__gc", "__eq", "__tostring" })
			{
				LuaDLL.Lua.lua_pushstring(L, mm);
				translator.PushHelper(L, mm);
				l.RawSet(meta);
			}
			l.PushCopy(meta);
			translator.metaRefs[type] = l.Ref(LuaRegistry.Index);
			l.SetTop(top - 4);
		}

		// Leaves cls (-4), cls meta (-3), cls getters (-2), cls setters (-1); calling cls calls creator.
		public static void BeginClassRegister(Type type, IntPtr L, lua_CSFunction creator, int class_field_count, int static_getter_count, int static_setter_count)
		{
			KLua l = KLua.FromIntPtr(L);
			l.CheckStack(20);
			l.CreateTable(0, class_field_count);
			l.CreateTable(0, 3);
			if (creator != null)
			{
				LuaDLL.Lua.lua_pushstring(L, "__call");
				PushCSFunction(L, creator);
				l.RawSet(-3);
			}
			l.CreateTable(0, static_getter_count);
			l.CreateTable(0, static_setter_count);
		}

		public static void EndClassRegister(Type type, IntPtr L, ObjectTranslator translator)
		{
			KLua l = KLua.FromIntPtr(L);
			int top = l.GetTop(), cls = top - 3, meta = top - 2, tid = translator.TypeId(type);
			LuaDLL.Lua.lua_pushstring(L, "UnderlyingSystemType");
			translator.PushAny(L, type);
			l.RawSet(cls);
			SetIndexer(L, translator, meta, "__index", "clsidx", top - 1, 0, tid);
			SetIndexer(L, translator, meta, "__newindex", "clsnewidx", top, 0, tid);
			l.PushCopy(meta);
			l.SetMetaTable(cls);
			l.PushCopy(cls);
			translator.clsRefs[type] = l.Ref(LuaRegistry.Index);
			l.SetTop(top - 4);
		}

		// ---- reflection ----
		internal static Type FindType(string name)
		{
			if (name == null) return null;
			foreach (Assembly a in AppDomain.CurrentDomain.GetAssemblies())
			{
				Type t = a.GetType(name, false);
				if (t != null) return t;
			}
			return null;
		}

		static List<MethodInfo> extensions;

		// Extension methods of static classes marked [LuaCallCSharp] or [ReflectionUse], callable as obj:Method().
		internal static List<MethodInfo> Extensions()
		{
			if (extensions != null) return extensions;
			var list = new List<MethodInfo>();
			foreach (Assembly a in AppDomain.CurrentDomain.GetAssemblies())
			{
				string n = a.GetName().Name;
				if (a.IsDynamic || n.StartsWith("System") || n.StartsWith("Microsoft") || n == "mscorlib" || n == "netstandard") continue;
				Type[] ts;
				try { ts = a.GetTypes(); } catch (ReflectionTypeLoadException e) { ts = e.Types.Where(t => t != null).ToArray(); }
				foreach (Type t in ts)
					if (t.IsSealed && t.IsAbstract && !t.IsGenericTypeDefinition && (t.IsDefined(typeof(LuaCallCSharpAttribute), false) || t.IsDefined(typeof(ReflectionUseAttribute), false)))
						list.AddRange(t.GetMethods(BindingFlags.Public | BindingFlags.Static).Where(m => m.IsDefined(typeof(ExtensionAttribute), false) && !m.ContainsGenericParameters));
			}
			return extensions = list;
		}

		internal static void ReflectRegister(IntPtr L, Type type, ObjectTranslator translator)
		{
			const BindingFlags inst = BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly;
			const BindingFlags stat = BindingFlags.Public | BindingFlags.Static | BindingFlags.DeclaredOnly;
			BeginObjectRegister(type, L, translator, 0, 0, 0, 0);
			var names = new HashSet<string>(type.GetMethods(inst).Where(m => !m.ContainsGenericParameters).Select(m => m.Name));
			names.UnionWith(Extensions().Where(m => m.GetParameters()[0].ParameterType == type).Select(m => m.Name));
			foreach (string name in names) RegisterFunc(L, METHOD_IDX, name, Method(type, name, false).Call);
			foreach (EventInfo e in type.GetEvents(inst)) RegisterFunc(L, METHOD_IDX, e.Name, Event(e));
			foreach (MemberInfo m in type.GetFields(inst).Where(f => !f.IsSpecialName).Concat<MemberInfo>(type.GetProperties(inst).Where(p => p.GetIndexParameters().Length == 0)))
				RegisterMember(L, m, GETTER_IDX, SETTER_IDX);
			if (typeof(Delegate).IsAssignableFrom(type) && type != typeof(Delegate) && type != typeof(MulticastDelegate))
				RegisterFunc(L, OBJ_META_IDX, "__call", Method(type, "Invoke", false).Call);
			foreach (var op in new[] { "op_Addition:__add", "op_Subtraction:__sub", "op_Multiply:__mul", "op_Division:__div" })
				if (type.GetMember(op.Split(':')[0], stat).Length > 0) RegisterFunc(L, OBJ_META_IDX, op.Split(':')[1], Method(type, op.Split(':')[0], true).Call);
			EndObjectRegister(type, L, translator, null, null, null, null, null);

			BeginClassRegister(type, L, Method(type, ".ctor", false).Call, 0, 0, 0);
			foreach (string name in type.GetMethods(stat).Where(m => !m.ContainsGenericParameters).Select(m => m.Name).Distinct())
				RegisterFunc(L, CLS_IDX, name, Method(type, name, true).Call);
			foreach (FieldInfo f in type.GetFields(stat))
				if (f.IsLiteral) RegisterObject(L, translator, CLS_IDX, f.Name, f.GetValue(null));
				else RegisterMember(L, f, CLS_GETTER_IDX, CLS_SETTER_IDX);
			foreach (PropertyInfo p in type.GetProperties(stat).Where(p => p.GetIndexParameters().Length == 0))
				RegisterMember(L, p, CLS_GETTER_IDX, CLS_SETTER_IDX);
			EndClassRegister(type, L, translator);
		}

		// An instance event as xLua binds it: obj:Event('+', f) adds f, obj:Event('-', f) removes it.
		static lua_CSFunction Event(EventInfo e)
		{
			return L =>
			{
				ObjectTranslator tr = ObjectTranslatorPool.Instance.Find(L);
				string op = LuaDLL.Lua.lua_tostring(L, 2);
				if (op != "+" && op != "-") return LuaDLL.Lua.luaL_error(L, "invalid arguments to " + e.DeclaringType.Name + "." + e.Name + "!");
				Delegate d = (Delegate)tr.GetObject(L, 3, e.EventHandlerType);
				if (op == "+") e.AddEventHandler(tr.FastGetCSObj(L, 1), d);
				else e.RemoveEventHandler(tr.FastGetCSObj(L, 1), d);
				return 0;
			};
		}

		static void RegisterMember(IntPtr L, MemberInfo m, int getterIdx, int setterIdx)
		{
			var acc = new ReflectMember(m);
			FieldInfo f = m as FieldInfo;
			PropertyInfo p = m as PropertyInfo;
			if (f != null || p.GetGetMethod() != null) RegisterFunc(L, getterIdx, m.Name, acc.Get);
			if (f != null ? !f.IsInitOnly && !f.IsLiteral : p.GetSetMethod() != null) RegisterFunc(L, setterIdx, m.Name, acc.Set);
		}

		static readonly Dictionary<(Type, string, bool), ReflectMethod> methods = new Dictionary<(Type, string, bool), ReflectMethod>();
		static readonly Dictionary<(Type, string), ReflectMember> members = new Dictionary<(Type, string), ReflectMember>();

		static ReflectMethod Method(Type type, string name, bool isStatic)
		{
			var key = (type, name, isStatic);
			lock (methods)
			{
				ReflectMethod m;
				if (!methods.TryGetValue(key, out m)) methods[key] = m = new ReflectMethod(type, name, isStatic);
				return m;
			}
		}

		static ReflectMember Member(Type type, string name)
		{
			var key = (type, name);
			lock (members)
			{
				ReflectMember m;
				if (!members.TryGetValue(key, out m))
					members[key] = m = new ReflectMember(type.GetMember(name, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Static)[0]);
				return m;
			}
		}

		// For generated handlers that hand their call to reflection: static method (args from 1), static field/property, constructor.
		public static int CallStatic(IntPtr L, Type type, string name) { return Method(type, name, true).Call(L); }
		public static int GetStatic(IntPtr L, Type type, string name) { return Member(type, name).Get(L); }
		public static int SetStatic(IntPtr L, Type type, string name) { return Member(type, name).Set(L); }
		public static int CreateInstance(IntPtr L, Type type) { return Method(type, ".ctor", false).Call(L); }
	}

	sealed class ReflectMember
	{
		readonly FieldInfo field;
		readonly PropertyInfo prop;
		readonly bool isStatic;

		internal ReflectMember(MemberInfo m)
		{
			field = m as FieldInfo;
			prop = m as PropertyInfo;
			isStatic = field != null ? field.IsStatic : (prop.GetGetMethod(true) ?? prop.GetSetMethod(true)).IsStatic;
		}

		// Instance: (obj) / (obj, value); static: () / (value).
		public int Get(IntPtr L)
		{
			ObjectTranslator tr = ObjectTranslatorPool.Instance.Find(L);
			object o = isStatic ? null : tr.FastGetCSObj(L, 1);
			tr.PushAny(L, field != null ? field.GetValue(o) : prop.GetValue(o));
			return 1;
		}

		public int Set(IntPtr L)
		{
			ObjectTranslator tr = ObjectTranslatorPool.Instance.Find(L);
			object o = isStatic ? null : tr.FastGetCSObj(L, 1);
			object v = tr.GetObject(L, isStatic ? 1 : 2, field != null ? field.FieldType : prop.PropertyType);
			if (field != null) field.SetValue(o, v);
			else prop.SetValue(o, v);
			return 0;
		}
	}

	// One Lua-callable overload group: picks the best overload by argument count and Lua types.
	sealed class ReflectMethod
	{
		readonly Type type;
		readonly string name;
		readonly bool inst, ctor;
		readonly MethodBase[] ms;
		readonly ParameterInfo[][] ps;
		readonly bool[] ext;

		internal ReflectMethod(Type type, string name, bool isStatic)
		{
			this.type = type;
			this.name = name;
			ctor = name == ".ctor";
			inst = !isStatic && !ctor;
			List<MethodBase> list = ctor ? type.GetConstructors().ToList<MethodBase>()
				: type.GetMethods(BindingFlags.Public | (isStatic ? BindingFlags.Static : BindingFlags.Instance)).Where(m => m.Name == name && !m.ContainsGenericParameters).ToList<MethodBase>();
			int own = list.Count;
			if (inst) list.AddRange(Utils.Extensions().Where(m => m.Name == name && m.GetParameters()[0].ParameterType.IsAssignableFrom(type)));
			ms = list.ToArray();
			ps = ms.Select(m => m.GetParameters()).ToArray();
			ext = ms.Select((m, i) => i >= own).ToArray();
		}

		static bool IsParams(ParameterInfo[] ps, int i)
		{
			return i == ps.Length - 1 && ps[i].ParameterType.IsArray && ps[i].IsDefined(typeof(ParamArrayAttribute), false);
		}

		static bool IsOut(ParameterInfo p) { return p.IsOut && p.ParameterType.IsByRef; }

		// A single userdata array (or table of non-object elements) is taken as the params array itself.
		static bool DirectArray(ObjectTranslator tr, IntPtr L, int a, int top, Type t)
		{
			if (a != top) return false;
			LuaTypes lt = LuaDLL.Lua.lua_type(L, a);
			return (lt == LuaTypes.LUA_TUSERDATA || (lt == LuaTypes.LUA_TTABLE && t != typeof(object[]))) && tr.Score(L, a, t) >= 2;
		}

		static int Match(ObjectTranslator tr, IntPtr L, ParameterInfo[] ps, int a, int top)
		{
			int score = 100;
			for (int i = 0; i < ps.Length; i++)
			{
				ParameterInfo p = ps[i];
				if (IsOut(p)) continue;
				if (IsParams(ps, i))
				{
					if (DirectArray(tr, L, a, top, p.ParameterType)) return score + 1;
					for (; a <= top; a++) if (tr.Score(L, a, p.ParameterType.GetElementType()) == 0) return -1;
					continue;
				}
				if (a > top)
				{
					if (!p.HasDefaultValue) return -1;
					score--;
					continue;
				}
				int s = tr.Score(L, a++, p.ParameterType);
				if (s == 0) return -1;
				score += s;
			}
			return a > top ? score : -1;
		}

		static object Default(ParameterInfo p)
		{
			Type t = p.ParameterType;
			object v = p.DefaultValue;
			if (v == null || v is DBNull || v == Missing.Value) return t.IsValueType ? Activator.CreateInstance(t) : null;
			return t.IsEnum && !(v is Enum) ? Enum.ToObject(t, v) : v;
		}

		static object[] Args(ObjectTranslator tr, IntPtr L, ParameterInfo[] ps, int a, int top)
		{
			object[] args = new object[ps.Length];
			for (int i = 0; i < ps.Length; i++)
			{
				ParameterInfo p = ps[i];
				Type t = p.ParameterType;
				if (IsOut(p)) continue;
				if (IsParams(ps, i) && !DirectArray(tr, L, a, top, t))
				{
					Type et = t.GetElementType();
					Array arr = Array.CreateInstance(et, Math.Max(0, top - a + 1));
					for (int k = 0; a <= top; k++) arr.SetValue(tr.GetObject(L, a++, et), k);
					args[i] = arr;
				}
				else args[i] = a <= top ? tr.GetObject(L, a++, t) : Default(p);
			}
			return args;
		}

		public int Call(IntPtr L)
		{
			ObjectTranslator tr = ObjectTranslatorPool.Instance.Find(L);
			int top = LuaDLL.Lua.lua_gettop(L), start = inst || ctor ? 2 : 1;
			object self = inst ? tr.FastGetCSObj(L, 1) : null;
			if (ctor && top == 1 && type.IsValueType)
			{
				tr.Push(L, Activator.CreateInstance(type));
				return 1;
			}
			int best = -1, bestScore = -1;
			for (int i = 0; i < ms.Length; i++)
			{
				if (inst && !ext[i] && self == null) continue;
				int s = Match(tr, L, ps[i], ext[i] ? 1 : start, top);
				if (s > bestScore)
				{
					best = i;
					bestScore = s;
				}
			}
			if (best < 0) return LuaDLL.Lua.luaL_error(L, "invalid arguments to " + type.Name + "." + (ctor ? "constructor" : name) + "!");
			MethodBase m = ms[best];
			object[] args = Args(tr, L, ps[best], ext[best] ? 1 : start, top);
			object ret = ctor ? ((ConstructorInfo)m).Invoke(args) : m.Invoke(m.IsStatic ? null : self, args);
			int n = 0;
			if (ctor || ((MethodInfo)m).ReturnType != typeof(void))
			{
				tr.PushAny(L, ret);
				n++;
			}
			for (int i = 0; i < args.Length; i++)
				if (ps[best][i].ParameterType.IsByRef)
				{
					tr.PushAny(L, args[i]);
					n++;
				}
			return n;
		}
	}
}
