// Stand-in for the Unity engine: TextAsset, SystemInfo's device model (a setting of the host), the navigation agent, the UI canvas scaler (state only).
namespace UnityEngine
{
	public static class SystemInfo
	{
		public static string deviceModel { get; set; } = string.Empty;
	}

	public sealed class TextAsset : Object
	{
		readonly byte[] data;

		internal TextAsset(string name, byte[] data)
		{
			this.name = name;
			this.data = data;
		}

		public byte[] bytes => (byte[])data.Clone();
		public string text => AssetFile.Text(data);
	}
}

namespace UnityEngine.AI
{
	public sealed class NavMeshAgent : Behaviour { }
}

namespace UnityEngine.UI
{
	public sealed class CanvasScaler : Behaviour
	{
		public Vector2 referenceResolution { get; set; } = new Vector2(800, 600);
	}
}
