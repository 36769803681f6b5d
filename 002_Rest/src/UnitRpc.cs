/*
 * Turns typed unit, rune, roster, squad and gear requests into serialized RPC tasks, and decodes
 * their typed responses. Each static factory serializes its request into a byte array with a new
 * GameSerializer. It then passes the bytes, the service name "UnitRpc" and a method name string to
 * a nested TaskBase subclass. Each nested task type decodes ResultBytes into one response type the
 * first time Result is read, and its overrides of Success, Failure and Completion raise public
 * events. GrantAllRunes, GrantAllUnits and IncreaseSquadLevel send their own method names but
 * reuse an existing task type, so their replies are decoded as that type's response.
 */
using System;
using System.IO;

/// <summary>
/// Holds only static factory methods and nested task types, with no instance fields, and nothing in
/// this code creates an instance of it.
/// </summary>
public sealed class UnitRpc
{
	/// <summary>
	/// Typed task for the GetRunes call, also returned by GrantAllRunes. The only state this class
	/// adds to TaskBase is the decoded result and its flag; the raw reply comes from the inherited
	/// ResultBytes.
	/// </summary>
	public sealed class GetRunesResponseTask : TaskBase
	{
		/// <summary>
		/// Decoded response, filled on the first read of Result and null until then.
		/// </summary>
		private Protos.GetRunesResponse result;
		/// <summary>
		/// Records that decoding has been attempted, so later reads return the stored field without
		/// reading ResultBytes again.
		/// </summary>
		private bool cached;

		/// <summary>
		/// Each event passes this task to its handlers, so a handler can read Result or other
		/// TaskBase members without capturing the task in a closure.
		/// </summary>
		public event Action<GetRunesResponseTask> Succeeded;
		public event Action<GetRunesResponseTask> Failed;
		public event Action<GetRunesResponseTask> Completed;

		/// <summary>
		/// Forwards every argument unchanged to TaskBase. In this code the names always come from a
		/// factory below, for example "UnitRpc" with "GetRunes" or with "GrantAllRunes".
		/// </summary>
		public GetRunesResponseTask(string serviceName, string methodName, byte[] serializedPayload, ServiceActions serviceActions) :
			base(serviceName, methodName, serializedPayload, serviceActions)
		{}

		public Protos.GetRunesResponse Result
		{
			get
			{
				// Decodes at most once: the first read deserializes, and every later read returns
				// the same object.
				if (!cached)
				{
					// The flag is set before deserializing. If the MemoryStream constructor or
					// Deserialize throws, later reads skip decoding and return the still-null
					// field instead of throwing again.
					cached = true;

					// A null ResultBytes makes the MemoryStream constructor throw
					// ArgumentNullException; given the flag above, the next read then returns
					// null.
					using (var memoryStream = new MemoryStream(ResultBytes))
					{
						var serializer = new GameSerializer();
						// The cast fails only if Deserialize returns an object of another type.
						// The using block disposes the stream once decoding ends, whether or not
						// it throws.
						result = (Protos.GetRunesResponse)serializer.Deserialize(memoryStream, null, typeof(Protos.GetRunesResponse));
					}
				}

				return result;
			}
		}

		/// <summary>
		/// The null check keeps a raise with no subscribers from throwing NullReferenceException;
		/// with no handlers the override does nothing.
		/// </summary>
		protected override void Success()
		{
			if (Succeeded == null)
				return;

			Succeeded(this);
		}

		/// <summary>
		/// Same null-guarded raise as Success, for Failed.
		/// </summary>
		protected override void Failure()
		{
			if (Failed == null)
				return;

			Failed(this);
		}

		/// <summary>
		/// Raises Completed. This class does not order it against Succeeded or Failed; the order
		/// depends on whatever calls these overrides.
		/// </summary>
		protected override void Completion()
		{
			if (Completed == null)
				return;

			Completed(this);
		}
	}

	/// <summary>
	/// Builds the GetRunes task by serializing the request into a new byte array and binding it to
	/// method name "GetRunes".
	/// </summary>
	public static GetRunesResponseTask GetRunes(Protos.GetRunesRequest request, ServiceActions serviceActions)
	{
		byte[] serializedPayload;

		// The stream and serializer are local to each call, so no serializer state is shared
		// between requests.
		using (var memoryStream = new MemoryStream())
		{
			var serializer = new GameSerializer();
			serializer.Serialize(memoryStream, request);
			// ToArray copies exactly the bytes written, whatever the stream position, so the array
			// stays valid after the using block disposes the stream.
			serializedPayload = memoryStream.ToArray();
		}

		// The reply to this task is decoded as GetRunesResponse when Result is first read.
		return new GetRunesResponseTask("UnitRpc", "GetRunes", serializedPayload, serviceActions);
	}
	/// <summary>
	/// Same lazily decoding task shape as GetRunesResponseTask, bound to ApplyRunesResponse. Only
	/// the ApplyRunes factory creates it.
	/// </summary>
	public sealed class ApplyRunesResponseTask : TaskBase
	{
		private Protos.ApplyRunesResponse result;
		private bool cached;

		public event Action<ApplyRunesResponseTask> Succeeded;
		public event Action<ApplyRunesResponseTask> Failed;
		public event Action<ApplyRunesResponseTask> Completed;

		public ApplyRunesResponseTask(string serviceName, string methodName, byte[] serializedPayload, ServiceActions serviceActions) :
			base(serviceName, methodName, serializedPayload, serviceActions)
		{}

		public Protos.ApplyRunesResponse Result
		{
			get
			{
				if (!cached)
				{
					// Set before decoding, as above, so a decode that throws is not retried on
					// later reads.
					cached = true;

					using (var memoryStream = new MemoryStream(ResultBytes))
					{
						var serializer = new GameSerializer();
						result = (Protos.ApplyRunesResponse)serializer.Deserialize(memoryStream, null, typeof(Protos.ApplyRunesResponse));
					}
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
	/// Serializes an ApplyRunesRequest and pairs it with method name "ApplyRunes".
	/// </summary>
	public static ApplyRunesResponseTask ApplyRunes(Protos.ApplyRunesRequest request, ServiceActions serviceActions)
	{
		byte[] serializedPayload;

		using (var memoryStream = new MemoryStream())
		{
			var serializer = new GameSerializer();
			serializer.Serialize(memoryStream, request);
			serializedPayload = memoryStream.ToArray();
		}

		return new ApplyRunesResponseTask("UnitRpc", "ApplyRunes", serializedPayload, serviceActions);
	}
	/// <summary>
	/// Task type for CraftRunes; its Result decodes ResultBytes as CraftRunesResponse once and then
	/// caches it.
	/// </summary>
	public sealed class CraftRunesResponseTask : TaskBase
	{
		private Protos.CraftRunesResponse result;
		private bool cached;

		public event Action<CraftRunesResponseTask> Succeeded;
		public event Action<CraftRunesResponseTask> Failed;
		public event Action<CraftRunesResponseTask> Completed;

		public CraftRunesResponseTask(string serviceName, string methodName, byte[] serializedPayload, ServiceActions serviceActions) :
			base(serviceName, methodName, serializedPayload, serviceActions)
		{}

		public Protos.CraftRunesResponse Result
		{
			get
			{
				if (!cached)
				{
					cached = true;

					using (var memoryStream = new MemoryStream(ResultBytes))
					{
						var serializer = new GameSerializer();
						// Decoding happens here on first access, not when the task is created, so
						// a payload that does not parse surfaces at the first read of Result.
						result = (Protos.CraftRunesResponse)serializer.Deserialize(memoryStream, null, typeof(Protos.CraftRunesResponse));
					}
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
	/// Serializes a CraftRunesRequest and binds it to method name "CraftRunes".
	/// </summary>
	public static CraftRunesResponseTask CraftRunes(Protos.CraftRunesRequest request, ServiceActions serviceActions)
	{
		byte[] serializedPayload;

		using (var memoryStream = new MemoryStream())
		{
			var serializer = new GameSerializer();
			serializer.Serialize(memoryStream, request);
			serializedPayload = memoryStream.ToArray();
		}

		return new CraftRunesResponseTask("UnitRpc", "CraftRunes", serializedPayload, serviceActions);
	}
	/// <summary>
	/// Shared by three factories: GetRoster, GrantAllUnits and IncreaseSquadLevel all return this
	/// type. Result therefore decodes as GetRosterResponse whichever method name the task carries.
	/// </summary>
	public sealed class GetRosterResponseTask : TaskBase
	{
		private Protos.GetRosterResponse result;
		private bool cached;

		public event Action<GetRosterResponseTask> Succeeded;
		public event Action<GetRosterResponseTask> Failed;
		public event Action<GetRosterResponseTask> Completed;

		public GetRosterResponseTask(string serviceName, string methodName, byte[] serializedPayload, ServiceActions serviceActions) :
			base(serviceName, methodName, serializedPayload, serviceActions)
		{}

		public Protos.GetRosterResponse Result
		{
			get
			{
				if (!cached)
				{
					cached = true;

					using (var memoryStream = new MemoryStream(ResultBytes))
					{
						var serializer = new GameSerializer();
						// The same cast is applied to replies for all three method names that use
						// this type.
						result = (Protos.GetRosterResponse)serializer.Deserialize(memoryStream, null, typeof(Protos.GetRosterResponse));
					}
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
	/// Serializes a GetRosterRequest under method name "GetRoster".
	/// </summary>
	public static GetRosterResponseTask GetRoster(Protos.GetRosterRequest request, ServiceActions serviceActions)
	{
		byte[] serializedPayload;

		using (var memoryStream = new MemoryStream())
		{
			var serializer = new GameSerializer();
			serializer.Serialize(memoryStream, request);
			serializedPayload = memoryStream.ToArray();
		}

		return new GetRosterResponseTask("UnitRpc", "GetRoster", serializedPayload, serviceActions);
	}
	/// <summary>
	/// Task type for UpdateSquad, decoding UpdateSquadResponse lazily with the same cache flag
	/// pattern.
	/// </summary>
	public sealed class UpdateSquadResponseTask : TaskBase
	{
		private Protos.UpdateSquadResponse result;
		private bool cached;

		public event Action<UpdateSquadResponseTask> Succeeded;
		public event Action<UpdateSquadResponseTask> Failed;
		public event Action<UpdateSquadResponseTask> Completed;

		public UpdateSquadResponseTask(string serviceName, string methodName, byte[] serializedPayload, ServiceActions serviceActions) :
			base(serviceName, methodName, serializedPayload, serviceActions)
		{}

		public Protos.UpdateSquadResponse Result
		{
			get
			{
				if (!cached)
				{
					cached = true;

					using (var memoryStream = new MemoryStream(ResultBytes))
					{
						var serializer = new GameSerializer();
						result = (Protos.UpdateSquadResponse)serializer.Deserialize(memoryStream, null, typeof(Protos.UpdateSquadResponse));
					}
				}

				// Returns the cached object on every read after the first, including a null left
				// by a failed first decode.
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
	/// Serializes an UpdateSquadRequest and binds it to method name "UpdateSquad".
	/// </summary>
	public static UpdateSquadResponseTask UpdateSquad(Protos.UpdateSquadRequest request, ServiceActions serviceActions)
	{
		byte[] serializedPayload;

		using (var memoryStream = new MemoryStream())
		{
			var serializer = new GameSerializer();
			serializer.Serialize(memoryStream, request);
			serializedPayload = memoryStream.ToArray();
		}

		return new UpdateSquadResponseTask("UnitRpc", "UpdateSquad", serializedPayload, serviceActions);
	}
	/// <summary>
	/// Task type for ConsumeUnits, decoding ConsumeUnitsResponse once on first access to Result.
	/// </summary>
	public sealed class ConsumeUnitsResponseTask : TaskBase
	{
		private Protos.ConsumeUnitsResponse result;
		private bool cached;

		public event Action<ConsumeUnitsResponseTask> Succeeded;
		public event Action<ConsumeUnitsResponseTask> Failed;
		public event Action<ConsumeUnitsResponseTask> Completed;

		public ConsumeUnitsResponseTask(string serviceName, string methodName, byte[] serializedPayload, ServiceActions serviceActions) :
			base(serviceName, methodName, serializedPayload, serviceActions)
		{}

		public Protos.ConsumeUnitsResponse Result
		{
			get
			{
				if (!cached)
				{
					cached = true;

					using (var memoryStream = new MemoryStream(ResultBytes))
					{
						var serializer = new GameSerializer();
						result = (Protos.ConsumeUnitsResponse)serializer.Deserialize(memoryStream, null, typeof(Protos.ConsumeUnitsResponse));
					}
				}

				return result;
			}
		}

		/// <summary>
		/// Raises Succeeded only when at least one handler is attached.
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
	/// Serializes a ConsumeUnitsRequest and binds it to method name "ConsumeUnits".
	/// </summary>
	public static ConsumeUnitsResponseTask ConsumeUnits(Protos.ConsumeUnitsRequest request, ServiceActions serviceActions)
	{
		byte[] serializedPayload;

		using (var memoryStream = new MemoryStream())
		{
			var serializer = new GameSerializer();
			serializer.Serialize(memoryStream, request);
			serializedPayload = memoryStream.ToArray();
		}

		return new ConsumeUnitsResponseTask("UnitRpc", "ConsumeUnits", serializedPayload, serviceActions);
	}
	/// <summary>
	/// Sends a GetRunesRequest under method name "GrantAllRunes" but returns the GetRunes task
	/// type, so the reply is read as GetRunesResponse.
	/// </summary>
	public static GetRunesResponseTask GrantAllRunes(Protos.GetRunesRequest request, ServiceActions serviceActions)
	{
		byte[] serializedPayload;

		using (var memoryStream = new MemoryStream())
		{
			var serializer = new GameSerializer();
			serializer.Serialize(memoryStream, request);
			serializedPayload = memoryStream.ToArray();
		}

		return new GetRunesResponseTask("UnitRpc", "GrantAllRunes", serializedPayload, serviceActions);
	}
	/// <summary>
	/// Sends a GetRosterRequest under method name "GrantAllUnits" and reuses GetRosterResponseTask
	/// for the reply.
	/// </summary>
	public static GetRosterResponseTask GrantAllUnits(Protos.GetRosterRequest request, ServiceActions serviceActions)
	{
		byte[] serializedPayload;

		using (var memoryStream = new MemoryStream())
		{
			var serializer = new GameSerializer();
			serializer.Serialize(memoryStream, request);
			serializedPayload = memoryStream.ToArray();
		}

		return new GetRosterResponseTask("UnitRpc", "GrantAllUnits", serializedPayload, serviceActions);
	}
	/// <summary>
	/// The only factory whose request type does not match its task's response name. An
	/// IncreaseSquadLevelRequest goes out, and the reply is decoded as GetRosterResponse.
	/// </summary>
	public static GetRosterResponseTask IncreaseSquadLevel(Protos.IncreaseSquadLevelRequest request, ServiceActions serviceActions)
	{
		byte[] serializedPayload;

		using (var memoryStream = new MemoryStream())
		{
			var serializer = new GameSerializer();
			serializer.Serialize(memoryStream, request);
			serializedPayload = memoryStream.ToArray();
		}

		return new GetRosterResponseTask("UnitRpc", "IncreaseSquadLevel", serializedPayload, serviceActions);
	}
	/// <summary>
	/// Task type for the Fortify call, decoding FortifyUnitResponse once and caching it.
	/// </summary>
	public sealed class FortifyUnitResponseTask : TaskBase
	{
		private Protos.FortifyUnitResponse result;
		private bool cached;

		public event Action<FortifyUnitResponseTask> Succeeded;
		public event Action<FortifyUnitResponseTask> Failed;
		public event Action<FortifyUnitResponseTask> Completed;

		public FortifyUnitResponseTask(string serviceName, string methodName, byte[] serializedPayload, ServiceActions serviceActions) :
			base(serviceName, methodName, serializedPayload, serviceActions)
		{}

		public Protos.FortifyUnitResponse Result
		{
			get
			{
				if (!cached)
				{
					// Set before decoding, so a decode that throws leaves Result null on later
					// reads.
					cached = true;

					using (var memoryStream = new MemoryStream(ResultBytes))
					{
						var serializer = new GameSerializer();
						result = (Protos.FortifyUnitResponse)serializer.Deserialize(memoryStream, null, typeof(Protos.FortifyUnitResponse));
					}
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
	/// The factory and method string are "Fortify" while the request and response types carry
	/// FortifyUnit. TaskBase receives the string passed here, not the type name.
	/// </summary>
	public static FortifyUnitResponseTask Fortify(Protos.FortifyUnitRequest request, ServiceActions serviceActions)
	{
		byte[] serializedPayload;

		using (var memoryStream = new MemoryStream())
		{
			var serializer = new GameSerializer();
			serializer.Serialize(memoryStream, request);
			serializedPayload = memoryStream.ToArray();
		}

		return new FortifyUnitResponseTask("UnitRpc", "Fortify", serializedPayload, serviceActions);
	}
	/// <summary>
	/// Task type for PurgeRoster, decoding PurgeRosterResponse on first access to Result.
	/// </summary>
	public sealed class PurgeRosterResponseTask : TaskBase
	{
		private Protos.PurgeRosterResponse result;
		private bool cached;

		public event Action<PurgeRosterResponseTask> Succeeded;
		public event Action<PurgeRosterResponseTask> Failed;
		public event Action<PurgeRosterResponseTask> Completed;

		public PurgeRosterResponseTask(string serviceName, string methodName, byte[] serializedPayload, ServiceActions serviceActions) :
			base(serviceName, methodName, serializedPayload, serviceActions)
		{}

		public Protos.PurgeRosterResponse Result
		{
			get
			{
				if (!cached)
				{
					cached = true;

					using (var memoryStream = new MemoryStream(ResultBytes))
					{
						var serializer = new GameSerializer();
						// Deserializes straight from the reply bytes; the serializer is created
						// per decode, so no state is kept between task instances.
						result = (Protos.PurgeRosterResponse)serializer.Deserialize(memoryStream, null, typeof(Protos.PurgeRosterResponse));
					}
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
	/// Serializes a PurgeRosterRequest and binds it to method name "PurgeRoster".
	/// </summary>
	public static PurgeRosterResponseTask PurgeRoster(Protos.PurgeRosterRequest request, ServiceActions serviceActions)
	{
		byte[] serializedPayload;

		using (var memoryStream = new MemoryStream())
		{
			var serializer = new GameSerializer();
			serializer.Serialize(memoryStream, request);
			serializedPayload = memoryStream.ToArray();
		}

		return new PurgeRosterResponseTask("UnitRpc", "PurgeRoster", serializedPayload, serviceActions);
	}
	/// <summary>
	/// Task type for SquadMaxLevelUp, decoding SquadMaxLevelUpResponse once and then caching it.
	/// </summary>
	public sealed class SquadMaxLevelUpResponseTask : TaskBase
	{
		private Protos.SquadMaxLevelUpResponse result;
		private bool cached;

		public event Action<SquadMaxLevelUpResponseTask> Succeeded;
		public event Action<SquadMaxLevelUpResponseTask> Failed;
		public event Action<SquadMaxLevelUpResponseTask> Completed;

		public SquadMaxLevelUpResponseTask(string serviceName, string methodName, byte[] serializedPayload, ServiceActions serviceActions) :
			base(serviceName, methodName, serializedPayload, serviceActions)
		{}

		public Protos.SquadMaxLevelUpResponse Result
		{
			get
			{
				if (!cached)
				{
					cached = true;

					using (var memoryStream = new MemoryStream(ResultBytes))
					{
						var serializer = new GameSerializer();
						result = (Protos.SquadMaxLevelUpResponse)serializer.Deserialize(memoryStream, null, typeof(Protos.SquadMaxLevelUpResponse));
					}
				}

				// Later reads return this field directly, without touching ResultBytes.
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
	/// Serializes a SquadMaxLevelUpRequest and binds it to method name "SquadMaxLevelUp".
	/// </summary>
	public static SquadMaxLevelUpResponseTask SquadMaxLevelUp(Protos.SquadMaxLevelUpRequest request, ServiceActions serviceActions)
	{
		byte[] serializedPayload;

		using (var memoryStream = new MemoryStream())
		{
			var serializer = new GameSerializer();
			serializer.Serialize(memoryStream, request);
			serializedPayload = memoryStream.ToArray();
		}

		return new SquadMaxLevelUpResponseTask("UnitRpc", "SquadMaxLevelUp", serializedPayload, serviceActions);
	}
	/// <summary>
	/// Task type for AssignGear, with the same lazy decode into AssignGearResponse.
	/// </summary>
	public sealed class AssignGearResponseTask : TaskBase
	{
		private Protos.AssignGearResponse result;
		private bool cached;

		public event Action<AssignGearResponseTask> Succeeded;
		public event Action<AssignGearResponseTask> Failed;
		public event Action<AssignGearResponseTask> Completed;

		public AssignGearResponseTask(string serviceName, string methodName, byte[] serializedPayload, ServiceActions serviceActions) :
			base(serviceName, methodName, serializedPayload, serviceActions)
		{}

		public Protos.AssignGearResponse Result
		{
			get
			{
				if (!cached)
				{
					cached = true;

					using (var memoryStream = new MemoryStream(ResultBytes))
					{
						var serializer = new GameSerializer();
						result = (Protos.AssignGearResponse)serializer.Deserialize(memoryStream, null, typeof(Protos.AssignGearResponse));
					}
				}

				return result;
			}
		}

		/// <summary>
		/// Passes this task to every Succeeded handler so it can read the decoded
		/// AssignGearResponse.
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
	/// Serializes an AssignGearRequest and binds it to method name "AssignGear".
	/// </summary>
	public static AssignGearResponseTask AssignGear(Protos.AssignGearRequest request, ServiceActions serviceActions)
	{
		byte[] serializedPayload;

		using (var memoryStream = new MemoryStream())
		{
			var serializer = new GameSerializer();
			serializer.Serialize(memoryStream, request);
			serializedPayload = memoryStream.ToArray();
		}

		return new AssignGearResponseTask("UnitRpc", "AssignGear", serializedPayload, serviceActions);
	}
	/// <summary>
	/// Task type for SellGear, decoding SellGearResponse at most once.
	/// </summary>
	public sealed class SellGearResponseTask : TaskBase
	{
		private Protos.SellGearResponse result;
		private bool cached;

		public event Action<SellGearResponseTask> Succeeded;
		public event Action<SellGearResponseTask> Failed;
		public event Action<SellGearResponseTask> Completed;

		public SellGearResponseTask(string serviceName, string methodName, byte[] serializedPayload, ServiceActions serviceActions) :
			base(serviceName, methodName, serializedPayload, serviceActions)
		{}

		public Protos.SellGearResponse Result
		{
			get
			{
				if (!cached)
				{
					cached = true;

					using (var memoryStream = new MemoryStream(ResultBytes))
					{
						var serializer = new GameSerializer();
						result = (Protos.SellGearResponse)serializer.Deserialize(memoryStream, null, typeof(Protos.SellGearResponse));
					}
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

		/// <summary>
		/// Same null-guarded raise, for Failed.
		/// </summary>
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
	/// Serializes a SellGearRequest and binds it to method name "SellGear".
	/// </summary>
	public static SellGearResponseTask SellGear(Protos.SellGearRequest request, ServiceActions serviceActions)
	{
		byte[] serializedPayload;

		using (var memoryStream = new MemoryStream())
		{
			var serializer = new GameSerializer();
			serializer.Serialize(memoryStream, request);
			serializedPayload = memoryStream.ToArray();
		}

		return new SellGearResponseTask("UnitRpc", "SellGear", serializedPayload, serviceActions);
	}
	/// <summary>
	/// Task type for EvoUpgradeUnit, decoding EvoUpgradeUnitResponse on first read of Result.
	/// </summary>
	public sealed class EvoUpgradeUnitResponseTask : TaskBase
	{
		private Protos.EvoUpgradeUnitResponse result;
		private bool cached;

		public event Action<EvoUpgradeUnitResponseTask> Succeeded;
		public event Action<EvoUpgradeUnitResponseTask> Failed;
		public event Action<EvoUpgradeUnitResponseTask> Completed;

		public EvoUpgradeUnitResponseTask(string serviceName, string methodName, byte[] serializedPayload, ServiceActions serviceActions) :
			base(serviceName, methodName, serializedPayload, serviceActions)
		{}

		public Protos.EvoUpgradeUnitResponse Result
		{
			get
			{
				if (!cached)
				{
					cached = true;

					using (var memoryStream = new MemoryStream(ResultBytes))
					{
						var serializer = new GameSerializer();
						// The cast matches the type argument, so it only fails if Deserialize
						// returns a different type.
						result = (Protos.EvoUpgradeUnitResponse)serializer.Deserialize(memoryStream, null, typeof(Protos.EvoUpgradeUnitResponse));
					}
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
	/// Serializes an EvoUpgradeUnitRequest and binds it to method name "EvoUpgradeUnit".
	/// </summary>
	public static EvoUpgradeUnitResponseTask EvoUpgradeUnit(Protos.EvoUpgradeUnitRequest request, ServiceActions serviceActions)
	{
		byte[] serializedPayload;

		using (var memoryStream = new MemoryStream())
		{
			var serializer = new GameSerializer();
			serializer.Serialize(memoryStream, request);
			serializedPayload = memoryStream.ToArray();
		}

		return new EvoUpgradeUnitResponseTask("UnitRpc", "EvoUpgradeUnit", serializedPayload, serviceActions);
	}
	/// <summary>
	/// Task type for RemoveFortify, following the same decode-once pattern as the other nested
	/// tasks.
	/// </summary>
	public sealed class RemoveFortifyResponseTask : TaskBase
	{
		private Protos.RemoveFortifyResponse result;
		private bool cached;

		public event Action<RemoveFortifyResponseTask> Succeeded;
		public event Action<RemoveFortifyResponseTask> Failed;
		public event Action<RemoveFortifyResponseTask> Completed;

		public RemoveFortifyResponseTask(string serviceName, string methodName, byte[] serializedPayload, ServiceActions serviceActions) :
			base(serviceName, methodName, serializedPayload, serviceActions)
		{}

		public Protos.RemoveFortifyResponse Result
		{
			get
			{
				if (!cached)
				{
					cached = true;

					using (var memoryStream = new MemoryStream(ResultBytes))
					{
						var serializer = new GameSerializer();
						result = (Protos.RemoveFortifyResponse)serializer.Deserialize(memoryStream, null, typeof(Protos.RemoveFortifyResponse));
					}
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
		/// Raises Completed if any handler is attached; otherwise does nothing.
		/// </summary>
		protected override void Completion()
		{
			if (Completed == null)
				return;

			Completed(this);
		}
	}

	/// <summary>
	/// Serializes a RemoveFortifyRequest into a new array, with a local stream and serializer as in
	/// every other factory.
	/// </summary>
	public static RemoveFortifyResponseTask RemoveFortify(Protos.RemoveFortifyRequest request, ServiceActions serviceActions)
	{
		byte[] serializedPayload;

		using (var memoryStream = new MemoryStream())
		{
			var serializer = new GameSerializer();
			serializer.Serialize(memoryStream, request);
			serializedPayload = memoryStream.ToArray();
		}

		// The reply to this task is decoded as RemoveFortifyResponse when Result is first read.
		return new RemoveFortifyResponseTask("UnitRpc", "RemoveFortify", serializedPayload, serviceActions);
	}
}
