/*
 * Binds a Lua module table to a GameObject and runs network requests for Lua. DoFile requires the
 * module, and setBehaviour stores its table, pushes this, transform and gameObject into it, caches
 * its callbacks as delegates and runs Start once. Unity events then forward to those delegates
 * with the table first. netSend posts results into the locked tasks list, and Update delivers them
 * on the main thread after Lua Update and env.Tick. HttpSendSync blocks and returns its result
 * directly, and both senders share the preSendTime spacing. Delayed, repeating and
 * instruction-based Lua calls run as coroutines kept in dictionaries so they can be cancelled.
 */
using UnityEngine;
using System;
using System.Timers;
using System.Collections;
using System.Collections.Generic;
using XLua;
using System.IO;
using System.Net;
using System.Text;
using DG.Tweening;
using ICSharpCode.SharpZipLib.Zip;
using System.Threading;

#region [Comments]
/// <summary>
/// lua脚本基础类，与c#间通讯
/// </summary>
#endregion
[XLua.LuaCallCSharp(XLua.GenFlag.No)]
public class LuaBehaviour : UnityEngine.MonoBehaviour, BundleResInterface
{
    const string TAG = "LuaBehaviour ";

    #region [AboutNetWork]

    #region [Comments]
    /// <summary>
    /// 是否使用HHTP加密
    /// </summary>
    #endregion
    public static bool useHTTPEncrypt = true;
	/// <summary>
	/// Carries one response to the main thread: Update calls mhandler(mact, mresult, mStrData,
	/// mObject), where mObject is the debugTable passed to HttpSend, handed back untouched.
	/// </summary>
	public class Task
	{
		public Callback<int,int,string,object> mhandler;
	    public int mact;
	    public int mresult;
	    public string mStrData;
	    public object mObject;
	}
	/// <summary>
	/// Without a handler the request still runs, but no result is ever queued.
	/// </summary>
	public void HttpSend(string address, int act, DataOutputStream dos)
	{
		HttpSend(address,act,dos,null,null);
	}
    public void HttpSend(string address, int act, DataOutputStream dos, Callback<int, int, string, object> handler)
    {
        HttpSend(address, act, dos, handler, null);
    }
    /// <summary>
    /// A null dos means no body, so netSend sends a GET; otherwise the stream's bytes become the
    /// POST body. The coroutine belongs to this component, so it stops if its GameObject is
    /// deactivated or destroyed.
    /// </summary>
    public void HttpSend(string address, int act, DataOutputStream dos, Callback<int, int, string, object> handler, object debugTable)
    {
        byte[] sendBytes = null;
        if (dos != null)
        {
            sendBytes = dos.toByteArray();
        }
        StartCoroutine(netSend(address, act, sendBytes, handler, debugTable));
    }

    // 上次发起联网请求的时间
    static long preSendTime = 0;
    // 距离上次联网请求的间隔时间-要小于该值才执行等待，不然直接发起请求
    static int minDelay = 20;
    // 联网超时时间（毫秒）
    int timeout = 10000;
    #region [Comments]
    /// <summary>
    /// 发送Http请求
    /// </summary>
    /// <param name="address"></param>
    /// <param name="act"></param>
    /// <param name="sendBytes"></param>
    /// <param name="handler"></param>
    /// <param name="debugTable"></param>
    /// <returns></returns>
    #endregion
    private IEnumerator netSend(string address, int act, byte[] sendBytes, Callback<int, int, string, object> handler, object debugTable)
    {
        // tryMaxAmount 1 allows one retry. The first failure raises tryAmount to 1 and waits 1.5
        // s; a second failure finds 1 < 1 false and queues FAIL, so there are at most two
        // attempts.
        byte tryAmount = 0;
        byte tryMaxAmount = 1;
        string logStr = string.Empty;

        // 实现联网请求的排队发起
        long timeDiff = CTools.GetTime_Local()-preSendTime;
        // Requests are spaced at least minDelay ms apart: if the previous one started 5 ms ago,
        // this waits (20 - 5) / 1000 = 0.015 s. A preSendTime of 0 means nothing has been sent
        // yet, so there is no wait.
        if (preSendTime > 0 && timeDiff < minDelay)
        {
            yield return new WaitForSeconds((minDelay - timeDiff) / 1000f);
        }
        // Stamped when this request is about to start, so the next request's spacing counts from
        // here, not from when this one finishes.
        preSendTime = CTools.GetTime_Local();
        // 加密发送数据
        if (sendBytes != null && useHTTPEncrypt)
        {
            // Transformed once, before the retry loop, so every attempt resends the same bytes;
            // moving this inside the loop would apply API.RC4 again on each retry.
            sendBytes = API.RC4(sendBytes);
        }

        while (true)
        {
            bool needWaitAndRetry = false;
            // 在线程池中等待应答，主线程不被阻塞
            System.Threading.Tasks.Task<WebResponse> responseTask = null;
            // Creating the request and writing the body happen on the main thread and can block
            // it; only GetResponse is moved to the thread pool.
            try
            {
                HttpWebRequest request = (HttpWebRequest)WebRequest.Create(address);
                request.Timeout = timeout;
                request.ContentType = "application/octet-stream";
                if (sendBytes != null)
                {
                    request.Method = "POST";
                    request.ContentLength = sendBytes.Length;
                    // GetRequestStream opens the connection, so connection errors surface here and
                    // go to the first catch as a failed attempt.
                    using (Stream reqStream = request.GetRequestStream())
                    {
                        reqStream.Write(sendBytes, 0, sendBytes.Length);
                        reqStream.Close();
                    }
                }
                else {
                    request.Method = "GET";
                }
                Debug.Log("使用HttpWebRequest发送异步请求act=" + act + "，address=" + address);
                // The lambda captures this attempt's request; the task is polled each frame below
                // rather than awaited.
                responseTask = System.Threading.Tasks.Task.Run(() => request.GetResponse());
            }
            catch (Exception ex)
            {
                logStr = "联网异常，第" + tryAmount + "次联网失败，异常信息=" + ex.ToString();
                Debug.LogError(logStr);
                needWaitAndRetry = true;
            }
            // Yields one frame at a time until the background GetResponse ends. When setup threw,
            // responseTask is still null, so this loop and the next block are skipped.
            while (responseTask != null && !responseTask.IsCompleted)
            {
                yield return null;
            }
            // GetAwaiter().GetResult() rethrows the worker's own exception, not an
            // AggregateException. HttpWebRequest throws WebException for timeouts and for error
            // statuses such as 404 or 500, so those go to the retry catch; the non-OK branch below
            // sees only statuses that do not throw.
            if (responseTask != null)
            try
            {
                HttpWebResponse response = (HttpWebResponse)responseTask.GetAwaiter().GetResult();
                HttpStatusCode statusCode = response.StatusCode;
                if (statusCode == HttpStatusCode.OK)
                {
                    using (Stream respStream = response.GetResponseStream())
                    {
                        // Reads in 4 KB chunks until Read returns 0, collecting the whole body in
                        // memory.
                        byte[] buffer = new byte[4096];
                        MemoryStream mStream = new MemoryStream();
                        int tRead = 0;
                        while ((tRead = respStream.Read(buffer, 0, buffer.Length)) > 0)
                        {
                            mStream.Write(buffer, 0, tRead);
                        }
                        respStream.Close();
                        byte[] retBytes = mStream.ToArray();
                        // An empty body counts as a final failure and is not retried.
                        if (retBytes == null || retBytes.Length == 0)
                        {
                            if (handler != null)
                            {
                                Task task = new Task();
                                task.mact = act;
								task.mresult = CNetResult.FAIL;
								task.mStrData = "返回数据为空";
                                task.mObject=debugTable;
                                task.mhandler = handler;
                                AddTask(task);
                            }
                            yield break;
                        }
                        else {
                            // 解码接收数据
                            if (useHTTPEncrypt)
                            {
                                retBytes = API.RC4(retBytes);
                            }
                            // Reply layout after API.RC4: the first byte is a status, where 1
                            // means success and any other value failure, and the rest is UTF-8
                            // text. For example, [1] followed by the UTF-8 bytes of "ok" gives
                            // SUCCESS with "ok", and a lone [0] gives FAIL with an empty string.
                            int r = retBytes[0];
                            string retStr = string.Empty;
                            if (retBytes.Length > 1)
                            {
                                byte[] tbs = new byte[retBytes.Length - 1];
                                Array.Copy(retBytes, 1, tbs, 0, retBytes.Length - 1);
                                retStr = Encoding.UTF8.GetString(tbs);
                            }
                            else {
                                retStr = string.Empty;
                            }
                            // 状态成功
                            if (r == 1)
                            {
                                if (handler != null)
                                {
                                    Task task = new Task();
                                    task.mact = act;
								    task.mresult = CNetResult.SUCCESS;
								    task.mStrData = retStr;
                                    task.mObject=debugTable;
                                    task.mhandler = handler;
                                    AddTask(task);
                                }
                            }
                            else {
                                if (handler != null)
                                {
                                    Task task = new Task();
                                    task.mact = act;
								    task.mresult = CNetResult.FAIL;
								    task.mStrData = retStr;
                                    task.mObject=debugTable;
                                    task.mhandler = handler;
                                    AddTask(task);
                                }
                            }
                            yield break;
                        }

                    }
                }
                else {
                    if (handler != null)
                    {
                        Task task = new Task();
                        task.mact = act;
					    task.mresult = CNetResult.FAIL;
					    task.mStrData = "联网失败，状态码=" + statusCode;
                        task.mObject=debugTable;
                        task.mhandler = handler;
                        AddTask(task);
                    }
                    yield break;
                }
            }
            catch (Exception ex)
            {
                // Any throw while reading or parsing the response, including a timeout rethrown by
                // GetResult, is handled like a setup failure and may be retried.
                logStr = "联网异常，第" + tryAmount + "次联网失败，异常信息=" + ex.ToString();
                Debug.LogError(logStr);
                needWaitAndRetry = true;
            }
            // A retried attempt rebuilds the request from scratch. The logs count from 0, so the
            // first failure is logged as attempt 0.
            if (needWaitAndRetry)
            {
                if (tryAmount < tryMaxAmount)
                {
                    tryAmount++;
                    Debug.LogWarning("1500毫秒后第" + tryAmount + "次重新联网");
                    yield return new WaitForSeconds(1.5f);
                }
                else {
                    // Out of retries: the handler gets FAIL with a generic message, and the
                    // exception text only reaches the log.
                    if (handler != null)
                    {
                        Task task = new Task();
                        task.mact = act;
					    task.mresult = CNetResult.FAIL;
					    task.mStrData = "联网异常，请重试";
                        task.mObject=debugTable;
                        task.mhandler = handler;
                        AddTask(task);
                    }
                    yield break;
                }
            }
        }
    }
	/// <summary>
	/// 同步
	/// </summary>
	/// <returns>The tttp send sync.</returns>
	/// <param name="address">Address.</param>
	/// <param name="act">Act.</param>
	/// <param name="dos">data stream</param>
	public ReturnValue HttpSendSync(string address, int act, DataOutputStream dos)
	{
		// Runs entirely on the calling thread: the spacing sleep, the request and each 1.5 s retry
		// wait all block it. Results come back as the return value instead of through tasks.
		byte[] sendBytes = null;
		if (dos != null)
		{
			sendBytes = dos.toByteArray();
		}


		byte tryAmount = 0;
		// tryMaxAmount 3 allows three counted retries, four attempts in all; retries for one
		// specific exception message (below) do not use up the count.
		byte tryMaxAmount = 3;
		string logStr = string.Empty;
		// 加密发送数据
		if (sendBytes != null && useHTTPEncrypt)
		{
			sendBytes = API.RC4(sendBytes);
		}

		while (true)
		{
			try
			{
				Debug.Log("发送同步请求act=" + act + "，address=" + address);
				// 实现联网请求的排队发起
				long timeDiff = CTools.GetTime_Local()-preSendTime;
				// Same spacing rule as netSend, done with Thread.Sleep. Unlike netSend,
				// preSendTime is stamped only after a response arrives, so a failed attempt leaves
				// the old stamp.
				if (preSendTime > 0 && timeDiff < minDelay)
				{
					Thread.Sleep((int)(minDelay-timeDiff));
				}

				HttpWebRequest request = (HttpWebRequest)WebRequest.Create(address);
				request.Timeout = timeout;
				request.ContentType = "application/octet-stream";
				if (sendBytes != null)
				{
					request.Method = "POST";
					request.ContentLength = sendBytes.Length;
					using (Stream reqStream = request.GetRequestStream())
					{
						reqStream.Write(sendBytes, 0, sendBytes.Length);
						reqStream.Close();
					}
				}
				else {
					request.Method = "GET";
				}

				// Error statuses and timeouts throw WebException here and go to the retry catch,
				// so the NET_FAIL branch below is reached only for statuses that do not throw.
				HttpWebResponse response = (HttpWebResponse)request.GetResponse();
				HttpStatusCode statusCode = response.StatusCode;
				preSendTime = CTools.GetTime_Local();
				if (statusCode == HttpStatusCode.OK)
				{
					using (Stream respStream = response.GetResponseStream())
					{
						byte[] buffer = new byte[4096];
						MemoryStream mStream = new MemoryStream();
						int tRead = 0;
						while ((tRead = respStream.Read(buffer, 0, buffer.Length)) > 0)
						{
							mStream.Write(buffer, 0, tRead);
						}
						respStream.Close();
						byte[] retBytes = mStream.ToArray();
						// 解码接收数据
						if (useHTTPEncrypt)
						{
							retBytes = API.RC4(retBytes);
						}
						// Only POST replies are read as a status byte plus payload; a GET returns
						// the whole transformed body as SUCCESS. For example, a POST reply [1, 7,
						// 9] gives SUCCESS with [7, 9], and [2, 7] gives FAIL with [7]. An empty
						// POST reply makes retBytes[0] throw, which is retried like any other
						// failure.
						if (sendBytes != null)
						{
							int r = retBytes[0];
							byte[] tbs = new byte[retBytes.Length - 1];
							Array.Copy(retBytes, 1, tbs, 0, retBytes.Length - 1);
							return new ReturnValue(r==1 ? CNetResult.SUCCESS : CNetResult.FAIL, tbs);
						}
						else {
							return new ReturnValue(CNetResult.SUCCESS, retBytes);
						}
					}
				}
				else {
					return new ReturnValue(CNetResult.NET_FAIL, "联网失败，请重试");
				}
			}
			catch (Exception ex)
			{
				logStr = "第" + tryAmount + "次联网失败，异常=" + ex.StackTrace;
				if (tryAmount == 0)
				{
					logStr = "异常=" + ex.StackTrace;
				}
				Debug.LogWarning(logStr);
				Debug.LogException(ex);
				if (tryAmount < tryMaxAmount)
				{
					// When ex.Message equals this fixed text, tryAmount is not raised, so the 1.5
					// s wait and retry repeat without counting toward tryMaxAmount.
					if (!"有请求正在处理".Equals(ex.Message))
					{
						tryAmount++;
					}
					Debug.LogWarning("1500毫秒后第" + tryAmount + "次重新联网");
					Thread.Sleep(1500);
				}
				else {
					// Ends with NET_FAIL after the fourth counted failure.
					return new ReturnValue(CNetResult.NET_FAIL, "联网失败，请重试");
				}
			}
		}
	}


	/// <summary>
	/// 添加任务
	/// </summary>
	/// <param name="t"></param>
	public void AddTask(Task t)
	{
		// tasks is shared between callers of AddTask and the drain in Update, so both take
		// lock(this). The list is created lazily, which lets Update skip locking until the first
		// task arrives.
		lock (this)
		{
			if (tasks == null)
			{
				tasks = new List<Task>();
			}
			tasks.Add(t);
		}
	}
	#region [Comments]
	/// <summary>
	/// 退出游戏
	/// </summary>
	/// <param name="handler">Handler.</param>
	#endregion
	public void Exit(Callback<int, int, string, object> handler)
	{
		// Queues a task with only the handler set, so on the next Update it is called with act 0,
		// result 0, a null string and a null object.
		Task task = new LuaBehaviour.Task();
		task.mhandler=handler;
		AddTask(task);
	}
	#endregion


	/// <summary>
	/// The bound module table: set by setBehaviour, passed as the first argument to every forwarded
	/// callback and disposed in OnDestroy.
	/// </summary>
	public XLua.LuaTable table;

	#region [Comments]
	/// <summary>
	/// 如果更新当前lua文件，则先设置为false后，走行完update再发起加载，不能当场重新加载
	/// </summary>
	#endregion
	[System.NonSerialized]public bool usingUpdate = false;
	/// <summary>
	/// Like usingUpdate, these start false, so Lua FixedUpdate and LateUpdate never run until
	/// something sets them to true; setBehaviour does not.
	/// </summary>
	[System.NonSerialized]public bool usingFixedUpdate = false;
	[System.NonSerialized]public bool usingLateUpdate = false;


	#region [MissionList]

	#region [Comments]
	/// <summary>
	/// 当前任务信息
	/// </summary>
	#endregion
	[XLua.LuaCallCSharp(XLua.GenFlag.No)]
	public struct MissionPack
	{
		public MissionPack(LuaFunction _func, params object[] _args)
		{
			func = _func;
			args = _args;
		}
		public LuaFunction func;
		public object[] args;
		/// <summary>
		/// args is null only when null is passed explicitly, since an empty params list gives an
		/// empty array. With args, this returns the Lua results; with null, it calls with no
		/// arguments and returns null whatever Lua returns.
		/// </summary>
		public object Call()
		{
			if (args != null)
			{
				return func.Call(args);
			}
			else {
				func.Call();
				return null;
			}
		}
	}
	#region [Comments]
	/// <summary>
	/// 命令列表
	/// </summary>
	#endregion
	protected List<MissionPack> MissionList = new List<MissionPack>();
	#endregion

	public LuaTable data { get; set; }

	/// <summary>
	/// Null until the first AddTask; always accessed under lock(this) once created.
	/// </summary>
	private List<Task> tasks = null;

	/// <summary>
	/// Filled from the module table in setBehaviour. Each delegate is null when the table has no
	/// function of that name, and every forwarder checks for null before calling.
	/// </summary>
	System.Action<XLua.LuaTable> luaAwake;
	System.Action<XLua.LuaTable> luaStart;
	System.Action<XLua.LuaTable> luaUpdate;
	System.Action<XLua.LuaTable> luaFixedUpdate;
	System.Action<XLua.LuaTable> luaLateUpdate;
	System.Action<XLua.LuaTable> luaOnDisable;
	System.Action<XLua.LuaTable> luaOnEnable;
	System.Action<XLua.LuaTable> luaOnApplicationQuit;
	System.Action<XLua.LuaTable> luaOnDestroy;

	System.Action<XLua.LuaTable,string> luaOnGameShareHandler;
	System.Action<XLua.LuaTable,string> luaOnPatchResult;

	#region [Comments]
	/// <summary>
	/// 碰撞代理
	/// </summary>
	#endregion
	System.Action<XLua.LuaTable, Collision> luaOnCollisionEnter;
	System.Action<XLua.LuaTable, Collision> luaOnCollisionExit;
	System.Action<XLua.LuaTable, Collision> luaOnCollisionStay;

	#region [Comments]
	/// <summary>
	/// 触发代理
	/// </summary>
	#endregion
	System.Action<XLua.LuaTable, Collider> luaOnTriggerEnter;
	System.Action<XLua.LuaTable, Collider> luaOnTriggerExit;
	System.Action<XLua.LuaTable, Collider> luaOnTriggerStay;

	#region [Comments]
	/// <summary>
	/// 应用状态代理
	/// </summary>
	#endregion
	System.Action<XLua.LuaTable, bool> luaOnApplicationFocus;
	System.Action<XLua.LuaTable, bool> luaOnApplicationPause;

	#region [Comments]
	/// <summary>
	/// 渲染代理
	/// </summary>
	#endregion
	System.Action<XLua.LuaTable> luaOnBecameInvisible;
	System.Action<XLua.LuaTable> luaOnBecameVisible;
	System.Action<XLua.LuaTable> luaOnPostRender;
	System.Action<XLua.LuaTable> luaOnPreRender;
	System.Action<XLua.LuaTable, RenderTexture,RenderTexture> luaOnRenderImage;

    /// <summary>
    /// Order matters: this, transform and gameObject are written into the table before Lua Start
    /// runs so Start can use them. isLuaReady is set only after Start returns, so an exception in
    /// Start leaves it false.
    /// </summary>
    public void setBehaviour( XLua.LuaTable myTable)
    {
        table = myTable;
        table.Set<string, LuaBehaviour>("this", this);
        table.Set<string, Transform>("transform", this.transform);
        table.Set<string, GameObject>("gameObject", this.gameObject);

        luaAwake = myTable.Get<System.Action<XLua.LuaTable>>("Awake");
        luaStart = myTable.Get<System.Action<XLua.LuaTable>>("Start");
        luaUpdate = myTable.Get<System.Action<XLua.LuaTable>>("Update");
        luaFixedUpdate = myTable.Get<System.Action<XLua.LuaTable>>("FixedUpdate");
        luaLateUpdate = myTable.Get<System.Action<XLua.LuaTable>>("LateUpdate");
        luaOnDisable = myTable.Get<System.Action<XLua.LuaTable>>("OnDisable");
        luaOnEnable = myTable.Get<System.Action<XLua.LuaTable>>("OnEnable");
        luaOnApplicationQuit = myTable.Get<System.Action<XLua.LuaTable>>("OnApplicationQuit");
        luaOnDestroy = myTable.Get<System.Action<XLua.LuaTable>>("OnDestroy");

        luaOnGameShareHandler = myTable.Get<System.Action<XLua.LuaTable, string>>("OnGameShareHandler");
        luaOnPatchResult = myTable.Get<System.Action<XLua.LuaTable, string>>("OnPatchResult");

        luaOnCollisionEnter = myTable.Get<System.Action<XLua.LuaTable, Collision>>("OnCollisionEnter");
        luaOnCollisionExit = myTable.Get<System.Action<XLua.LuaTable, Collision>>("OnCollisionExit");
        luaOnCollisionStay = myTable.Get<System.Action<XLua.LuaTable, Collision>>("OnCollisionStay");

        luaOnTriggerEnter = myTable.Get<System.Action<XLua.LuaTable, Collider>>("OnTriggerEnter");
        luaOnTriggerExit = myTable.Get<System.Action<XLua.LuaTable, Collider>>("OnTriggerExit");
        luaOnTriggerStay = myTable.Get<System.Action<XLua.LuaTable, Collider>>("OnTriggerStay");

        luaOnApplicationFocus = myTable.Get<System.Action<XLua.LuaTable, bool>>("OnApplicationFocus");
        luaOnApplicationPause = myTable.Get<System.Action<XLua.LuaTable, bool>>("OnApplicationPause");

        luaOnBecameInvisible = myTable.Get<System.Action<XLua.LuaTable>>("OnBecameInvisible");
        luaOnBecameVisible = myTable.Get<System.Action<XLua.LuaTable>>("OnBecameVisible");
        luaOnPostRender = myTable.Get<System.Action<XLua.LuaTable>>("OnPostRender");
        luaOnPreRender = myTable.Get<System.Action<XLua.LuaTable>>("OnPreRender");
        luaOnRenderImage = myTable.Get<System.Action<XLua.LuaTable, RenderTexture, RenderTexture>>("OnRenderImage");

        // 脚本载入一次后，直接执行lua的start得以继续执行
        if (luaStart != null)
        {
            // Start runs synchronously inside setBehaviour, right after the delegates are cached,
            // rather than on Unity's Start message.
            luaStart(table);
        }

        isLuaReady = true;
    }

	/// <summary>
	/// Every LuaBehaviour shares the single environment held by API.env.
	/// </summary>
	protected XLua.LuaEnv env { get {return API.env; } }

	public LuaBehaviour(){  }

	protected bool isLuaReady = false;

	/// <summary>
	/// Per-frame order: Lua Update when enabled, then env.Tick, then delivery of queued network
	/// results, so netSend callbacks run after this frame's Lua Update.
	/// </summary>
	protected void Update()
	{

		// 动态更新的脚本
		if (usingUpdate && luaUpdate != null)
		{
			luaUpdate(table);
		}

		// Called from every LuaBehaviour's Update, so the environment is ticked once per active
		// instance per frame.
		if (API.env != null)
		{
			API.env.Tick();
		}

		// The null check is outside the lock; it only avoids locking before the first task exists.
		if (tasks != null)
		{
			lock (this)
			{
				while (tasks.Count > 0)
				{
					Task task = tasks[0];
					tasks.RemoveAt(0);
					// Handlers run while the lock is held. A handler that queues another task on
					// this thread, for example through Exit, re-enters the lock, and the new task
					// is delivered in the same loop because Count is re-checked.
					task.mhandler(task.mact, task.mresult, task.mStrData, task.mObject);
				}
			}
		}
	}
	protected void FixedUpdate()
	{
		if (usingFixedUpdate && luaFixedUpdate != null)
		{
			luaFixedUpdate(table);
		}
	}
	protected void LateUpdate()
	{
		if (usingLateUpdate && luaLateUpdate != null)
		{
			luaLateUpdate(table);
		}
	}

	#region [EventLink]
	#region [Comments]
	/// <summary>
	/// 碰撞事件
	/// </summary>
	/// <param name="collision">Collision.</param>
	#endregion
	protected void OnCollisionEnter(Collision collision)
	{
		// Collision and trigger forwarders are not gated by isLuaReady or the using* flags; before
		// setBehaviour their delegates are null, so nothing runs.
		if (luaOnCollisionEnter != null)
		{
			luaOnCollisionEnter(table, collision);
		}
	}
	protected void OnCollisionExit(Collision collision)
	{
		if (luaOnCollisionExit != null)
		{
			luaOnCollisionExit(table, collision);
		}
	}
	protected void OnCollisionStay(Collision collision)
	{
		if (luaOnCollisionStay != null)
		{
			luaOnCollisionStay(table, collision);
		}
	}

	protected void OnTriggerEnter(Collider other)
	{
		if (luaOnTriggerEnter != null)
		{
			luaOnTriggerEnter(table, other);
		}
	}
	protected void OnTriggerExit(Collider other)
	{
		if (luaOnTriggerExit != null)
		{
			luaOnTriggerExit(table, other);
		}
	}
	protected void OnTriggerStay(Collider other)
	{
		if (luaOnTriggerStay != null)
		{
			luaOnTriggerStay(table, other);
		}
	}

	#endregion


	#region [Comments]
	#region [销毁接口]
	/// <summary>
	/// 销毁自己
	/// </summary>
	#endregion
	public void DestroyMe()
	{
		// Unity destroys the object after the current frame's updates, and OnDisable then
		// OnDestroy forward to Lua as usual.
		GameObject.Destroy(this.gameObject);
	}
	void OnDisable()
	{
		if (luaOnDisable != null)
		{
			luaOnDisable(table);
		}
	}
	void OnEnable()
	{
		if (luaOnEnable != null)
		{
			luaOnEnable(table);
		}
	}
	void OnApplicationQuit()
	{
		if (luaOnApplicationQuit != null)
		{
			luaOnApplicationQuit(table);
		}
	}
	/// <summary>
	/// Lua OnDestroy runs before the table is disposed, so it can still use its own table; the
	/// delegates are cleared afterwards so nothing calls into the disposed table.
	/// </summary>
	protected void OnDestroy()
	{
		if (luaOnDestroy != null)
		{
			luaOnDestroy(table);
		}

		if (table != null)
		{
			table.Dispose();
		}
		//delegate
		luaAwake = null;
		luaStart = null;
		luaUpdate = null;
		luaFixedUpdate = null;
		luaLateUpdate = null;
		luaOnDisable = null;
		luaOnEnable = null;
		luaOnApplicationQuit = null;
		luaOnDestroy = null;

		luaOnGameShareHandler = null;
		luaOnPatchResult = null;

		luaOnCollisionEnter = null;
		luaOnCollisionExit = null;
		luaOnCollisionStay = null;

		luaOnTriggerEnter = null;
		luaOnTriggerExit = null;
		luaOnTriggerStay = null;

		luaOnApplicationFocus = null;
		luaOnApplicationPause = null;

		luaOnBecameInvisible = null;
		luaOnBecameVisible = null;
		luaOnPostRender = null;
		luaOnPreRender = null;
		luaOnRenderImage = null;
	}
	#endregion

	#region [Do Method]
	#region [执行LUA]
	/// <summary>
	/// 脚本入口
	/// </summary>
	/// <param name="fn">Fn.</param>
	#endregion
	public void DoFile(string fn)
    {
        try
        {
			if (CPrint.isPrint)
			{
				Debug.LogWarning(TAG + "DoFile() 开始载入 " + fn);
			}

            // Runs a chunk "return require '<fn>'", so Lua's require cache applies. Every
            // LuaBehaviour loading the same name gets the same table, and each setBehaviour
            // rebinds that table's this, transform and gameObject to the latest object.
            LuaTable myTable = env.LoadString<System.Func<LuaTable>>("return require '" + fn + "'")();
			if (CPrint.isPrint)
			{
				Debug.LogWarning(TAG + "DoFile() 载入 " + fn+" ,tb="+myTable);
			}
			setBehaviour(myTable);
        }
        catch (Exception e)
        {
			// Reached when loading fails or Lua Start throws. isLuaReady is forced false, and
			// table may already be bound if only Start failed.
			isLuaReady = false;
			Debug.LogError(TAG + "DoFile() " + FormatException(e), this.gameObject);
        }
    }

	#region [Comments]
	/// <summary>
	/// 获取启动脚本
	/// </summary>
	/// <returns>The chunk.</returns>
	#endregion
	public XLua.LuaTable GetChunk()
	{
		return table;
	}

	#region [Comments]
	/// <summary>
	/// 设置交互环境变量
	/// </summary>
	/// <param name="key">Key.</param>
	/// <param name="val">Value.</param>
	/// <param name="isGlobal">If set to <c>true</c> is global.</param>
	#endregion
	public void SetEnv(string key, object val, bool isGlobal)
	{
		// Global writes go to the shared environment and are visible to every module. With
		// isGlobal false and no table bound yet, the value is dropped.
		if (isGlobal)
		{
			env.Global.Set<string, object>(key, val);
		}
		else if (table != null)
		{
			table.Set<string, object>(key, val);
		}
	}
	#endregion

	#region [Invoke2]

	#region [延时调用][MonoBehaviour-Invoke]
	/// <summary>
	/// 执行事件
	/// </summary>
	/// <param name="delaytime">Delaytime.</param>
	/// <param name="func">Func.</param>
	/// <param name="args">Arguments.</param>
	#endregion
	public void LuaInvoke(float delaytime, LuaFunction func, params object[] args)
	{
		// Not recorded in invokeDict, so CancelLuaInvoke cannot stop this call; it ends when it
		// fires or when the component's object goes away.
		StartCoroutine(doInvoke(delaytime, func, args));
	}
	#region [CoroutineRoutineMethod]
	private IEnumerator doInvoke(float delaytime, LuaFunction func, params object[] args)
	{
		yield return new WaitForSeconds(delaytime);
		if (args != null)
		{
			func.Call(args);
		}
		else {
			func.Call();
		}
	}
	#endregion
	#region [等待指定指令后调用]
	// 按等待指令记录正在运行的协程，供CancelCoroutine停止
	private Dictionary<YieldInstruction, Coroutine> coroutineDict = new Dictionary<YieldInstruction, Coroutine>();
	/// <summary>
	/// The coroutine is keyed by the instruction instance, so cancelling needs that same object.
	/// Starting twice with one instance overwrites the entry, leaving only the newer coroutine
	/// cancellable. A null ins waits one frame and is never recorded.
	/// </summary>
	public void RunCoroutine(YieldInstruction ins, LuaFunction func, params object[] args)
	{
		Coroutine coroutine = StartCoroutine(doCoroutine(ins, func, args));
		if (ins != null && coroutine != null)
		{
			coroutineDict[ins] = coroutine;
		}
	}
	/// <summary>
	/// Only ins is used to find the coroutine; func and args are ignored.
	/// </summary>
	public void CancelCoroutine(YieldInstruction ins, LuaFunction func, params object[] args)
	{
		Coroutine coroutine;
		if (ins != null && coroutineDict.TryGetValue(ins, out coroutine))
		{
			StopCoroutine(coroutine);
			coroutineDict.Remove(ins);
		}
	}
	private IEnumerator doCoroutine(YieldInstruction ins, LuaFunction func, params object[] args)
	{
		yield return ins;
		// The entry is removed before the Lua call, so the instruction instance can be reused from
		// inside func.
		if (ins != null)
		{
			coroutineDict.Remove(ins);
		}
		if (args != null)
		{
			func.Call(args);
		}
		else {
			func.Call();
		}
	}
	#endregion
	#region [IOS中MonoBehaviour.Invoke不起作用，重写方法]
	/// <summary>
	/// Looks func up in the bound table, so table must be set. Calls pass only args, not the table
	/// as first argument, unlike CallLuaMethod. The coroutine is recorded under methodName for
	/// CancelLuaInvoke.
	/// </summary>
	public void LuaInvoke(float delaytime, string methodName, params object[] args)
	{
		LuaFunction func;
		table.Get(methodName, out func);
		if (func == null)
		{
			Debug.LogError(TAG+"LuaInvoke() 未获得到调用方法："+methodName);
			return;
		}
		AddInvokeToDictionary(methodName,StartCoroutine(doInvoke(delaytime, func, args)));
	}
	/// <summary>
	/// Same lookup and bookkeeping as the one-shot overload; one name can hold several running
	/// coroutines at once.
	/// </summary>
	public void LuaInvokeRepeating(float deleyTime, float repeatRate, string methodName, params object[] args)
	{
		LuaFunction func;
		table.Get(methodName, out func);
		if (func == null)
		{
			Debug.LogError(TAG+"LuaInvokeRepeating() 未获得到调用方法："+methodName);
			return;
		}
		AddInvokeToDictionary(methodName,StartCoroutine(DoRepeating(deleyTime, repeatRate, func, args)));
	}
	/// <summary>
	/// Loops until stopped: the first call comes after deleyTime, then one call every repeatRate
	/// seconds. For example, (1, 0.5) calls at about 1 s, 1.5 s, 2 s and on. It ends only when
	/// stopped or when the component's object is deactivated or destroyed.
	/// </summary>
	private IEnumerator DoRepeating(float deleyTime, float repeatRate, LuaFunction func, params object[] args)
	{
		yield return new WaitForSeconds(deleyTime);
		while (true)
		{
			if (args != null)
			{
				func.Call(args);
			}
			else {
				func.Call();
			}

			yield return new WaitForSeconds(repeatRate);
		}
	}
	/// <summary>
	/// 取消调用方法
	/// </summary>
	/// <param name="methodName">Method name.</param>
	public void CancelLuaInvoke(string methodName)
	{
		// Stops every coroutine recorded under the name, one-shot and repeating alike. Finished
		// one-shot invokes are not removed anywhere else, so their entries stay until this runs.
		// An unknown name only logs an error.
		if (invokeDict.ContainsKey(methodName))
		{
			List<Coroutine> list = invokeDict[methodName];
			for (int i=0; i<list.Count; i++)
			{
				StopCoroutine(list[i]);
			}
			list.Clear();
			invokeDict.Remove(methodName);
		}
		else {
			Debug.LogError(TAG+"CancelLuaInvoke() 未获得到调用方法："+methodName);
		}
	}

	#region [数据结构]
	/// <summary>
	/// 存储方法名和id
	/// </summary>
	protected Dictionary<string, List<Coroutine>> invokeDict = new Dictionary<string, List<Coroutine>>();
	/// <summary>
	/// A null coroutine is not stored. Lists are created per name on first use and removed only by
	/// CancelLuaInvoke.
	/// </summary>
	private void AddInvokeToDictionary(string methodName, Coroutine coroutine)
	{
		if (coroutine == null)
		{
			return;
		}

		List<Coroutine> list;
		if (invokeDict.ContainsKey(methodName))
		{
			list = invokeDict[methodName];
		}
		else {
			list = new List<Coroutine>();
			invokeDict.Add(methodName, list);
		}

		list.Add(coroutine);
	}
	#endregion
	#endregion
	#endregion

	#region [Coroutine2]
	#region [注册方法，返回DOTween]
	/// <summary>
	/// 注册方法
	/// </summary>
	/// <param name="from">From.</param>
	/// <param name="to">To.</param>
	/// <param name="duration">Duration.</param>
	/// <param name="onUpdateMethodName">On update method name.</param>
	/// <param name="easeType">Ease type.</param>
	#endregion
	public Tweener Tof(float fFrom, float fTo, float fDuration, string onUpdateMethodName, int easeType)
	{
		// 委托，update表示回调执行的方法，true表示lua方法已经找到
		LuaFunction onUpdate;
		// A missing function is only logged. The tween is still built and runs without Lua
		// callbacks, apart from t snapping to fTo at the end.
		table.Get<string, LuaFunction>(onUpdateMethodName, out onUpdate);
		if (onUpdate == null)
		{
			Debug.LogError(TAG+"Tof UpdateCallBack 未获得到调用方法："+onUpdateMethodName);
		}

		// 绑定变量，被委托操作的对象
		float t = fFrom;

		// 构造一个对象，不启动
		Tweener tweener = DOTween.To(()=> {
			return t;
		}, x => {
			t = x;
		}, fTo, fDuration);
		// 设置渐变类型
		tweener.SetEase((Ease)easeType);
		// 设置及时性
		tweener.SetUpdate(true);
		// 绑定动态过程中的回调方法
		if (onUpdate != null)
		{
			// easeType is cast straight to DOTween's Ease, so Lua must pass that enum's integer.
			// SetUpdate(true) makes the tween ignore Time.timeScale. Each step calls onUpdate(t,
			// 0), and completion calls onUpdate(fTo, 1), so Lua can tell the last call by the
			// second argument.
			tweener.OnUpdate(delegate() {
				onUpdate.Call(t, 0);
			});
		}
		// 绑定结束时间执行的方法
		tweener.OnComplete(delegate() {
			// Snaps t to fTo so the final call reports the end value exactly.
			t = fTo;
			if (onUpdate != null)
			{
				onUpdate.Call(t, 1);
			}
		});

		// Returned so Lua can control or kill the tween.
		return tweener;
	}
	#endregion

	#region [Comments]
	/// <summary>
	/// 处理异常
	/// </summary>
	/// <returns>The exception.</returns>
	/// <param name="e">E.</param>
	#endregion
	public static string FormatException(System.Exception e)
	{
		// A null or empty Source gives "<no source>"; otherwise the last two characters are cut,
		// so "chunkAB" becomes "chunk". A one-character Source throws ArgumentOutOfRangeException.
		string source = string.IsNullOrEmpty(e.Source) ? "<no source>" : e.Source.Substring(0, e.Source.Length - 2);
		// The format uses {0} and {2}, so the empty-string argument at {1} is not shown. For
		// example, Message "boom" and source "chunk" give "boom", a newline, then "Lua (at
		// chunk)".
		return string.Format("{0}\nLua (at {2})", e.Message, string.Empty, source);
	}

	#region [IronLua.LuaTable, Mes方法]
	#region [自上而下传出，所有监听都会收到]
	/// <summary>
	/// 添加监听-所有接收
	/// </summary>
	/// <param name="eventType">Event type.</param>
	/// <param name="handler">Handler.</param>
	#endregion
	public void AddListener(string eventType, Callback handler)
	{
		// These forward straight to Messenger with no record kept here, so listeners added through
		// this object are not removed when it is destroyed; the matching Remove call needs the
		// same handler.
		Messenger.AddListener(eventType, handler);
	}
	#region [typeof(object)作为参数的带参监听器]
	/// <summary>
	/// 添加监听
	/// </summary>
	/// <param name="eventType">Event type.</param>
	/// <param name="handler">Handler.</param>
	#endregion
	public void AddListener2(string eventType, Callback<object> handler)
	{
		Messenger.AddListener(eventType, handler);
	}
	#region [Comments]
	/// <summary>
	/// 移除监听
	/// </summary>
	/// <param name="eventType">Event type.</param>
	/// <param name="handler">Handler.</param>
	#endregion
	public void RemoveListener(string eventType, Callback handler)
	{
		Messenger.RemoveListener(eventType, handler);
	}
	#region [Comments]
	/// <summary>
	/// 移除监听
	/// </summary>
	/// <param name="eventType">Event type.</param>
	/// <param name="handler">Handler.</param>
	#endregion
	public void RemoveListener2(string eventType, Callback<object> handler)
	{
		Messenger.RemoveListener(eventType, handler);
	}
	#region [广播消息]
	/// <summary>
	/// 广播无参事件
	/// </summary>
	/// <param name="eventType">Event type.</param>
	#endregion
	public void Broadcast(string eventType)
	{
		Messenger.Broadcast(eventType);
	}
	#region [广播一个事件]
	/// <summary>
	/// 广播事件
	/// </summary>
	/// <param name="eventType">Event type.</param>
	/// <param name="args">Arguments.</param>
	#endregion
	public void Broadcast(string eventType, object args)
	{
		Messenger.Broadcast<object>(eventType, args);
	}
	#region [将gameobj名作为前缀的点对点单消息丢入总线]
	/// <summary>
	/// 自收发
	/// </summary>
	/// <param name="arg">Argument.</param>
	#endregion
	public void MeMessage(object arg)
	{
		// The event name is this GameObject's name plus "MeMessage", so an object named "Hero"
		// broadcasts "HeroMeMessage", and objects sharing a name share the channel.
		Messenger.Broadcast<object>(name + "MeMessage", arg);
	}
	#region [将单播消息丢入总线，发送给当前场景中所有接收的接收点]
	public void MeMessageAll(object arg)
	{
		// One fixed event name for every object, so every listener on "MeMessageAll" receives it.
		Messenger.Broadcast<object>("MeMessageAll", arg);
	}
	#endregion
	#region [代理事件 - Social Gamehelper]
	/// <summary>
	/// 处理GC返回
	/// </summary>
	/// <param name="strResult">String result.</param>
	#endregion
	protected void OnGameShareHandler(string strResult)
	{
		// Forwards with the table first, like the cached lifecycle delegates.
		if (luaOnGameShareHandler != null)
		{
			luaOnGameShareHandler(table, strResult);
		}
	}
	#endregion

	#region [自动更新]
	#region [Update返回]
	/// <summary>
	/// patch返回监听
	/// </summary>
	/// <param name="strResult">String result.</param>
	#endregion
	protected void OnPatchResult(string strResult)
	{
		if (luaOnPatchResult != null)
		{
			luaOnPatchResult(table, strResult);
		}
	}
	#endregion

	#region [资源下载 BundleResInterface]
	/// <summary>
	/// Unlike the cached delegates, these look the Lua function up on every call through
	/// CallLuaMethod, so a function added to the table after setBehaviour is still found.
	/// </summary>
	public void OnDownloadBdResult(BundleResDownload.ErrorCode_BundleRes code)
	{
		CallLuaMethod("OnDownloadBdResult", code);
	}
	public void OnStartDownloadBd()
	{
		CallLuaMethod("OnStartDownloadBd");
	}
	public void OnBundlesReady(BundleResDownload.ErrorCode_BundleRes code)
	{
		CallLuaMethod("OnBundlesReady", code);
	}
	/// <summary>
	/// Calls func(table, args...) so the Lua function runs method-style; for example,
	/// OnBundlesReady(code) calls func(table, code). A missing function is skipped silently, but
	/// table must be bound or Get throws NullReferenceException.
	/// </summary>
	private void CallLuaMethod(string methodName, params object[] args)
	{
		LuaFunction func;
		table.Get(methodName, out func);
		if (func != null)
		{
			// The size is args.Length + 1. With no args, as in OnStartDownloadBd, the call is just
			// func(table).
			object[] callArgs = new object[args.Length + 1];
			callArgs[0] = table;
			args.CopyTo(callArgs, 1);
			func.Call(callArgs);
		}
	}
	#endregion

	#region [触发事件]
	#region [程序状态]
	/// <summary>
	/// Unity reports focus and pause changes here, and they are passed on as the bool with the
	/// table first.
	/// </summary>
	private void OnApplicationFocus(bool hasFocus)
	{
		if (luaOnApplicationFocus != null)
		{
			luaOnApplicationFocus(table, hasFocus);
		}
	}
	private void OnApplicationPause(bool pauseStatus)
	{
		if (luaOnApplicationPause != null)
		{
			luaOnApplicationPause(table, pauseStatus);
		}
	}
	#endregion
	#region [渲染]
	/// <summary>
	/// Visibility messages reach this component only when the object has a Renderer; OnPreRender,
	/// OnPostRender and OnRenderImage arrive only when it has a Camera.
	/// </summary>
	private void OnBecameInvisible()
	{
		if (luaOnBecameInvisible != null)
		{
			luaOnBecameInvisible(table);
		}
	}
	private void OnBecameVisible()
	{
		if (luaOnBecameVisible != null)
		{
			luaOnBecameVisible(table);
		}
	}
	private void OnPostRender()
	{
		if (luaOnPostRender != null)
		{
			luaOnPostRender(table);
		}
	}
	private void OnPreRender()
	{
		if (luaOnPreRender != null)
		{
			luaOnPreRender(table);
		}
	}
	private void OnRenderImage(RenderTexture src, RenderTexture dest)
	{
		if (luaOnRenderImage != null)
		{
			luaOnRenderImage(table, src, dest);
		}
	}
	#endregion
	#endregion
}
