// Stand-in for the game's web service: a small HTTP server on 127.0.0.1 that gives new user codes
// and keeps the device profiles sent for them.
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Web;

public class GameService : IDisposable
{
	readonly HttpListener listener = new HttpListener();
	int lastCode;

	/// <summary>The address to point WebFunctions at, ending in a slash.</summary>
	public readonly string address;
	/// <summary>The device profiles received, under their vCd_usuario.</summary>
	public readonly Dictionary<string, NameValueCollection> profiles = new Dictionary<string, NameValueCollection>();
	public Action<string> output = Console.WriteLine;

	/// <summary>Starts on a free port of 127.0.0.1.</summary>
	public GameService()
	{
		TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
		probe.Start();
		int port = ((IPEndPoint)probe.LocalEndpoint).Port;
		probe.Stop();
		address = "http://127.0.0.1:" + port + "/";
		listener.Prefixes.Add(address);
		listener.Start();
		new Thread(Serve) { IsBackground = true }.Start();
	}

	void Serve()
	{
		while (listener.IsListening)
		{
			HttpListenerContext context;
			try { context = listener.GetContext(); }
			catch (HttpListenerException) { return; }
			catch (ObjectDisposedException) { return; }
			string path = context.Request.Url.AbsolutePath;
			NameValueCollection query = HttpUtility.ParseQueryString(context.Request.Url.Query);
			string reply = null;
			if (path == "/wb/novoUsuario.asmx/Salva" && !string.IsNullOrEmpty(query["slogin"]))
				reply = "<string xmlns=\"http://tempuri.org/\">" + Interlocked.Increment(ref lastCode) + "</string>";
			else if (path == "/wb/salvaPerfilDispositivo.asmx/Salva" && !string.IsNullOrEmpty(query["vCd_usuario"]))
			{
				lock (profiles)
					profiles[query["vCd_usuario"]] = query;
				if (output != null)
					output("Service: device profile of user " + query["vCd_usuario"] + ": " + query);
				reply = "<boolean xmlns=\"http://tempuri.org/\">true</boolean>";
			}
			byte[] body = Encoding.UTF8.GetBytes("<?xml version=\"1.0\" encoding=\"utf-8\"?>" + (reply ?? "<error>bad request</error>"));
			context.Response.StatusCode = reply == null ? 400 : 200;
			context.Response.ContentType = "text/xml; charset=utf-8";
			context.Response.OutputStream.Write(body, 0, body.Length);
			context.Response.Close();
		}
	}

	public void Dispose() { listener.Close(); }
}
