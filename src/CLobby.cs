/*
 * Finds what the mouse points at in the lobby. ClickBuilding casts a ray from camera_LobbyMap and
 * follows the PickableProxy on the hit collider to the PickableObject it refers to, while
 * CheckIsHit gives the x coordinate where a ray from any camera first hits.
 */
using UnityEngine;
using XLua;

[LuaCallCSharp(GenFlag.No)]
public class CLobby {
    private const string TAG = "CLobby ";
    public Camera camera_LobbyMap;

    void Awake() {
    }

    public PickableObject ClickBuilding() {
        if (camera_LobbyMap == null) {
            return null;
        }

        Ray ray = camera_LobbyMap.ScreenPointToRay(Input.mousePosition);
        if (CPrint.isPrint) {
            Debug.DrawRay(ray.origin, ray.direction * 1000f, Color.red, 5f);
        }

        RaycastHit hit;
        // The ray reaches 1000 units, and layer mask 2 (binary 10) lets only colliders on layer 1
        // count.
        if (Physics.Raycast(ray, out hit, 1000f, 2)) {
            GameObject go = hit.transform.gameObject;
            if (go != null) {
                PickableProxy ppx = go.GetComponent<PickableProxy>();
                if (ppx != null && ppx._Pickable != null) {
                    PickableObject obj = ppx._Pickable.GetComponent<PickableObject>();
                    if (obj == null) {
                        CPrint.printWarning("CLobby 触摸到建筑无PickableObject");
                    }
                    // The result is returned even when null, after the warning, so callers still
                    // have to check it.
                    return obj;
                } else {
                    CPrint.printWarning("CLobby pickableProxy=null或pickableProxy._Pickable=null");
                }
            } 
        }

        return null;
    }

    public static float CheckIsHit(Camera camera) {
        Ray ray = camera.ScreenPointToRay(Input.mousePosition);

        RaycastHit hit;
        if (Physics.Raycast(ray, out hit)) {
            GameObject go = hit.transform.gameObject;
            if (go != null) {
                return hit.point.x;
            }
        }

        // This value is returned when the ray hits nothing; camera is used without a null check.
        return -10000;
    }
}
