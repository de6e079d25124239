/// <summary>
/// 返回结果类
/// </summary>
public class PushResult
{
    public int act;
    public bool success;
    public string strData;
    //是否上线
    public bool online;
    /// <summary>
    /// 时间
    /// </summary>
    public long time;
    /// <summary>
    /// Stores each argument unchanged in its field; nothing is validated or converted, so a null
    /// _strData stays null.
    /// </summary>
    public PushResult(int _act, bool _succ, string _strData, bool _online, long _time)
    {
        act = _act;
        success = _succ;
        strData = _strData;
        online = _online;
        time = _time;
    }
}
