// Stand-in for the Unity engine: Renderer and MeshRenderer (material state and lightmap settings; nothing draws).
using System.Linq;

namespace UnityEngine.Rendering
{
	public enum ShadowCastingMode { Off = 0 }
}

namespace UnityEngine
{
	public class Renderer : Component
	{
		Material[] shared = new Material[0];

		public int lightmapIndex { get; set; } = -1;
		public Vector4 lightmapScaleOffset { get; set; } = new Vector4(1, 1, 0, 0);
		public Rendering.ShadowCastingMode shadowCastingMode { get; set; } = (Rendering.ShadowCastingMode)1;

		public Material sharedMaterial
		{
			get => shared.Length > 0 ? shared[0] : null;
			set { if (shared.Length == 0) shared = new Material[1]; shared[0] = value; }
		}

		// reading material(s) gives this renderer its own copies of its shared materials, as in Unity
		public Material material
		{
			get => Own(0);
			set => sharedMaterial = value;
		}

		public Material[] materials
		{
			get => Enumerable.Range(0, shared.Length).Select(Own).ToArray();
			set => shared = (Material[])value.Clone();
		}

		Material Own(int i)
		{
			if (i >= shared.Length) return null;
			var m = shared[i];
			if (m != null && m.owner != this) shared[i] = m = m.Copy(this);
			return m;
		}
	}

	public class MeshRenderer : Renderer { }
}
