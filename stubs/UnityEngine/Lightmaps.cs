// Stand-in for the Unity engine: LightmapData, LightmapSettings and RenderSettings (scene lighting and fog, state only).
namespace UnityEngine
{
	/// <summary>
	/// Only NonDirectional is defined here, while Unity's LightmapsMode also has
	/// CombinedDirectional.
	/// </summary>
	public enum LightmapsMode { NonDirectional = 0 }
	public enum FogMode { Linear = 1, Exponential = 2, ExponentialSquared = 3 }

	public sealed class LightmapData
	{
		public Texture2D lightmapLight { get; set; }
		public Texture2D lightmapDir { get; set; }
	}

	public sealed class LightmapSettings : Object
	{
		static LightmapData[] maps = new LightmapData[0];

		LightmapSettings() { }

		public static LightmapData[] lightmaps { get => (LightmapData[])maps.Clone(); set => maps = value == null ? new LightmapData[0] : (LightmapData[])value.Clone(); }
		public static LightmapsMode lightmapsMode { get; set; } = (LightmapsMode)1;
	}

	public sealed class RenderSettings : Object
	{
		RenderSettings() { }

		public static Color ambientLight { get; set; } = new Color(0.2f, 0.2f, 0.2f, 1);
		public static bool fog { get; set; }
		public static Color fogColor { get; set; } = new Color(0.5f, 0.5f, 0.5f, 1);
		public static float fogDensity { get; set; } = 0.01f;
		public static float fogStartDistance { get; set; }
		public static float fogEndDistance { get; set; } = 300;
		public static FogMode fogMode { get; set; } = FogMode.ExponentialSquared;
	}
}
