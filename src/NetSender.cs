/*
 * Sends binary HTTP requests either on queued worker threads or synchronously on the caller's
 * thread. HttpSend wraps a request in a Sender and enqueues it under lockSenderArr, starting a
 * thread only when the Sender lands at the head; each Sender, after finishing, dequeues the head
 * and starts the next, so queued requests run one after another. Async results travel as MyTask
 * objects to MyTaskRunner, whose polling pass invokes the callbacks. lastSender remembers a
 * request that HttpReSend can queue again.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Threading;
using UnityEngine;

/// <summary>
/// 网络发送者
/// 异步网络请求
/// 数据格式
/// 请求客户端->服务器 字节数组data
/// 请求服务器->客户端 1字节整形状态status + 字节数组data
/// </summary>
public class NetSender
{
    private const string TAG = "NetSender ";

    private static NetSender instance;

    /// <summary>
    /// Retries allowed after the first failed attempt; with 1, a request that keeps throwing is
    /// attempted twice, 1500 ms apart, before NET_FAIL.
    /// </summary>
    public static int tryMaxAmount = 1;
    /// <summary>
    /// HttpWebRequest.Timeout in milliseconds, shared by both send paths.
    /// </summary>
    private static int timeout = 10 * 1000;//10S
    /// <summary>
    /// CTools.GetTime_Local value taken after the last synchronous response; it is 0 until then,
    /// which skips the pacing wait.
    /// </summary>
    private long preSendTime;
    /// <summary>
    /// Set to each new Sender and, when a Sender finishes, to the new queue head; HttpReSend reads
    /// it under the same lock.
    /// </summary>
    private Sender lastSender;
    /// <summary>
    /// The head is the running request; it stays queued until its run ends, which is how later
    /// requests know to wait.
    /// </summary>
    private Queue<Sender> senderArr = new Queue<Sender>();
    private object lockSenderArr = new object();
    private int minDelay = 20;

    /// <summary>
    /// One queued request; the callback and debugTable pass unchanged into every MyTask it
    /// produces.
    /// </summary>
    private class Sender
    {
       NetSender netSender;
       string address;
       int act;
       byte[] sendBytes;
       Callback<int, int, string, byte[], object> handler;//回调函数
       object debugTable;

        public Sender(NetSender netSender,string address, int act, byte[] sendBytes, Callback<int, int, string, byte[], object> handler,
            object debugTable)
        {
            this.netSender = netSender;
            this.address = address;
            this.act = act;
            this.sendBytes = sendBytes;
            this.handler = handler;
            this.debugTable = debugTable;
        }

        public void start()
        {
            Thread thread = new Thread(run);
            thread.Start();
        }

        /// <summary>
        /// Each loop pass is one attempt; every branch that produces a result breaks out, and only
        /// an exception sets reConnect to try again.
        /// </summary>
        private void run()
        {
            byte tryAmount = 0;
            while (true)
            {
                bool reConnect = false;
                try
                {
                    // A new request object is built per attempt because a HttpWebRequest serves
                    // only one request.
                    System.Net.HttpWebRequest req = (System.Net.HttpWebRequest)System.Net.WebRequest.Create(address);
                    req.Timeout = NetSender.timeout;
                    req.ContentType = "application/octet-stream";
                    // A null body means GET; otherwise ContentLength is set before the request
                    // stream is opened and the bytes are written as POST.
                    if (sendBytes != null)
                    {
                        req.Method = "POST";
                        req.ContentLength = sendBytes.Length;
                        using (Stream stream = req.GetRequestStream())
                        {
                            stream.Write(sendBytes, 0, sendBytes.Length);
                            stream.Close();
                        }
                    }
                    else {
                        req.Method = "GET";
                    }
                    // GetResponse throws a WebException for error statuses such as 404, so those
                    // usually reach the catch and are retried instead of taking the non-OK branch.
                    var resp = (System.Net.HttpWebResponse)req.GetResponse();
                    System.Net.HttpStatusCode state = resp.StatusCode;
                    if (state == System.Net.HttpStatusCode.OK)
                    {
                        using (Stream stream = resp.GetResponseStream())
                        {
                            // The whole body is copied in 4096-byte chunks until Read returns 0.
                            byte[] buf = new byte[4096];
                            MemoryStream ms = new MemoryStream();
                            int length = 0;
                            while ((length = stream.Read(buf, 0, buf.Length)) > 0)
                            {
                                ms.Write(buf, 0, length);
                            }
                            stream.Close();

                            byte[] ret = ms.ToArray();
                            // An empty body yields FAIL with a fixed message and ends the loop
                            // without a retry.
                            if (ret == null || ret.Length <= 0)//返回结果为空
                            {
                                if (handler != null)
                                {
                                    MyTask rtask = new MyTask();
                                    rtask.act = act;
                                    rtask.result = CNetResult.FAIL;
                                    rtask.dataStr = "返回数据为空";
                                    rtask.objEx_Debug = debugTable;
                                    rtask.callback = handler;
                                    MyTaskRunner.getInstance().AddTask(rtask);
                                }
                                break;
                            }
                            // The first byte is the status key and the rest is UTF-8 text: a
                            // three-byte body [k, 0x68, 0x69] gives key k and text "hi", while a
                            // one-byte body gives empty text.
                            int returnResultKey = ret[0];
                            string returnStr = string.Empty;

                            if (ret.Length > 1)
                            {
                                byte[] strData = new byte[ret.Length - 1];
                                Array.Copy(ret, 1, strData, 0, ret.Length - 1);
                                returnStr = Encoding.UTF8.GetString(strData);
                            }
                            else
                            {
                                returnStr = string.Empty;
                            }

                            // Any key other than CNetResult.SUCCESS is reported as FAIL with the
                            // same text; dataBytes is never filled on this path.
                            if (returnResultKey == CNetResult.SUCCESS)
                            {
                                if (handler != null)
                                {
                                    MyTask rtask = new MyTask();
                                    rtask.act = act;
                                    rtask.result = CNetResult.SUCCESS;
                                    rtask.dataStr = returnStr;
                                    rtask.objEx_Debug = debugTable;
                                    rtask.callback = handler;
                                    MyTaskRunner.getInstance().AddTask(rtask);
                                }
                            }
                            else
                            {
                                if (handler != null)
                                {
                                    MyTask rtask = new MyTask();
                                    rtask.act =act;
                                    rtask.result = CNetResult.FAIL;
                                    rtask.dataStr = returnStr;
                                    rtask.objEx_Debug = debugTable;
                                    rtask.callback = handler;
                                    MyTaskRunner.getInstance().AddTask(rtask);
                                }
                            }
                            break;
                        }
                    }
                    else
                    {
                        // A response whose status is other than OK is reported once as NET_FAIL
                        // with the status in the text, without retrying.
                        if (handler != null)
                        {
                            MyTask rtask = new MyTask();
                            rtask.act = act;
                            rtask.result = CNetResult.NET_FAIL;

                            rtask.dataStr = "联网失败，状态码=" + state;

                            rtask.objEx_Debug = debugTable;
                            rtask.callback = handler;
                            MyTaskRunner.getInstance().AddTask(rtask);
                        }
                        break;
                    }
                }
                catch (System.Exception e)
                {
                    // tryAmount here is the number of retries already made, 0 on the first
                    // failure.
                    string errStr = "NetSender 联网异常，第" + tryAmount + "次联网失败，异常信息=" + e + "，act=" + act + "，address=" + address;
                    Debug.LogError(errStr);

                    reConnect = true;//继续重新连接
                }
                if (reConnect)
                {
                    // No retry during an initiated disconnect; the handler gets NET_FAIL. A throw
                    // here would bypass the dequeue below and stall the queue.
                    if (tryAmount < tryMaxAmount && !SocketClient2.getInstance().isInitiativeDisconnect)
                    {
                        tryAmount++;
                        Debug.LogWarning("NetSender 1500毫秒后第" + tryAmount + "次重新联网");
                        Thread.Sleep(1500);
                    }
                    else
                    {
                        if (handler != null)
                        {
                            MyTask rtask = new MyTask();
                            rtask.act = act;

                            rtask.result = CNetResult.NET_FAIL;
                            rtask.dataStr = "联网超时，请重试";

                            rtask.objEx_Debug = debugTable;
                            rtask.callback = handler;
                            MyTaskRunner.getInstance().AddTask(rtask);
                        }
                        break;
                    }
                }
            }

            //移除当前请求，启动队列中的下一个请求
            lock (netSender.lockSenderArr)
            {
                // Runs after every exit from the loop and removes the head, which is this Sender;
                // the next queued request then starts on its own thread and becomes lastSender.
                netSender.senderArr.Dequeue();
                if (netSender.senderArr.Count > 0)
                {
                    netSender.lastSender = netSender.senderArr.Peek();
                    if (netSender.lastSender != null)
                    {
                        netSender.lastSender.start();
                    }
                }
            }

        }
    }

    /// <summary>
    /// Created lazily on the first call.
    /// </summary>
    public static NetSender getInstance()
    {
        if (instance == null)
        {
            instance = new NetSender();
        }
        return instance;
    }
    /// <summary>
    /// Queues the same Sender object again, so on completion its callback is invoked a second time
    /// with the same act and debugTable.
    /// </summary>
    public void HttpReSend()
    {
        lock (lockSenderArr)
        {
            if (lastSender != null)
            {
                senderArr.Enqueue(lastSender);
                // Started here only if the queue was empty; a sender still in flight runs it again
                // when it finishes.
                if (senderArr.Count == 1)
                {
                    lastSender.start();
                }
            }
        }
    }

    /// <summary>
    /// The stream is turned into bytes once here, and a null dos sends a GET. MyTaskRunner is set
    /// up before the worker thread needs it.
    /// </summary>
    public void HttpSend( string address,int act, DataOutputStream dos, Callback<int, int, string, byte[],object> handler,
        object debugTable )
    {
        byte[] data = null;
        if (dos != null)
        {
            data = dos.toByteArray();
        }
        MyTaskRunner.checkAndInit();

        lock (lockSenderArr)
        {
            lastSender = new Sender(this,address, act, data, handler, debugTable);
            senderArr.Enqueue(lastSender);//放入队列尾部
            // The head equals the new Sender only when the queue was empty before, so only then is
            // a thread started here.
            if (senderArr.Peek().Equals(lastSender))//队列头部就是当前请求时立即启动
            {
                lastSender.start();//启动线程
            }
        }
    }
    /// <summary>
    /// 同步HTTP发送
    /// </summary>
    /// <param name="act"> 操作符 </param>
    /// <param name="dos"> 发送数据的流 </param>
    /// <returns> the returnType is  ReturnValue  object </returns>
    public ReturnValue HttpSendSync(string address,int act, DataOutputStream dos)
    {
        // Blocks the caller for up to the timeout per attempt plus 1500 ms between retries, and
        // bypasses the queue entirely.
        byte[] data = null;
        if (dos != null)
        {
            data = dos.toByteArray();
        }
        byte tryAmount = 0;
        string errStr = string.Empty;
        while (true)
        {
            try
            {
                Debug.Log("NetSender 发送同步请求act=" + act + "，address=" + address);
                // With minDelay 20, a send 5 ms after the previous response sleeps 15 ms first.
                long miles = CTools.GetTime_Local() - preSendTime;//针对老设备，规范发送时长
                if (preSendTime > 0 && (miles < minDelay))
                {
                    Thread.Sleep(((int)(minDelay - miles)));
                }
                var req = (System.Net.HttpWebRequest)System.Net.WebRequest.Create(address);
                req.Timeout = timeout;
                req.ContentType = "application/octet-stream";
                if (data != null)
                {
                    req.Method = "POST";
                    req.ContentLength = data.Length;
                    using (Stream stream = req.GetRequestStream())
                    {
                        stream.Write(data, 0, data.Length);
                        stream.Close();
                    }
                }
                else {
                    req.Method = "GET";
                }
                var resp = (System.Net.HttpWebResponse)req.GetResponse();
                System.Net.HttpStatusCode state = resp.StatusCode;
                // Recorded after the response arrives, so the pacing gap runs from the last
                // response, not from the last request start.
                preSendTime = CTools.GetTime_Local();
                if (state == System.Net.HttpStatusCode.OK)//响应成功得200
                {
                    using (Stream stream = resp.GetResponseStream())//获取响应的流
                    {
                        byte[] buf = new byte[4096];
                        MemoryStream ms = new MemoryStream();
                        int length = 0;
                        while ((length = stream.Read(buf, 0, buf.Length)) > 0)
                        {
                            ms.Write(buf, 0, length);
                        }
                        stream.Close();
                        byte[] ret = ms.ToArray();

                        // For POST the first byte is the status, where only 1 maps to SUCCESS, and
                        // the remaining bytes become the ReturnValue data; for GET the whole body
                        // is returned as SUCCESS. A body [1, 0x61] gives SUCCESS with bytes [0x61]
                        // and info "a".
                        if (data != null)
                        {
                            int returnResultKey = ret[0];

                            byte[] strData = new byte[ret.Length - 1];
                            Array.Copy(ret, 1, strData, 0, ret.Length - 1);

                            ReturnValue rv = new ReturnValue(returnResultKey == 1 ? CNetResult.SUCCESS : CNetResult.FAIL, strData);

                            //返回Return value类型
                            return rv;
                        }

                        else
                        {

                            ReturnValue rv = new ReturnValue(CNetResult.SUCCESS, ret);

                            return rv;


                        }

                    }

                }
                else
                {
                    // Non-OK statuses return at once without retrying.
                    return new ReturnValue(CNetResult.NET_FAIL, "联网失败，请重试");
                }
            }
            catch (System.Exception e)
            {
                errStr = "NetSender 第" + tryAmount + "次联网失败，异常=" + e.StackTrace;
                if (tryAmount == 0)
                {
                    errStr = "NetSender 异常=" + e.StackTrace;
                }

                Debug.LogWarning(errStr);
                Debug.LogException(e);

                if (tryAmount < tryMaxAmount)
                {
                    // An exception with exactly this message does not increase tryAmount, so it is
                    // retried every 1500 ms without using up attempts.
                    if (!"有请求正在处理".Equals(e.Message))
                    {
                        tryAmount++;
                    }
                    Debug.LogWarning("NetSender 1500毫秒后第" + tryAmount + "次重新联网");
                    Thread.Sleep(1500);
                }
                else
                {
                    return new ReturnValue(CNetResult.NET_FAIL, "联网失败，请重试");
                }
            }
        }
    }
}
