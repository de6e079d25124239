/*
 * Moves the object along a randomly generated cubic Bezier track and keeps it facing along the
 * curve. Start discards any serialized points and builds the first track from the current position
 * and heading. Each frame, Update places the object at parameter t, advances t and turns toward
 * the tangent. When t passes 1, CreateRandomTrack reuses the same four list slots to build a new
 * track that starts at the old end. Random end points are drawn from the static box sizes in
 * TargetMatrix.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class CurveMove : MonoBehaviour
{
    [SerializeField]
    public List<Vector3> points;
    [SerializeField]
    public float t;
    public float step = 1f;
    public float moveTotalTime = 20f;
    private float ctrlPointScale = 5f;

    private System.Random ran;

    void Start()
    {
        Application.targetFrameRate = 30;
        // Ticks are 100 ns units, so dividing by 10000 gives milliseconds; the cast to int keeps
        // the low bits as the seed.
        ran = new System.Random((int)(DateTime.Now.Ticks / 10000));
        // With points null, CreateRandomTrack takes its first branch, which starts at the current
        // transform.
        points = null;
        CreateRandomTrack();
    }
    
    void Update()
    {
        Vector3 position = GetPoint(t);
        gameObject.transform.position = position;
        // With step 1, t reaches 1 after moveTotalTime seconds: for moveTotalTime 10 at 30 fps, t
        // grows about 0.0033 per frame, which takes 300 frames.
        t += Time.deltaTime * step / moveTotalTime;
        if (t > 1f)
        {
            CreateRandomTrack();
            t = 0f;
        }
        // The heading uses the advanced t, so it points slightly ahead of the position just set.
        Vector3 dir = GetDirection(t);
        transform.LookAt(position + dir);
    }

    // 曲线数量
    public int CurveCount
    {
        get
        {
            // Neighbouring segments share an end point, so 4 points give 1 segment and 7 give 2;
            // fewer than 4 give 0.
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
        // Maps global t to a segment: with 7 points and t = 0.75, 0.75 × 2 = 1.5, giving segment 1
        // at local 0.5, whose first point is index 3.
        int i;
        if (t >= 1f)
        {
            // At or past 1, the last segment is used at its end.
            t = 1f;
            i = points.Count - 4;
        }
        else
        {
            t = Mathf.Clamp01(t) * CurveCount;
            i = (int)t;
            t -= i;
            i *= 3;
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
            // Uses the same mapping as GetPoint, so the position and direction always refer to the
            // same segment.
            t = Mathf.Clamp01(t) * CurveCount;
            i = (int)t;
            t -= i;
            i *= 3;
        }

        Vector3 velocity = Bezier.GetFirstDerivative(points[i], points[i + 1], points[i + 2], points[i + 3], t);
        return velocity;
    }

    public void CreateRandomTrack()
    {
        // The first track leaves the current position with its first control point ctrlPointScale
        // units ahead, so motion starts along the current facing.
        if (points == null)
        {
            points = new List<Vector3>();
            Vector3 start = transform.position;
            Vector3 ctrl = transform.position + transform.forward.normalized * ctrlPointScale;

            // Each coordinate is uniform in [-half, half) of the box size, centred on the world
            // origin; for width 21, x falls in [-10.5, 10.5).
            float x = (float)((ran.NextDouble() * 2 - 1) * TargetMatrix.boxWidth / 2);
            float y = (float)((ran.NextDouble() * 2 - 1) * TargetMatrix.boxHeight / 2);
            float z = (float)((ran.NextDouble() * 2 - 1) * TargetMatrix.boxDepth / 2);
            Vector3 end = new Vector3(x, y, z);
            Vector3 endCtrlPointDir = (start - end).normalized;
            // The last control point lies ctrlPointScale units from the end, toward the start.
            Vector3 endCtrlPoint = endCtrlPointDir * ctrlPointScale + end;
            points.Add(start);
            points.Add(ctrl);
            points.Add(endCtrlPoint);
            points.Add(end);
            // Half the straight-line distance, so with step 1 the chord is covered at about 2
            // units per second: 20 units take 10 s.
            moveTotalTime = Vector3.Distance(start, end) / 2f;
            Debug.Log("moveTotalTime=" + moveTotalTime);
        }
        else
        {
            Vector3 start = points[3];
            // Mirrors the old end control point through the old end, so the new track leaves in
            // the direction the old one arrived and the join has no kink.
            Vector3 ctrl = points[3] + points[3] - points[2];
            float x = (float)((ran.NextDouble() * 2 - 1) * TargetMatrix.boxWidth / 2);
            float y = (float)((ran.NextDouble() * 2 - 1) * TargetMatrix.boxHeight / 2);
            float z = (float)((ran.NextDouble() * 2 - 1) * TargetMatrix.boxDepth / 2);
            Vector3 end = new Vector3(x, y, z);
            Vector3 endCtrlPointDir = (start - end).normalized;
            Vector3 endCtrlPoint = endCtrlPointDir * ctrlPointScale + end;
            points[0] = start;
            points[1] = ctrl;
            points[2] = endCtrlPoint;
            points[3] = end;
            moveTotalTime = Vector3.Distance(start, end) / 2f;
            Debug.Log("moveTotalTime=" + moveTotalTime);
        }
    }
}
