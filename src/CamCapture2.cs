/*
 * Keeps refreshing the showCapture mesh with a copy of what the attached camera renders. Awake
 * prepares the render target and takes the first snapshot at once. LateUpdate takes another
 * snapshot whenever more than interSecond seconds have passed, then restarts the timer from that
 * moment. The render target is never released, so Snapshot keeps succeeding.
 */
using UnityEngine;
using UnityEngine.UI;
using XLua;

public class CamCapture2 : MonoBehaviour
{
    public GameObject showCapture;
    /// <summary>
    /// Seconds between snapshots; with the default of 2, a new one is taken on the first LateUpdate
    /// after more than 2 s.
    /// </summary>
    public int interSecond = 2;


    Camera shotCamera;
    
    float startTime;

    
    const int screenWidth = 837;
    const int screenHeight = 524;
    const int fromX = 0;
    const int fromY = 0;
    const int captureWidth = 837;
    const int captureHeight = 524;

    float fromXRate;
    float fromYRate;
    float captureWidthRate;
    float captureHeightRate;

    bool startRotate;

    MeshRenderer mr;
    float twist;
    float scale = 1f;
    float alpha = 1f;

    float scaleSpeed = -0.1f;
    float alphaSpeed = -1f;
    float twistSpeed = -10f;

    private void Awake()
    {
        shotCamera = GetComponent<Camera>();

        // With these constants the fractions come to 0, 0, 1 and 1, so each snapshot covers the
        // whole render target.
        fromXRate = fromX / (float)screenWidth;
        fromYRate = fromY / (float)screenHeight;
        captureWidthRate = captureWidth / (float)screenWidth;
        captureHeightRate = captureHeight / (float)screenHeight;

        if (shotCamera.targetTexture != null)
        {
            shotCamera.targetTexture.DiscardContents();
        }
        else
        {
            shotCamera.targetTexture = new RenderTexture(Screen.width, Screen.height, 0);
            shotCamera.targetTexture.format = RenderTextureFormat.ARGB32;
        }


        startTime = Time.time;

        
        Snapshot();
    }

    public void Snapshot()
    {
        if (shotCamera != null && shotCamera.targetTexture != null)
        {
            shotCamera.Render();
            // ReadPixels copies from the active render texture, so the camera's target is made
            // active first.
            RenderTexture.active = shotCamera.targetTexture;
            if (showCapture != null)
            {
                // The size comes from the current render target, which Awake makes the size of the
                // screen when none is assigned.
                int w = (int)((shotCamera.targetTexture.width) * captureWidthRate);
                int h = (int)((shotCamera.targetTexture.height) * captureHeightRate);
                var snapshot = new Texture2D(w, h, TextureFormat.ARGB32, false);
                snapshot.filterMode = FilterMode.Point;
                snapshot.wrapMode = TextureWrapMode.Clamp;
                snapshot.ReadPixels(new Rect((int)(fromXRate * shotCamera.targetTexture.width), (int)(fromYRate * shotCamera.targetTexture.height), w, h), 0, 0);
                snapshot.Apply();

                // Once a snapshot is shown (mr is set), it is destroyed as the new one replaces it.
                if (mr != null)
                    Destroy(mr.sharedMaterial.mainTexture);
                mr = showCapture.GetComponent<MeshRenderer>();
                mr.sharedMaterial.mainTexture = snapshot;                
            }
        }
    }

    private void LateUpdate()
    {
        if (Time.time - startTime > interSecond)
        {
            Snapshot();
            startTime = Time.time;
            Debug.LogError(" === LateUpdate");
        }
    }    
}
