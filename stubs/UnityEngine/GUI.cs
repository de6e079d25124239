// Stand-in for the Unity engine: immediate-mode GUI, GUILayout, Gizmos and Font; there is no screen, so nothing is drawn
// and no button is ever clicked; GUI state is kept.
namespace UnityEngine
{
	public static class GUI
	{
		public static Color backgroundColor { get; set; } = Color.white;
		public static bool changed { get; set; }

		public static bool Button(Rect position, string text) => false;
		public static void Label(Rect position, string text) { }
	}

	public sealed class GUILayoutOption
	{
		GUILayoutOption() { }
	}

	public static class GUILayout
	{
		public static void BeginHorizontal(params GUILayoutOption[] options) { }
		public static void EndHorizontal() { }
		public static void Space(float pixels) { }
	}

	public static class Gizmos
	{
		public static void DrawLine(Vector3 from, Vector3 to) { }
	}

	public sealed class Font : Object
	{
		Font() { }

		public delegate void FontTextureRebuildCallback();
	}
}
