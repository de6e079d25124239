// Stand-in for the Unity engine: Animation, AnimationClip, AnimationClipPair and Animator; state only, nothing moves.
using System.Collections.Generic;

namespace UnityEngine
{
	public class Motion : Object
	{
		internal Motion() { }
	}

	public sealed class AnimationClip : Motion
	{
		internal AnimationClip(string name) { this.name = name; }
	}

	public class AnimationClipPair
	{
		public AnimationClip originalClip;
		public AnimationClip overrideClip;
	}

	public sealed class Animation : Behaviour
	{
		readonly Dictionary<string, AnimationClip> clips = new Dictionary<string, AnimationClip>();
		internal AnimationClip playing;

		public AnimationClip clip { get; set; }

		public void AddClip(AnimationClip clip, string newName) => clips[newName] = clip;

		public AnimationClip GetClip(string name) => clips.TryGetValue(name, out var c) ? c : null;

		/// <summary>
		/// This only records the default clip as playing and never samples it, whereas Unity
		/// animates the clip over the following frames.
		/// </summary>
		public bool Play()
		{
			playing = clip;
			return clip != null;
		}

		public void Stop() => playing = null;
	}

	public sealed class Animator : Behaviour
	{
		internal string state;

		public void Play(string stateName) => state = stateName;
	}
}
