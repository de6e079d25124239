namespace PokerCommon.Net.Interface
{
    /// <summary>
    /// 数据流分包: Pack frames one message; PushData buffers received bytes and returns how many
    /// whole frames wait, each taken by GetData.
    /// </summary>
    public interface IDataPack
    {
        byte[] Pack(byte[] data, bool isEnc);
        int PushData(byte[] buf, int len);
        byte[] GetData();
    }
}
