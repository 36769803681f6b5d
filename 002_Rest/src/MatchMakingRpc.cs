/// <summary>
/// Builds matchmaking remote calls. Each of the four static methods serializes a
/// Protos.MatchMakingRequest with GameSerializer into a byte array. It returns a
/// MatchMakingResponseTask carrying the service name "MatchMakingRpc", its own method name and the
/// given ServiceActions. The methods differ only in that method name string, so all four share one
/// request type and one response type. The task hands the call data to TaskBase, lazily decodes
/// ResultBytes into a MatchMakingResponse the first time Result is read, and forwards the Success,
/// Failure and Completion overrides to its public events.
/// </summary>
public sealed class MatchMakingRpc
{
    public MatchMakingRpc()
    {
    }

    public static MatchMakingRpc.MatchMakingResponseTask checkBattleStats(Protos.MatchMakingRequest request, ServiceActions serviceActions)
    {
        var stream = new System.IO.MemoryStream();
        var serializer = new GameSerializer();
        serializer.Serialize(stream, request);

        // The array is taken before Close, and ToArray returns only the written length rather than
        // the whole internal buffer.
        var serializedPayload = stream.ToArray();
        stream.Close();

        // Only the method name changes between the four builders, so a new call of this service is
        // added by copying one builder and changing this string.
        return new MatchMakingResponseTask("MatchMakingRpc", "checkBattleStats", serializedPayload, serviceActions);
    }

    public static MatchMakingRpc.MatchMakingResponseTask findPlayer(Protos.MatchMakingRequest request, ServiceActions serviceActions)
    {
        var stream = new System.IO.MemoryStream();
        var serializer = new GameSerializer();
        serializer.Serialize(stream, request);

        var serializedPayload = stream.ToArray();
        stream.Close();

        return new MatchMakingResponseTask("MatchMakingRpc", "findPlayer", serializedPayload, serviceActions);
    }

    public static MatchMakingRpc.MatchMakingResponseTask getPlayer(Protos.MatchMakingRequest request, ServiceActions serviceActions)
    {
        var stream = new System.IO.MemoryStream();
        var serializer = new GameSerializer();
        serializer.Serialize(stream, request);

        var serializedPayload = stream.ToArray();
        stream.Close();

        return new MatchMakingResponseTask("MatchMakingRpc", "getPlayer", serializedPayload, serviceActions);
    }

    public static MatchMakingRpc.MatchMakingResponseTask initiateRevenge(Protos.MatchMakingRequest request, ServiceActions serviceActions)
    {
        var stream = new System.IO.MemoryStream();
        var serializer = new GameSerializer();
        serializer.Serialize(stream, request);

        var serializedPayload = stream.ToArray();
        stream.Close();

        return new MatchMakingResponseTask("MatchMakingRpc", "initiateRevenge", serializedPayload, serviceActions);
    }
    public sealed class MatchMakingResponseTask : TaskBase
    {
        private Protos.MatchMakingResponse result;

        /// <summary>
        /// Guards Result so the response bytes are decoded just once; it starts false for every new
        /// task.
        /// </summary>
        private bool cached;

        public MatchMakingResponseTask(string serviceName, string methodName, byte[] serializedPayload, ServiceActions serviceActions)
            : base(serviceName, methodName, serializedPayload, serviceActions)
        {
        }

        public event System.Action<MatchMakingRpc.MatchMakingResponseTask> Succeeded;

        public event System.Action<MatchMakingRpc.MatchMakingResponseTask> Failed;

        public event System.Action<MatchMakingRpc.MatchMakingResponseTask> Completed;

        public Protos.MatchMakingResponse Result
        {
            get
            {
                if (!cached)
                {
                    // The flag is set before decoding, so the first read of Result fixes the
                    // stored value for all later reads.
                    cached = true;
                    var stream = new System.IO.MemoryStream(ResultBytes);
                    var serializer = new GameSerializer();
                    // The null passed here is the second argument of GameSerializer.Deserialize,
                    // and the cast fixes the result to MatchMakingResponse.
                    this.result = (Protos.MatchMakingResponse)serializer.Deserialize(stream, null, typeof(Protos.MatchMakingResponse));
                    stream.Close();
                }
                return this.result;
            }
        }

        protected override void Success()
        {
            // An unsubscribed event is null, so this check keeps Success from throwing when nobody
            // listens.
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
            // Completed goes through the same null guard, so each handler receives this task and
            // can read Result from it.
            if (Completed == null)
                return;
            Completed(this);
        }
    }
}
