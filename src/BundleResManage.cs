/*
 * Static registry that loads asset bundles from "<id>.dat" files in the downloaded folder and
 * caches each bundle with its main asset. Init loads the "shaders" bundle, indexes its shaders by
 * name and parses the dependency lines; isInitedBundle turns true only after that. Resource paths
 * become bundle ids by replacing '/' with '`' and lowercasing, and Load and LoadDependencies go
 * through AddBundle, which loads on first use. Clear and the unload methods release bundles, and
 * Clear also resets the state so Init can run again.
 */
using System.IO;
using System.Collections.Generic;
using UnityEngine;

public class BundleResManage
{
    private const string TAG = "BundleResManage ";

    private static AssetBundle bundle_Shader = null;
    private static Dictionary<string, Shader> shaders_Dic = null;            //装载进来的shaders

    /// <summary>
    /// Pairs a loaded bundle with the asset inside it whose name equals the bundle id; pfb stays
    /// null when the bundle or that asset could not be loaded.
    /// </summary>
    public struct BundlePfb
    {
        public UnityEngine.Object pfb;
        public AssetBundle bundle;
    }
    private static Dictionary<string, BundlePfb> bundles_Dir = null;             //装载的prefab（bundle）字典
    private static Dictionary<string, string> dependencies_Dic = null;           //所有bundle的依赖记录，bundleId->依赖项
    public static int bundleResVer = 0;                                         //bundle资源版本
    /// <summary>
    /// Entries are compared without their extension in IsByBundleLoad; nothing in this class fills
    /// the list.
    /// </summary>
    public static List<string> bundleResList = new List<string>() ;            //用bundle装载的，是就按资源文件夹内的目录结构来的，本集合记录的是需要以bundle方式装载的资源

    /// <summary>
    /// True between a successful Init and Clear; most lookups below assume it, since they use the
    /// dictionaries directly.
    /// </summary>
    public static bool isInitedBundle
    {
        get
        {
            return null != bundles_Dir && null != dependencies_Dic;
        }
    }

    static private string path_BdResDir;                                        //下载资源文件目录

    /// <summary>
    /// 按名字装载资源
    /// </summary>
    /// <param name="bundleId"></param>
    /// <returns></returns>
    static private AssetBundle LoadAssetBundle(string bundleId)
    {
        // The id is lowercased for the file name, and the whole file is read into memory before
        // the bundle is created from the bytes.
        string bundlePath = string.Format("{0}{1}.dat", path_BdResDir, bundleId.ToLower());
        if (File.Exists(bundlePath))
        {
            byte[] bundleBytes = File.ReadAllBytes(bundlePath);
            AssetBundle retBundle = AssetBundle.LoadFromMemory(bundleBytes);
            if (null != retBundle)
            {
                return retBundle;
            }
        }
        else
        {
            if (CPrint.isPrint)
                Debug.LogError("BundleResManage bundle：" + bundlePath + "文件不存在");
        }

        return null;
    }

    /// <summary>
    /// 清除当前包
    /// </summary>
    public static void Clear()
    {
        // Does nothing before Init; it unloads every cached bundle and the shader bundle together
        // with their loaded objects.
        if (!isInitedBundle)
            return;

        if (CPrint.isPrint)
            Debug.Log("BundleResManage Clear()");

        dependencies_Dic = null;

        shaders_Dic = null;
        UnloadAllBundles(true);
        bundles_Dir = null;
        bundle_Shader.Unload(true);                                 //卸载Shader Bundle

        path_BdResDir = string.Empty;
    }

    /// <summary>
    /// 初始化
    /// </summary>
    /// <param name="bundleResDirPath"></param>
    /// <param name="deps">每一行的格式为： bundleId:依赖项,依赖项,.. </param>
    /// <returns></returns>
    static public bool Init(string bundleResDirPath, string[] _deps)
    {
        // A second call returns true without changing the folder; Clear must run first to point
        // Init at a new folder.
        if (null != dependencies_Dic)
            return true;        //已经初始化过了

        path_BdResDir = bundleResDirPath;
        bundle_Shader = LoadAssetBundle("shaders");
        // Returning false here leaves dependencies_Dic null, so isInitedBundle stays false and a
        // later Init tries again.
        if (null == bundle_Shader)                     //没有装载上Shader在资源文件夹内，很严重的一个错误，很有可能是修改了代码
        {
            if (CPrint.isPrint)
                Debug.LogError("BundleResManage shader bundle=null");
            return false;
        }

        dependencies_Dic = new Dictionary<string, string>();
        int icount = 0;
        if (null != _deps)
        {
            icount = _deps.Length;
            for (int i = 0; i < icount; ++i)
            {
                string line = _deps[i];
                // Only the first colon separates id from list: "a:b,c" maps "a" to "b,c", and a
                // repeated id keeps its last line.
                int indexOfColon = line.IndexOf(':');
                dependencies_Dic[line.Substring(0, indexOfColon)] = line.Substring(indexOfColon + 1);
            }
        }

        if (dependencies_Dic.Count <= 0 && CPrint.isPrint)
        {
            Debug.LogError("BundleResManage 无bundle依赖项");
        }

        shaders_Dic = new Dictionary<string, Shader>();
        if (bundle_Shader != null)
        {
            Object[] shaders = bundle_Shader.LoadAllAssets();

            icount = shaders.Length;
            for (int i = 0; i < icount; ++i)
            {
                // Shaders are keyed by asset name; an asset that is not a Shader is stored as null
                // through the "as" cast.
                shaders_Dic[shaders[i].name] = shaders[i] as Shader;
            }
        }
        bundles_Dir = new Dictionary<string, BundlePfb>();

        return true;
    }

    /// <summary>
    /// 获取已装载的对象Obj
    /// </summary>
    /// <param name="resPath"></param>
    /// <returns></returns>
    public static UnityEngine.Object GetCachedObj(string resPath)
    {
        // "UI/Main" becomes the id "ui`main"; only assets already loaded through AddBundle are
        // returned.
        string bundleId = resPath.Replace('/', '`').ToLower();
        if (bundles_Dir.ContainsKey(bundleId))
        {
            return bundles_Dir[bundleId].pfb;
        }
        return null;
    }
    /// <summary>
    /// Dependency ids are used as listed, with no further conversion, and each goes through
    /// AddBundle, so ones already cached are not loaded twice.
    /// </summary>
    public static void LoadDependencies(string resPath)
    {
        string bundleId = resPath.Replace('/', '`').ToLower();
        if (null == dependencies_Dic || !dependencies_Dic.ContainsKey(bundleId))
            return;

        string[] deps = dependencies_Dic[bundleId].Split(new char[] { ',' }, System.StringSplitOptions.RemoveEmptyEntries);
        if (CPrint.isPrint)
            Debug.Log("BundleResManage 开始装载 bundleId=" + bundleId + " 的依赖项,deps=" + deps);

        if (null == deps)
        {
            return;
        }

        int icount = deps.Length;
        for (int i = 0; i < icount; ++i)
        {
            AddBundle(deps[i]);
        }
    }

    static public Shader FindShader(string shaderId)
    {
        if (CPrint.isPrint)
            Debug.Log("BundleResManage FindShader() shaderId=" + shaderId+",isInitedBundle="+isInitedBundle);
        // Before Init, the search falls back to Shader.Find, so built-in shaders still work.
        if (!isInitedBundle)
            return Shader.Find(shaderId);

        Shader sd = null;
        if (shaders_Dic.ContainsKey(shaderId))
        {
            sd = shaders_Dic[shaderId];
        }

        if (null == sd && CPrint.isPrint)
        {
            Debug.LogError("BundleResManage 装载Shader失败,shaderId=" + shaderId);
        }

        return sd;
    }

    static public UnityEngine.Object Load(string resPath)
    {
        string bundleId = resPath.Replace('/', '`').ToLower();
        BundlePfb bd = AddBundle(bundleId);
        if (null != bd.pfb)
        {
            return bd.pfb;
        }
        return null;
    }

    /// <summary>
    /// Cached asset is returned; a cached bundle without its asset loads the asset; otherwise the
    /// bundle file is loaded. A failed load is cached with both fields null, so the next call tries
    /// the file again.
    /// </summary>
    static private BundlePfb AddBundle(string bundleId)
    {
        BundlePfb bdPfb;

        bdPfb.pfb = null;

        if (bundles_Dir.ContainsKey(bundleId))
        {
            bdPfb = bundles_Dir[bundleId];
            if (null != bdPfb.pfb)
            {
                return bdPfb;
            }
            else if (null != bdPfb.bundle)
            {
                // The asset name looked up is the bundle id itself.
                bdPfb.pfb = bdPfb.bundle.LoadAsset(bundleId);
                bundles_Dir[bundleId] = bdPfb;
                return bdPfb;
            }
        }

        bdPfb.bundle = LoadAssetBundle(bundleId);
        bdPfb.pfb = null;
        if (null != bdPfb.bundle)
        {
            bdPfb.pfb = bdPfb.bundle.LoadAsset(bundleId);
        }
        else
        {
            if (CPrint.isPrint)
                Debug.LogError("BundleResManage 装载bundle=" + bundleId + " 失败");
        }
        bundles_Dir[bundleId] = bdPfb;
        return bdPfb;
    }

    static public void UnloadAllBundles(bool unloadAllLoaderObjects)
    {
        if (null != bundles_Dir)
        {
            foreach (KeyValuePair<string, BundlePfb> pairTemp in bundles_Dir)
            {
                if (null != pairTemp.Value.bundle)
                {
                    pairTemp.Value.bundle.Unload(unloadAllLoaderObjects);
                }
            }

            bundles_Dir.Clear();
        }
    }

    /// <summary>
    /// Each listed dependency is unloaded and dropped from the cache, whichever other loaded
    /// bundles also list it.
    /// </summary>
    static public void UnloadBundle(string resPath, bool unloadAllLoaderObjects)
    {
        PrintBundles();

        string bundleId = resPath.Replace('/', '`').ToLower();
        if (CPrint.isPrint)
            Debug.Log("BundleResManage 开始卸载bundleId=" + bundleId + ",resPath=" + resPath);




        if (null != dependencies_Dic && dependencies_Dic.ContainsKey(bundleId))
        {
            string[] deps = dependencies_Dic[bundleId].Split(new char[] { ',' }, System.StringSplitOptions.RemoveEmptyEntries);
            if (CPrint.isPrint)
                Debug.Log("BundleResManage 卸载依赖项,deps=" + deps);

            if (null != deps)
            {
                for (int i = 0, icount = deps.Length; i < icount; ++i)
                {
                    string dep = deps[i];
                    if (null != bundles_Dir && bundles_Dir.ContainsKey(dep))
                    {
                        if (null != bundles_Dir[dep].bundle)
                            bundles_Dir[dep].bundle.Unload(unloadAllLoaderObjects);
                        bundles_Dir.Remove(dep);
                    }
                }
            }
        }

        if (null != bundles_Dir && bundles_Dir.ContainsKey(bundleId))
        {
            if (null != bundles_Dir[bundleId].bundle)
                bundles_Dir[bundleId].bundle.Unload(unloadAllLoaderObjects);
            bundles_Dir.Remove(bundleId);
        }

        PrintBundles();
    }

    public static void PrintBundles()
    {
        if (CPrint.isPrint && null != bundles_Dir)
        {
            Debug.Log("BundleResManage 已加载的bundle有如下：");
            foreach (KeyValuePair<string, BundlePfb> pairTemp in bundles_Dir)
            {
                Debug.Log(TAG + pairTemp.Key);
            }
        }
    }

    /// <summary>
    /// 检查该资源是否是用Bundle方式来装载的，
    /// 是的话，说意味着要在 UnloadAssets 时要卸载
    /// </summary>
    public static bool IsByBundleLoad(string resPath)
    {
        // "UI/Main.prefab" in the list matches resPath "UI/Main". Backslashes are normalized on
        // both sides, and the comparison is case-sensitive, unlike bundle ids.
        if (!isInitedBundle)
            return false;

        resPath = resPath.Replace('\\', '/');
        for (int i = 0; null != bundleResList && i < bundleResList.Count; ++i)
        {
            string listedPath = bundleResList[i].Substring(0, bundleResList[i].IndexOf("."));
            listedPath = listedPath.Replace('\\', '/');
            if (resPath.Equals(listedPath))
            {
                if (CPrint.isPrint)
                    Debug.Log("BundleResManage 是按照bundle方式加载,resPath=" + resPath);
                return true;
            }
        }
        return false;
    }
}
