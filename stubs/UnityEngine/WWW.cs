// Stand-in for the Unity engine: WWW, a real HTTP GET run on a background task (System.Net.Http).
// error is null on success, "<code> <reason>" (e.g. "404 Not Found") on an HTTP error, else the exception's message;
// responseHeaders has upper-cased names plus "STATUS" (the status line).
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;

namespace UnityEngine
{
	public class WWW : CustomYieldInstruction, IDisposable
	{
		static readonly HttpClient client = new HttpClient();
		readonly CancellationTokenSource cancel = new CancellationTokenSource();
		volatile bool done;
		byte[] data = new byte[0];
		string failure;
		Dictionary<string, string> headers = new Dictionary<string, string>();

		public WWW(string url)
		{
			Task.Run(() => Get(url));
		}

		async Task Get(string url)
		{
			try
			{
				using (var r = await client.GetAsync(url, cancel.Token))
				{
					var h = r.Headers.Concat(r.Content.Headers).ToDictionary(kv => kv.Key.ToUpperInvariant(), kv => string.Join(", ", kv.Value));
					h["STATUS"] = "HTTP/" + r.Version + " " + (int)r.StatusCode + " " + r.ReasonPhrase;
					data = await r.Content.ReadAsByteArrayAsync(cancel.Token);
					headers = h;
					if (!r.IsSuccessStatusCode) failure = (int)r.StatusCode + " " + r.ReasonPhrase;
				}
			}
			catch (Exception e) { failure = e.Message; }
			done = true;
		}

		public bool isDone => done;
		public string error => done ? failure : null;
		public byte[] bytes => done ? data : new byte[0];
		public Dictionary<string, string> responseHeaders => done ? headers : new Dictionary<string, string>();
		public override bool keepWaiting => !done;

		public void Dispose() => cancel.Cancel();
	}
}
