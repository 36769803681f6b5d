// Stand-in for the game's server: the HTTP side, the envelopes and the dispatch to the handlers.
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Net;
using System.Reflection;
using System.Threading;
using Protos;

/// <summary>
/// Each POST to ".../SERVICE/METHOD" carries a request envelope. The handler of the method (the
/// public method of that name on the SERVICE's *Handlers class) gets the decoded request and
/// returns the reply message, which goes back in a response envelope, gzipped when the client
/// accepts it. Credentials the server did not mint are refused, except by the sign-ins; calls are
/// answered one at a time.
/// </summary>
public class GameServer : IDisposable
{
	private const string HANDLERS_SUFFIX = "Handlers";
	private const string SIGN_IN_PREFIX = "AuthRpc/DoAuth";

	private readonly HttpListener _listener = new HttpListener();
	private readonly Dictionary<string, KeyValuePair<object, MethodInfo>> _handlers = new Dictionary<string, KeyValuePair<object, MethodInfo>>();
	private readonly GameState _state;
	private readonly Dictionary<string, int> _calls = new Dictionary<string, int>();

	public GameServer(string dataFile)
	{
		_state = new GameState(dataFile);
		foreach (Type type in typeof(GameServer).Assembly.GetTypes())
		{
			if (!type.Name.EndsWith(HANDLERS_SUFFIX))
			{
				continue;
			}
			object handlers = Activator.CreateInstance(type, _state);
			string service = type.Name.Substring(0, type.Name.Length - HANDLERS_SUFFIX.Length);
			foreach (MethodInfo method in type.GetMethods(BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly))
			{
				_handlers[service + "/" + method.Name] = new KeyValuePair<object, MethodInfo>(handlers, method);
			}
		}
	}

	public void Start(int port)
	{
		_listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
		_listener.Start();
		new Thread(Serve) { IsBackground = true }.Start();
	}

	public void Dispose()
	{
		_listener.Close();
	}

	/// <summary>
	/// How many times "SERVICE/METHOD" was called.
	/// </summary>
	public int Calls(string call)
	{
		lock (_calls)
		{
			int count;
			_calls.TryGetValue(call, out count);
			return count;
		}
	}

	private void Serve()
	{
		while (_listener.IsListening)
		{
			try
			{
				HttpListenerContext context = _listener.GetContext();
				if (AssetFiles.Answer(context)) { continue; }
				if (SynergyEndpoints.Answer(context))
				{
					continue;
				}
				using (HttpListenerResponse response = context.Response)
				{
					byte[] reply = Answer(context.Request);
					response.ContentType = "application/x-protobuf";
					// Disposing the response drops the connection, so the client is told not to reuse it.
					response.KeepAlive = false;
					response.OutputStream.Write(reply, 0, reply.Length);
				}
			}
			catch (Exception e)
			{
				// Closing the listener (Dispose) ends the call it holds, or the client left: the call is dropped, not the process.
				System.Console.WriteLine("Call dropped: " + e.Message);
			}
		}
	}

	private byte[] Answer(HttpListenerRequest httpRequest)
	{
		string[] path = httpRequest.Url.AbsolutePath.Trim('/').Split('/');
		string call = path.Length < 2 ? "" : path[path.Length - 2] + "/" + path[path.Length - 1];
		ResponseEnvelope response = new ResponseEnvelope { Code = ResponseCode.SUCCESS };
		try
		{
			RequestEnvelope request = (RequestEnvelope)Decode(httpRequest.InputStream, typeof(RequestEnvelope));
			response.CorrelationId = request.CorrelationId;
			KeyValuePair<object, MethodInfo> handler;
			if (!_handlers.TryGetValue(call, out handler))
			{
				throw new RpcRefusal(ResponseCode.ERROR_APPLICATION, "No such method: " + call);
			}
			object reply;
			lock (_state)
			{
				if (!call.StartsWith(SIGN_IN_PREFIX) && !string.IsNullOrEmpty(request.AuthId) && !_state.IsSignedIn(request.AuthId, request.AuthToken))
				{
					throw new RpcRefusal(ResponseCode.ERROR_AUTHENTICATION, "Unknown credentials");
				}
				object message = Decode(new MemoryStream(request.Payload ?? new byte[0]), handler.Value.GetParameters()[0].ParameterType);
				reply = handler.Value.Invoke(handler.Key, new object[] { message });
			}
			response.Payload = Encode(reply);
			if (request.AcceptEncoding == AcceptEncoding.GZIP_ACCEPT_ENCODING)
			{
				response.Payload = Gzip(response.Payload);
				response.ContentEncoding = ContentEncoding.GZIP_CONTENT_ENCODING;
			}
		}
		catch (Exception e)
		{
			Exception cause = e is TargetInvocationException ? e.InnerException : e;
			RpcRefusal refusal = cause as RpcRefusal;
			response.Code = refusal != null ? refusal.Code : ResponseCode.ERROR_APPLICATION;
			response.Message = cause.Message;
		}
		lock (_calls)
		{
			_calls[call] = Calls(call) + 1;
		}
		System.Console.WriteLine(call + " -> " + response.Code + (string.IsNullOrEmpty(response.Message) ? "" : ": " + response.Message));
		return Encode(response);
	}

	private static object Decode(Stream stream, Type type)
	{
		return new GameSerializer().Deserialize(stream, null, type);
	}

	private static byte[] Encode(object message)
	{
		using (MemoryStream stream = new MemoryStream())
		{
			new GameSerializer().Serialize(stream, message);
			return stream.ToArray();
		}
	}

	private static byte[] Gzip(byte[] bytes)
	{
		using (MemoryStream result = new MemoryStream())
		{
			using (GZipStream zip = new GZipStream(result, CompressionMode.Compress))
			{
				zip.Write(bytes, 0, bytes.Length);
			}
			return result.ToArray();
		}
	}
}
