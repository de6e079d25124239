// Stand-in for the Unity engine: Input (the mouse position is set by the host), TouchScreenKeyboard, AccelerationEvent, KeyCode.
namespace UnityEngine
{
	public enum KeyCode { None = 0 }

	public static class Input
	{
		public static Vector3 mousePosition { get; set; }
		public static bool multiTouchEnabled { get; set; } = true;
	}

	public static class TouchScreenKeyboard
	{
		public static bool visible => false;
	}

	public struct AccelerationEvent
	{
		public Vector3 acceleration => Vector3.zero;
		public float deltaTime => 0f;
	}
}
