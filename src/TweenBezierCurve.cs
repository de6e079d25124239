/*
 * Moves its GameObject along a linear, quadratic or cubic Bézier curve chosen by iType. play
 * starts a DOTween float tween that drives m_fTime from 0 to 1 over fDuration with pEase. On each
 * update the transform moves to the curve point for that time and is rescaled, and Lua onUpdate
 * gets the table of the object's LuaBehaviour plus the time. Completion clears the tweener and
 * time, then calls onComplete with that table.
 */
using UnityEngine;
using DG.Tweening;
using XLua;

[LuaCallCSharp (GenFlag.No)]
public class TweenBezierCurve : MonoBehaviour {
    public string TAG = "TweenBezierCurve ";

    /// <summary>
    /// 1, 2 or 3 selects the curve; pC1 is used only by 2 and 3, and pC2 only by 3.
    /// </summary>
    public int iType = 1;
    public Vector3 pBegin;
    public Vector3 pC1;
    public Vector3 pC2;
    public Vector3 pEnd;
    public float fDuration;

    public float fBeginScale;
    public float fEndScale;
    public Ease pEase = Ease.Linear;
    public LuaFunction onUpdate;
    public LuaFunction onComplete;
    public bool bKillComplete;

    protected Tweener m_pTweener;
    protected float m_fTime;
    protected bool m_bInit = false;
    protected Vector3 m_pBeginScale;
    protected Vector3 m_pEndScale;
    protected float m_fDifScale;
    protected Vector3 m_pDifScale;
    private bool m_bPause = false;

    public LuaTable myTable=null ;
    public float getTime () {
        return m_fTime;
    }

    public bool getPause () {
        return m_bPause;
    }


    // 初始化
    public void init () {
        // init resets both scales to 1, so the difference is 0 and _getScale returns (1,1,1) from
        // then on.
        fBeginScale = 1;
        fEndScale = 1;
        m_pBeginScale = new Vector3 (fBeginScale, fBeginScale, fBeginScale);
        m_pEndScale = new Vector3 (fEndScale, fEndScale, fEndScale);
        m_fDifScale = fEndScale - fBeginScale;
        m_pDifScale = m_pEndScale - m_pBeginScale;
        m_bInit = true;
    }

    // 播放
    public void play () {
        if (!m_bInit) {
            init ();
        }
        if (m_pTweener != null) {
            // Killing with complete=true fires the old tween's OnComplete, so the previous Lua
            // onComplete runs before the restart.
            m_pTweener.Kill (true);
        }
        reset (true);
		
		myTable=this.gameObject.GetComponent<LuaBehaviour>().table;
        // The ease reshapes the 0–1 time, so it changes the speed along the curve, not the curve's
        // shape.
        m_pTweener = DOTween.To ((x) => { m_fTime = x; }, 0, 1, fDuration);
        m_pTweener.OnUpdate (_onUpdate);
        m_pTweener.OnComplete (_onComplete);
        m_pTweener.SetEase (pEase);
        m_pTweener.Play ();
    }

    // 重置状态并设置显示状态
    public void reset (bool bShow) {
        m_bPause = false;
        m_fTime = 0;
        transform.position = pBegin;
        transform.localScale = _getScale ();
        gameObject.SetActive (bShow);
    }

    // 暂停/继续
    public void togglePause () {
        if (m_pTweener != null) {
            // m_bPause mirrors the tween's paused state; without a tween, nothing changes.
            m_bPause = !m_bPause;
            m_pTweener.TogglePause ();
        }
    }

    // 终止
    public void stop (bool bComplete) {
        if (m_pTweener != null) {
            m_bPause = false;
            m_fTime = 0;
            // With true the tween jumps to its end and _onComplete runs; with false, no completion
            // handler is called.
            m_pTweener.Kill (bComplete);
        }
    }
    //设置播放过程中的回调
    public void SetUpdateCallback (LuaFunction func) {
        onUpdate = func;
    }
    //设置播放结束时的回调
    public void SetComplateCallBack (LuaFunction func) {
        
        onComplete = func;
    }
    protected void _onUpdate () {
        transform.position = _getPoint ();
        transform.localScale = _getScale ();
        if (onUpdate != null) {
			//非常重要的参数返回，需要返回播放实体，否则会导致播放这个脚本
			onUpdate.Call(myTable,m_fTime);
		
		}
    }
    protected void _onComplete () {
        m_pTweener = null;
        m_bPause = false;
        m_fTime = 0;
        if (onComplete != null) {
			//非常重要的参数返回，需要返回播放实体，否则会导致播放这个脚本
			onComplete.Call(myTable);
        }
    }

    // 获取某个时间的坐标
    protected Vector3 _getPoint () {
        Vector3 p = Vector3.zero;
        switch (iType) {
            case 1:
                p = calcBezierPoint1 (m_fTime, pBegin, pEnd);
                break;
            case 2:
                p = calcBezierPoint2 (m_fTime, pBegin, pC1, pEnd);
                break;
            case 3:
                p = calcBezierPoint3 (m_fTime, pBegin, pC1, pC2, pEnd);
                break;
            // Any other iType leaves the point at Vector3.zero.
            default:
                break;
        }
        return p;
    }

    // 获取缩放大小
    protected Vector3 _getScale () {
        Vector3 p = m_pEndScale;
        // This is a linear blend: a begin scale of 1 and an end scale of 2 at time 0.25 give 1.25
        // per axis.
        if (m_fDifScale != 0) {
            p = m_pBeginScale + m_pDifScale * m_fTime;
        }
        return p;
    }

    public static Vector3 calcBezierPoint1 (float t, Vector3 p0, Vector3 p1) {
        float u = 1 - t;

        Vector3 p = u * p0 + t * p1;
        return p;
    }

    //计算二次方贝塞尔点
    public static Vector3 calcBezierPoint2 (float t, Vector3 p0, Vector3 p1, Vector3 p2) {
        // The weights are (1-t)², 2t(1-t) and t²; at t=0.5 they are 0.25, 0.5 and 0.25.
        float u = 1 - t;
        float tt = t * t;
        float uu = u * u;

        Vector3 p = uu * p0;
        p += 2 * t * u * p1;
        p += tt * p2;
        return p;
    }

    //计算三次方贝塞尔点
    public static Vector3 calcBezierPoint3 (float t, Vector3 p0, Vector3 p1, Vector3 p2, Vector3 p3) {
        // The weights (1-t)³, 3t(1-t)², 3t²(1-t) and t³ sum to 1; at t=0.5 they are 0.125, 0.375,
        // 0.375 and 0.125.
        float u = 1 - t;
        float tt = t * t;
        float uu = u * u;
        float uuu = uu * u;
        float ttt = tt * t;

        Vector3 p = uuu * p0;
        p += 3 * t * uu * p1;
        p += 3 * tt * u * p2;
        p += ttt * p3;
        return p;
    }
}
