// Stand-in for the game's nick and results server, state in memory, on 127.0.0.1 at the given port.
// POST .../sendnick.php (form field nick, as set_name encodes it): registers a free nick.
// GET .../sendres.php?nick=...&time=...: records a time above 0, answers the best results.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;

public class NickServer {
	HttpListener listener = new HttpListener();
	HashSet<string> nicks = new HashSet<string>();
	Dictionary<string, float> best = new Dictionary<string, float>();

	public NickServer(int port) {
		listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
	}

	public static void Main(string[] args) {
		NickServer server = new NickServer(int.Parse(args[0]));
		server.Start();
		Console.WriteLine("Listening on http://127.0.0.1:" + args[0] + "/");
		System.Threading.Thread.Sleep(System.Threading.Timeout.Infinite);
	}

	public void Start() {
		listener.Start();
		listener.BeginGetContext(Serve, null);
	}

	public void Stop() {
		listener.Close();
	}

	void Serve(IAsyncResult result) {
		HttpListenerContext context;
		try {
			context = listener.EndGetContext(result);
			listener.BeginGetContext(Serve, null);
		} catch (Exception) {
			return;
		}
		string path = context.Request.Url.AbsolutePath, answer;
		lock (this) {
			if (path.EndsWith("/sendnick.php") && context.Request.HttpMethod == "POST") {
				string body = new StreamReader(context.Request.InputStream, Encoding.UTF8).ReadToEnd();
				string nick = ParseQuery(body)["nick"] ?? "";
				// set_name reads only the second character: '1' registered, '0' already held.
				answer = nicks.Add(nick) ? " 1" : " 0";
			} else if (path.EndsWith("/sendres.php")) {
				Dictionary<string, string> query = ParseQuery(context.Request.Url.Query.TrimStart('?'));
				string nick = query["nick"] ?? "";
				float time;
				if (float.TryParse(query["time"], NumberStyles.Float, CultureInfo.InvariantCulture, out time) && time > 0 && nick != "")
					if (!best.ContainsKey(nick) || time < best[nick]) best[nick] = time;
				answer = string.Join("\n", best.OrderBy(r => r.Value).Take(10).Select(r => r.Key + " " + r.Value.ToString(CultureInfo.InvariantCulture)));
			} else {
				context.Response.StatusCode = 404;
				answer = "";
			}
		}
		byte[] bytes = Encoding.UTF8.GetBytes(answer);
		context.Response.OutputStream.Write(bytes, 0, bytes.Length);
		context.Response.Close();
	}

	static Dictionary<string, string> ParseQuery(string text) {
		Dictionary<string, string> fields = new Dictionary<string, string> { { "nick", null }, { "time", null } };
		foreach (string pair in text.Split('&')) {
			int eq = pair.IndexOf('=');
			if (eq > 0) fields[WebUtility.UrlDecode(pair.Substring(0, eq))] = WebUtility.UrlDecode(pair.Substring(eq + 1));
		}
		return fields;
	}
}
