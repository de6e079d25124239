// Stand-in for the Unity engine: QualitySettings (state only).
namespace UnityEngine
{
	public sealed class QualitySettings : Object
	{
		QualitySettings() { }

		public static int vSyncCount { get; set; } = 1;
	}
}
