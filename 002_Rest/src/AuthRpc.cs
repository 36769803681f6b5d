/*
 * Builds authentication remote calls: each static method serializes a request message into a byte
 * array and wraps it, with a service name and a method name, in a task object whose type matches
 * the expected reply. Every task type follows the same pattern: it decodes its reply bytes only
 * when its Result is first read, and it forwards the success, failure and completion hooks from
 * TaskBase to public events. The calling order is to call a static method, attach handlers to the
 * returned task's events, then read Result from a handler. No state is shared between tasks or
 * calls; each one builds its own serializer and streams.
 */
using System;
using System.IO;
using ProtoBuf;
using ProtoBuf.Meta;
using UnityEngine;
using Protos;
/// <summary>
/// The outer class has no instance members. It only groups seven task types with the seven static
/// methods that create them.
/// </summary>
public sealed class AuthRpc {
	/// <summary>
	/// The reply task for the Google sign-in call. The six task types after it differ from it only
	/// in their reply type and event argument type.
	/// </summary>
	public sealed class AuthGoogleResponseTask : TaskBase {
		/// <summary>
		/// Holds the decoded reply once Result has been read, and stays null until then.
		/// </summary>
		Protos.AuthGoogleResponse result;
		/// <summary>
		/// Set on the first read of Result so that the reply bytes are decoded at most once per
		/// task.
		/// </summary>
		bool cached;
		/// <summary>
		/// Each event passes the concrete task type, so a handler can read Result without a cast.
		/// </summary>
		public event Action<AuthGoogleResponseTask> Succeeded;
public event Action<AuthGoogleResponseTask> Failed;
/// <summary>
/// The constructor adds nothing of its own. It forwards the names, payload and ServiceActions to
/// TaskBase unchanged.
/// </summary>
public event Action<AuthGoogleResponseTask> Completed;		public AuthGoogleResponseTask(string serviceName, string methodName, byte[] serializedPayload, ServiceActions serviceActions) : base(serviceName, methodName, serializedPayload, serviceActions) {
		}

		/// <summary>
		/// Decodes ResultBytes from TaskBase on the first read and returns the same object on every
		/// later read. Reading it before TaskBase has filled ResultBytes depends on TaskBase.
		/// </summary>
		public Protos.AuthGoogleResponse Result { get {
			if(!cached) {
				// The flag is set before decoding starts. If Deserialize throws, a later read
				// skips decoding and returns the still-null field.
				cached = true;
				// The stream wraps the existing byte array rather than copying it, so decoding
				// reads the task's reply bytes directly.
				MemoryStream stream = new MemoryStream(ResultBytes);
				GameSerializer serializer = new GameSerializer();
				// The explicit Type argument tells the serializer which message to build. The cast
				// must name the same type, or it throws at runtime.
				result = (Protos.AuthGoogleResponse)serializer.Deserialize(stream, null, typeof(Protos.AuthGoogleResponse));
				// Closing only releases the wrapper; the decoded object does not depend on the
				// stream afterwards.
				stream.Close();
			}
			return result;
		}}

		/// <summary>
		/// TaskBase is what calls this override. The null check is needed because invoking an event
		/// with no subscribers would throw a NullReferenceException.
		/// </summary>
		protected override void Success() {
			if(Succeeded == null) {
				return;
			}
			Succeeded(this);
		}

		/// <summary>
		/// The failure hook uses the same guard as Success: with no handler attached, a failure is
		/// silently ignored here.
		/// </summary>
		protected override void Failure() {
			if(Failed == null) {
				return;
			}
			Failed(this);
		}

		/// <summary>
		/// Completion raises its own event apart from Succeeded and Failed, so one handler can run
		/// whatever the outcome.
		/// </summary>
		protected override void Completion() {
			if(Completed == null) {
				return;
			}
			Completed(this);
		}
	}
	/// <summary>
	/// Encodes the request and returns a new task without touching ServiceActions itself; the task
	/// only passes ServiceActions on to TaskBase.
	/// </summary>
	public static AuthGoogleResponseTask DoAuthGoogle(Protos.AuthGoogleRequest request, ServiceActions serviceActions) {
		MemoryStream stream = new MemoryStream();
		GameSerializer serializer = new GameSerializer();
		// Writes the whole request message into the memory stream with the shared game serializer
		// type.
		serializer.Serialize(stream, request);
		// ToArray copies only the bytes written. For example, a 37-byte message in a larger
		// internal buffer yields a 37-byte array, not the buffer's full capacity.
		byte[] bytes = stream.ToArray();
		stream.Close();
		// The two strings equal the outer class name and this method's name. They are literals, so
		// renaming either C# member does not change them.
		AuthGoogleResponseTask task = new AuthGoogleResponseTask("AuthRpc", "DoAuthGoogle", bytes, serviceActions);
		return task;
	}
	/// <summary>
	/// The reply task for the Game Center call, built the same way as the Google task.
	/// </summary>
	public sealed class AuthGameCenterResponseTask : TaskBase {
		Protos.AuthGameCenterResponse result;
		bool cached;
		public event Action<AuthGameCenterResponseTask> Succeeded;
public event Action<AuthGameCenterResponseTask> Failed;
public event Action<AuthGameCenterResponseTask> Completed;		public AuthGameCenterResponseTask(string serviceName, string methodName, byte[] serializedPayload, ServiceActions serviceActions) : base(serviceName, methodName, serializedPayload, serviceActions) {
		}

		/// <summary>
		/// Decodes lazily into AuthGameCenterResponse with the same first-read flag and stream
		/// handling as the Google task.
		/// </summary>
		public Protos.AuthGameCenterResponse Result { get {
			if(!cached) {
				cached = true;
				MemoryStream stream = new MemoryStream(ResultBytes);
				GameSerializer serializer = new GameSerializer();
				result = (Protos.AuthGameCenterResponse)serializer.Deserialize(stream, null, typeof(Protos.AuthGameCenterResponse));
				stream.Close();
			}
			return result;
		}}

		protected override void Success() {
			if(Succeeded == null) {
				return;
			}
			Succeeded(this);
		}

		protected override void Failure() {
			if(Failed == null) {
				return;
			}
			Failed(this);
		}

		protected override void Completion() {
			if(Completed == null) {
				return;
			}
			Completed(this);
		}
	}
	/// <summary>
	/// Encodes an AuthGameCenterRequest and labels the task with the method string
	/// DoAuthGameCenter.
	/// </summary>
	public static AuthGameCenterResponseTask DoAuthGameCenter(Protos.AuthGameCenterRequest request, ServiceActions serviceActions) {
		MemoryStream stream = new MemoryStream();
		GameSerializer serializer = new GameSerializer();
		serializer.Serialize(stream, request);
		byte[] bytes = stream.ToArray();
		stream.Close();
		AuthGameCenterResponseTask task = new AuthGameCenterResponseTask("AuthRpc", "DoAuthGameCenter", bytes, serviceActions);
		return task;
	}
	/// <summary>
	/// The reply task for the Facebook sign-in call. Its Result decodes into AuthFacebookResponse.
	/// </summary>
	public sealed class AuthFacebookResponseTask : TaskBase {
		Protos.AuthFacebookResponse result;
		bool cached;
		public event Action<AuthFacebookResponseTask> Succeeded;
public event Action<AuthFacebookResponseTask> Failed;
public event Action<AuthFacebookResponseTask> Completed;		public AuthFacebookResponseTask(string serviceName, string methodName, byte[] serializedPayload, ServiceActions serviceActions) : base(serviceName, methodName, serializedPayload, serviceActions) {
		}

		public Protos.AuthFacebookResponse Result { get {
			if(!cached) {
				cached = true;
				MemoryStream stream = new MemoryStream(ResultBytes);
				GameSerializer serializer = new GameSerializer();
				result = (Protos.AuthFacebookResponse)serializer.Deserialize(stream, null, typeof(Protos.AuthFacebookResponse));
				stream.Close();
			}
			return result;
		}}

		protected override void Success() {
			if(Succeeded == null) {
				return;
			}
			Succeeded(this);
		}

		protected override void Failure() {
			if(Failed == null) {
				return;
			}
			Failed(this);
		}

		protected override void Completion() {
			if(Completed == null) {
				return;
			}
			Completed(this);
		}
	}
	/// <summary>
	/// Produces an AuthFacebookResponseTask labelled with the method string DoAuthFacebook.
	/// </summary>
	public static AuthFacebookResponseTask DoAuthFacebook(Protos.AuthFacebookRequest request, ServiceActions serviceActions) {
		MemoryStream stream = new MemoryStream();
		GameSerializer serializer = new GameSerializer();
		serializer.Serialize(stream, request);
		byte[] bytes = stream.ToArray();
		stream.Close();
		AuthFacebookResponseTask task = new AuthFacebookResponseTask("AuthRpc", "DoAuthFacebook", bytes, serviceActions);
		return task;
	}
	/// <summary>
	/// The reply task for the guest call. Its events and decoding match the other task types.
	/// </summary>
	public sealed class AuthGuestResponseTask : TaskBase {
		Protos.AuthGuestResponse result;
		bool cached;
		public event Action<AuthGuestResponseTask> Succeeded;
public event Action<AuthGuestResponseTask> Failed;
public event Action<AuthGuestResponseTask> Completed;		public AuthGuestResponseTask(string serviceName, string methodName, byte[] serializedPayload, ServiceActions serviceActions) : base(serviceName, methodName, serializedPayload, serviceActions) {
		}

		public Protos.AuthGuestResponse Result { get {
			if(!cached) {
				cached = true;
				MemoryStream stream = new MemoryStream(ResultBytes);
				GameSerializer serializer = new GameSerializer();
				result = (Protos.AuthGuestResponse)serializer.Deserialize(stream, null, typeof(Protos.AuthGuestResponse));
				stream.Close();
			}
			return result;
		}}

		protected override void Success() {
			if(Succeeded == null) {
				return;
			}
			Succeeded(this);
		}

		protected override void Failure() {
			if(Failed == null) {
				return;
			}
			Failed(this);
		}

		protected override void Completion() {
			if(Completed == null) {
				return;
			}
			Completed(this);
		}
	}
	/// <summary>
	/// Encodes an AuthGuestRequest into bytes and labels the task with the method string
	/// DoAuthGuest.
	/// </summary>
	public static AuthGuestResponseTask DoAuthGuest(Protos.AuthGuestRequest request, ServiceActions serviceActions) {
		MemoryStream stream = new MemoryStream();
		GameSerializer serializer = new GameSerializer();
		serializer.Serialize(stream, request);
		byte[] bytes = stream.ToArray();
		stream.Close();
		AuthGuestResponseTask task = new AuthGuestResponseTask("AuthRpc", "DoAuthGuest", bytes, serviceActions);
		return task;
	}
	/// <summary>
	/// The reply task for the logout call. Its Result is an AuthLogoutResponse.
	/// </summary>
	public sealed class AuthLogoutResponseTask : TaskBase {
		Protos.AuthLogoutResponse result;
		bool cached;
		public event Action<AuthLogoutResponseTask> Succeeded;
public event Action<AuthLogoutResponseTask> Failed;
public event Action<AuthLogoutResponseTask> Completed;		public AuthLogoutResponseTask(string serviceName, string methodName, byte[] serializedPayload, ServiceActions serviceActions) : base(serviceName, methodName, serializedPayload, serviceActions) {
		}

		public Protos.AuthLogoutResponse Result { get {
			if(!cached) {
				cached = true;
				MemoryStream stream = new MemoryStream(ResultBytes);
				GameSerializer serializer = new GameSerializer();
				result = (Protos.AuthLogoutResponse)serializer.Deserialize(stream, null, typeof(Protos.AuthLogoutResponse));
				stream.Close();
			}
			return result;
		}}

		protected override void Success() {
			if(Succeeded == null) {
				return;
			}
			Succeeded(this);
		}

		protected override void Failure() {
			if(Failed == null) {
				return;
			}
			Failed(this);
		}

		protected override void Completion() {
			if(Completed == null) {
				return;
			}
			Completed(this);
		}
	}
	/// <summary>
	/// This method's name drops the Auth prefix used by its request and reply types, and the method
	/// string passed below matches the method name, not the types.
	/// </summary>
	public static AuthLogoutResponseTask DoLogout(Protos.AuthLogoutRequest request, ServiceActions serviceActions) {
		MemoryStream stream = new MemoryStream();
		GameSerializer serializer = new GameSerializer();
		serializer.Serialize(stream, request);
		byte[] bytes = stream.ToArray();
		stream.Close();
		AuthLogoutResponseTask task = new AuthLogoutResponseTask("AuthRpc", "DoLogout", bytes, serviceActions);
		return task;
	}
	/// <summary>
	/// The reply task for linking a Facebook account. Its Result decodes into LinkFacebookResponse.
	/// </summary>
	public sealed class LinkFacebookResponseTask : TaskBase {
		Protos.LinkFacebookResponse result;
		bool cached;
		public event Action<LinkFacebookResponseTask> Succeeded;
public event Action<LinkFacebookResponseTask> Failed;
public event Action<LinkFacebookResponseTask> Completed;		public LinkFacebookResponseTask(string serviceName, string methodName, byte[] serializedPayload, ServiceActions serviceActions) : base(serviceName, methodName, serializedPayload, serviceActions) {
		}

		public Protos.LinkFacebookResponse Result { get {
			if(!cached) {
				cached = true;
				MemoryStream stream = new MemoryStream(ResultBytes);
				GameSerializer serializer = new GameSerializer();
				result = (Protos.LinkFacebookResponse)serializer.Deserialize(stream, null, typeof(Protos.LinkFacebookResponse));
				stream.Close();
			}
			return result;
		}}

		protected override void Success() {
			if(Succeeded == null) {
				return;
			}
			Succeeded(this);
		}

		protected override void Failure() {
			if(Failed == null) {
				return;
			}
			Failed(this);
		}

		protected override void Completion() {
			if(Completed == null) {
				return;
			}
			Completed(this);
		}
	}
	/// <summary>
	/// Encodes a LinkFacebookRequest and labels the task with the method string LinkFacebook.
	/// </summary>
	public static LinkFacebookResponseTask LinkFacebook(Protos.LinkFacebookRequest request, ServiceActions serviceActions) {
		MemoryStream stream = new MemoryStream();
		GameSerializer serializer = new GameSerializer();
		serializer.Serialize(stream, request);
		byte[] bytes = stream.ToArray();
		stream.Close();
		LinkFacebookResponseTask task = new LinkFacebookResponseTask("AuthRpc", "LinkFacebook", bytes, serviceActions);
		return task;
	}
	/// <summary>
	/// The reply task for the incentive claim. Its Result is a ClaimFacebookLinkIncentiveResponse.
	/// </summary>
	public sealed class ClaimFacebookLinkIncentiveResponseTask : TaskBase {
		Protos.ClaimFacebookLinkIncentiveResponse result;
		bool cached;
		public event Action<ClaimFacebookLinkIncentiveResponseTask> Succeeded;
public event Action<ClaimFacebookLinkIncentiveResponseTask> Failed;
public event Action<ClaimFacebookLinkIncentiveResponseTask> Completed;		public ClaimFacebookLinkIncentiveResponseTask(string serviceName, string methodName, byte[] serializedPayload, ServiceActions serviceActions) : base(serviceName, methodName, serializedPayload, serviceActions) {
		}

		/// <summary>
		/// Uses the same decode-once rule as every other task here: the first read sets cached and
		/// later reads return the stored field.
		/// </summary>
		public Protos.ClaimFacebookLinkIncentiveResponse Result { get {
			if(!cached) {
				cached = true;
				MemoryStream stream = new MemoryStream(ResultBytes);
				GameSerializer serializer = new GameSerializer();
				result = (Protos.ClaimFacebookLinkIncentiveResponse)serializer.Deserialize(stream, null, typeof(Protos.ClaimFacebookLinkIncentiveResponse));
				stream.Close();
			}
			return result;
		}}

		protected override void Success() {
			if(Succeeded == null) {
				return;
			}
			Succeeded(this);
		}

		protected override void Failure() {
			if(Failed == null) {
				return;
			}
			Failed(this);
		}

		protected override void Completion() {
			if(Completed == null) {
				return;
			}
			Completed(this);
		}
	}
	/// <summary>
	/// The last factory follows the same steps as the others: serialize the request, copy the
	/// written bytes, close the stream, then wrap the bytes in a task.
	/// </summary>
	public static ClaimFacebookLinkIncentiveResponseTask ClaimFacebookLinkIncentive(Protos.ClaimFacebookLinkIncentiveRequest request, ServiceActions serviceActions) {
		MemoryStream stream = new MemoryStream();
		GameSerializer serializer = new GameSerializer();
		serializer.Serialize(stream, request);
		byte[] bytes = stream.ToArray();
		stream.Close();
		// The method string ClaimFacebookLinkIncentive matches this static method's name, and
		// AuthRpc stays the service string for all seven calls.
		ClaimFacebookLinkIncentiveResponseTask task = new ClaimFacebookLinkIncentiveResponseTask("AuthRpc", "ClaimFacebookLinkIncentive", bytes, serviceActions);
		return task;
	}
}
