/*
 * Runs a multi-digit slot-style number roll, and moves an object toward a point or a moving
 * transform with optional delay, acceleration and arc. Slot_Main starts each reel in turn on
 * timers. After a fixed roll time it stops the reels one by one. Each Slot_Roller scrolls a
 * texture's vertical offset until its digit of the prize shows, overshoots a little and then
 * tweens back. When a reel lands it calls RollStop on its Slot_Main, which schedules the next
 * reel's stop, and after the last one it fires the completion callback. TweenToTargetEffect has
 * two static helpers that set it up on a GameObject; after that its own Update drives the motion
 * each frame.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using XLua;
using DG.Tweening;

/// <summary>
/// Shares startIndex and stopIndex with its rollers. Both walk the reels in index order, and a
/// reel's landing triggers the next reel's stop, so starts and stops run as one chain.
/// </summary>
[XLua.LuaCallCSharp(XLua.GenFlag.No)]
public class Slot_Main : MonoBehaviour
{
    private const string TAG = "Slot_Main ";
    private UITexture tex;
    /// <summary>
    /// The prize whose decimal digits the reels display. Reel 0 shows the units digit, reel 1 the
    /// tens, and so on.
    /// </summary>
    private int iPrize = 0;
    /// <summary>
    /// Cursor over reels during the start chain. It is cleared only in _callAllRollOver, so a new
    /// SlotStart depends on the previous roll having finished.
    /// </summary>
    public int startIndex = 0;
    public int stopIndex = 0;
    private List<Slot_Roller> list_Rollers=null;
    public Action onAllRollOver=null;
    public float rollerDelayAfterStop = 0.0f;
    public enum Slot_MainStatus
    {
        Idle,
        Running,
        Stopping
    };
    public float fRollSpeed = 1.0f;

    /// <summary>
    /// Per-reel timing tables indexed by reel number. The built-in defaults hold four entries, so
    /// more reels need arrays passed in explicitly.
    /// </summary>
    public float[] rollStartInterval = null;
    public float[] rollStopInterval = null;
    public float[] rollSlowStopSpeed = null;
    public float[] rollBounceSpeed = null;
    public bool[] rollIsRolling = null;
    public Slot_MainStatus slotStatus = Slot_MainStatus.Idle;

    int iRollerCount = 4;
    int iNeedRollerCount = 4;
    float fRollTime = 2.0f;

    private void Awake()
    {
        list_Rollers = new List<Slot_Roller>();
    }

    /// <summary>
    /// Resets the machine to Idle, stores the config, fills any missing table with defaults and
    /// rebuilds the roller list from child objects. It should run before SlotStart, because the
    /// tables and rollers it builds are used by every later step.
    /// </summary>
    public void InitSlotInfo(Action onOverCallback = null, string rollerPrefix = "eff_baoxiang_num", int slotMatType = 1,
        int rollerCount = 4, bool[] isRollings = null, int needrollCount = 4, float delayAfterStop = 1.0f, int[] defaultNums = null, float rollSpeed = 1.0f,
        float[] startInterval = null, float[] stopInterval = null, float[] slowStopInterval = null, float[] bounceSpeed = null, float rollTime = 2.0f)
    {
        slotStatus = Slot_MainStatus.Idle;
        onAllRollOver = onOverCallback;
        rollerDelayAfterStop = delayAfterStop;
        fRollSpeed = rollSpeed;
        iRollerCount = rollerCount;
        fRollTime = rollTime;
        iNeedRollerCount = needrollCount;
        rollIsRolling = isRollings;
        //初始化
        if (startInterval == null)
            rollStartInterval = new float[] { 0.0f, 0.5f, 0.5f, 0.5f };
        else
            rollStartInterval = startInterval;
        if (stopInterval == null)
          rollStopInterval = new float[] { 0.0f, 0.2f, 1.0f, 2.0f };
        else
            rollStopInterval = stopInterval;
        if (slowStopInterval == null)
            rollSlowStopSpeed = new float[] { 0.8f, 0.8f, 0.6f, 0.4f };
        else
            rollSlowStopSpeed = slowStopInterval;
        if (bounceSpeed == null)
            rollBounceSpeed = new float[] { 0.2f, 0.2f, 0.2f, 0.08f };
        else
            rollBounceSpeed = bounceSpeed;
        if (isRollings == null)
            rollIsRolling = new bool[] { true, true, true, true };
        if (defaultNums == null)
            defaultNums = new int[4];

        

        if (list_Rollers != null)
        {
            list_Rollers.Clear();
        }
        else
        {
            list_Rollers = new List<Slot_Roller>();
        }
        for (int i = 0; i < iRollerCount; i++)
        {
            createRoller(i, defaultNums, rollerPrefix, slotMatType);
        }
    }

    public int GetPrize() { return iPrize; }

    //创建一个滚动
    private void createRoller(int index, int[] defaultNum, string rollerPrefix, int slotMatType)
    {
        // The reel object is the child named rollerPrefix followed by the index, e.g.
        // "eff_baoxiang_num2" for reel 2. A missing child adds nothing to list_Rollers.
        Transform child = transform.FindChild(rollerPrefix + index);
        GameObject go = child != null ? child.gameObject : null;
        if (null != go)
        {
            Slot_Roller roller = go.AddComponent<Slot_Roller>();
            roller.init(index, this, defaultNum[index], rollBounceSpeed[index], slotMatType);
            list_Rollers.Add(roller);
        }
    }
    /// <summary>
    /// Ignored unless Idle. The starts are chained through orderStart, while the stop chain begins
    /// fRollTime seconds after this call, counted from here and not from the last reel's start.
    /// </summary>
    public void SlotStart(int prize)
    {
        if (slotStatus != Slot_MainStatus.Idle)
            return;
        iPrize = prize;
        stopIndex = 0;
        orderStart();
        Invoke("RollStop", fRollTime);
    }
    public void orderStart()
    {
        // With the default intervals, reels start at 0, 0.5, 1.0 and 1.5 seconds, each delay
        // counted from the previous reel's start.
        Invoke("RollStart", rollStartInterval[startIndex]);
    }

    /// <summary>
    /// Starts the reel at startIndex if it is enabled, then schedules the next one until every reel
    /// index has been visited.
    /// </summary>
    void RollStart()
    {
        slotStatus = Slot_MainStatus.Running;
        Debug.LogError("Slot_Main #rollIsRolling="+rollIsRolling.Length+",startIndex="+startIndex);
        if (rollIsRolling[startIndex])
        {
            list_Rollers[startIndex].realStartRoll(fRollSpeed);
        }
        startIndex++;
        if (startIndex < iRollerCount)
        {
            orderStart();
        }
    }


    /// <summary>
    /// Called first by the timer from SlotStart and then by each roller when it lands. Each call
    /// either schedules the stop of the next enabled reel or, once past the last reel, schedules
    /// the completion callback.
    /// </summary>
    public void RollStop()
    {
        // CancelInvoke keeps only one completion pending if this branch is reached more than once.
        if (stopIndex >= iRollerCount || stopIndex > iNeedRollerCount)
        {
            CancelInvoke("_callAllRollOver");
            Invoke("_callAllRollOver", rollerDelayAfterStop);
        }
        else
        {
            if (rollIsRolling[stopIndex])
            {
                slotStatus = Slot_MainStatus.Stopping;
                Invoke("SingleRollerStop", rollStopInterval[stopIndex]);
            }
            else
            {
                // Disabled reels never spin, so they are skipped at once by recursing to the next
                // index.
                stopIndex++;
                RollStop();
            }
            
        }

    }

    /// <summary>
    /// Moves the reel into its slowing phase. The reel itself decides when to land, and stopIndex
    /// advances now so that its later RollStop call handles the following reel.
    /// </summary>
    public void SingleRollerStop()
    {
        list_Rollers[stopIndex].stopRoll(rollSlowStopSpeed[stopIndex]);
        stopIndex++;
    }

    /// <summary>
    /// Ends the roll: back to Idle, notify the listener, and rewind startIndex for the next
    /// SlotStart.
    /// </summary>
    void _callAllRollOver()
    {
        slotStatus = Slot_MainStatus.Idle;
        if (onAllRollOver != null)
        {
            onAllRollOver();
        }
        startIndex = 0;
    }
}

/// <summary>
/// One reel. It moves a texture's vertical offset, where each 0.1 of offset is one digit, and runs
/// ROLLING, then STOPPING, then OUTBOUND, then a DOTween bounce back to the digit boundary.
/// </summary>
public class Slot_Roller : MonoBehaviour
{
    private Slot_Main slot_Main = null;
    public float speed = 10f;
    public int rollIndex {get; set; }

    int rememberNum = -1;
    public enum RollerState { NORMAL, BACKPULL, ROLLING, STOPPING, OUTBOUND, REBOUND, STOPPED };
    RollerState rollerState = RollerState.NORMAL;

    public float _xOffset = 0f;
    public float _yOffset = 0f;
    public int num = -1;
    private Material mat = null;
    private UITexture numberTex;
    private Vector2 v2_Offset;
    private Rect v2_OffsetRect;
    private float m_fMoveValue = 0.0f;
    private float m_fReDistanceLast;
    private float m_fReDistance;
    private float _duration = 0.0f;
    private float m_fSrcPos;
    private Tweener m_pTweener;
    private int slotMatType;
    private bool m_bUpdateRolling = false;
    private float rollBounceSpd = 0.2f;
    private float m_fOutDistance = 0.0f;

    /// <summary>
    /// slotType 1 scrolls a MeshRenderer material's mainTextureOffset. slotType 2 scrolls a
    /// UITexture uvRect whose digit order runs the other way, hence the 9 minus digit.
    /// </summary>
    public void init(int index, Slot_Main main, int defaultNum,  float bounceSpd = 0.2f, int slotType = 1)
    {
        slot_Main = main;
        rollBounceSpd = bounceSpd;
        m_fOutDistance = 0.05f;
        m_fMoveValue = 0.0f;
        rollIndex = index;
        slotMatType = slotType;
        if (slotMatType == 1)
        {
            mat = gameObject.GetComponent<MeshRenderer>().material;
            v2_Offset = mat.mainTextureOffset;
            // Builds the offset from text, e.g. defaultNum 3 gives "0.3", so the reel starts
            // showing digit 3. With slotType 2 the same digit gives "0.6".
            _yOffset = Convert.ToSingle("0." + defaultNum.ToString(), System.Globalization.CultureInfo.InvariantCulture);
            v2_Offset.y = _yOffset;
            mat.mainTextureOffset = v2_Offset;
        }
        else if (slotMatType == 2)//UITexture类型
        {
            numberTex = gameObject.GetComponent<UITexture>();
            v2_OffsetRect = numberTex.uvRect;
            _yOffset = Convert.ToSingle("0." + (9 - defaultNum).ToString(), System.Globalization.CultureInfo.InvariantCulture);
            v2_OffsetRect.y = _yOffset;
            numberTex.uvRect = v2_OffsetRect;
        }
        m_bUpdateRolling = false;
        rememberNum = -1;
    }

    /// <summary>
    /// Picks this reel's target digit from the prize, resets the overshoot state and lets Update
    /// scroll it at startSpeed.
    /// </summary>
    public void realStartRoll(float startSpeed)
    {
        if (!slot_Main.rollIsRolling[rollIndex])
            return;
        if (rollIndex > 0)
        {
            // k becomes 10 to the power rollIndex. For prize 4271 and rollIndex 2, k is 100,
            // 4271/100 is 42, and 42 % 10 gives the digit 2, or 7 for slotType 2.
            int k = 1;
            for (int count = 0; count < rollIndex; count++)
            {
                k = k * 10;
            }
            if (slotMatType == 1)
                num = (slot_Main.GetPrize() / k) % 10;
            else if (slotMatType == 2)
                num = 9 - (slot_Main.GetPrize() / k) % 10;
        }
        else
        {
            if (slotMatType == 1)
                num = slot_Main.GetPrize() % 10;
            else
                num = 9 - slot_Main.GetPrize() % 10;
        }

        speed = startSpeed;
        // Each spin overshoots afresh: the last spin's overshoot and bounce distance are dropped.
        m_fMoveValue = 0.0f;
        m_fOutDistance = 0.05f;
        m_bUpdateRolling = true;
        rollerState = RollerState.ROLLING;
    }

    /// <summary>
    /// Only changes speed and state. Update then keeps scrolling until the target digit comes into
    /// view.
    /// </summary>
    public void stopRoll(float stopSpeed)
    {
        speed = stopSpeed;
        rollerState = RollerState.STOPPING;
    }




    void Update()
    {
        if (m_bUpdateRolling)
        {
            if (rollerState == RollerState.ROLLING)
            {
                move(speed * Time.deltaTime);
            }
            else if (rollerState == RollerState.STOPPING)
            {
                move(speed * Time.deltaTime);
                // Reads the digit now under the offset. For example, _yOffset 2.37 gives 23.7 % 10
                // = 3.7, which becomes digit 3. Whole turns of the texture are discarded.
                int currNum = (int)(_yOffset * 100f / 10 % 10f) % 10;

                // Landing records where the digit was first reached and immediately starts the
                // next reel's stop, while this reel goes on to overshoot.
                if (currNum == num)
                {
                    m_fSrcPos = _yOffset;
                    slot_Main.RollStop();
                    rollerState = RollerState.OUTBOUND;
                }
                if (rollIndex == 3)
                {
                    rememberNum = currNum;
                }
            }
            else if (rollerState == RollerState.OUTBOUND)
            {
                // Keeps moving at the slow speed until 0.05 of extra offset has been covered.
                if (moveOutBound(speed * Time.deltaTime))
                {
                    // m_fOutDistance is reused to hold how far the reel sits past the digit's
                    // lower edge. E.g. source 2.37 floors to 2.3, and the offset after overshoot
                    // is 2.42, giving 0.12 to move back.
                    float tmp = (float)Math.Floor(m_fSrcPos * 10);
                    m_fOutDistance = _yOffset - (tmp / 10f); //出界距离

                    rollerState = RollerState.REBOUND;                    
                    m_bUpdateRolling = false;

                    // The bounce takes distance divided by rollBounceSpd, e.g. 0.12 / 0.2 = 0.6 s.
                    // The tween callbacks drive the reel from here on, since Update is turned off.
                    float duration = m_fOutDistance / rollBounceSpd;
                    m_fReDistanceLast = 0.0f;
                    m_pTweener = DOTween.To(x => m_fReDistance = x, 0.0f, m_fOutDistance, duration);
                    m_pTweener.OnUpdate(onRollOut);
                    m_pTweener.OnComplete(onRollOutComlete);
                    m_pTweener.SetEase(Ease.OutQuad);
                    m_pTweener.Play();
                }
            }
        }
    }

    /// <summary>
    /// The only place the offset changes. It keeps _yOffset and the texture's stored offset in step
    /// for both texture kinds.
    /// </summary>
    private void move(float delta)
    {
        if (slotMatType == 1)
        {
            v2_Offset = mat.mainTextureOffset;
            _yOffset += delta;
            v2_Offset.y = _yOffset;
            mat.mainTextureOffset = v2_Offset;
        }
        else if (slotMatType == 2)
        {
            v2_OffsetRect = numberTex.uvRect;
            _yOffset += delta;
            v2_OffsetRect.y = _yOffset;
            numberTex.uvRect = v2_OffsetRect;
        }
    }

    /// <summary>
    /// Applies the negative change between tween samples. Together these sum to minus the full
    /// bounce distance, leaving the reel on the digit boundary.
    /// </summary>
    private void onRollOut()
    {
        float real = m_fReDistanceLast - m_fReDistance;
        m_fReDistanceLast = m_fReDistance;
        move(real);
    }

    private void onRollOutComlete()
    {
        rollerState = RollerState.STOPPED;
        m_bUpdateRolling = false;
        m_pTweener = null;
    }

    /// <summary>
    /// Clamps the last step so the total overshoot is exactly m_fOutDistance, and reports true on
    /// that step.
    /// </summary>
    private bool moveOutBound(float delta)
    {
        bool over = false;
        if (m_fMoveValue + delta >= m_fOutDistance)
        {
            delta = m_fOutDistance - m_fMoveValue;
            over = true;
        }

        m_fMoveValue += delta;
        move(delta);
        return over;
    }

}

/// <summary>
/// Holds a renderer and transform reference, both hidden from the Inspector.
/// </summary>
public class T4MBillBObjSC : MonoBehaviour {
    [HideInInspector]
    public Renderer Render;
    [HideInInspector]
    public Transform Transf;
}



/// <summary>
/// Each frame it moves the object from `from` toward `to`, or toward targetTrans plus `off`, which
/// is re-read every sample so a moving target is followed. Progress mFactor grows by delta divided
/// by duration. When speed is positive, duration is recomputed as full distance over speed, so
/// acceleration speeds up progress.
/// </summary>
[XLua.LuaCallCSharp(XLua.GenFlag.No)]
public class TweenToTargetEffect : MonoBehaviour
{
    [XLua.CSharpCallLua]
    public delegate void OnTweenPositionFinish(GameObject obj, object param);
    public Vector3 slerpCenter;
    public Transform targetTrans;
    public Vector3 off;
    public Vector3 from;
    public Vector3 to;
    public float duration = 1f;
    public float delay;
    public float maxSpeed =2f;
    public float addSpeed;
    public float initSpeed;
    Transform mTrans;
    bool mStarted = false;
    float mStartTime = 0f;
    float mDuration = 0f;
    float mFactor = 0f;
    /// <summary>
    /// The duration that ResetToBeginning restores. Start and setDuration overwrite it.
    /// </summary>
    private float durationInit = 1.0f;
    private float mAmountPerDelta = 1000f;
    private float speed;
    private bool isTargetTrans;

    [HideInInspector]
    public object finishParam;
    public OnTweenPositionFinish onTweenFinish;

    [HideInInspector]
    public float triggerDis;
    public OnTweenPositionFinish onTweenTrigger;

    /// <summary>
    /// Caches 1/duration and recomputes it only when duration changes. A duration of 0 or less
    /// yields 1000, which finishes the tween on the next sample.
    /// </summary>
    public float amountPerDelta
    {
        get
        {
            if (mDuration != duration)
            {
                mDuration = duration;
                mAmountPerDelta = Mathf.Abs((duration > 0f) ? 1f / duration : 1000f);
            }
            return mAmountPerDelta;
        }
    }

    /// <summary>
    /// Calling Update here fixes the start time at once and, with no delay, applies a first
    /// position on the frame the component starts.
    /// </summary>
    void Start()
    {
        speed = initSpeed;
        durationInit = duration;
        mTrans = transform;
        Update();
    }

    /// <summary>
    /// Clears the progress state and re-enables the component so Update runs again. With mDuration
    /// at 0, any nonzero duration forces amountPerDelta to be recomputed.
    /// </summary>
    public void ResetToBeginning()
    {
        speed = initSpeed;
        duration = durationInit;
        mStarted = false;
        mStartTime = 0;
        mDuration = 0;
        mFactor = 0;
        mAmountPerDelta = 0;

        enabled = true;

    }

    /// <summary>
    /// Time comes from RealTime. Nothing moves until delay seconds after the first Update following
    /// a start or reset.
    /// </summary>
    void Update()
    {
        float delta = RealTime.deltaTime;
        float time = RealTime.time;
        if (!mStarted)
        {
            mStarted = true;
            mStartTime = time + delay;
        }
        if (time < mStartTime)
            return;

        // Speed ramps by addSpeed per second and is capped at maxSpeed.
        if(addSpeed!=0 && speed<maxSpeed)
        {
            speed += addSpeed * delta;
            if (speed > maxSpeed)
            {
                speed = maxSpeed;
            }
        }
        // E.g. distance 10 at speed 2 sets duration 5, so a 0.1 s frame adds 0.02 to mFactor. A
        // duration passed to the helpers survives only while speed stays at zero.
        if(speed > 0)
        {
            setDuration(speed);
        }
        // 计算距离
        mFactor += amountPerDelta * delta;

        //是否完成距离计算
        if (duration == 0f || mFactor > 1f || mFactor < 0f)
        {
            // Past either end, or with zero duration, the factor is clamped and the final sample
            // both disables the component and fires onTweenFinish.
            mFactor = Mathf.Clamp01(mFactor);
            Sample(mFactor, true);
        }
        else
        {
            Sample(mFactor, false);
        }
    }

    //计算当前的位置
    public void Sample(float factor, bool isFinished)
    {
        // Works out the end point for this frame and places the object along a straight line or an
        // arc.
        Vector3 reallyTo;
        if (targetTrans == null)
        {
            reallyTo = to;
        }
        else
        {
            reallyTo = targetTrans.position + off;
            to = reallyTo;
        }
        // The arc pivots around the midpoint shifted by minus slerpCenter. Slerp of the two
        // offsets from that pivot bends the path, while a zero slerpCenter gives a straight lerp.
        if (slerpCenter != Vector3.zero)
        {
            Vector3 _center = (from + reallyTo)*0.5f;
            _center -= slerpCenter;
            Vector3 _from = from - _center;
            Vector3 _to = reallyTo - _center;
            mTrans.position = Vector3.Slerp(_from, _to, factor) + _center;
        }
        else
        {
            mTrans.position = from * (1f - factor) + reallyTo * factor;
        }
        // Fires once when the object comes within triggerDis of the end. Clearing the delegate
        // prevents repeats until it is assigned again.
        if(onTweenTrigger != null && triggerDis> 0 && Vector3.Distance(mTrans.position, reallyTo)<= triggerDis)
        {
            onTweenTrigger(gameObject, finishParam);
            onTweenTrigger = null;
        }

        if (isFinished)
        {
            enabled = false;
            if (onTweenFinish != null)
            {
                onTweenFinish(gameObject, finishParam);
            }
        }
    }

    ///设置目标点(位置或物体)
    public void setTarget(Transform targetTrans, Vector3 targetPos)
    {
        // A null transform makes targetPos a fixed end point. Otherwise targetPos becomes the
        // offset added to the transform's position.
        this.targetTrans = targetTrans;
        if (targetTrans == null)
        {
            to = targetPos;
            isTargetTrans = false;
        }
        else
        {
            off = targetPos;
            isTargetTrans = true;
        }
    }

    public void setDuration(float speed)
    {
        // Measures from `from` to the end, not from the current position. Speed 0 or less gives
        // duration 0, which completes at once.
        if (speed <= 0)
        {
            durationInit = 0;
        }
        else if (targetTrans == null)
        {
            durationInit = Vector3.Distance(from, to) / speed;//根据速度计算duration
        }
        else
        {
            durationInit = Vector3.Distance(from, targetTrans.position + off) / speed;
        }
        duration = durationInit;
    }
    //设置完成后的回调
    public static TweenToTargetEffect SetOnTweenPosFinish(GameObject go, Vector3 endPos, OnTweenPositionFinish tweenFinish, object param, float delayTime, float duration)
    {
        // Reuses the component if present, restarting it from the object's current position. A new
        // component takes the duration directly, and Start later copies it into durationInit.
        TweenToTargetEffect pos = go.GetComponent<TweenToTargetEffect>();
        if (null == pos)
        {
            pos = go.AddComponent<TweenToTargetEffect>();
            pos.duration = duration;
        }
        else
        {
            // Setting durationInit first makes ResetToBeginning copy this duration into duration.
            pos.durationInit = duration;
            pos.ResetToBeginning();
        }

        pos.targetTrans = null;
        pos.from = go.transform.position;
        pos.setTarget(null, endPos);
        pos.delay = delayTime;
        pos.onTweenFinish = tweenFinish;
        pos.finishParam = param;
        return pos;
    }
    //设置完成后的回调(target定点)
    public static TweenToTargetEffect SetOnTweenTargetFinish(GameObject go, Transform targetTrans, Vector3 off, OnTweenPositionFinish tweenFinish, object param, float delayTime, float duration)
    {
        // Same as SetOnTweenPosFinish, but the end follows targetTrans plus off on every frame.
        TweenToTargetEffect pos = go.GetComponent<TweenToTargetEffect>();
        if (null == pos)
        {
            pos = go.AddComponent<TweenToTargetEffect>();
            pos.duration = duration;
        }
        else
        {
            pos.durationInit = duration;
            pos.ResetToBeginning();
        }

        pos.from = go.transform.position;
        pos.setTarget(targetTrans, off);
        pos.delay = delayTime;
        pos.onTweenFinish = tweenFinish;
        pos.finishParam = param;
        return pos;
    }
}
