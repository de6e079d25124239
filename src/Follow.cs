/*
 * Moves and turns this object's local transform toward targets set from outside. Each SetPosTarget
 * or SetRotateTarget call takes the current pose as the start, resets a progress fraction to 0 and
 * picks a per-tick step. FixedUpdate then adds the step and interpolates until the fraction
 * reaches 1.
 */
using UnityEngine;
using XLua;

//面向客户端的API                                                            
[LuaCallCSharp(XLua.GenFlag.No)]
public class Follow : MonoBehaviour {

    //开始点
    Vector3 fromPos;
    //目标点
    Vector3 toPos;
    //目标角度
    Quaternion fromRot;
    Quaternion toRot;

    //百分比步长
    float posStep = 0f;
    //百分比步长
    float rotStep = 0f;

    // 百分比
    float posPercent = 1f;
    // 百分比
    float rotPercent = 1f;

    /// <summary>
    /// In fixed-step mode every move takes four physics ticks at 0.25, whatever the distance or
    /// angle.
    /// </summary>
    float fixStep = 0.25f;//趋近速度,固定值

    bool useFixedStep = true;



    //默认速度
    float moveSpeed = 8f;
    float angleSpeed = 90f;

    public void SetUseFixedStep(bool use)
    {
        useFixedStep = use;
    }
    public void SetFixedStep(float step)
    {
        fixStep = step;
    }

    /// <summary>
    /// Uses the stored moveSpeed, which matters only when fixed steps are off.
    /// </summary>
    public void SetPosTarget(Vector3 to)
    {
        SetPosTarget(to, moveSpeed);
    }

    public void SetMoveSpeed(float speed)
    {
        moveSpeed = speed;
    }
    public void SetAngleSpeed(float aSpeed)
    {
        angleSpeed = aSpeed;
    }


    /// <summary>
    /// 固定位置匀速运动
    /// </summary>
    public void SetPosTarget(Vector3 to, float speed)
    {
        // A new target restarts from the current position, so changing targets mid-move bends the
        // path without a jump.
        fromPos = gameObject.transform.localPosition;
        toPos = to;
        posPercent = 0;

        float distance = Vector3.Distance(gameObject.transform.localPosition, to);
        if (distance > 0f)
        {
            if (useFixedStep)
            {
                posStep = fixStep; //趋近速度,固定值
            }
            else
            {
                // Example: speed 8 over distance 4 gives 0.06, so arrival takes 17 ticks. The 0.99
                // cap keeps at least two ticks, the second clamped to 1.
                posStep = speed / distance * 0.03f;
                if (posStep >= 1f)
                {
                    posStep = 0.99f;
                }
            }
        }
        else
        {
            // Zero distance marks the move finished at once and leaves posStep unchanged.
            posPercent = 1f;
        }
    }


    public void SetRotateTarget(Quaternion to)
    {
        SetRotateTarget(to, angleSpeed);
    }
    /// <summary>
    /// 旋转角度
    /// </summary>
    public void SetRotateTarget(Quaternion to, float angleSpeed)
    {
        toRot = to;
        rotPercent = 0f;
        fromRot = gameObject.transform.localRotation;
        float angleDistance = Quaternion.Angle(fromRot, to);
        if (angleDistance > 0f)
        {
            if (useFixedStep)
            {
                rotStep = fixStep;//趋近速度,固定值
            }
            else
            {
                rotStep = angleSpeed / angleDistance * 0.03f;
                if (rotStep >= 1f)
                {
                    rotStep = 0.99f;
                }
            }
        }
        else
        {
            rotPercent = 1f;
        }
    }

    void Start () {
		
	}
	
	void FixedUpdate () {
        // Both fractions start at 1, so nothing moves until a target is set.
        if (posPercent < 1)
        {
            posPercent += posStep;
            if (posPercent > 1f)
            {
                posPercent = 1f;
            }
            Vector3 tmpTo = Vector3.Lerp(fromPos, toPos, posPercent);
            gameObject.transform.localPosition = tmpTo;
        }


        if (rotPercent < 1)
        {
            rotPercent += rotStep;
            if (rotPercent > 1f)
            {
                rotPercent = 1f;
            }
            Quaternion rotTo = Quaternion.Lerp(fromRot, toRot, rotPercent);
            gameObject.transform.localRotation = rotTo;         
        }
    }
}
