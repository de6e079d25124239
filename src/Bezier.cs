/*
 * Gives the point and the tangent of a cubic Bezier curve, with t clamped to [0,1].
 */
using UnityEngine;

/// <summary>
/// 三次贝塞尔曲线：点与一阶导数（切线）
/// </summary>
public static class Bezier
{
    public static Vector3 GetPoint(Vector3 p0, Vector3 p1, Vector3 p2, Vector3 p3, float t)
    {
        return TweenBezierCurve.calcBezierPoint3(Mathf.Clamp01(t), p0, p1, p2, p3);
    }

    public static Vector3 GetFirstDerivative(Vector3 p0, Vector3 p1, Vector3 p2, Vector3 p3, float t)
    {
        t = Mathf.Clamp01(t);
        float u = 1f - t;
        // Derivative of the Bernstein form. At t = 0 it is 3(p1 - p0); at t = 1 it is 3(p3 - p2).
        return 3f * u * u * (p1 - p0) + 6f * u * t * (p2 - p1) + 3f * t * t * (p3 - p2);
    }
}
