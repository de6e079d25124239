/*
 * Reuses or adds an NGUI TweenPosition, sets from, to, duration and delay, restarts it, and calls
 * the Lua handler with the object and param on finish.
 */
using XLua;

[LuaCallCSharp (GenFlag.No)]
public class NGUITweenTools {

		static public TweenPosition DOLocalMove (UnityEngine.GameObject go, UnityEngine.Vector3 fromValue, UnityEngine.Vector3 endValue, float time,float delay, XLua.LuaFunction completeHander, object param) {
		
		TweenPosition tw = go.GetComponent<TweenPosition>();
		if(null == tw)
			tw = go.AddComponent<TweenPosition>();
		
		tw.from = fromValue;
		tw.to = endValue;
		tw.duration = time;
		tw.delay = delay;
		tw.enabled = true;

		// Rewinding first makes a reused tween start again from fromValue.
		tw.ResetToBeginning();
		tw.PlayForward();
		
				
		tw.SetOnFinished(new EventDelegate.Callback(() => {
                if (null != completeHander)
				{
                    completeHander.Call(go, param);
				}
        }));
		return tw;
		}
}
