/*
 * Renders the Camera on this GameObject into a screen-sized render texture and shows it on
 * showCapture by making it the main texture of that mesh's shared material. AddCLobby3DCamCapture
 * adds or reuses the component and then runs Init.
 */
using UnityEngine;
using XLua;

[LuaCallCSharp(GenFlag.No)]
public class CLobby3DCamCapture : MonoBehaviour {

    public GameObject showCapture;

    private Camera shotCamera;//截图相机，用于截图的相机  
    private Callback2_Obj callback;

    //Viewport from[0,0] to[300,600] positioning 定位  
    private const int screenWidth = 300;
    private const int screenHeight = 600;
    private const int fromX = 0, fromY = 0;
    private const int captureWidth = 300, captureHeight = 600;

    private float fromXRate;
    private float fromYRate;
    private float captureWidthRate;
    private float captureHeightRate;

    private int realCaptureWidth;
    private int realCaptureHeight;

    private MeshRenderer mr;

    public static void AddCLobby3DCamCapture(GameObject obj, GameObject showCapture) {
        CLobby3DCamCapture capture = obj.GetComponent<CLobby3DCamCapture>();
        if (capture == null) {
            capture = obj.AddComponent<CLobby3DCamCapture>();
        }

        capture.showCapture = showCapture;
        // Init runs on every call, so each call allocates a new render texture and releases the old.
        capture.Init();
    }

    void Awake() {
    }
    
    void Init() {
        shotCamera = this.GetComponent<Camera>();
        // The rates scale a 300x600 reference box to the real texture. The box starts at (0,0) and
        // covers all of it, so the rates are 0, 0, 1 and 1, and a 1920x1080 screen gives a
        // 1920x1080 capture size.
        fromXRate = (fromX * 1.0f / screenWidth);
        fromYRate = (fromY * 1.0f / screenHeight);
        captureWidthRate = (captureWidth * 1.0f / screenWidth);
        captureHeightRate = (captureHeight * 1.0f / screenHeight);

        if (shotCamera.targetTexture != null) {
            // The old texture is released before a new one replaces it.
            shotCamera.targetTexture.Release();
        }

        shotCamera.targetTexture = new RenderTexture(Screen.width, Screen.height, 0);
        shotCamera.targetTexture.format = RenderTextureFormat.ARGB32;

        realCaptureWidth = (int)(shotCamera.targetTexture.width * captureWidthRate);
        realCaptureHeight = (int)(shotCamera.targetTexture.height * captureHeightRate);

        // mr is looked up only on the first Init, so later calls with a different showCapture
        // still write to the first renderer's material.
        if (mr == null) {
            mr = showCapture.GetComponent<MeshRenderer>();
        }
        // Changing sharedMaterial affects every renderer that uses the same material.
        mr.sharedMaterial.mainTexture = shotCamera.targetTexture;
    }
}
