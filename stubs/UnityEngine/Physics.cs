// Stand-in for the Unity engine: physics. Raycasts are real ray tests against the live colliders: oriented boxes
// (BoxCollider center/size in the collider's local space, through its transform) and spheres (SphereCollider, radius scaled
// by the largest axis of lossyScale); capsules are not hit. As in Unity, a ray starting inside a collider does not hit it,
// and the default layer mask leaves out layer 2 (Ignore Raycast). Rigidbodies and joints keep state only (nothing simulates).
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public enum CollisionDetectionMode { Discrete = 0, Continuous = 1, ContinuousDynamic = 2 }
	public enum ForceMode { Acceleration = 5 }
	public enum RigidbodyConstraints { None = 0, FreezeAll = 126 }
	public enum ConfigurableJointMotion { }

	public static class Physics
	{
		const int DefaultRaycastLayers = ~(1 << 2);

		public static bool Raycast(Ray ray, out RaycastHit hitInfo) => Raycast(ray, out hitInfo, float.PositiveInfinity, DefaultRaycastLayers);

		public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance, int layerMask)
		{
			hitInfo = Hits(ray.origin, ray.direction, maxDistance, layerMask).OrderBy(h => h.distance).FirstOrDefault();
			return hitInfo.collider != null;
		}

		public static RaycastHit[] RaycastAll(Vector3 origin, Vector3 direction, float maxDistance = float.PositiveInfinity) =>
			Hits(origin, direction, maxDistance, DefaultRaycastLayers).ToArray();

		static IEnumerable<RaycastHit> Hits(Vector3 origin, Vector3 direction, float maxDistance, int layerMask)
		{
			Vector3 d = direction.normalized;
			foreach (var c in EngineLoop.LiveComponents<Collider>().ToList())
				if ((layerMask & (1 << c.gameObject.layer)) != 0 && c.Hit(origin, d, out float t) && t <= maxDistance)
					yield return new RaycastHit(c, origin + d * t, t);
		}
	}

	public struct RaycastHit
	{
		readonly Collider hit;
		internal readonly float distance;

		internal RaycastHit(Collider collider, Vector3 point, float distance)
		{
			hit = collider;
			this.point = point;
			this.distance = distance;
		}

		public Collider collider => hit;
		public Vector3 point { get; set; }
		public Transform transform => hit != null ? hit.transform : null;
	}

	public class Collision { }

	public class Collider : Component
	{
		// distance t >= 0 along the unit direction d at which the ray from o enters this collider
		internal virtual bool Hit(Vector3 o, Vector3 d, out float t)
		{
			t = 0;
			return false;
		}
	}

	public sealed class BoxCollider : Collider
	{
		public Vector3 center { get; set; }
		public Vector3 size { get; set; } = Vector3.one;

		internal override bool Hit(Vector3 o, Vector3 d, out float t)
		{
			// the affine map to local space keeps the ray parameter, so t stays the world distance
			Vector3 lo = transform.InverseTransformPoint(o), ld = transform.InverseTransformPoint(o + d) - lo;
			float[] p = { lo.x, lo.y, lo.z }, v = { ld.x, ld.y, ld.z }, c = { center.x, center.y, center.z }, s = { size.x, size.y, size.z };
			float enter = float.NegativeInfinity, exit = float.PositiveInfinity;
			for (int i = 0; i < 3; i++)
			{
				float min = c[i] - Math.Abs(s[i]) / 2, max = c[i] + Math.Abs(s[i]) / 2;
				if (Math.Abs(v[i]) < 1e-9f)
				{
					if (p[i] < min || p[i] > max) { t = 0; return false; }
					continue;
				}
				float a = (min - p[i]) / v[i], b = (max - p[i]) / v[i];
				enter = Math.Max(enter, Math.Min(a, b));
				exit = Math.Min(exit, Math.Max(a, b));
			}
			t = enter;
			return enter >= 0 && enter <= exit;
		}
	}

	public sealed class SphereCollider : Collider
	{
		internal Vector3 center;
		internal float radius = 0.5f;

		internal override bool Hit(Vector3 o, Vector3 d, out float t)
		{
			Vector3 sc = transform.lossyScale, m = o - transform.TransformPoint(center);
			float r = radius * Math.Max(Math.Abs(sc.x), Math.Max(Math.Abs(sc.y), Math.Abs(sc.z)));
			float b = Vector3.Dot(m, d), disc = b * b - (Vector3.Dot(m, m) - r * r);
			t = disc < 0 ? -1 : -b - (float)Math.Sqrt(disc);
			return t >= 0;
		}
	}

	public sealed class CapsuleCollider : Collider { }

	public sealed class Rigidbody : Component
	{
		internal Vector3 force, torque;

		public CollisionDetectionMode collisionDetectionMode { get; set; }
		public RigidbodyConstraints constraints { get; set; }

		public void AddForce(float x, float y, float z, ForceMode mode) => force = force + new Vector3(x, y, z);

		public void AddForceAtPosition(Vector3 force, Vector3 position)
		{
			this.force = this.force + force;
			torque = torque + Vector3.Cross(position - transform.position, force);
		}
	}

	public class Joint : Component { }

	public sealed class ConfigurableJoint : Joint
	{
		public ConfigurableJointMotion zMotion { get; set; }
	}
}
