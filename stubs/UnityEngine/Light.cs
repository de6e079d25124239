// Stand-in for the Unity engine: Light (state only; nothing is lit).
namespace UnityEngine
{
	public sealed class Light : Behaviour
	{
		public float intensity { get; set; } = 1;
	}
}
