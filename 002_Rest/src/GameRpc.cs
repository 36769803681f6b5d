/// <summary>
/// Prepares three remote calls. Each static method serializes its request message into bytes with
/// GameSerializer and passes them, with the service name "GameRpc" and the method's own name, to a
/// typed task class derived from TaskBase. Each task class turns the ResultBytes it inherits into a
/// typed response on the first read of Result and keeps that object for later reads. Each one also
/// overrides the base Success, Failure and Completion hooks to raise typed events. The three
/// methods and the three task classes follow one pattern and differ only in the message types and
/// the method name.
/// </summary>
public sealed class GameRpc {
  public GameRpc() {}

  /// <summary>
  /// Returns a task built from the request's serialized bytes. ToArray copies the stream's
  /// contents, so the payload stays valid after the stream is closed.
  /// </summary>
  public static GameRpc.GameDataResponseTask GetGameData(Protos.GameDataRequest request, ServiceActions serviceActions) {
    System.IO.MemoryStream stream = new System.IO.MemoryStream();
    GameSerializer serializer = new GameSerializer();
    serializer.Serialize(stream, request);
    byte[] payload = stream.ToArray();
    stream.Close();
    // The two strings name the service and method for the task. They must match this method,
    // because the base class receives them together with the payload.
    return new GameRpc.GameDataResponseTask("GameRpc", "GetGameData", payload, serviceActions);
  }

  /// <summary>
  /// Follows the same serialize-then-wrap steps as GetGameData, for the localization bundle
  /// request.
  /// </summary>
  public static GameRpc.LocalizationBundleResponseTask GetLocalizationBundle(Protos.LocalizationBundleRequest request, ServiceActions serviceActions) {
    System.IO.MemoryStream stream = new System.IO.MemoryStream();
    GameSerializer serializer = new GameSerializer();
    serializer.Serialize(stream, request);
    byte[] payload = stream.ToArray();
    stream.Close();
    return new GameRpc.LocalizationBundleResponseTask("GameRpc", "GetLocalizationBundle", payload, serviceActions);
  }

  /// <summary>
  /// Follows the same serialize-then-wrap steps, for a client log request.
  /// </summary>
  public static GameRpc.ClientLogResponseTask LogClientMessage(Protos.ClientLogRequest request, ServiceActions serviceActions) {
    System.IO.MemoryStream stream = new System.IO.MemoryStream();
    GameSerializer serializer = new GameSerializer();
    serializer.Serialize(stream, request);
    byte[] payload = stream.ToArray();
    stream.Close();
    return new GameRpc.ClientLogResponseTask("GameRpc", "LogClientMessage", payload, serviceActions);
  }

  /// <summary>
  /// A typed task for GetGameData that decodes its response on demand and reports its outcome
  /// through events whose argument is the task itself.
  /// </summary>
  public sealed class GameDataResponseTask : TaskBase {
    private Protos.GameDataResponse result;
    /// <summary>
    /// Marks whether result has been decoded from ResultBytes, so decoding happens at most once.
    /// </summary>
    private bool cached;
    public event System.Action<GameRpc.GameDataResponseTask> Succeeded;
    public event System.Action<GameRpc.GameDataResponseTask> Failed;
    public event System.Action<GameRpc.GameDataResponseTask> Completed;

    public GameDataResponseTask(string serviceName, string methodName, byte[] serializedPayload, ServiceActions serviceActions) : base(serviceName, methodName, serializedPayload, serviceActions) {
    }

    public Protos.GameDataResponse Result {
      get {
        // cached is set before decoding. If Deserialize throws, later reads skip decoding and
        // return whatever result currently holds.
        if (!this.cached) {
          this.cached = true;
          // Wraps ResultBytes in a stream. A null array makes the MemoryStream constructor throw.
          System.IO.MemoryStream stream = new System.IO.MemoryStream(this.ResultBytes);
          GameSerializer serializer = new GameSerializer();
          this.result = (Protos.GameDataResponse)serializer.Deserialize(stream, null, typeof(Protos.GameDataResponse));
          stream.Close();
        }
        return this.result;
      }
    }

    /// <summary>
    /// Passes this task to the handlers so they can read Result. With no subscribers the event
    /// field is null and the hook does nothing.
    /// </summary>
    protected override void Success() {
      if (this.Succeeded == null)
        return;
      this.Succeeded(this);
    }

    protected override void Failure() {
      if (this.Failed == null)
        return;
      this.Failed(this);
    }

    /// <summary>
    /// Raised through its own hook, separate from Success and Failure.
    /// </summary>
    protected override void Completion() {
      if (this.Completed == null)
        return;
      this.Completed(this);
    }
  }

  /// <summary>
  /// A typed task for GetLocalizationBundle, built the same way as GameDataResponseTask.
  /// </summary>
  public sealed class LocalizationBundleResponseTask : TaskBase {
    private Protos.LocalizationBundleResponse result;
    private bool cached;
    public event System.Action<GameRpc.LocalizationBundleResponseTask> Succeeded;
    public event System.Action<GameRpc.LocalizationBundleResponseTask> Failed;
    public event System.Action<GameRpc.LocalizationBundleResponseTask> Completed;

    public LocalizationBundleResponseTask(string serviceName, string methodName, byte[] serializedPayload, ServiceActions serviceActions) : base(serviceName, methodName, serializedPayload, serviceActions) {
    }

    public Protos.LocalizationBundleResponse Result {
      get {
        // Decodes once. The flag is set before Deserialize runs, just as in GameDataResponseTask.
        if (!this.cached) {
          this.cached = true;
          System.IO.MemoryStream stream = new System.IO.MemoryStream(this.ResultBytes);
          GameSerializer serializer = new GameSerializer();
          this.result = (Protos.LocalizationBundleResponse)serializer.Deserialize(stream, null, typeof(Protos.LocalizationBundleResponse));
          stream.Close();
        }
        return this.result;
      }
    }

    /// <summary>
    /// Null event fields mean no handlers are attached, so nothing is raised.
    /// </summary>
    protected override void Success() {
      if (this.Succeeded == null)
        return;
      this.Succeeded(this);
    }

    protected override void Failure() {
      if (this.Failed == null)
        return;
      this.Failed(this);
    }

    protected override void Completion() {
      if (this.Completed == null)
        return;
      this.Completed(this);
    }
  }

  /// <summary>
  /// A typed task for LogClientMessage, built the same way as GameDataResponseTask.
  /// </summary>
  public sealed class ClientLogResponseTask : TaskBase {
    private Protos.ClientLogResponse result;
    private bool cached;
    public event System.Action<GameRpc.ClientLogResponseTask> Succeeded;
    public event System.Action<GameRpc.ClientLogResponseTask> Failed;
    public event System.Action<GameRpc.ClientLogResponseTask> Completed;

    public ClientLogResponseTask(string serviceName, string methodName, byte[] serializedPayload, ServiceActions serviceActions) : base(serviceName, methodName, serializedPayload, serviceActions) {
    }

    public Protos.ClientLogResponse Result {
      get {
        // Decodes ResultBytes on the first read only. Later reads return the stored object.
        if (!this.cached) {
          this.cached = true;
          System.IO.MemoryStream stream = new System.IO.MemoryStream(this.ResultBytes);
          GameSerializer serializer = new GameSerializer();
          this.result = (Protos.ClientLogResponse)serializer.Deserialize(stream, null, typeof(Protos.ClientLogResponse));
          stream.Close();
        }
        return this.result;
      }
    }

    /// <summary>
    /// Invokes handlers with this task when the event field is not null.
    /// </summary>
    protected override void Success() {
      if (this.Succeeded == null)
        return;
      this.Succeeded(this);
    }

    protected override void Failure() {
      if (this.Failed == null)
        return;
      this.Failed(this);
    }

    /// <summary>
    /// Raises Completed with this task when handlers are attached.
    /// </summary>
    protected override void Completion() {
      if (this.Completed == null)
        return;
      this.Completed(this);
    }
  }
}
