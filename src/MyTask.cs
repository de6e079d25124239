/// <summary>
/// 异步任务类
/// </summary>
public class MyTask
{
    /// <summary>
    /// 请求类型
    /// </summary>
    public int act;

    /// <summary>
    /// 请求结果码
    /// </summary>
    public int result;

    /// <summary>
    /// 请求返回文本
    /// </summary>
    public string dataStr;
    /// <summary>
    /// debug  table  to here
    /// </summary>
    public object objEx_Debug;

    /// <summary>
    /// 请求返回字节数组
    /// </summary>
    public byte[] dataBytes;

    /// <summary>
    /// 回调方法
    /// </summary>
    public Callback<int,int,string,byte[],object> callback;
    /// <summary>
    /// The runner invokes only callback, never this field.
    /// </summary>
    public Callback5_V_Http callback5_V_Http;
    /// <summary>
    /// Neither this field nor needWaitResult is read by the runner or the sender.
    /// </summary>
    public bool isForceSend;

    /// <summary>
    /// 是否需要等待返回结果
    /// </summary>
    public bool needWaitResult = true;
}
