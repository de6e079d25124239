// Stand-in for DOTween: the Ease enum (numbered as Lua passes it) and each ease's curve.
using System;

namespace DG.Tweening
{
	public enum Ease
	{
		Unset, Linear, InSine, OutSine, InOutSine, InQuad, OutQuad, InOutQuad, InCubic, OutCubic, InOutCubic,
		InQuart, OutQuart, InOutQuart, InQuint, OutQuint, InOutQuint, InExpo, OutExpo, InOutExpo, InCirc, OutCirc, InOutCirc,
		InElastic, OutElastic, InOutElastic, InBack, OutBack, InOutBack, InBounce, OutBounce, InOutBounce,
		Flash, InFlash, OutFlash, InOutFlash, INTERNAL_Zero, INTERNAL_Custom
	}

	static class EaseCurve
	{
		const float Overshoot = 1.70158f;

		// Eases from InSine to InOutBounce come in threes (In, Out, InOut) of one family; Out and InOut are built from In.
		public static float Evaluate(Ease ease, float t)
		{
			int e = ease == Ease.Unset ? (int)Ease.OutQuad : (int)ease;
			if (e >= (int)Ease.InSine && e <= (int)Ease.InOutBounce)
			{
				int family = (e - 2) / 3;
				switch ((e - 2) % 3)
				{
					case 0: return In(family, t, false);
					case 1: return 1 - In(family, 1 - t, false);
					default: return t < 0.5f ? In(family, 2 * t, true) / 2 : 1 - In(family, 2 - 2 * t, true) / 2;
				}
			}
			if (e >= (int)Ease.Flash && e <= (int)Ease.InOutFlash)
			{
				// Two flashes (DOTween's default overshoot, rounded): back to the start at mid-time, then on to the end,
				// under an envelope that is linear or the quad ease of the same kind.
				float s = 2 * t, f = s - (float)Math.Floor(s);
				float wave = (int)s % 2 == 0 ? 1 - f : f;
				return wave * (e == (int)Ease.Flash ? t : Evaluate(ease - Ease.InFlash + Ease.InQuad, t));
			}
			return e == (int)Ease.INTERNAL_Zero ? 1 : t;
		}

		static float In(int family, float t, bool inOut)
		{
			switch (family)
			{
				case 0: return 1 - (float)Math.Cos(t * Math.PI / 2);
				case 1: case 2: case 3: case 4: return (float)Math.Pow(t, family + 1);
				case 5: return t == 0 ? 0 : (float)Math.Pow(2, 10 * t - 10);
				case 6: return 1 - (float)Math.Sqrt(1 - t * t);
				case 7:
					if (t == 0 || t == 1)
						return t;
					float period = inOut ? 0.45f : 0.3f;
					return -(float)(Math.Pow(2, 10 * t - 10) * Math.Sin((t - 1 - period / 4) * 2 * Math.PI / period));
				case 8:
					float s = inOut ? Overshoot * 1.525f : Overshoot;
					return t * t * ((s + 1) * t - s);
				default: return 1 - OutBounce(1 - t);
			}
		}

		static float OutBounce(float t)
		{
			const float n = 7.5625f, d = 2.75f;
			if (t < 1 / d) return n * t * t;
			if (t < 2 / d) return n * (t -= 1.5f / d) * t + 0.75f;
			if (t < 2.5f / d) return n * (t -= 2.25f / d) * t + 0.9375f;
			return n * (t -= 2.625f / d) * t + 0.984375f;
		}
	}
}
