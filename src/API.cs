/*
 * Holds the app-wide static state for resources. It finds Lua scripts and bundle files by looking
 * in the SD-card resource folder before StreamingAssets. It keeps one lazily created LuaEnv and
 * does RC4 with keys read from keys.txt. The env getter installs LoadLua as a loader, so every
 * require goes through the same two-folder lookup. CleanLuaEnv drops the environment, and the next
 * access builds a fresh one. loadResBytes returns raw bundle bytes, and Encrypt works on such
 * arrays in place.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Text;
using UnityEngine;
using XLua;

/// <summary>
/// 资源读取、加密与LUA环境
/// SD卡资源目录: getSDRootPath() + subPath_SDCardRes, bundle 在其 AssetBundles/ 下;
/// 包内资源目录: StreamingAssets/, bundle 在 StreamingAssets/AssetBundles/ 下.
/// 密钥来自设置文件 StreamingAssets/keys.txt (name=value).
/// </summary>
public static class API
{
    const string TAG = "API ";

    public static string assetbundle_extension = ".ab";
    /// <summary>
    /// 已载入的bundle: 小写文件名 -> BundleObj
    /// </summary>
    public static Hashtable BundleTable = new Hashtable();
    /// <summary>
    /// true: 只读包内资源(StreamingAssets); false: 先读SD卡资源
    /// </summary>
    public static bool isSkipSDCardRes = false;
    public static bool isHaveDownloadBundle = false;
    public static bool isInGameWorld = false;
    public static string subPath_SDCardRes = "SDCardRes/";
    /// <summary>
    /// Recomputed on every read from CTools.getSDRootPath(), so it follows any change to
    /// subPath_SDCardRes.
    /// </summary>
    public static string FullPath_SDCardRes { get { return CTools.getSDRootPath() + subPath_SDCardRes; } }
    public static string FullPath_SDCardBdRes { get { return FullPath_SDCardRes + "AssetBundles/"; } }

    static LuaEnv luaEnv;
    public static LuaEnv env
    {
        get
        {
            if (luaEnv == null)
            {
                luaEnv = new LuaEnv();
                // The loader is added only when the env is created, so an env rebuilt after
                // CleanLuaEnv gets it again.
                luaEnv.AddLoader(LoadLua);
            }
            return luaEnv;
        }
    }

    public static void CleanLuaEnv()
    {
        if (luaEnv != null)
        {
            luaEnv.Dispose();
            // Setting this to null makes the env getter build and set up a new environment on next
            // use.
            luaEnv = null;
        }
    }

    // require 'Game2/TestEnter.lua' 或 'LuaBase/ChannelBase/LSdkHelper': SD卡资源优先, 然后包内资源
    static byte[] LoadLua(ref string filepath)
    {
        // The SD-card folder comes first, so a file there wins over the packaged copy. In each
        // folder the exact name is tried before the name plus ".lua".
        foreach (string dir in new string[] { FullPath_SDCardRes, Application.streamingAssetsPath + "/" })
        {
            foreach (string path in new string[] { dir + filepath, dir + filepath + ".lua" })
            {
                if (File.Exists(path))
                {
                    // The ref argument is replaced by the full path of the file found. When
                    // neither folder has the file, the method returns null instead.
                    filepath = path;
                    return File.ReadAllBytes(path);
                }
            }
        }
        return null;
    }

    /// <summary>
    /// 读取bundle文件: 不跳过时先读SD卡, 没有再读包内; 都没有返回null
    /// </summary>
    public static byte[] loadResBytes(string fname, string addSubDirectory)
    {
        // Example: fname "ui.ab" with addSubDirectory "lua" or "lua/" gives "lua/ui.ab". A null or
        // empty addSubDirectory gives "ui.ab".
        string subPath = (string.IsNullOrEmpty(addSubDirectory) ? "" : addSubDirectory.TrimEnd('/') + "/") + fname;
        string path = FullPath_SDCardBdRes + subPath;
        // When isSkipSDCardRes is set, the StreamingAssets copy is used even if an SD-card file
        // exists.
        if (isSkipSDCardRes || !File.Exists(path))
        {
            path = Path.Combine(Application.streamingAssetsPath, "AssetBundles", subPath);
        }
        if (!File.Exists(path))
        {
            Debug.LogWarning(TAG + "loadResBytes() 文件不存在 " + subPath);
            return null;
        }
        return File.ReadAllBytes(path);
    }

    /// <summary>
    /// This is a plain list, so duplicates are allowed and popLoadStack removes only the first
    /// match. Each push needs its own pop.
    /// </summary>
    static List<string> loadStack = new List<string>();
    public static bool isInLoadStack(string f) { return loadStack.Contains(f); }
    public static void pushLoadStack(string f) { loadStack.Add(f); }
    public static void popLoadStack(string f) { loadStack.Remove(f); }

    /// <summary>
    /// HTTP消息体加解密(对称)
    /// </summary>
    public static byte[] RC4(byte[] bytes)
    {
        // The array is cloned so the caller's bytes stay untouched. RC4 XORs with a keystream, so
        // running it twice with the same key restores the input.
        byte[] data = (byte[])bytes.Clone();
        RC4Crypt(GetKey("rc4Key"), data);
        return data;
    }

    /// <summary>
    /// bundle 加解密(对称, 原地)
    /// </summary>
    public static void Encrypt(ref byte[] bytes)
    {
        // Works on the caller's array itself, so nothing is returned.
        RC4Crypt(GetKey("bundleKey"), bytes);
    }

    static void RC4Crypt(byte[] key, byte[] data)
    {
        // Standard RC4: key scheduling builds the permutation s from the key, then each data byte
        // is XORed with the next keystream byte.
        byte[] s = new byte[256];
        for (int i = 0; i < 256; i++) s[i] = (byte)i;
        for (int i = 0, j = 0; i < 256; i++)
        {
            // The key wraps through i % key.Length. GetKey never returns an empty key, which keeps
            // the divisor nonzero.
            j = (j + s[i] + key[i % key.Length]) & 255;
            byte t = s[i]; s[i] = s[j]; s[j] = t;
        }
        for (int n = 0, i = 0, j = 0; n < data.Length; n++)
        {
            i = (i + 1) & 255;
            j = (j + s[i]) & 255;
            byte t = s[i]; s[i] = s[j]; s[j] = t;
            data[n] ^= s[(s[i] + s[j]) & 255];
        }
    }

    /// <summary>
    /// 密钥设置: StreamingAssets/keys.txt 里的 name=value
    /// </summary>
    public static byte[] GetKey(string name)
    {
        string value = null;
        // The file is read again on every call; nothing is cached.
        string file = Path.Combine(Application.streamingAssetsPath, "keys.txt");
        if (File.Exists(file))
        {
            foreach (string line in File.ReadAllLines(file))
            {
                if (line.StartsWith(name + "="))
                {
                    // The loop does not stop at the first match, so when a name appears on several
                    // lines the last one wins. The value is trimmed.
                    value = line.Substring(name.Length + 1).Trim();
                }
            }
        }
        if (string.IsNullOrEmpty(value))
        {
            // A missing file, a missing line and a blank value all end here.
            throw new InvalidOperationException(TAG + "no key set for " + name);
        }
        return Encoding.UTF8.GetBytes(value);
    }
}
