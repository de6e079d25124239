/*
 * Pack and UnPack convert between message bytes and HTTP body text.
 */
namespace PokerCommon.Net.Interface
{
    /// <summary>
    /// http消息体与文本的转换
    /// </summary>
    public interface IHttpDataPack
    {
        string Pack(byte[] data);
        byte[] UnPack(string text);
    }
}
