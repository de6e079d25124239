/*
 * Implements IDispatcher over HTTP. SendMsgNew turns a message into hex text and appends a
 * CHttpRequest to the list. Update runs once per frame and drives only the head of that list. When
 * the head succeeds or makes its last timeout, it is removed, SetResult fills its MyTask, and the
 * task goes to the queue that GetMsg_New reads. Init and Connect must both run before SendMsgNew,
 * because they set the fields it uses. The socket-only members return null or false, or do
 * nothing.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using PokerCommon.Net.Interface;
using PokerUtil;
using UnityNewBase;

namespace PokerCommon.Net.HttpImpl
{
    /// <summary>
    /// A message center's HTTP link. Requests go one at a time, in order, through CHttpRequest:
    /// the primary address first, then the backup on each resend (error or timeout), up to
    /// maxCount_TryConnect resends. Each finished request's MyTask is queued for GetMsg_New.
    /// Request body: hex of Encrypt(act (2 bytes) + payload); reply: hex of
    /// Encrypt(act + result byte + UTF-8 text).
    /// </summary>
    public class HttpDispatcher : MonoBehaviour, IDispatcher
    {
        private const string TAG = "HttpDispatcher ";
        //超时 秒
        private const int timeOut = 10;
        private const int maxCount_TryConnect = 2;

        private string m_strURL;
        private string m_strBakURL;
        private IAesDec m_aesDec;
        private IHttpDataPack m_httpData;
        private ILogicDataPack m_logicData;
        /// <summary>
        /// Increases by one per send; the value is cast to int and returned as the request id.
        /// </summary>
        private long m_lReqID;
        private List<CHttpRequest> list_Request = new List<CHttpRequest>();
        private Queue<MyTask> m_queResult = new Queue<MyTask>();

        public void Init(string msgCenterKey, IAesDec aesDec, IHttpDataPack httpDataPack, ILogicDataPack logicDataPack)
        {
            m_aesDec = aesDec;
            m_httpData = httpDataPack;
            m_logicData = logicDataPack;
        }

        public bool Connect(string strUrl, string strBakUrl)
        {
            m_strURL = strUrl;
            // With no backup URL, the primary URL doubles as the backup, so every resend goes to
            // the same address.
            m_strBakURL = string.IsNullOrEmpty(strBakUrl) ? strUrl : strBakUrl;
            return true;
        }

        public bool Connect(string strHost, uint iPort, AsyncCallback callBack)
        {
            // Connecting by host and port is not used for HTTP, so this always returns false.
            return false;
        }

        public int SendMsgNew(object sendData, int act, MyTask resultObj)
        {
            byte[] data;
            if (sendData is byte[])
            {
                byte[] tmpData = sendData as byte[];
                // The payload is copied two bytes in, which leaves two zero bytes at the front
                // when Pack(data, act) is called.
                data = new byte[tmpData.Length + 2];
                Array.Copy(tmpData, 0, data, 2, tmpData.Length);
            }
            else
            {
                // Data that is not a byte array is marshalled as a struct through XConvert.
                data = XConvert.ToByte(sendData);
            }
            m_logicData.Pack(data, act);
            // The steps run in order: logic pack, then encrypt, then text encoding. SetResult
            // undoes them in reverse order.
            string msg = m_httpData.Pack(m_aesDec.Encrypt(data));
            GameLog.Log_Flow(TAG, act, 1, msg.Length);

            m_lReqID++;
            // CHttpRequest cuts the request at '?' and posts msg as the body.
            CHttpRequest req = new CHttpRequest(m_strURL + "?", m_strBakURL + "?", msg, m_lReqID, act, string.Empty, timeOut, maxCount_TryConnect,
                null, CSimpleHttp.GetUrlInit(m_strURL), new Uri(m_strURL).Host, CSimpleHttp.GetUrlInit(m_strBakURL), new Uri(m_strBakURL).Host);
            // The task travels with the request until it completes, and it is queued only if it is
            // non-null.
            req.resultObj_Http = resultObj;
            list_Request.Add(req);
            return (int)m_lReqID;
        }

        void Update()
        {
            if (list_Request.Count == 0)
            {
                return;
            }
            // Only the first request is examined, so a slow request holds back every request
            // behind it.
            CHttpRequest req = list_Request[0];
            if (!req.isSending)
            {
                req.isSending = true;
                req.Send();
                // Sending starts on one frame, and its status is first checked on the next frame.
                return;
            }
            int loaded = req.IsLoaded();
            bool isTimeOut = loaded == 0 && req.IsTimeOut();
            // In this code, IsLoaded returns -1 for an error, 0 while pending and 1 when done. An
            // error always causes a resend. A timeout causes a resend only while
            // m_iAlreadyTryConnect has not passed m_iTryConnectMaxCount.
            if (loaded == -1 || (isTimeOut && req.m_iAlreadyTryConnect <= req.m_iTryConnectMaxCount))
            {
                req.CancelSend();
                req.m_bRetry = true;
                req.Send();
            }
            else if (loaded == 1 || isTimeOut)
            {
                // Reached on success or on a timeout once the resends are used up. A timed-out
                // request is cancelled before it is dropped.
                if (isTimeOut)
                {
                    req.CancelRequest();
                }
                list_Request.RemoveAt(0);
                if (req.resultObj_Http != null)
                {
                    SetResult(req, req.resultObj_Http);
                    m_queResult.Enqueue(req.resultObj_Http);
                }
            }
        }

        private void SetResult(CHttpRequest req, MyTask task)
        {
            // The task starts as NET_FAIL with the request's error text. A null error means a
            // reply arrived, and the reply is then decoded.
            task.result = CNetResult.NET_FAIL;
            task.dataStr = req.GetError();
            if (task.dataStr != null)
            {
                return;
            }
            try
            {
                byte[] data = m_aesDec.Decrypt(m_httpData.UnPack(req.GetResMsg()));
                GameLog.Log_Flow(TAG, task.act, 2, data.Length);
                m_logicData.UnPack(data);
                // This assumes m_logicData is an HttpLogicDataPackDefault; if the cast fails, the
                // catch handles it like any decode error.
                HttpLogicDataPackDefault logicData = (HttpLogicDataPackDefault)m_logicData;
                task.result = logicData.result;
                task.dataStr = logicData.dataStr;
                // dataBytes gets the whole decrypted array that was passed to UnPack, not only the
                // text.
                task.dataBytes = data;
            }
            catch (Exception e)
            {
                // FAIL, as opposed to NET_FAIL, marks a reply that arrived but could not be
                // decoded.
                task.result = CNetResult.FAIL;
                task.dataStr = e.Message;
            }
        }

        public MyTask GetMsg_New()
        {
            // Returns null when nothing is waiting. Each call returns one finished task, in the
            // order they completed.
            return m_queResult.Count > 0 ? m_queResult.Dequeue() : null;
        }

        public bool IsHaveActSend(int act)
        {
            // Covers both waiting and in-flight requests, since a request stays in the list until
            // it is done.
            return list_Request.Exists(r => r.GetMsgType() == act);
        }

        //http当前是否在等待返回消息
        public bool IsSending()
        {
            // Only tasks with needWaitResult count, so requests may still be queued while this
            // returns false.
            return list_Request.Exists(r => r.resultObj_Http != null && r.resultObj_Http.needWaitResult);
        }

        public Decompression GetMsg()
        {
            return null;
        }

        public SocketStatusInfo GetSocketStatus()
        {
            return null;
        }

        public bool IsConnect()
        {
            // True once Connect has set a primary URL; no network check is made.
            return !string.IsNullOrEmpty(m_strURL);
        }

        public void Close()
        {
            foreach (CHttpRequest req in list_Request)
            {
                req.CancelSend();
            }
            // Pending tasks are dropped without a result, so GetMsg_New never returns them.
            list_Request.Clear();
        }

        public void SetProxyServerInfo(List<string> proxyIpArr, List<int> proxyPortArr, string aimIp, int aimPort)
        {
        }

        public void ReProxyConnect()
        {
        }
    }
}
