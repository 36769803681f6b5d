/*
 * Builds the one content-service call: GetMetadata encodes a metadata request and returns a task
 * labelled "ContentRpc" and "GetMetadata". The nested task raises typed Succeeded, Failed and
 * Completed events and decodes its response bytes only on the first read of Result.
 */
using System.Runtime.CompilerServices;
using ProtoBuf;
using Protos;
using System;
using System.IO;

public sealed class ContentRpc
{
    /// <summary>
    /// Serializes the request into a byte array, closes the stream once ToArray has copied the
    /// bytes, and hands the payload with serviceActions to a new task.
    /// </summary>
    public static MetadataResponseTask GetMetadata(MetadataRequest request, ServiceActions serviceActions)
    {
        var serializedRequestStream = new MemoryStream();
        var serializer = new GameSerializer();
        serializer.Serialize(serializedRequestStream, request);
        var serializedPayload = serializedRequestStream.ToArray();
        serializedRequestStream.Close();
        return new MetadataResponseTask("ContentRpc", "GetMetadata", serializedPayload, serviceActions);
    }

    /// <summary>
    /// Typed wrapper over TaskBase for MetadataResponse; handlers receive the task itself.
    /// </summary>
    public sealed class MetadataResponseTask : TaskBase
    {
        public event System.Action<MetadataResponseTask> Succeeded;
        public event System.Action<MetadataResponseTask> Failed;
        public event System.Action<MetadataResponseTask> Completed;
        private MetadataResponse result;
        private bool cached = false;

        public MetadataResponse Result
        {
            get
            {
                if (!cached)
                {
                    // Set before decoding, so if Deserialize throws, later reads return null
                    // without retrying.
                    cached = true;
                    var resultStream = new MemoryStream(ResultBytes);
                    var serializer = new GameSerializer();
                    result = (MetadataResponse)serializer.Deserialize(resultStream, null, typeof(MetadataResponse));
                    resultStream.Close();
                }
                return result;
            }
        }
        
        public MetadataResponseTask(string serviceName, string methodName, byte[] serializedPayload, ServiceActions serviceActions) : base(serviceName, methodName, serializedPayload, serviceActions)
        {
            
        }

        protected override void Success()
        {
            // Copying the delegate to a local guards against a concurrent unsubscribe; with no
            // subscribers nothing happens.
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
