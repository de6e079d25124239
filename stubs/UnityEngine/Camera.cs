// Stand-in for the Unity engine: Camera. Nothing renders (Render only clears its targetTexture to backgroundColor); the
// screen/world conversions use a real perspective projection from the camera's transform (looking along its forward, +z),
// a 60 degree vertical field of view, a near clip plane at 0.3 and the pixel size of its targetTexture, else of the Screen.
using System;

namespace UnityEngine
{
	public sealed class Camera : Behaviour
	{
		internal float fieldOfView = 60, nearClipPlane = 0.3f;

		public delegate void CameraCallback(Camera cam);

		public static Camera main
		{
			get
			{
				foreach (var c in EngineLoop.LiveComponents<Camera>()) if (c.enabled) return c;
				return null;
			}
		}

		public RenderTexture targetTexture { get; set; }
		public Color backgroundColor { get; set; }

		public void Render()
		{
			if (targetTexture != null) Array.Fill(targetTexture.pixels, backgroundColor);
		}

		float PixelWidth => targetTexture != null ? targetTexture.width : Screen.width;
		float PixelHeight => targetTexture != null ? targetTexture.height : Screen.height;
		float TanY => (float)Math.Tan(fieldOfView * Math.PI / 360);
		float TanX => TanY * PixelWidth / PixelHeight;

		public Vector3 WorldToViewportPoint(Vector3 position)
		{
			var q = transform.rotation;
			q.x = -q.x; q.y = -q.y; q.z = -q.z;
			Vector3 l = q * (position - transform.position);
			return new Vector3(0.5f + 0.5f * l.x / (l.z * TanX), 0.5f + 0.5f * l.y / (l.z * TanY), l.z);
		}

		public Vector3 WorldToScreenPoint(Vector3 position)
		{
			Vector3 v = WorldToViewportPoint(position);
			return new Vector3(v.x * PixelWidth, v.y * PixelHeight, v.z);
		}

		public Vector3 ScreenToWorldPoint(Vector3 position) => transform.position + transform.rotation * (Local(position) * position.z);

		public Ray ScreenPointToRay(Vector3 position)
		{
			Vector3 d = Local(position);
			return new Ray { origin = transform.position + transform.rotation * (d * nearClipPlane), direction = (transform.rotation * d).normalized };
		}

		// camera-space point at depth 1 through a screen pixel
		Vector3 Local(Vector3 s) => new Vector3((s.x / PixelWidth * 2 - 1) * TanX, (s.y / PixelHeight * 2 - 1) * TanY, 1);
	}
}
