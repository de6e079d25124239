/// <summary>
/// Plain data holder with no behaviour of its own.
/// </summary>
public class Music
{
    /// <summary>
    /// Music num编号
    /// </summary>
    public string num;
    /// <summary>
    /// Music filename
    /// </summary>
    public string fileName;
    /// <summary>
    /// 资源路径resources 0 +fileName
    /// </summary>
    public string resPath;

    /// <summary>
    /// AB  assetbundle
    /// </summary>
    public string bundleName;
}
