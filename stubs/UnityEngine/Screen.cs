// Stand-in for the Unity engine: Screen (its size is a setting of the host).
namespace UnityEngine
{
	public static class Screen
	{
		public static int width { get; set; } = 1280;
		public static int height { get; set; } = 720;
	}
}
