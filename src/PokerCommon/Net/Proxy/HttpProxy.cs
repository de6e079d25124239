/*
 * Tunnels a socket through an HTTP proxy. Call Init to clear the success flag, SetConnectInfo to
 * store the target, then SendConnectInfo to get the CONNECT bytes to write. Each reply is passed
 * to JudgeConnectInfoSuccess. Once a 200 status line is seen, the flag stays set until Init runs
 * again.
 */
using UnityEngine;
using System.Text;
using PokerCommon.Net.Interface;

namespace PokerCommon.Net.Proxy
{
    ///<summary>代理服务</summary>
    public class HttpProxy :IProxy
    {
        private const string TAG = "HttpProxy ";

        string aimIp;
        int aimPort;
        private bool m_bSuccess;

        public HttpProxy()
        {
            
        }

		///<summary>初始化参数</summary>
        public void Init()
        {
            m_bSuccess = false;
        }

        ///<summary>设置连接参数 ip为服务器ip 端口为服务器端口</summary>
        public void SetConnectInfo(string ip,int iPort)
        {
            aimIp = ip;
            aimPort = iPort;
        }

        ///<summary>发送指定数据</summary>
        public byte[] SendConnectInfo()
        {
            string aimResult = "CONNECT " + aimIp + ":" + aimPort + " HTTP/1.1\r\n\r\n";

            if (CPrint.isPrint)
            {
                Debug.Log("HttpProxy aimResult:"+aimResult);
            }

            return Encoding.UTF8.GetBytes(aimResult);
        }

        ///<summary>返回数据连接状态</summary>
        /**
         * 返回数据连接状态
         * 
         * @return 0:数据不匹配
         * 1:数据匹配,进行进一步连接
         * 2:连接成功 
         * 
         * */
        public int JudgeConnectInfoSuccess(byte[] data)
        {
            string str = Encoding.UTF8.GetString(data);

            if (CPrint.isPrint)
            {
                Debug.Log("HttpProxy receiveStr:" + str);
            }

            // After success has been recorded, any later data returns 2 without being inspected.
            if (m_bSuccess)
            {              
                return 2;
            }

            // A 200 status line of HTTP/1.0 or HTTP/1.1 matches, whatever its reason text.
            if (System.Text.RegularExpressions.Regex.IsMatch(str, @"HTTP/1\.[01] 200\b"))
            {
                // The first matching reply returns 1, not 2. A line such as "HTTP/1.1 2000" fails
                // to match, because \b needs a boundary after "200".
                m_bSuccess = true;
                return 1;
            }

            // A refusal such as "HTTP/1.1 407" returns 0 and leaves the flag clear.
            return 0;
        }

        ///<summary>返回当前连接状态</summary>
        ///<returns>返回连接结果 0为失败 1为继续 2为成功</returns>
        public int GetConnectStatus()
        {
            // This method never returns 1, only 2 or 0.
            if (m_bSuccess)
            {
                return 2;
            }
            return 0;
        }

    }
}
