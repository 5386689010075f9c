// Stand-in for the game's RainFall server (not rebuilt): on 127.0.0.1, GET /anonymous gives a new anonymous id, POST /save keeps the posted keys for an id and prints them.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Threading;

namespace RainFallServer
{
	public class Server
	{
		readonly HttpListener listener = new HttpListener();
		public readonly Dictionary<string, Dictionary<string, string>> saved = new Dictionary<string, Dictionary<string, string>>();
		public Action<string> output = Console.WriteLine;
		public int port { get; private set; }

		/// <summary>Listens on 127.0.0.1 at that port, or at a free one when 0.</summary>
		public Server(int port)
		{
			if (port == 0)
			{
				System.Net.Sockets.TcpListener probe = new System.Net.Sockets.TcpListener(IPAddress.Loopback, 0);
				probe.Start();
				port = ((IPEndPoint)probe.LocalEndpoint).Port;
				probe.Stop();
			}
			this.port = port;
			listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
			listener.Start();
			new Thread(Serve) { IsBackground = true }.Start();
		}

		public string url { get { return "http://127.0.0.1:" + port; } }

		public void Stop() { listener.Close(); }

		void Serve()
		{
			while (listener.IsListening)
			{
				HttpListenerContext context;
				try { context = listener.GetContext(); }
				catch (Exception) { return; }
				string answer;
				int status = 200;
				string path = context.Request.Url.AbsolutePath;
				if (path == "/anonymous")
				{
					string id = "anon-" + Guid.NewGuid().ToString("N").Substring(0, 12);
					lock (saved) saved[id] = new Dictionary<string, string>();
					output("new anonymous id " + id);
					answer = "{\"id\":\"" + id + "\"}";
				}
				else if (path == "/save" && context.Request.HttpMethod == "POST")
				{
					string body = new StreamReader(context.Request.InputStream).ReadToEnd();
					Dictionary<string, string> form = body.Split('&', StringSplitOptions.RemoveEmptyEntries)
						.Select(p => p.Split('=', 2))
						.ToDictionary(p => WebUtility.UrlDecode(p[0]), p => p.Length > 1 ? WebUtility.UrlDecode(p[1]) : string.Empty);
					string id;
					if (!form.TryGetValue("id", out id) || id == string.Empty)
					{
						status = 400;
						answer = "{\"error\":\"no id\"}";
					}
					else
					{
						form.Remove("id");
						lock (saved)
						{
							if (!saved.ContainsKey(id)) saved[id] = new Dictionary<string, string>();
							foreach (KeyValuePair<string, string> pair in form) saved[id][pair.Key] = pair.Value;
						}
						output("saved " + id + ": " + string.Join(", ", form.Select(p => p.Key + "=" + p.Value)));
						answer = "{\"saved\":" + form.Count + "}";
					}
				}
				else
				{
					status = 404;
					answer = "{\"error\":\"not found\"}";
				}
				byte[] bytes = Encoding.UTF8.GetBytes(answer);
				context.Response.StatusCode = status;
				context.Response.ContentType = "application/json";
				context.Response.OutputStream.Write(bytes, 0, bytes.Length);
				context.Response.Close();
			}
		}

		public static void Main(string[] args)
		{
			string setting = Environment.GetEnvironmentVariable("RAINFALL_PORT");
			int port = args.Length > 0 ? int.Parse(args[0]) : (string.IsNullOrEmpty(setting) ? 5080 : int.Parse(setting));
			Server server = new Server(port);
			Console.WriteLine("RainFall server stand-in on " + server.url);
			Thread.Sleep(Timeout.Infinite);
		}
	}
}
