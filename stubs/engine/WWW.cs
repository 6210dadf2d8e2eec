// Stand-in for the Unity engine: a web request, a real HTTP GET that goes through http_proxy when it is set.
using System;
using System.Net;
using System.Net.Http;

namespace UnityEngine
{
	public class WWW : IDisposable
	{
		// The body of a successful answer, else empty.
		public string text { get; }

		// The request ends before the constructor returns.
		public bool isDone
		{
			get { return true; }
		}

		public WWW(string url)
		{
			string proxy = Environment.GetEnvironmentVariable("http_proxy");
			HttpClientHandler handler = new HttpClientHandler { UseProxy = !string.IsNullOrEmpty(proxy) };
			if (handler.UseProxy) handler.Proxy = new WebProxy(proxy);
			using (HttpClient client = new HttpClient(handler) { Timeout = TimeSpan.FromSeconds(10) })
			{
				try
				{
					HttpResponseMessage answer = client.GetAsync(url).Result;
					text = answer.IsSuccessStatusCode ? answer.Content.ReadAsStringAsync().Result : "";
				}
				catch (AggregateException)
				{
					text = "";
				}
			}
		}

		// The answer is read whole in the constructor, so nothing is left to free.
		public void Dispose()
		{
		}
	}
}
