// Stand-in for the Unity engine: RemoteSettings (its delegate type only).
namespace UnityEngine
{
	public static class RemoteSettings
	{
		public delegate void UpdatedEventHandler();
	}
}
