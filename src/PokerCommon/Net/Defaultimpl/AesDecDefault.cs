/*
 * Pass-through IAesDec: both directions return the same array instance, and IsEnc returns false.
 */
using PokerCommon.Net.Interface;

namespace PokerCommon.Net.Defaultimpl
{
    /// <summary>
    /// 默认不加密: data passes unchanged.
    /// </summary>
    public class AesDecDefault : IAesDec
    {
        public byte[] Encrypt(byte[] data)
        {
            return data;
        }

        public byte[] Decrypt(byte[] data)
        {
            return data;
        }

        public bool IsEnc()
        {
            return false;
        }
    }
}
