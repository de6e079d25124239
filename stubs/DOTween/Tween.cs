// Stand-in for DOTween: the tween types (Tween, Tweener, Sequence), their enums and callbacks, and how a tween steps over time.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace DG.Tweening.Core
{
	public delegate T DOGetter<out T>();
	public delegate void DOSetter<in T>(T pNewValue);
}

namespace DG.Tweening
{
	public delegate void TweenCallback();
	public enum LoopType { Restart, Yoyo, Incremental }
	public enum RotateMode { Fast, FastBeyond360, WorldAxisAdd, LocalAxisAdd }

	public abstract class Tween
	{
		internal float duration, delay, delayElapsed, position;
		internal int loops = 1;
		internal LoopType loopType;
		internal Ease easeType = Ease.OutQuad;
		internal bool isRelative, isIndependentUpdate, isPlaying = true, started, active = true;
		internal TweenCallback onComplete, onUpdate;
		internal UnityEngine.Object target;

		internal bool TargetDestroyed => (object)target != null && target == null;
		internal abstract void Startup();
		// t is the eased progress within loop number `loop` (0 unless the loops are incremental).
		internal abstract void Apply(float t, int loop);

		// Moves the tween to `time` past its delay; true once it has reached its end.
		internal bool Goto(float time)
		{
			if (!started) { started = true; Startup(); }
			position = time;
			bool done = loops >= 0 && time >= duration * loops;
			int loop = done ? loops - 1 : duration > 0 ? (int)(time / duration) : 0;
			float t = done || duration <= 0 ? 1 : time / duration - loop;
			if (loopType == LoopType.Yoyo && loop % 2 == 1)
				t = 1 - t;
			Apply(EaseCurve.Evaluate(easeType, t), loopType == LoopType.Incremental ? loop : 0);
			onUpdate?.Invoke();
			return done;
		}

		internal void Step(float dt)
		{
			if (!isPlaying)
				return;
			if (delayElapsed < delay)
			{
				delayElapsed += dt;
				if (delayElapsed < delay)
					return;
				dt = delayElapsed - delay;
			}
			if (Goto(position + dt) && active)
				Finish();
		}

		internal void Finish()
		{
			active = false;
			DOTween.Remove(this);
			onComplete?.Invoke();
		}
	}

	public class Tweener : Tween
	{
		Func<Vector3> getter;
		Action<Vector3> setter;
		Vector3 start, end;
		bool startGiven, shortestRotation;
		Vector3[] path;

		internal Tweener(Func<Vector3> getter, Action<Vector3> setter, Vector3 end, float duration, UnityEngine.Object target)
		{
			this.getter = getter; this.setter = setter; this.end = end; this.duration = duration; this.target = target;
			DOTween.Add(this);
		}

		// A rotation in RotateMode.Fast turns each axis the short way round.
		internal Tweener Shortest() { shortestRotation = true; return this; }

		// Shakes and punches run through offsets from the start value that end back at zero.
		internal Tweener Path(Vector3[] offsets) { path = offsets; return this; }

		internal Tweener Given(Vector3 startValue) { start = startValue; startGiven = true; return this; }

		internal override void Startup()
		{
			if (!startGiven)
				start = getter();
			if (isRelative)
				end += start;
			if (shortestRotation)
				end = new Vector3(start.x + Turn(end.x - start.x), start.y + Turn(end.y - start.y), start.z + Turn(end.z - start.z));
		}

		static float Turn(float d)
		{
			d %= 360f;
			return d > 180f ? d - 360f : d < -180f ? d + 360f : d;
		}

		internal override void Apply(float t, int loop)
		{
			if (path == null)
			{
				setter(start + (end - start) * (loop + t));
				return;
			}
			float p = Mathf.Clamp01(t) * (path.Length - 1);
			int i = Math.Min((int)p, path.Length - 2);
			setter(start + path[i] + (path[i + 1] - path[i]) * (p - i));
		}

		// A float start value is the x of the Vector3 the float tweens run on.
		public Tweener ChangeStartValue(object newStartValue, float newDuration = -1)
		{
			Given(newStartValue is Vector3 v ? v : new Vector3(Convert.ToSingle(newStartValue), 0, 0));
			if (newDuration > 0)
				duration = newDuration;
			position = 0;
			return this;
		}
	}

	public sealed class Sequence : Tween
	{
		readonly List<KeyValuePair<float, Tween>> items = new List<KeyValuePair<float, Tween>>();

		internal Sequence()
		{
			easeType = Ease.Linear;
			DOTween.Add(this);
		}

		internal void Add(Tween t)
		{
			DOTween.Remove(t);
			if (t.loops < 0)
				t.loops = 1;
			items.Add(new KeyValuePair<float, Tween>(duration, t));
			duration += t.delay + t.duration * t.loops;
		}

		internal override void Startup() { }

		// Children play one after another; each starts (and takes its start value) when the sequence reaches it.
		internal override void Apply(float t, int loop)
		{
			float time = t * duration;
			foreach (KeyValuePair<float, Tween> item in items)
			{
				Tween tw = item.Value;
				float local = time - item.Key - tw.delay;
				if (!tw.active || local < 0 || tw.TargetDestroyed)
					continue;
				if (tw.Goto(Math.Min(local, tw.duration * tw.loops)) && tw.active)
					tw.Finish();
			}
		}
	}
}
