/*
 * Subclasses WebClient so each request it creates gets Timeout. It turns the progress and
 * completion events into tasks for MyTaskRunner. The isCompleted flag is set and read only inside
 * those tasks, and it silences progress after completion until the next downFile.
 */
using System;
using System.Net;

/// <summary>
/// 文件下载(给LUA用): 后台下载, progress/complete 经 MyTaskRunner 在主线程回调
/// </summary>
public class WebClientEx : WebClient
{
	public delegate void DownProgress(long bytesReceived, long totalBytes);
	public delegate void DownComplete(bool success, string error);

	/// <summary>
	/// 超时(毫秒)
	/// </summary>
	public int Timeout { get; set; }
	public DownProgress progress;
	public DownComplete complete;
	// 完成后不再回调进度(线程池上的进度通知可能晚于完成通知)
	private bool isCompleted;

	public WebClientEx() : this(30000)
	{
	}

	public WebClientEx(int timeout)
	{
		Timeout = timeout;
		DownloadProgressChanged += (sender, e) => RunOnMainThread(delegate {
			if (progress != null && !isCompleted) progress(e.BytesReceived, e.TotalBytesToReceive);
		});
		// Success requires no error and no cancellation. After Close, a cancelled download reports
		// false with a null error.
		DownloadFileCompleted += (sender, e) => OnComplete(e.Error == null && !e.Cancelled, e.Error != null ? e.Error.Message : null);
	}

	protected override WebRequest GetWebRequest(Uri address)
	{
		WebRequest request = base.GetWebRequest(address);
		request.Timeout = Timeout;
		return request;
	}

	public void downFile(string url, string dlFileName)
	{
		MyTaskRunner.checkAndInit();
		// Cleared for each new download, so progress from this download is delivered again.
		isCompleted = false;
		try
		{
			DownloadFileAsync(new Uri(url), dlFileName);
		}
		catch (Exception e)
		{
			// A malformed URL, or a download started while another is running, throws here. The
			// failure is reported through complete rather than thrown to the caller.
			OnComplete(false, e.Message);
		}
	}

	public void Close()
	{
		CancelAsync();
		Dispose();
	}

	private void OnComplete(bool success, string error)
	{
		RunOnMainThread(delegate {
			isCompleted = true;
			if (complete != null) complete(success, error);
		});
	}

	private static void RunOnMainThread(Action action)
	{
		MyTask task = new MyTask();
		task.callback = delegate { action(); };
		MyTaskRunner.getInstance().AddTask(task);
	}
}
