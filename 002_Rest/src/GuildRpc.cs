using System;

/// <summary>
/// Static entry point for guild calls. Each method encodes its request with GameSerializer into a
/// byte array, then wraps that array in one of the typed tasks nested below, together with the
/// fixed service name "GuildRpc" and a method string. Beyond constructing the task, this code does
/// nothing with it. The nested task later decodes its reply bytes into the matching response type
/// and raises its own events.
/// </summary>
public sealed class GuildRpc
{
    /// <summary>
    /// Empty constructor. The class has no fields and every method is static, so an instance
    /// carries nothing.
    /// </summary>
    public GuildRpc()
    {
    }

    /// <summary>
    /// Builds the CreateGuild task. serviceActions is not read here and goes straight to the task
    /// constructor. request is handed to the serializer unchecked, so a null request behaves
    /// however GameSerializer.Serialize handles it.
    /// </summary>
    public static GuildRpc.CreateGuildResponseTask CreateGuild(Protos.CreateGuildRequest request, ServiceActions serviceActions)
    {
        // A fresh growable stream per call, so no buffer is shared between calls.
        System.IO.MemoryStream memoryStream = new System.IO.MemoryStream();
        // A new serializer per call; none is kept on the class.
        GameSerializer gameSerializer = new GameSerializer();
        // Writes the encoded request into the stream. The reply is decoded later by the same
        // serializer type, in the nested task's Result getter.
        gameSerializer.Serialize(memoryStream, request);
        // ToArray copies every byte written, whatever the stream's position, so the array stays
        // valid after the stream is closed on the next line.
        byte[] requestBytes = memoryStream.ToArray();
        // The stream is not used again after the copy.
        memoryStream.Close();
        // "GuildRpc" and "CreateGuild" are literal strings, so renaming this C# method or class
        // leaves the strings the task is built with unchanged.
        return new GuildRpc.CreateGuildResponseTask("GuildRpc", "CreateGuild", requestBytes, serviceActions);
    }

    /// <summary>
    /// Same encode-and-wrap steps as CreateGuild. The method string is "GetGuildInfo" and the
    /// task's Result decodes to Protos.GuildInfoResponse.
    /// </summary>
    public static GuildRpc.GuildInfoResponseTask GetGuildInfo(Protos.GuildInfoRequest request, ServiceActions serviceActions)
    {
        System.IO.MemoryStream memoryStream = new System.IO.MemoryStream();
        GameSerializer gameSerializer = new GameSerializer();
        gameSerializer.Serialize(memoryStream, request);
        byte[] requestBytes = memoryStream.ToArray();
        memoryStream.Close();
        // The task type is named GuildInfo while the method string is GetGuildInfo. This return
        // statement is the only place that pairs them.
        return new GuildRpc.GuildInfoResponseTask("GuildRpc", "GetGuildInfo", requestBytes, serviceActions);
    }

    /// <summary>
    /// Encodes a ChangeSettingsRequest and returns a task whose Result decodes to
    /// Protos.ChangeSettingsResponse.
    /// </summary>
    public static GuildRpc.ChangeSettingsResponseTask ChangeSettings(Protos.ChangeSettingsRequest request, ServiceActions serviceActions)
    {
        System.IO.MemoryStream memoryStream = new System.IO.MemoryStream();
        GameSerializer gameSerializer = new GameSerializer();
        gameSerializer.Serialize(memoryStream, request);
        byte[] requestBytes = memoryStream.ToArray();
        memoryStream.Close();
        return new GuildRpc.ChangeSettingsResponseTask("GuildRpc", "ChangeSettings", requestBytes, serviceActions);
    }

    /// <summary>
    /// The C# name and the method string are "UpdateGuildMessages", while the request, response and
    /// task types are named GuildMessages. The string follows the method, not the types.
    /// </summary>
    public static GuildRpc.GuildMessagesResponseTask UpdateGuildMessages(Protos.GuildMessagesRequest request, ServiceActions serviceActions)
    {
        System.IO.MemoryStream memoryStream = new System.IO.MemoryStream();
        GameSerializer gameSerializer = new GameSerializer();
        gameSerializer.Serialize(memoryStream, request);
        byte[] requestBytes = memoryStream.ToArray();
        memoryStream.Close();
        return new GuildRpc.GuildMessagesResponseTask("GuildRpc", "UpdateGuildMessages", requestBytes, serviceActions);
    }

    /// <summary>
    /// Shares GetGuildSearchResponseTask with GetRecommendedGuilds. Only the method string,
    /// "GetGuildByName" here, tells the two calls apart, and both replies decode as
    /// Protos.GetGuildSearchResponse.
    /// </summary>
    public static GuildRpc.GetGuildSearchResponseTask GetGuildByName(Protos.GetGuildByNameRequest request, ServiceActions serviceActions)
    {
        System.IO.MemoryStream memoryStream = new System.IO.MemoryStream();
        GameSerializer gameSerializer = new GameSerializer();
        gameSerializer.Serialize(memoryStream, request);
        byte[] requestBytes = memoryStream.ToArray();
        memoryStream.Close();
        // A Succeeded handler receives a GetGuildSearchResponseTask for either search call, so the
        // task type alone does not say which call produced it.
        return new GuildRpc.GetGuildSearchResponseTask("GuildRpc", "GetGuildByName", requestBytes, serviceActions);
    }

    /// <summary>
    /// Same steps as GetGuildByName, but encodes a GetRecommendedGuildsRequest and sends
    /// "GetRecommendedGuilds" as the method string.
    /// </summary>
    public static GuildRpc.GetGuildSearchResponseTask GetRecommendedGuilds(Protos.GetRecommendedGuildsRequest request, ServiceActions serviceActions)
    {
        System.IO.MemoryStream memoryStream = new System.IO.MemoryStream();
        GameSerializer gameSerializer = new GameSerializer();
        gameSerializer.Serialize(memoryStream, request);
        byte[] requestBytes = memoryStream.ToArray();
        memoryStream.Close();
        return new GuildRpc.GetGuildSearchResponseTask("GuildRpc", "GetRecommendedGuilds", requestBytes, serviceActions);
    }

    /// <summary>
    /// Encodes a JoinGuildRequest and returns a JoinGuildResponseTask built with the method string
    /// "JoinGuild".
    /// </summary>
    public static GuildRpc.JoinGuildResponseTask JoinGuild(Protos.JoinGuildRequest request, ServiceActions serviceActions)
    {
        System.IO.MemoryStream memoryStream = new System.IO.MemoryStream();
        GameSerializer gameSerializer = new GameSerializer();
        gameSerializer.Serialize(memoryStream, request);
        byte[] requestBytes = memoryStream.ToArray();
        memoryStream.Close();
        return new GuildRpc.JoinGuildResponseTask("GuildRpc", "JoinGuild", requestBytes, serviceActions);
    }

    /// <summary>
    /// Encodes an AcceptJoinRequest. The method string "AcceptJoin" and the task type are named
    /// alike.
    /// </summary>
    public static GuildRpc.AcceptJoinResponseTask AcceptJoin(Protos.AcceptJoinRequest request, ServiceActions serviceActions)
    {
        System.IO.MemoryStream memoryStream = new System.IO.MemoryStream();
        GameSerializer gameSerializer = new GameSerializer();
        gameSerializer.Serialize(memoryStream, request);
        byte[] requestBytes = memoryStream.ToArray();
        memoryStream.Close();
        return new GuildRpc.AcceptJoinResponseTask("GuildRpc", "AcceptJoin", requestBytes, serviceActions);
    }

    /// <summary>
    /// Encodes a RemovePlayerRequest. The serializer, the stream and the byte copy are all created
    /// anew, as in every method above.
    /// </summary>
    public static GuildRpc.RemovePlayerResponseTask RemovePlayer(Protos.RemovePlayerRequest request, ServiceActions serviceActions)
    {
        System.IO.MemoryStream memoryStream = new System.IO.MemoryStream();
        GameSerializer gameSerializer = new GameSerializer();
        gameSerializer.Serialize(memoryStream, request);
        byte[] requestBytes = memoryStream.ToArray();
        memoryStream.Close();
        return new GuildRpc.RemovePlayerResponseTask("GuildRpc", "RemovePlayer", requestBytes, serviceActions);
    }

    /// <summary>
    /// Encodes a LeaveGuildRequest and wraps it with the method string "LeaveGuild".
    /// </summary>
    public static GuildRpc.LeaveGuildResponseTask LeaveGuild(Protos.LeaveGuildRequest request, ServiceActions serviceActions)
    {
        System.IO.MemoryStream memoryStream = new System.IO.MemoryStream();
        GameSerializer gameSerializer = new GameSerializer();
        gameSerializer.Serialize(memoryStream, request);
        byte[] requestBytes = memoryStream.ToArray();
        memoryStream.Close();
        return new GuildRpc.LeaveGuildResponseTask("GuildRpc", "LeaveGuild", requestBytes, serviceActions);
    }

    /// <summary>
    /// Encodes a RankChangeRequest. The returned task's Result decodes to
    /// Protos.RankChangeResponse.
    /// </summary>
    public static GuildRpc.RankChangeResponseTask RankChange(Protos.RankChangeRequest request, ServiceActions serviceActions)
    {
        System.IO.MemoryStream memoryStream = new System.IO.MemoryStream();
        GameSerializer gameSerializer = new GameSerializer();
        gameSerializer.Serialize(memoryStream, request);
        byte[] requestBytes = memoryStream.ToArray();
        memoryStream.Close();
        return new GuildRpc.RankChangeResponseTask("GuildRpc", "RankChange", requestBytes, serviceActions);
    }

    /// <summary>
    /// Task for the CreateGuild call. It passes its four constructor values to TaskBase unchanged
    /// and adds a typed Result, decoded lazily from base.ResultBytes. It also adds three events,
    /// raised by the overridden Success, Failure and Completion hooks with the task itself as the
    /// argument, so handlers can read Result from it.
    /// </summary>
    public sealed class CreateGuildResponseTask : TaskBase
    {
        /// <summary>
        /// Decoded reply. It stays null until Result is first read.
        /// </summary>
        private Protos.CreateGuildResponse result;

        /// <summary>
        /// Marks that decoding has been attempted. Once true, Result returns the stored value
        /// without reading ResultBytes again.
        /// </summary>
        private bool cached;

        /// <summary>
        /// Does no work of its own; all four values go to TaskBase.
        /// </summary>
        public CreateGuildResponseTask(string serviceName, string methodName, byte[] serializedPayload, ServiceActions serviceActions) : base(serviceName, methodName, serializedPayload, serviceActions)
        {
        }

        /// <summary>
        /// Raised from Success. The handler receives this task and can read Result from it.
        /// </summary>
        public event Action<GuildRpc.CreateGuildResponseTask> Succeeded;

        /// <summary>
        /// Raised from Failure, with this task as the argument.
        /// </summary>
        public event Action<GuildRpc.CreateGuildResponseTask> Failed;

        /// <summary>
        /// Raised from Completion. The base class decides when, and in what order, the three hooks
        /// run.
        /// </summary>
        public event Action<GuildRpc.CreateGuildResponseTask> Completed;

        /// <summary>
        /// Decodes on first read and caches the outcome. On the first read, cached is false: it is
        /// set to true, ResultBytes is wrapped in a stream, and the bytes are deserialized to
        /// Protos.CreateGuildResponse and stored. A second read skips straight to the return.
        /// </summary>
        public Protos.CreateGuildResponse Result
        {
            get
            {
                if (!this.cached)
                {
                    // The flag is set before decoding, so if Deserialize throws, later reads skip
                    // decoding and return null.
                    this.cached = true;
                    // Wraps the base class's byte array without copying it. A null ResultBytes
                    // makes this constructor throw ArgumentNullException.
                    System.IO.MemoryStream memoryStream = new System.IO.MemoryStream(base.ResultBytes);
                    GameSerializer gameSerializer = new GameSerializer();
                    // The cast requires the serializer to return this exact type or null. Any
                    // other object throws InvalidCastException here.
                    this.result = (Protos.CreateGuildResponse) gameSerializer.Deserialize(memoryStream, null, typeof(Protos.CreateGuildResponse));
                    memoryStream.Close();
                }
                // Every later read returns this same stored value.
                return this.result;
            }
        }

        /// <summary>
        /// Overrides a TaskBase hook. The null check is needed because invoking an event that has
        /// no subscribers would throw NullReferenceException.
        /// </summary>
        protected override void Success()
        {
            if (this.Succeeded == null)
            {
                return;
            }
            this.Succeeded(this);
        }

        /// <summary>
        /// Same guard as Success. With no Failed subscribers, the hook returns and does nothing.
        /// </summary>
        protected override void Failure()
        {
            if (this.Failed == null)
            {
                return;
            }
            this.Failed(this);
        }

        /// <summary>
        /// Raises Completed with this task. It returns early when nobody subscribed.
        /// </summary>
        protected override void Completion()
        {
            if (this.Completed == null)
            {
                return;
            }
            this.Completed(this);
        }
    }

    /// <summary>
    /// Same layout as CreateGuildResponseTask, typed for Protos.GuildInfoResponse. GetGuildInfo is
    /// the method above that builds it.
    /// </summary>
    public sealed class GuildInfoResponseTask : TaskBase
    {
        private Protos.GuildInfoResponse result;

        private bool cached;

        public GuildInfoResponseTask(string serviceName, string methodName, byte[] serializedPayload, ServiceActions serviceActions) : base(serviceName, methodName, serializedPayload, serviceActions)
        {
        }

        public event Action<GuildRpc.GuildInfoResponseTask> Succeeded;

        public event Action<GuildRpc.GuildInfoResponseTask> Failed;

        public event Action<GuildRpc.GuildInfoResponseTask> Completed;

        /// <summary>
        /// Lazily decodes ResultBytes once into Protos.GuildInfoResponse. Repeat reads return the
        /// cached value.
        /// </summary>
        public Protos.GuildInfoResponse Result
        {
            get
            {
                if (!this.cached)
                {
                    // Set before decoding, so a throwing Deserialize leaves result null for every
                    // later read.
                    this.cached = true;
                    System.IO.MemoryStream memoryStream = new System.IO.MemoryStream(base.ResultBytes);
                    GameSerializer gameSerializer = new GameSerializer();
                    this.result = (Protos.GuildInfoResponse) gameSerializer.Deserialize(memoryStream, null, typeof(Protos.GuildInfoResponse));
                    memoryStream.Close();
                }
                return this.result;
            }
        }

        protected override void Success()
        {
            if (this.Succeeded == null)
            {
                return;
            }
            this.Succeeded(this);
        }

        protected override void Failure()
        {
            if (this.Failed == null)
            {
                return;
            }
            this.Failed(this);
        }

        protected override void Completion()
        {
            if (this.Completed == null)
            {
                return;
            }
            this.Completed(this);
        }
    }

    /// <summary>
    /// Task returned by ChangeSettings. It holds the decoded Protos.ChangeSettingsResponse and
    /// raises its three events with itself as the argument.
    /// </summary>
    public sealed class ChangeSettingsResponseTask : TaskBase
    {
        private Protos.ChangeSettingsResponse result;

        private bool cached;

        public ChangeSettingsResponseTask(string serviceName, string methodName, byte[] serializedPayload, ServiceActions serviceActions) : base(serviceName, methodName, serializedPayload, serviceActions)
        {
        }

        public event Action<GuildRpc.ChangeSettingsResponseTask> Succeeded;

        public event Action<GuildRpc.ChangeSettingsResponseTask> Failed;

        public event Action<GuildRpc.ChangeSettingsResponseTask> Completed;

        /// <summary>
        /// The first read decodes and stores the response. Later reads skip the stream and
        /// serializer entirely.
        /// </summary>
        public Protos.ChangeSettingsResponse Result
        {
            get
            {
                if (!this.cached)
                {
                    this.cached = true;
                    System.IO.MemoryStream memoryStream = new System.IO.MemoryStream(base.ResultBytes);
                    GameSerializer gameSerializer = new GameSerializer();
                    // The second Deserialize argument is passed as null, exactly as in every other
                    // Result getter in this class.
                    this.result = (Protos.ChangeSettingsResponse) gameSerializer.Deserialize(memoryStream, null, typeof(Protos.ChangeSettingsResponse));
                    memoryStream.Close();
                }
                return this.result;
            }
        }

        protected override void Success()
        {
            if (this.Succeeded == null)
            {
                return;
            }
            this.Succeeded(this);
        }

        protected override void Failure()
        {
            if (this.Failed == null)
            {
                return;
            }
            this.Failed(this);
        }

        protected override void Completion()
        {
            if (this.Completed == null)
            {
                return;
            }
            this.Completed(this);
        }
    }

    /// <summary>
    /// Task returned by UpdateGuildMessages. Its Result decodes to Protos.GuildMessagesResponse.
    /// </summary>
    public sealed class GuildMessagesResponseTask : TaskBase
    {
        private Protos.GuildMessagesResponse result;

        private bool cached;

        public GuildMessagesResponseTask(string serviceName, string methodName, byte[] serializedPayload, ServiceActions serviceActions) : base(serviceName, methodName, serializedPayload, serviceActions)
        {
        }

        public event Action<GuildRpc.GuildMessagesResponseTask> Succeeded;

        public event Action<GuildRpc.GuildMessagesResponseTask> Failed;

        public event Action<GuildRpc.GuildMessagesResponseTask> Completed;

        /// <summary>
        /// Decoding happens on the thread that first reads Result, not when the task is built.
        /// </summary>
        public Protos.GuildMessagesResponse Result
        {
            get
            {
                if (!this.cached)
                {
                    this.cached = true;
                    System.IO.MemoryStream memoryStream = new System.IO.MemoryStream(base.ResultBytes);
                    GameSerializer gameSerializer = new GameSerializer();
                    this.result = (Protos.GuildMessagesResponse) gameSerializer.Deserialize(memoryStream, null, typeof(Protos.GuildMessagesResponse));
                    memoryStream.Close();
                }
                return this.result;
            }
        }

        protected override void Success()
        {
            if (this.Succeeded == null)
            {
                return;
            }
            this.Succeeded(this);
        }

        protected override void Failure()
        {
            if (this.Failed == null)
            {
                return;
            }
            this.Failed(this);
        }

        protected override void Completion()
        {
            if (this.Completed == null)
            {
                return;
            }
            this.Completed(this);
        }
    }

    /// <summary>
    /// The one task type shared by GetGuildByName and GetRecommendedGuilds. Both replies decode
    /// through the same Result getter into Protos.GetGuildSearchResponse.
    /// </summary>
    public sealed class GetGuildSearchResponseTask : TaskBase
    {
        private Protos.GetGuildSearchResponse result;

        private bool cached;

        public GetGuildSearchResponseTask(string serviceName, string methodName, byte[] serializedPayload, ServiceActions serviceActions) : base(serviceName, methodName, serializedPayload, serviceActions)
        {
        }

        public event Action<GuildRpc.GetGuildSearchResponseTask> Succeeded;

        public event Action<GuildRpc.GetGuildSearchResponseTask> Failed;

        public event Action<GuildRpc.GetGuildSearchResponseTask> Completed;

        /// <summary>
        /// Same lazy decode as the other tasks. For a search the reply bytes are parsed once,
        /// however many handlers read Result.
        /// </summary>
        public Protos.GetGuildSearchResponse Result
        {
            get
            {
                if (!this.cached)
                {
                    this.cached = true;
                    System.IO.MemoryStream memoryStream = new System.IO.MemoryStream(base.ResultBytes);
                    GameSerializer gameSerializer = new GameSerializer();
                    this.result = (Protos.GetGuildSearchResponse) gameSerializer.Deserialize(memoryStream, null, typeof(Protos.GetGuildSearchResponse));
                    memoryStream.Close();
                }
                return this.result;
            }
        }

        protected override void Success()
        {
            if (this.Succeeded == null)
            {
                return;
            }
            this.Succeeded(this);
        }

        protected override void Failure()
        {
            if (this.Failed == null)
            {
                return;
            }
            this.Failed(this);
        }

        protected override void Completion()
        {
            if (this.Completed == null)
            {
                return;
            }
            this.Completed(this);
        }
    }

    /// <summary>
    /// Task returned by JoinGuild. Its Result decodes to Protos.JoinGuildResponse.
    /// </summary>
    public sealed class JoinGuildResponseTask : TaskBase
    {
        private Protos.JoinGuildResponse result;

        private bool cached;

        public JoinGuildResponseTask(string serviceName, string methodName, byte[] serializedPayload, ServiceActions serviceActions) : base(serviceName, methodName, serializedPayload, serviceActions)
        {
        }

        public event Action<GuildRpc.JoinGuildResponseTask> Succeeded;

        public event Action<GuildRpc.JoinGuildResponseTask> Failed;

        public event Action<GuildRpc.JoinGuildResponseTask> Completed;

        /// <summary>
        /// The cached flag guards one decode attempt. The stream wraps base.ResultBytes directly,
        /// so the bytes are not copied.
        /// </summary>
        public Protos.JoinGuildResponse Result
        {
            get
            {
                if (!this.cached)
                {
                    this.cached = true;
                    System.IO.MemoryStream memoryStream = new System.IO.MemoryStream(base.ResultBytes);
                    GameSerializer gameSerializer = new GameSerializer();
                    this.result = (Protos.JoinGuildResponse) gameSerializer.Deserialize(memoryStream, null, typeof(Protos.JoinGuildResponse));
                    memoryStream.Close();
                }
                return this.result;
            }
        }

        protected override void Success()
        {
            if (this.Succeeded == null)
            {
                return;
            }
            this.Succeeded(this);
        }

        protected override void Failure()
        {
            if (this.Failed == null)
            {
                return;
            }
            this.Failed(this);
        }

        protected override void Completion()
        {
            if (this.Completed == null)
            {
                return;
            }
            this.Completed(this);
        }
    }

    /// <summary>
    /// Task returned by AcceptJoin. Its Result decodes to Protos.AcceptJoinResponse.
    /// </summary>
    public sealed class AcceptJoinResponseTask : TaskBase
    {
        private Protos.AcceptJoinResponse result;

        private bool cached;

        public AcceptJoinResponseTask(string serviceName, string methodName, byte[] serializedPayload, ServiceActions serviceActions) : base(serviceName, methodName, serializedPayload, serviceActions)
        {
        }

        public event Action<GuildRpc.AcceptJoinResponseTask> Succeeded;

        public event Action<GuildRpc.AcceptJoinResponseTask> Failed;

        public event Action<GuildRpc.AcceptJoinResponseTask> Completed;

        /// <summary>
        /// A decode error surfaces on the first read only. After that, the stored null is returned
        /// without another attempt.
        /// </summary>
        public Protos.AcceptJoinResponse Result
        {
            get
            {
                if (!this.cached)
                {
                    this.cached = true;
                    System.IO.MemoryStream memoryStream = new System.IO.MemoryStream(base.ResultBytes);
                    GameSerializer gameSerializer = new GameSerializer();
                    this.result = (Protos.AcceptJoinResponse) gameSerializer.Deserialize(memoryStream, null, typeof(Protos.AcceptJoinResponse));
                    memoryStream.Close();
                }
                return this.result;
            }
        }

        protected override void Success()
        {
            if (this.Succeeded == null)
            {
                return;
            }
            this.Succeeded(this);
        }

        protected override void Failure()
        {
            if (this.Failed == null)
            {
                return;
            }
            this.Failed(this);
        }

        protected override void Completion()
        {
            if (this.Completed == null)
            {
                return;
            }
            this.Completed(this);
        }
    }

    /// <summary>
    /// Task returned by RemovePlayer. Its Result decodes to Protos.RemovePlayerResponse.
    /// </summary>
    public sealed class RemovePlayerResponseTask : TaskBase
    {
        private Protos.RemovePlayerResponse result;

        private bool cached;

        public RemovePlayerResponseTask(string serviceName, string methodName, byte[] serializedPayload, ServiceActions serviceActions) : base(serviceName, methodName, serializedPayload, serviceActions)
        {
        }

        public event Action<GuildRpc.RemovePlayerResponseTask> Succeeded;

        public event Action<GuildRpc.RemovePlayerResponseTask> Failed;

        public event Action<GuildRpc.RemovePlayerResponseTask> Completed;

        /// <summary>
        /// Decodes once into Protos.RemovePlayerResponse. The stream is closed right after the
        /// single Deserialize call.
        /// </summary>
        public Protos.RemovePlayerResponse Result
        {
            get
            {
                if (!this.cached)
                {
                    this.cached = true;
                    System.IO.MemoryStream memoryStream = new System.IO.MemoryStream(base.ResultBytes);
                    GameSerializer gameSerializer = new GameSerializer();
                    this.result = (Protos.RemovePlayerResponse) gameSerializer.Deserialize(memoryStream, null, typeof(Protos.RemovePlayerResponse));
                    memoryStream.Close();
                }
                return this.result;
            }
        }

        protected override void Success()
        {
            if (this.Succeeded == null)
            {
                return;
            }
            this.Succeeded(this);
        }

        protected override void Failure()
        {
            if (this.Failed == null)
            {
                return;
            }
            this.Failed(this);
        }

        protected override void Completion()
        {
            if (this.Completed == null)
            {
                return;
            }
            this.Completed(this);
        }
    }

    /// <summary>
    /// Task returned by LeaveGuild. Its Result decodes to Protos.LeaveGuildResponse.
    /// </summary>
    public sealed class LeaveGuildResponseTask : TaskBase
    {
        private Protos.LeaveGuildResponse result;

        private bool cached;

        public LeaveGuildResponseTask(string serviceName, string methodName, byte[] serializedPayload, ServiceActions serviceActions) : base(serviceName, methodName, serializedPayload, serviceActions)
        {
        }

        public event Action<GuildRpc.LeaveGuildResponseTask> Succeeded;

        public event Action<GuildRpc.LeaveGuildResponseTask> Failed;

        public event Action<GuildRpc.LeaveGuildResponseTask> Completed;

        /// <summary>
        /// Reads base.ResultBytes only on the first access, so the bytes must already be set by
        /// then.
        /// </summary>
        public Protos.LeaveGuildResponse Result
        {
            get
            {
                if (!this.cached)
                {
                    this.cached = true;
                    System.IO.MemoryStream memoryStream = new System.IO.MemoryStream(base.ResultBytes);
                    GameSerializer gameSerializer = new GameSerializer();
                    this.result = (Protos.LeaveGuildResponse) gameSerializer.Deserialize(memoryStream, null, typeof(Protos.LeaveGuildResponse));
                    memoryStream.Close();
                }
                return this.result;
            }
        }

        protected override void Success()
        {
            if (this.Succeeded == null)
            {
                return;
            }
            this.Succeeded(this);
        }

        protected override void Failure()
        {
            if (this.Failed == null)
            {
                return;
            }
            this.Failed(this);
        }

        protected override void Completion()
        {
            if (this.Completed == null)
            {
                return;
            }
            this.Completed(this);
        }
    }

    /// <summary>
    /// Task returned by RankChange. Its Result decodes to Protos.RankChangeResponse.
    /// </summary>
    public sealed class RankChangeResponseTask : TaskBase
    {
        private Protos.RankChangeResponse result;

        private bool cached;

        public RankChangeResponseTask(string serviceName, string methodName, byte[] serializedPayload, ServiceActions serviceActions) : base(serviceName, methodName, serializedPayload, serviceActions)
        {
        }

        public event Action<GuildRpc.RankChangeResponseTask> Succeeded;

        public event Action<GuildRpc.RankChangeResponseTask> Failed;

        public event Action<GuildRpc.RankChangeResponseTask> Completed;

        /// <summary>
        /// The first read decodes into Protos.RankChangeResponse and marks it cached. An exception
        /// there leaves result null for all later reads.
        /// </summary>
        public Protos.RankChangeResponse Result
        {
            get
            {
                if (!this.cached)
                {
                    this.cached = true;
                    System.IO.MemoryStream memoryStream = new System.IO.MemoryStream(base.ResultBytes);
                    GameSerializer gameSerializer = new GameSerializer();
                    this.result = (Protos.RankChangeResponse) gameSerializer.Deserialize(memoryStream, null, typeof(Protos.RankChangeResponse));
                    memoryStream.Close();
                }
                return this.result;
            }
        }

        /// <summary>
        /// As in every task here, the handler receives the task itself rather than the decoded
        /// response.
        /// </summary>
        protected override void Success()
        {
            if (this.Succeeded == null)
            {
                return;
            }
            this.Succeeded(this);
        }

        protected override void Failure()
        {
            if (this.Failed == null)
            {
                return;
            }
            this.Failed(this);
        }

        /// <summary>
        /// Last hook in this class. It invokes Completed only when it has a subscriber.
        /// </summary>
        protected override void Completion()
        {
            if (this.Completed == null)
            {
                return;
            }
            this.Completed(this);
        }
    }
}
