/*
 * Holds one HTTP POST request and drives it through a CSimpleHttp object. Send builds the
 * connection; IsLoaded and IsTimeOut are polled to tell when it has finished, failed or run too
 * long; GetResMsg, GetResBytes and GetError read the outcome. The request string is the primary
 * URL, message and extra data joined. For POST, the part from '?' onward is cut from the URL, and
 * the message plus extra data go as the body. The retry flag switches Send to the backup address
 * pair. CancelRequest and CancelSend drop the CSimpleHttp object, which makes IsStarLoad return
 * false.
 */
using UnityEngine;
using PokerCommon.Net;


namespace PokerCommon.Net
{
    public class CHttpRequest
    {
        private const string TAG = "CHttpRequest ";

        /// <summary>
        /// Caller-supplied ID, returned by both GetUniqueID and GetReqID.
        /// </summary>
        protected long m_iReqID;
        /// <summary>
        /// Later cut at its first '?' by Send and GetUrl_Prefix; ReSend rebuilds it from the backup
        /// URL and message only.
        /// </summary>
        protected string m_strReqMsg;
        public CSimpleHttp m_cSimpleHttp;
        /// <summary>
        /// Whole seconds of realtimeSinceStartup at the last Send, truncated by the int cast;
        /// CancelSend sets it to 0.
        /// </summary>
        protected int m_iSendTime;
        /// <summary>
        /// Compared in seconds by IsTimeOut, where 0 or less turns the check off; it is also passed
        /// to CSimpleHttp as ConnectTimeOut.
        /// </summary>
        protected int m_iTimeOut;
        protected string m_strError;

        //全路径
        protected string m_strURL;
        //全路径
        protected string m_strURL2;

        //URL中主机地址部分
        private string url_Init;
        private string urlBackup_Init;
        //本地DNS 原始主机地址部分
        private string host_InitUrl;
        /// <summary>
        /// Send passes url_Init and host_InitUrl to AsyncVisit normally, and the two Backup fields
        /// instead once m_bRetry is set.
        /// </summary>
        private string host_InitUrlBackup;

        protected string m_strMsg;
        protected int m_iMsgType;
        protected string m_otherData;

        /// <summary>
        /// Cached copy filled by GetResBytes; once set it is returned on every later call.
        /// </summary>
        protected byte[] m_sResBytes;

        // 上一次TryConnectMaxCount 次仍然连接失败
        public int m_iTryConnectMaxCount = 3;

        /// <summary>
        /// Number of Send calls. IsLoaded asks for an immediate resend on error while this is at
        /// most m_iTryConnectMaxCount. With a maximum of 3, errors after sends 1 to 3 give -1, and
        /// an error after send 4 gives 1.
        /// </summary>
        public int m_iAlreadyTryConnect;

        //是否开始试用备用地址访问服务器
        public bool m_bRetry = false;

        protected string m_sDplusIP = null;

        public MyTask resultObj_Http = null;
        public bool isSending = false;

        public CHttpRequest(string url,string url2, string msg, 
                                long lRequestID,
                                int iMsgType,
                                string otherData,
                                int iDelayMaxTime,
                                int maxCount_TryCon,
                                string dplusip,
                                string url_Init,
                                string host_InitUrl,
                                string urlBackup_Init,
                                string host_InitUrlBackup)
        {
            m_strURL = url;
            m_strURL2 = url2;

            m_strMsg = msg;
            m_iReqID = lRequestID;
            m_iMsgType = iMsgType;
            m_otherData = otherData;
            m_iTimeOut = iDelayMaxTime;

            m_iTryConnectMaxCount = maxCount_TryCon;
            m_iAlreadyTryConnect = 0;

            m_cSimpleHttp = null;
            m_bRetry = false;

            // Joined with no separator.
            m_strReqMsg = url + msg + otherData;

            m_sDplusIP = dplusip;

            this.url_Init = url_Init;
            this.host_InitUrl = host_InitUrl;
            this.urlBackup_Init = urlBackup_Init;
            this.host_InitUrlBackup = host_InitUrlBackup;
        }

        public void Send()
        {
            // A fresh CSimpleHttp for each send, so a retry never reads the previous attempt's
            // result or error.
            m_cSimpleHttp = new CSimpleHttp(m_iMsgType);
            string strData = m_strMsg + m_otherData;

            if (CPrint.isPrint)
            {
                Debug.LogWarning(TAG + "使用POST方式 m_iMsgType=" + CTools.IntTo0xStr(m_iMsgType));
            }

            m_cSimpleHttp.Connection = ConnectionType.POST;

            m_cSimpleHttp.ConnectTimeOut = m_iTimeOut;
            // Cleared first; only a retry sets Host, to the primary URL's host name, while a
            // normal send passes DplusIP instead.
            m_cSimpleHttp.Host = null;
            
            if (m_bRetry)
            {
                System.Uri uri = new System.Uri(m_strURL);
                m_cSimpleHttp.Host = uri.Host;
            }
            else 
            {
                m_cSimpleHttp.DplusIP = m_sDplusIP;
            }

            string strURL = m_strReqMsg;
            //如果是POST请求则不传参数
            if (m_cSimpleHttp.Connection == ConnectionType.POST)
            {
                // Everything from the first '?' on is dropped from the URL, because the message
                // and extra data travel as the body in postStr_Hex.
                int iPos = m_strReqMsg.IndexOf("?");
                strURL = m_strReqMsg.Substring(0, iPos);
            }

            m_cSimpleHttp.postStr_Hex = strData;
            // Stored as whole seconds. A send at 12.7 records 12, so a 10-second timeout fires
            // once realtime passes 22.
            m_iSendTime = (int)Time.realtimeSinceStartup;
            // Counted before the visit starts, so the first send makes it 1.
            m_iAlreadyTryConnect++;

            // Normal sends use the primary base URL and host; a retry swaps in the backup pair.
            string url_init = this.url_Init;
            string host_InitUrl = this.host_InitUrl;
            if (m_bRetry)
            {
                host_InitUrl = this.host_InitUrlBackup;
                url_init = this.urlBackup_Init;
            }
            if (CPrint.isPrint)
            {
                string sDebug = "CHttpRequest Send() act=" + CTools.IntTo0xStr(m_iMsgType) +
                                ",发送次数=" + m_iAlreadyTryConnect + "," + m_iTryConnectMaxCount + ",是否使用备用地址=" + m_bRetry +
                                "\r\n,host_InitUrl=" + this.host_InitUrl + ",url_Init=" + url_Init +
                                "\r\n,host_InitUrlBackup=" + host_InitUrlBackup + ",urlBackup_Init=" + urlBackup_Init +
                                "\r\n,url_Last=" + strURL +
                                ",dataLen=" + strData.Length + ",methodType=" + m_cSimpleHttp.Connection;
                if (CPrint.isPrint)
                {
                    Debug.LogWarning(sDebug);
                }
            }
            // Starts the request without waiting for it; IsLoaded polling finds when it completes.
            m_cSimpleHttp.AsyncVisit(url_init, strURL, host_InitUrl);
        }

        /// <summary>
        /// Cancels and drops the active request object, then records a timeout message. With the
        /// object gone, GetError reports that message. Exceptions from cancelling are logged and
        /// swallowed.
        /// </summary>
        public void CancelRequest()
        {
            if (m_cSimpleHttp != null)
            {
                try
                {
                    m_cSimpleHttp.CancelRequest();
                }
                catch (System.Exception e)
                {
                    if (CPrint.isPrint)
                    {
                        Debug.LogWarning(TAG + "CancelRequest() " + m_strReqMsg + e.Message + " cancelled");
                    }
                }
                m_cSimpleHttp = null;
                m_strError = "request is timeout.";
            }
        }

        public bool IsStarLoad()
        {
            if (m_cSimpleHttp != null)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Returns 0 while not started or still in progress, -1 when the request failed and another
        /// attempt is allowed, and 1 when done. A 1 can still carry an error from GetError once the
        /// tries are used up.
        /// </summary>
        public int IsLoaded()
        {
            if (m_cSimpleHttp == null)
            {
                return 0;
            }
            else if (m_cSimpleHttp.isDone == false)
            {
                return 0;
            }
            //发生了错误
            else if (GetError() != null)
            {
                Debug.LogError(TAG + "msgType=" + CTools.IntTo0xStr(m_iMsgType) +
                                                ",error=" + GetError());

                if (m_iAlreadyTryConnect <= m_iTryConnectMaxCount)
                {
                    //马上重发
                    return -1;
                }
            }
            return 1;
        }

        /// <summary>
        /// An empty string, not null, when no request object exists.
        /// </summary>
        public string GetResMsg()
        {
            if (m_cSimpleHttp != null)
            {
                return m_cSimpleHttp.text;
            }
            return string.Empty;
        }

        /// <summary>
        /// 响应数据流的副本
        /// </summary>
        /// <returns></returns>
        public byte[] GetResBytes()
        {
            // Copies once, on the first call that finds response bytes. Before data arrives it
            // returns null; afterwards the copy is kept even if the request object is dropped.
            if (this.m_sResBytes == null && 
                this.m_cSimpleHttp != null &&
                this.m_cSimpleHttp.bytes != null)
            {
                this.m_sResBytes = new byte[this.m_cSimpleHttp.bytes.Length];
                System.Array.Copy(this.m_cSimpleHttp.bytes, this.m_sResBytes, this.m_sResBytes.Length);
            }
            return this.m_sResBytes;
        }

        public int GetMsgType()
        {
            return m_iMsgType;
        }

        public long GetUniqueID()
        {
            return m_iReqID;
        }

        public int GetTimeOut()
        {
            return m_iTimeOut;
        }

        public string GetURL()
        {
            return m_strURL;
        }

        public string GetURL2()
        {
            return m_strURL2;
        }

        /// <summary>
        /// Same cut as Send's POST URL: the request string up to its first '?'.
        /// </summary>
        public string GetUrl_Prefix()
        {
            string strURL = m_strReqMsg;
            int iPos = m_strReqMsg.IndexOf("?");
            strURL = m_strReqMsg.Substring(0, iPos);
            return strURL;
        }

        public string GetMsgContent()
        {
            return m_strMsg;
        }

        public long GetReqID()
        {
            return m_iReqID;
        }

        /// <summary>
        /// The request object's error while one exists; otherwise the stored message, set by
        /// CancelRequest and cleared by CancelSend.
        /// </summary>
        public string GetError()
        {
            if (m_cSimpleHttp != null)
            {
                return m_cSimpleHttp.error;
            }
            return m_strError;
        }

        /// <summary>
        /// Measured from the last Send in whole seconds, and false whenever m_iTimeOut is 0 or
        /// negative.
        /// </summary>
        public bool IsTimeOut()
        {
            if (m_iTimeOut > 0 && Time.realtimeSinceStartup - m_iSendTime > m_iTimeOut)
            {
                if (CPrint.isPrint)
                {
                    Debug.LogWarning(TAG + "请求 " + CTools.IntTo0xStr(m_iMsgType) +
                                        " 超时, 开始发送时间=" + m_iSendTime +
                                        ", 当前时间=" + Time.realtimeSinceStartup +
                                        ", 超时标准=" + m_iTimeOut);
                }
                return true;
            }
            return false;
        }

        /// <summary>
        /// When NeedReSend allows it, logs the switch and rebuilds the request string from the
        /// backup URL and message. It then drops the old request object and sends again with
        /// m_bRetry set; Send still appends the extra data to the body.
        /// </summary>
        public void ReSend()
        {
            if (NeedReSend())
            {
                string sDebug = TAG + "开始使用备用地址重新发送,urlBackup" + m_strURL2 + ",url=" + m_strURL;
                CTools.writeLog(CGameSet.resFullPath, GameLog.GetLogFileName("Net_"), sDebug, false);

                
                this.m_strReqMsg = m_strURL2 + m_strMsg;

                this.m_cSimpleHttp = null;
                this.m_bRetry = true;

                Send();
            }
        }

        public bool NeedReSend()
        {
            return false;
        }

        /// <summary>
        /// 取消正在发送的请求
        /// </summary>
        public void CancelSend()
        {
            // Unlike CancelRequest, exceptions are discarded silently and the error is cleared, so
            // GetError returns null afterwards.
            if (this.m_cSimpleHttp != null)
            {
                try
                {
                    this.m_cSimpleHttp.CancelSend();
                }
                catch (System.Exception)
                {
                }
                this.m_cSimpleHttp = null;
            }
            this.m_strError = null;
            this.m_iSendTime = 0;
        }

        public bool isOver = false;
    }
}
