// Stand-in for the game's server and CDN: HTTP on 127.0.0.1. POST <url>rest/<REQ type> carries the client's envelope
// (Zipper's BZip2 + AES + Base64 around the RequestModel JSON; the message in Translator.Serializer's format) and gets
// the ResponseModel back the same way; GET <url> answers the client's reachability ping; GET <url>cdn/<path> serves
// the files under cdn/, and an item archive <name>.bytes.unity3d is the folder <name> zipped.
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Net;
using System.Net.Sockets;
using System.Text;
using Newtonsoft.Json;
using RENVIVIA;

public class GameServer : IDisposable
{
	const string ArchiveExtension = ".bytes.unity3d";

	readonly HttpListener listener = new HttpListener();
	readonly string cdnRoot;
	public readonly Replies replies = new Replies();
	public readonly string url;
	/// <summary>How the requests are answered: null as they should be; "broken", a body that is no envelope;
	/// "error", an envelope with an error code and no messages.</summary>
	public volatile string fault;

	GameServer(int port, string cdnRoot)
	{
		this.cdnRoot = cdnRoot;
		url = "http://127.0.0.1:" + port + "/";
		listener.Prefixes.Add(url);
	}

	/// <summary>Serves on the port (0: a free one) until disposed; the CDN files come from the cdn folder beside the program.</summary>
	public static GameServer Start(int port)
	{
		if (port == 0)
		{
			TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
			probe.Start();
			port = ((IPEndPoint)probe.LocalEndpoint).Port;
			probe.Stop();
		}
		GameServer server = new GameServer(port, Path.Combine(AppContext.BaseDirectory, "cdn"));
		server.listener.Start();
		server.listener.BeginGetContext(server.OnContext, null);
		return server;
	}

	public void Dispose()
	{
		listener.Close();
	}

	/// <summary>Stops answering (the port refuses connections) and keeps the accounts until Up.</summary>
	public void Down()
	{
		listener.Stop();
	}

	public void Up()
	{
		listener.Start();
		listener.BeginGetContext(OnContext, null);
	}

	void OnContext(IAsyncResult ar)
	{
		HttpListenerContext context;
		try
		{
			context = listener.EndGetContext(ar);
			listener.BeginGetContext(OnContext, null);
		}
		catch (Exception)
		{
			return; // closed
		}
		try
		{
			Serve(context);
		}
		catch (Exception e)
		{
			Console.WriteLine("[GameServer] " + context.Request.Url + ": " + e);
			context.Response.StatusCode = 500;
		}
		context.Response.Close();
	}

	void Serve(HttpListenerContext context)
	{
		string path = context.Request.Url.AbsolutePath;
		byte[] body;
		if (context.Request.HttpMethod == "POST" && path.StartsWith("/rest/"))
		{
			string text;
			using (StreamReader reader = new StreamReader(context.Request.InputStream, Encoding.UTF8))
				text = reader.ReadToEnd();
			body = Encoding.UTF8.GetBytes(fault == "broken" ? "broken" : Answer(text));
		}
		else if (path == "/")
		{
			body = Encoding.UTF8.GetBytes("ok");
		}
		else if (path.StartsWith("/cdn/") && (body = CdnFile(path.Substring("/cdn/".Length))) != null)
		{
		}
		else
		{
			context.Response.StatusCode = 404;
			return;
		}
		context.Response.ContentLength64 = body.Length;
		context.Response.OutputStream.Write(body, 0, body.Length);
	}

	/// <summary>One request envelope in, the response envelope out.</summary>
	string Answer(string text)
	{
		RequestModel req = JsonConvert.DeserializeObject<RequestModel>(Zipper.Decrypt128AndDeCompressString(text));
		ResponseModel res = new ResponseModel { id = req.id, txid = req.txid };
		Type type = typeof(IMessage).Assembly.GetType(req.id);
		if (type != null && typeof(IMessage).IsAssignableFrom(type))
		{
			IMessage message = (IMessage)Activator.CreateInstance(type);
			using (BinaryReader reader = new BinaryReader(new MemoryStream(req.streams)))
				message.Load(reader);
			IMessage[] answers;
			lock (replies)   // one request at a time on the accounts, as the requests of one frame come together
				answers = fault == "error" ? null : replies.Answer(message, req.userNo);
			if (answers != null)
			{
				foreach (IMessage answer in answers)
				{
					MemoryStream ms = new MemoryStream();
					BinaryWriter w = new BinaryWriter(ms);
					answer.Save(w);
					w.Flush();
					res.arrStream.Add(ms.ToArray());
				}
			}
		}
		if (res.arrStream.Count == 0)
		{
			// No answer: the client shows its data-sync error and offers to retry.
			res.errorCode = fault == "error" ? "500" : "404";
			res.errorMessage = (fault == "error" ? "failed: " : "no reply for ") + req.id;
		}
		Console.WriteLine("[GameServer] " + req.id + " -> " + (res.arrStream.Count == 0 ? res.errorMessage : res.arrStream.Count + " message(s)"));
		return Zipper.CompressAndEncrypt128String(JsonConvert.SerializeObject(res));
	}

	byte[] CdnFile(string relative)
	{
		string file = Path.GetFullPath(Path.Combine(cdnRoot, relative));
		if (!file.StartsWith(Path.GetFullPath(cdnRoot) + Path.DirectorySeparatorChar))
			return null;
		if (File.Exists(file))
			return File.ReadAllBytes(file);
		string folder = file.EndsWith(ArchiveExtension) ? file.Substring(0, file.Length - ArchiveExtension.Length) : null;
		if (folder == null || !Directory.Exists(folder))
			return null;
		MemoryStream zip = new MemoryStream();
		using (ZipArchive archive = new ZipArchive(zip, ZipArchiveMode.Create, true))
		{
			foreach (string entry in Directory.GetFiles(folder, "*", SearchOption.AllDirectories))
				archive.CreateEntryFromFile(entry, Path.GetRelativePath(folder, entry).Replace('\\', '/'));
		}
		return zip.ToArray();
	}
}
