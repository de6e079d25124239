/*
 * Wraps socket connection status changes as a type string plus a detail object. Building a
 * SocketStatusInfo for a failed link or a socket error also writes a log line at once.
 * SocketDetailInfo carries the action code, address, port, error text and proxy index, and can
 * join them into one pipe-separated string. BaseErrorInfo pairs a received packet with its request
 * type.
 */
using System;
using PokerCommon.Net.Interface;

namespace PokerCommon.Net.Interface
{
    //用于socket连接过程中状态改变的封装，并根据状态进行处理
    public class SocketStatusInfo
    {
        public const string SOCKET_LINK_SUCCESS = "socketLinkSuccess";    //socket连接成功
        public const string SOCKET_NOT_LINK = "socketNotLink";            //socket连接失败
        public const string SOCKET_ERROR = "socketError";                //socket发生错误
        public const string SOCKET_CLOSE = "socketClose";                //socket关闭(正常关闭)
        public const string SUCCESS_D_PLUS = "successDPlus";            //successDPlus
        public const string SOCKET_PROXY = "socketProxy";                //Socket代理连接
        public const string SOCKET_NORMAL = "socketNormal";                //Socket用户输入IP,端口连接
        public const string SOCKET_NULL_PROXY = "socketNullProxy";        //Socket代理IP号为空

        public string m_strMsgType;        //类型
        public object m_content;        //内容

        /// <summary>
        /// strMsgType must not be null, because Equals is called on it. Any string is stored, not
        /// only the constants above.
        /// </summary>
        public SocketStatusInfo(string strMsgType, SocketDetailInfo content)
        {
            this.m_strMsgType = strMsgType;
            this.m_content = content;
            //连接失败  连接错误进行处理
            if (m_strMsgType.Equals(SOCKET_NOT_LINK) || m_strMsgType.Equals(SOCKET_ERROR))
            {
                // Only these two types read content, so here it must be non-null. Other types may
                // pass null. The "Net_" prefix picks the log file under CGameSet.resFullPath.
                string msg = content.otherInfo;
                CTools.writeLog(CGameSet.resFullPath, GameLog.GetLogFileName("Net_"), msg);	//写日志
            }
        }
    }

    //封装socket详细信息，主要用于错误日志记录，故实现几个字段类型是string
    public class SocketDetailInfo
    {
        int netAct;        //当前Socket所做的动作进行Act值的改变
        string ipStr;    //ip
        int port;        //port
        string errorInfo;    //错误信息
        public string otherInfo;    //其他信息
        /// <summary>
        /// The constructor never sets proxyIndex, so it stays 0 unless a caller assigns it
        /// afterwards.
        /// </summary>
        public int proxyIndex;        //当前Proxy索引值

        public SocketDetailInfo(int _act, string _ipStr, int _port, string _errorInfo, string _otherInfo)
        {
            netAct = _act;
            ipStr = _ipStr;
            port = _port;
            errorInfo = _errorInfo;
            otherInfo = _otherInfo;
        }

        //将详细信息拼接到一个字符串中
        public string JointToStr()
        {
            return CTools.IntTo0xStr(netAct) + "|" + ipStr + "|" + port + "|" + errorInfo + "|" + otherInfo + "|" + proxyIndex;
        }

        //详细信息按顺序对应的索引
        public enum Index_NetInfo
        {
            Index_NetAct = 0,
            Index_IpStr,
            Index_Port,
            Index_ErrorInfo,
            Index_OtherInfo
        }
    }


    //用于处理错误状态下，返回int类型结果
    public class BaseErrorInfo
    {
        public const string BASE_ERROR_INFO = "baseErrorInfo";        //错误信息码

        public byte[] data;            //接收到的数据包
        public int reqType;            //请求协议类型

        public BaseErrorInfo(byte[] data, int reqType)
        {
            this.data = data;
            this.reqType = reqType;
        }
    }
}
