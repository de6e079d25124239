// Stand-in for the Unity engine: Component and Behaviour.
using System;

namespace UnityEngine
{
	public class Component : Object
	{
		internal GameObject m_gameObject;

		public GameObject gameObject => m_gameObject;
		public Transform transform => m_gameObject?.m_transform;

		public T GetComponent<T>() => m_gameObject != null ? m_gameObject.GetComponent<T>() : default;
		public T[] GetComponentsInChildren<T>() => m_gameObject != null ? m_gameObject.GetComponentsInChildren<T>() : new T[0];
	}

	public class Behaviour : Component
	{
		internal bool m_enabled = true;

		public bool enabled
		{
			get => m_enabled;
			set
			{
				if (m_enabled == value) return;
				m_enabled = value;
				if (this is MonoBehaviour mb) EngineLoop.Refresh(mb);
			}
		}
	}
}
