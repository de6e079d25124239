/// <summary>
/// 本地bundle版本信息(AssetBundleManifest)
/// </summary>
public class AssetFileManager
{
	public delegate void DelegateLuaMethod(object parame);

	/// <summary>
	/// 加载本地所有bundle版本信息, 然后回调
	/// </summary>
	public static void LoadBundleVersions(DelegateLuaMethod callback, object parame)
	{
		// The manifest is set up before the callback runs, so the callback sees its result.
		CTools.InitManifest();
		if (callback != null)
		{
			callback(parame);
		}
	}

	/// <summary>
	/// 清除缓存的版本信息
	/// </summary>
	public static void LoadBundleVersions_ClearCache()
	{
		if (CTools.assetbundle != null)
		{
			// Unload(true) also destroys objects already loaded from this bundle.
			CTools.assetbundle.Unload(true);
			CTools.assetbundle = null;
		}
		CTools.manifest = null;
	}
}
