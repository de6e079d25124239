namespace PokerCommon.Net.Interface
{
    /// <summary>
    /// 代理连接: status codes 0 fail, 1 connect reply matched, 2 connected.
    /// </summary>
    public interface IProxy
    {
        void Init();
        void SetConnectInfo(string ip, int iPort);
        byte[] SendConnectInfo();
        int GetConnectStatus();
        int JudgeConnectInfoSuccess(byte[] data);
    }
}
