using System;
using PokerCommon.Net.Interface;

namespace PokerCommon.Net.HttpImpl
{
    /// <summary>
    /// http消息体: bytes travel as hex text (postStr_Hex) both ways.
    /// </summary>
    public class HttpDataPackDefault : IHttpDataPack
    {
        public string Pack(byte[] data)
        {
            return Convert.ToHexString(data);
        }

        public byte[] UnPack(string text)
        {
            return Convert.FromHexString(text);
        }
    }
}
