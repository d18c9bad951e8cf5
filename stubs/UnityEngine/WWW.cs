// Stands in for Unity 4's WWW: posts for real with HttpClient (honouring HTTP_PROXY, else http_proxy) and is yielded by coroutines until done:
// the yield holds the frame until the answer is in, so the game sees it after a fixed number of frames.
using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Threading.Tasks;

namespace UnityEngine
{
	public sealed class WWW : IYieldWait
	{
		// One client per proxy setting; the environment is read at each request, so a test may point it anew.
		static readonly Dictionary<string, HttpClient> clients = new Dictionary<string, HttpClient>();

		readonly Task run;
		volatile bool done;
		string err, body = "";

		public WWW(string url, byte[] postData)
		{
			run = Task.Run(() => Run(url, postData));
		}

		public bool isDone { get { return done; } }
		public string error { get { return done ? err : null; } }
		public string text { get { return done ? body : ""; } }
		public bool KeepWaiting { get { run.Wait(); return false; } }

		async Task Run(string url, byte[] postData)
		{
			try {
				HttpResponseMessage res;
				if (postData == null) {
					res = await Client().GetAsync(url);
				} else {
					ByteArrayContent content = new ByteArrayContent(postData);
					content.Headers.ContentType = new MediaTypeHeaderValue("application/x-www-form-urlencoded");
					res = await Client().PostAsync(url, content);
				}
				using (res) {
					body = await res.Content.ReadAsStringAsync();
					if (!res.IsSuccessStatusCode) err = (int)res.StatusCode + " " + res.ReasonPhrase;
				}
			} catch (Exception e) {
				err = e.Message;
			}
			done = true;
		}

		static HttpClient Client()
		{
			string proxy = Environment.GetEnvironmentVariable("HTTP_PROXY") ?? Environment.GetEnvironmentVariable("http_proxy") ?? "";
			lock (clients) {
				HttpClient c;
				if (!clients.TryGetValue(proxy, out c)) {
					HttpClientHandler h = new HttpClientHandler();
					if (proxy != "") h.Proxy = new WebProxy(proxy, true);
					clients[proxy] = c = new HttpClient(h) { Timeout = TimeSpan.FromSeconds(30) };
				}
				return c;
			}
		}
	}
}
