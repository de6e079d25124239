// Stand-in for the Unity engine: Object (destroyed objects compare equal to null, as in Unity), HideFlags.
using System;

namespace UnityEngine
{
	[Flags]
	public enum HideFlags { None = 0, DontSave = 52 }

	public class Object
	{
		internal string m_name = "";
		internal bool m_destroyed;

		public HideFlags hideFlags { get; set; }

		public string name
		{
			get => this is Component c ? ((object)c.m_gameObject != null ? c.m_gameObject.m_name : "") : m_name;
			set
			{
				if (this is Component c) { if ((object)c.m_gameObject != null) c.m_gameObject.m_name = value; }
				else m_name = value;
			}
		}

		static bool Alive(Object o) => (object)o != null && !o.m_destroyed;

		public static bool operator ==(Object x, Object y)
		{
			bool xn = (object)x == null, yn = (object)y == null;
			if (xn && yn) return true;
			if (yn) return !Alive(x);
			if (xn) return !Alive(y);
			return ReferenceEquals(x, y);
		}

		public static bool operator !=(Object x, Object y) => !(x == y);

		public static implicit operator bool(Object exists) => Alive(exists);

		public override bool Equals(object other) => (other == null || other is Object) && this == (Object)other;
		public override int GetHashCode() => base.GetHashCode();
		public override string ToString() => name + " (" + GetType().FullName + ")";

		public static void Destroy(Object obj) => EngineLoop.ScheduleDestroy(obj, 0f);
		public static void Destroy(Object obj, float t) => EngineLoop.ScheduleDestroy(obj, t);
		public static void DestroyObject(Object obj) => EngineLoop.ScheduleDestroy(obj, 0f);
		public static void DestroyImmediate(Object obj) => EngineLoop.DestroyNow(obj);

		public static void DontDestroyOnLoad(Object target)
		{
			GameObject go = target as GameObject ?? (target as Component)?.m_gameObject;
			if (go != null) go.m_dontDestroy = true;
		}

		public static Object Instantiate(Object original) => Instantiate<Object>(original);

		public static T Instantiate<T>(T original) where T : Object
		{
			if (original == null) throw new ArgumentException("The Object you want to instantiate is null.");
			if (original is GameObject || original is Component) return (T)EngineLoop.Clone(original);
			// MemberwiseClone makes a shallow copy, so reference fields such as a Material's
			// property dictionary stay shared with the original, while Unity's Instantiate gives
			// an independent copy.
			var copy = (Object)original.MemberwiseClone();
			copy.m_name = original.m_name + "(Clone)";
			return (T)copy;
		}
	}
}
