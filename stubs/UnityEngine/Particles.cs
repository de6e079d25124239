// Stand-in for the Unity engine: ParticleSystem (with its main module) and the legacy ParticleEmitter; state only, no
// particles are simulated.
namespace UnityEngine
{
	/// <summary>
	/// Only World is defined, while Unity also has Local (0) and Custom, so a field left at its
	/// default value 0 has no named member here.
	/// </summary>
	public enum ParticleSystemSimulationSpace { World = 1 }

	public sealed class ParticleSystem : Component
	{
		internal bool playing, loop = true, startRotation3D;
		internal ParticleSystemSimulationSpace simulationSpace;
		internal float startRotationZMultiplier;

		public MainModule main => new MainModule(this);
		public float startSize { get; set; } = 1;
		public float startSpeed { get; set; } = 5;
		public float time { get; set; }

		public void Play() => playing = true;
		public void Stop() => playing = false;
		/// <summary>
		/// Clear does nothing here, while in Unity it removes the system's live particles.
		/// </summary>
		public void Clear() { }

		public struct MainModule
		{
			readonly ParticleSystem ps;

			internal MainModule(ParticleSystem ps) { this.ps = ps; }

			public bool loop { get => ps.loop; set => ps.loop = value; }
			public ParticleSystemSimulationSpace simulationSpace { get => ps.simulationSpace; set => ps.simulationSpace = value; }
			public bool startRotation3D { get => ps.startRotation3D; set => ps.startRotation3D = value; }
			public float startRotationZMultiplier { get => ps.startRotationZMultiplier; set => ps.startRotationZMultiplier = value; }
		}
	}

	public sealed class ParticleEmitter : Component
	{
		public bool emit { get; set; } = true;
		public float minSize { get; set; } = 0.1f;
		public float maxSize { get; set; } = 0.1f;
		public float minEnergy { get; set; } = 3;
		public float maxEnergy { get; set; } = 3;

		public void ClearParticles() { }
	}
}
