// Stand-in for NGUI: UITweener and its TweenPosition and TweenAlpha, played over unscaled frame time.
using System.Collections.Generic;
using UnityEngine;

public abstract class UITweener : MonoBehaviour
{
	public delegate void OnTweenFinish(GameObject obj, object param);

	public float delay;
	public float duration = 1f;
	public List<EventDelegate> onFinished = new List<EventDelegate>();
	float mTime;

	protected abstract void OnUpdate(float factor, bool isFinished);

	// Back to the start value; played again once enabled.
	public void ResetToBeginning()
	{
		mTime = 0;
		OnUpdate(0, false);
	}

	public void PlayForward() { enabled = true; }

	public void SetOnFinished(EventDelegate.Callback del)
	{
		onFinished.Clear();
		EventDelegate.Add(onFinished, del);
	}

	// Waits out the delay, moves linearly over the duration, then disables itself and runs onFinished.
	void Update()
	{
		mTime += RealTime.deltaTime;
		if (mTime < delay)
			return;
		float factor = duration > 0 ? (mTime - delay) / duration : 1;
		bool finished = factor >= 1;
		OnUpdate(finished ? 1 : factor, finished);
		if (finished)
		{
			enabled = false;
			EventDelegate.Execute(onFinished);
		}
	}
}

public class TweenPosition : UITweener
{
	public Vector3 from, to;

	protected override void OnUpdate(float factor, bool isFinished)
	{
		transform.localPosition = from + (to - from) * factor;
	}
}

public class TweenAlpha : UITweener
{
	public float from = 1f, to = 1f;

	protected override void OnUpdate(float factor, bool isFinished)
	{
		UIRect rect = GetComponent<UIRect>();
		if (rect != null)
			rect.alpha = from + (to - from) * factor;
	}
}
