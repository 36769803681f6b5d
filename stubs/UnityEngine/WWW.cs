// Engine stand-in: a web request made with HttpClient in the background; its host goes through EngineHost.HostMap. Bundle downloads go through the download cache (Caching).
using System;
using System.Collections.Generic;
using System.IO;
using System.Net.Http;
using System.Text;
using System.Threading;
using System.Threading.Tasks;

namespace UnityEngine
{
	public class WWW : IDisposable
	{
		static readonly HttpClient client = new HttpClient { Timeout = TimeSpan.FromSeconds(60) };
		static int inFlight;
		readonly CancellationTokenSource cancel = new CancellationTokenSource();
		volatile bool done;
		byte[] body = new byte[0];
		string errorText;
		Dictionary<string, string> headers = new Dictionary<string, string>();
		/// <summary>Where a successful body goes in the download cache (LoadFromCacheOrDownload); null for none.</summary>
		string cacheFile;
		AssetBundle bundle;

		/// <summary>Requests started and not yet done (the host paces frames at real time while there are any).</summary>
		internal static int InFlight { get { return inFlight; } }

		public WWW(string url) : this(url, null, null) { }
		public WWW(string url, byte[] postData) : this(url, postData, null) { }
		/// <summary>GET, or POST when <paramref name="postData"/> is given, with the given request headers.</summary>
		public WWW(string url, byte[] postData, Dictionary<string, string> headers) : this(url, postData, headers, null) { }

		WWW() { }

		WWW(string url, byte[] postData, Dictionary<string, string> headers, string cacheFile)
		{
			this.url = url;
			this.cacheFile = cacheFile;
			string mapped = EngineHost.MapUrl(url);
			if (mapped == null) { errorText = "Couldn't resolve host: no EngineHost.HostMap entry for " + url; done = true; return; }
			var request = new HttpRequestMessage(postData == null ? HttpMethod.Get : HttpMethod.Post, mapped);
			if (postData != null) request.Content = new ByteArrayContent(postData);
			if (headers != null)
				foreach (var h in headers)
					if (!request.Headers.TryAddWithoutValidation(h.Key, h.Value) && request.Content != null)
					{
						request.Content.Headers.Remove(h.Key);
						request.Content.Headers.TryAddWithoutValidation(h.Key, h.Value);
					}
			Interlocked.Increment(ref inFlight);
			Task.Run(() => Send(request));
		}

		async Task Send(HttpRequestMessage request)
		{
			try
			{
				using (HttpResponseMessage response = await client.SendAsync(request, cancel.Token))
				{
					body = await response.Content.ReadAsByteArrayAsync();
					var received = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
					foreach (var h in response.Headers) received[h.Key.ToUpperInvariant()] = string.Join(", ", h.Value);
					foreach (var h in response.Content.Headers) received[h.Key.ToUpperInvariant()] = string.Join(", ", h.Value);
					received["STATUS"] = "HTTP/1.1 " + (int)response.StatusCode + " " + response.ReasonPhrase;
					headers = received;
					if (!response.IsSuccessStatusCode) errorText = (int)response.StatusCode + " " + response.ReasonPhrase;
					else if (cacheFile != null) Caching.Store(cacheFile, body);
				}
			}
			catch (Exception e)
			{
				errorText = e is OperationCanceledException ? "Request aborted" : e.GetBaseException().Message;
			}
			finally
			{
				done = true;
				Interlocked.Decrement(ref inFlight);
			}
		}

		public string url { get; private set; }
		public bool isDone { get { return done; } }
		public float progress { get { return done ? 1f : 0f; } }
		/// <summary>Null unless the request failed (no reply, or a status outside 2xx).</summary>
		public string error { get { return done ? errorText : null; } }
		public byte[] bytes { get { return done ? body : new byte[0]; } }
		public string text { get { return done ? Encoding.UTF8.GetString(body) : ""; } }
		public Dictionary<string, string> responseHeaders { get { return done ? headers : new Dictionary<string, string>(); } }

		/// <summary>The downloaded bundle (blank, see AssetBundle); null until done or after an error.</summary>
		public AssetBundle assetBundle { get { return done && errorText == null ? (bundle ?? (bundle = new AssetBundle())) : null; } }

		/// <summary>The downloaded image replaces the texture (Texture2D.LoadImage).</summary>
		public void LoadImageIntoTexture(Texture2D tex) { tex.LoadImage(bytes); }

		public void Dispose() { if (!done) cancel.Cancel(); }

		/// <summary>From the download cache (Caching) when that version of the URL is in it, else a request whose body is cached.</summary>
		public static WWW LoadFromCacheOrDownload(string url, int version)
		{
			string file = Caching.FileFor(url, version);
			if (!File.Exists(file)) return new WWW(url, null, null, file);
			return new WWW { url = url, body = File.ReadAllBytes(file), done = true };
		}
	}
}
