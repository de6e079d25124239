/*
 * Moves the object along a chain of cubic Bezier segments whose points are supplied from outside,
 * then stops or loops. It is marked for xLua access, and the setters let callers fill the point
 * list and set the duration and callbacks. Each frame, Update samples GetPoint at t, advances t
 * and faces along GetVelocity. GetPoint can also pause the bird when it reaches a chosen segment
 * and schedule Resume after pauseTime. While isEditing is true, the list and duration cannot be
 * changed through the setters.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using XLua;

[LuaCallCSharp(GenFlag.No)]
public class CurveMoveBird : MonoBehaviour
{
    [SerializeField]
    public List<Vector3> points = new List<Vector3>();
    [SerializeField]
    public float t;
    public float step = 1f;
    private float ctrlPointScale = 5f;
    public float moveTotalTime = 30f;
    private int trackNum;

    /// <summary>
    /// Compared with the first-point index of the current segment (0, 3, 6… or Count − 4 at the
    /// end); -1 turns the check off. For example, 3 pauses the bird when the second segment begins.
    /// </summary>
    public int pausePointIndex = -1;
    private System.Action CallBackFinish;
    private bool isFinish;
    public bool isPause = false;
    private System.Action<object> CallBackPause;
    private float pauseTime;
    private System.Action<object> CallBackResume;
    private object data;
    public bool isWriteToText = false;
    public bool isEditing = false;

    void Start()
    {
        Application.targetFrameRate = 30;
        // Cleared here, so a dump happens only when the flag is set after Start.
        isWriteToText = false;
    }

    public void SetFinishCallBack(System.Action callBack)
    {
        CallBackFinish = callBack;
    }

    public void ClearPointList()
    {
        if (isEditing)
        {
            return;
        }
        if (points != null)
        {
            points.Clear();
        }
    }

    public void AddPointToPointList(Vector3 vec)
    {
        if (isEditing)
        {
            return;
        }
        if (points == null)
        {
            points = new List<Vector3>();
        }
        points.Add(vec);
    }

    public void SetMoveTotalTime(float time)
    {
        if (isEditing)
        {
            return;
        }
        moveTotalTime = time;
    }

    public bool GetIsFinish()
    {
        return isFinish;
    }

    public void SetIsFinish(bool isFinish)
    {
        this.isFinish = isFinish;
    }

    public void Pause()
    {
        isPause = true;
    }

    public void Resume()
    {
        // Also runs from the Invoke that GetPoint schedules; it passes the stored data to the
        // resume callback.
        isPause = false;
        if (CallBackResume != null)
        {
            CallBackResume(data);
        }
    }

    public void SetPausePointIndex(int pausePointIndex)
    {
        this.pausePointIndex = pausePointIndex;
    }

    public void SetPauseCallBack(System.Action<object> callBack)
    {
        CallBackPause = callBack;
    }

    public void SetPauseTime(float pauseTime)
    {
        this.pauseTime = pauseTime;
    }

    public void SetResumeCallBack(System.Action<object> callBack)
    {
        CallBackResume = callBack;
    }

    public void SetData(object data)
    {
        this.data = data;
    }

    void Update()
    {
        if (isWriteToText)
        {
            // The flag is cleared first, so each request writes once: one "x,y,z" line per point,
            // rounded to 3 decimals.
            isWriteToText = false;
            string texts = "\n";
            for(int i = 0; i < points.Count; i++)
            {
                Vector3 vec = points[i];
                texts += (Math.Round(vec.x, 3) + "," + Math.Round(vec.y, 3)+ ","+ Math.Round(vec.z, 3) + "\n");
            }
            CTools.writeLog(CGameSet.resFullPath, "大厅鸟轨迹", texts, false);
        }
        if (isPause)
        {
            return;
        }
        // Nothing is followed until points have been added; the pause and finished states also
        // freeze the bird where it is.
        if (points.Count <= 0)
        {
            return;
        }
        if (isFinish)
        {
            return;
        }
        Vector3 position = GetPoint(t);
        gameObject.transform.position = position;
        t += Time.deltaTime * step / moveTotalTime;
        if (t > 1f)
        {
            // The parameter wraps to the start. isFinish is set only when a finish callback
            // exists; without one the bird loops the same path.
            t = 0f;
            if (CallBackFinish != null)
            {
                isFinish = true;
                CallBackFinish();
            }
        }
        if (points.Count > 0)
        {
            Vector3 dir = GetDirection(t);
            transform.LookAt(position + dir);
        }
    }

    // 曲线数量
    public int CurveCount
    {
        get
        {
            // Segments share end points, so 4 points give 1 segment and 10 give 3.
            return (points.Count - 1) / 3;
        }
    }
    // 获取方向
    public Vector3 GetDirection(float t)
    {
        Vector3 velocity = GetVelocity(t);
        velocity.Normalize();
        return velocity;
    }
    // 获取世界坐标
    public Vector3 GetPoint(float t)
    {
        int i;
        if (t >= 1f)
        {
            t = 1f;
            i = points.Count - 4;
        }
        else
        {
            // Example: with 10 points, CurveCount is 3; t = 0.5 maps to 1.5, which gives segment
            // 1, local 0.5, first index 3.
            t = Mathf.Clamp01(t) * CurveCount;
            i = (int)t;
            t -= i;
            i *= 3;
        }

        // The index is reset to -1 before pausing, so the pause fires once. The automatic Resume
        // is scheduled only when a pause callback is set; otherwise the bird stays paused until
        // Resume is called. The point for this frame is still returned.
        if(pausePointIndex == i)
        {
            pausePointIndex = -1;
            Pause();
            if (CallBackPause != null)
            {
                CallBackPause(data);
                Invoke("Resume", pauseTime);
            }
        }

        Vector3 pt = Bezier.GetPoint(points[i], points[i + 1], points[i + 2], points[i + 3], t);
        return pt;
    }
    // 获取方向速率
    public Vector3 GetVelocity(float t)
    {
        int i;
        if (t >= 1f)
        {
            t = 1f;
            i = points.Count - 4;
        }
        else
        {
            // Uses the same mapping as GetPoint but skips the pause check, so only GetPoint can
            // trigger a pause.
            t = Mathf.Clamp01(t) * CurveCount;
            i = (int)t;
            t -= i;
            i *= 3;
        }

        Vector3 velocity = Bezier.GetFirstDerivative(points[i], points[i + 1], points[i + 2], points[i + 3], t);
        return velocity;
    }
}
