// Stand-in for the Unity engine: Time, advanced by EngineLoop.RunFrame (realtimeSinceStartup too, so runs are repeatable).
namespace UnityEngine
{
	public static class Time
	{
		public static float deltaTime { get; private set; }
		public static float time { get; private set; }
		public static float realtimeSinceStartup { get; private set; }
		public static float timeScale { get; set; } = 1f;

		internal static float unscaledDeltaTime, unscaledTime;
		internal static int frameCount;

		internal static void Advance(float dt)
		{
			frameCount++;
			unscaledDeltaTime = dt;
			unscaledTime += dt;
			realtimeSinceStartup += dt;
			// deltaTime is dt times timeScale with no upper limit. Unity caps it at
			// Time.maximumDeltaTime.
			deltaTime = dt * timeScale;
			time += deltaTime;
		}

		internal static void Reset()
		{
			deltaTime = time = realtimeSinceStartup = unscaledDeltaTime = unscaledTime = 0f;
			timeScale = 1f;
			frameCount = 0;
		}
	}
}
