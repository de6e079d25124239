// Stand-in for DOTween: DOTween.To/Sequence/Clear, the hidden driver that steps tweens each frame, settings, control and Transform shortcuts.
using System;
using System.Collections.Generic;
using DG.Tweening.Core;
using UnityEngine;

namespace DG.Tweening
{
	public static class DOTween
	{
		static readonly List<Tween> tweens = new List<Tween>();
		static Driver driver;

		sealed class Driver : MonoBehaviour
		{
			// A driver left over from Clear(true) until its destroy lands must not step the tweens a second time.
			void Update()
			{
				if (this == driver)
					StepAll();
			}
		}

		// The driver is created on demand; tweens left behind when it was destroyed (EngineLoop.Reset) go with it.
		internal static void Add(Tween t)
		{
			if (driver == null)
			{
				tweens.Clear();
				GameObject go = new GameObject("[DOTween]");
				UnityEngine.Object.DontDestroyOnLoad(go);
				driver = go.AddComponent<Driver>();
			}
			tweens.Add(t);
		}

		internal static void Remove(Tween t) { tweens.Remove(t); }

		static void StepAll()
		{
			foreach (Tween t in tweens.ToArray())
			{
				if (!t.active)
					continue;
				if (t.TargetDestroyed)
					t.Kill();
				else
					t.Step(t.isIndependentUpdate ? Time.unscaledDeltaTime : Time.deltaTime);
			}
		}

		public static Tweener To(DOGetter<float> getter, DOSetter<float> setter, float endValue, float duration)
		{
			return new Tweener(() => new Vector3(getter(), 0, 0), v => setter(v.x), new Vector3(endValue, 0, 0), duration, null);
		}

		public static Tweener To(DOSetter<float> setter, float startValue, float endValue, float duration)
		{
			return new Tweener(null, v => setter(v.x), new Vector3(endValue, 0, 0), duration, null).Given(new Vector3(startValue, 0, 0));
		}

		public static Sequence Sequence() { return new Sequence(); }

		public static void Clear(bool destroy = false)
		{
			foreach (Tween t in tweens)
				t.active = false;
			tweens.Clear();
			if (destroy && driver != null)
			{
				UnityEngine.Object.Destroy(driver.gameObject);
				driver = null;
			}
		}
	}

	public static class TweenSettingsExtensions
	{
		public static T SetEase<T>(this T t, Ease ease) where T : Tween { t.easeType = ease; return t; }

		// 0 loops means one play; -1 loops forever.
		public static T SetLoops<T>(this T t, int loops, LoopType loopType = LoopType.Restart) where T : Tween
		{
			t.loops = loops == 0 ? 1 : Math.Max(loops, -1);
			t.loopType = loopType;
			return t;
		}

		public static T SetDelay<T>(this T t, float delay) where T : Tween { t.delay = delay; return t; }
		public static T SetRelative<T>(this T t) where T : Tween { t.isRelative = true; return t; }
		public static T SetUpdate<T>(this T t, bool isIndependentUpdate) where T : Tween { t.isIndependentUpdate = isIndependentUpdate; return t; }
		public static T OnComplete<T>(this T t, TweenCallback action) where T : Tween { t.onComplete = action; return t; }
		public static T OnUpdate<T>(this T t, TweenCallback action) where T : Tween { t.onUpdate = action; return t; }
		public static Sequence Append(this Sequence s, Tween t) { s.Add(t); return s; }
	}

	public static class TweenExtensions
	{
		// Completing first moves a finite tween to its end and fires OnComplete; a tween that loops forever just stops.
		public static void Kill(this Tween t, bool complete = false)
		{
			if (!t.active)
				return;
			if (complete && t.loops >= 0)
			{
				t.Goto(t.duration * t.loops);
				t.Finish();
				return;
			}
			t.active = false;
			DOTween.Remove(t);
		}

		public static T Play<T>(this T t) where T : Tween { t.isPlaying = true; return t; }
		public static void TogglePause(this Tween t) { t.isPlaying = !t.isPlaying; }
	}

	public static class ShortcutExtensions
	{
		static readonly System.Random random = new System.Random();

		public static Tweener DOMove(this Transform t, Vector3 endValue, float duration)
		{
			return new Tweener(() => t.position, v => t.position = v, endValue, duration, t);
		}

		public static Tweener DOLocalMove(this Transform t, Vector3 endValue, float duration)
		{
			return new Tweener(() => t.localPosition, v => t.localPosition = v, endValue, duration, t);
		}

		public static Tweener DOScale(this Transform t, Vector3 endValue, float duration)
		{
			return new Tweener(() => t.localScale, v => t.localScale = v, endValue, duration, t);
		}

		// Rotations tween Euler angles; FastBeyond360 keeps whole turns (720 spins twice).
		public static Tweener DORotate(this Transform t, Vector3 endValue, float duration, RotateMode mode = RotateMode.Fast)
		{
			Tweener tw = new Tweener(() => t.eulerAngles, v => t.eulerAngles = v, endValue, duration, t);
			return mode == RotateMode.Fast ? tw.Shortest() : tw;
		}

		public static Tweener DOLocalRotate(this Transform t, Vector3 endValue, float duration, RotateMode mode = RotateMode.Fast)
		{
			Tweener tw = new Tweener(() => t.localEulerAngles, v => t.localEulerAngles = v, endValue, duration, t);
			return mode == RotateMode.Fast ? tw.Shortest() : tw;
		}

		public static Tweener DOShakePosition(this Transform t, float duration, float strength = 1, int vibrato = 10, float randomness = 90)
		{
			Vector3[] path = Shake(duration, new Vector3(strength, strength, strength), vibrato, randomness, -1);
			return new Tweener(() => t.localPosition, v => t.localPosition = v, Vector3.zero, duration, t).Path(path);
		}

		public static Tweener DOShakeScale(this Transform t, float duration, Vector3 strength, int vibrato = 10, float randomness = 90)
		{
			return new Tweener(() => t.localScale, v => t.localScale = v, Vector3.zero, duration, t).Path(Shake(duration, strength, vibrato, randomness, -1));
		}

		public static Tweener DOPunchScale(this Transform t, Vector3 punch, float duration, int vibrato = 10, float elasticity = 1)
		{
			return new Tweener(() => t.localScale, v => t.localScale = v, Vector3.zero, duration, t).Path(Shake(duration, punch, vibrato, 0, elasticity));
		}

		// vibrato moves per second, fading out and ending back at the start. A shake (elasticity < 0) swings to alternate
		// sides, each axis bent by a random share of randomness/180; a punch goes to +strength, then back past the start
		// by elasticity times as much.
		static Vector3[] Shake(float duration, Vector3 strength, int vibrato, float randomness, float elasticity)
		{
			int n = Math.Max(2, (int)(vibrato * duration));
			Vector3[] path = new Vector3[n + 1];
			for (int k = 1; k < n; k++)
			{
				float fade = 1 - (float)(k - 1) / n, side = k % 2 == 1 ? 1 : elasticity < 0 ? -1 : -elasticity;
				float r = randomness / 180f;
				path[k] = new Vector3(strength.x * Bend(side, r), strength.y * Bend(side, r), strength.z * Bend(side, r)) * fade;
			}
			return path;
		}

		static float Bend(float side, float r) { return side + ((float)random.NextDouble() * 2 - 1 - side) * r; }
	}
}
