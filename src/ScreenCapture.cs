/*
    作用:  游戏内截图用的工具类
*/
using System;
using System.Collections;
using System.IO;
using UnityEngine;
using XLua;

/// <summary>
/// Static helpers that capture a screen rectangle or a camera's output into a Texture2D, optionally
/// rotate and shrink it, encode it as PNG or JPG, and save it under the capture folder. The
/// coroutines run on SdkHelper.self, because a plain class cannot start them.
/// </summary>
[LuaCallCSharp]
public class ScreenCapture
{
    private const string TAG = "ScreenCapture ";
    private const string dirName_ScreenCapture = "ScreenCapture";
    public static string GetScreenCaptureSavePath()
    {
        // Captures go into a ScreenCapture folder under CGameSet.resFullPath, and the caller's
        // file name is appended to it.
        return CGameSet.resFullPath + dirName_ScreenCapture + "/";
    }
    public static void CaptureByUnity(string saveFileName)
    {
        // The name is used as given, so it must carry its own extension, unlike CaptureByRect and
        // CaptureByCamera, which append one.
        Application.CaptureScreenshot(ScreenCapture.GetScreenCaptureSavePath() + saveFileName);
    }

    /// <param name="rotateAngle">截完后 旋转的角度</param>
    public static void StartCaptureByRect(UITexture uiTex,Rect rect_Capture, byte saveFileType,int w_Save,int	h_Save, string saveFileName, Callback2_V callBack,bool mipmap = false ,int rotateAngle =0)
    {
        // Without SdkHelper.self nothing runs and the callback is never called.
        if (SdkHelper.self == null)
        {
            return;
        }
        SdkHelper.self.StartCoroutine(CaptureByRect(uiTex, rect_Capture, saveFileType, w_Save , h_Save, saveFileName, callBack, mipmap, rotateAngle));
    }

    private static IEnumerator CaptureByRect(UITexture uiTex,Rect rect_Capture, byte saveFileType,int w_Save,int h_Save, string saveFileName, Callback2_V callBack, bool mipmap = false, int rotateAngle = 0)
    {
        // Casting drops any fraction, so a 100.7 by 50.2 rect gives a 100 by 50 texture.
        int w_Capture = (int)rect_Capture.width;
        int h_Capture = (int)rect_Capture.height;

        if (CPrint.isPrint)
        {
            Debug.LogWarning("ScreenCapture 截的x=" + rect_Capture.x + ",y=" + rect_Capture.y + ",w=" + w_Capture + ",h=" + h_Capture + ",saveFileName=" + saveFileName + ",存的w=" + w_Save + ",h=" + h_Save);
        }

        //等待渲染线程结束
        //After render
        yield return new WaitForEndOfFrame();

        Texture2D mTexture = new Texture2D(w_Capture, h_Capture, TextureFormat.ARGB32, mipmap);

        //截图的画布   要大于  实际可见区域      实际的还是要截取    可见区域    的 图
        mTexture.ReadPixels(rect_Capture, 0, 0);
        // Apply uploads the read pixels so the texture can be shown or sampled by ScaleTexture.
        mTexture.Apply();

        // Rotation happens first, but the size check below still uses the rect's unrotated width
        // and height.
        if(rotateAngle != 0)
        {
            Texture2D unrotated = mTexture;
            mTexture = CTools.RotateTexture(mTexture, rotateAngle);
            GameObject.Destroy(unrotated);
        }

        // Shrinks only when the capture is wider or taller than the save size, and then to exactly
        // w_Save by h_Save without keeping the aspect ratio. For example, an 800 by 600 capture
        // with a 400 by 400 save size becomes 400 by 400, while a 300 by 200 capture is kept as
        // is.
        if (w_Capture > w_Save || h_Capture > h_Save)
        {
            mTexture = ScreenCapture.ScaleTexture(mTexture, w_Save, h_Save);
        }

        // This holds only the extension until a file name is known. Type 1 encodes PNG, type 2
        // encodes JPG at quality 75, and any other value leaves bytes null and writes no file.
        string fileSavePath = ".png";
        byte[] bytes = null;

        if (saveFileType == 1)
        {
            bytes = mTexture.EncodeToPNG();
        }
        else if (saveFileType == 2)
        {
            bytes = mTexture.EncodeToJPG(75);
            fileSavePath = ".jpg";
        }
        // The file is written only when both a name and encoded bytes exist; a type 2 save named
        // shot becomes shot.jpg in the capture folder.
        if (!string.IsNullOrEmpty(saveFileName) && null != bytes)
        {
            fileSavePath = ScreenCapture.GetScreenCaptureSavePath() + saveFileName + fileSavePath;
            CTools.EnsureFolders(fileSavePath);
            File.WriteAllBytes(fileSavePath, bytes);
        }
        // A given UITexture takes ownership of the texture and displays it; otherwise the texture
        // is destroyed once its bytes are encoded.
        if (uiTex != null)
        {
            uiTex.mainTexture = mTexture;
        }
        else
        {
            GameObject.Destroy(mTexture);
        }
        if (callBack != null)
        {
            // The callback gets the name without its extension, plus the bytes, which are null for
            // an unknown file type.
            callBack(saveFileName, bytes);
        }
    }

    /*
        【作用】 截图 返回 Texture 引用
        
    */
    public static void StartCaptureByRectMat(DelegateLuaMethod luaMethod, Rect rect_Capture, int w_Save, int h_Save, bool mipmap = false)
    {
        if (SdkHelper.self == null)
        {
            return;
        }
        SdkHelper.self.StartCoroutine(CaptureByRectMat(luaMethod, rect_Capture, w_Save, h_Save, mipmap));
    }

    /// <summary>
    /// Lets xLua bind a Lua function to this delegate so C# can call it with the texture.
    /// </summary>
    [CSharpCallLua]
    public delegate void DelegateLuaMethod(System.Object parame);

    private static IEnumerator CaptureByRectMat(DelegateLuaMethod luaMethod, Rect rect_Capture, int w_Save, int h_Save, bool mipmap = false)
    {
        int w_Capture = (int)rect_Capture.width;
        int h_Capture = (int)rect_Capture.height;

        if (CPrint.isPrint)
        {
            Debug.LogWarning("ScreenCapture 截的x=" + rect_Capture.x + ",y=" + rect_Capture.y + ",w=" + w_Capture + ",h=" + h_Capture + ",存的w=" + w_Save + ",h=" + h_Save);
        }

        //等待渲染线程结束
        //After render
        yield return new WaitForEndOfFrame();

        Texture2D mTexture = new Texture2D(w_Capture, h_Capture, TextureFormat.ARGB32, mipmap);

        //截图的画布   要大于  实际可见区域      实际的还是要截取    可见区域    的 图
        mTexture.ReadPixels(rect_Capture, 0, 0);
        mTexture.Apply();

        if (w_Capture > w_Save || h_Capture > h_Save)
        {
            mTexture = ScreenCapture.ScaleTexture(mTexture, w_Save, h_Save);
        }

        // The texture is handed over without rotation, encoding or saving, and nothing here
        // destroys it, so the receiver owns it.
        if(luaMethod != null)
        {
            luaMethod(mTexture);
        }
        
    }




    public static void StartCaptureByCamera(Camera mCamera, Rect rect_Capture, byte saveFileType,int w_Save,int h_Save, string saveFileName, Callback2_V callBack, bool mipmap = false, int rotateAngle = 0)
    {
        if (SdkHelper.self == null)
        {
            return;
        }
        SdkHelper.self.StartCoroutine(CaptureByCamera(mCamera, rect_Capture, saveFileType, w_Save, h_Save, saveFileName, callBack, mipmap, rotateAngle));
    }
    private static IEnumerator CaptureByCamera(Camera mCamera, Rect rect_Capture, byte saveFileType, int w_Save, int h_Save, string saveFileName, Callback2_V callBack, bool mipmap = false, int rotateAngle = 0)
    {
        int w_Capture = (int)rect_Capture.width;
        int h_Capture = (int)rect_Capture.height;


        yield return new WaitForEndOfFrame();

        // Renders the camera into a temporary screen-sized target instead of reading the screen, so
        // the rect is read where it lies on the screen. Depth 0 allocates no depth buffer, and RGB24
        // below drops alpha.
        RenderTexture mRender = new RenderTexture(Screen.width, Screen.height, 0);
        // The camera draws into mRender instead of the screen until it is reset below.
        mCamera.targetTexture = mRender;

        mCamera.Render();
        // ReadPixels reads from the active render texture, so this must be set before the read.
        RenderTexture.active = mRender;
        Texture2D mTexture = new Texture2D(w_Capture, h_Capture, TextureFormat.RGB24, false);

        mTexture.ReadPixels(rect_Capture, 0, 0);
        mTexture.Apply();

        if(rotateAngle != 0)
        {
            Texture2D unrotated = mTexture;
            mTexture = CTools.RotateTexture(mTexture, rotateAngle);
            GameObject.Destroy(unrotated);
        }

        if (w_Capture > w_Save || h_Capture > h_Save)
        {
            mTexture = ScreenCapture.ScaleTexture(mTexture, w_Save, h_Save);
        }


        // Both resets are needed so the camera renders to the screen again and later ReadPixels
        // calls read the screen; the render texture is then freed.
        mCamera.targetTexture = null;
        RenderTexture.active = null;
        GameObject.Destroy(mRender);

        string fileSavePath = ".png";
        byte[] bytes = null;
        
        if (saveFileType == 1)
        {
            bytes = mTexture.EncodeToPNG();
        }
        else if (saveFileType == 2)
        {
            bytes = mTexture.EncodeToJPG(75);
            fileSavePath = ".jpg";
        }
        // Destroyed right after encoding, because this method does not display the capture.
        GameObject.Destroy(mTexture);

        if (!string.IsNullOrEmpty(saveFileName) && null != bytes)
        {
            fileSavePath = ScreenCapture.GetScreenCaptureSavePath() + saveFileName + fileSavePath;
            CTools.EnsureFolders(fileSavePath);
            File.WriteAllBytes(fileSavePath, bytes);
        }
        if (callBack != null)
        {
            callBack(saveFileName,bytes);
        }
    }

    /// <summary>
    /// Bilinear resample to the target size, with source UVs stepping by 1/target. For example, a
    /// target width of 4 samples u = 0, 0.25, 0.5, 0.75. The source texture is destroyed.
    /// </summary>
    private static Texture2D ScaleTexture(Texture2D source, int targetWidth, int targetHeight)
    {
        // Uses the source's format and no mipmaps.
        Texture2D result = new Texture2D(targetWidth, targetHeight, source.format, false);
        float incX = 1.0f / targetWidth;
        float incY = 1.0f / targetHeight;

        for (int i = 0; i < result.height; ++i)
        {
            for (int j = 0; j < result.width; ++j)
            {
                // GetPixelBilinear takes normalized coordinates, so j times incX maps target
                // column j into the source's 0 to 1 range.
                Color newColor = source.GetPixelBilinear(j * incX, i * incY);
                result.SetPixel(j, i, newColor);
            }
        }

        result.Apply();
        GameObject.Destroy(source);
        return result;
    }
}
