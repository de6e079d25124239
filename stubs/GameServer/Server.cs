// Stand-in for the game's server: start/stop, the message center's TCP frames, the push channel and the CONNECT proxy.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Security.Cryptography;
using System.Text;
using System.Threading;
using System.Threading.Tasks;

namespace GameServer
{
    public partial class Server
    {
        public string FilesDir, Rc4Key, HttpAesKey, FishAesKey;
        // The push channel's handshake act (SocketClient2.SetConnectAct).
        public short ConnectAct = 1;
        public int HttpPort, TcpPort, PushPort, ProxyPort;
        // "METHOD target" of every HTTP request, in arrival order.
        public readonly ConcurrentQueue<string> Requests = new ConcurrentQueue<string>();
        // The proxy's status line on success; an HTTP body longer than CutBodyAt ends there, the connection closed.
        public string ProxyStatus = "HTTP/1.0 200 Connection established";
        public int CutBodyAt = int.MaxValue;

        readonly List<TcpListener> listeners = new List<TcpListener>();
        readonly ConcurrentDictionary<Socket, bool> open = new ConcurrentDictionary<Socket, bool>();
        volatile bool stopped;
        readonly ConcurrentDictionary<string, NetworkStream> sessions = new ConcurrentDictionary<string, NetworkStream>();
        readonly ConcurrentDictionary<string, short> marks = new ConcurrentDictionary<string, short>();

        // Port 0: any free port; the bound ports are in HttpPort, TcpPort, PushPort, ProxyPort.
        public void Start(int http = 0, int tcp = 0, int push = 0, int proxy = 0)
        {
            HttpPort = Listen(http, HandleHttp);
            TcpPort = Listen(tcp, HandleFrames);
            PushPort = Listen(push, HandlePush);
            ProxyPort = Listen(proxy, HandleProxy);
        }

        public void Stop()
        {
            stopped = true;
            foreach (TcpListener l in listeners) l.Stop();
            listeners.Clear();
            foreach (Socket s in open.Keys) s.Close();
        }

        int Listen(int port, Func<NetworkStream, Task> handler)
        {
            TcpListener listener = new TcpListener(IPAddress.Loopback, port);
            listener.Start();
            listeners.Add(listener);
            Task.Run(async () =>
            {
                while (true)
                {
                    Socket s;
                    try { s = await listener.AcceptSocketAsync(); } catch (Exception) { return; }
                    open[s] = true;
                    if (stopped) { s.Close(); return; }
                    _ = Task.Run(async () =>
                    {
                        using (NetworkStream ns = new NetworkStream(s, true))
                            try { await handler(ns); } catch (Exception) { }
                        open.TryRemove(s, out _);
                    });
                }
            });
            return ((IPEndPoint)listener.LocalEndpoint).Port;
        }

        // Message center frames: length (4 bytes, little-endian), encrypted flag, payload = act (2 bytes,
        // little-endian) + body. Reply: same act, "echo:" + body; the keep-alive (body of 4 zero bytes) comes back as it is.
        async Task HandleFrames(NetworkStream s)
        {
            byte[] head;
            while ((head = await Read(s, 5)) != null)
            {
                byte[] data = await Read(s, BitConverter.ToInt32(head, 0));
                byte[] key = Encoding.UTF8.GetBytes(FishAesKey ?? string.Empty);
                if (head[4] == 1) data = Aes(key, data, false);
                byte[] reply = data.Length == 6 && BitConverter.ToInt32(data, 2) == 0 ? data : Cat(data[..2], Utf("echo:"), data[2..]);
                if (head[4] == 1) reply = Aes(key, reply, true);
                await s.WriteAsync(Cat(BitConverter.GetBytes(reply.Length), new[] { head[4] }, reply));
            }
        }

        // Push channel: the client sends its session id (2-byte little-endian length + UTF-8); frames to it are a
        // 4-byte big-endian length + content. Handshake content: ConnectAct, 1, UTF "[pushMark,\"sessionId\"]"
        // (0 and an error text for an empty id).
        async Task HandlePush(NetworkStream s)
        {
            byte[] len = await Read(s, 2);
            string id = Encoding.UTF8.GetString(await Read(s, len[0] | len[1] << 8));
            bool ok = id.Length > 0;
            string text = ok ? "[" + marks.GetOrAdd(id, (short)-1) + ",\"" + id + "\"]" : "empty session id";
            await s.WriteAsync(Frame(Be(ConnectAct), new[] { (byte)(ok ? 1 : 0) }, Be((short)Utf(text).Length), Utf(text)));
            if (!ok) return;
            sessions[id] = s;
            try { while (await s.ReadAsync(new byte[1]) > 0) { } }
            finally { sessions.TryRemove(new KeyValuePair<string, NetworkStream>(id, s)); }
        }

        // Pushes act, pushMark (-100: unordered), UTF-8 text to a session, waiting up to 5 s for it to connect.
        public bool Push(string sessionId, short act, short pushMark, string text)
        {
            NetworkStream s = null;
            for (int i = 0; i < 500 && !sessions.TryGetValue(sessionId, out s); i++) Thread.Sleep(10);
            if (s == null) return false;
            short next = (short)(pushMark + 1);
            if (pushMark != -100) marks[sessionId] = next < 0 ? (short)0 : next;
            lock (s) s.Write(Frame(Be(act), Be(pushMark), Utf(text)));
            return true;
        }

        // HTTP CONNECT to a loopback address, answered ProxyStatus, then piped both ways.
        async Task HandleProxy(NetworkStream s)
        {
            string[] req = (await ReadHead(s)).Split(' ');
            int colon = req[1].LastIndexOf(':');
            using (TcpClient target = new TcpClient())
            {
                try
                {
                    IPAddress ip = IPAddress.Parse(req[1].Substring(0, colon));
                    if (req[0] != "CONNECT" || !IPAddress.IsLoopback(ip)) throw new IOException();
                    await target.ConnectAsync(ip, int.Parse(req[1].Substring(colon + 1)));
                }
                catch (Exception)
                {
                    await s.WriteAsync(Encoding.ASCII.GetBytes("HTTP/1.0 502 Bad Gateway\r\n\r\n"));
                    return;
                }
                await s.WriteAsync(Encoding.ASCII.GetBytes(ProxyStatus + "\r\n\r\n"));
                NetworkStream t = target.GetStream();
                await Task.WhenAny(s.CopyToAsync(t), t.CopyToAsync(s));
            }
        }

        static async Task<byte[]> Read(Stream s, int n)
        {
            byte[] b = new byte[n];
            for (int got = 0, r; got < n; got += r)
                if ((r = await s.ReadAsync(b, got, n - got)) == 0) return null;
            return b;
        }

        static async Task<string> ReadHead(Stream s)
        {
            StringBuilder sb = new StringBuilder();
            byte[] one = new byte[1];
            while (!sb.ToString().EndsWith("\r\n\r\n"))
            {
                if (await s.ReadAsync(one, 0, 1) == 0) throw new EndOfStreamException();
                sb.Append((char)one[0]);
            }
            return sb.ToString();
        }

        static byte[] Cat(params byte[][] parts) { return parts.SelectMany(p => p).ToArray(); }
        static byte[] Utf(string s) { return Encoding.UTF8.GetBytes(s); }
        static byte[] Be(short v) { return new[] { (byte)(v >> 8), (byte)v }; }
        static byte[] Frame(params byte[][] parts) { byte[] c = Cat(parts); return Cat(BitConverter.GetBytes(IPAddress.HostToNetworkOrder(c.Length)), c); }

        static byte[] Aes(byte[] key, byte[] data, bool encrypt)
        {
            using (System.Security.Cryptography.Aes aes = System.Security.Cryptography.Aes.Create())
            {
                aes.Key = key;
                return encrypt ? aes.EncryptEcb(data, PaddingMode.PKCS7) : aes.DecryptEcb(data, PaddingMode.PKCS7);
            }
        }

        static byte[] Rc4(byte[] key, byte[] data)
        {
            byte[] st = Enumerable.Range(0, 256).Select(i => (byte)i).ToArray();
            for (int i = 0, j = 0; i < 256; i++)
            {
                j = (j + st[i] + key[i % key.Length]) & 255;
                (st[i], st[j]) = (st[j], st[i]);
            }
            byte[] o = new byte[data.Length];
            for (int k = 0, i = 0, j = 0; k < data.Length; k++)
            {
                i = (i + 1) & 255;
                j = (j + st[i]) & 255;
                (st[i], st[j]) = (st[j], st[i]);
                o[k] = (byte)(data[k] ^ st[(st[i] + st[j]) & 255]);
            }
            return o;
        }
    }
}
