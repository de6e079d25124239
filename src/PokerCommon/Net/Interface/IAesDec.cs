/*
 * Contract for message ciphers; IsEnc tells callers whether Encrypt changes data.
 */
namespace PokerCommon.Net.Interface
{
    /// <summary>
    /// 消息体加解密
    /// </summary>
    public interface IAesDec
    {
        byte[] Encrypt(byte[] data);
        byte[] Decrypt(byte[] data);
        bool IsEnc();
    }
}
