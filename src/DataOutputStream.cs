using System;
using System.IO;
using System.Text;
using UnityEngine;
using XLua;

/// <summary>
/// 数据包写出流
/// </summary>
[LuaCallCSharp(XLua.GenFlag.No)]
public class DataOutputStream
{
    /// <summary>
    /// Little-endian by default (BitConverter on typical hosts); the Reverse variants write
    /// big-endian for the matching readers.
    /// </summary>
    private const string TAG = "DataOutputStream ";

    private MemoryStream ms;

    /// <summary>
    /// 构造方法初始化memorystream
    /// </summary>
    public DataOutputStream()
    {
        ms = new MemoryStream();
    }

    /// <summary>
    /// 输出一个定长字符串,实际数据为len长度，超出截断不足补0.
    /// </summary>
    /// <param name="str">要输出的字符串</param>
    /// <param name="len">长度</param>
    public void writeString(string str, int len)
    {
        // Output is always exactly len bytes; longer UTF-8 input is cut off, which can split a
        // multi-byte character.
        byte[] bytesData = new byte[len];//实际这个是自动初始化成0的
        byte[] bySend = Encoding.UTF8.GetBytes(str);

        int writeLen = Math.Min(bySend.Length, len);
        Array.Copy(bySend, bytesData, writeLen);
        writeBytes(bytesData);
    }

    /// <summary>
    /// 写出一个utf格式的字符串
    /// </summary>
    /// <returns></returns>
    public void writeUTF(string str)
    {
        var data = Encoding.UTF8.GetBytes(str);
        // The length is in UTF-8 bytes, not characters, and is cast to short, so anything over
        // 32767 bytes wraps.
        writeShort(data.Length);//固定头部的长度写出
        writeBytes(data);
    }
    /// <summary>
    /// 写出一个utf格式的字符串 顺序逆转
    /// </summary>
    /// <returns></returns>
    public void writeUTFReverse(string str)
    {
        var data = Encoding.UTF8.GetBytes(str);
        // Big-endian length prefix, the form that DataInputStream.readUTF and
        // DataInputStream2.readUTF read back.
        writeShortReverse(data.Length);//固定头部的长度写出
        writeBytes(data);
    }
    /// <summary>
    /// 写出一个byte数组
    /// </summary>
    /// <param name="bytes"></param>
    /// 传入参数为数组
    public void writeBytes(byte[] bytes)
    {
        // A null array throws here.
        ms.Write(bytes, 0, bytes.Length);//从0开始索引
    }

    /// <summary>
    /// 全参数方法
    /// </summary>
    /// <param name="bytes"></param>
    /// 传入参数为数组
    public void writeBytes(byte[] bytes, int offset, int length)
    {
        ms.Write(bytes, offset, length);//从offset开始索引
    }
    /// <summary>
    /// 写出一个整型数,正序往流里边写int
    /// </summary>
    public void writeInt(int i)
    {
        var bytes = System.BitConverter.GetBytes(i);
        ms.Write(bytes, 0, bytes.Length);
    }
    /// <summary>
    /// 写出一个整型数,倒序往流里边写int
    /// </summary>
    public void writeIntReverse(int i)
    {
        var bytes = System.BitConverter.GetBytes(i);

        Array.Reverse(bytes);

        ms.Write(bytes, 0, bytes.Length);
    }
    /// <summary>
    /// 写出一个短整型
    /// </summary>
    public void writeShort(int s)
    {
        // Only the low 16 bits are kept; for example 70000 is written as 4464.
        var bytes = System.BitConverter.GetBytes((short)s);//正序往里边写
        ms.Write(bytes, 0, bytes.Length);
    }
    /// <summary>
    /// 写出一个短整型
    /// </summary>
    public void writeShortReverse(int s)
    {
        var bytes = System.BitConverter.GetBytes((short)s);

        Array.Reverse(bytes);

        ms.Write(bytes, 0, bytes.Length);
    }
    /// <summary>
    ///  写出一个short类型的整型
    /// </summary>
    /// <param name="s"></param>
    public void writeShort(short s)
    {
        var bytes = System.BitConverter.GetBytes(s);
        ms.Write(bytes, 0, bytes.Length);
    }

    /// <summary>
    ///  写出一个short类型的整型，反璇
    /// </summary>
    /// <param name="s"></param>
    public void writeShortReverse(short s)
    {
        var bytes = System.BitConverter.GetBytes(s);

        Array.Reverse(bytes);

        ms.Write(bytes, 0, bytes.Length);
    }

    /// <summary>
    /// 输出一个字节
    /// </summary>
    /// <param name="b"></param>
    public void writeByte(byte b)
    {
        ms.WriteByte(b);
    }

    /// <summary>
    /// 写出一个长整型数
    /// </summary>
    public void writeLong(long i)
    {
        var bytes = System.BitConverter.GetBytes(i);
        ms.Write(bytes, 0, bytes.Length);
    }

    /// <summary>
    /// 写出一个长整型数,逆序
    /// </summary>
    public void writeLongReverse(long i)
    {
        var bytes = System.BitConverter.GetBytes(i);
        Array.Reverse(bytes);
        ms.Write(bytes, 0, bytes.Length);
    }

    /// <summary>
    /// 写入一个单精度浮点型数
    /// </summary>
    /// <param name="i"></param>
    public void writeFloat(float i)
    {
        var bytes = System.BitConverter.GetBytes(i);
        ms.Write(bytes, 0, bytes.Length);
    }

    /// <summary>
    /// 写入一个单精度浮点型数 反转
    /// </summary>
    /// <param name="i"></param>
    public void writeFloatReverse(float i)
    {
        var bytes = System.BitConverter.GetBytes(i);
        Array.Reverse(bytes);
        ms.Write(bytes, 0, bytes.Length);
    }
    /// <summary>
    /// 写入一个布尔类型
    /// </summary>
    /// <param name="i"></param>
    public void writeBool(bool i)
    {
        // BitConverter writes a bool as a single byte, so reversing it in writeBoolReverse has no
        // effect.
        var bytes = System.BitConverter.GetBytes(i);
        ms.Write(bytes, 0, bytes.Length);
    }
    /// <summary>
    /// 写入一个布尔类型 反转
    /// </summary>
    /// <param name="i"></param>
    public void writeBoolReverse(bool i)
    {
        var bytes = System.BitConverter.GetBytes(i);
        Array.Reverse(bytes);
        ms.Write(bytes, 0, bytes.Length);
    }


    /// <summary>
    /// 输出一个字节数组
    /// </summary>
    /// <returns></returns>
    public byte[] toByteArray()
    {
        // Returns a copy of everything written so far; later writes do not change the returned
        // array.
        return ms.ToArray();
    }
}
