// Stand-in for the Unity engine: audio (AudioClip, AudioSource, AudioListener, AudioSettings); state only, no sound is made.
// A playing AudioSource stops playing once its clip's length has passed in Time.time, unless it loops.
namespace UnityEngine
{
	public sealed class AudioClip : Object
	{
		internal AudioClip(string name, float length)
		{
			this.name = name;
			this.length = length;
		}

		public float length { get; }

		public delegate void PCMReaderCallback(float[] data);
		public delegate void PCMSetPositionCallback(int position);
	}

	public sealed class AudioSettings
	{
		AudioSettings() { }

		public delegate void AudioConfigurationChangeHandler(bool deviceWasChanged);
	}

	public class AudioBehaviour : Behaviour { }

	public sealed class AudioListener : AudioBehaviour { }

	public sealed class AudioSource : AudioBehaviour
	{
		bool playing;
		float started;

		public AudioClip clip { get; set; }
		public bool loop { get; set; }
		public float volume { get; set; } = 1;

		public bool isPlaying => playing && (loop || clip == null || clip.length <= 0 || Time.time - started < clip.length);

		public void Play()
		{
			playing = true;
			started = Time.time;
		}

		public void Pause() => playing = false;
		public void Stop() => playing = false;
	}
}
