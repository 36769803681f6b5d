/*
 * Builds client calls for a battle service, where each static method turns a protobuf request into
 * bytes and wraps them in a typed task object labelled with the service name "BattleRpc" and the
 * method's own name. The nested task classes all derive from TaskBase and follow one pattern:
 * three events that report outcomes, and a Result property that decodes the response bytes the
 * first time it is read and then keeps the decoded object. A caller gets a task from a static
 * method, subscribes to its events, and reads Result from inside a handler or afterwards.
 */
using System.Runtime.CompilerServices;
using ProtoBuf;
using Protos;
using System;
using System.IO;

/// <summary>
/// Holds no state; every call builds a fresh serializer and stream, so calls are independent of one
/// another.
/// </summary>
public sealed class BattleRpc
{
    /// <summary>
    /// Serializes the squad request and returns a task addressed to "GetSquadForNode"; the request
    /// is not sent here, only encoded and handed to the task with the caller's serviceActions.
    /// </summary>
    public static PVESquadResponseTask GetSquadForNode(PVESquadRequest request, ServiceActions serviceActions)
    {
        // A growable in-memory buffer receives the encoded request; nothing is written to disk or
        // network at this step.
        var serializedRequestStream = new MemoryStream();
        var serializer = new GameSerializer();
        // Encoding must finish before ToArray below, or the payload would be missing bytes.
        serializer.Serialize(serializedRequestStream, request);
        // ToArray copies every written byte regardless of the stream position, so the array stays
        // valid after the stream is closed on the next line.
        var serializedPayload = serializedRequestStream.ToArray();
        serializedRequestStream.Close();
        // The two strings identify the remote call; a call to GetSquadForNode yields a task whose
        // service is "BattleRpc" and method "GetSquadForNode".
        return new PVESquadResponseTask("BattleRpc", "GetSquadForNode", serializedPayload, serviceActions);
    }

    /// <summary>
    /// Same encoding steps as GetSquadForNode, addressed to "GetPVEStatus" and returning a status
    /// task.
    /// </summary>
    public static PVEStatusResponseTask GetPVEStatus(PVEStatusRequest request, ServiceActions serviceActions)
    {
        var serializedRequestStream = new MemoryStream();
        var serializer = new GameSerializer();
        serializer.Serialize(serializedRequestStream, request);
        var serializedPayload = serializedRequestStream.ToArray();
        serializedRequestStream.Close();
        return new PVEStatusResponseTask("BattleRpc", "GetPVEStatus", serializedPayload, serviceActions);
    }

    /// <summary>
    /// Shares BattleRequest and BattleResponseTask with DoBattle and DoPVPEvent; only the
    /// method-name string tells the three calls apart.
    /// </summary>
    public static BattleResponseTask DoPVE(BattleRequest request, ServiceActions serviceActions)
    {
        var serializedRequestStream = new MemoryStream();
        var serializer = new GameSerializer();
        serializer.Serialize(serializedRequestStream, request);
        var serializedPayload = serializedRequestStream.ToArray();
        serializedRequestStream.Close();
        return new BattleResponseTask("BattleRpc", "DoPVE", serializedPayload, serviceActions);
    }

    /// <summary>
    /// Identical to DoPVE except that the task is addressed to "DoBattle".
    /// </summary>
    public static BattleResponseTask DoBattle(BattleRequest request, ServiceActions serviceActions)
    {
        var serializedRequestStream = new MemoryStream();
        var serializer = new GameSerializer();
        serializer.Serialize(serializedRequestStream, request);
        var serializedPayload = serializedRequestStream.ToArray();
        serializedRequestStream.Close();
        return new BattleResponseTask("BattleRpc", "DoBattle", serializedPayload, serviceActions);
    }

    /// <summary>
    /// Encodes a history request and returns a task addressed to "GetHistory".
    /// </summary>
    public static BattleHistoryResponseTask GetHistory(BattleHistoryRequest request, ServiceActions serviceActions)
    {
        var serializedRequestStream = new MemoryStream();
        var serializer = new GameSerializer();
        serializer.Serialize(serializedRequestStream, request);
        var serializedPayload = serializedRequestStream.ToArray();
        serializedRequestStream.Close();
        return new BattleHistoryResponseTask("BattleRpc", "GetHistory", serializedPayload, serviceActions);
    }

    /// <summary>
    /// Encodes a replay request and returns a task addressed to "GetReplay".
    /// </summary>
    public static BattleReplayResponseTask GetReplay(BattleReplayRequest request, ServiceActions serviceActions)
    {
        var serializedRequestStream = new MemoryStream();
        var serializer = new GameSerializer();
        serializer.Serialize(serializedRequestStream, request);
        var serializedPayload = serializedRequestStream.ToArray();
        serializedRequestStream.Close();
        return new BattleReplayResponseTask("BattleRpc", "GetReplay", serializedPayload, serviceActions);
    }

    /// <summary>
    /// Third user of BattleRequest and BattleResponseTask, addressed to "DoPVPEvent".
    /// </summary>
    public static BattleResponseTask DoPVPEvent(BattleRequest request, ServiceActions serviceActions)
    {
        var serializedRequestStream = new MemoryStream();
        var serializer = new GameSerializer();
        serializer.Serialize(serializedRequestStream, request);
        var serializedPayload = serializedRequestStream.ToArray();
        serializedRequestStream.Close();
        return new BattleResponseTask("BattleRpc", "DoPVPEvent", serializedPayload, serviceActions);
    }

    /// <summary>
    /// Encodes a map-progress reset request and returns a task addressed to "ResetMapProgress".
    /// </summary>
    public static ResetMapProgressResponseTask ResetMapProgress(ResetMapProgressRequest request, ServiceActions serviceActions)
    {
        var serializedRequestStream = new MemoryStream();
        var serializer = new GameSerializer();
        serializer.Serialize(serializedRequestStream, request);
        var serializedPayload = serializedRequestStream.ToArray();
        serializedRequestStream.Close();
        return new ResetMapProgressResponseTask("BattleRpc", "ResetMapProgress", serializedPayload, serviceActions);
    }

    /// <summary>
    /// Encodes a pay-to-continue request and returns a task addressed to "PayToContinue".
    /// </summary>
    public static PayToContinueResponseTask PayToContinue(PayToContinueRequest request, ServiceActions serviceActions)
    {
        var serializedRequestStream = new MemoryStream();
        var serializer = new GameSerializer();
        serializer.Serialize(serializedRequestStream, request);
        var serializedPayload = serializedRequestStream.ToArray();
        serializedRequestStream.Close();
        return new PayToContinueResponseTask("BattleRpc", "PayToContinue", serializedPayload, serviceActions);
    }

    /// <summary>
    /// Typed wrapper for the squad response; the base class holds the payload and ResultBytes,
    /// while this class adds typed events and decoding.
    /// </summary>
    public sealed class PVESquadResponseTask : TaskBase
    {
        /// <summary>
        /// Each handler receives the task itself, so it can read Result without capturing the task
        /// in a closure.
        /// </summary>
        public event System.Action<PVESquadResponseTask> Succeeded;
        public event System.Action<PVESquadResponseTask> Failed;
        public event System.Action<PVESquadResponseTask> Completed;
        /// <summary>
        /// Stays null until Result is first read.
        /// </summary>
        private PVESquadResponse result;
        /// <summary>
        /// Marks that a decode has been attempted, so ResultBytes is parsed at most once per task.
        /// </summary>
        private bool cached = false;

        public PVESquadResponse Result
        {
            get
            {
                // Only the first read decodes; later reads return the stored object even if
                // ResultBytes changes afterwards.
                if (!cached)
                {
                    // The flag is set before decoding, so if Deserialize throws, later reads skip
                    // decoding and return the null result rather than retrying.
                    cached = true;
                    // Wraps the response bytes without copying them into a new buffer.
                    var resultStream = new MemoryStream(ResultBytes);
                    var serializer = new GameSerializer();
                    // The type argument tells the serializer which message to build; the cast
                    // matches it, so the two must be changed together.
                    result = (PVESquadResponse)serializer.Deserialize(resultStream, null, typeof(PVESquadResponse));
                    resultStream.Close();
                }
                return result;
            }
        }
        
        /// <summary>
        /// Passes everything to TaskBase unchanged; this class adds no setup of its own.
        /// </summary>
        public PVESquadResponseTask(string serviceName, string methodName, byte[] serializedPayload, ServiceActions serviceActions) : base(serviceName, methodName, serializedPayload, serviceActions)
        {
            
        }

        protected override void Success()
        {
            // Copying the delegate to a local first means a handler removed on another thread
            // between the null check and the call cannot turn the invocation into a null call.
            var handlers = Succeeded;
            // With no subscribers the outcome is silently dropped.
            if (handlers == null)
                return;
            handlers(this);
        }

        /// <summary>
        /// Same pattern as Success, raising Failed instead.
        /// </summary>
        protected override void Failure()
        {
            var handlers = Failed;
            if (handlers == null)
                return;
            handlers(this);
        }

        /// <summary>
        /// Raises Completed using the same local-copy and null-check pattern.
        /// </summary>
        protected override void Completion()
        {
            var handlers = Completed;
            if (handlers == null)
                return;
            handlers(this);
        }
    }

    /// <summary>
    /// Same structure as PVESquadResponseTask, decoding PVEStatusResponse.
    /// </summary>
    public sealed class PVEStatusResponseTask : TaskBase
    {
        public event System.Action<PVEStatusResponseTask> Succeeded;
        public event System.Action<PVEStatusResponseTask> Failed;
        public event System.Action<PVEStatusResponseTask> Completed;
        private PVEStatusResponse result;
        private bool cached = false;

        public PVEStatusResponse Result
        {
            get
            {
                if (!cached)
                {
                    // Set before decoding, so a failed decode leaves Result null for every later
                    // read.
                    cached = true;
                    var resultStream = new MemoryStream(ResultBytes);
                    var serializer = new GameSerializer();
                    result = (PVEStatusResponse)serializer.Deserialize(resultStream, null, typeof(PVEStatusResponse));
                    resultStream.Close();
                }
                return result;
            }
        }
        
        public PVEStatusResponseTask(string serviceName, string methodName, byte[] serializedPayload, ServiceActions serviceActions) : base(serviceName, methodName, serializedPayload, serviceActions)
        {
            
        }

        protected override void Success()
        {
            // Local copy guards against a concurrent unsubscribe between the check and the call.
            var handlers = Succeeded;
            if (handlers == null)
                return;
            handlers(this);
        }

        protected override void Failure()
        {
            var handlers = Failed;
            if (handlers == null)
                return;
            handlers(this);
        }

        protected override void Completion()
        {
            var handlers = Completed;
            if (handlers == null)
                return;
            handlers(this);
        }
    }

    /// <summary>
    /// Shared result type for DoPVE, DoBattle and DoPVPEvent; handlers cannot tell from the type
    /// alone which call produced the task.
    /// </summary>
    public sealed class BattleResponseTask : TaskBase
    {
        public event System.Action<BattleResponseTask> Succeeded;
        public event System.Action<BattleResponseTask> Failed;
        public event System.Action<BattleResponseTask> Completed;
        private BattleResponse result;
        private bool cached = false;

        public BattleResponse Result
        {
            get
            {
                if (!cached)
                {
                    // A single decode per task; a thrown exception leaves the flag set and the
                    // result null.
                    cached = true;
                    var resultStream = new MemoryStream(ResultBytes);
                    var serializer = new GameSerializer();
                    // The type argument and the cast must name the same message type.
                    result = (BattleResponse)serializer.Deserialize(resultStream, null, typeof(BattleResponse));
                    resultStream.Close();
                }
                return result;
            }
        }
        
        public BattleResponseTask(string serviceName, string methodName, byte[] serializedPayload, ServiceActions serviceActions) : base(serviceName, methodName, serializedPayload, serviceActions)
        {
            
        }

        protected override void Success()
        {
            var handlers = Succeeded;
            if (handlers == null)
                return;
            handlers(this);
        }

        protected override void Failure()
        {
            var handlers = Failed;
            if (handlers == null)
                return;
            handlers(this);
        }

        protected override void Completion()
        {
            var handlers = Completed;
            if (handlers == null)
                return;
            handlers(this);
        }
    }

    /// <summary>
    /// Same structure, decoding BattleHistoryResponse.
    /// </summary>
    public sealed class BattleHistoryResponseTask : TaskBase
    {
        public event System.Action<BattleHistoryResponseTask> Succeeded;
        public event System.Action<BattleHistoryResponseTask> Failed;
        public event System.Action<BattleHistoryResponseTask> Completed;
        private BattleHistoryResponse result;
        private bool cached = false;

        public BattleHistoryResponse Result
        {
            get
            {
                if (!cached)
                {
                    // The flag is set before decoding, as in the other task classes.
                    cached = true;
                    var resultStream = new MemoryStream(ResultBytes);
                    var serializer = new GameSerializer();
                    result = (BattleHistoryResponse)serializer.Deserialize(resultStream, null, typeof(BattleHistoryResponse));
                    resultStream.Close();
                }
                return result;
            }
        }
        
        public BattleHistoryResponseTask(string serviceName, string methodName, byte[] serializedPayload, ServiceActions serviceActions) : base(serviceName, methodName, serializedPayload, serviceActions)
        {
            
        }

        protected override void Success()
        {
            var handlers = Succeeded;
            if (handlers == null)
                return;
            handlers(this);
        }

        protected override void Failure()
        {
            var handlers = Failed;
            if (handlers == null)
                return;
            handlers(this);
        }

        protected override void Completion()
        {
            var handlers = Completed;
            if (handlers == null)
                return;
            handlers(this);
        }
    }

    /// <summary>
    /// Same structure, decoding BattleReplayResponse.
    /// </summary>
    public sealed class BattleReplayResponseTask : TaskBase
    {
        public event System.Action<BattleReplayResponseTask> Succeeded;
        public event System.Action<BattleReplayResponseTask> Failed;
        public event System.Action<BattleReplayResponseTask> Completed;
        private BattleReplayResponse result;
        private bool cached = false;

        public BattleReplayResponse Result
        {
            get
            {
                if (!cached)
                {
                    // One decode attempt per task; later reads return the stored value.
                    cached = true;
                    var resultStream = new MemoryStream(ResultBytes);
                    var serializer = new GameSerializer();
                    result = (BattleReplayResponse)serializer.Deserialize(resultStream, null, typeof(BattleReplayResponse));
                    resultStream.Close();
                }
                return result;
            }
        }
        
        public BattleReplayResponseTask(string serviceName, string methodName, byte[] serializedPayload, ServiceActions serviceActions) : base(serviceName, methodName, serializedPayload, serviceActions)
        {
            
        }

        protected override void Success()
        {
            var handlers = Succeeded;
            if (handlers == null)
                return;
            handlers(this);
        }

        protected override void Failure()
        {
            var handlers = Failed;
            if (handlers == null)
                return;
            handlers(this);
        }

        protected override void Completion()
        {
            var handlers = Completed;
            if (handlers == null)
                return;
            handlers(this);
        }
    }

    /// <summary>
    /// Same structure, decoding ResetMapProgressResponse.
    /// </summary>
    public sealed class ResetMapProgressResponseTask : TaskBase
    {
        public event System.Action<ResetMapProgressResponseTask> Succeeded;
        public event System.Action<ResetMapProgressResponseTask> Failed;
        public event System.Action<ResetMapProgressResponseTask> Completed;
        private ResetMapProgressResponse result;
        private bool cached = false;

        public ResetMapProgressResponse Result
        {
            get
            {
                if (!cached)
                {
                    // Set before decoding, so a failure is not retried on the next read.
                    cached = true;
                    var resultStream = new MemoryStream(ResultBytes);
                    var serializer = new GameSerializer();
                    result = (ResetMapProgressResponse)serializer.Deserialize(resultStream, null, typeof(ResetMapProgressResponse));
                    resultStream.Close();
                }
                return result;
            }
        }
        
        public ResetMapProgressResponseTask(string serviceName, string methodName, byte[] serializedPayload, ServiceActions serviceActions) : base(serviceName, methodName, serializedPayload, serviceActions)
        {
            
        }

        protected override void Success()
        {
            var handlers = Succeeded;
            if (handlers == null)
                return;
            handlers(this);
        }

        protected override void Failure()
        {
            var handlers = Failed;
            if (handlers == null)
                return;
            handlers(this);
        }

        protected override void Completion()
        {
            var handlers = Completed;
            if (handlers == null)
                return;
            handlers(this);
        }
    }

    /// <summary>
    /// Same structure, decoding PayToContinueResponse.
    /// </summary>
    public sealed class PayToContinueResponseTask : TaskBase
    {
        public event System.Action<PayToContinueResponseTask> Succeeded;
        public event System.Action<PayToContinueResponseTask> Failed;
        public event System.Action<PayToContinueResponseTask> Completed;
        private PayToContinueResponse result;
        private bool cached = false;

        public PayToContinueResponse Result
        {
            get
            {
                if (!cached)
                {
                    // One decode attempt per task, after which the stored object is returned.
                    cached = true;
                    var resultStream = new MemoryStream(ResultBytes);
                    var serializer = new GameSerializer();
                    result = (PayToContinueResponse)serializer.Deserialize(resultStream, null, typeof(PayToContinueResponse));
                    resultStream.Close();
                }
                return result;
            }
        }
        
        public PayToContinueResponseTask(string serviceName, string methodName, byte[] serializedPayload, ServiceActions serviceActions) : base(serviceName, methodName, serializedPayload, serviceActions)
        {
            
        }

        protected override void Success()
        {
            var handlers = Succeeded;
            if (handlers == null)
                return;
            handlers(this);
        }

        protected override void Failure()
        {
            var handlers = Failed;
            if (handlers == null)
                return;
            handlers(this);
        }

        protected override void Completion()
        {
            var handlers = Completed;
            if (handlers == null)
                return;
            handlers(this);
        }
    }
}
