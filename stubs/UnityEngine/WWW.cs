// Stand-in for the Unity engine's WWW: performs the GET with .NET's HttpClient. The usual proxy
// variables (http_proxy / HTTP_PROXY) are read for each request, so a run can point it at a server
// on this machine.
using System;
using System.Net;
using System.Net.Http;
using System.Threading.Tasks;

namespace UnityEngine
{
	public class WWW : IWaitable
	{
		readonly Task task;
		string body;
		string failure;

		public WWW(string url)
		{
			task = Task.Run(() => Fetch(url));
		}

		async Task Fetch(string url)
		{
			try
			{
				HttpClientHandler handler = new HttpClientHandler();
				string proxy = Environment.GetEnvironmentVariable("http_proxy") ?? Environment.GetEnvironmentVariable("HTTP_PROXY");
				if (!string.IsNullOrEmpty(proxy)) handler.Proxy = new WebProxy(proxy);
				using (HttpClient client = new HttpClient(handler))
				{
					client.Timeout = TimeSpan.FromSeconds(30);
					HttpResponseMessage response = await client.GetAsync(url);
					string text = await response.Content.ReadAsStringAsync();
					if (response.IsSuccessStatusCode) body = text;
					else failure = (int)response.StatusCode + " " + response.ReasonPhrase;
				}
			}
			catch (Exception e)
			{
				failure = e.GetBaseException().Message;
			}
		}

		public bool isDone { get { return task.IsCompleted; } }
		public string error { get { return isDone ? failure : null; } }
		public string text { get { return isDone && body != null ? body : ""; } }

		bool IWaitable.IsDone { get { return isDone; } }
	}
}
