/*
 * Reads values in sequence from a byte array through one MemoryStream position shared by every
 * read, so callers must read fields in the order they were written. Multi-byte integers and the
 * readUTF length prefix decode big-endian on a little-endian host.
 */
using System;
using System.Linq;
using System.Text;
using System.IO;

public class DataInputStream2
{

    /// <summary>
    ///  数据流
    /// </summary>
    private MemoryStream ms;

    /// <summary>
    /// 构造方法  
    /// </summary>
    /// <param name="buffer"></param>
    public DataInputStream2(byte[] buffer)
    {
        ms = new MemoryStream(buffer);
    }



    /// <summary>
    /// 读取一个字节
    /// </summary>
    /// <returns></returns>
    public byte readByte()
    {
        // At the end of the stream ReadByte returns -1, which the cast turns into 255.
        byte value = (byte)ms.ReadByte();
        return value;
    }

    /// <summary>
    /// 短整型
    /// </summary>
    /// <returns></returns>
    public short readShort()
    {
        byte[] bytes = new byte[2];
        ms.Read(bytes, 0, bytes.Length);
        // Reversing before BitConverter makes bytes 0x01 0x02 decode as 258 on a little-endian
        // host.
        Array.Reverse(bytes);
        short value = System.BitConverter.ToInt16(bytes, 0);
        return value;
    }

    /// <summary>
    /// 整型
    /// </summary>
    /// <returns></returns>
    public int readInt()
    {
        byte[] bytes = new byte[4];
        ms.Read(bytes, 0, bytes.Length);
        Array.Reverse(bytes);
        int value = System.BitConverter.ToInt32(bytes, 0);
        return value;
    }

    //读取当前距离长度的byte数组
    public byte[] readLeftBytes()
    {
        long len = ms.Length - ms.Position;//当前所剩的byte数量
        byte[] datas = new byte[len];
        ms.Read(datas, 0, datas.Length);
        return datas;
    }

    public string readUTF()
    {
        //searchnumber of bytes in this UTF
        byte[] bytesUTFLength = new byte[2];
        ms.Read(bytesUTFLength, 0, 2);

        Array.Reverse(bytesUTFLength);

        // The two-byte prefix is unsigned, so a string can hold up to 65535 UTF-8 bytes; 00 03 61
        // 62 63 yields "abc".
        int lenUTF = System.BitConverter.ToUInt16(bytesUTFLength, 0);

        byte[] bytesUTFData = new byte[lenUTF];
        ms.Read(bytesUTFData, 0, bytesUTFData.Length);

        string strUtf = System.Text.Encoding.UTF8.GetString(bytesUTFData);

        return strUtf;
    }
}
