// Stand-in for the Unity engine: the things a coroutine can wait on (YieldInstruction and its kinds, CustomYieldInstruction).
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public class YieldInstruction { }

	public abstract class CustomYieldInstruction
	{
		public abstract bool keepWaiting { get; }
	}

	// Made done; an operation that takes time clears m_done and sets it when it completes.
	public class AsyncOperation : YieldInstruction
	{
		internal bool m_done = true;
		internal float m_progress = 1f;

		internal AsyncOperation() { }

		public bool isDone => m_done;
		public float progress => m_progress;
	}

	public sealed class Coroutine : YieldInstruction
	{
		internal MonoBehaviour m_owner;
		internal IEnumerator m_root;
		internal readonly Stack<IEnumerator> m_stack = new Stack<IEnumerator>();
		internal object m_wait;
		internal int m_frame;
		internal float m_until;
		internal bool m_done;

		internal Coroutine() { }
	}

	public sealed class WaitForSeconds : YieldInstruction
	{
		internal readonly float m_Seconds;

		public WaitForSeconds(float seconds) { m_Seconds = seconds; }
	}

	public sealed class WaitForEndOfFrame : YieldInstruction { }
}
