/// <summary>
/// Builds leaderboard remote calls. Each static method serializes a Protos.LeaderboardRequest with
/// GameSerializer into a byte array. It wraps that array in a LeaderboardResponseTask together with
/// the service name "LeaderboardRpc", its own method name and the given ServiceActions, and both
/// methods differ only in that method name string. The task passes these to TaskBase. On the first
/// read of Result it decodes ResultBytes into a LeaderboardResponse, and it raises Succeeded,
/// Failed or Completed when the matching override runs.
/// </summary>
public sealed class LeaderboardRpc
{
    public LeaderboardRpc()
    {
    }

    public static LeaderboardRpc.LeaderboardResponseTask getLeaderboard(Protos.LeaderboardRequest request, ServiceActions serviceActions)
    {
        var stream = new System.IO.MemoryStream();
        var serializer = new GameSerializer();
        serializer.Serialize(stream, request);

        // ToArray copies just the bytes written so far, so the payload holds exactly the
        // serialized request, and the stream can be closed once the array exists.
        var serializedPayload = stream.ToArray();
        stream.Close();

        // The string pair names the remote target, so a typo here sends the same payload to a
        // different method.
        return new LeaderboardResponseTask("LeaderboardRpc", "getLeaderboard", serializedPayload, serviceActions);
    }

    public static LeaderboardRpc.LeaderboardResponseTask getGuildLeaderboard(Protos.LeaderboardRequest request, ServiceActions serviceActions)
    {
        var stream = new System.IO.MemoryStream();
        var serializer = new GameSerializer();
        serializer.Serialize(stream, request);

        var serializedPayload = stream.ToArray();
        stream.Close();

        return new LeaderboardResponseTask("LeaderboardRpc", "getGuildLeaderboard", serializedPayload, serviceActions);
    }
    public sealed class LeaderboardResponseTask : TaskBase
    {
        private Protos.LeaderboardResponse result;

        /// <summary>
        /// Set once on the first read of Result, so ResultBytes are deserialized at most once per
        /// task.
        /// </summary>
        private bool cached;

        public LeaderboardResponseTask(string serviceName, string methodName, byte[] serializedPayload, ServiceActions serviceActions)
            : base(serviceName, methodName, serializedPayload, serviceActions)
        {
        }

        public event System.Action<LeaderboardRpc.LeaderboardResponseTask> Succeeded;

        public event System.Action<LeaderboardRpc.LeaderboardResponseTask> Failed;

        public event System.Action<LeaderboardRpc.LeaderboardResponseTask> Completed;

        public Protos.LeaderboardResponse Result
        {
            get
            {
                // Later reads skip deserializing and return the same stored object, so changes a
                // caller makes to it are seen by every other reader.
                if (!cached)
                {
                    cached = true;
                    var stream = new System.IO.MemoryStream(ResultBytes);
                    var serializer = new GameSerializer();
                    this.result = (Protos.LeaderboardResponse)serializer.Deserialize(stream, null, typeof(Protos.LeaderboardResponse));
                    stream.Close();
                }
                return this.result;
            }
        }

        protected override void Success()
        {
            // With no subscribers the call is skipped, since invoking a null event would throw.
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
}
