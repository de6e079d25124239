/*
 * Frames outgoing messages with a five-byte header and rebuilds incoming ones from socket reads of
 * any size. PushData appends raw bytes to a buffer and cuts every complete frame out into a queue.
 * GetData then hands the frames out in arrival order.
 */
using System;
using System.Collections.Generic;
using PokerCommon.Net.Interface;

namespace PokerCommon.Net.Defaultimpl
{
    /// <summary>
    /// 默认分包: each frame is the payload length (4 bytes, little-endian), an encrypted flag
    /// byte (1 = encrypted), then the payload.
    /// </summary>
    public class DataPackDefault : IDataPack
    {
        private const int headLen = 5;
        private List<byte> m_listBuf = new List<byte>();
        private Queue<byte[]> m_queData = new Queue<byte[]>();

        public byte[] Pack(byte[] data, bool isEnc)
        {
            byte[] buffer = new byte[headLen + data.Length];
            Array.Copy(BitConverter.GetBytes(data.Length), buffer, 4);
            buffer[4] = (byte)(isEnc ? 1 : 0);
            Array.Copy(data, 0, buffer, headLen, data.Length);
            return buffer;
        }

        public int PushData(byte[] buf, int len)
        {
            m_listBuf.AddRange(new ArraySegment<byte>(buf, 0, len));
            while (m_listBuf.Count >= headLen)
            {
                // Example: bytes 03 00 00 00 01 followed by three payload bytes form one frame. If
                // only two payload bytes are buffered, the loop waits for more.
                int dataLen = m_listBuf[0] | m_listBuf[1] << 8 | m_listBuf[2] << 16 | m_listBuf[3] << 24;
                if (m_listBuf.Count < headLen + dataLen)
                {
                    break;
                }
                // Only the payload is queued; the flag byte is dropped.
                m_queData.Enqueue(m_listBuf.GetRange(headLen, dataLen).ToArray());
                m_listBuf.RemoveRange(0, headLen + dataLen);
            }
            return m_queData.Count;
        }

        public byte[] GetData()
        {
            // Queue.Dequeue throws when the queue is empty, so check the count PushData returns
            // first.
            return m_queData.Dequeue();
        }
    }
}
