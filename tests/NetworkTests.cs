using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Net.Sockets;
using System.Text;
using Xunit;

// HTTP and TCP networking from Lua against the stand-in game server.
public class NetworkTests : IDisposable
{
	// Vector3(1, 2, 3) as the struct's bytes, without the first 2 (the act goes there).
	const string VecTail = "803F0000004000004040";
	readonly GameServer.Server server = new GameServer.Server { Rc4Key = Key("rc4Key"), HttpAesKey = Key("httpAesKey"), FishAesKey = Key("fishAesKey") };

	public NetworkTests()
	{
		TestHost.Reset();
		API.CleanLuaEnv();
		server.Start();
		Lua("function hex(s) return (s:gsub('.', function(c) return string.format('%02X', c:byte()) end)) end " +
			"M = CS.MessageCenterManager B = CS.MessageBroadcast log = {}");
	}

	public void Dispose()
	{
		MessageCenterManager.ClearAll();
		server.Stop();
	}

	static string Key(string name) { return Encoding.UTF8.GetString(API.GetKey(name)); }
	static string Hex(string s) { return Convert.ToHexString(Encoding.UTF8.GetBytes(s)); }
	static object[] Lua(string chunk) { return TestHost.Lua(chunk); }
	static string[] Log() { return ((string)Lua("return table.concat(log, '\\n')")[0]).Split('\n', StringSplitOptions.RemoveEmptyEntries); }
	static bool Logged(string entry) { return Log().Contains(entry); }
	static void Await(Func<bool> done, float seconds = 20) { Assert.True(TestHost.RunUntil(done, seconds), string.Join(" / ", Log())); }

	static int ClosedPort()
	{
		TcpListener l = new TcpListener(IPAddress.Loopback, 0);
		l.Start();
		int port = ((IPEndPoint)l.LocalEndpoint).Port;
		l.Stop();
		return port;
	}

	// LuaBehaviour.HttpSend with an RC4 body; the reply reaches the Lua handler in a later Update; a refused
	// connection is retried once and then reported as FAIL through the same handler.
	[Fact]
	public void LuaBehaviourHttpSendCallsBackOnLaterFrame()
	{
		object[] r = Lua($$"""
			lb = CS.UnityEngine.GameObject('net'):AddComponent(typeof(CS.LuaBehaviour))
			local function cb(act, result, text, dbg) log[#log + 1] = act .. '|' .. result .. '|' .. hex(text) .. '|' .. dbg end
			local dos = CS.DataOutputStream() dos:writeUTF('hello')
			lb:HttpSend('http://127.0.0.1:{{server.HttpPort}}/rc4', 7, dos, cb, 'ok')
			lb:HttpSend('http://127.0.0.1:{{ClosedPort()}}/rc4', 8, dos, cb, 'down')
			return #log
			""");
		Assert.Equal(0L, Convert.ToInt64(r[0]));
		Await(() => Log().Length == 2);
		Assert.Equal(new[] { "7|1|" + Hex("echo:\u0005\0hello") + "|ok", "8|0|" + Hex("联网异常，请重试") + "|down" }, Log());
		Assert.Equal(new[] { "POST /rc4" }, server.Requests);
	}

	// Queued callbacks reach Lua in a later Update, each once even when one raises; HttpSend waits for
	// a slow server off the main thread, so frames go on meanwhile.
	[Fact]
	public void LuaBehaviourQueuedCallbacksRunOnceAndSlowHttpDoesNotHoldFrames()
	{
		TestHost.Lua("log = {} lb = CS.UnityEngine.GameObject('q'):AddComponent(typeof(CS.LuaBehaviour)) " +
			"lb:Exit(function() log[#log + 1] = 'bad' error('handler fails') end) lb:Exit(function() log[#log + 1] = 'good' end)");
		TestHost.Frames(3);
		Assert.Equal("bad,good", TestHost.Lua("return table.concat(log, ',')")[0]);

		TcpListener slow = new TcpListener(IPAddress.Loopback, 0);
		slow.Start();
		try
		{
			Stopwatch watch = Stopwatch.StartNew();
			TestHost.Lua("lb:HttpSend('http://127.0.0.1:" + ((IPEndPoint)slow.LocalEndpoint).Port + "/rc4', 7, nil, " +
				"function(act, result, text) log[#log + 1] = act .. '|' .. result .. '|' .. text end, nil)");
			TestHost.Frames(3);
			Assert.InRange(watch.ElapsedMilliseconds, 0, 2000);
			using (TcpClient client = slow.AcceptTcpClient())
			{
				NetworkStream stream = client.GetStream();
				StreamReader reader = new StreamReader(stream);
				while (reader.ReadLine() != "") { }
				byte[] body = API.RC4(Encoding.UTF8.GetBytes("\u0001ok"));
				stream.Write(Encoding.ASCII.GetBytes("HTTP/1.1 200 OK\r\nContent-Length: " + body.Length + "\r\nConnection: close\r\n\r\n"));
				stream.Write(body);
				Assert.True(TestHost.RunUntil(() => (long)TestHost.Lua("return #log")[0] == 3));
			}
			Assert.Equal("7|1|ok", TestHost.Lua("return log[3]")[0]);
		}
		finally { slow.Stop(); }
	}

	// NetSender queues requests and answers them one by one, in order, on the main thread.
	[Fact]
	public void NetSenderAnswersQueuedRequestsInOrder()
	{
		Lua($$"""
			local ns = CS.NetSender.getInstance()
			for i, w in ipairs({'a', 'bb', 'ccc'}) do
				local dos = CS.DataOutputStream() dos:writeString(w, #w)
				ns:HttpSend('http://127.0.0.1:{{server.HttpPort}}/q' .. i, 100 + i, dos,
					function(act, result, text, bytes, dbg) log[#log + 1] = act .. '|' .. result .. '|' .. text .. '|' .. dbg end, 'd' .. i)
			end
			""");
		Await(() => Log().Length == 3);
		Assert.Equal(new[] { "101|1|echo:a|d1", "102|1|echo:bb|d2", "103|1|echo:ccc|d3" }, Log());
		Assert.Equal(new[] { "POST /q1", "POST /q2", "POST /q3" }, server.Requests);

		// A handler that raises is called once; after an initiated disconnect a refused request fails at once (NET_FAIL).
		Lua($$"""
			local function cb(act, result, text, bytes, dbg) log[#log + 1] = act .. '|' .. result .. '|' .. dbg if act == 104 then error('bad handler') end end
			local ns = CS.NetSender.getInstance()
			ns:HttpSend('http://127.0.0.1:{{server.HttpPort}}/q4', 104, nil, cb, 'd4')
			CS.SocketClient2.getInstance():Disconnect()
			ns:HttpSend('http://127.0.0.1:{{ClosedPort()}}/q5', 105, nil, cb, 'd5')
			ns:HttpSend('http://127.0.0.1:{{server.HttpPort}}/q6', 106, nil, cb, 'd6')
			""");
		Await(() => Log().Length >= 6, 5);
		TestHost.Frames(3);
		Assert.Equal(new[] { "104|1|d4", "105|2|d5", "106|1|d6" }, Log().Skip(3));

		// A resend while the request is in flight sends it once more after it, and the queue goes on.
		Lua($$"""
			local function cb(act, result, text, bytes, dbg) log[#log + 1] = act .. '|' .. result .. '|' .. dbg end
			local ns = CS.NetSender.getInstance()
			ns:HttpSend('http://127.0.0.1:{{server.HttpPort}}/q7', 107, nil, cb, 'd7')
			ns:HttpReSend()
			ns:HttpSend('http://127.0.0.1:{{server.HttpPort}}/q8', 108, nil, cb, 'd8')
			""");
		Await(() => Log().Length >= 9, 5);
		TestHost.Frames(3);
		Assert.Equal(new[] { "107|1|d7", "107|1|d7", "108|1|d8" }, Log().Skip(6));
		Assert.Equal(new[] { "GET /q7", "GET /q7", "GET /q8" }, server.Requests.Skip(5));
	}

	// HTTP message centers: ByBytes/ByObj replies decoded into Callback5_V_Http, a repeated act refused while
	// in flight, the backup address used when the first is down, and the result filter dropping a result.
	[Fact]
	public void HttpMessageCenterDecodesGuardsFallsBackAndFilters()
	{
		string up = "http://127.0.0.1:" + server.HttpPort + "/center", down = "http://127.0.0.1:" + ClosedPort() + "/center";
		object[] r = Lua($$"""
			seen = ''
			local function cb(act, result, text, bytes, dbg) log[#log + 1] = act .. '|' .. result .. '|' .. hex(bytes) .. '|' .. dbg end
			M.SetCallBack_Result_LB(function(task) seen = seen .. task.act .. ' ' return task.act == 0x103 end)
			M.CreateMsgCenter_Http('HttpA', '{{up}}', '{{down}}')
			M.CreateMsgCenter_Http('HttpB', '{{down}}', '{{up}}')
			M.SendMsg_HttpByBytes('HttpA', 0x101, 'hello', cb, 'bytes', false, true)
			local again = M.SendMsg_HttpByBytes('HttpA', 0x101, 'hello', cb, 'again', false, true)
			M.SendMsg_HttpByObj('HttpA', 0x102, CS.UnityEngine.Vector3(1, 2, 3), cb, 'obj', false, true)
			M.SendMsg_HttpByBytes('HttpA', 0x103, 'drop', cb, 'filtered', false, true)
			M.SendMsg_HttpByBytes('HttpB', 0x104, 'bak', cb, 'backup', false, true)
			return again, M.IsSending_Http('HttpA')
			""");
		Assert.Equal(-1L, Convert.ToInt64(r[0]));
		Assert.True((bool)r[1]);
		Await(() => ((string)Lua("return seen")[0]).Split(' ', StringSplitOptions.RemoveEmptyEntries).Length == 4);
		Assert.Equal(new[] { "257|1|0101" + "01" + Hex("echo:hello") + "|bytes", "258|1|0201" + "01" + Hex("echo:") + VecTail + "|obj",
			"260|1|0401" + "01" + Hex("echo:bak") + "|backup" }, Log().OrderBy(s => s));
		Assert.Contains("259 ", (string)Lua("return seen")[0]);
		Assert.False((bool)Lua("return M.IsSending_Http('HttpA')")[0]);
	}

	// CGameRecord.SendData sends a GET; CheckIsHaveSend is false while it is pending, true once it is answered.
	[Fact]
	public void GameRecordSendsStatistics()
	{
		TcpListener silent = new TcpListener(IPAddress.Loopback, 0);
		silent.Start();
		try
		{
			object[] r = Lua($"CS.CGameRecord.SendData('http://127.0.0.1:{((IPEndPoint)silent.LocalEndpoint).Port}/stat') " +
				"return CS.CGameRecord.CheckIsHaveSend()");
			Assert.False((bool)r[0]);
			Lua($"CS.CGameRecord.SendData('http://127.0.0.1:{server.HttpPort}/stat?e=login')");
			Await(() => (bool)Lua("return CS.CGameRecord.CheckIsHaveSend()")[0]);
			Assert.Contains("GET /stat?e=login", server.Requests);
		}
		finally
		{
			silent.Stop();
		}
	}

	// Socket centers: send ByBytes/ByObj and get the decoded echo, keep-alive once per interval, close; a
	// closed port gives socketNotLink, then the proxy list reaches the intranet server; the child-port codecs.
	[Fact]
	public void SocketCenterSendsReceivesKeepsAliveAndFallsBackToProxies()
	{
		Lua($$"""
			local function listen(key)
				B.AddListener_Socket(key, function(t, data) log[#log + 1] = key .. '|' .. t .. '|' .. hex(data) return true end)
				B.AddListener_InsideMsg(key, function(t, info) log[#log + 1] = key .. '|' .. t .. '|' .. (type(info) == 'string' and info or info:JointToStr()):gsub('|', ';') return true end)
			end
			for _, key in ipairs({'Socket_MainPort', 'Socket_CenterPort', 'Socket_ChildPort'}) do listen(key) end
			M.CreateMsgCenter_Socket('Socket_MainPort', '127.0.0.1', {{server.TcpPort}}, '', 0, false)
			M.SendMsg_SocketByBytes('Socket_MainPort', 0x201, 'hello')
			M.SendMsg_SocketByObj('Socket_MainPort', 0x202, CS.UnityEngine.Vector3(1, 2, 3))
			M.CreateMsgCenter_Socket('Socket_ChildPort', '127.0.0.1', {{server.TcpPort}}, '', 0, true)
			M.SendMsg_SocketByBytes('Socket_ChildPort', 0x305, '\5\3fish')
			""");
		string echo = "Socket_MainPort|513|0102" + Hex("echo:hello"), obj = "Socket_MainPort|514|0202" + Hex("echo:") + VecTail;
		string child = "Socket_ChildPort|773|0503" + Hex("echo:fish");
		Await(() => Logged(echo) && Logged(obj) && Logged(child));

		// Keep-alive: 4 zero bytes as act 0x2FF, once per whole second of the clock, so the third comes after more than 1 s.
		string beat = "Socket_MainPort|767|FF0200000000";
		DateTime start = DateTime.Now;
		Lua("M.SetSocketKeepAliveMsg('Socket_MainPort', 0x2FF, 1)");
		Await(() => Log().Count(s => s == beat) >= 3);
		Assert.True(DateTime.Now - start > TimeSpan.FromSeconds(1));
		Assert.Equal(-1L, Convert.ToInt64(Lua("M.CloseMessageCenter('Socket_MainPort') return M.SendMsg_SocketByBytes('Socket_MainPort', 0x201, 'x')")[0]));

		int closed = ClosedPort();
		// Created first for another server; the proxies must use the intranet address of the latest creation.
		Lua($"M.CreateMsgCenter_Socket('Socket_CenterPort', '127.0.0.1', {closed}, '127.0.0.1', {closed}, false)");
		Lua($"M.CreateMsgCenter_Socket('Socket_CenterPort', '127.0.0.1', {closed}, '127.0.0.1', {server.TcpPort}, false)");
		Await(() => Log().Any(s => s.StartsWith("Socket_CenterPort|socketNotLink|")));
		Lua($"M.SetProxyServerInfo('Socket_CenterPort', {{'127.0.0.1', '127.0.0.1'}}, {{{closed}, {server.ProxyPort}}}, 1)");
		// SetProxy's own socketProxy events carry proxy index 1 and 2; the tunnel's success names the second proxy with index 0.
		string tunnel = $"Socket_CenterPort|socketLinkSuccess|0x0;127.0.0.1;{server.ProxyPort};";
		Await(() => Log().Any(s => s.StartsWith(tunnel) && s.EndsWith(";0")));
		Assert.Equal(new[] { "socketNotLink", "socketProxy", "socketProxy", "socketLinkSuccess" }, Log().Where(s => s.StartsWith("Socket_CenterPort|")).Select(s => s.Split('|')[1]));
		Lua("M.SendMsg_SocketByBytes('Socket_CenterPort', 0x211, 'via')");
		Await(() => Logged("Socket_CenterPort|529|1102" + Hex("echo:via")));
	}

	// A center given an IPv6 address links over IPv6; once the server closes the link, SetProxyServerInfo's reconnect
	// links again through a proxy that answers with an HTTP/1.1 status line.
	[Fact]
	public void SocketCenterLinksOverIPv6AndReconnectsThroughProxyAfterClose()
	{
		TcpListener v6 = new TcpListener(IPAddress.IPv6Loopback, 0);
		v6.Start();
		v6.AcceptSocketAsync().ContinueWith(t => t.Result.Close());
		server.ProxyStatus = "HTTP/1.1 200 OK";
		try
		{
			Lua($$"""
				B.AddListener_Socket('Socket_MainPort', function(t, data) log[#log + 1] = t .. '|' .. hex(data) return true end)
				B.AddListener_InsideMsg('Socket_MainPort', function(t, info) log[#log + 1] = t return true end)
				M.CreateMsgCenter_Socket('Socket_MainPort', '::1', {{((IPEndPoint)v6.LocalEndpoint).Port}}, '127.0.0.1', {{server.TcpPort}}, false)
				""");
			Await(() => Logged("socketClose"));
			Lua($"M.SetProxyServerInfo('Socket_MainPort', {{'127.0.0.1'}}, {{{server.ProxyPort}}}, 1)");
			Await(() => Log().Count(s => s == "socketLinkSuccess") == 2);
			Lua("M.SendMsg_SocketByBytes('Socket_MainPort', 0x201, 'again')");
			Await(() => Log().Length == 5);
			Assert.Equal(new[] { "socketLinkSuccess", "socketClose", "socketProxy", "socketLinkSuccess", "513|0102" + Hex("echo:again") }, Log());
		}
		finally
		{
			v6.Stop();
		}
	}

	// The first listener returning true consumes a socket message or a status event; later ones never see it.
	[Fact]
	public void BroadcastStopsAtFirstListenerReturningTrue()
	{
		Lua($$"""
			for i, ret in ipairs({false, true, false}) do
				B.AddListener_Socket('Socket_MainPort', function(t, data) log[#log + 1] = 's' .. i .. '|' .. t .. '|' .. data return ret end)
				B.AddListener_InsideMsg('Socket_MainPort', function(t, info) log[#log + 1] = 'i' .. i .. '|' .. t return ret end)
			end
			M.CreateMsgCenter_Socket('Socket_MainPort', '127.0.0.1', {{server.TcpPort}}, '', 0, false)
			M.SendMsg_SocketByBytes('Socket_MainPort', 0x201, 'x')
			""");
		Await(() => Logged("s2|513|\u0001\u0002echo:x") && Logged("i2|socketLinkSuccess"));
		TestHost.Frames(2);
		Assert.Equal(new[] { "i1|socketLinkSuccess", "i2|socketLinkSuccess", "s1|513|\u0001\u0002echo:x", "s2|513|\u0001\u0002echo:x" }, Log().OrderBy(s => s));
		// A socket listener that removes itself while handling a message does not keep the next one from it.
		TestHost.Lua("got = {} local first " +
			"first = function(t, data) got[#got + 1] = 'first' B.RemoveListener_Socket('NetworkTests', first) return false end " +
			"local function second(t, data) got[#got + 1] = 'second' return false end B.AddListener_Socket('NetworkTests', first) B.AddListener_Socket('NetworkTests', second) " +
			"B.BroadcastMsg_Socket('NetworkTests', 1, 'x') B.BroadcastMsg_Socket('NetworkTests', 2, 'y') B.RemoveListener_Socket('NetworkTests', second)");
		Assert.Equal("first,second,second", TestHost.Lua("return table.concat(got, ',')")[0]);
	}

	// SocketClient2 logs in with a session id, pushes reach its listener in push-mark order (repeats and
	// out-of-order marks dropped, -100 unordered), and Disconnect ends the link without a disconnect message.
	[Fact]
	public void PushChannelDeliversInPushMarkOrder()
	{
		object[] connected = Lua($$"""
			sc = CS.SocketClient2.getInstance()
			sc:SetServerAddress('127.0.0.1', {{server.PushPort}})
			sc:SetConnectAct(1) sc:SetDisconnectAct(2)
			onPush = function(act, ok, text, online, time) log[#log + 1] = act .. '|' .. tostring(ok) .. '|' .. text end
			sc:AddListener(onPush)
			sc.receiveReady = true
			return sc:Connect('session-7')
			""");
		try
		{
			Assert.True((bool)connected[0]);
			Await(() => { Lua("sc:Broadcast()"); return Logged("1|true|"); });
			short[] marks = { -1, 0, 0, 5, -100, 1 };
			for (int i = 0; i < marks.Length; i++) Assert.True(server.Push("session-7", (short)(10 + i), marks[i], "p" + i));
			Await(() => { Lua("sc:Broadcast()"); return Logged("15|true|p5"); });
			Assert.Equal(new[] { "1|true|", "10|true|p0", "11|true|p1", "14|true|p4", "15|true|p5" }, Log());
			Assert.Equal(2L, Convert.ToInt64(Lua("return sc.clientPushMark")[0]));
			// A push asked for over the server's HTTP port.
			Assert.Equal("true", new HttpClient().GetStringAsync($"http://127.0.0.1:{server.HttpPort}/push?session=session-7&act=16&mark=2&text=p%206").Result);
			Await(() => { Lua("sc:Broadcast()"); return Logged("16|true|p 6"); });
			object[] r = Lua("sc:Disconnect() sc:Broadcast() return sc.clientPushMark, sc.isInitiativeDisconnect");
			Assert.Equal(new object[] { -1L, true }, new[] { Convert.ToInt64(r[0]), r[1] });
			Assert.Equal(6, Log().Length);
		}
		finally
		{
			Lua("sc:Disconnect() sc:RemoveListener(onPush)");
		}
	}

	// With logging on, each socket message sent and received is a line of Flow_<date>.txt, and EndFlow sums them.
	[Fact]
	public void FlowLogRecordsEachSocketMessage()
	{
		string res = CGameSet.resFullPath, dir = TestHost.SdCard + "flow/";
		bool write = CGameSet.isWriteGameLog;
		if (Directory.Exists(dir)) Directory.Delete(dir, true);
		CGameSet.resFullPath = dir;
		CGameSet.isWriteGameLog = true;
		try
		{
			Lua($$"""
				CS.GameLog.StartFlow()
				B.AddListener_Socket('Socket_MainPort', function(t, data) log[#log + 1] = tostring(t) return true end)
				M.CreateMsgCenter_Socket('Socket_MainPort', '127.0.0.1', {{server.TcpPort}}, '', 0, false)
				M.SendMsg_SocketByBytes('Socket_MainPort', 0x201, 'hello')
				""");
			Await(() => Logged("513"));
			Lua("CS.GameLog.EndFlow()");
			string text = File.ReadAllText(dir + "/logs/" + GameLog.GetLogFileName("Flow_"));
			Assert.Contains("SocketDispatcher 0x201,输出(Tcp),dataLen=12", text);
			Assert.Contains("SocketDispatcher 0x201,输入(Tcp),dataLen=12", text);
			Assert.Contains("输出(Tcp): 12 ,输入(Tcp): 12 ,", text);
		}
		finally
		{
			CGameSet.resFullPath = res;
			CGameSet.isWriteGameLog = write;
			GameLog.isStartFlow = false;
		}
	}
}
