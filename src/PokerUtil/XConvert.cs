/*
 * Marshals a struct into bytes of length Marshal.SizeOf(obj); SizeOf throws for objects without a
 * marshallable layout.
 */
using System.Runtime.InteropServices;

namespace PokerUtil
{
    /// <summary>
    /// 结构体转字节数组（发送网络消息用）
    /// </summary>
    public static class XConvert
    {
        public static byte[] ToByte(object obj)
        {
            return CTools.StructToBytes(obj, Marshal.SizeOf(obj));
        }
    }
}
