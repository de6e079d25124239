/*
 * Reads typed values from a byte array starting at a given offset, with all reads sharing one
 * MemoryStream position, so reads must follow the writer's field order. Integer readers without a
 * suffix decode little-endian byte by byte, the ones ending in 2 decode big-endian, and the float
 * readers depend on host byte order through BitConverter.
 */
using System;
using System.IO;
using System.Text;

namespace Sdk
{
    /// <summary>
    /// 数据流读取器
    /// </summary>
    /// 
    [XLua.CSharpCallLua]
    public class DataInputStream
    {

        private MemoryStream ms;

        //构造方法——初始化
        public DataInputStream( byte[] bytes ,int offset)
        {
            this.ms = new MemoryStream( bytes);
            // Reads start at offset: offset 4 on a 10-byte array leaves 6 bytes to read.
            ms.Seek(offset, SeekOrigin.Begin);
        }

        #region read功能
        //读取byte类型的数据， 
        public byte ReadByte()
        {
            byte value = 0;
            if (ms != null)
            {
                // At the end of the stream ReadByte returns -1, stored here as 255 and in
                // ReadSByte as -1.
                value = (byte)ms.ReadByte();
            }

            return value;
        }
        //读取sbyte类型的数据， 
        public sbyte ReadSByte()
        {
            sbyte value = 0;
            if (ms != null)
            {
                value = (sbyte)ms.ReadByte();
            }

            return value;
        }
        //读取short类型的数据， 
        public short ReadShort()
        {
            short value = 0;

            if (ms != null)
            {
                // Low byte first: 0x01 0x02 gives 0x0201, which is 513.
                value = (short)((ms.ReadByte()) | (ms.ReadByte() << 8));
            }

            return value;
        }

        //读取short类型的数据， 
        public short ReadShort2()
        {
            short value = 0;

            if (ms != null)
            {
                // High byte first: 0x01 0x02 gives 258.
                value = (short)((ms.ReadByte()<<8) | (ms.ReadByte() ));
            }

            return value;
        }


        //读取 ushort类型的数据， 
        public ushort ReadUShort()
        {
            ushort value = 0;

            if (ms != null)
            {
                value = (ushort)(ms.ReadByte() | (ms.ReadByte() << 8));
            }

            return value;
        }
        //读取ushort类型的数据， 
        public ushort ReadUShort2()
        {
            ushort value = 0;

            if (ms != null)
            {
                // High byte first and unsigned: 0xFF 0xFE gives 65534.
                value = (ushort)((ms.ReadByte() << 8) | ms.ReadByte());
            }

            return value;
        }
        //读取int类型的数据， 
        public int ReadInt()
        {
            int value = 0;
            if (ms != null)
            {
                // Least significant byte first: 01 00 00 00 gives 1. When all four reads are past
                // the end, each is -1 and the OR gives -1.
                value = ms.ReadByte() | (ms.ReadByte() << 8) | (ms.ReadByte() << 16) | (ms.ReadByte() << 24);
            }

            return value;
        }
        //读取int类型的数据， 
        public int ReadInt2()
        {
            int value = 0;
            if (ms != null)
            {
                // Most significant byte first: 00 00 01 00 gives 256.
                value = (ms.ReadByte()<<24) | (ms.ReadByte() << 16) | (ms.ReadByte() << 8) | ms.ReadByte() ;
            }

            return value;
        }

        //读取 float类型的数据，正序
        public float ReadFloat()
        {
            float value = 0;
            if (ms != null)
            {
                byte[] bytes = new byte[4];
                for (int i = 0; i < bytes.Length; i++)
                {
                    bytes[i] = (byte)ms.ReadByte();
                }
              
                // BitConverter uses host order, so on a little-endian host the four bytes are read
                // as a little-endian float in stream order.
                value = System.BitConverter.ToSingle(bytes, 0);
            }
            return value;
        }

        //读取 float类型的数据，倒序
        public float ReadFloat2()
        {
            float value = 0;
            if (ms != null)
            {
                byte[] bytes = new byte[4];
                for (int i = 0; i < bytes.Length; i++)
                {
                    bytes[i] = (byte)ms.ReadByte();
                }

                // Reversing first makes the stream's bytes act as big-endian on a little-endian
                // host.
                Array.Reverse(bytes);

                value = System.BitConverter.ToSingle(bytes, 0);
            }
            return value;
        }

        //读取Long类型的数据， 
        public long ReadLong()
        {
            long value = 0;
            if (ms != null)
            {
                // The upper five bytes are cast to long before shifting; as an int, a fourth byte
                // of 0x80 shifted by 24 would go negative and sign-extend into the upper 32 bits.
                value = ms.ReadByte() | (ms.ReadByte() << 8) | (ms.ReadByte() << 16) |
                            (((long)ms.ReadByte()) << 24)| (((long)ms.ReadByte() )<< 32) | 
                            (((long)ms.ReadByte()) << 40) | (((long)ms.ReadByte()) << 48) | 
                            (((long)ms.ReadByte()) << 56);
            }

            return value;
        }


        /// <summary>
        /// 新增
        /// 读取一个字符串,字符串和字符数组不一样，字符串是非类型的,此函数直接读取指定长度，不打包编号
        /// </summary>
        public string ReadString(int len)
        {
            string value = null;
            if (ms != null)
            {
                // count is the smaller of len and the bytes left, so len 10 with 4 left reads 4.
                // count is negative only when Position is past Length, and then len zero bytes are
                // decoded.
                int count = (int)Math.Min(len, ms.Length - ms.Position);
                if (count < 0)
                {
                    count = len;
                }
                byte[] datas = new byte[count];
                ms.Read(datas, 0, count);
                value = System.Text.Encoding.UTF8.GetString(datas, 0, count);
                value = CTools.getStringWithoutZero(value);
            }

            return value;
        }

        /// <summary>
        /// 读取一个UTF编码的字符串 用BitConverter的ToInt16
        /// </summary>
        /// <returns></returns>
        public string readUTF()
        {
            //searchnumber of bytes in this UTF
            byte[] bytesUTFLength = new byte[2];
            ms.Read(bytesUTFLength, 0, 2);

            Array.Reverse(bytesUTFLength);

            // Reads the layout that writeUTFReverse produces: a two-byte length, reversed,
            // followed by that many UTF-8 bytes.
            int lenUTF = System.BitConverter.ToUInt16(bytesUTFLength, 0);

            byte[] bytesUTFData = new byte[lenUTF];
            ms.Read(bytesUTFData, 0, bytesUTFData.Length);

            string strUtf = System.Text.Encoding.UTF8.GetString(bytesUTFData);

            return strUtf;
        }
        //read bytes
        public byte[] ReadBytes(int length)
        {
            byte[] datas = new byte[length];
            // If fewer than length bytes remain, the tail of the array stays zero.
            ms.Read(datas, 0, datas.Length);
            return datas;
        }

        #endregion
    }
}
