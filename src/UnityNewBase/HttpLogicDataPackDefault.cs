using System.Text;
using PokerCommon.Net.Defaultimpl;
using PokerCommon.Net.Interface;

namespace UnityNewBase
{
    /// <summary>
    /// http消息头: the act in the first 2 bytes (little-endian), as LogicDataPackDefault; a reply
    /// then carries a result byte and UTF-8 text, which UnPack keeps in result and dataStr.
    /// </summary>
    public class HttpLogicDataPackDefault : LogicDataPackDefault, ILogicDataPack
    {
        public int result;
        public string dataStr;

        public HttpLogicDataPackDefault() : this(0, string.Empty)
        {
        }

        public HttpLogicDataPackDefault(int result, string dataStr)
        {
            this.result = result;
            this.dataStr = dataStr;
        }

        public new int UnPack(byte[] data)
        {
            result = data[2];
            dataStr = Encoding.UTF8.GetString(data, 3, data.Length - 3);
            return base.UnPack(data);
        }
    }
}
