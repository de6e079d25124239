using PokerCommon.Net.Interface;

namespace PokerCommon.Net.Defaultimpl
{
    /// <summary>
    /// 默认消息头: the act in the packet's first 2 bytes (little-endian), which SocketDispatcher
    /// reserves before the payload.
    /// </summary>
    public class LogicDataPackDefault : ILogicDataPack
    {
        public void Pack(byte[] data, int act)
        {
            data[0] = (byte)act;
            data[1] = (byte)(act >> 8);
        }

        public int UnPack(byte[] data)
        {
            return data[0] | data[1] << 8;
        }
    }
}
