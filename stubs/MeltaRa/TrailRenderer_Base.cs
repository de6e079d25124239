// Stand-in for the MeltaRa trails kit: TrailRenderer_Base, the base of trail effects, recording where the object has been.
using System.Collections.Generic;
using UnityEngine;

namespace MeltaRa.Effects.Trails
{
	public abstract class TrailRenderer_Base : MonoBehaviour
	{
		// How long a recorded point stays in the trail, in seconds.
		public float lifeTime = 1f;
		protected readonly List<KeyValuePair<float, Vector3>> points = new List<KeyValuePair<float, Vector3>>();

		protected virtual void LateUpdate()
		{
			while (points.Count > 0 && Time.time - points[0].Key > lifeTime)
				points.RemoveAt(0);
			Vector3 p = transform.position;
			if (points.Count == 0 || points[points.Count - 1].Value != p)
				points.Add(new KeyValuePair<float, Vector3>(Time.time, p));
		}

		// Starts the trail afresh from where the object is now.
		public void ResetBegin() { points.Clear(); }
	}
}
