// Stand-in for the Unity engine: GameObject. A prefab asset (CreateAsset) lives outside the scene and gets no messages.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public sealed class GameObject : Object
	{
		internal Transform m_transform;
		internal readonly List<Component> m_components = new List<Component>();
		internal bool m_activeSelf = true, m_asset, m_dontDestroy, m_dying;

		public GameObject() : this("New Game Object") { }
		public GameObject(string name) : this(name, false) { }

		GameObject(string name, bool asset)
		{
			m_name = name;
			m_asset = asset;
			m_transform = new Transform { m_gameObject = this };
			m_components.Add(m_transform);
			if (!asset) EngineLoop.live.Add(this);
		}

		// A prefab template: not in the scene, no messages; Instantiate of it gives a scene object.
		internal static GameObject CreateAsset(string name) => new GameObject(name, true);

		public Transform transform => m_transform;
		/// <summary>
		/// Any int is accepted as the layer here, while Unity requires a value in the range 0 to 31
		/// and reports an error otherwise.
		/// </summary>
		public int layer { get; set; }
		public bool isStatic { get; set; }
		public bool activeSelf => m_activeSelf;
		public bool active { get => activeInHierarchy; set => SetActive(value); }

		internal GameObject ParentObject => m_transform.m_parent?.m_gameObject;
		/// <summary>
		/// This is internal in the stub, whereas Unity exposes activeInHierarchy as a public
		/// read-only property.
		/// </summary>
		internal bool activeInHierarchy => m_activeSelf && (ParentObject == null || ParentObject.activeInHierarchy);
		// active in the scene: the state in which its behaviours get messages
		internal bool Running => !m_asset && !m_dying && !m_destroyed && m_activeSelf && (ParentObject == null || ParentObject.Running);

		public void SetActive(bool value)
		{
			if (m_activeSelf == value) return;
			m_activeSelf = value;
			EngineLoop.RefreshTree(this);
		}

		public T AddComponent<T>() where T : Component => (T)EngineLoop.AddComponent(this, typeof(T));
		public Component AddComponent(Type componentType) => EngineLoop.AddComponent(this, componentType);
		public Component GetComponent(Type type) => m_components.FirstOrDefault(c => !c.m_destroyed && type.IsInstanceOfType(c));

		public T GetComponent<T>()
		{
			foreach (var c in m_components) if (!c.m_destroyed && c is T t) return t;
			return default;
		}

		public T[] GetComponents<T>() => m_components.Where(c => !c.m_destroyed).OfType<T>().ToArray();

		public T GetComponentInChildren<T>() => Collect(false).OfType<T>().FirstOrDefault();
		public T[] GetComponentsInChildren<T>() => Collect(false).OfType<T>().ToArray();
		public T[] GetComponentsInChildren<T>(bool includeInactive) => Collect(includeInactive).OfType<T>().ToArray();
		public Component[] GetComponentsInChildren(Type type, bool includeInactive) => Collect(includeInactive).Where(type.IsInstanceOfType).ToArray();

		IEnumerable<Component> Collect(bool includeInactive)
		{
			if (!includeInactive && !activeInHierarchy) yield break;
			foreach (var c in m_components.ToList()) if (!c.m_destroyed) yield return c;
			foreach (var child in m_transform.m_children.ToList())
				foreach (var c in child.m_gameObject.Collect(includeInactive)) yield return c;
		}

		public static GameObject Find(string name)
		{
			string[] parts = name.Split('/');
			bool rooted = parts.Length > 1 && parts[0].Length == 0;
			string first = rooted ? parts[1] : parts[0], rest = string.Join("/", parts.Skip(rooted ? 2 : 1));
			foreach (var go in EngineLoop.live.ToList())
			{
				if (!go.Running || go.m_name != first || (rooted && go.ParentObject != null)) continue;
				Transform t = rest.Length == 0 ? go.m_transform : go.m_transform.FindChild(rest);
				if (t != null && t.m_gameObject.Running) return t.m_gameObject;
			}
			return null;
		}
	}
}
