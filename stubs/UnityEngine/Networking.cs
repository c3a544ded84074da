// Stand-in for Unity's web requests: UnityEngine.WWW / WWWForm and UnityEngine.Networking.UnityWebRequest with its
// upload and download handlers. Requests are real HTTP calls (HttpClient; file:// URLs read the file) started at once
// and seen as done on a later frame: the first time a later frame asks, the call is waited for, so runs repeat frame
// for frame whatever the network's speed.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net.Http;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using UnityEngine.Networking;

namespace UnityEngine
{
	/// <summary>One HTTP call as the engine's request objects see it.</summary>
	internal sealed class WebCall
	{
		static readonly HttpClient client = new HttpClient(new SocketsHttpHandler { UseCookies = false })
		{
			// Every call ends with "Request timeout" after 30 seconds, whereas Unity's
			// UnityWebRequest has no time limit unless its timeout property is set.
			Timeout = TimeSpan.FromSeconds(30)
		};

		readonly Task<HttpResponseMessage> _response;
		readonly CancellationTokenSource _cancel = new CancellationTokenSource();
		readonly int _startFrame;
		bool _done;

		public byte[] Bytes { get; private set; }
		public string Error { get; private set; }

		public WebCall(string url, string method, byte[] body, IDictionary<string, string> headers)
		{
			_startFrame = Time.frameCount;
			if (url.StartsWith("file://", StringComparison.OrdinalIgnoreCase))
			{
				string path = url.Substring("file://".Length);
				while (path.StartsWith("//")) path = path.Substring(1);
				_response = Task.Run(() => ReadFile(path));
				return;
			}
			try
			{
				var request = new HttpRequestMessage(new HttpMethod(method), url);
				if (body != null) request.Content = new ByteArrayContent(body);
				if (headers != null)
				{
					foreach (var header in headers)
					{
						if (header.Key.StartsWith("Content-", StringComparison.OrdinalIgnoreCase))
						{
							request.Content ??= new ByteArrayContent(Array.Empty<byte>());
							request.Content.Headers.Remove(header.Key);
							request.Content.Headers.TryAddWithoutValidation(header.Key, header.Value);
						}
						else
						{
							request.Headers.TryAddWithoutValidation(header.Key, header.Value);
						}
					}
				}
				_response = client.SendAsync(request, _cancel.Token);
			}
			catch (Exception e)
			{
				_response = Task.FromException<HttpResponseMessage>(e);
			}
		}

		static HttpResponseMessage ReadFile(string path)
		{
			if (!File.Exists(path)) throw new FileNotFoundException("Couldn't open file " + path);
			return new HttpResponseMessage(System.Net.HttpStatusCode.OK) { Content = new ByteArrayContent(File.ReadAllBytes(path)) };
		}

		/// <summary>True from the first later frame on; that frame waits for the call to end.</summary>
		public bool IsDone
		{
			get
			{
				if (!_done && Time.frameCount > _startFrame) Finish();
				return _done;
			}
		}

		void Finish()
		{
			_done = true;
			try
			{
				HttpResponseMessage response = _response.GetAwaiter().GetResult();
				Bytes = response.Content.ReadAsByteArrayAsync(_cancel.Token).GetAwaiter().GetResult();
				if (!response.IsSuccessStatusCode)
				{
					Error = (int)response.StatusCode + " " + response.ReasonPhrase;
				}
			}
			catch (OperationCanceledException) when (_cancel.IsCancellationRequested)
			{
				Error = "Request aborted";
				Bytes = Array.Empty<byte>();
			}
			catch (Exception e)
			{
				while (e.InnerException != null) e = e.InnerException;
				Error = e is TaskCanceledException || e is TimeoutException ? "Request timeout" : e.Message;
				Bytes = Array.Empty<byte>();
			}
		}

		public void Abort()
		{
			if (!_done)
			{
				_cancel.Cancel();
				Finish();
			}
		}
	}

	/// <summary>Form fields sent as an url-encoded POST body.</summary>
	public class WWWForm
	{
		readonly StringBuilder _body = new StringBuilder();

		public void AddField(string fieldName, string value)
		{
			if (_body.Length > 0) _body.Append('&');
			_body.Append(WWW.EscapeURL(fieldName)).Append('=').Append(WWW.EscapeURL(value ?? string.Empty));
		}

		internal byte[] data
		{
			get { return Encoding.UTF8.GetBytes(_body.ToString()); }
		}
	}

	/// <summary>A download; `yield return www` waits in a coroutine until it is done.</summary>
	public class WWW : CustomYieldInstruction, IDisposable
	{
		readonly WebCall _call;
		Texture2D _texture;
		AssetBundle _assetBundle;

		public WWW(string url)
		{
			this.url = url;
			_call = new WebCall(url, "GET", null, null);
		}

		public WWW(string url, WWWForm form)
		{
			this.url = url;
			var headers = new Dictionary<string, string> { { "Content-Type", "application/x-www-form-urlencoded" } };
			_call = new WebCall(url, "POST", form.data, headers);
		}

		public string url { get; private set; }

		public bool isDone
		{
			get { return _call.IsDone; }
		}

		public string error
		{
			get { return isDone ? _call.Error : null; }
		}

		/// <summary>
		/// progress and uploadProgress jump from 0 to 1 when the call is seen as done, unlike
		/// Unity, where progress rises as the data arrives.
		/// </summary>
		public float progress
		{
			get { return isDone ? 1f : 0f; }
		}

		public float uploadProgress
		{
			get { return isDone ? 1f : 0f; }
		}

		public byte[] bytes
		{
			get { return isDone ? _call.Bytes : Array.Empty<byte>(); }
		}

		/// <summary>The downloaded image; data that is no image gives Unity's 8x8 texture.</summary>
		public Texture2D texture
		{
			get
			{
				if (_texture == null && isDone)
				{
					_texture = new Texture2D(2, 2);
					_texture.LoadImage(bytes);
				}
				return _texture;
			}
		}

		/// <summary>
		/// This gives the same readable texture as texture, unlike Unity, where the texture it
		/// gives cannot be read back by scripts.
		/// </summary>
		public Texture2D textureNonReadable
		{
			get { return texture; }
		}

		public AssetBundle assetBundle
		{
			get
			{
				if (_assetBundle == null && isDone && _call.Error == null)
				{
					_assetBundle = AssetBundle.FromBytes(Path.GetFileName(url.Split('?')[0]), bytes);
				}
				return _assetBundle;
			}
		}

		public void Dispose()
		{
			_call.Abort();
		}

		public static string EscapeURL(string s)
		{
			return System.Web.HttpUtility.UrlEncode(s, Encoding.UTF8);
		}

		public static string UnEscapeURL(string s)
		{
			return System.Web.HttpUtility.UrlDecode(s, Encoding.UTF8);
		}

		public override bool keepWaiting
		{
			get { return !isDone; }
		}
	}
}

namespace UnityEngine.Networking
{
	public class UploadHandler
	{
		internal byte[] data;
	}

	public class UploadHandlerRaw : UploadHandler
	{
		public UploadHandlerRaw(byte[] data)
		{
			this.data = data;
		}
	}

	public class DownloadHandler
	{
		internal byte[] data;

		public string text
		{
			get { return data == null ? null : Encoding.UTF8.GetString(data); }
		}
	}

	public class DownloadHandlerBuffer : DownloadHandler
	{
	}

	public class UnityWebRequestAsyncOperation : AsyncOperation
	{
		readonly UnityWebRequest _request;

		internal UnityWebRequestAsyncOperation(UnityWebRequest request)
		{
			_request = request;
		}

		public override bool isDone
		{
			get { return _request.isDone; }
		}

		public override float progress
		{
			// This is only 0 or 1, unlike Unity, where progress reports a fraction while the
			// request is downloading.
			get { return isDone ? 1f : 0f; }
		}
	}

	public class UnityWebRequest : IDisposable
	{
		readonly string _url;
		readonly string _method;
		readonly Dictionary<string, string> _headers = new Dictionary<string, string>();
		WebCall _call;

		public UnityWebRequest(string url, string method)
		{
			_url = url;
			_method = method;
		}

		public UploadHandler uploadHandler { get; set; }

		public DownloadHandler downloadHandler { get; set; }

		/// <summary>
		/// Any header is accepted at any time, and one set after Send is never sent; Unity throws
		/// when a header is set on a request that has already been sent.
		/// </summary>
		public void SetRequestHeader(string name, string value)
		{
			_headers[name] = value;
		}

		public AsyncOperation Send()
		{
			// Each Send starts a fresh call and drops the earlier one without aborting it, unlike
			// Unity, which throws when a request is sent a second time.
			_call = new WebCall(_url, _method, uploadHandler == null ? null : uploadHandler.data, _headers);
			return new UnityWebRequestAsyncOperation(this);
		}

		public bool isDone
		{
			get
			{
				if (_call == null || !_call.IsDone) return false;
				if (downloadHandler != null && downloadHandler.data == null) downloadHandler.data = _call.Bytes;
				return true;
			}
		}

		public string error
		{
			get { return isDone ? _call.Error : null; }
		}

		/// <summary>0 until the body has gone out, which is seen when the call is done.</summary>
		public float uploadProgress
		{
			get { return isDone ? 1f : 0f; }
		}

		public void Dispose()
		{
			if (_call != null) _call.Abort();
		}
	}
}
