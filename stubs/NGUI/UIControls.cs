// Stand-in for NGUI: EventDelegate, input controls (UIInput, UIPopupList, UIEventListener), scrolling (UIScrollView, SpringPanel), Localization and the panel/camera/anchor markers.
using System;
using System.Collections.Generic;
using UnityEngine;

public class EventDelegate
{
	public delegate void Callback();

	readonly Callback mCallback;

	public EventDelegate(Callback callback) { mCallback = callback; }

	// Adding a callback that is already in the list adds nothing.
	public static EventDelegate Add(List<EventDelegate> list, Callback callback)
	{
		EventDelegate d = list.Find(e => e.mCallback == callback);
		if (d == null)
			list.Add(d = new EventDelegate(callback));
		return d;
	}

	public static void Execute(List<EventDelegate> list)
	{
		foreach (EventDelegate d in list.ToArray())
			d.mCallback?.Invoke();
	}
}

public class UIInput : MonoBehaviour
{
	public List<EventDelegate> onSubmit = new List<EventDelegate>();
	public List<EventDelegate> onChange = new List<EventDelegate>();
}

public class UIPopupList : MonoBehaviour
{
	// The list whose onChange is running.
	public static UIPopupList current;
	public List<string> items = new List<string>();
	public List<EventDelegate> onChange = new List<EventDelegate>();
	string mSelected;

	public virtual string value
	{
		get { return mSelected; }
		set
		{
			if (mSelected == value)
				return;
			mSelected = value;
			UIPopupList old = current;
			current = this;
			EventDelegate.Execute(onChange);
			current = old;
		}
	}

	public virtual void Clear() { items.Clear(); }
}

public class UIEventListener : MonoBehaviour
{
	public delegate void VoidDelegate(GameObject go);
	public delegate void BoolDelegate(GameObject go, bool state);
	public delegate void FloatDelegate(GameObject go, float delta);
	public delegate void VectorDelegate(GameObject go, Vector2 delta);
	public delegate void ObjectDelegate(GameObject go, GameObject obj);
	public delegate void KeyCodeDelegate(GameObject go, KeyCode key);
}

public class UIPanel : MonoBehaviour { }
public class UICamera : MonoBehaviour { }
public class UIAnchor : MonoBehaviour { }

public class UIScrollView : MonoBehaviour
{
	public enum Movement { Horizontal, Vertical }
	public Movement movement = Movement.Horizontal;

	// Moves the panel (this object) along the scroll direction.
	public void Scroll(float delta)
	{
		transform.localPosition += movement == Movement.Horizontal ? new Vector3(delta, 0, 0) : new Vector3(0, delta, 0);
	}
}

public class SpringPanel : MonoBehaviour
{
	public Vector3 target;
	public float strength = 10f;

	public static SpringPanel Begin(GameObject go, Vector3 pos, float strength)
	{
		SpringPanel sp = go.GetComponent<SpringPanel>();
		if (sp == null)
			sp = go.AddComponent<SpringPanel>();
		sp.target = pos;
		sp.strength = strength;
		sp.enabled = true;
		return sp;
	}

	// Closes the gap by 1 - e^(-strength * dt) each frame and stops once within a hundredth.
	void Update()
	{
		Vector3 p = transform.localPosition;
		p += (target - p) * (1f - (float)Math.Exp(-strength * RealTime.deltaTime));
		if ((target - p).magnitude < 0.01f)
		{
			p = target;
			enabled = false;
		}
		transform.localPosition = p;
	}
}

// Languages are the columns after the key in the header row of Resources/Localization; the choice is kept in PlayerPrefs.
public static class Localization
{
	static string[] mLanguages;
	static string mLanguage;

	public static string[] knownLanguages
	{
		get
		{
			if (mLanguages == null)
			{
				TextAsset csv = Resources.Load<TextAsset>("Localization");
				if (csv != null)
				{
					string[] header = csv.text.Split('\n')[0].Trim().Split(',');
					mLanguages = new string[header.Length - 1];
					Array.Copy(header, 1, mLanguages, 0, mLanguages.Length);
				}
			}
			return mLanguages;
		}
	}

	public static string language
	{
		get
		{
			if (mLanguage == null)
				mLanguage = PlayerPrefs.GetString("Language", knownLanguages != null && knownLanguages.Length > 0 ? knownLanguages[0] : "English");
			return mLanguage;
		}
		set
		{
			mLanguage = value;
			PlayerPrefs.SetString("Language", value);
		}
	}
}
