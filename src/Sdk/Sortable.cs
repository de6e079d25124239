namespace Sdk
{
    /// <summary>
    /// 可排序对象，CTools.sort 按 int、string 或 float 值排序
    /// </summary>
    [XLua.CSharpCallLua]
    public interface Sortable
    {
        int getSortValue();
        string getSortStrValue();
        float getSortFloatValue();
    }
}
