/*
 * Builds client calls for the "AllyListRpc" service. Each static method serializes a protobuf
 * request with GameSerializer into a byte array. It then wraps the bytes, the service name and its
 * own method name in a task object derived from TaskBase. The nested task classes keep that
 * payload for the base class. When Result is first read, they decode ResultBytes into the typed
 * response. They forward the base class's Success, Failure and Completion overrides to the
 * Succeeded, Failed and Completed events. Task types are shared: four methods return
 * AllyChangeResponseTask and two return AllyListResponseTask, so the method name string is what
 * tells those calls apart.
 */
using System;
using System.IO;
using ProtoBuf;

/// <summary>
/// Stateless entry point: every method builds a fresh MemoryStream and GameSerializer per call, and
/// nothing is kept between calls.
/// </summary>
public sealed class AllyListRpc
{
	/// <summary>
	/// Only prepares the call. The returned task carries the encoded request and runs only when
	/// TaskBase's own machinery runs it.
	/// </summary>
	public static AllyListResponseTask GetAllyList(Protos.AllyListRequest request, ServiceActions serviceActions)
	{
		System.IO.MemoryStream ms = new System.IO.MemoryStream();
		GameSerializer serializer = new GameSerializer();
		serializer.Serialize(ms,request);
		// ToArray copies everything written, whatever the stream position, so no rewind is needed
		// after Serialize. The array stays valid after Close.
		byte[] serializedPayload = ms.ToArray();
		ms.Close();
		// Service and method names are passed as literal strings, so renaming a C# method does not
		// change what is sent.
		return new AllyListResponseTask("AllyListRpc", "GetAllyList", serializedPayload, serviceActions);
	}
	/// <summary>
	/// Returns the same task type as RequestAllyByAllyCode, ApproveAlly and RemoveAlly, so handlers
	/// on that type cannot tell these calls apart by type alone.
	/// </summary>
	public static AllyChangeResponseTask RequestAlly(Protos.AllyChangeRequest request, ServiceActions serviceActions)
	{
		System.IO.MemoryStream ms = new System.IO.MemoryStream();
		GameSerializer serializer = new GameSerializer();
		serializer.Serialize(ms,request);
		byte[] serializedPayload = ms.ToArray();
		ms.Close();
		return new AllyChangeResponseTask("AllyListRpc", "RequestAlly", serializedPayload, serviceActions);
	}
	/// <summary>
	/// Takes the same AllyChangeRequest as RequestAlly. The encoded payload is built the same way;
	/// the two differ only in the method name "RequestAllyByAllyCode".
	/// </summary>
	public static AllyChangeResponseTask RequestAllyByAllyCode(Protos.AllyChangeRequest request, ServiceActions serviceActions)
	{
		System.IO.MemoryStream ms = new System.IO.MemoryStream();
		GameSerializer serializer = new GameSerializer();
		serializer.Serialize(ms,request);
		byte[] serializedPayload = ms.ToArray();
		ms.Close();
		return new AllyChangeResponseTask("AllyListRpc", "RequestAllyByAllyCode", serializedPayload, serviceActions);
	}
	/// <summary>
	/// Uses its own request and task types, FacebookAllyRequest and FacebookAllyResponseTask, which
	/// are not shared with any other method here.
	/// </summary>
	public static FacebookAllyResponseTask RequestAllyByFacebookId(Protos.FacebookAllyRequest request, ServiceActions serviceActions)
	{
		System.IO.MemoryStream ms = new System.IO.MemoryStream();
		GameSerializer serializer = new GameSerializer();
		serializer.Serialize(ms,request);
		byte[] serializedPayload = ms.ToArray();
		ms.Close();
		return new FacebookAllyResponseTask("AllyListRpc", "RequestAllyByFacebookId", serializedPayload, serviceActions);
	}
	/// <summary>
	/// Same serialize-and-wrap sequence, producing a FinalizeFacebookAlliancesResponseTask under
	/// the method name "FinalizeFacebookAlliances".
	/// </summary>
	public static FinalizeFacebookAlliancesResponseTask FinalizeFacebookAlliances(Protos.FinalizeFacebookAlliancesRequest request, ServiceActions serviceActions)
	{
		System.IO.MemoryStream ms = new System.IO.MemoryStream();
		GameSerializer serializer = new GameSerializer();
		serializer.Serialize(ms,request);
		byte[] serializedPayload = ms.ToArray();
		ms.Close();
		return new FinalizeFacebookAlliancesResponseTask("AllyListRpc", "FinalizeFacebookAlliances", serializedPayload, serviceActions);
	}
	/// <summary>
	/// Encodes a ClaimAllyCodeIncentiveRequest and returns the only task type that decodes
	/// ClaimAllyCodeIncentiveResponse.
	/// </summary>
	public static ClaimAllyCodeIncentiveResponseTask ClaimAllyCodeIncentive(Protos.ClaimAllyCodeIncentiveRequest request, ServiceActions serviceActions)
	{
		System.IO.MemoryStream ms = new System.IO.MemoryStream();
		GameSerializer serializer = new GameSerializer();
		serializer.Serialize(ms,request);
		byte[] serializedPayload = ms.ToArray();
		ms.Close();
		return new ClaimAllyCodeIncentiveResponseTask("AllyListRpc", "ClaimAllyCodeIncentive", serializedPayload, serviceActions);
	}
	/// <summary>
	/// Same request and task types as RequestAlly. Only the method string "ApproveAlly" differs in
	/// what is handed to the task.
	/// </summary>
	public static AllyChangeResponseTask ApproveAlly(Protos.AllyChangeRequest request, ServiceActions serviceActions)
	{
		System.IO.MemoryStream ms = new System.IO.MemoryStream();
		GameSerializer serializer = new GameSerializer();
		serializer.Serialize(ms,request);
		byte[] serializedPayload = ms.ToArray();
		ms.Close();
		return new AllyChangeResponseTask("AllyListRpc", "ApproveAlly", serializedPayload, serviceActions);
	}
	/// <summary>
	/// Same request and task types as RequestAlly. Only the method string "RemoveAlly" differs in
	/// what is handed to the task.
	/// </summary>
	public static AllyChangeResponseTask RemoveAlly(Protos.AllyChangeRequest request, ServiceActions serviceActions)
	{
		System.IO.MemoryStream ms = new System.IO.MemoryStream();
		GameSerializer serializer = new GameSerializer();
		serializer.Serialize(ms,request);
		byte[] serializedPayload = ms.ToArray();
		ms.Close();
		return new AllyChangeResponseTask("AllyListRpc", "RemoveAlly", serializedPayload, serviceActions);
	}
	/// <summary>
	/// Shares both request and task types with GetAllyList. A result read from its task decodes as
	/// AllyListResponse.
	/// </summary>
	public static AllyListResponseTask GrantRandomAllies(Protos.AllyListRequest request, ServiceActions serviceActions)
	{
		System.IO.MemoryStream ms = new System.IO.MemoryStream();
		GameSerializer serializer = new GameSerializer();
		serializer.Serialize(ms,request);
		byte[] serializedPayload = ms.ToArray();
		ms.Close();
		return new AllyListResponseTask("AllyListRpc", "GrantRandomAllies", serializedPayload, serviceActions);
	}
	/// <summary>
	/// Encodes a SendAllyGiftRequest and wraps it in SendAllyGiftResponseTask.
	/// </summary>
	public static SendAllyGiftResponseTask SendAllyGift(Protos.SendAllyGiftRequest request, ServiceActions serviceActions)
	{
		System.IO.MemoryStream ms = new System.IO.MemoryStream();
		GameSerializer serializer = new GameSerializer();
		serializer.Serialize(ms,request);
		byte[] serializedPayload = ms.ToArray();
		ms.Close();
		return new SendAllyGiftResponseTask("AllyListRpc", "SendAllyGift", serializedPayload, serviceActions);
	}
	/// <summary>
	/// Last call of the service. It encodes a ClaimAllyGiftRequest and wraps it in
	/// ClaimAllyGiftResponseTask.
	/// </summary>
	public static ClaimAllyGiftResponseTask ClaimAllyGift(Protos.ClaimAllyGiftRequest request, ServiceActions serviceActions)
	{
		System.IO.MemoryStream ms = new System.IO.MemoryStream();
		GameSerializer serializer = new GameSerializer();
		serializer.Serialize(ms,request);
		byte[] serializedPayload = ms.ToArray();
		ms.Close();
		return new ClaimAllyGiftResponseTask("AllyListRpc", "ClaimAllyGift", serializedPayload, serviceActions);
	}
	/// <summary>
	/// Task type for GetAllyList and GrantRandomAllies. It adds typed decoding of the reply and
	/// typed events on top of TaskBase.
	/// </summary>
	public sealed class AllyListResponseTask : TaskBase
	{
		/// <summary>
		/// Holds the decoded response once Result has been read. It is null until then.
		/// </summary>
		private Protos.AllyListResponse result;
		/// <summary>
		/// True after the first read of Result, so later reads return the stored object without
		/// decoding ResultBytes again.
		/// </summary>
		private bool cached;
		/// <summary>
		/// Passes everything to TaskBase unchanged and does no work of its own.
		/// </summary>
		public AllyListResponseTask(string serviceName, string methodName, byte[] serializedPayload, ServiceActions serviceActions)
			: base(serviceName, methodName, serializedPayload, serviceActions)
		{
		}
		/// <summary>
		/// The three events receive the task itself, so a handler reads Result from the argument.
		/// </summary>
		public event Action<AllyListResponseTask> Succeeded;
		public event Action<AllyListResponseTask> Failed;
		public event Action<AllyListResponseTask> Completed;
		/// <summary>
		/// Lazy decode. On the first read it wraps ResultBytes in a MemoryStream and deserializes
		/// it as AllyListResponse. Every later read returns that same instance, so changes made to
		/// it are seen by all readers.
		/// </summary>
		public Protos.AllyListResponse Result 
		{
			get
			{
				if (!cached)
				{
					// The flag is set before decoding. If the MemoryStream constructor throws on a
					// null ResultBytes, or Deserialize throws, later reads return null instead of
					// trying again.
					cached = true;
					System.IO.MemoryStream ms = new System.IO.MemoryStream(ResultBytes);
					GameSerializer serializer = new GameSerializer();
					// The target type is given explicitly and the result is cast. Bytes of another
					// message type would be decoded as AllyListResponse regardless.
					result = (Protos.AllyListResponse)serializer.Deserialize(ms, null, typeof(Protos.AllyListResponse));
					ms.Close();
				}
				return result;
			}
		}
		/// <summary>
		/// Called by TaskBase. The null check skips raising the event when no handler is attached,
		/// which would otherwise throw NullReferenceException.
		/// </summary>
		protected override void Success()
		{
			if (Succeeded == null)
				return;
			Succeeded(this);
		}

		/// <summary>
		/// Same guard as Success, for the Failed event.
		/// </summary>
		protected override void Failure()
		{
			if (Failed == null)
				return;
			Failed(this);
		}

		/// <summary>
		/// Same guard, for the Completed event. Whether it runs alongside Success or Failure is
		/// decided in TaskBase.
		/// </summary>
		protected override void Completion()
		{
			if (Completed == null)
				return;
			Completed(this);
		}
	}
	/// <summary>
	/// Task type shared by RequestAlly, RequestAllyByAllyCode, ApproveAlly and RemoveAlly. Every
	/// one of them decodes as AllyChangeResponse.
	/// </summary>
	public sealed class AllyChangeResponseTask : TaskBase
	{
		private Protos.AllyChangeResponse result;
		private bool cached;
		public AllyChangeResponseTask(string serviceName, string methodName, byte[] serializedPayload, ServiceActions serviceActions)
			: base(serviceName, methodName, serializedPayload, serviceActions)
		{
		}
		public event Action<AllyChangeResponseTask> Succeeded;
		public event Action<AllyChangeResponseTask> Failed;
		public event Action<AllyChangeResponseTask> Completed;
		/// <summary>
		/// Same lazy, single decode as AllyListResponseTask.Result, but the target type is
		/// AllyChangeResponse.
		/// </summary>
		public Protos.AllyChangeResponse Result 
		{
			get
			{
				if (!cached)
				{
					// Set before decoding, so a decode that throws leaves result null for all
					// later reads.
					cached = true;
					System.IO.MemoryStream ms = new System.IO.MemoryStream(ResultBytes);
					GameSerializer serializer = new GameSerializer();
					result = (Protos.AllyChangeResponse)serializer.Deserialize(ms, null, typeof(Protos.AllyChangeResponse));
					ms.Close();
				}
				return result;
			}
		}
		/// <summary>
		/// Handlers subscribed to one instance only hear about that call, since each method creates
		/// a new task.
		/// </summary>
		protected override void Success()
		{
			if (Succeeded == null)
				return;
			Succeeded(this);
		}

		protected override void Failure()
		{
			if (Failed == null)
				return;
			Failed(this);
		}

		protected override void Completion()
		{
			if (Completed == null)
				return;
			Completed(this);
		}
	}
	/// <summary>
	/// Task returned only by RequestAllyByFacebookId.
	/// </summary>
	public sealed class FacebookAllyResponseTask : TaskBase
	{
		private Protos.FacebookAllyResponse result;
		private bool cached;
		public FacebookAllyResponseTask(string serviceName, string methodName, byte[] serializedPayload, ServiceActions serviceActions)
			: base(serviceName, methodName, serializedPayload, serviceActions)
		{
		}
		public event Action<FacebookAllyResponseTask> Succeeded;
		public event Action<FacebookAllyResponseTask> Failed;
		public event Action<FacebookAllyResponseTask> Completed;
		/// <summary>
		/// Decodes FacebookAllyResponse once and caches it together with the cached flag.
		/// </summary>
		public Protos.FacebookAllyResponse Result 
		{
			get
			{
				if (!cached)
				{
					// A failed decode is not retried on the next read.
					cached = true;
					System.IO.MemoryStream ms = new System.IO.MemoryStream(ResultBytes);
					GameSerializer serializer = new GameSerializer();
					result = (Protos.FacebookAllyResponse)serializer.Deserialize(ms, null, typeof(Protos.FacebookAllyResponse));
					ms.Close();
				}
				return result;
			}
		}
		/// <summary>
		/// The event stays unraised when nothing is subscribed.
		/// </summary>
		protected override void Success()
		{
			if (Succeeded == null)
				return;
			Succeeded(this);
		}

		protected override void Failure()
		{
			if (Failed == null)
				return;
			Failed(this);
		}

		protected override void Completion()
		{
			if (Completed == null)
				return;
			Completed(this);
		}
	}
	/// <summary>
	/// Task returned only by FinalizeFacebookAlliances.
	/// </summary>
	public sealed class FinalizeFacebookAlliancesResponseTask : TaskBase
	{
		private Protos.FinalizeFacebookAlliancesResponse result;
		private bool cached;
		public FinalizeFacebookAlliancesResponseTask(string serviceName, string methodName, byte[] serializedPayload, ServiceActions serviceActions)
			: base(serviceName, methodName, serializedPayload, serviceActions)
		{
		}
		public event Action<FinalizeFacebookAlliancesResponseTask> Succeeded;
		public event Action<FinalizeFacebookAlliancesResponseTask> Failed;
		public event Action<FinalizeFacebookAlliancesResponseTask> Completed;
		/// <summary>
		/// Same lazy decode pattern, targeting FinalizeFacebookAlliancesResponse.
		/// </summary>
		public Protos.FinalizeFacebookAlliancesResponse Result 
		{
			get
			{
				if (!cached)
				{
					// The flag is set first, so an exception during decode leaves result null for
					// later reads.
					cached = true;
					System.IO.MemoryStream ms = new System.IO.MemoryStream(ResultBytes);
					GameSerializer serializer = new GameSerializer();
					result = (Protos.FinalizeFacebookAlliancesResponse)serializer.Deserialize(ms, null, typeof(Protos.FinalizeFacebookAlliancesResponse));
					ms.Close();
				}
				return result;
			}
		}
		protected override void Success()
		{
			if (Succeeded == null)
				return;
			Succeeded(this);
		}

		protected override void Failure()
		{
			if (Failed == null)
				return;
			Failed(this);
		}

		protected override void Completion()
		{
			if (Completed == null)
				return;
			Completed(this);
		}
	}
	/// <summary>
	/// Task returned only by ClaimAllyCodeIncentive.
	/// </summary>
	public sealed class ClaimAllyCodeIncentiveResponseTask : TaskBase
	{
		private Protos.ClaimAllyCodeIncentiveResponse result;
		private bool cached;
		public ClaimAllyCodeIncentiveResponseTask(string serviceName, string methodName, byte[] serializedPayload, ServiceActions serviceActions)
			: base(serviceName, methodName, serializedPayload, serviceActions)
		{
		}
		public event Action<ClaimAllyCodeIncentiveResponseTask> Succeeded;
		public event Action<ClaimAllyCodeIncentiveResponseTask> Failed;
		public event Action<ClaimAllyCodeIncentiveResponseTask> Completed;
		/// <summary>
		/// Decodes ClaimAllyCodeIncentiveResponse on the first read and returns the cached object
		/// afterwards.
		/// </summary>
		public Protos.ClaimAllyCodeIncentiveResponse Result 
		{
			get
			{
				if (!cached)
				{
					// A decode that throws is not retried; later reads return null.
					cached = true;
					System.IO.MemoryStream ms = new System.IO.MemoryStream(ResultBytes);
					GameSerializer serializer = new GameSerializer();
					result = (Protos.ClaimAllyCodeIncentiveResponse)serializer.Deserialize(ms, null, typeof(Protos.ClaimAllyCodeIncentiveResponse));
					ms.Close();
				}
				return result;
			}
		}
		protected override void Success()
		{
			if (Succeeded == null)
				return;
			Succeeded(this);
		}

		protected override void Failure()
		{
			if (Failed == null)
				return;
			Failed(this);
		}

		protected override void Completion()
		{
			if (Completed == null)
				return;
			Completed(this);
		}
	}
	/// <summary>
	/// Task returned only by SendAllyGift.
	/// </summary>
	public sealed class SendAllyGiftResponseTask : TaskBase
	{
		private Protos.SendAllyGiftResponse result;
		private bool cached;
		public SendAllyGiftResponseTask(string serviceName, string methodName, byte[] serializedPayload, ServiceActions serviceActions)
			: base(serviceName, methodName, serializedPayload, serviceActions)
		{
		}
		public event Action<SendAllyGiftResponseTask> Succeeded;
		public event Action<SendAllyGiftResponseTask> Failed;
		public event Action<SendAllyGiftResponseTask> Completed;
		/// <summary>
		/// Same single decode, targeting SendAllyGiftResponse.
		/// </summary>
		public Protos.SendAllyGiftResponse Result 
		{
			get
			{
				if (!cached)
				{
					// Set before Deserialize, so a throwing decode leaves result null for later
					// reads.
					cached = true;
					System.IO.MemoryStream ms = new System.IO.MemoryStream(ResultBytes);
					GameSerializer serializer = new GameSerializer();
					result = (Protos.SendAllyGiftResponse)serializer.Deserialize(ms, null, typeof(Protos.SendAllyGiftResponse));
					ms.Close();
				}
				return result;
			}
		}
		protected override void Success()
		{
			if (Succeeded == null)
				return;
			Succeeded(this);
		}

		protected override void Failure()
		{
			if (Failed == null)
				return;
			Failed(this);
		}

		protected override void Completion()
		{
			if (Completed == null)
				return;
			Completed(this);
		}
	}
	/// <summary>
	/// Task returned only by ClaimAllyGift.
	/// </summary>
	public sealed class ClaimAllyGiftResponseTask : TaskBase
	{
		private Protos.ClaimAllyGiftResponse result;
		private bool cached;
		public ClaimAllyGiftResponseTask(string serviceName, string methodName, byte[] serializedPayload, ServiceActions serviceActions)
			: base(serviceName, methodName, serializedPayload, serviceActions)
		{
		}
		public event Action<ClaimAllyGiftResponseTask> Succeeded;
		public event Action<ClaimAllyGiftResponseTask> Failed;
		public event Action<ClaimAllyGiftResponseTask> Completed;
		/// <summary>
		/// Lazy decode of ClaimAllyGiftResponse, cached through the cached flag like every other
		/// task type here.
		/// </summary>
		public Protos.ClaimAllyGiftResponse Result 
		{
			get
			{
				if (!cached)
				{
					// A decode failure is not retried; later reads return null.
					cached = true;
					System.IO.MemoryStream ms = new System.IO.MemoryStream(ResultBytes);
					GameSerializer serializer = new GameSerializer();
					result = (Protos.ClaimAllyGiftResponse)serializer.Deserialize(ms, null, typeof(Protos.ClaimAllyGiftResponse));
					ms.Close();
				}
				return result;
			}
		}
		protected override void Success()
		{
			if (Succeeded == null)
				return;
			Succeeded(this);
		}

		protected override void Failure()
		{
			if (Failed == null)
				return;
			Failed(this);
		}

		/// <summary>
		/// Raises Completed only when at least one handler is attached.
		/// </summary>
		protected override void Completion()
		{
			if (Completed == null)
				return;
			Completed(this);
		}
	}
}
