/*
 * Static helpers exposed to Lua. They cover 2D geometry tests, a depth-first child search by name,
 * and bulk changes to the particle systems and NGUI tweeners under an object, plus angle,
 * camera-visibility and distance queries. No state is shared between them.
 * IsCircleIntersectRectangle is built on DistanceBetweenTwoPoints and DistanceFromPointToLine.
 */
using UnityEngine;
using System;
using XLua;

[LuaCallCSharp (GenFlag.No)]
public class GameTools : System.Object {

//==================
// 向量运算
//==================
    /**判断是否在相反方向**/
    public static bool IsContrastX (Vector3 dir1, Vector3 dir2) {
        // True only when the x components have strictly opposite signs. A zero on either side
        // counts as not opposite: (2,..) with (-1,..) is true, but (0,..) with (-1,..) is false.
        if (dir1.x > 0 && dir2.x < 0) {
            return true;
        }
        if (dir1.x < 0 && dir2.x > 0) {
            return true;
        }
        return false;
    }

    /// <summary>
    /// 判断圆形和矩形是否相交
    /// </summary>
    /// <param name="x">圆心坐标x</param>
    /// <param name="y">圆心坐标y</param>
    /// <param name="r">半径r</param>
    /// <param name="x0">矩形中心坐标x0</param>
    /// <param name="y0">矩形中心坐标y0</param>
    /// <param name="x1">矩形右上角坐标x1</param>
    /// <param name="y1">矩形右上角坐标y1</param>
    /// <param name="x2">矩形左下角坐标x2</param>
    /// <param name="y2">矩形左下角坐标y2</param>
    /// 矩形中心到圆心坐标
    /// 矩形边线中心到圆心的边线
    /// <returns>True：相交，False：不相交</returns>
    public static bool IsCircleIntersectRectangle (float x, float y, float r, float x0, float y0, float x1, float y1, float x2, float y2) {
        //  矩形两条边的半长
        float a = DistanceBetweenTwoPoints (x0, y0, x1, y0);
        // a is the half-width, measured to the right edge, and b is the half-height, measured to
        // the bottom edge. The two lines used for c and d are the centre lines, so c and d reduce
        // to |x-x0| and |y-y0|.
        float b = DistanceBetweenTwoPoints (x0, y0, x0, y2);
        //  圆心到矩形竖直中线的距离
        float c = DistanceFromPointToLine (x, y, x0, y0, x0, y1);
        //  圆心到矩形水平中线的距离
        float d = DistanceFromPointToLine (x, y, x0, y0, x2, y0);

        //  圆心在矩形外    
        if (c > a + r) {
            return false;
        }
        //  圆心在矩形外    
        if (d > b + r) {
            return false;
        }
        //  圆心在矩形内
        if (c <= a) {
            // After both rejections, a centre within the rectangle's horizontal span is at most r
            // from the top or bottom edge, so the shapes meet. The d <= b case mirrors this.
            return true;
        }
        //  圆心在矩形内
        if (d <= b) {
            // Only the corner regions remain, so the test is the distance to the nearest corner.
            // Example: corners (2,1) and (-2,-1) around (0,0) give a=2 and b=1; a circle at (3,2)
            // with r=1.5 gives 1²+1²=2 ≤ 2.25, so the result is true.
            return true;
        }
        //  圆心在矩形外
        return (c - a) * (c - a) + (d - b) * (d - b) <= r * r;
    }


    ///  
    /// 两点之间距离
    ///  
    /// 点1坐标ｘ
    /// 点1坐标y  
    /// 点2坐标x
    /// 点2坐标y
    /// 两点之间距离
    public static float DistanceBetweenTwoPoints (float x1, float y1, float x2, float y2) {
        return Mathf.Sqrt ((x2 - x1) * (x2 - x1) + (y2 - y1) * (y2 - y1));
    }

    /// 
    /// 点与直线的距离
    /// 
    /// 点的横坐标
    /// 点的纵坐标
    /// 直线上的一点X坐标
    /// 直线上的一点Y坐标 
    /// 直线上的二点X坐标
    /// 直线上的二点Y坐标 
    /// 与直线的距离
    public static float DistanceFromPointToLine (float x, float y, float x1, float y1, float x2, float y2) {
        //得到直线方程的系数A, B, C
        float A = y2 - y1;
        // The line through both points is written as Ax+By+C=0, and the distance is
        // |Ax+By+C|/√(A²+B²). For example, (0,0) and (0,1) give |x|. If the two points coincide,
        // A, B and C are all zero and the result is NaN.
        float B = x1 - x2;
        float C = x2 * y1 - x1 * y2;
        return (Mathf.Abs (A * x + B * y + C) / Mathf.Sqrt (A * A + B * B));
    }

    //=================

    /// <summary>
    /// 递归查找
    /// </summary>
    /// <param name="parent"></param>
    /// <param name="name"></param>
    /// <returns></returns>
    public static Transform FindChild (Transform parent, string name) {
        // 先查找本层
        for (int itor = 0 ; itor < parent.childCount; ++itor) {
            // Each child is checked and then searched in depth before its next sibling, so a deep
            // match under an earlier child wins over a later sibling with the same name. The
            // parent itself is never compared.
            Transform child = parent.GetChild (itor);
            if (child.name.Equals (name)) {
                return child;
            }

            //找这个children的子层
            child = FindChild (child, name);
            if (child != null) {
                return child;
            }
        }

        return null;
    }

    /// <summary>
    /// The angle is in degrees, measured clockwise from +Y in the XY plane, and z stays 0. For
    /// example, 90° with radius 2 gives (2,0,0).
    /// </summary>
    public static Vector3 GetUAnglePos (float angle, float radius) {
        Vector3 pos = new Vector3 ();
        pos.x = Mathf.Sin (angle * Mathf.Deg2Rad) * radius;
        pos.y = Mathf.Cos (angle * Mathf.Deg2Rad) * radius;
        return pos;
    }

    /// <summary>
    /// 获取粒子组件
    /// </summary>
    /// <param name="obj"></param>
    /// <param name="isActive"></param>
    /// <returns></returns>
    public static ParticleSystem[] GetActParticleSystems (GameObject obj, bool isActive) {
        // Passing true also finds systems on inactive objects, so effects that are off can be
        // switched on; obj itself counts if it has one.
        ParticleSystem[] particleSysArr = obj.GetComponentsInChildren<ParticleSystem> (true);
        for (int i = 0; i < particleSysArr.Length; i++) {
            if (isActive) {
                particleSysArr[i].gameObject.SetActive (true);
            } else {
                particleSysArr[i].gameObject.SetActive (false);
            }
        }

        return particleSysArr;
    }

    public static ParticleSystem[] GetLoopParticleSystems (Transform trans, bool isLoop) {
        ParticleSystem[] particleSysArr = trans.GetComponentsInChildren<ParticleSystem> ();
        foreach (ParticleSystem par in particleSysArr) {
            // MainModule is a struct, but Unity's modules write through, so setting loop on the
            // copy takes effect. Only active systems are found.
            ParticleSystem.MainModule main = par.main;
            main.loop = isLoop;
        }
        return particleSysArr;
    }

    //重置播放动画
    public static void ResetTweeners (GameObject obj) {
        UITweener[] tweners = obj.GetComponentsInChildren<UITweener> (true);
        for (int i = 0; i < tweners.Length; i++) {
            // Rewinding before enabling makes every tweener, inactive ones included, replay from
            // its start.
            tweners[i].ResetToBeginning ();
            tweners[i].enabled = true;
        }
    }

    /// <summary>
    /// 设置特效角度
    /// </summary>
    /// <param name="obj"></param>
    /// <param name="parent"></param>
    /// <param name="euler"></param>
    public static void SetObjectParticleEuler (GameObject obj, Transform parent, Vector3 euler) {
        ParticleSystem[] ps = obj.GetComponentsInChildren<ParticleSystem> ();
        foreach (ParticleSystem p in ps) {
            // Only systems with 3D start rotation that simulate in world space are changed. Their
            // Z start rotation becomes the negated yaw in radians, preferring the parent's world
            // yaw; a yaw of 90 gives about -1.571.
            ParticleSystem.MainModule main = p.main;
            //修改旋转
            if (main.startRotation3D && main.simulationSpace == ParticleSystemSimulationSpace.World) {
                if (parent != null) {
                    //坐标系若为世界坐标系,依父转身体不变;依绝对角度做旋转,依父确定绝对值;
                    main.startRotationZMultiplier = Mathf.Deg2Rad * -parent.eulerAngles.y;
                } else {
                    main.startRotationZMultiplier = Mathf.Deg2Rad * -euler.y;
                }
            }
        }
    }

    /// 已知目标点
    /// 以from为原点的位置角度计算目标点
    /// 使用向量点积的时候一定是单位向量，所以使用normalize()方法进行向量的单位化同时操作自身
    /// 计算to位置角 from位置角
    /// 通过点积的计算公式计算，计算出夹角之后需要通过Rad2Deg转换成角度度数
    public static float GetPositionAngle (Transform from, Transform to) {
        //得到from相对to的值
        Vector3 froms = (to.position - from.position).normalized;
        float cos = Vector3.Dot (froms, to.position);
        // x is the unsigned angle between +Z and the direction from 'from' to 'to'. The cross
        // product's y equals that direction's x, which sets the sign: (1,0,0) gives 90 and
        // (-1,0,0) gives -90.
        float x = Vector3.Angle (froms, Vector3.forward);
        float y = Vector3.Cross (Vector3.forward, froms).y;
        if (y > 0) {
            return x;
        }
        return -x;
    }

    //判断某位置是否处于当前摄像机视角
    public static bool IsInView (Vector3 worldPos, Camera camera, float offer) {
        var cameraTransform = camera.transform;
        Vector2 viewPos = camera.WorldToViewportPoint (worldPos);
        Vector3 dir = (worldPos - cameraTransform.position).normalized;
        float dot = Vector3.Dot (cameraTransform.forward, dir); //判断物体是否在相机前面  
        // Points behind the camera can still project into the 0–1 viewport range, so the dot test
        // rejects them. offer trims every edge; for example, 0.1 accepts x and y only within [0.1,
        // 0.9].
        if (dot > 0 && viewPos.x >= offer && viewPos.x <= 1 - offer && viewPos.y >= offer && viewPos.y <= 1 - offer) {
            //在相机内
            return true;
        }
        return false;
    }

    public static void SetAnimEnabled (Animation anim, bool enabled) {
        anim.enabled = enabled;
    }

    //获取2个物体之间的距离
    //需要注意的是transform是坐标系的概念
    public static float DistanceTrans (Transform source, Transform target) {
        Vector3 a = source.position;
        Vector3 b = target.position;
        return Vector3.Distance (a, b);
    }

    //获取2个物体之间的距离
    //localPosition是对自身的，没有别坐标系
    //transform.localPosition是相对父节点的坐标位置的距离
    //需要注意的是transform是坐标系的概念
    public static float DistanceLocal (Transform source, Transform target) {
        // Each localPosition is relative to its own parent, so transforms with different parents
        // are compared in different spaces.
        Vector3 a = source.localPosition;
        Vector3 b = target.localPosition;
        return Vector3.Distance (a, b);
    }

    //获取任意两点之间的距离
    //点和transform的距离
    public static float DistanceTransPos (Transform source, Vector3 pos) {
        Vector3 b = pos;
        Vector3 a = source.position;
        return Vector3.Distance (a, b);
    }

    //点和transform的距离
    public static float DistanceTransFloats (Transform source, float x, float y, float z) {
        Vector3 b = new Vector3 (x, y, z);
        Vector3 a = source.position;
        return Vector3.Distance (a, b);
    }

    public static NcCurveAnimation GetNcCurveAnimation (Transform source) {
        return source.GetComponent<NcCurveAnimation> ();
    }
}
