using PokerCommon.Net.Interface;

namespace Happy_BuYu.Game
{
    /// <summary>
    /// 子端口消息头: the caller's packet already holds its message type in its first 2 bytes
    /// (little-endian), so Pack leaves it as it is.
    /// </summary>
    public class BY_FishLogicDataPack : ILogicDataPack
    {
        public void Pack(byte[] data, int act)
        {
        }

        public int UnPack(byte[] data)
        {
            return data[0] | data[1] << 8;
        }
    }
}
