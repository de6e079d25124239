/*
 * Runs one HTTP GET or POST on a thread-pool task through a single HttpClient shared by all
 * instances. AsyncVisit builds the request: it can swap the base URL, point it at an IP with a
 * Host header, and add a UTF-8 body. It also arms the timeout before Visit runs. Visit fills
 * bytes, text and error, and sets isDone last. Both cancel methods cancel the same token, and
 * Visit reports any cancellation as a timeout.
 */
using System;
using System.Net.Http;
using System.Text;
using System.Threading;
using System.Threading.Tasks;

namespace PokerCommon.Net
{
    public enum ConnectionType
    {
        GET,
        POST
    }

    /// <summary>
    /// One WWW-like HTTP request run on a background task; poll isDone, then read text, bytes
    /// and error (null on success).
    /// </summary>
    public class CSimpleHttp
    {
        private static readonly HttpClient client = new HttpClient();

        private int m_iMsgType;
        /// <summary>
        /// One token per instance is shared by the timeout and both cancel methods. Once cancelled
        /// it stays cancelled.
        /// </summary>
        private CancellationTokenSource m_cts = new CancellationTokenSource();

        public ConnectionType Connection = ConnectionType.GET;
        //超时 秒
        public int ConnectTimeOut;
        public string Host;
        public string DplusIP;
        public string postStr_Hex;

        public volatile bool isDone;
        public string text;
        public byte[] bytes;
        public string error;

        public CSimpleHttp(int msgType)
        {
            m_iMsgType = msgType;
        }

        //URL中主机地址部分
        internal static string GetUrlInit(string url)
        {
            int iPos = url.IndexOf('/', url.IndexOf("//") + 2);
            return iPos < 0 ? url : url.Substring(0, iPos);
        }

        /// <summary>
        /// url's scheme and host part is replaced by urlInit when given; with DplusIP the request
        /// goes to that IP carrying hostInitUrl as its Host.
        /// </summary>
        public void AsyncVisit(string urlInit, string url, string hostInitUrl)
        {
            string target = url;
            if (!string.IsNullOrEmpty(urlInit))
            {
                target = urlInit + url.Substring(GetUrlInit(url).Length);
            }
            HttpRequestMessage req = new HttpRequestMessage(Connection == ConnectionType.POST ? HttpMethod.Post : HttpMethod.Get, target);
            if (!string.IsNullOrEmpty(DplusIP))
            {
                // Only the host is replaced by the IP; scheme, port and path stay. The Host header
                // carries hostInitUrl instead.
                req.RequestUri = new UriBuilder(target) { Host = DplusIP }.Uri;
                req.Headers.Host = hostInitUrl;
            }
            else if (Host != null)
            {
                req.Headers.Host = Host;
            }
            if (Connection == ConnectionType.POST)
            {
                req.Content = new StringContent(postStr_Hex ?? string.Empty, Encoding.UTF8);
            }
            if (ConnectTimeOut > 0)
            {
                // A zero or negative ConnectTimeOut sets no timeout. Otherwise the limit covers
                // the whole exchange, including reading the body.
                m_cts.CancelAfter(ConnectTimeOut * 1000);
            }
            Task.Run(() => Visit(req));
        }

        private async Task Visit(HttpRequestMessage req)
        {
            try
            {
                using (req)
                using (HttpResponseMessage resp = await client.SendAsync(req, m_cts.Token))
                {
                    // The body is kept even when the status is a failure, so text can be read
                    // alongside error.
                    bytes = await resp.Content.ReadAsByteArrayAsync(m_cts.Token);
                    text = Encoding.UTF8.GetString(bytes);
                    if (!resp.IsSuccessStatusCode)
                    {
                        error = "http status " + (int)resp.StatusCode + ",msgType=" + m_iMsgType;
                    }
                }
            }
            catch (Exception e)
            {
                error = m_cts.IsCancellationRequested ? "request is timeout." : e.Message;
            }
            // This is a volatile write after the result fields, so a thread that reads isDone as
            // true also sees bytes, text and error.
            isDone = true;
        }

        public void CancelRequest()
        {
            m_cts.Cancel();
        }

        public void CancelSend()
        {
            m_cts.Cancel();
        }
    }
}
