// Stand-in for the Unity engine: Transform (a real hierarchy with local and world position, rotation and scale), RectTransform.
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Transform : Component, IEnumerable
	{
		internal Transform m_parent;
		internal readonly List<Transform> m_children = new List<Transform>();
		internal Vector3 m_pos;
		internal Quaternion m_rot = Quaternion.identity;
		internal Vector3 m_scale = Vector3.one;

		internal Transform() { }

		public Vector3 localPosition { get => m_pos; set => m_pos = value; }
		public Quaternion localRotation { get => m_rot; set => m_rot = value; }
		public Vector3 localScale { get => m_scale; set => m_scale = value; }
		internal Vector3 localEulerAngles { get => m_rot.eulerAngles; set => m_rot = Quaternion.Euler(value); }

		public Vector3 position
		{
			get => (object)m_parent == null ? m_pos : m_parent.TransformPoint(m_pos);
			set => m_pos = (object)m_parent == null ? value : m_parent.InverseTransformPoint(value);
		}

		public Quaternion rotation
		{
			get => (object)m_parent == null ? m_rot : Quaternion.Mul(m_parent.rotation, m_rot);
			set => m_rot = (object)m_parent == null ? value : Quaternion.Mul(Quaternion.Inverse(m_parent.rotation), value);
		}

		public Vector3 eulerAngles { get => rotation.eulerAngles; set => rotation = Quaternion.Euler(value); }

		public Vector3 forward
		{
			get => rotation * Vector3.forward;
			set => rotation = Quaternion.LookRotation(value, Vector3.up);
		}

		internal Vector3 lossyScale => (object)m_parent == null ? m_scale : Vector3.Scale(m_parent.lossyScale, m_scale);

		internal Vector3 TransformPoint(Vector3 p)
		{
			Vector3 v = m_rot * Vector3.Scale(m_scale, p) + m_pos;
			return (object)m_parent == null ? v : m_parent.TransformPoint(v);
		}

		internal Vector3 InverseTransformPoint(Vector3 p)
		{
			if ((object)m_parent != null) p = m_parent.InverseTransformPoint(p);
			p = Quaternion.Inverse(m_rot) * (p - m_pos);
			return new Vector3(Div(p.x, m_scale.x), Div(p.y, m_scale.y), Div(p.z, m_scale.z));
		}

		static float Div(float a, float b) => b == 0f ? 0f : a / b;

		// Setting the parent keeps the world position, rotation and scale, as in Unity.
		public Transform parent
		{
			get => m_parent;
			set
			{
				if (ReferenceEquals(value, m_parent)) return;
				for (Transform t = value; (object)t != null; t = t.m_parent)
					if (ReferenceEquals(t, this)) { Debug.LogError("Setting the parent of a transform to itself or a child of it"); return; }
				Vector3 wp = position, ws = lossyScale;
				Quaternion wr = rotation;
				m_parent?.m_children.Remove(this);
				m_parent = value;
				value?.m_children.Add(this);
				position = wp;
				rotation = wr;
				m_scale = (object)value == null ? ws : new Vector3(Div(ws.x, value.lossyScale.x), Div(ws.y, value.lossyScale.y), Div(ws.z, value.lossyScale.z));
				bool asset = (object)value != null && value.m_gameObject.m_asset;
				if (m_gameObject.m_asset != asset) EngineLoop.SetAsset(m_gameObject, asset);
				EngineLoop.RefreshTree(m_gameObject);
			}
		}

		public int childCount => m_children.Count;
		public Transform GetChild(int index) => m_children[index];

		// name or path "a/b/c" below this transform (inactive children included)
		public Transform FindChild(string name)
		{
			Transform t = this;
			foreach (string part in name.Split('/'))
			{
				if (part.Length == 0) continue;
				Transform next = null;
				foreach (var c in t.m_children) if (c.m_gameObject.m_name == part && !c.m_destroyed) { next = c; break; }
				if (next == null) return null;
				t = next;
			}
			return t;
		}

		/// <summary>
		/// Enumerates a copy of the child list taken when the loop starts, so reparenting during a
		/// foreach does not change which children are visited. Unity's enumerator reads the live
		/// children by index.
		/// </summary>
		public IEnumerator GetEnumerator() => m_children.ToArray().GetEnumerator();

		public void LookAt(Transform target) => LookAt(target.position);

		public void LookAt(Vector3 worldPosition)
		{
			Vector3 d = worldPosition - position;
			if (d != Vector3.zero) rotation = Quaternion.LookRotation(d, Vector3.up);
		}
	}

	public sealed class RectTransform : Transform
	{
		public delegate void ReapplyDrivenProperties(RectTransform driven);

		RectTransform() { }
	}
}
