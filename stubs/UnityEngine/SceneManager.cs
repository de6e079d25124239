// Stand-in for the Unity engine: SceneManager. No scenes exist: a load finishes at the start of the next frame, leaving only
// the DontDestroyOnLoad objects, as a Single-mode load of an empty scene would.
namespace UnityEngine.SceneManagement
{
	public enum LoadSceneMode { Single = 0, Additive = 1 }

	public struct Scene { }

	public static class SceneManager
	{
		public static AsyncOperation LoadSceneAsync(string sceneName) => EngineLoop.LoadScene();
	}
}
