/*
 * Static helpers that Lua calls to build DOTween tweens on a GameObject's transform and group them
 * into sequences. Each builder creates the tween, runs it on unscaled time, applies ease and loop
 * settings from integer ordinals, and returns it. The Lua handler, called with the GameObject and
 * param, is attached to a single tween only when asSequence is false. Grouped tweens instead rely
 * on the handler given to CreateSequence, so callers create the sequence, append tweens with
 * SeAppendTw, and can stop any tween with KillTweener.
 */
using XLua;
using DG.Tweening;

[LuaCallCSharp (GenFlag.No)]
public class DoTweenTools {
        static public DG.Tweening.Tweener DOLocalMove (UnityEngine.GameObject go, UnityEngine.Vector3 endValue, float time, XLua.LuaFunction completeHander, object param, int easeType, int loop, int loopType, bool asSequence, float delay) {
        DG.Tweening.Tweener t = go.transform.DOLocalMove (endValue, time);
        // SetUpdate(true) makes the tween ignore Time.timeScale, so it still plays while the game
        // is paused with a time scale of 0.
        t.SetUpdate (true);
        t.SetEase ((DG.Tweening.Ease)easeType);
        // Ease and LoopType arrive from Lua as enum ordinals. A loop count of -1 repeats forever,
        // and such a tween never completes, so its handler never runs.
        t.SetLoops (loop, (DG.Tweening.LoopType)loopType);
        t.SetDelay (delay);
        // Tweens meant for a sequence get no callback of their own; the handler registered through
        // CreateSequence fires once for the whole group instead.
        if (!asSequence)
            t.OnComplete (new DG.Tweening.TweenCallback (() => {
                if (null != completeHander)
                    completeHander.Call (go, param);
            }));
        return t;
        }
        static public DG.Tweening.Tweener DOMove (UnityEngine.GameObject go, UnityEngine.Vector3 endValue, float time, XLua.LuaFunction completeHander, object param, int easeType, int loop, int loopType, bool asSequence, float delay) {
        DG.Tweening.Tweener t = go.transform.DOMove (endValue, time);
        t.SetUpdate (true);
        t.SetEase ((DG.Tweening.Ease)easeType);
        t.SetLoops (loop, (DG.Tweening.LoopType)loopType);
        t.SetDelay (delay);
        if (!asSequence)
            t.OnComplete (new DG.Tweening.TweenCallback (() => {
                if (null != completeHander)
                    completeHander.Call (go, param);
            }));
        return t;
        }
        static public DG.Tweening.Tweener DOScale (UnityEngine.GameObject go, UnityEngine.Vector3 endValue, float time, XLua.LuaFunction completeHander, object param, int easeType, int loop, int loopType, bool asSequence, float delay) {
        DG.Tweening.Tweener t = go.transform.DOScale (endValue, time);
        t.SetUpdate (true);
        t.SetEase ((DG.Tweening.Ease)easeType);
        t.SetLoops (loop, (DG.Tweening.LoopType)loopType);
        t.SetDelay (delay);
        if (!asSequence)
            t.OnComplete (new DG.Tweening.TweenCallback (() => {
                if (null != completeHander)
                    completeHander.Call (go, param);
            }));
        return t;
        }
        static public DG.Tweening.Tweener DORotation (UnityEngine.GameObject go, UnityEngine.Vector3 endValue, float time, XLua.LuaFunction completeHander, object param, int easeType, int loop, int loopType, bool asSequence) {
        // FastBeyond360 makes an end value above 360 spin the full amount rather than take the
        // shortest path. Unlike the other builders, this one takes no delay.
        DG.Tweening.Tweener t = go.transform.DOLocalRotate (endValue, time, DG.Tweening.RotateMode.FastBeyond360);
        t.SetUpdate (true);
        t.SetEase ((DG.Tweening.Ease)easeType);
        t.SetLoops (loop, (DG.Tweening.LoopType)loopType);
        if (!asSequence)
            t.OnComplete (new DG.Tweening.TweenCallback (() => {
                if (null != completeHander)
                    completeHander.Call (go, param);
            }));
        return t;
        }
		//抖动效果
       static public DG.Tweening.Tweener DOShakePosition (UnityEngine.GameObject go, float time, XLua.LuaFunction completeHander = null, object param = null, float strength = 1f, int vibrato = 10, bool asSequence = false, float delay = 0f) {
            // strength and vibrato go straight to DOTween's shake; no ease or loops are applied
            // here.
            DG.Tweening.Tweener t = go.transform.DOShakePosition (time, strength, vibrato);
        t.SetUpdate (true);
        t.SetDelay (delay);
            if (!asSequence)
                t.OnComplete (new DG.Tweening.TweenCallback (() => {
                    if (null != completeHander)
                        completeHander.Call (go, param);
                }));
            return t;
        }
        static public DG.Tweening.Sequence CreateSequence (XLua.LuaFunction completeHander, object param, object obj) {
            DG.Tweening.Sequence tw = DG.Tweening.DOTween.Sequence ();
            // The handler receives obj rather than any tween's GameObject, so the caller chooses
            // what Lua gets back.
            tw.OnComplete (new DG.Tweening.TweenCallback (() => {
                if (null != completeHander)
                    completeHander.Call (obj, param);
            }));
            return tw;
        }
        static public void SeAppendTw (DG.Tweening.Sequence se, DG.Tweening.Tweener tw) {
            // Append places the tween after everything already in the sequence, so call order sets
            // play order.
            se.Append(tw);
        }
        
        static public void KillTweener(DG.Tweening.Tweener tw){
            // Kill(false) stops the tween where it is, without jumping to its end or firing
            // OnComplete; a null tween is ignored.
            if(tw!=null)
            tw.Kill( false);
        }
        
}
