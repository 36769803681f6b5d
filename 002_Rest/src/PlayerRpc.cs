/*
 * Turns typed request messages into byte payloads wrapped in per-call task objects, and turns
 * reply bytes back into typed responses when they are first asked for. Each static method
 * serializes its request into a fresh MemoryStream with a new GameSerializer, copies the bytes
 * out, and returns a new nested task built with the service name "PlayerRpc", its own method-name
 * string and the caller's ServiceActions. Each nested task derives from TaskBase and re-raises the
 * base's Success, Failure and Completion hooks as strongly typed events. On the first read of
 * Result, each task decodes ResultBytes into its response type and keeps that object for later
 * reads. No state is shared between calls or between tasks; everything a call needs travels in the
 * task's constructor arguments.
 */
using System;
using System.IO;
using System.Runtime.CompilerServices;
using ProtoBuf;
using Protos;

/// <summary>
/// PlayerRpc client.
/// Wraps calls to service's RPCs.
/// Request objects are serialized into protobufs and 
/// responses are deserialized into response objects.
/// </summary>
public sealed class PlayerRpc
{
	/// <summary>
	/// Serializes a help request and wraps it in a HelpResponseTask. The caller subscribes to
	/// outcome events on the returned task, not on this method, and later reads the decoded reply
	/// from that task's Result.
	/// </summary>
	public static PlayerRpc.HelpResponseTask SubmitHelpRequest( Protos.HelpRequest request, ServiceActions serviceActions )
	{
		// A fresh stream and serializer per call mean no buffer or serializer state carries over
		// between calls, whether they run back to back or at the same time.
		MemoryStream requestSerializationStream = new MemoryStream();
		GameSerializer gameSerializer = new GameSerializer();
		gameSerializer.Serialize(requestSerializationStream, request);
		// ToArray copies every byte written so far regardless of the stream's current position, so
		// the position Serialize leaves behind does not need resetting first.
		byte[] requestBytes = requestSerializationStream.ToArray();
		// The stream is closed only after the copy. The array stays usable because ToArray returns
		// a separate buffer, not the stream's internal one.
		requestSerializationStream.Close();
		// Both strings travel with the payload into TaskBase. As Reset shows, the method-name
		// string, not the task type, is what tells this call apart from others that share a task
		// type.
		return new PlayerRpc.HelpResponseTask("PlayerRpc", "SubmitHelpRequest", requestBytes, serviceActions);
	}

	/// <summary>
	/// Runs the same serialize, copy, close and wrap steps for a PlayerRequest and returns a
	/// PlayerResponseTask whose Result decodes to a PlayerResponse.
	/// </summary>
	public static PlayerRpc.PlayerResponseTask GetPlayer( Protos.PlayerRequest request, ServiceActions serviceActions )
	{
		MemoryStream requestSerializationStream = new MemoryStream();
		GameSerializer gameSerializer = new GameSerializer();
		gameSerializer.Serialize(requestSerializationStream, request);
		byte[] requestBytes = requestSerializationStream.ToArray();
		requestSerializationStream.Close();
		// Reset returns this same task type, so a handler attached here cannot tell the two calls
		// apart from the task type alone.
		return new PlayerRpc.PlayerResponseTask("PlayerRpc", "GetPlayer", requestBytes, serviceActions);
	}

	/// <summary>
	/// Serializes a GameEventRequest and returns a task labelled "GetGameEvent". If Serialize
	/// throws, no task is created and the exception reaches the caller directly.
	/// </summary>
	public static PlayerRpc.GameEventResponseTask GetGameEvent( Protos.GameEventRequest request, ServiceActions serviceActions )
	{
		MemoryStream requestSerializationStream = new MemoryStream();
		GameSerializer gameSerializer = new GameSerializer();
		gameSerializer.Serialize(requestSerializationStream, request);
		byte[] requestBytes = requestSerializationStream.ToArray();
		requestSerializationStream.Close();
		return new PlayerRpc.GameEventResponseTask("PlayerRpc", "GetGameEvent", requestBytes, serviceActions);
	}

	/// <summary>
	/// Builds a ClaimGameEventRewardResponseTask from its request. The method-name literal is
	/// passed verbatim with no check here, so renaming this C# method does not change the string
	/// the task receives.
	/// </summary>
	public static PlayerRpc.ClaimGameEventRewardResponseTask ClaimGameEventReward( Protos.ClaimGameEventRewardRequest request, ServiceActions serviceActions )
	{
		MemoryStream requestSerializationStream = new MemoryStream();
		GameSerializer gameSerializer = new GameSerializer();
		gameSerializer.Serialize(requestSerializationStream, request);
		byte[] requestBytes = requestSerializationStream.ToArray();
		requestSerializationStream.Close();
		return new PlayerRpc.ClaimGameEventRewardResponseTask("PlayerRpc", "ClaimGameEventReward", requestBytes, serviceActions);
	}

	/// <summary>
	/// Guild-event counterpart of ClaimGameEventReward: a separate request type and a separate task
	/// type, going through the same four steps.
	/// </summary>
	public static PlayerRpc.ClaimGuildEventRewardResponseTask ClaimGuildEventReward( Protos.ClaimGuildEventRewardRequest request, ServiceActions serviceActions )
	{
		MemoryStream requestSerializationStream = new MemoryStream();
		GameSerializer gameSerializer = new GameSerializer();
		gameSerializer.Serialize(requestSerializationStream, request);
		byte[] requestBytes = requestSerializationStream.ToArray();
		requestSerializationStream.Close();
		return new PlayerRpc.ClaimGuildEventRewardResponseTask("PlayerRpc", "ClaimGuildEventReward", requestBytes, serviceActions);
	}

	/// <summary>
	/// Wraps a proving-grounds reward claim in its own task type, so its reply decodes to
	/// ClaimProvingGroundsRewardResponse.
	/// </summary>
	public static PlayerRpc.ClaimProvingGroundsRewardResponseTask ClaimProvingGroundsReward( Protos.ClaimProvingGroundsRewardRequest request, ServiceActions serviceActions )
	{
		MemoryStream requestSerializationStream = new MemoryStream();
		GameSerializer gameSerializer = new GameSerializer();
		gameSerializer.Serialize(requestSerializationStream, request);
		byte[] requestBytes = requestSerializationStream.ToArray();
		requestSerializationStream.Close();
		return new PlayerRpc.ClaimProvingGroundsRewardResponseTask("PlayerRpc", "ClaimProvingGroundsReward", requestBytes, serviceActions);
	}

	/// <summary>
	/// Takes the same PlayerRequest type as GetPlayer and returns the same PlayerResponseTask type.
	/// Only the method-name string "Reset" distinguishes this call from GetPlayer.
	/// </summary>
	public static PlayerRpc.PlayerResponseTask Reset( Protos.PlayerRequest request, ServiceActions serviceActions )
	{
		MemoryStream requestSerializationStream = new MemoryStream();
		GameSerializer gameSerializer = new GameSerializer();
		gameSerializer.Serialize(requestSerializationStream, request);
		byte[] requestBytes = requestSerializationStream.ToArray();
		requestSerializationStream.Close();
		// A PlayerResponseTask is created here exactly as in GetPlayer apart from the name, so any
		// handler logic written for GetPlayer tasks also runs for Reset tasks it is attached to.
		return new PlayerRpc.PlayerResponseTask("PlayerRpc", "Reset", requestBytes, serviceActions);
	}

	/// <summary>
	/// Wraps an UpdateFtueStateRequest in its matching task type.
	/// </summary>
	public static PlayerRpc.UpdateFtueStateResponseTask UpdateFtueState( Protos.UpdateFtueStateRequest request, ServiceActions serviceActions )
	{
		MemoryStream requestSerializationStream = new MemoryStream();
		GameSerializer gameSerializer = new GameSerializer();
		gameSerializer.Serialize(requestSerializationStream, request);
		byte[] requestBytes = requestSerializationStream.ToArray();
		requestSerializationStream.Close();
		return new PlayerRpc.UpdateFtueStateResponseTask("PlayerRpc", "UpdateFtueState", requestBytes, serviceActions);
	}

	/// <summary>
	/// The word order differs here: the request type is PlayerUpdateRequest and the task is
	/// PlayerUpdateResponseTask, while the C# method and the method-name string are UpdatePlayer.
	/// </summary>
	public static PlayerRpc.PlayerUpdateResponseTask UpdatePlayer( Protos.PlayerUpdateRequest request, ServiceActions serviceActions )
	{
		MemoryStream requestSerializationStream = new MemoryStream();
		GameSerializer gameSerializer = new GameSerializer();
		gameSerializer.Serialize(requestSerializationStream, request);
		byte[] requestBytes = requestSerializationStream.ToArray();
		requestSerializationStream.Close();
		return new PlayerRpc.PlayerUpdateResponseTask("PlayerRpc", "UpdatePlayer", requestBytes, serviceActions);
	}

	/// <summary>
	/// Returns an AchievementResponseTask. That type name drops the Claim prefix carried by the
	/// request type and the method-name string.
	/// </summary>
	public static PlayerRpc.AchievementResponseTask ClaimAchievement( Protos.ClaimAchievementRequest request, ServiceActions serviceActions )
	{
		MemoryStream requestSerializationStream = new MemoryStream();
		GameSerializer gameSerializer = new GameSerializer();
		gameSerializer.Serialize(requestSerializationStream, request);
		byte[] requestBytes = requestSerializationStream.ToArray();
		requestSerializationStream.Close();
		return new PlayerRpc.AchievementResponseTask("PlayerRpc", "ClaimAchievement", requestBytes, serviceActions);
	}

	/// <summary>
	/// Wraps a SetEarlyFeatureAccessRequest; the reply decodes to SetEarlyFeatureAccessResponse.
	/// </summary>
	public static PlayerRpc.SetEarlyFeatureAccessResponseTask SetEarlyFeatureAccess( Protos.SetEarlyFeatureAccessRequest request, ServiceActions serviceActions )
	{
		MemoryStream requestSerializationStream = new MemoryStream();
		GameSerializer gameSerializer = new GameSerializer();
		gameSerializer.Serialize(requestSerializationStream, request);
		byte[] requestBytes = requestSerializationStream.ToArray();
		requestSerializationStream.Close();
		return new PlayerRpc.SetEarlyFeatureAccessResponseTask("PlayerRpc", "SetEarlyFeatureAccess", requestBytes, serviceActions);
	}

	/// <summary>
	/// Wraps a SetAllowPushNotificationsRequest in its own task type.
	/// </summary>
	public static PlayerRpc.SetAllowPushNotificationsResponseTask SetAllowPushNotifications( Protos.SetAllowPushNotificationsRequest request, ServiceActions serviceActions )
	{
		MemoryStream requestSerializationStream = new MemoryStream();
		GameSerializer gameSerializer = new GameSerializer();
		gameSerializer.Serialize(requestSerializationStream, request);
		byte[] requestBytes = requestSerializationStream.ToArray();
		requestSerializationStream.Close();
		return new PlayerRpc.SetAllowPushNotificationsResponseTask("PlayerRpc", "SetAllowPushNotifications", requestBytes, serviceActions);
	}

	/// <summary>
	/// Despite the shared Reset prefix, this call has its own request and task types, unlike Reset,
	/// which reuses the player ones.
	/// </summary>
	public static PlayerRpc.ResetPurchaseCounterResponseTask ResetPurchaseCounter( Protos.ResetPurchaseCounterRequest request, ServiceActions serviceActions )
	{
		MemoryStream requestSerializationStream = new MemoryStream();
		GameSerializer gameSerializer = new GameSerializer();
		gameSerializer.Serialize(requestSerializationStream, request);
		byte[] requestBytes = requestSerializationStream.ToArray();
		requestSerializationStream.Close();
		return new PlayerRpc.ResetPurchaseCounterResponseTask("PlayerRpc", "ResetPurchaseCounter", requestBytes, serviceActions);
	}

	/// <summary>
	/// Wraps a FlushSwrveCacheRequest. The method-name string matches the C# method name, as in
	/// every wrapper here.
	/// </summary>
	public static PlayerRpc.FlushSwrveCacheResponseTask FlushSwrveCache( Protos.FlushSwrveCacheRequest request, ServiceActions serviceActions )
	{
		MemoryStream requestSerializationStream = new MemoryStream();
		GameSerializer gameSerializer = new GameSerializer();
		gameSerializer.Serialize(requestSerializationStream, request);
		byte[] requestBytes = requestSerializationStream.ToArray();
		requestSerializationStream.Close();
		return new PlayerRpc.FlushSwrveCacheResponseTask("PlayerRpc", "FlushSwrveCache", requestBytes, serviceActions);
	}

	/// <summary>
	/// Wraps an UnlockFullCodexRequest in its matching task type.
	/// </summary>
	public static PlayerRpc.UnlockFullCodexResponseTask UnlockFullCodex( Protos.UnlockFullCodexRequest request, ServiceActions serviceActions )
	{
		MemoryStream requestSerializationStream = new MemoryStream();
		GameSerializer gameSerializer = new GameSerializer();
		gameSerializer.Serialize(requestSerializationStream, request);
		byte[] requestBytes = requestSerializationStream.ToArray();
		requestSerializationStream.Close();
		return new PlayerRpc.UnlockFullCodexResponseTask("PlayerRpc", "UnlockFullCodex", requestBytes, serviceActions);
	}

	/// <summary>
	/// Ping takes the same path as the other calls: one serialization and one task allocation per
	/// call, with no reuse across pings.
	/// </summary>
	public static PlayerRpc.PingResponseTask Ping( Protos.PingRequest request, ServiceActions serviceActions )
	{
		MemoryStream requestSerializationStream = new MemoryStream();
		GameSerializer gameSerializer = new GameSerializer();
		gameSerializer.Serialize(requestSerializationStream, request);
		byte[] requestBytes = requestSerializationStream.ToArray();
		requestSerializationStream.Close();
		return new PlayerRpc.PingResponseTask("PlayerRpc", "Ping", requestBytes, serviceActions);
	}

	/// <summary>
	/// Wraps an InterstitialMessageRequest; the reply decodes to InterstitialMessageResponse.
	/// </summary>
	public static PlayerRpc.InterstitialMessageResponseTask InterstitialMessage( Protos.InterstitialMessageRequest request, ServiceActions serviceActions )
	{
		MemoryStream requestSerializationStream = new MemoryStream();
		GameSerializer gameSerializer = new GameSerializer();
		gameSerializer.Serialize(requestSerializationStream, request);
		byte[] requestBytes = requestSerializationStream.ToArray();
		requestSerializationStream.Close();
		return new PlayerRpc.InterstitialMessageResponseTask("PlayerRpc", "InterstitialMessage", requestBytes, serviceActions);
	}

	/// <summary>
	/// Wraps a PlayerLevelUpRequest in its matching task type.
	/// </summary>
	public static PlayerRpc.PlayerLevelUpResponseTask PlayerLevelUp( Protos.PlayerLevelUpRequest request, ServiceActions serviceActions )
	{
		MemoryStream requestSerializationStream = new MemoryStream();
		GameSerializer gameSerializer = new GameSerializer();
		gameSerializer.Serialize(requestSerializationStream, request);
		byte[] requestBytes = requestSerializationStream.ToArray();
		requestSerializationStream.Close();
		return new PlayerRpc.PlayerLevelUpResponseTask("PlayerRpc", "PlayerLevelUp", requestBytes, serviceActions);
	}

	/// <summary>
	/// The plain Claim call has its own ClaimRequest and ClaimResponseTask, separate from the
	/// event, guild, proving-grounds and achievement claim calls above.
	/// </summary>
	public static PlayerRpc.ClaimResponseTask Claim( Protos.ClaimRequest request, ServiceActions serviceActions )
	{
		MemoryStream requestSerializationStream = new MemoryStream();
		GameSerializer gameSerializer = new GameSerializer();
		gameSerializer.Serialize(requestSerializationStream, request);
		byte[] requestBytes = requestSerializationStream.ToArray();
		requestSerializationStream.Close();
		return new PlayerRpc.ClaimResponseTask("PlayerRpc", "Claim", requestBytes, serviceActions);
	}

	/// <summary>
	/// Wraps an UnlockNexusEventRequest in its matching task type.
	/// </summary>
	public static PlayerRpc.UnlockNexusEventResponseTask UnlockNexusEvent( Protos.UnlockNexusEventRequest request, ServiceActions serviceActions )
	{
		MemoryStream requestSerializationStream = new MemoryStream();
		GameSerializer gameSerializer = new GameSerializer();
		gameSerializer.Serialize(requestSerializationStream, request);
		byte[] requestBytes = requestSerializationStream.ToArray();
		requestSerializationStream.Close();
		return new PlayerRpc.UnlockNexusEventResponseTask("PlayerRpc", "UnlockNexusEvent", requestBytes, serviceActions);
	}

	/// <summary>
	/// Wraps a GetKeysCheatRequest in its own task type, using the same steps as every other call.
	/// </summary>
	public static PlayerRpc.GetKeysCheatResponseTask GetKeysCheat( Protos.GetKeysCheatRequest request, ServiceActions serviceActions )
	{
		MemoryStream requestSerializationStream = new MemoryStream();
		GameSerializer gameSerializer = new GameSerializer();
		gameSerializer.Serialize(requestSerializationStream, request);
		byte[] requestBytes = requestSerializationStream.ToArray();
		requestSerializationStream.Close();
		return new PlayerRpc.GetKeysCheatResponseTask("PlayerRpc", "GetKeysCheat", requestBytes, serviceActions);
	}

	/// <summary>
	/// Last of the wrappers. A new remote call needs a method in this pattern plus a matching
	/// nested task type below whose Result decodes its response type.
	/// </summary>
	public static PlayerRpc.GetVouchersCheatResponseTask GetVouchersCheat( Protos.GetVouchersCheatRequest request, ServiceActions serviceActions )
	{
		MemoryStream requestSerializationStream = new MemoryStream();
		GameSerializer gameSerializer = new GameSerializer();
		gameSerializer.Serialize(requestSerializationStream, request);
		byte[] requestBytes = requestSerializationStream.ToArray();
		requestSerializationStream.Close();
		return new PlayerRpc.GetVouchersCheatResponseTask("PlayerRpc", "GetVouchersCheat", requestBytes, serviceActions);
	}

	/// <summary>
	/// Task returned by SubmitHelpRequest: it carries the request payload into TaskBase and exposes
	/// the reply as a decoded HelpResponse. Its typed events hand handlers this concrete type, so
	/// they can read Result without a cast.
	/// </summary>
	public sealed class HelpResponseTask : TaskBase
	{
		/// <summary>
		/// Passes all four arguments straight to TaskBase. The only state this class adds is the
		/// pair of lazily filled result fields.
		/// </summary>
		public HelpResponseTask( string serviceName, string methodName, byte[] serializedPayload, ServiceActions serviceActions ) : base(serviceName, methodName, serializedPayload, serviceActions)
		{
		}

		/// <summary>
		/// Raised from the Success override. Handlers receive this task, so they can read Result
		/// inside the callback.
		/// </summary>
		public event Action<PlayerRpc.HelpResponseTask> Succeeded;

		/// <summary>
		/// Raised from the Failure override. What Result yields at that point depends on what
		/// TaskBase has left in ResultBytes after a failure.
		/// </summary>
		public event Action<PlayerRpc.HelpResponseTask> Failed;

		/// <summary>
		/// Raised from the Completion override. The base type decides when this runs relative to
		/// Succeeded and Failed.
		/// </summary>
		public event Action<PlayerRpc.HelpResponseTask> Completed;

		/// <summary>
		/// Override hook that the base type calls. Copying the event to a local first means that a
		/// handler removed on another thread between the null check and the call cannot cause a
		/// NullReferenceException.
		/// </summary>
		protected override void Success()
		{
			Action<PlayerRpc.HelpResponseTask> action = this.Succeeded;
			// With no subscribers the event field is null, so the hook does nothing.
			if (action == null)
			{
				return;
			}
			action(this);
		}

		/// <summary>
		/// Uses the same snapshot-then-invoke pattern as Success, for the Failed event.
		/// </summary>
		protected override void Failure()
		{
			Action<PlayerRpc.HelpResponseTask> action = this.Failed;
			if (action == null)
			{
				return;
			}
			action(this);
		}

		/// <summary>
		/// Uses the same pattern for Completed. An exception thrown by a handler is not caught here
		/// and propagates to whatever in TaskBase called this hook.
		/// </summary>
		protected override void Completion()
		{
			Action<PlayerRpc.HelpResponseTask> action = this.Completed;
			if (action == null)
			{
				return;
			}
			action(this);
		}

		/// <summary>
		/// Decodes ResultBytes into a HelpResponse on the first read and returns that same object
		/// on every later read, so one handler's changes to it are visible to the next.
		/// </summary>
		public HelpResponse Result
		{
			get
			{
				// Example: the first read finds cached false, decodes the bytes and stores the
				// object; a second read skips straight to the return.
				if (!this.cached)
				{
					// The flag is set before decoding. If the MemoryStream constructor or
					// Deserialize throws (for instance ArgumentNullException when ResultBytes is
					// null), later reads do not retry and return null.
					this.cached = true;
					// The stream wraps ResultBytes directly rather than copying it, and it is
					// read-only over that array.
					MemoryStream memoryStream = new MemoryStream(this.ResultBytes);
					GameSerializer gameSerializer = new GameSerializer();
					// The explicit cast is needed because the target type is passed as a Type
					// argument rather than through a generic parameter.
					this.result = (HelpResponse)gameSerializer.Deserialize(memoryStream, null, typeof(HelpResponse));
					memoryStream.Close();
				}
				return this.result;
			}
		}

		/// <summary>
		/// Holds the decoded response once Result has been read; it is null until then.
		/// </summary>
		private HelpResponse result;

		/// <summary>
		/// Guards the one-time decode in Result. It is never cleared, so decoding happens at most
		/// once per task.
		/// </summary>
		private bool cached;
	}

	/// <summary>
	/// Task shared by GetPlayer and Reset. Both replies decode as PlayerResponse, so one set of
	/// handlers can serve either call.
	/// </summary>
	public sealed class PlayerResponseTask : TaskBase
	{
		public PlayerResponseTask( string serviceName, string methodName, byte[] serializedPayload, ServiceActions serviceActions ) : base(serviceName, methodName, serializedPayload, serviceActions)
		{
		}

		/// <summary>
		/// Handlers receive the task itself and can read Result in the callback; the call is a
		/// no-op with no subscribers.
		/// </summary>
		public event Action<PlayerRpc.PlayerResponseTask> Succeeded;

		public event Action<PlayerRpc.PlayerResponseTask> Failed;

		public event Action<PlayerRpc.PlayerResponseTask> Completed;

		/// <summary>
		/// Invokes a local copy of Succeeded, so a concurrent unsubscribe cannot turn the delegate
		/// null between the check and the call.
		/// </summary>
		protected override void Success()
		{
			Action<PlayerRpc.PlayerResponseTask> action = this.Succeeded;
			if (action == null)
			{
				return;
			}
			action(this);
		}

		/// <summary>
		/// Same guarded invoke as Success, for Failed.
		/// </summary>
		protected override void Failure()
		{
			Action<PlayerRpc.PlayerResponseTask> action = this.Failed;
			if (action == null)
			{
				return;
			}
			action(this);
		}

		/// <summary>
		/// Same guarded invoke, for Completed.
		/// </summary>
		protected override void Completion()
		{
			Action<PlayerRpc.PlayerResponseTask> action = this.Completed;
			if (action == null)
			{
				return;
			}
			action(this);
		}

		/// <summary>
		/// Lazily decodes ResultBytes as PlayerResponse. A read before the base type has stored
		/// reply bytes works on whatever ResultBytes holds then, and the flag prevents a later
		/// retry.
		/// </summary>
		public PlayerResponse Result
		{
			get
			{
				if (!this.cached)
				{
					this.cached = true;
					MemoryStream memoryStream = new MemoryStream(this.ResultBytes);
					GameSerializer gameSerializer = new GameSerializer();
					this.result = (PlayerResponse)gameSerializer.Deserialize(memoryStream, null, typeof(PlayerResponse));
					memoryStream.Close();
				}
				return this.result;
			}
		}

		/// <summary>
		/// Cached PlayerResponse, filled by the first read of Result.
		/// </summary>
		private PlayerResponse result;

		/// <summary>
		/// Set once on the first read of Result; never cleared.
		/// </summary>
		private bool cached;
	}

	/// <summary>
	/// Typed task for GetGameEvent, built the same way as HelpResponseTask with GameEventResponse
	/// as the decoded type.
	/// </summary>
	public sealed class GameEventResponseTask : TaskBase
	{
		public GameEventResponseTask( string serviceName, string methodName, byte[] serializedPayload, ServiceActions serviceActions ) : base(serviceName, methodName, serializedPayload, serviceActions)
		{
		}

		public event Action<PlayerRpc.GameEventResponseTask> Succeeded;

		public event Action<PlayerRpc.GameEventResponseTask> Failed;

		public event Action<PlayerRpc.GameEventResponseTask> Completed;

		/// <summary>
		/// Raises Succeeded with this task as the argument, or does nothing when no handler is
		/// attached.
		/// </summary>
		protected override void Success()
		{
			Action<PlayerRpc.GameEventResponseTask> action = this.Succeeded;
			if (action == null)
			{
				return;
			}
			action(this);
		}

		protected override void Failure()
		{
			Action<PlayerRpc.GameEventResponseTask> action = this.Failed;
			if (action == null)
			{
				return;
			}
			action(this);
		}

		protected override void Completion()
		{
			Action<PlayerRpc.GameEventResponseTask> action = this.Completed;
			if (action == null)
			{
				return;
			}
			action(this);
		}

		/// <summary>
		/// Each task owns its own cache, so two GetGameEvent calls decode independently even if
		/// their bytes are identical.
		/// </summary>
		public GameEventResponse Result
		{
			get
			{
				if (!this.cached)
				{
					this.cached = true;
					MemoryStream memoryStream = new MemoryStream(this.ResultBytes);
					GameSerializer gameSerializer = new GameSerializer();
					this.result = (GameEventResponse)gameSerializer.Deserialize(memoryStream, null, typeof(GameEventResponse));
					memoryStream.Close();
				}
				return this.result;
			}
		}

		/// <summary>
		/// Decoded GameEventResponse; remains null until Result is first read.
		/// </summary>
		private GameEventResponse result;

		private bool cached;
	}

	/// <summary>
	/// Task for ClaimGameEventReward; its Result decodes to ClaimGameEventRewardResponse.
	/// </summary>
	public sealed class ClaimGameEventRewardResponseTask : TaskBase
	{
		public ClaimGameEventRewardResponseTask( string serviceName, string methodName, byte[] serializedPayload, ServiceActions serviceActions ) : base(serviceName, methodName, serializedPayload, serviceActions)
		{
		}

		public event Action<PlayerRpc.ClaimGameEventRewardResponseTask> Succeeded;

		public event Action<PlayerRpc.ClaimGameEventRewardResponseTask> Failed;

		public event Action<PlayerRpc.ClaimGameEventRewardResponseTask> Completed;

		/// <summary>
		/// Snapshots Succeeded and invokes it with this task, or returns when no handlers are
		/// attached.
		/// </summary>
		protected override void Success()
		{
			Action<PlayerRpc.ClaimGameEventRewardResponseTask> action = this.Succeeded;
			if (action == null)
			{
				return;
			}
			action(this);
		}

		protected override void Failure()
		{
			Action<PlayerRpc.ClaimGameEventRewardResponseTask> action = this.Failed;
			if (action == null)
			{
				return;
			}
			action(this);
		}

		protected override void Completion()
		{
			Action<PlayerRpc.ClaimGameEventRewardResponseTask> action = this.Completed;
			if (action == null)
			{
				return;
			}
			action(this);
		}

		/// <summary>
		/// First read decodes and caches; every later read returns the same instance without
		/// touching ResultBytes again.
		/// </summary>
		public ClaimGameEventRewardResponse Result
		{
			get
			{
				if (!this.cached)
				{
					this.cached = true;
					MemoryStream memoryStream = new MemoryStream(this.ResultBytes);
					GameSerializer gameSerializer = new GameSerializer();
					this.result = (ClaimGameEventRewardResponse)gameSerializer.Deserialize(memoryStream, null, typeof(ClaimGameEventRewardResponse));
					memoryStream.Close();
				}
				return this.result;
			}
		}

		private ClaimGameEventRewardResponse result;

		private bool cached;
	}

	/// <summary>
	/// Task for ClaimGuildEventReward. Apart from the decoded type, its events and caching match
	/// the other claim tasks.
	/// </summary>
	public sealed class ClaimGuildEventRewardResponseTask : TaskBase
	{
		public ClaimGuildEventRewardResponseTask( string serviceName, string methodName, byte[] serializedPayload, ServiceActions serviceActions ) : base(serviceName, methodName, serializedPayload, serviceActions)
		{
		}

		public event Action<PlayerRpc.ClaimGuildEventRewardResponseTask> Succeeded;

		public event Action<PlayerRpc.ClaimGuildEventRewardResponseTask> Failed;

		public event Action<PlayerRpc.ClaimGuildEventRewardResponseTask> Completed;

		protected override void Success()
		{
			Action<PlayerRpc.ClaimGuildEventRewardResponseTask> action = this.Succeeded;
			if (action == null)
			{
				return;
			}
			action(this);
		}

		protected override void Failure()
		{
			Action<PlayerRpc.ClaimGuildEventRewardResponseTask> action = this.Failed;
			if (action == null)
			{
				return;
			}
			action(this);
		}

		protected override void Completion()
		{
			Action<PlayerRpc.ClaimGuildEventRewardResponseTask> action = this.Completed;
			if (action == null)
			{
				return;
			}
			action(this);
		}

		/// <summary>
		/// Decodes into ClaimGuildEventRewardResponse once. Because the flag is set first, a failed
		/// decode leaves a cached null.
		/// </summary>
		public ClaimGuildEventRewardResponse Result
		{
			get
			{
				if (!this.cached)
				{
					this.cached = true;
					MemoryStream memoryStream = new MemoryStream(this.ResultBytes);
					GameSerializer gameSerializer = new GameSerializer();
					this.result = (ClaimGuildEventRewardResponse)gameSerializer.Deserialize(memoryStream, null, typeof(ClaimGuildEventRewardResponse));
					memoryStream.Close();
				}
				return this.result;
			}
		}

		private ClaimGuildEventRewardResponse result;

		private bool cached;
	}

	/// <summary>
	/// Task for ClaimProvingGroundsReward; its Result decodes to ClaimProvingGroundsRewardResponse.
	/// </summary>
	public sealed class ClaimProvingGroundsRewardResponseTask : TaskBase
	{
		public ClaimProvingGroundsRewardResponseTask( string serviceName, string methodName, byte[] serializedPayload, ServiceActions serviceActions ) : base(serviceName, methodName, serializedPayload, serviceActions)
		{
		}

		public event Action<PlayerRpc.ClaimProvingGroundsRewardResponseTask> Succeeded;

		public event Action<PlayerRpc.ClaimProvingGroundsRewardResponseTask> Failed;

		public event Action<PlayerRpc.ClaimProvingGroundsRewardResponseTask> Completed;

		protected override void Success()
		{
			Action<PlayerRpc.ClaimProvingGroundsRewardResponseTask> action = this.Succeeded;
			if (action == null)
			{
				return;
			}
			action(this);
		}

		/// <summary>
		/// Raises Failed with this task; nothing here catches exceptions thrown by handlers.
		/// </summary>
		protected override void Failure()
		{
			Action<PlayerRpc.ClaimProvingGroundsRewardResponseTask> action = this.Failed;
			if (action == null)
			{
				return;
			}
			action(this);
		}

		protected override void Completion()
		{
			Action<PlayerRpc.ClaimProvingGroundsRewardResponseTask> action = this.Completed;
			if (action == null)
			{
				return;
			}
			action(this);
		}

		/// <summary>
		/// One-time decode of the proving-grounds reply, kept in the result field for every later
		/// read.
		/// </summary>
		public ClaimProvingGroundsRewardResponse Result
		{
			get
			{
				if (!this.cached)
				{
					this.cached = true;
					MemoryStream memoryStream = new MemoryStream(this.ResultBytes);
					GameSerializer gameSerializer = new GameSerializer();
					this.result = (ClaimProvingGroundsRewardResponse)gameSerializer.Deserialize(memoryStream, null, typeof(ClaimProvingGroundsRewardResponse));
					memoryStream.Close();
				}
				return this.result;
			}
		}

		private ClaimProvingGroundsRewardResponse result;

		private bool cached;
	}

	/// <summary>
	/// Task for UpdateFtueState; its Result decodes to UpdateFtueStateResponse.
	/// </summary>
	public sealed class UpdateFtueStateResponseTask : TaskBase
	{
		public UpdateFtueStateResponseTask( string serviceName, string methodName, byte[] serializedPayload, ServiceActions serviceActions ) : base(serviceName, methodName, serializedPayload, serviceActions)
		{
		}

		public event Action<PlayerRpc.UpdateFtueStateResponseTask> Succeeded;

		public event Action<PlayerRpc.UpdateFtueStateResponseTask> Failed;

		public event Action<PlayerRpc.UpdateFtueStateResponseTask> Completed;

		protected override void Success()
		{
			Action<PlayerRpc.UpdateFtueStateResponseTask> action = this.Succeeded;
			if (action == null)
			{
				return;
			}
			action(this);
		}

		protected override void Failure()
		{
			Action<PlayerRpc.UpdateFtueStateResponseTask> action = this.Failed;
			if (action == null)
			{
				return;
			}
			action(this);
		}

		/// <summary>
		/// Raises Completed with this task when handlers exist; the base type controls when this
		/// runs.
		/// </summary>
		protected override void Completion()
		{
			Action<PlayerRpc.UpdateFtueStateResponseTask> action = this.Completed;
			if (action == null)
			{
				return;
			}
			action(this);
		}

		/// <summary>
		/// Lazily decodes UpdateFtueStateResponse and returns the same object on every later read.
		/// </summary>
		public UpdateFtueStateResponse Result
		{
			get
			{
				if (!this.cached)
				{
					this.cached = true;
					MemoryStream memoryStream = new MemoryStream(this.ResultBytes);
					GameSerializer gameSerializer = new GameSerializer();
					this.result = (UpdateFtueStateResponse)gameSerializer.Deserialize(memoryStream, null, typeof(UpdateFtueStateResponse));
					memoryStream.Close();
				}
				return this.result;
			}
		}

		private UpdateFtueStateResponse result;

		private bool cached;
	}

	/// <summary>
	/// Task for UpdatePlayer; its Result decodes to PlayerUpdateResponse rather than the
	/// PlayerResponse that GetPlayer yields.
	/// </summary>
	public sealed class PlayerUpdateResponseTask : TaskBase
	{
		public PlayerUpdateResponseTask( string serviceName, string methodName, byte[] serializedPayload, ServiceActions serviceActions ) : base(serviceName, methodName, serializedPayload, serviceActions)
		{
		}

		public event Action<PlayerRpc.PlayerUpdateResponseTask> Succeeded;

		public event Action<PlayerRpc.PlayerUpdateResponseTask> Failed;

		public event Action<PlayerRpc.PlayerUpdateResponseTask> Completed;

		protected override void Success()
		{
			Action<PlayerRpc.PlayerUpdateResponseTask> action = this.Succeeded;
			if (action == null)
			{
				return;
			}
			action(this);
		}

		protected override void Failure()
		{
			Action<PlayerRpc.PlayerUpdateResponseTask> action = this.Failed;
			if (action == null)
			{
				return;
			}
			action(this);
		}

		protected override void Completion()
		{
			Action<PlayerRpc.PlayerUpdateResponseTask> action = this.Completed;
			if (action == null)
			{
				return;
			}
			action(this);
		}

		/// <summary>
		/// Decodes ResultBytes as PlayerUpdateResponse on the first read only.
		/// </summary>
		public PlayerUpdateResponse Result
		{
			get
			{
				if (!this.cached)
				{
					this.cached = true;
					MemoryStream memoryStream = new MemoryStream(this.ResultBytes);
					GameSerializer gameSerializer = new GameSerializer();
					this.result = (PlayerUpdateResponse)gameSerializer.Deserialize(memoryStream, null, typeof(PlayerUpdateResponse));
					memoryStream.Close();
				}
				return this.result;
			}
		}

		private PlayerUpdateResponse result;

		private bool cached;
	}

	/// <summary>
	/// Task for ClaimAchievement; its Result decodes to AchievementResponse.
	/// </summary>
	public sealed class AchievementResponseTask : TaskBase
	{
		public AchievementResponseTask( string serviceName, string methodName, byte[] serializedPayload, ServiceActions serviceActions ) : base(serviceName, methodName, serializedPayload, serviceActions)
		{
		}

		public event Action<PlayerRpc.AchievementResponseTask> Succeeded;

		public event Action<PlayerRpc.AchievementResponseTask> Failed;

		public event Action<PlayerRpc.AchievementResponseTask> Completed;

		/// <summary>
		/// Local snapshot of Succeeded, then the call; a null snapshot means no handlers and no
		/// call.
		/// </summary>
		protected override void Success()
		{
			Action<PlayerRpc.AchievementResponseTask> action = this.Succeeded;
			if (action == null)
			{
				return;
			}
			action(this);
		}

		protected override void Failure()
		{
			Action<PlayerRpc.AchievementResponseTask> action = this.Failed;
			if (action == null)
			{
				return;
			}
			action(this);
		}

		protected override void Completion()
		{
			Action<PlayerRpc.AchievementResponseTask> action = this.Completed;
			if (action == null)
			{
				return;
			}
			action(this);
		}

		/// <summary>
		/// Decodes AchievementResponse once; later reads skip the stream and serializer entirely.
		/// </summary>
		public AchievementResponse Result
		{
			get
			{
				if (!this.cached)
				{
					this.cached = true;
					MemoryStream memoryStream = new MemoryStream(this.ResultBytes);
					GameSerializer gameSerializer = new GameSerializer();
					this.result = (AchievementResponse)gameSerializer.Deserialize(memoryStream, null, typeof(AchievementResponse));
					memoryStream.Close();
				}
				return this.result;
			}
		}

		private AchievementResponse result;

		private bool cached;
	}

	/// <summary>
	/// Task for SetEarlyFeatureAccess; its Result decodes to SetEarlyFeatureAccessResponse.
	/// </summary>
	public sealed class SetEarlyFeatureAccessResponseTask : TaskBase
	{
		public SetEarlyFeatureAccessResponseTask( string serviceName, string methodName, byte[] serializedPayload, ServiceActions serviceActions ) : base(serviceName, methodName, serializedPayload, serviceActions)
		{
		}

		public event Action<PlayerRpc.SetEarlyFeatureAccessResponseTask> Succeeded;

		public event Action<PlayerRpc.SetEarlyFeatureAccessResponseTask> Failed;

		public event Action<PlayerRpc.SetEarlyFeatureAccessResponseTask> Completed;

		protected override void Success()
		{
			Action<PlayerRpc.SetEarlyFeatureAccessResponseTask> action = this.Succeeded;
			if (action == null)
			{
				return;
			}
			action(this);
		}

		protected override void Failure()
		{
			Action<PlayerRpc.SetEarlyFeatureAccessResponseTask> action = this.Failed;
			if (action == null)
			{
				return;
			}
			action(this);
		}

		protected override void Completion()
		{
			Action<PlayerRpc.SetEarlyFeatureAccessResponseTask> action = this.Completed;
			if (action == null)
			{
				return;
			}
			action(this);
		}

		/// <summary>
		/// First read decodes and stores; the stored object is returned as is afterwards, even if
		/// ResultBytes changes later.
		/// </summary>
		public SetEarlyFeatureAccessResponse Result
		{
			get
			{
				if (!this.cached)
				{
					this.cached = true;
					MemoryStream memoryStream = new MemoryStream(this.ResultBytes);
					GameSerializer gameSerializer = new GameSerializer();
					this.result = (SetEarlyFeatureAccessResponse)gameSerializer.Deserialize(memoryStream, null, typeof(SetEarlyFeatureAccessResponse));
					memoryStream.Close();
				}
				return this.result;
			}
		}

		private SetEarlyFeatureAccessResponse result;

		private bool cached;
	}

	/// <summary>
	/// Task for SetAllowPushNotifications; its Result decodes to SetAllowPushNotificationsResponse.
	/// </summary>
	public sealed class SetAllowPushNotificationsResponseTask : TaskBase
	{
		public SetAllowPushNotificationsResponseTask( string serviceName, string methodName, byte[] serializedPayload, ServiceActions serviceActions ) : base(serviceName, methodName, serializedPayload, serviceActions)
		{
		}

		public event Action<PlayerRpc.SetAllowPushNotificationsResponseTask> Succeeded;

		public event Action<PlayerRpc.SetAllowPushNotificationsResponseTask> Failed;

		public event Action<PlayerRpc.SetAllowPushNotificationsResponseTask> Completed;

		protected override void Success()
		{
			Action<PlayerRpc.SetAllowPushNotificationsResponseTask> action = this.Succeeded;
			if (action == null)
			{
				return;
			}
			action(this);
		}

		protected override void Failure()
		{
			Action<PlayerRpc.SetAllowPushNotificationsResponseTask> action = this.Failed;
			if (action == null)
			{
				return;
			}
			action(this);
		}

		protected override void Completion()
		{
			Action<PlayerRpc.SetAllowPushNotificationsResponseTask> action = this.Completed;
			if (action == null)
			{
				return;
			}
			action(this);
		}

		/// <summary>
		/// One-time decode of the push-notification reply into the cached field.
		/// </summary>
		public SetAllowPushNotificationsResponse Result
		{
			get
			{
				if (!this.cached)
				{
					this.cached = true;
					MemoryStream memoryStream = new MemoryStream(this.ResultBytes);
					GameSerializer gameSerializer = new GameSerializer();
					this.result = (SetAllowPushNotificationsResponse)gameSerializer.Deserialize(memoryStream, null, typeof(SetAllowPushNotificationsResponse));
					memoryStream.Close();
				}
				return this.result;
			}
		}

		private SetAllowPushNotificationsResponse result;

		private bool cached;
	}

	/// <summary>
	/// Task for ResetPurchaseCounter, with its own response type rather than the player types that
	/// Reset uses.
	/// </summary>
	public sealed class ResetPurchaseCounterResponseTask : TaskBase
	{
		public ResetPurchaseCounterResponseTask( string serviceName, string methodName, byte[] serializedPayload, ServiceActions serviceActions ) : base(serviceName, methodName, serializedPayload, serviceActions)
		{
		}

		public event Action<PlayerRpc.ResetPurchaseCounterResponseTask> Succeeded;

		public event Action<PlayerRpc.ResetPurchaseCounterResponseTask> Failed;

		public event Action<PlayerRpc.ResetPurchaseCounterResponseTask> Completed;

		protected override void Success()
		{
			Action<PlayerRpc.ResetPurchaseCounterResponseTask> action = this.Succeeded;
			if (action == null)
			{
				return;
			}
			action(this);
		}

		protected override void Failure()
		{
			Action<PlayerRpc.ResetPurchaseCounterResponseTask> action = this.Failed;
			if (action == null)
			{
				return;
			}
			action(this);
		}

		protected override void Completion()
		{
			Action<PlayerRpc.ResetPurchaseCounterResponseTask> action = this.Completed;
			if (action == null)
			{
				return;
			}
			action(this);
		}

		/// <summary>
		/// Decodes ResetPurchaseCounterResponse on first access and caches it for the task's
		/// lifetime.
		/// </summary>
		public ResetPurchaseCounterResponse Result
		{
			get
			{
				if (!this.cached)
				{
					this.cached = true;
					MemoryStream memoryStream = new MemoryStream(this.ResultBytes);
					GameSerializer gameSerializer = new GameSerializer();
					this.result = (ResetPurchaseCounterResponse)gameSerializer.Deserialize(memoryStream, null, typeof(ResetPurchaseCounterResponse));
					memoryStream.Close();
				}
				return this.result;
			}
		}

		private ResetPurchaseCounterResponse result;

		private bool cached;
	}

	/// <summary>
	/// Task for FlushSwrveCache; its Result decodes to FlushSwrveCacheResponse.
	/// </summary>
	public sealed class FlushSwrveCacheResponseTask : TaskBase
	{
		public FlushSwrveCacheResponseTask( string serviceName, string methodName, byte[] serializedPayload, ServiceActions serviceActions ) : base(serviceName, methodName, serializedPayload, serviceActions)
		{
		}

		public event Action<PlayerRpc.FlushSwrveCacheResponseTask> Succeeded;

		public event Action<PlayerRpc.FlushSwrveCacheResponseTask> Failed;

		public event Action<PlayerRpc.FlushSwrveCacheResponseTask> Completed;

		protected override void Success()
		{
			Action<PlayerRpc.FlushSwrveCacheResponseTask> action = this.Succeeded;
			if (action == null)
			{
				return;
			}
			action(this);
		}

		protected override void Failure()
		{
			Action<PlayerRpc.FlushSwrveCacheResponseTask> action = this.Failed;
			if (action == null)
			{
				return;
			}
			action(this);
		}

		protected override void Completion()
		{
			Action<PlayerRpc.FlushSwrveCacheResponseTask> action = this.Completed;
			if (action == null)
			{
				return;
			}
			action(this);
		}

		/// <summary>
		/// Lazily decodes FlushSwrveCacheResponse; the cached flag makes this a single attempt.
		/// </summary>
		public FlushSwrveCacheResponse Result
		{
			get
			{
				if (!this.cached)
				{
					this.cached = true;
					MemoryStream memoryStream = new MemoryStream(this.ResultBytes);
					GameSerializer gameSerializer = new GameSerializer();
					this.result = (FlushSwrveCacheResponse)gameSerializer.Deserialize(memoryStream, null, typeof(FlushSwrveCacheResponse));
					memoryStream.Close();
				}
				return this.result;
			}
		}

		private FlushSwrveCacheResponse result;

		private bool cached;
	}

	/// <summary>
	/// Task for UnlockFullCodex; its Result decodes to UnlockFullCodexResponse.
	/// </summary>
	public sealed class UnlockFullCodexResponseTask : TaskBase
	{
		public UnlockFullCodexResponseTask( string serviceName, string methodName, byte[] serializedPayload, ServiceActions serviceActions ) : base(serviceName, methodName, serializedPayload, serviceActions)
		{
		}

		public event Action<PlayerRpc.UnlockFullCodexResponseTask> Succeeded;

		public event Action<PlayerRpc.UnlockFullCodexResponseTask> Failed;

		public event Action<PlayerRpc.UnlockFullCodexResponseTask> Completed;

		protected override void Success()
		{
			Action<PlayerRpc.UnlockFullCodexResponseTask> action = this.Succeeded;
			if (action == null)
			{
				return;
			}
			action(this);
		}

		protected override void Failure()
		{
			Action<PlayerRpc.UnlockFullCodexResponseTask> action = this.Failed;
			if (action == null)
			{
				return;
			}
			action(this);
		}

		protected override void Completion()
		{
			Action<PlayerRpc.UnlockFullCodexResponseTask> action = this.Completed;
			if (action == null)
			{
				return;
			}
			action(this);
		}

		/// <summary>
		/// First read builds the UnlockFullCodexResponse from ResultBytes; later reads return it
		/// unchanged.
		/// </summary>
		public UnlockFullCodexResponse Result
		{
			get
			{
				if (!this.cached)
				{
					this.cached = true;
					MemoryStream memoryStream = new MemoryStream(this.ResultBytes);
					GameSerializer gameSerializer = new GameSerializer();
					this.result = (UnlockFullCodexResponse)gameSerializer.Deserialize(memoryStream, null, typeof(UnlockFullCodexResponse));
					memoryStream.Close();
				}
				return this.result;
			}
		}

		private UnlockFullCodexResponse result;

		private bool cached;
	}

	/// <summary>
	/// Task for Ping; its Result decodes to PingResponse.
	/// </summary>
	public sealed class PingResponseTask : TaskBase
	{
		public PingResponseTask( string serviceName, string methodName, byte[] serializedPayload, ServiceActions serviceActions ) : base(serviceName, methodName, serializedPayload, serviceActions)
		{
		}

		public event Action<PlayerRpc.PingResponseTask> Succeeded;

		public event Action<PlayerRpc.PingResponseTask> Failed;

		public event Action<PlayerRpc.PingResponseTask> Completed;

		/// <summary>
		/// Raises Succeeded for a ping, passing this task so the handler can read the decoded
		/// reply.
		/// </summary>
		protected override void Success()
		{
			Action<PlayerRpc.PingResponseTask> action = this.Succeeded;
			if (action == null)
			{
				return;
			}
			action(this);
		}

		protected override void Failure()
		{
			Action<PlayerRpc.PingResponseTask> action = this.Failed;
			if (action == null)
			{
				return;
			}
			action(this);
		}

		protected override void Completion()
		{
			Action<PlayerRpc.PingResponseTask> action = this.Completed;
			if (action == null)
			{
				return;
			}
			action(this);
		}

		/// <summary>
		/// Decodes PingResponse once per task; each new Ping call creates a new task with a fresh
		/// cache.
		/// </summary>
		public PingResponse Result
		{
			get
			{
				if (!this.cached)
				{
					this.cached = true;
					MemoryStream memoryStream = new MemoryStream(this.ResultBytes);
					GameSerializer gameSerializer = new GameSerializer();
					this.result = (PingResponse)gameSerializer.Deserialize(memoryStream, null, typeof(PingResponse));
					memoryStream.Close();
				}
				return this.result;
			}
		}

		private PingResponse result;

		private bool cached;
	}

	/// <summary>
	/// Task for InterstitialMessage; its Result decodes to InterstitialMessageResponse.
	/// </summary>
	public sealed class InterstitialMessageResponseTask : TaskBase
	{
		public InterstitialMessageResponseTask( string serviceName, string methodName, byte[] serializedPayload, ServiceActions serviceActions ) : base(serviceName, methodName, serializedPayload, serviceActions)
		{
		}

		public event Action<PlayerRpc.InterstitialMessageResponseTask> Succeeded;

		public event Action<PlayerRpc.InterstitialMessageResponseTask> Failed;

		public event Action<PlayerRpc.InterstitialMessageResponseTask> Completed;

		protected override void Success()
		{
			Action<PlayerRpc.InterstitialMessageResponseTask> action = this.Succeeded;
			if (action == null)
			{
				return;
			}
			action(this);
		}

		protected override void Failure()
		{
			Action<PlayerRpc.InterstitialMessageResponseTask> action = this.Failed;
			if (action == null)
			{
				return;
			}
			action(this);
		}

		protected override void Completion()
		{
			Action<PlayerRpc.InterstitialMessageResponseTask> action = this.Completed;
			if (action == null)
			{
				return;
			}
			action(this);
		}

		/// <summary>
		/// One-time decode into InterstitialMessageResponse, returned on every read after the
		/// first.
		/// </summary>
		public InterstitialMessageResponse Result
		{
			get
			{
				if (!this.cached)
				{
					this.cached = true;
					MemoryStream memoryStream = new MemoryStream(this.ResultBytes);
					GameSerializer gameSerializer = new GameSerializer();
					this.result = (InterstitialMessageResponse)gameSerializer.Deserialize(memoryStream, null, typeof(InterstitialMessageResponse));
					memoryStream.Close();
				}
				return this.result;
			}
		}

		private InterstitialMessageResponse result;

		private bool cached;
	}

	/// <summary>
	/// Task for PlayerLevelUp; its Result decodes to PlayerLevelUpResponse.
	/// </summary>
	public sealed class PlayerLevelUpResponseTask : TaskBase
	{
		public PlayerLevelUpResponseTask( string serviceName, string methodName, byte[] serializedPayload, ServiceActions serviceActions ) : base(serviceName, methodName, serializedPayload, serviceActions)
		{
		}

		public event Action<PlayerRpc.PlayerLevelUpResponseTask> Succeeded;

		public event Action<PlayerRpc.PlayerLevelUpResponseTask> Failed;

		public event Action<PlayerRpc.PlayerLevelUpResponseTask> Completed;

		protected override void Success()
		{
			Action<PlayerRpc.PlayerLevelUpResponseTask> action = this.Succeeded;
			if (action == null)
			{
				return;
			}
			action(this);
		}

		protected override void Failure()
		{
			Action<PlayerRpc.PlayerLevelUpResponseTask> action = this.Failed;
			if (action == null)
			{
				return;
			}
			action(this);
		}

		protected override void Completion()
		{
			Action<PlayerRpc.PlayerLevelUpResponseTask> action = this.Completed;
			if (action == null)
			{
				return;
			}
			action(this);
		}

		/// <summary>
		/// Decodes PlayerLevelUpResponse on the first read and caches it, including a null left by
		/// a failed decode.
		/// </summary>
		public PlayerLevelUpResponse Result
		{
			get
			{
				if (!this.cached)
				{
					this.cached = true;
					MemoryStream memoryStream = new MemoryStream(this.ResultBytes);
					GameSerializer gameSerializer = new GameSerializer();
					this.result = (PlayerLevelUpResponse)gameSerializer.Deserialize(memoryStream, null, typeof(PlayerLevelUpResponse));
					memoryStream.Close();
				}
				return this.result;
			}
		}

		private PlayerLevelUpResponse result;

		private bool cached;
	}

	/// <summary>
	/// Task for the plain Claim call; its Result decodes to ClaimResponse.
	/// </summary>
	public sealed class ClaimResponseTask : TaskBase
	{
		public ClaimResponseTask( string serviceName, string methodName, byte[] serializedPayload, ServiceActions serviceActions ) : base(serviceName, methodName, serializedPayload, serviceActions)
		{
		}

		public event Action<PlayerRpc.ClaimResponseTask> Succeeded;

		public event Action<PlayerRpc.ClaimResponseTask> Failed;

		public event Action<PlayerRpc.ClaimResponseTask> Completed;

		protected override void Success()
		{
			Action<PlayerRpc.ClaimResponseTask> action = this.Succeeded;
			if (action == null)
			{
				return;
			}
			action(this);
		}

		protected override void Failure()
		{
			Action<PlayerRpc.ClaimResponseTask> action = this.Failed;
			if (action == null)
			{
				return;
			}
			action(this);
		}

		protected override void Completion()
		{
			Action<PlayerRpc.ClaimResponseTask> action = this.Completed;
			if (action == null)
			{
				return;
			}
			action(this);
		}

		/// <summary>
		/// Lazily decodes ClaimResponse; the flag guards against decoding the same bytes twice.
		/// </summary>
		public ClaimResponse Result
		{
			get
			{
				if (!this.cached)
				{
					this.cached = true;
					MemoryStream memoryStream = new MemoryStream(this.ResultBytes);
					GameSerializer gameSerializer = new GameSerializer();
					this.result = (ClaimResponse)gameSerializer.Deserialize(memoryStream, null, typeof(ClaimResponse));
					memoryStream.Close();
				}
				return this.result;
			}
		}

		private ClaimResponse result;

		private bool cached;
	}

	/// <summary>
	/// Task for UnlockNexusEvent; its Result decodes to UnlockNexusEventResponse.
	/// </summary>
	public sealed class UnlockNexusEventResponseTask : TaskBase
	{
		public UnlockNexusEventResponseTask( string serviceName, string methodName, byte[] serializedPayload, ServiceActions serviceActions ) : base(serviceName, methodName, serializedPayload, serviceActions)
		{
		}

		public event Action<PlayerRpc.UnlockNexusEventResponseTask> Succeeded;

		public event Action<PlayerRpc.UnlockNexusEventResponseTask> Failed;

		public event Action<PlayerRpc.UnlockNexusEventResponseTask> Completed;

		protected override void Success()
		{
			Action<PlayerRpc.UnlockNexusEventResponseTask> action = this.Succeeded;
			if (action == null)
			{
				return;
			}
			action(this);
		}

		protected override void Failure()
		{
			Action<PlayerRpc.UnlockNexusEventResponseTask> action = this.Failed;
			if (action == null)
			{
				return;
			}
			action(this);
		}

		protected override void Completion()
		{
			Action<PlayerRpc.UnlockNexusEventResponseTask> action = this.Completed;
			if (action == null)
			{
				return;
			}
			action(this);
		}

		/// <summary>
		/// Decodes UnlockNexusEventResponse once and keeps it in the result field.
		/// </summary>
		public UnlockNexusEventResponse Result
		{
			get
			{
				if (!this.cached)
				{
					this.cached = true;
					MemoryStream memoryStream = new MemoryStream(this.ResultBytes);
					GameSerializer gameSerializer = new GameSerializer();
					this.result = (UnlockNexusEventResponse)gameSerializer.Deserialize(memoryStream, null, typeof(UnlockNexusEventResponse));
					memoryStream.Close();
				}
				return this.result;
			}
		}

		private UnlockNexusEventResponse result;

		private bool cached;
	}

	/// <summary>
	/// Task for GetKeysCheat; its Result decodes to GetKeysCheatResponse.
	/// </summary>
	public sealed class GetKeysCheatResponseTask : TaskBase
	{
		public GetKeysCheatResponseTask( string serviceName, string methodName, byte[] serializedPayload, ServiceActions serviceActions ) : base(serviceName, methodName, serializedPayload, serviceActions)
		{
		}

		public event Action<PlayerRpc.GetKeysCheatResponseTask> Succeeded;

		public event Action<PlayerRpc.GetKeysCheatResponseTask> Failed;

		public event Action<PlayerRpc.GetKeysCheatResponseTask> Completed;

		protected override void Success()
		{
			Action<PlayerRpc.GetKeysCheatResponseTask> action = this.Succeeded;
			if (action == null)
			{
				return;
			}
			action(this);
		}

		protected override void Failure()
		{
			Action<PlayerRpc.GetKeysCheatResponseTask> action = this.Failed;
			if (action == null)
			{
				return;
			}
			action(this);
		}

		protected override void Completion()
		{
			Action<PlayerRpc.GetKeysCheatResponseTask> action = this.Completed;
			if (action == null)
			{
				return;
			}
			action(this);
		}

		/// <summary>
		/// First read decodes GetKeysCheatResponse from ResultBytes; later reads return the cached
		/// object.
		/// </summary>
		public GetKeysCheatResponse Result
		{
			get
			{
				if (!this.cached)
				{
					this.cached = true;
					MemoryStream memoryStream = new MemoryStream(this.ResultBytes);
					GameSerializer gameSerializer = new GameSerializer();
					this.result = (GetKeysCheatResponse)gameSerializer.Deserialize(memoryStream, null, typeof(GetKeysCheatResponse));
					memoryStream.Close();
				}
				return this.result;
			}
		}

		private GetKeysCheatResponse result;

		private bool cached;
	}

	/// <summary>
	/// Task for GetVouchersCheat; it follows the same event and caching layout as every task above.
	/// </summary>
	public sealed class GetVouchersCheatResponseTask : TaskBase
	{
		public GetVouchersCheatResponseTask( string serviceName, string methodName, byte[] serializedPayload, ServiceActions serviceActions ) : base(serviceName, methodName, serializedPayload, serviceActions)
		{
		}

		public event Action<PlayerRpc.GetVouchersCheatResponseTask> Succeeded;

		public event Action<PlayerRpc.GetVouchersCheatResponseTask> Failed;

		public event Action<PlayerRpc.GetVouchersCheatResponseTask> Completed;

		/// <summary>
		/// Snapshots Succeeded and invokes it with this task, or does nothing if no handler is
		/// attached.
		/// </summary>
		protected override void Success()
		{
			Action<PlayerRpc.GetVouchersCheatResponseTask> action = this.Succeeded;
			if (action == null)
			{
				return;
			}
			action(this);
		}

		protected override void Failure()
		{
			Action<PlayerRpc.GetVouchersCheatResponseTask> action = this.Failed;
			if (action == null)
			{
				return;
			}
			action(this);
		}

		protected override void Completion()
		{
			Action<PlayerRpc.GetVouchersCheatResponseTask> action = this.Completed;
			if (action == null)
			{
				return;
			}
			action(this);
		}

		/// <summary>
		/// Decodes GetVouchersCheatResponse on the first read. Because the flag is set before
		/// decoding, any exception leaves later reads returning null.
		/// </summary>
		public GetVouchersCheatResponse Result
		{
			get
			{
				if (!this.cached)
				{
					this.cached = true;
					MemoryStream memoryStream = new MemoryStream(this.ResultBytes);
					GameSerializer gameSerializer = new GameSerializer();
					this.result = (GetVouchersCheatResponse)gameSerializer.Deserialize(memoryStream, null, typeof(GetVouchersCheatResponse));
					memoryStream.Close();
				}
				return this.result;
			}
		}

		/// <summary>
		/// Decoded GetVouchersCheatResponse, null until Result is first read.
		/// </summary>
		private GetVouchersCheatResponse result;

		/// <summary>
		/// Marks that Result has already attempted its single decode.
		/// </summary>
		private bool cached;
	}
}
