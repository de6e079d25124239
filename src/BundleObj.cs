using UnityEngine;

/// <summary>
/// Plain data holder with no logic; size and group are set by whoever loads the bundle.
/// </summary>
public class BundleObj {

    public AssetBundle ab;
    /// <summary>
    /// 当前AB大小
    /// </summary>
    public int size;
    /// <summary>
    /// 当前AB归属于哪个功能组
    /// </summary>
    public int group;
}
