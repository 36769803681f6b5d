using System.IO;
using System.IO.Compression;
using Protos;

/// <summary>
/// One call to the game server: the service and method names, the serialized request and the
/// caller's ServiceActions. The constructor hands the call to Client, which reports the reply on a
/// later frame, after the services have attached their handlers. The typed tasks of the *Rpc
/// classes raise their events from Success, Failure and Completion.
/// </summary>
public abstract class TaskBase
{
	private bool _retryRequested;

	protected TaskBase(string serviceName, string methodName, byte[] serializedPayload, ServiceActions serviceActions)
	{
		ServiceName = serviceName;
		MethodName = methodName;
		SerializedPayload = serializedPayload;
		ServiceActions = serviceActions;
		Client.Instance.Send(this);
	}

	public string ServiceName { get; private set; }

	public string MethodName { get; private set; }

	public byte[] SerializedPayload { get; private set; }

	public ServiceActions ServiceActions { get; private set; }

	/// <summary>
	/// The reply's payload, unzipped when the server gzipped it: what the typed tasks decode.
	/// </summary>
	public byte[] ResultBytes { get; private set; }

	/// <summary>
	/// The code of the last reply; meaningless when no reply came (IsConnectionError).
	/// </summary>
	public ResponseCode ResponseCode { get; private set; }

	/// <summary>
	/// The server's message, or the network's error when no reply came.
	/// </summary>
	public string ErrorMessage { get; private set; }

	/// <summary>
	/// True when the last attempt got no reply at all.
	/// </summary>
	public bool IsConnectionError { get; private set; }

	/// <summary>
	/// Called from a Failure handler: the same request is sent again once the handlers return,
	/// and Completion waits for the new reply.
	/// </summary>
	public void Retry()
	{
		_retryRequested = true;
	}

	/// <summary>
	/// Called by Client with the response envelope, or with null and the network's error when no
	/// reply came.
	/// </summary>
	public void OnReply(ResponseEnvelope response, string connectionError)
	{
		IsConnectionError = response == null;
		if (IsConnectionError)
		{
			ErrorMessage = connectionError;
		}
		else
		{
			ResponseCode = response.Code;
			ErrorMessage = response.Message;
			// An empty reply message comes as no payload; the typed tasks still decode it.
			byte[] payload = response.Payload ?? new byte[0];
			ResultBytes = response.ContentEncoding == ContentEncoding.GZIP_CONTENT_ENCODING ? Gunzip(payload) : payload;
		}

		if (!IsConnectionError && ResponseCode == ResponseCode.SUCCESS)
		{
			Success();
		}
		else
		{
			_retryRequested = false;
			Failure();
			if (_retryRequested)
			{
				Client.Instance.Send(this);
				return;
			}
		}
		Completion();
	}

	protected abstract void Success();

	protected abstract void Failure();

	protected abstract void Completion();

	private static byte[] Gunzip(byte[] bytes)
	{
		using (GZipStream zip = new GZipStream(new MemoryStream(bytes), CompressionMode.Decompress))
		using (MemoryStream result = new MemoryStream())
		{
			zip.CopyTo(result);
			return result.ToArray();
		}
	}
}
