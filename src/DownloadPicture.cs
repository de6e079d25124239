/*
 * Queues picture requests and serves them one at a time on a single persistent object, loading
 * each from its disk file unless forced and otherwise fetching it over the network. Each request
 * is stored at the same index across six parallel lists and always handled at index 0.
 * StartDownloadPic decodes the bytes (GifDecoder for GIF, Texture2D.LoadImage for anything else),
 * assigns the texture, runs the callback, and then calls DownloadNextPic. DownloadNextPic removes
 * the head entry and starts a new coroutine while entries remain. A 5-second Invoke timer reports
 * a null result and moves on when a WWW request does not return, and DownloadHeadIcon rewrites an
 * avatar URL and derives a file name before queuing.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using UnityEngine;
[XLua.LuaCallCSharp]
public class DownloadPicture : MonoBehaviour
{
    private const string TAG = "DownloadPicture ";
    /// <summary>
    /// Singleton created by the first DownloadPic call; both static and instance code read the
    /// queue lists through it.
    /// </summary>
    static private DownloadPicture self = null;
    /// <summary>
    /// True from the start of a coroutine until the queue empties. DownloadPic starts a coroutine
    /// only while this is false, so requests added during a run wait their turn.
    /// </summary>
    private bool isDownloadIng = false;
    /// <summary>
    /// Parallel queues: entry i of every list belongs to the same request, so each Add and RemoveAt
    /// must touch all six lists together or requests get mismatched.
    /// </summary>
    private List<string> urlArr = new List<string>();
    private List<string> saveFilePathArr = new List<string>();
    private List<bool> isForceDownloadArr = new List<bool>();
    private List<UITexture> uiTexArr = new List<UITexture>();
    private List<bool> isMakePixelPerfectArr = new List<bool>();
    private List<Callback2_B_Inside> callBackArr = new List<Callback2_B_Inside>();
    /// <summary>
    /// Set only while the coroutine is suspended on WWW, so a timer that fires after the response
    /// has arrived does nothing.
    /// </summary>
    private bool isWaitWwwResult = false;

    /// <summary>
    /// Appends one request and starts the worker only if none is running. A null uiTex is allowed;
    /// the texture step is then skipped, but the callback still runs.
    /// </summary>
    static public void DownloadPic(string url, string saveFilePath, bool isForceDownload, UITexture uiTex, bool isMakePixelPerfect = false, Callback2_B_Inside callBack = null, bool isAlpha = false)
    {
        //下载完成后设置显示动画
        if (isAlpha && uiTex != null)
        {
            TweenAlpha twa = uiTex.GetComponent<TweenAlpha>();
            if (twa == null)
            {
                twa = uiTex.gameObject.AddComponent<TweenAlpha>();
            }
            // Hides the texture at once; the re-armed tween then takes alpha from 0 to 1 over half
            // a second.
            uiTex.alpha = 0.0f;
            twa.from = 0;
            twa.to = 1;
            twa.duration = 0.5f;
            twa.enabled = true;
            twa.ResetToBeginning();
        }

        // Created lazily, and DontDestroyOnLoad keeps the queue and any running coroutine alive
        // across scene loads.
        if (self == null)
        {
            GameObject obj = new GameObject(TAG);
            GameObject.DontDestroyOnLoad(obj);
            self = obj.AddComponent<DownloadPicture>();
        }
        self.urlArr.Add(url);
        self.saveFilePathArr.Add(saveFilePath);
        self.isForceDownloadArr.Add(isForceDownload);
        self.uiTexArr.Add(uiTex);
        self.isMakePixelPerfectArr.Add(isMakePixelPerfect);
        self.callBackArr.Add(callBack);

        string info_Log = TAG + "下载图片加入 url=" + url + ",saveFilePath=" + saveFilePath + ",isForceDownload=" + isForceDownload + ",isMakePixelPerfect:" + isMakePixelPerfect + ",callBack=" + callBack + ",isDownloadIng=" + self.isDownloadIng;
        CTools.writeLog(CGameSet.resFullPath, GameLog.GetLogFileName("Net_"), info_Log, false);
        if (!self.isDownloadIng)
        {
            self.StartCoroutine(self.StartDownloadPic());
        }
    }
    /// <summary>
    /// Reads the head entry without removing it; DownloadNextPic does the removal. The queue must
    /// be non-empty when this starts, because index 0 is read directly.
    /// </summary>
    IEnumerator StartDownloadPic()
    {
        isWaitWwwResult = false;
        isDownloadIng = true;
        string url = self.urlArr[0];
        string saveFilePath = self.saveFilePathArr[0];
        bool isForceDownload = self.isForceDownloadArr[0];
        UITexture uiTex = self.uiTexArr[0];
        bool isMakePixelPerfect = self.isMakePixelPerfectArr[0];
        Callback2_B_Inside callBack = self.callBackArr[0];

        // Kept in fields so that InvokeWaitWwwResult, which cannot see these locals, can report
        // the request it times out.
        url_CurDownload = url;
        callBack_CurDownload = callBack;

        bool nextStartDownload = false;
        bool isNeedDownload = false;
        // Forced requests ignore any file on disk and always go to the network when the URL is
        // non-empty.
        if (isForceDownload)
        {
            isNeedDownload = true;            
        }
        else
        {
            if (File.Exists(saveFilePath))
            {
                yield return null;
                Texture2D tex2D = null;

                byte[] bytes_Pic = CTools.readFileToBytes(saveFilePath);
                // Null bytes are treated like a missing file and fall through to a network
                // download.
                if (bytes_Pic != null)
                {
                    // The decoder is chosen from the file-type check: GIF goes through GifDecoder,
                    // every other type through LoadImage.
                    CTools.FileExtension fileExtension = CTools.CheckFileExtension(saveFilePath);
                    if (CPrint.isPrint)
                    {
                        Debug.LogWarning("DownloadPicture 文件存在，文件类型=" + fileExtension);
                    }
                    if (fileExtension == CTools.FileExtension.GIF)
                    {                        
                        GifDecoder gifImg = new GifDecoder();
                        tex2D = gifImg.decode2Texture2D(bytes_Pic);                        
                        SetTexToObj(uiTex, tex2D, isMakePixelPerfect);
                        CallBack(callBack, url, bytes_Pic);
                        nextStartDownload = true;

                        if (CPrint.isPrint)
                        {
                            Debug.LogWarning("DownloadPicture 文件gif存在，并且取到，准备下载下一个");
                        }
                    }
                    else
                    {
                        // The 4x4 size is only a starting size; LoadImage replaces both the size
                        // and the pixels with the decoded image.
                        tex2D = new Texture2D(4, 4, TextureFormat.ARGB4444, false);
                        tex2D.LoadImage(bytes_Pic);
                        SetTexToObj(uiTex, tex2D, isMakePixelPerfect);
                        CallBack(callBack, url, bytes_Pic);
                        nextStartDownload = true;

                        if (CPrint.isPrint)
                        {
                            Debug.LogWarning("DownloadPicture 文件存在，并且取到，准备下载下一个");
                        }
                    }
                }
                else
                {
                    isNeedDownload = true;

                    if (CPrint.isPrint)
                    {
                        Debug.LogWarning("DownloadPicture 文件存在，但没取到，需要下载");
                    }
                }
            }
            else
            {
                isNeedDownload = true;

                if (CPrint.isPrint)
                {
                    Debug.LogWarning("DownloadPicture 文件不存在，需要下载");
                }
            }
        }

        string info_Log = "DownloadPicture 开始下载图片 url=" + url + ",saveFilePath=" + saveFilePath + ",isForceDownload=" + isForceDownload + ",isNeedDownload=" + isNeedDownload + ",callBack=" + callBack;
        if (CPrint.isPrint)
        {
            Debug.LogWarning(info_Log);
        }
        CTools.writeLog(CGameSet.resFullPath, GameLog.GetLogFileName("Net_"), info_Log, false);

        // With no file on disk and an empty URL, nothing is fetched and no callback runs; the
        // queue simply advances.
        if (isNeedDownload && string.IsNullOrEmpty(url)==false)
        {
            string url_Https = url;
            {
                // Only the request uses the converted URL; callbacks and logs still receive the
                // URL as queued.
                url_Https = CTools.HttpToHttps(url_Https);
            }
            WWW www = new WWW(url_Https);
            isWaitWwwResult = true;
            // Cancels any earlier timer and arms a new 5-second one. If WWW has still not returned
            // by then, InvokeWaitWwwResult abandons this request.
            CancelInvoke("InvokeWaitWwwResult");
            Invoke("InvokeWaitWwwResult", 5.0f);
            yield return www;
            // Disarms the timer as soon as WWW returns, so it cannot fire during the next request.
            CancelInvoke("InvokeWaitWwwResult"); 
            isWaitWwwResult = false;

            info_Log = "DownloadPicture www.error=" + www.error + ",url=" + url + ",url_Https=" + url_Https + ",callBack=" + callBack;
            if (CPrint.isPrint)
            {
                Debug.LogWarning(info_Log);
            }
            CTools.writeLog(CGameSet.resFullPath, GameLog.GetLogFileName("Net_"), info_Log, false);

            if (string.IsNullOrEmpty(www.error))
            {
                // Only responses whose content type begins with "image" are saved and shown; other
                // successful responses, and those without a content type, give no callback at all.
                string sContent;
                www.responseHeaders.TryGetValue("CONTENT-TYPE", out sContent);
                string[] contents = (sContent ?? string.Empty).Split('/');
                if (contents[0] == "image" && contents.Length > 1)
                {
                    if (CPrint.isPrint)
                    {
                        Debug.LogWarning("DownloadPicture contents[1].ToLower()=" + contents[1].ToLower());
                    }
                    // Written to saveFilePath before decoding, so a later non-forced request for
                    // the same path is served from disk.
                    CTools.writeFileFromBytes(www.bytes, saveFilePath);
                    Texture2D tex2D = null;
                    // Here GIF is detected from the content-type subtype, not from the file:
                    // "image/GIF" splits to "GIF", which lowercases to "gif".
                    if (contents[1].ToLower() == "gif")
                    {
                        byte[] bytes = www.bytes;
                        GifDecoder gifImg = new GifDecoder();
                        tex2D = gifImg.decode2Texture2D(bytes);                        
                        SetTexToObj(uiTex, tex2D, isMakePixelPerfect);
                        CallBack(callBack, url, bytes);
                        if (CPrint.isPrint)
                        {
                            Debug.LogWarning("DownloadPicture 文件gif下载到，准备下载下一个");
                        }
                    }
                    else
                    {
                        tex2D = new Texture2D(4, 4, TextureFormat.ARGB4444, false);
                        tex2D.LoadImage(www.bytes);
                        SetTexToObj(uiTex, tex2D, isMakePixelPerfect);
                        CallBack(callBack, url, www.bytes);
                        if (CPrint.isPrint)
                        {
                            Debug.LogWarning("DownloadPicture 文件下载到，准备下载下一个");
                        }
                    }
                }
            }
            else
            {
                // On a network error the callback receives null data.
                CallBack(callBack, url, null);
            }
            // Every network outcome advances the queue, including a non-image response.
            nextStartDownload = true;
            www.Dispose();
        }
        else
        {
            nextStartDownload = true;
        }
        if (nextStartDownload)
        {
            DownloadNextPic();
        }
    }
    /// <summary>
    /// Drops the head entry and then either starts the next coroutine or clears isDownloadIng. With
    /// an empty queue the failed removals are swallowed, and the method only clears the flag.
    /// </summary>
    void DownloadNextPic()
    {
        if (self == null)
        {
            return;
        }
        if (self.urlArr.Count <= 0)
        {
            isDownloadIng = false;
        }
        try
        {
            self.urlArr.RemoveAt(0);
            self.saveFilePathArr.RemoveAt(0);
            self.isForceDownloadArr.RemoveAt(0);
            self.uiTexArr.RemoveAt(0);
            self.isMakePixelPerfectArr.RemoveAt(0);
            self.callBackArr.RemoveAt(0);
        }
        catch(Exception)
        {

        }
        if (self.urlArr.Count > 0)
        {
            // Each entry gets a fresh coroutine rather than a loop, so StopAllCoroutines in the
            // timeout handler ends only the stalled one.
            StartCoroutine(StartDownloadPic());
        }
        else
        {
            isDownloadIng = false;
        }
    }
    /// <summary>
    /// A null target is skipped, so requests queued without a UITexture still reach their callback.
    /// </summary>
    void SetTexToObj(UITexture _uiTex, Texture2D tex2D, bool isMakePixelPerfect)
    {
        if (CPrint.isPrint)
        {
            Debug.LogWarning("DownloadPicture SetTexToObj() _uiTex=" + _uiTex);
        }
        if (_uiTex == null)
        {
            return;
        }
        if (_uiTex != null)
        {
            _uiTex.mainTexture = tex2D;

            if (isMakePixelPerfect)
            {
                _uiTex.MakePixelPerfect();
            }
        }
    }
    /// <summary>
    /// Null callbacks are ignored. Data is the image bytes on success, and null on a network error
    /// or a timeout.
    /// </summary>
    void CallBack(Callback2_B_Inside callBack, string url, byte[] data)
    {
        if (callBack != null)
        {
            callBack(url, data);            
        }
    }
    /// <summary>
    /// Passed as isForceDownload for every head-icon request.
    /// </summary>
    static bool isUpdateHeadIcon = false;
    /// <summary>
    /// Returns without queuing when the URL is empty or has no slash. Otherwise it normalises the
    /// URL, picks a file name, and queues a request with isMakePixelPerfect off.
    /// </summary>
    static public void DownloadHeadIcon(string url, string fileName, UITexture uiTex, string savePath, Callback2_B_Inside callBack = null, bool isAlpha=false)
    {
        if (string.IsNullOrEmpty(url))
        {
            return;
        }
        if (CPrint.isPrint)
        {
            Debug.LogWarning("DownloadPicture DownloadFriendHead() 开始 1url=" + url);
        }
        int paraLastIndex = url.LastIndexOf("/");
        if (paraLastIndex < 0)
        {
            return;
        }

        try
        {
            //替换 小头像 或加大小 .png
            if (url.EndsWith("/small"))
            {
            }
            else if (url.EndsWith(".png"))
            {
            }
            else
            {
                string tempStr = url.Substring(paraLastIndex + 1, url.Length - paraLastIndex - 1);
                // URLs ending in "/small" or ".png" are kept as they are; any other URL has its
                // last segment replaced, so "x/abc/0" becomes "x/abc/96".
                url = url.Substring(0, paraLastIndex) + "/96";
            }
        }
        catch (Exception)
        {
            url += "/96";
        }        

        //如果为null或空字符串，则用url的名字
        if (string.IsNullOrEmpty(fileName))
        {
            // The name is the second-to-last path segment. For "x/abc/96", the cut before "/96"
            // gives "x/abc", whose last slash is at 1, so fileName is "abc"; "abc/96" also gives
            // "abc".
            paraLastIndex = url.LastIndexOf("/");
            int orderidStartIndex = url.Substring(0, paraLastIndex).LastIndexOf("/");
            fileName = url.Substring(orderidStartIndex + 1, paraLastIndex - orderidStartIndex - 1);
        }

        if (CPrint.isPrint)
        {
            Debug.LogWarning("DownloadPicture DownloadFriendHead() 2fileName=" + fileName + ",2url=" + url);
        }

        if (string.IsNullOrEmpty(fileName))
        {
            return;
        }

        // savePath is prefixed directly, so it must already end with a separator.
        string saveFilePath = savePath + fileName + ".png";
        DownloadPic(url, saveFilePath, isUpdateHeadIcon, uiTex, false, callBack, isAlpha);
    }

    string url_CurDownload = null;
    Callback2_B_Inside callBack_CurDownload = null;
    /// <summary>
    /// Timeout handler. It acts only while the coroutine is still waiting on WWW, gives the stalled
    /// request's callback null data, and stops the waiting coroutine so it cannot resume later and
    /// advance the queue a second time. It then advances the queue itself.
    /// </summary>
    void InvokeWaitWwwResult()
    {
        if (isWaitWwwResult)
        {
            string info_Log = TAG + "下载 url="+ url_CurDownload + ",www一直没有返回结果,callBack=" + callBack_CurDownload;
            if (CPrint.isPrint)
            {
                Debug.LogError(info_Log);
            }
            CTools.writeLog(CGameSet.resFullPath, GameLog.GetLogFileName("Net_"), info_Log, false);

            if (string.IsNullOrEmpty(url_CurDownload) == false && callBack_CurDownload != null)
            {
                CallBack(callBack_CurDownload, url_CurDownload, null);
            }
            StopAllCoroutines();
            DownloadNextPic();
        }
    }
}
