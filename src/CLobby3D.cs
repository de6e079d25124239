/*
 * Static helpers for the Lua-driven 3D lobby: they pick objects under the mouse, convert between
 * screen and world space, lay out points on a circle, and add or reuse NavMeshAgent and
 * BoxCollider components. Awake loads the lobby's Lua script, and the helpers return plain values
 * or object arrays that the script can read.
 */
using System;
using UnityEngine;
using XLua;
using UnityEngine.AI;

[LuaCallCSharp(GenFlag.No)]
public class CLobby3D : LuaBehaviour {
    private const string TAG = "CLobby3D ";
    public Camera camera_Lobby3DMap;

    void Awake() {
        DoFile("Lobby3D/Lobby3D");
    }

    public static System.Object[] ClickGameObject(Camera camera_Lobby3DMap) {
        if (camera_Lobby3DMap == null) {
            return null;
        }

        Ray ray = camera_Lobby3DMap.ScreenPointToRay(Input.mousePosition);
        if (CPrint.isPrint) {
            Debug.DrawRay(ray.origin, ray.direction * 1000f, Color.red, 5f);
        }

        RaycastHit hit;
        // This is the same pick as CLobby.ClickBuilding (1000 units, layer mask 2), but it returns
        // the raw hit instead of following a proxy.
        if (Physics.Raycast(ray, out hit, 1000f, 2)) {
            GameObject go = hit.transform.gameObject;
            if (CPrint.isPrint) {
                Debug.LogError("CLobby3D 触摸到建筑层的名字：" + go.name + ",点坐标 x：" + hit.point.x + ",y：" + hit.point.y + "，hit.point.z：" + hit.point.z);
            }
            // Lua receives a two-element array: the world hit point first, then the hit
            // GameObject.
            return new System.Object[] { hit.point, go };
        }

        return null;
    }

    public static Vector3 ScreenToWorldPoint(Camera camera, Vector3 pos) {
        return camera.ScreenToWorldPoint(pos);
    }
    public static Vector3 WorldToScreenPoint(Camera camera, Vector3 pos) {
        return camera.WorldToScreenPoint(pos);
    }

    /// <summary>
    /// 等分中心圆(根据中心点, 半径, 返回一个圆上的点的数组. 使用: 适用于马的走动.)
    /// </summary>
    /// <param name="centerVec">中心点坐标</param>
    /// <param name="r">圆的半径</param>
    /// <param name="pointCount">分成的份数, 也是组成一个圆需要的点的个数</param>
    /// <returns>一个圆上的点的数组</returns>
    public static Vector3[] GetCirclePoint(Vector3 centerVec, float r, int pointCount) {
        int pc = pointCount;
        Vector3[] tempPoint = new Vector3[pc];
        // This is the step in degrees. With pointCount 4 it is 90, and r 2 around the origin gives
        // about (2,0,0), (0,0,2), (-2,0,0) and (0,0,-2), all at the center's y. A pointCount of 0
        // gives an empty array.
        float tempWeit = 360f / pc;//权重
        Vector3 tempVector = Vector3.zero;//默认的向量
        for (int i = 0; i < pc; i++) {
            //循环圆心角(再乘以权重)
            float temAngle = tempWeit * i;
            //角度转弧度
            float temRadian = (Mathf.PI * temAngle) / 180f;
            //半径应该是必须的(x轴坐标)
            float temSose = Mathf.Cos(temRadian) * r;
            //半径应该是必须的(z轴坐标)
            float temSin = Mathf.Sin(temRadian) * r;

            tempVector.x = temSose;
            tempVector.z = temSin;

            tempPoint[i] = tempVector + centerVec;
        }

        return tempPoint;
    }

    public static NavMeshAgent AddNavMeshAgent(GameObject obj) {
        NavMeshAgent nav = obj.GetComponent<NavMeshAgent>();
        if (nav == null) {
            nav = obj.AddComponent<NavMeshAgent>();
        }

        return nav;
    }

    public static void Move(NavMeshAgent nav, Vector3 vec) {
    }

    public static void PlayAnim(Animator anim,string animName) {
        anim.Play(animName);
    }

    public static void AddBoxColliderAndSetPara(GameObject obj, Vector3 centerVec, Vector3 sizeVec) {
        BoxCollider boxCollider = obj.GetComponent<BoxCollider>();
        if (boxCollider == null) {
            boxCollider = obj.AddComponent<BoxCollider>();
        }
        // An existing collider is kept, but its center and size are overwritten.
        boxCollider.center = centerVec;
        boxCollider.size = sizeVec;
    }
}
