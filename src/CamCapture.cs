/*
 * Grabs one frame from the attached camera onto the showCapture mesh, then animates that mesh away
 * and reports back. Awake prepares the render target. DoCaptureAndRotateScale copies the render
 * into a texture and raises startRotate. Update then twists, fades and shrinks the mesh until it
 * is small, and finally tears down and invokes the stored callback.
 */
using UnityEngine;
using UnityEngine.UI;

public class CamCapture : MonoBehaviour
{
    public GameObject showCapture;
    public GameObject hiddenUI;

    Camera shotCamera;
    Callback2_Obj callback;


    /// <summary>
    /// Reference size used only to turn the capture rectangle into fractions; with these values the
    /// fractions come to 0, 0, 1 and 1, so the whole render target is copied.
    /// </summary>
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

        fromXRate = fromX / (float)screenWidth;
        fromYRate = fromY / (float)screenHeight;
        captureWidthRate = captureWidth / (float)screenWidth;
        captureHeightRate = captureHeight / (float)screenHeight;

        // A render target already assigned to the camera is reused after its contents are
        // discarded; otherwise one the size of the screen is made, with no depth buffer.
        if (shotCamera.targetTexture != null)
        {
            shotCamera.targetTexture.DiscardContents();
        }
        else
        {
            shotCamera.targetTexture = new RenderTexture(Screen.width, Screen.height, 0);
            shotCamera.targetTexture.format = RenderTextureFormat.ARGB32;
        }
    }

    public void DoCaptureAndRotateScale(Callback2_Obj callback)
    {
        this.callback = callback;
        if (shotCamera != null && shotCamera.targetTexture != null)
        {            
            shotCamera.Render();
            // ReadPixels below copies from the active render texture, so the camera's target must
            // be made active first.
            RenderTexture.active = shotCamera.targetTexture;
            if (showCapture != null)
            {
                int w = (int)((shotCamera.targetTexture.width) * captureWidthRate);
                int h = (int)((shotCamera.targetTexture.height) * captureHeightRate);
                var snapshot = new Texture2D(w, h, TextureFormat.ARGB32, false);
                snapshot.filterMode = FilterMode.Point;
                snapshot.wrapMode = TextureWrapMode.Clamp;
                snapshot.ReadPixels(new Rect((int)(fromXRate * shotCamera.targetTexture.width), (int)(fromYRate * shotCamera.targetTexture.height), w, h), 0, 0);
                snapshot.Apply();

                mr = showCapture.GetComponent<MeshRenderer>();
                // The texture goes onto the shared material, so every renderer using that material
                // shows this snapshot.
                mr.sharedMaterial.mainTexture = snapshot;
                if (hiddenUI != null)
                {
                    hiddenUI.SetActive(false);
                }
                // The shader's scale and alpha are reset so the animation starts from a fully
                // visible image.
                mr.sharedMaterial.SetFloat("_scale", 1f);
                mr.sharedMaterial.SetFloat("_alpha", 1f);

                

                
                startRotate = true;
            }

            //resume to default
            shotCamera.enabled = false;
            // With the target texture released and cleared, the guard above fails on any later call,
            // so the capture runs once.
            shotCamera.targetTexture.Release();
            shotCamera.targetTexture = null;
        }
    }

    void Update()
    {
        if (startRotate)
        {
            mr.sharedMaterial.SetFloat("_alpha", alpha);
            mr.sharedMaterial.SetFloat("_twist", twist);
            // The scale factor compounds every frame. It stays 1 until twist drops below -5, about
            // 0.5 s at -10 per second, and then falls by 0.1 per second; at 0.9 the mesh loses a
            // tenth of its size each frame.
            showCapture.transform.localScale = (showCapture.transform.localScale) * scale;
            if (twist < -5)
            {
                scale += scaleSpeed * Time.deltaTime;
                alpha += alphaSpeed * Time.deltaTime;
            }
            twist += twistSpeed * Time.deltaTime;

            // The animation ends once the x scale drops below 10, so a mesh that starts below 10
            // ends on the first frame. The callback then receives hiddenUI, which this code leaves
            // inactive.
            if (showCapture.transform.localScale.x < 10)
            {
                scale = 0;
                gameObject.SetActive(false);
                showCapture.SetActive(false);
                startRotate = false;
                Destroy(mr.sharedMaterial.mainTexture);
                mr.sharedMaterial.mainTexture = null;

                if (callback != null)
                {
                    callback(hiddenUI, null);
                }
            }
        }
    }
}
