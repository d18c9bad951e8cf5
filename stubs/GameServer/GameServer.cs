// Stand-in for the game's HTTP server (GameManagerInterface.Server): exchangeGood_NS and submitScore_NS, on 127.0.0.1 only.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Text.Json;
using System.Threading;
using System.Threading.Tasks;

/// <summary>
/// Answers two request funcs over a bare HTTP loop on loopback: Start binds the listener, and
/// AcceptLoop hands each connection to Serve, which reads the headers and a Content-Length body,
/// takes func from the query and passes both to Handle. Under a lock on the instance, Handle either
/// spends an exchange code once, removing it from Codes, or records a score. Only each device's
/// best score per type is kept, ranked by score and then by earliest submission, and the answer
/// returns the first nback entries and that device's rank. Every Handle answer is JSON with rc, msg
/// and data.
/// </summary>
public sealed class GameServer : IDisposable
{
	// Exchange codes and the item each grants (names that Purchase.PayItem accepts); a code is good once.
	public readonly Dictionary<string, string> Codes = new Dictionary<string, string> {
		{ "COINS500", "b500c" }, { "COINS825", "b825c" }, { "COINS1500", "b1500c" },
		{ "COINS3250", "b3250c" }, { "COINS5250", "b5250c" } };

	class Entry { public int Id, Himg, Score; public long Seq; public string Name; }
	readonly Dictionary<string, Dictionary<string, Entry>> best = new Dictionary<string, Dictionary<string, Entry>>(); // type -> devn -> best
	readonly Dictionary<string, int> ids = new Dictionary<string, int>(); // devn -> user id
	long seq;
	TcpListener listener;

	public int Port { get; private set; }

	// Starts listening on 127.0.0.1:port (0 picks a free port, see Port); Dispose stops it.
	public static GameServer Start(int port)
	{
		GameServer s = new GameServer();
		s.listener = new TcpListener(IPAddress.Loopback, port);
		s.listener.Start();
		s.Port = ((IPEndPoint)s.listener.LocalEndpoint).Port;
		Task.Run(s.AcceptLoop);
		return s;
	}

	public void Dispose() { if (listener != null) listener.Stop(); }

	// The JSON answer for ?func=<func> with the request body <body>.
	public string Handle(string func, string body)
	{
		Dictionary<string, string> p = new Dictionary<string, string>();
		try {
			using (JsonDocument doc = JsonDocument.Parse(string.IsNullOrWhiteSpace(body) ? "{}" : body))
				foreach (JsonProperty jp in doc.RootElement.EnumerateObject()) p[jp.Name] = jp.Value.ToString();
		} catch (Exception) { return Answer(2, "bad request body", null); }
		lock (this) {
			if (func == "exchangeGood_NS") return Exchange(Get(p, "code"));
			if (func == "submitScore_NS") return Submit(p);
		}
		return Answer(1, "unknown func: " + func, null);
	}

	string Exchange(string code)
	{
		string good;
		if (!Codes.TryGetValue(code, out good)) return Answer(3, "invalid or used code", null);
		Codes.Remove(code);
		return Answer(0, "ok", new Dictionary<string, object> { { "good_id", good } });
	}

	string Submit(Dictionary<string, string> p)
	{
		int value, nback, himg;
		string type = Get(p, "type"), devn = Get(p, "devn");
		if (type == "" || !int.TryParse(Get(p, "value"), out value) || !int.TryParse(Get(p, "nback"), out nback))
			return Answer(2, "bad params", null);
		int.TryParse(Get(p, "himg"), out himg);
		if (!ids.ContainsKey(devn)) ids[devn] = ids.Count + 1;
		if (!best.ContainsKey(type)) best[type] = new Dictionary<string, Entry>();
		Entry e;
		if (!best[type].TryGetValue(devn, out e)) best[type][devn] = e = new Entry { Id = ids[devn], Score = value, Seq = ++seq };
		else if (value > e.Score) { e.Score = value; e.Seq = ++seq; }
		e.Name = Get(p, "name"); e.Himg = himg;
		List<Entry> order = best[type].Values.OrderByDescending(x => x.Score).ThenBy(x => x.Seq).ToList();
		List<object> items = new List<object>();
		for (int i = 0; i < order.Count && i < nback; i++)
			items.Add(new Dictionary<string, object> { { "id", order[i].Id }, { "name", order[i].Name }, { "himg", order[i].Himg }, { "score", order[i].Score }, { "idx", i + 1 } });
		return Answer(0, "ok", new Dictionary<string, object> { { "topn", order.IndexOf(e) + 1 }, { "items", items } });
	}

	static string Get(Dictionary<string, string> p, string key) { string v; return p.TryGetValue(key, out v) && v != null ? v : ""; }

	static string Answer(int rc, string msg, object data)
	{
		return JsonSerializer.Serialize(new Dictionary<string, object> { { "rc", rc }, { "msg", msg }, { "data", data ?? new Dictionary<string, object>() } });
	}

	async Task AcceptLoop()
	{
		while (true) {
			TcpClient c;
			try { c = await listener.AcceptTcpClientAsync(); } catch (Exception) { return; }
			_ = Task.Run(() => Serve(c));
		}
	}

	// Minimal HTTP/1.1: request line (path or, from a proxy client, absolute URI), Content-Length body, one answer, close.
	void Serve(TcpClient c)
	{
		using (c) try {
			NetworkStream ns = c.GetStream();
			MemoryStream buf = new MemoryStream();
			byte[] chunk = new byte[8192];
			int headEnd = -1, n;
			while (headEnd < 0 && buf.Length < 65536 && (n = ns.Read(chunk, 0, chunk.Length)) > 0) {
				buf.Write(chunk, 0, n);
				headEnd = Encoding.Latin1.GetString(buf.GetBuffer(), 0, (int)buf.Length).IndexOf("\r\n\r\n", StringComparison.Ordinal);
			}
			if (headEnd < 0) return;
			string[] lines = Encoding.ASCII.GetString(buf.GetBuffer(), 0, headEnd).Split("\r\n");
			int length = 0;
			foreach (string h in lines.Skip(1)) {
				int colon = h.IndexOf(':');
				string name = colon > 0 ? h.Substring(0, colon).Trim().ToLowerInvariant() : "", val = colon > 0 ? h.Substring(colon + 1).Trim() : "";
				if (name == "content-length") length = int.Parse(val);
				if (name == "expect" && val.ToLowerInvariant() == "100-continue") ns.Write(Encoding.ASCII.GetBytes("HTTP/1.1 100 Continue\r\n\r\n"));
			}
			MemoryStream body = new MemoryStream();
			body.Write(buf.GetBuffer(), headEnd + 4, (int)buf.Length - headEnd - 4);
			while (body.Length < length && (n = ns.Read(chunk, 0, chunk.Length)) > 0) body.Write(chunk, 0, n);
			string[] req = lines[0].Split(' ');
			string target = req.Length > 1 ? req[1] : "", func = "";
			string query = target.Contains('?') ? target.Substring(target.IndexOf('?') + 1) : "";
			foreach (string kv in query.Split('&'))
				if (kv.StartsWith("func=")) func = Uri.UnescapeDataString(kv.Substring(5).Replace('+', ' '));
			byte[] answer = Encoding.UTF8.GetBytes(Handle(func, Encoding.UTF8.GetString(body.GetBuffer(), 0, (int)body.Length)));
			ns.Write(Encoding.ASCII.GetBytes("HTTP/1.1 200 OK\r\nContent-Type: application/json; charset=utf-8\r\nContent-Length: " + answer.Length + "\r\nConnection: close\r\n\r\n"));
			ns.Write(answer);
		} catch (Exception) { }
	}

	public static void Main(string[] args)
	{
		int port = args.Length > 0 ? int.Parse(args[0]) : 8080;
		using (GameServer s = Start(port)) {
			Console.WriteLine("GameServer listening on http://127.0.0.1:" + s.Port + "/ (func=exchangeGood_NS, submitScore_NS)");
			Thread.Sleep(Timeout.Infinite);
		}
	}
}
