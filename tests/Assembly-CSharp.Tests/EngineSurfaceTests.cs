using System;
using System.Collections;
using System.Collections.Generic;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading.Tasks;
using UnityEngine;
using UnityEngine.Networking;
using Xunit;

// The downloads (WWW) and the server calls (UnityWebRequest POST) the game makes, against a loopback listener,
// waited for by coroutines as the game waits for them.
[Collection("Engine")]
public class EngineSurfaceTests : IDisposable
{
	readonly HttpListener _listener = new HttpListener();
	readonly string _url;
	readonly List<string> _received = new List<string>();

	public EngineSurfaceTests()
	{
		Engine.Reset();
		var probe = new TcpListener(IPAddress.Loopback, 0);
		probe.Start();
		int port = ((IPEndPoint)probe.LocalEndpoint).Port;
		probe.Stop();
		_url = "http://127.0.0.1:" + port + "/";
		_listener.Prefixes.Add(_url);
		_listener.Start();
		Task.Run(Serve);
	}

	public void Dispose()
	{
		_listener.Close();
		Engine.Reset();
	}

	async Task Serve()
	{
		while (_listener.IsListening)
		{
			HttpListenerContext context;
			try
			{
				context = await _listener.GetContextAsync();
			}
			catch (Exception)
			{
				return;
			}
			string body = new System.IO.StreamReader(context.Request.InputStream).ReadToEnd();
			lock (_received) _received.Add(context.Request.HttpMethod + " " + context.Request.ContentType + " " + body);
			byte[] reply = context.Request.Url.AbsolutePath == "/missing"
				? new byte[0]
				: Encoding.UTF8.GetBytes("reply to " + context.Request.HttpMethod + " " + body);
			context.Response.StatusCode = context.Request.Url.AbsolutePath == "/missing" ? 404 : 200;
			context.Response.OutputStream.Write(reply, 0, reply.Length);
			context.Response.Close();
		}
	}

	class Fetcher : MonoBehaviour
	{
		public readonly List<string> results = new List<string>();

		public IEnumerator Fetch(string url)
		{
			using (WWW www = new WWW(url))
			{
				yield return www;
				results.Add(www.error ?? Encoding.UTF8.GetString(www.bytes));
			}
		}

		public IEnumerator Post(string url, string json)
		{
			UnityWebRequest www = new UnityWebRequest(url, "POST");
			www.uploadHandler = new UploadHandlerRaw(Encoding.UTF8.GetBytes(json));
			www.downloadHandler = new DownloadHandlerBuffer();
			www.SetRequestHeader("Content-Type", "application/json");
			AsyncOperation op = www.Send();
			while (!op.isDone && string.IsNullOrEmpty(www.error))
			{
				yield return 0;
			}
			results.Add(www.error ?? www.downloadHandler.text);
			www.Dispose();
		}
	}

	static void RunFrames(Fetcher fetcher, int expected)
	{
		for (int i = 0; i < 10 && fetcher.results.Count < expected; i++) Engine.Frame();
	}

	[Fact]
	public void WwwDownloadEndsOnALaterFrameWithTheBytesOrTheError()
	{
		Fetcher fetcher = new GameObject("fetcher").AddComponent<Fetcher>();
		fetcher.StartCoroutine(fetcher.Fetch(_url + "data"));
		fetcher.StartCoroutine(fetcher.Fetch(_url + "missing"));
		Assert.Empty(fetcher.results);

		RunFrames(fetcher, 2);

		Assert.Equal(new[] { "reply to GET ", "404 Not Found" }, fetcher.results);
	}

	[Fact]
	public void WebRequestPostsTheBodyWithItsHeaderAndReadsTheReply()
	{
		Fetcher fetcher = new GameObject("fetcher").AddComponent<Fetcher>();
		fetcher.StartCoroutine(fetcher.Post(_url + "api", "{\"a\":1}"));

		RunFrames(fetcher, 1);

		Assert.Equal(new[] { "reply to POST {\"a\":1}" }, fetcher.results);
		Assert.Equal(new[] { "POST application/json {\"a\":1}" }, _received);
	}
}
