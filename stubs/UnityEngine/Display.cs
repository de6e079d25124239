// Stand-in for the Unity engine: Display (its delegate type only).
namespace UnityEngine
{
	public sealed class Display
	{
		public delegate void DisplaysUpdatedDelegate();

		Display() { }
	}
}
