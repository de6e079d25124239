/*
 * Calls onTimeOut once after a delay, then removes itself and, if asked, its whole GameObject.
 */
using UnityEngine;


public class USTimeListener : MonoBehaviour
{
	private const string TAG = "USTimeListener ";

	public VoidDelegate onTimeOut;

	public delegate void VoidDelegate(USTimeListener go);


	private bool isDestroy=false;


	void OnTimeOut () {
		if (onTimeOut != null)
		{
			onTimeOut(this);
		}

        // Destruction is deferred until the end of the frame, so gameObject is still reachable on
        // the next line.
        DestroyObject(this);
        if (isDestroy)
        {
            DestroyObject(gameObject);
        }
    }

	/// <summary>
	/// Reuses an existing component on go, overwriting isDestroy and scheduling another OnTimeOut
	/// through Invoke; time is in seconds.
	/// </summary>
	public static USTimeListener Get (GameObject go, float time, bool isDestroy = false) {
        USTimeListener comp = go.GetComponent<USTimeListener>();
        if (comp == null)
        {
            comp = go.AddComponent<USTimeListener>();
        }
		comp.isDestroy = isDestroy;
		comp.Invoke ("OnTimeOut", time);
		return comp;
	}
}
