namespace PokerCommon.Net.Interface
{
    /// <summary>
    /// 逻辑消息头: Pack writes the act into the packet in place; UnPack returns the message type.
    /// </summary>
    public interface ILogicDataPack
    {
        void Pack(byte[] data, int act);
        int UnPack(byte[] data);
    }
}
