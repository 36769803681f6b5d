/*
 * Builds typed client calls for store operations. Each static method serializes its request into a
 * byte array with a new GameSerializer. It then hands that payload, the service name "StoreRpc"
 * and a method-name string to a nested task type derived from TaskBase. Each task type decodes its
 * own response type lazily from ResultBytes on the first read of Result, and relays the TaskBase
 * hooks Success, Failure and Completion to public events that carry the typed task. Several calls
 * share one task type, so the method-name string, not the task class, tells those calls apart.
 */
using System;

using System.IO;



public sealed class StoreRpc
{
    /// <summary>
    /// Holds no state: every operation here is a static method, so an instance has nothing to act
    /// on.
    /// </summary>
    public StoreRpc() {}
    
    /// <summary>
    /// Serializes the request, copies the bytes out and wraps them in a task named
    /// "StoreRpc"/"GetStore". MakeMeRich takes the same StoreRequest type but yields a different
    /// task type.
    /// </summary>
    public static StoreRpc.StoreResponseTask GetStore(Protos.StoreRequest request, ServiceActions serviceActions)
    {
        MemoryStream stream = new MemoryStream();
        global::GameSerializer serializer = new global::GameSerializer();
        // GameSerializer derives from protobuf-net's TypeModel, so the request goes through that
        // generated model rather than runtime reflection.
        serializer.Serialize(stream, request);
        // ToArray copies only the bytes written, not the stream's spare buffer capacity, so the
        // payload length equals the serialized request's length.
        byte[] serializedPayload = stream.ToArray();
        // ToArray already returned a separate array, so closing the stream afterwards does not
        // affect the payload handed to the task.
        stream.Close();
        return new StoreRpc.StoreResponseTask("StoreRpc", "GetStore", serializedPayload, serviceActions);
    }

    /// <summary>
    /// Task returned by GetStore. Its events pass the task itself, so a handler can read Result
    /// from the argument without keeping its own reference.
    /// </summary>
    public sealed class StoreResponseTask : TaskBase
    {
        public event Action<StoreRpc.StoreResponseTask> Succeeded;
        
        public event Action<StoreRpc.StoreResponseTask> Failed;
        
        public event Action<StoreRpc.StoreResponseTask> Completed;
        
        public StoreResponseTask(string serviceName, string methodName, byte[] serializedPayload, ServiceActions serviceActions) : base(serviceName, methodName, serializedPayload, serviceActions) {}
        
        /// <summary>
        /// Stays null until Result has run once, and afterwards holds whatever the decode produced.
        /// </summary>
        private Protos.StoreResponse result;
        
        /// <summary>
        /// Lets later reads of Result return the stored field instead of parsing ResultBytes again.
        /// </summary>
        private bool cached;
        
        public Protos.StoreResponse Result
        {
            get
            {
                // The flag is set before decoding. If the MemoryStream constructor or Deserialize
                // throws, every later read skips the decode and returns the still-null field.
                if (!cached)
                {
                    cached = true;
                    // Reads ResultBytes from TaskBase. A null array makes the MemoryStream
                    // constructor throw ArgumentNullException, after cached is already true.
                    MemoryStream stream = new MemoryStream(ResultBytes);
                    global::GameSerializer serializer = new global::GameSerializer();
                    // Deserialize returns object, so the value is cast to the response type that
                    // is also passed as the third argument.
                    result = (Protos.StoreResponse) serializer.Deserialize(stream, null, typeof(Protos.StoreResponse));
                    stream.Close();
                }
                return result;
            }
        }
        
        /// <summary>
        /// Override of a TaskBase hook. The null check keeps a task with no subscribers from
        /// throwing NullReferenceException when the hook runs.
        /// </summary>
        protected override void Success()
        {
            if (Succeeded == null) return;
            Succeeded(this);
        }
        
        /// <summary>
        /// Raises Failed with this task. As with Success, nothing happens when no handler is
        /// attached.
        /// </summary>
        protected override void Failure()
        {
            if (Failed == null) return;
            Failed(this);
        }
        
        /// <summary>
        /// Raises Completed with this task. Completed is a separate event from Succeeded and
        /// Failed, and is fired only when TaskBase calls this hook.
        /// </summary>
        protected override void Completion()
        {
            if (Completed == null) return;
            Completed(this);
        }
    }
    
    /// <summary>
    /// Same serialize-and-wrap steps as GetStore, under the method name "BuyItem". The returned
    /// task decodes a StoreTransactionResponse.
    /// </summary>
    public static StoreRpc.StoreTransactionResponseTask BuyItem(Protos.StoreTransactionRequest request, ServiceActions serviceActions)
    {
        MemoryStream stream = new MemoryStream();
        global::GameSerializer serializer = new global::GameSerializer();
        serializer.Serialize(stream, request);
        byte[] serializedPayload = stream.ToArray();
        stream.Close();
        return new StoreRpc.StoreTransactionResponseTask("StoreRpc", "BuyItem", serializedPayload, serviceActions);
    }

    /// <summary>
    /// Shared by BuyItem and MakeMeRich, so a handler on this type cannot tell the two calls apart
    /// by class. Only the method name passed to TaskBase differs.
    /// </summary>
    public sealed class StoreTransactionResponseTask : TaskBase
    {
        public event Action<StoreRpc.StoreTransactionResponseTask> Succeeded;
        
        public event Action<StoreRpc.StoreTransactionResponseTask> Failed;
        
        public event Action<StoreRpc.StoreTransactionResponseTask> Completed;
        
        public StoreTransactionResponseTask(string serviceName, string methodName, byte[] serializedPayload, ServiceActions serviceActions) : base(serviceName, methodName, serializedPayload, serviceActions) {}
        
        private Protos.StoreTransactionResponse result;
        
        private bool cached;
        
        public Protos.StoreTransactionResponse Result
        {
            get
            {
                if (!cached)
                {
                    // Same early flag as in StoreResponseTask: a decode that throws is not tried
                    // again on later reads.
                    cached = true;
                    MemoryStream stream = new MemoryStream(ResultBytes);
                    global::GameSerializer serializer = new global::GameSerializer();
                    // Casts the object from Deserialize to StoreTransactionResponse, whichever of
                    // the two calls created the task.
                    result = (Protos.StoreTransactionResponse) serializer.Deserialize(stream, null, typeof(Protos.StoreTransactionResponse));
                    stream.Close();
                }
                return result;
            }
        }
        
        /// <summary>
        /// Relays the TaskBase success hook to Succeeded, guarded against an empty subscriber list.
        /// </summary>
        protected override void Success()
        {
            if (Succeeded == null) return;
            Succeeded(this);
        }
        
        protected override void Failure()
        {
            if (Failed == null) return;
            Failed(this);
        }
        
        protected override void Completion()
        {
            if (Completed == null) return;
            Completed(this);
        }
    }
    
    /// <summary>
    /// RefreshStamina and RefreshEnergy send the same request type and return the same task type.
    /// They differ only in the method-name string, "RefreshStamina" versus "RefreshEnergy".
    /// </summary>
    public static StoreRpc.RefreshTransactionResponseTask RefreshStamina(Protos.RefreshTransactionRequest request, ServiceActions serviceActions)
    {
        MemoryStream stream = new MemoryStream();
        global::GameSerializer serializer = new global::GameSerializer();
        serializer.Serialize(stream, request);
        byte[] serializedPayload = stream.ToArray();
        stream.Close();
        return new StoreRpc.RefreshTransactionResponseTask("StoreRpc", "RefreshStamina", serializedPayload, serviceActions);
    }

    /// <summary>
    /// Identical steps to RefreshStamina. Swapping the method-name string is enough to turn one
    /// call into the other.
    /// </summary>
    public static StoreRpc.RefreshTransactionResponseTask RefreshEnergy(Protos.RefreshTransactionRequest request, ServiceActions serviceActions)
    {
        MemoryStream stream = new MemoryStream();
        global::GameSerializer serializer = new global::GameSerializer();
        serializer.Serialize(stream, request);
        byte[] serializedPayload = stream.ToArray();
        stream.Close();
        return new StoreRpc.RefreshTransactionResponseTask("StoreRpc", "RefreshEnergy", serializedPayload, serviceActions);
    }

    /// <summary>
    /// Serves both refresh calls. Result decodes a RefreshTransactionResponse whichever of them
    /// built the task.
    /// </summary>
    public sealed class RefreshTransactionResponseTask : TaskBase
    {
        public event Action<StoreRpc.RefreshTransactionResponseTask> Succeeded;

        public event Action<StoreRpc.RefreshTransactionResponseTask> Failed;

        public event Action<StoreRpc.RefreshTransactionResponseTask> Completed;

        public RefreshTransactionResponseTask(string serviceName, string methodName, byte[] serializedPayload, ServiceActions serviceActions) : base(serviceName, methodName, serializedPayload, serviceActions) {}

        private Protos.RefreshTransactionResponse result;

        private bool cached;

        public Protos.RefreshTransactionResponse Result
        {
            get
            {
                if (!cached)
                {
                    // The flag is set first, so a failed decode leaves Result returning null from
                    // then on.
                    cached = true;
                    MemoryStream stream = new MemoryStream(ResultBytes);
                    global::GameSerializer serializer = new global::GameSerializer();
                    result = (Protos.RefreshTransactionResponse) serializer.Deserialize(stream, null, typeof(Protos.RefreshTransactionResponse));
                    stream.Close();
                }
                return result;
            }
        }

        /// <summary>
        /// Each of the three hooks below checks its own event, so subscribing to Completed alone
        /// still gets that notification without Succeeded or Failed handlers.
        /// </summary>
        protected override void Success()
        {
            if (Succeeded == null) return;
            Succeeded(this);
        }

        protected override void Failure()
        {
            if (Failed == null) return;
            Failed(this);
        }

        protected override void Completion()
        {
            if (Completed == null) return;
            Completed(this);
        }
    }
    
    /// <summary>
    /// Serializes a BuySquadSlotRequest under the method name "BuySquadSlot". Its task type is
    /// built by no other call here.
    /// </summary>
    public static StoreRpc.BuySquadSlotResponseTask BuySquadSlot(Protos.BuySquadSlotRequest request, ServiceActions serviceActions)
    {
        MemoryStream stream = new MemoryStream();
        global::GameSerializer serializer = new global::GameSerializer();
        serializer.Serialize(stream, request);
        byte[] serializedPayload = stream.ToArray();
        stream.Close();
        return new StoreRpc.BuySquadSlotResponseTask("StoreRpc", "BuySquadSlot", serializedPayload, serviceActions);
    }

    /// <summary>
    /// Task for BuySquadSlot. Like the others, it caches its decoded response on first read and
    /// relays TaskBase hooks to its events.
    /// </summary>
    public sealed class BuySquadSlotResponseTask : TaskBase
    {
        public event Action<StoreRpc.BuySquadSlotResponseTask> Succeeded;
        
        public event Action<StoreRpc.BuySquadSlotResponseTask> Failed;
        
        public event Action<StoreRpc.BuySquadSlotResponseTask> Completed;
        
        public BuySquadSlotResponseTask(string serviceName, string methodName, byte[] serializedPayload, ServiceActions serviceActions) : base(serviceName, methodName, serializedPayload, serviceActions) {}
        
        private Protos.BuySquadSlotResponse result;
        
        private bool cached;
        
        public Protos.BuySquadSlotResponse Result
        {
            get
            {
                if (!cached)
                {
                    // Marking the cache before decoding means each task parses ResultBytes on the
                    // first read only.
                    cached = true;
                    MemoryStream stream = new MemoryStream(ResultBytes);
                    global::GameSerializer serializer = new global::GameSerializer();
                    result = (Protos.BuySquadSlotResponse) serializer.Deserialize(stream, null, typeof(Protos.BuySquadSlotResponse));
                    stream.Close();
                }
                return result;
            }
        }
        
        protected override void Success()
        {
            if (Succeeded == null) return;
            Succeeded(this);
        }
        
        protected override void Failure()
        {
            if (Failed == null) return;
            Failed(this);
        }
        
        protected override void Completion()
        {
            if (Completed == null) return;
            Completed(this);
        }
    }
    
    /// <summary>
    /// Takes the same StoreRequest type as GetStore but returns a StoreTransactionResponseTask, so
    /// its response is decoded as StoreTransactionResponse, as BuyItem's is.
    /// </summary>
    public static StoreRpc.StoreTransactionResponseTask MakeMeRich(Protos.StoreRequest request, ServiceActions serviceActions)
    {
        MemoryStream stream = new MemoryStream();
        global::GameSerializer serializer = new global::GameSerializer();
        serializer.Serialize(stream, request);
        byte[] serializedPayload = stream.ToArray();
        stream.Close();
        return new StoreRpc.StoreTransactionResponseTask("StoreRpc", "MakeMeRich", serializedPayload, serviceActions);
    }

    /// <summary>
    /// Serializes a ClaimDelayedPurchaseRequest under the method name "ClaimDelayedPurchase". The
    /// returned task decodes a ClaimDelayedPurchaseResponse.
    /// </summary>
    public static StoreRpc.ClaimDelayedPurchaseResponseTask ClaimDelayedPurchase(Protos.ClaimDelayedPurchaseRequest request, ServiceActions serviceActions)
    {
        MemoryStream stream = new MemoryStream();
        global::GameSerializer serializer = new global::GameSerializer();
        serializer.Serialize(stream, request);
        byte[] serializedPayload = stream.ToArray();
        stream.Close();
        return new StoreRpc.ClaimDelayedPurchaseResponseTask("StoreRpc", "ClaimDelayedPurchase", serializedPayload, serviceActions);
    }

    /// <summary>
    /// Task for ClaimDelayedPurchase. Its result cache starts empty and is filled on the first read
    /// of Result.
    /// </summary>
    public sealed class ClaimDelayedPurchaseResponseTask : TaskBase
    {
        public event Action<StoreRpc.ClaimDelayedPurchaseResponseTask> Succeeded;
        
        public event Action<StoreRpc.ClaimDelayedPurchaseResponseTask> Failed;
        
        public event Action<StoreRpc.ClaimDelayedPurchaseResponseTask> Completed;
        
        public ClaimDelayedPurchaseResponseTask(string serviceName, string methodName, byte[] serializedPayload, ServiceActions serviceActions) : base(serviceName, methodName, serializedPayload, serviceActions) {}
        
        private Protos.ClaimDelayedPurchaseResponse result;
        
        private bool cached;
        
        public Protos.ClaimDelayedPurchaseResponse Result
        {
            get
            {
                if (!cached)
                {
                    // As in the other task types, a decode that throws is not retried, and Result
                    // then returns null.
                    cached = true;
                    MemoryStream stream = new MemoryStream(ResultBytes);
                    global::GameSerializer serializer = new global::GameSerializer();
                    result = (Protos.ClaimDelayedPurchaseResponse) serializer.Deserialize(stream, null, typeof(Protos.ClaimDelayedPurchaseResponse));
                    stream.Close();
                }
                return result;
            }
        }
        
        /// <summary>
        /// The hooks below follow the same pattern as every task type here: each invokes its event
        /// with this task when at least one handler is attached.
        /// </summary>
        protected override void Success()
        {
            if (Succeeded == null) return;
            Succeeded(this);
        }
        
        protected override void Failure()
        {
            if (Failed == null) return;
            Failed(this);
        }
        
        protected override void Completion()
        {
            if (Completed == null) return;
            Completed(this);
        }
    }
}
