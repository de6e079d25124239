/*
 * Keeps one TCP link to a server that pushes length-prefixed frames, and hands them to the owning
 * thread as PushResult records. Connect resolves the address, sends the session id, then starts a
 * background thread running Receive, which reads each frame and passes it to DealData. DealData
 * checks the login reply and the per-message push mark, then queues results through AddNewMsg
 * under queuelock. Broadcast drains that queue and calls every registered listener in order. Stop
 * closes the socket and, unless the disconnect was requested, queues disconnectAct so listeners
 * learn of the loss.
 */
using UnityEngine;
using System.Collections;
using System;
using System.Net.Sockets;
using System.Net;
using System.IO;
using System.Collections.Generic;
using System.Threading;

public class SocketClient2
{
	private const string TAG = "SocketClient2 ";

	private string serverIP;
	private int serverPort;

	private Socket socket;
	private bool isRun= false;

	/// <summary>
	/// DealData holds every non-login frame on the receive thread, sleeping in half-second steps,
	/// until this is true; UnRegisterAllListener sets it back to false.
	/// </summary>
	public bool receiveReady = false;

	//客户端、服务器推送标记
	public short clientPushMark = -1;

	/// <summary>
	/// Set by Disconnect and cleared at the start of Connect; while true, losing the link queues no
	/// disconnectAct message.
	/// </summary>
	public bool isInitiativeDisconnect = false;

	private string lastSessionId;

	/// <summary>
	/// A second Connect made while one is still running returns true at once and opens no second
	/// socket.
	/// </summary>
	private bool connecting = false;

	private Thread readThread;

	/// <summary>
	/// A frame whose leading short equals connectAct is handled as the login reply, and
	/// disconnectAct is queued when the link fails; a disconnectAct of zero turns that message off.
	/// </summary>
	private short connectAct = 0;
	private short disconnectAct = 0;

	/// <summary>
	/// Filled by the receive thread and drained by Broadcast; AddNewMsg and GetPushResultArr touch
	/// it only under queuelock.
	/// </summary>
	Queue<PushResult> pushResultArr = new Queue<PushResult> ();
	object queuelock = new object ();

	private static SocketClient2 socketclient;

	private Callback<int,bool,string> theConnHandler = null;
	private List<Callback<int,bool,string,bool,long>> listenerList;
	private Callback theNewMsgNotify = null;

	public SocketClient2 ()
	{
	}

	/// <summary>
	/// Creates the shared instance on the first call and returns that same one afterwards, though
	/// the public constructor still allows separate instances.
	/// </summary>
	public static SocketClient2 getInstance ()
	{
		if (socketclient == null) {
			socketclient = new SocketClient2 ();
		}
		return socketclient;
	}

	public void SetServerAddress(string serverIP,int port)
	{
		this.serverIP = serverIP;
		this.serverPort = port;
	}

	public void SetConnectAct(short act){
		connectAct = act;
	}

	public void SetDisconnectAct(short act)
	{
		disconnectAct = act;
	}

	public void AddListener(Callback<int,bool,string,bool,long> listener)
	{
		if (listenerList==null) {
			listenerList = new List<Callback<int,bool,string,bool,long>>();
		}
		// Duplicates are ignored, so each listener is called at most once per message.
		if (!listenerList.Contains(listener)) {
			listenerList.Add(listener);
		}
	}

	public void RemoveListener(Callback<int,bool,string,bool,long> listener)
	{
		if (listenerList!=null) {
			if (listenerList.Contains (listener)) {
				listenerList.Remove (listener);
			}
		}
	}

	public void UnRegisterAllListener ()
	{
		if (listenerList != null)
		{
			listenerList.Clear ();
		}
		if (pushResultArr != null) {
			pushResultArr.Clear ();
		}
		receiveReady = false;
	}
	//发布消息
	public void Broadcast()
	{
		// Works on a snapshot, so listeners run outside the lock, and messages queued while they
		// run wait for the next Broadcast.
		List<PushResult> pushResultArr = GetPushResultArr ();
		for (int i=0;pushResultArr!=null && i < pushResultArr.Count; i++) 
		{
			Debug.Log ("SocketClient2 Broadcast() 发布消息：act="+pushResultArr[i].act+","+pushResultArr[i].success
				+","+pushResultArr[i].strData+","+pushResultArr[i].online+","+pushResultArr[i].time);
			for (int j=0;listenerList!=null && j<listenerList.Count;j++)
			{
				listenerList [j] (pushResultArr [i].act, pushResultArr [i].success, pushResultArr [i].strData
					, pushResultArr [i].online,pushResultArr[i].time);
			}
		}
	}

	//客户端模拟服务器推送消息，仅测试用
	public void ClientPush(short act, bool success, string strData, bool online,long time)
	{
        if (CPrint.isPrint)
        {
            CPrint.printString("SocketClient2 客户端模拟收到推送消息：act=" + act + ",strData=" + strData);
        }
		AddNewMsg (act,success,strData,online,time);
	}

	public bool Connect(string sessionId)
	{
		if (connecting)
			return true;
		connecting = true;
		lastSessionId = sessionId;

		this.socket = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);
		try
		{
            isInitiativeDisconnect = false;
			IPAddress serverIp;
			string[] strArr = CTools.splitStr(serverIP,".",false);
			bool isAllIpStr = true;
			for (int i=0;i<strArr.Length;i++)
			{
				if (!CTools.IsNum(strArr[i]))
				{
					isAllIpStr = false;
				}
			}

			if (isAllIpStr)
			{
				serverIp = IPAddress.Parse(serverIP);
			}else{
				IPHostEntry ipHost=Dns.GetHostEntry(serverIP);
				serverIp = ipHost.AddressList[0];
			}

			IPEndPoint ipEndPoint = new IPEndPoint(serverIp, serverPort); 

            if (CPrint.isPrint)
            {
			    CPrint.printWarning("SocketClient2 TCP准备连接"+serverIp+":"+serverPort);
            }
			this.socket.Connect(ipEndPoint);
            if (CPrint.isPrint)
            {
                CPrint.printWarning("SocketClient2 TCP连接成功");
            }

			//连接成功之后还要登录一下，校验sessionKey是否属于当前用户
			DataOutputStream dosender=new DataOutputStream();
			// The session id is the first frame sent; the server answers with a connectAct frame
			// that DealData handles.
			dosender.writeUTF(sessionId);
			Send(dosender.toByteArray());

			if(readThread!=null)
				readThread.Interrupt();

			//连接成功启用线程循环侦听服务器的信息
			readThread = new Thread(new ThreadStart(Receive));
			readThread.Start();

			connecting = false;
			return true;

		}
		catch(System.Exception e)
		{
			connecting = false;
			Debug.LogException (e);
            //返回连接失败的命令
            if (disconnectAct != 0)
            {
                if (!isInitiativeDisconnect)
                {
                    AddNewMsg(disconnectAct, false, "连接时，与服务器断开连接", true, 0);
                }
            }
			return false;
		}
	}

	public bool IsConnecting(){
		return connecting;
	}

	public void Disconnect()
	{
		Debug.Log ("SocketClient2 Socket主动断开");
		this.isInitiativeDisconnect = true;
		Stop (true,"主动断开");
	}

    /// <summary>
    /// Does nothing unless isRun is true, so a repeated call queues no second disconnect message.
    /// Receive passes false here, which keeps clientPushMark and lets the push sequence carry on
    /// across a reconnect.
    /// </summary>
    void Stop(bool isReSetPushMark,string fromStr)
	{
		try{
			if (isRun) {
				try {
					if (this.socket != null) {
						this.socket.Shutdown (SocketShutdown.Both);
						this.socket.Close ();
					}
				} catch (System.Exception e) {
					
				}
				if(isReSetPushMark)
				this.clientPushMark=-1;
				readThread=null;
				isRun=false;

				Debug.LogWarning ("SocketClient2 与服务器断开TCP连接，fromStr="+fromStr+"，isInitiativeDisconnect="+isInitiativeDisconnect);

				//返回断开链接的命令
				if(disconnectAct!=0)
				{
					if (!isInitiativeDisconnect) {
						AddNewMsg (disconnectAct, false, "停止Socket，与服务器断开连接:"+fromStr, true,0);
					}
				}
			}
		}catch(System.Exception e)
		{
			Debug.LogException (e);
		}
	}

	void Send(byte[] bytes)
	{
		this.socket.Send(bytes);
	}

	/// <summary>
	/// Frame layout: a short action code. For connectAct it is followed by a success byte and a UTF
	/// string, which on success is a JSON array of push mark and user id. For other actions it is
	/// followed by a short push mark and UTF-8 text filling the rest.
	/// </summary>
	void DealData(byte[] content)
	{
		DataInputStream2 distream = new DataInputStream2(content);

		short containAct = distream.readShort();

		if (containAct == connectAct) {
			byte isSuccessByte = distream.readByte ();
			String contentStr = distream.readUTF ();
			if (isSuccessByte == 1) {
				//服务器返回的推送标记，与客户端进行比对
				JSONObject json = JSON.Load(contentStr);
                //服务器返回成功的话，数据都是array，不会是元素
                short markServer =(short)json[0];

                string userIdStr = (string)json[1];

                Debug.Log ("SocketClient2 Socket连接成功,从服务器获取的推送标记：" + markServer);
				// A server mark of -1 is adopted as the client mark; any other mismatch is only
				// logged.
				if (markServer == -1) {
					clientPushMark = markServer;
				}
			
					//服务器的推送标记和客户端比较，不一样输出警告
					if (clientPushMark != markServer ) {
						Debug.LogWarning("SocketClient2 有丢失的推送消息：客户端推送标记/服务端给与的推送标记="+clientPushMark+"/"+markServer);
					}
				AddNewMsg (connectAct, true, string.Empty, true, 0);
			} else {
				//返回连接失败
				AddNewMsg (connectAct, false, contentStr, true,0);
				// The failure is queued before Stop, so listeners see connectAct false first and
				// then, unless the disconnect was requested, disconnectAct.
				Stop (true,"服务器返回的连接结果为失败");
				
			}
		} else {
			// This wait runs on the receive thread, so reading of later frames stops with it.
			while (!receiveReady) {
				Thread.Sleep (500);
			}
			//-100命令不需要顺序
			short markServer = distream.readShort();
			// Accepts only the expected mark: with clientPushMark 5, mark 5 is delivered and the
			// counter moves to 6. Mark -100 skips the sequence check and leaves the counter alone.
			// Incrementing past short.MaxValue wraps negative and is clamped to 0.
			if (clientPushMark == markServer || markServer == -100) 
			{
				if (markServer != -100) {
					clientPushMark++;
					if (clientPushMark < 0) {
						clientPushMark = 0;
					}
				}
				byte[] b = distream.readLeftBytes();
				string contentStr = System.Text.Encoding.UTF8.GetString (b);
				
				AddNewMsg (containAct, true, contentStr, true,0);
			}else
			{
				//忽略重复的推送
				Debug.LogWarning("SocketClient2 忽略重复的推送消息,客户端推送标记/服务端给与的推送标记="+clientPushMark+"/"+markServer);
			}
		}
	}

	//添加一条新的消息
	void AddNewMsg(short act, bool success, string strData, bool online,long time)
	{
		lock (queuelock) {
			pushResultArr.Enqueue (new PushResult (act, success, strData, online,time));
		}
	}

	//一次取回来多个返回结果，防止在接收线程中，更新主界面，阻塞数据接收
	List<PushResult> GetPushResultArr()
	{
		List<PushResult> arr = new List<PushResult> ();
		lock (queuelock) {
			while(pushResultArr.Count>0){
				arr.Add(pushResultArr.Dequeue ());
			}
			return arr;
		}

	}

	void Receive()
	{
		isRun=true;
		Debug.Log ("SocketClient2 启动tcp接收线程");
		while(isRun)
		{
			try{
				// Reads one byte per Receive call: first a 4-byte big-endian length, reversed for
				// BitConverter on a little-endian machine (bytes 00 00 01 2C give 300), then
				// exactly that many body bytes.
				byte[] readBytes = new byte[1];//每次缓冲1个字节

				MemoryStream readMem = new MemoryStream();//在内存中弄一个空间，存储4个字节
				for (int i = 0; i < 4; i++)
				{
					int len = socket.Receive(readBytes);
					// A zero-byte read means the peer closed the link. The disconnect message is
					// queued here before isRun is cleared and the loop ends.
					if (len == 0)
					{
						Debug.LogWarning ("SocketClient2 接收时，与服务器断开连接，isInitiativeDisconnect="+isInitiativeDisconnect);
						if (disconnectAct != 0)
						{
							if (!isInitiativeDisconnect) {
								AddNewMsg (disconnectAct, true, "接收时，与服务器断开连接", true,0);
							}
						}
						isRun = false;
						throw new Exception();
					}
					readMem.WriteByte(readBytes[0]);

				}

				byte[] b = readMem.ToArray();
				Array.Reverse(b);//反转数组

				int contentLen = System.BitConverter.ToInt32(b,0);//读取长度

				readMem = new MemoryStream();
				for (int i = 0; i < contentLen; i++)
				{
					int len = socket.Receive(readBytes);
					if (len==0)
					{
						// A close in mid-body leaves isRun true, so the Stop in the catch shuts
						// the socket and queues the disconnect message.
						throw new Exception();
					}
					readMem.WriteByte(readBytes[0]);
				}
				byte[] content = readMem.ToArray();

				DealData(content);
			}catch(Exception e)
			{
				Stop(false,"接收异常");
				break;
			}

		}
		Debug.Log ("SocketClient2 接收线程结束");
	}

}
