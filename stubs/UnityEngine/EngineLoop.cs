// Stand-in for the Unity engine: the player loop (messages, coroutines, Invoke, destruction, cloning) that the host drives.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;

namespace UnityEngine
{
	public static class EngineLoop
	{
		public static bool QuitRequested;

		internal static readonly List<GameObject> live = new List<GameObject>();
		static readonly List<Coroutine> coroutines = new List<Coroutine>();
		static readonly List<Invocation> invokes = new List<Invocation>();
		static readonly List<KeyValuePair<Object, float>> destroys = new List<KeyValuePair<Object, float>>();
		static readonly List<AsyncOperation> sceneLoads = new List<AsyncOperation>();
		static readonly Dictionary<(Type, string, int), MethodInfo> methods = new Dictionary<(Type, string, int), MethodInfo>();
		static bool quitSent;

		sealed class Invocation
		{
			public MonoBehaviour owner;
			public string name;
			public float due, rate;
			public bool repeat;
		}

		public static void RunFrame(float deltaTime)
		{
			Time.Advance(deltaTime);
			foreach (var op in sceneLoads.ToList())
			{
				sceneLoads.Remove(op);
				foreach (var go in live.ToList())
					if (go.ParentObject == null && !go.m_dontDestroy) DestroyNow(go);
				op.m_progress = 1f;
				op.m_done = true;
			}
			var mbs = Behaviours();
			foreach (var mb in mbs)
				if (mb.m_onEnabled && !mb.m_started && !mb.m_destroyed) { mb.m_started = true; Send(mb, "Start"); }
			// FixedUpdate is sent once per frame whatever deltaTime is, whereas Unity runs it zero
			// or more times per frame on a fixed timestep.
			Phase(mbs, "FixedUpdate");
			Phase(mbs, "Update");
			foreach (var co in coroutines.ToList()) if (Ready(co, false)) Step(co);
			foreach (var inv in invokes.ToList()) RunInvoke(inv);
			Phase(mbs, "LateUpdate");
			// OnGUI is sent once per frame, whereas Unity sends it at least twice, for layout and
			// repaint, and again for each input event.
			Phase(mbs, "OnGUI");
			foreach (var co in coroutines.ToList().Where(c => Ready(c, true)).ToList()) Step(co);
			for (var due = DueDestroys(); due.Count > 0; due = DueDestroys())
				foreach (var d in due) { destroys.Remove(d); DestroyNow(d.Key); }
			if (QuitRequested && !quitSent)
			{
				quitSent = true;
				foreach (var mb in Behaviours()) if (mb.m_awoken) Send(mb, "OnApplicationQuit");
			}
		}

		public static void Reset()
		{
			for (int i = 0; i < 10 && live.Count > 0; i++)
				foreach (var go in live.ToList()) if (go.ParentObject == null) DestroyNow(go);
			foreach (var go in live) go.m_destroyed = true;
			live.Clear();
			coroutines.Clear();
			invokes.Clear();
			destroys.Clear();
			sceneLoads.Clear();
			QuitRequested = quitSent = false;
			Time.Reset();
			// The media part's global state: loaded Resources, textures, the active RenderTexture, lightmaps, the device.
			Resources.UnloadUnusedAssets();
			lock (Texture.made) Texture.made.Clear();
			RenderTexture.active = null;
			LightmapSettings.lightmaps = null;
			lock (AndroidJavaObject.Calls) AndroidJavaObject.Calls.Clear();
			lock (AndroidJavaObject.Answers) AndroidJavaObject.Answers.Clear();
		}

		// Components of type T on the active scene GameObjects (prefab assets and inactive objects left out).
		internal static IEnumerable<T> LiveComponents<T>() where T : Component
		{
			foreach (var go in live.ToList())
				if (go.Running)
					foreach (var c in go.m_components.ToList())
						if (!c.m_destroyed && c is T t) yield return t;
		}

		static List<MonoBehaviour> Behaviours() => LiveComponents<MonoBehaviour>().ToList();

		static void Phase(List<MonoBehaviour> mbs, string message)
		{
			foreach (var mb in mbs)
				if (mb.m_onEnabled && mb.m_started && !mb.m_destroyed) Send(mb, message);
		}

		// The most derived method of that name and parameter count, public or not.
		static MethodInfo Method(Type type, string name, int argc)
		{
			if (methods.TryGetValue((type, name, argc), out var found)) return found;
			for (Type t = type; found == null && t != null && t != typeof(MonoBehaviour); t = t.BaseType)
				found = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
					.FirstOrDefault(m => m.Name == name && !m.IsGenericMethodDefinition && m.GetParameters().Length == argc);
			return methods[(type, name, argc)] = found;
		}

		static void Call(MethodInfo m, object target, object[] args)
		{
			try { m.Invoke(target, args); }
			catch (TargetInvocationException e) { Debug.LogException(e.InnerException ?? e); }
			catch (Exception e) { Debug.LogException(e); }
		}

		// Sends a message to one behaviour if its class has a method of that name.
		internal static void Send(MonoBehaviour mb, string message, params object[] args)
		{
			var m = Method(mb.GetType(), message, args.Length);
			if (m != null) Call(m, mb, args);
		}

		// Awake on first activation, OnEnable/OnDisable as the behaviour starts or stops being active and enabled.
		internal static void Refresh(MonoBehaviour mb)
		{
			GameObject go = mb.m_gameObject;
			if (go == null || mb.m_destroyed || go.m_asset) return;
			if (go.Running && !mb.m_awoken) { mb.m_awoken = true; Send(mb, "Awake"); }
			bool want = go.Running && mb.m_enabled && !mb.m_destroyed;
			if (want && !mb.m_onEnabled) { mb.m_onEnabled = true; Send(mb, "OnEnable"); }
			else if (!want && mb.m_onEnabled) { mb.m_onEnabled = false; Send(mb, "OnDisable"); }
			if (!go.Running) StopCoroutines(mb, c => true);
		}

		internal static void RefreshTree(GameObject go)
		{
			if (go.m_asset) return;
			foreach (var c in go.m_components.ToList()) if (c is MonoBehaviour mb) Refresh(mb);
			foreach (var child in go.m_transform.m_children.ToList()) RefreshTree(child.m_gameObject);
		}

		internal static void SetAsset(GameObject go, bool asset)
		{
			go.m_asset = asset;
			if (asset) live.Remove(go);
			else if (!go.m_destroyed && !live.Contains(go)) live.Add(go);
			foreach (var child in go.m_transform.m_children) SetAsset(child.m_gameObject, asset);
		}

		internal static Component AddComponent(GameObject go, Type type)
		{
			if (type == null || !typeof(Component).IsAssignableFrom(type) || typeof(Transform).IsAssignableFrom(type) || type.IsAbstract)
			{
				Debug.LogError("AddComponent: cannot add a component of type " + type);
				return null;
			}
			if (type.IsDefined(typeof(DisallowMultipleComponent), true) && go.m_components.Any(c => !c.m_destroyed && c.GetType() == type))
			{
				Debug.LogError("AddComponent: " + type.Name + " allows only one per GameObject (" + go.name + ")");
				return null;
			}
			foreach (RequireComponent r in type.GetCustomAttributes(typeof(RequireComponent), true))
				if (r.m_Type0 != null && !r.m_Type0.IsAbstract && !go.m_components.Any(c => !c.m_destroyed && r.m_Type0.IsInstanceOfType(c)))
					AddComponent(go, r.m_Type0);
			var comp = (Component)Activator.CreateInstance(type, true);
			comp.m_gameObject = go;
			go.m_components.Add(comp);
			if (comp is MonoBehaviour mb) Refresh(mb);
			return comp;
		}

		// Coroutines: the first step runs now; later steps run after Update (or at the end of the frame).
		internal static Coroutine StartCoroutine(MonoBehaviour mb, IEnumerator routine)
		{
			if (routine == null) { Debug.LogError("StartCoroutine: routine is null"); return null; }
			if (mb.m_gameObject == null || !mb.m_gameObject.Running || mb.m_destroyed)
			{
				Debug.LogError("Coroutine couldn't be started because the game object '" + mb.name + "' is inactive!");
				return null;
			}
			var co = new Coroutine { m_owner = mb, m_root = routine };
			co.m_stack.Push(routine);
			coroutines.Add(co);
			Step(co);
			return co;
		}

		internal static void StopCoroutines(MonoBehaviour mb, Func<Coroutine, bool> which)
		{
			foreach (var co in coroutines.ToList())
				if (ReferenceEquals(co.m_owner, mb) && which(co)) Finish(co);
		}

		static void Finish(Coroutine co)
		{
			co.m_done = true;
			coroutines.Remove(co);
		}

		static void Step(Coroutine co)
		{
			while (!co.m_done)
			{
				IEnumerator top = co.m_stack.Peek();
				object y;
				try
				{
					if (!top.MoveNext())
					{
						co.m_stack.Pop();
						if (co.m_stack.Count == 0) Finish(co);
						continue;
					}
					y = top.Current;
					if (y is CustomYieldInstruction cy && !cy.keepWaiting) continue;
				}
				catch (Exception e)
				{
					Debug.LogException(e);
					Finish(co);
					return;
				}
				if (co.m_done) return;
				if (y is IEnumerator sub) { co.m_stack.Push(sub); continue; }
				co.m_wait = y;
				co.m_frame = Time.frameCount;
				if (y is WaitForSeconds ws) co.m_until = Time.time + ws.m_Seconds;
				return;
			}
		}

		static bool Ready(Coroutine co, bool endOfFrame)
		{
			if (co.m_done) return false;
			if (co.m_owner.m_destroyed || !co.m_owner.m_gameObject.Running) { Finish(co); return false; }
			if (co.m_wait is WaitForEndOfFrame) return endOfFrame;
			if (endOfFrame || co.m_frame >= Time.frameCount) return false;
			try
			{
				switch (co.m_wait)
				{
					case WaitForSeconds _: return Time.time >= co.m_until;
					case CustomYieldInstruction c: return !c.keepWaiting;
					case AsyncOperation op: return op.isDone;
					case Coroutine other: return other.m_done;
					default: return true;
				}
			}
			catch (Exception e)
			{
				Debug.LogException(e);
				Finish(co);
				return false;
			}
		}

		internal static void AddInvoke(MonoBehaviour mb, string name, float time, bool repeat, float rate) =>
			invokes.Add(new Invocation { owner = mb, name = name, due = Time.time + time, repeat = repeat, rate = rate });

		internal static void CancelInvoke(MonoBehaviour mb, string name) =>
			invokes.RemoveAll(i => ReferenceEquals(i.owner, mb) && i.name == name);

		internal static bool IsInvoking(MonoBehaviour mb, string name) =>
			invokes.Any(i => ReferenceEquals(i.owner, mb) && i.name == name);

		// At most one call per frame for each pending Invoke whose time has come.
		static void RunInvoke(Invocation inv)
		{
			if (!invokes.Contains(inv)) return;
			if (inv.owner.m_destroyed) { invokes.Remove(inv); return; }
			if (inv.due > Time.time) return;
			if (inv.repeat) inv.due += inv.rate;
			else invokes.Remove(inv);
			var m = Method(inv.owner.GetType(), inv.name, 0);
			if (m == null) Debug.LogError("Trying to Invoke method: " + inv.owner.GetType().Name + "." + inv.name + " couldn't be called.");
			else Call(m, inv.owner, new object[0]);
		}

		internal static void ScheduleDestroy(Object obj, float t)
		{
			if ((object)obj != null && !obj.m_destroyed) destroys.Add(new KeyValuePair<Object, float>(obj, Time.time + t));
		}

		static List<KeyValuePair<Object, float>> DueDestroys() => destroys.Where(d => d.Value <= Time.time).ToList();

		internal static void DestroyNow(Object obj)
		{
			if ((object)obj == null || obj.m_destroyed) return;
			switch (obj)
			{
				case GameObject go:
					go.m_dying = true;
					RefreshTree(go);
					Kill(go);
					go.m_transform.m_parent?.m_children.Remove(go.m_transform);
					break;
				case Transform _:
					Debug.LogError("Destroying the transform component is not permitted. Destroy the GameObject instead.");
					break;
				case Component c:
					if (c is MonoBehaviour mb)
					{
						if (mb.m_onEnabled) { mb.m_onEnabled = false; Send(mb, "OnDisable"); }
						Drop(mb);
					}
					c.m_destroyed = true;
					c.m_gameObject?.m_components.Remove(c);
					break;
				default:
					obj.m_destroyed = true;
					break;
			}
		}

		static void Kill(GameObject go)
		{
			foreach (var c in go.m_components.ToList())
			{
				if (c is MonoBehaviour mb) Drop(mb);
				c.m_destroyed = true;
			}
			foreach (var child in go.m_transform.m_children.ToList()) Kill(child.m_gameObject);
			go.m_destroyed = true;
			live.Remove(go);
		}

		// OnDestroy (if it was ever awake), then its coroutines and invokes go.
		static void Drop(MonoBehaviour mb)
		{
			if (mb.m_awoken && !mb.m_destroyed) Send(mb, "OnDestroy");
			StopCoroutines(mb, c => true);
			invokes.RemoveAll(i => ReferenceEquals(i.owner, mb));
		}

		// Scene loads finish at the start of the next frame; the old scene's objects go, DontDestroyOnLoad ones stay.
		internal static AsyncOperation LoadScene()
		{
			var op = new AsyncOperation { m_done = false, m_progress = 0f };
			sceneLoads.Add(op);
			return op;
		}

		// Instantiate of a GameObject or Component: the whole hierarchy with new components, references inside it remapped.
		internal static Object Clone(Object original)
		{
			GameObject src = original as GameObject ?? ((Component)original).m_gameObject;
			var map = new Dictionary<Object, Object>(ReferenceEqualityComparer.Instance);
			GameObject root = CloneTree(src, null, map);
			root.m_name = src.m_name + "(Clone)";
			foreach (var pair in map.ToList())
				if (pair.Key is Component c && !(c is Transform)) CopyFields(c, pair.Value, map);
			RefreshTree(root);
			return map[original];
		}

		static GameObject CloneTree(GameObject src, Transform parent, Dictionary<Object, Object> map)
		{
			var go = new GameObject(src.m_name) { m_activeSelf = src.m_activeSelf, layer = src.layer, isStatic = src.isStatic, hideFlags = src.hideFlags };
			Transform t = go.m_transform, st = src.m_transform;
			map[src] = go;
			map[st] = t;
			t.m_pos = st.m_pos;
			t.m_rot = st.m_rot;
			t.m_scale = st.m_scale;
			if ((object)parent != null) { t.m_parent = parent; parent.m_children.Add(t); }
			foreach (var c in src.m_components)
			{
				if (c is Transform || c.m_destroyed) continue;
				var n = (Component)Activator.CreateInstance(c.GetType(), true);
				n.m_gameObject = go;
				if (c is Behaviour b) ((Behaviour)n).m_enabled = b.m_enabled;
				go.m_components.Add(n);
				map[c] = n;
			}
			foreach (var child in st.m_children) if (!child.m_destroyed) CloneTree(child.m_gameObject, t, map);
			return go;
		}

		// Engine components copy every field; script components copy what Unity serializes (public or [SerializeField]).
		static void CopyFields(object src, object dst, Dictionary<Object, Object> map, int depth = 0)
		{
			bool engine = IsEngine(src.GetType());
			for (Type t = src.GetType(); t != null && t != typeof(object) && t != typeof(MonoBehaviour) && t != typeof(Behaviour) && t != typeof(Component); t = t.BaseType)
				foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					if (engine || Serialized(f)) f.SetValue(dst, Copy(f.GetValue(src), map, engine, depth));
		}

		static bool IsEngine(Type t) => t.Namespace != null && (t.Namespace == "UnityEngine" || t.Namespace.StartsWith("UnityEngine."));

		static bool Serialized(FieldInfo f) =>
			!f.IsDefined(typeof(NonSerializedAttribute), false) && !f.IsInitOnly && (f.IsPublic || f.IsDefined(typeof(SerializeField), false)) && Serializable(f.FieldType);

		static bool Serializable(Type t)
		{
			if (t.IsPrimitive || t.IsEnum || t == typeof(string) || typeof(Object).IsAssignableFrom(t)) return true;
			if (t.IsArray) return t.GetArrayRank() == 1 && !t.GetElementType().IsArray && Serializable(t.GetElementType());
			if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>)) return Serializable(t.GetGenericArguments()[0]);
			if (t.Namespace != null && (t.Namespace == "System" || t.Namespace.StartsWith("System."))) return false;
			if (t.IsValueType) return IsEngine(t) || t.IsDefined(typeof(SerializableAttribute), false);
			return t.IsDefined(typeof(SerializableAttribute), false) && !t.IsAbstract && !typeof(Delegate).IsAssignableFrom(t);
		}

		static object Copy(object v, Dictionary<Object, Object> map, bool engine, int depth)
		{
			switch (v)
			{
				case null: return null;
				case Object o: return map.TryGetValue(o, out var m) ? m : o;
				case Array a when a.Rank == 1:
					if (a.GetType().GetElementType().IsPrimitive) return a.Clone();
					var arr = Array.CreateInstance(a.GetType().GetElementType(), a.Length);
					for (int i = 0; i < a.Length; i++) arr.SetValue(Copy(a.GetValue(i), map, engine, depth), i);
					return arr;
				case IList l when v.GetType().IsGenericType && v.GetType().GetGenericTypeDefinition() == typeof(List<>):
					var list = (IList)Activator.CreateInstance(v.GetType());
					foreach (var x in l) list.Add(Copy(x, map, engine, depth));
					return list;
			}
			Type t = v.GetType();
			if (engine || (t.IsValueType && (t.IsPrimitive || t.IsEnum || IsEngine(t))) || t == typeof(string) || depth > 7) return v;
			object copy = t.GetConstructor(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null) != null
				? Activator.CreateInstance(t, true) : RuntimeHelpers.GetUninitializedObject(t);
			CopyFields(v, copy, map, depth + 1);
			return copy;
		}
	}
}
