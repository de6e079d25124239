// Stand-in for the Unity engine: TextAsset, the navigation agent, the UI canvas scaler (state only), and the reset of this part's global state.
namespace UnityEngine
{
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

namespace UnityEngine
{
	// EngineLoop.Reset also clears the media part's global state: loaded Resources, the active RenderTexture, lightmaps,
	// and the stand-in device's call log and answers.
	static class MediaReset
	{
		[System.Runtime.CompilerServices.ModuleInitializer]
		internal static void Hook() => EngineLoop.OnReset += () =>
		{
			Resources.UnloadUnusedAssets();
			RenderTexture.active = null;
			LightmapSettings.lightmaps = null;
			lock (AndroidJavaObject.Calls) AndroidJavaObject.Calls.Clear();
			lock (AndroidJavaObject.Answers) AndroidJavaObject.Answers.Clear();
		};
	}
}
