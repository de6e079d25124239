/*
 * Plain holder: the constructor stores the type, the array reference and the length as given, with
 * no check that len fits the array.
 */
namespace PokerCommon.Net.Interface
{
    /// <summary>
    /// 收到的一条socket消息: 消息类型和解密后的整包数据(含消息头)
    /// </summary>
    public class Decompression
    {
        public int iMsgType;
        public byte[] pMsg;
        public int iLen;

        public Decompression(int msgType, byte[] data, int len)
        {
            iMsgType = msgType;
            pMsg = data;
            iLen = len;
        }
    }
}
