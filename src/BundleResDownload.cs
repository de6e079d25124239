/*
 * Downloads asset bundles from a server folder into a local folder, then hands that folder and the
 * dependency lines to BundleResManage. Init must run first to set both locations.
 * GetServerBundleListFile fetches a zipped list, splits it into bundle entries and dependency
 * lines, and schedules CompareBundleFileList. That method compares the entries with the local
 * record of finished downloads, checks free disk space and starts the download coroutine. The
 * coroutine makes at most three passes over failed entries, rewrites the record and reports
 * through BundleResInterface; InitAssetBundle is a separate later step that loads the downloaded
 * bundles.
 */
using System.IO;
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System.Net;
using System;
using Ionic.Zip;
/// <summary>
/// Uses Invoke and StartCoroutine, so it only works as a component on an active GameObject.
/// </summary>
public class BundleResDownload : MonoBehaviour
{
    private const string TAG = "BundleResDownload ";

    /// <summary>
    /// Results passed to OnDownloadBdResult and OnBundlesReady; Code_NoError is also reported when
    /// nothing needed downloading.
    /// </summary>
    public enum ErrorCode_BundleRes
    {
        Code_NoError,
        Code_GetServerBdListFileFail,
        Code_ServerBdListFileNotFound,
        Code_DownloadBdFileFail,
        Code_NotEnoughSpace,
        Code_InitBundleFail,
    }

    /// <summary>
    /// Record of completed downloads: the first line is "ver=N" from BundleResManage.bundleResVer,
    /// then one server list entry per line for each bundle whose file matched its listed size.
    /// </summary>
    private const string fileName_DownloadBdOk = "downloadBdOk.txt";

    private string path_BdResDir;                           //下载资源文件目录 resFullPath + bdResFiles/
    private string url_ServerBdResDir;                      //服务器上bd资源文件目录路径
    private string[] files_ServerBd;                        //服务器上bundle文件的列表，格式是：文件名:文件依赖数量:文件大小
    /// <summary>
    /// Lines found after the closing files marker, each in the "bundleId:dep,dep" form that
    /// BundleResManage.Init splits at the first colon.
    /// </summary>
    private string[] depList_ServerBd;
    /// <summary>
    /// Rebuilt on each comparison and kept across retry passes; it is written out as the record
    /// file, so it holds the version line plus every entry already valid or newly downloaded.
    /// </summary>
    private List<string> bundles_DownloadOk;                //服务器上与客户端一样大小的bundle
    private List<string> bundles_NeedDownload;              //需要下载的资源bundle
    /// <summary>
    /// Reset to 0 when a download run starts and incremented after each pass that had failures;
    /// reaching 3 ends the run with Code_DownloadBdFileFail.
    /// </summary>
    private int count_ReDownloadBd = 0;                     //重新下载asset bundle 文件的次数
    /// <summary>
    /// Both totals are in bytes, summed from the third field of each entry.
    /// </summary>
    private long totalSize_NeedDownloadBds;                 //需要下载的Bundle总大小
    private long curSize_NeedDownloadBds;                   //当前下载的Bundle总大小
    private BundleResInterface interface_BundleRes;

    public BundleResDownload()
    {
    }

    /// <summary>
    /// Depends on CGameSet.resFullPath having been set by CGameSet's startup code, since the local
    /// bundle folder is built from it.
    /// </summary>
    public void Init(BundleResInterface caller, string serverBdResDirUrl)
    {
        path_BdResDir = CGameSet.resFullPath + "bdResFiles/";
        CTools.EnsureFolders(path_BdResDir);
        interface_BundleRes = caller;

        url_ServerBdResDir = serverBdResDirUrl;
    }

    /// <summary>
    /// 获得服务器上bundle列表文件，默认认为就一个bundle文件，zip格式，serverPath路径内是bundle文件的压缩包，里面叫"files.txt"
    /// </summary>
    public void GetServerBundleListFile()
    {
        DateTime timeStart = DateTime.Now;

        // The list archive is saved locally as files.cached and then opened as a zip to read the
        // entry files.txt.
        string url = url_ServerBdResDir + "files.zz";
        if (CPrint.isPrint)
            Debug.Log("BundleResDownload 获取服务器上bundle列表文件 url=" + url);

        HttpWebRequest request = null;
        HttpWebResponse response = null;
        Stream reader = null;
        try
        {
            // The request is synchronous, so this call blocks the calling thread until the whole
            // list is saved.
            request = (HttpWebRequest)System.Net.WebRequest.Create(url);
            request.AllowAutoRedirect = true;
            // GetResponse normally throws WebException for non-success statuses, so such cases
            // usually reach the catch block rather than the status checks below.
            response = (HttpWebResponse)request.GetResponse();

            HttpStatusCode statusCode = response.StatusCode;
            if (CPrint.isPrint)
                Debug.LogWarning("BundleResDownload 下载bundle列表 Code=" + (int)statusCode);
            if (statusCode == HttpStatusCode.OK)
            {
                using (reader = response.GetResponseStream())
                {
                    if (null != reader)
                    {
                        // FileMode.Create overwrites any list cached by an earlier call.
                        string strFileName = path_BdResDir + "files.cached";
                        FileStream writer = new FileStream(strFileName, FileMode.Create);
                        byte[] buff = new byte[4096];
                        int c = 0;                              //实际读取的字节数
                        while ((c = reader.Read(buff, 0, buff.Length)) > 0)
                        {
                            writer.Write(buff, 0, c);
                        }
                        reader.Close();
                        writer.Close();
                        if (CPrint.isPrint)
                            Debug.Log(TAG + string.Format("获取服务器上bundle列表文件 用时= {0:0.0000}s", (DateTime.Now - timeStart).TotalSeconds));

                        // An empty result covers both an unreadable archive and an empty
                        // files.txt; both are reported as a list failure.
                        string strFileList = GetBundleFileListContent();
                        if (strFileList.Length <= 0)         //服务器上bundle列表文件读取失败
                        {
                            interface_BundleRes.OnDownloadBdResult(ErrorCode_BundleRes.Code_GetServerBdListFileFail);
                        }
                        else
                        {
                            // Both parsers split on the same markers. For example,
                            // "<files>\na:0:120\n</files>\na:b,c" gives the file entries
                            // ["a:0:120"] and the dependency lines ["a:b,c"].
                            depList_ServerBd = GetDepList(strFileList);
                            files_ServerBd = GetFileList(strFileList);
                            // The comparison runs about 0.025 s later on the main loop; Invoke
                            // finds the method by name, so renaming it breaks this call.
                            Invoke("CompareBundleFileList", 0.025f);
                        }
                    }
                    else
                    {
                        interface_BundleRes.OnDownloadBdResult(ErrorCode_BundleRes.Code_GetServerBdListFileFail);
                    }
                }
            }
            else if (statusCode == HttpStatusCode.NotFound)
            {
                interface_BundleRes.OnDownloadBdResult(ErrorCode_BundleRes.Code_ServerBdListFileNotFound);
            }
            else
            {
                interface_BundleRes.OnDownloadBdResult(ErrorCode_BundleRes.Code_GetServerBdListFileFail);
            }
        }
        catch (Exception e)
        {
            CPrint.printException(e);

            // Matches "404" anywhere in the exception text, including message and stack trace, to
            // tell a missing list apart from other errors.
            if (e.ToString().IndexOf("404") >= 0)
            {
                interface_BundleRes.OnDownloadBdResult(ErrorCode_BundleRes.Code_ServerBdListFileNotFound);
            }
            else
            {
                interface_BundleRes.OnDownloadBdResult(ErrorCode_BundleRes.Code_GetServerBdListFileFail);
            }
        }
    }

    /// <summary>
    /// 读取本地下载好的服务器的 bundle资源 压缩包里的列表文件（files.txt）
    /// </summary>
    private string GetBundleFileListContent()
    {
        // Any exception while opening the archive or reading the entry returns an empty string
        // instead of propagating.
        string str = string.Empty;
        try
        {
            using (ZipFile zip = ZipFile.Read(path_BdResDir + "files.cached"))
            {
                using (MemoryStream storm = new MemoryStream())
                {
                    zip["files.txt"].Extract(storm);
                    // Extract leaves the stream at its end, so it is rewound before reading.
                    storm.Position = 0;
                    using (StreamReader reader = new StreamReader(storm))
                    {
                        str = reader.ReadToEnd();
                    }
                }
            }

            return str;
        }
        catch (Exception e)
        {
            if (CPrint.isPrint)
                Debug.LogException(e);

            return string.Empty;
        }
    }

    /// <summary>
    /// 获取依赖文件列表
    /// </summary>
    /// <returns></returns>
    private string[] GetDepList(string str)
    {
        // 8 is the length of "</files>"; everything after the marker becomes dependency lines, and
        // blank lines are dropped.
        int endIndex = str.IndexOf("</files>");
        string result = str.Substring(endIndex + 8, str.Length - endIndex - 8);
        string[] arr = result.Split(new char[] { '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries);
        return arr;
    }

    /// <summary>
    /// 从str里获取 &lt;files&gt; 与 &lt;/files&gt; 之间的bundle文件列表，每行一项
    /// </summary>
    private string[] GetFileList(string str)
    {
        // 7 is the length of "<files>"; the search for the closing marker starts at the opening
        // one, and only the text between them is split into entries.
        int startIndex = str.IndexOf("<files>");
        int endIndex = str.IndexOf("</files>", startIndex);
        string result = str.Substring(startIndex + 7, endIndex - startIndex - 7);
        string[] arr = result.Split(new char[] { '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries);
        return arr;
    }

    /// <summary>
    /// 对比服务器上与本地的 bundle列表文件，获取需要下载的bundle
    /// </summary>
    private void CompareBundleFileList()
    {
        if (CPrint.isPrint)
            Debug.Log("BundleResDownload 对比bundle文件列表，获得需要下载的bundle文件");

        //1.需要下载的文件
        GetFileList_NeedDownloadBundle();
        // The list is filled by GetFileList_NeedDownloadBundle just above, which also rewrites the
        // record file.
        if (bundles_NeedDownload.Count > 0)
        {
            //2.判断当前设备是否包含足够的空间来下载资源
            int freespaceMB = PlatformAPI.GetDiskFreespace();
            string[] needBdArr = bundles_NeedDownload.ToArray();
            totalSize_NeedDownloadBds = TotalSize_AllFile(needBdArr);
            // Half again is added as headroom: 200 MB needed becomes 300 MB, and 201 becomes 301
            // through integer division.
            int needSpaceMB = (int)(PlatformAPI.MB(totalSize_NeedDownloadBds));
            needSpaceMB = needSpaceMB + needSpaceMB / 2;              //预留一半的空间
            if (freespaceMB < needSpaceMB)           //空间不足
            {
                interface_BundleRes.OnDownloadBdResult(ErrorCode_BundleRes.Code_NotEnoughSpace);
            }
            else
            {
                // Listeners are notified before the coroutine starts, and the counters are reset
                // so that an earlier run's retries or progress do not carry over.
                interface_BundleRes.OnStartDownloadBd();
                count_ReDownloadBd = 0;
                curSize_NeedDownloadBds = 0;
                StartCoroutine(StartDownloadBundle());
            }
        }
        else
        {
            if (CPrint.isPrint)
                Debug.Log("BundleResDownload 客户端bundle文件与服务端一样，不用下载");
            interface_BundleRes.OnDownloadBdResult(ErrorCode_BundleRes.Code_NoError);
        }
    }

    /// <summary>
    /// 检测本地资源配置文件与服务器上资源配置文件，得到本地已下载资源Map和需要下载的资源Map
    /// </summary>
    private void GetFileList_NeedDownloadBundle()
    {
        //1.检测本地已有的bundle资源
        HashSet<string> bundle_DlOk = new HashSet<string>();
        // Entries are matched as whole strings (name, dependency count, size), so a change in any
        // field makes a bundle download again.
        string downloadFiled = path_BdResDir + fileName_DownloadBdOk;
        if (File.Exists(downloadFiled))
        {
            string[] files = File.ReadAllLines(downloadFiled);
            for (int i = 0, icount = files.Length; i < icount; ++i)
                bundle_DlOk.Add(files[i]);
        }

        // The record is rewritten here with only the version line and still-matching entries, so
        // if this run is interrupted, the dropped entries download again next time.
        bundles_DownloadOk = new List<string>();
        bundles_DownloadOk.Add(string.Format("ver={0}", BundleResManage.bundleResVer));

        //需要下载的bundle
        bundles_NeedDownload = new List<string>();
        // Server order is kept in both lists, and the download pass follows it.
        for (int i = 0; i < files_ServerBd.Length; ++i)
        {
            string bundlestr = files_ServerBd[i];

            if (bundle_DlOk.Contains(bundlestr))
            {
                //客户端bundle文件与服务端一致，不下载
                bundles_DownloadOk.Add(bundlestr);
            }
            else
            {
                //不包含该bundle，或本地文件bundle大小与服务端的bundle大小不一致，需要下载
                bundles_NeedDownload.Add(bundlestr);
            }
        }

        //更新本地资源配置文件
        File.WriteAllLines(path_BdResDir + fileName_DownloadBdOk, bundles_DownloadOk.ToArray());
    }

    /// <summary>
    /// 所有文件的总大小
    /// 每项最后一个':'之后为文件大小
    /// </summary>
    private long TotalSize_AllFile(string[] files)
    {
        // The size comes from the text after the last colon, so "a:2:10485" adds 10485. Each size
        // must parse as an int, while the total is a long.
        long totalSize = 0;
        for (int i = 0, icount = files.Length; i < icount; ++i)
        {
            string fileStr = files[i];
            string sizeStr = fileStr.Substring(fileStr.LastIndexOf(':') + 1);
            totalSize += int.Parse(sizeStr);
        }
        return totalSize;
    }

    /// <summary>
    /// One pass over bundles_NeedDownload that collects failures and either finishes or schedules
    /// another pass of itself.
    /// </summary>
    IEnumerator StartDownloadBundle()
    {
        if (CPrint.isPrint)
            Debug.Log("BundleResDownload 开始下载bundle资源");

        // Waits a frame before starting so the OnStartDownloadBd handling can run first.
        yield return null;
        List<string> bundles_DownloadFail = new List<string>();     //下载失败的bundle
        for (int i = 0; i < bundles_NeedDownload.Count; ++i)
        {
            string bundleStr = bundles_NeedDownload[i];
            // Fields are name, dependency count and size; index 2 is the expected byte length
            // checked after writing.
            string[] strArr_Temp = bundleStr.Split(new char[] { ':' }, StringSplitOptions.RemoveEmptyEntries);                //文件名 文件依赖数量 文件大小
            int bundleSize = int.Parse(strArr_Temp[2]);

            // Each bundle is stored as "<name>.dat" in the local folder, which is the name
            // BundleResManage.LoadAssetBundle reads.
            string path = string.Format("{0}{1}.dat", path_BdResDir, strArr_Temp[0]);
            // A name that resolves outside the local folder, such as one containing "..", is
            // counted as a failure without any request. It therefore takes part in retries and
            // ends the run with a failure code.
            if (!IsInsideBdResDir(path))
            {
                bundles_DownloadFail.Add(bundleStr);                //下载失败
                if (CPrint.isPrint)
                    Debug.LogError("BundleResDownload 下载的 " + bundleStr + " 失败，文件路径不在资源目录内");
                continue;
            }

            string url = string.Format("{0}{1}.zz", url_ServerBdResDir, strArr_Temp[0]);
            // EscapeUriString leaves '#' as is, which would start a fragment, so it is escaped by
            // hand to keep it in the path.
            url = Uri.EscapeUriString(url);
            url = url.Replace("#", "%23");

            HttpWebRequest request = (HttpWebRequest)WebRequest.Create(url);
            request.AllowAutoRedirect = true;
            // Yields between creating and sending the request; the send and the read below still
            // block the frame they run in.
            yield return null;
            HttpWebResponse response = null;
            try { response = (HttpWebResponse)request.GetResponse(); }
            catch (WebException e) { response = (HttpWebResponse)e.Response; }        //非200时GetResponse抛出异常
            HttpStatusCode statusCode = null != response ? response.StatusCode : 0;
            if (statusCode == HttpStatusCode.OK)
            {
                using (Stream reader = response.GetResponseStream())
                {
                    if (null != reader)
                    {
                        // FileMode.Create replaces any partial file from an earlier pass.
                        FileStream writer = new FileStream(path, FileMode.Create);
                        byte[] buff = new byte[4096];
                        int c = 0;                              //实际读取的字节数
                        try
                        {
                            while ((c = reader.Read(buff, 0, buff.Length)) > 0)
                            {
                                writer.Write(buff, 0, c);
                            }
                        }
                        catch (IOException) { }                 //连接中断时文件不完整，下面的大小检查判为失败
                        reader.Close();
                        // A size match is the only check on the file; writer.Length equals the
                        // bytes written so far.
                        if (bundleSize == writer.Length)
                        {
                            bundles_DownloadOk.Add(bundleStr);
                            curSize_NeedDownloadBds += bundleSize;
                        }
                        else
                        {
                            bundles_DownloadFail.Add(bundleStr);        //下载失败
                            if (CPrint.isPrint)
                                Debug.LogError("BundleResDownload 下载的 " + bundleStr + " 的大小=" + writer.Length + ",记录的大小=" + bundleSize + ",不一致");
                        }

                        writer.Close();
                    }
                    else
                    {
                        bundles_DownloadFail.Add(bundleStr);        //下载失败
                        if (CPrint.isPrint)
                            Debug.LogError("BundleResDownload 下载的 " + bundleStr + " 失败，reader=null");
                        break;
                    }
                }
            }
            else
            {
                bundles_DownloadFail.Add(bundleStr);                //下载失败
                if (CPrint.isPrint)
                    Debug.LogError("BundleResDownload 下载的 " + bundleStr + " 失败，statusCode=" + statusCode);
                // Once a request gets a non-OK status, the pass stops, and the failed entry and
                // every later one are queued together for the next pass.
                bundles_DownloadFail.AddRange(bundles_NeedDownload.GetRange(i + 1, bundles_NeedDownload.Count - i - 1));   //余下的bundle也留待重试
                break;
            }

            float ratio = curSize_NeedDownloadBds / totalSize_NeedDownloadBds;
        }

        // The record is written only when a pass fully succeeds or retries run out, and
        // bundles_DownloadOk has kept entries from earlier passes.
        if (bundles_DownloadFail.Count <= 0)
        {
            File.WriteAllLines(path_BdResDir + fileName_DownloadBdOk, bundles_DownloadOk.ToArray());
            interface_BundleRes.OnDownloadBdResult(ErrorCode_BundleRes.Code_NoError);
        }
        else
        {
            count_ReDownloadBd++;
            if (CPrint.isPrint)
                Debug.LogError("BundleResDownload 有下载失败的，3秒后重试第 " + count_ReDownloadBd + "次");
            // The first two failed passes schedule a retry; the third failed pass gives up, so
            // there are at most three passes per run.
            if (count_ReDownloadBd >= 3)
            {
                File.WriteAllLines(path_BdResDir + fileName_DownloadBdOk, bundles_DownloadOk.ToArray());
                interface_BundleRes.OnDownloadBdResult(ErrorCode_BundleRes.Code_DownloadBdFileFail);
            }
            else
            {
                // The next pass only retries this pass's failures; a fresh coroutine is started
                // and this one ends.
                bundles_NeedDownload = bundles_DownloadFail;
                yield return new WaitForSeconds(3);
                StartCoroutine(StartDownloadBundle());
            }
        }
    }

    /// <summary>
    /// 判断文件路径是否位于下载资源文件目录内
    /// </summary>
    private bool IsInsideBdResDir(string path)
    {
        // A trailing separator is added so that a sibling folder sharing the prefix, such as
        // ".../bdResFiles2/", does not count as inside. The comparison is ordinal and
        // case-sensitive.
        string baseFull = Path.GetFullPath(path_BdResDir);
        if (!baseFull.EndsWith(Path.DirectorySeparatorChar.ToString()) && !baseFull.EndsWith(Path.AltDirectorySeparatorChar.ToString()))
            baseFull += Path.DirectorySeparatorChar;
        string full = Path.GetFullPath(path);
        return full.StartsWith(baseFull, StringComparison.Ordinal);
    }

    /// <summary>
    /// 在主线程中初始化，若不会报错的时候，可调用该函数在主线程中取值
    /// </summary>
    public void InitAssetBundle()
    {
        if (CPrint.isPrint)
            Debug.Log("BundleResDownload 初始化AssetBundle");

        BundleResManage.Clear();
        StartCoroutine(IE_InitAssetBundle());
    }

    IEnumerator IE_InitAssetBundle()
    {
        yield return null;
        // depList_ServerBd is null unless a list was fetched this session; Init accepts null and
        // then has no dependencies.
        if (BundleResManage.Init(path_BdResDir, depList_ServerBd))
        {
            interface_BundleRes.OnBundlesReady(ErrorCode_BundleRes.Code_NoError);
        }
        else
        {
            interface_BundleRes.OnBundlesReady(ErrorCode_BundleRes.Code_InitBundleFail);
        }
    }
}
