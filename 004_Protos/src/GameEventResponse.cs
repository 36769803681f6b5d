/*
 * Returns two lists of event messages: PVPEvent entries under tag 1 and NexusMapEvent entries
 * under tag 2. Each list sits behind a get-only property over a readonly list that deserialization
 * appends to. An empty list writes nothing, so a response without events reads back as two empty
 * lists, never as null.
 */
namespace Protos {
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"GameEventResponse")]
    public class GameEventResponse : global::ProtoBuf.IExtensible {
        private global::ProtoBuf.IExtension extensionObject;
        [global::ProtoBuf.ProtoMemberAttribute(1, Name=@"pvp_event", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<Protos.PVPEvent> PvpEvent {
            get { return _pvpEvent; }
        }
        /// <summary>
        /// Created once and never replaced; merging a second payload into the same instance adds
        /// its events after the existing ones.
        /// </summary>
        private readonly global::System.Collections.Generic.List<Protos.PVPEvent> _pvpEvent = new global::System.Collections.Generic.List<Protos.PVPEvent>();
        [global::ProtoBuf.ProtoMemberAttribute(2, Name=@"nexus_map_event", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<Protos.NexusMapEvent> NexusMapEvent {
            get { return _nexusMapEvent; }
        }
        private readonly global::System.Collections.Generic.List<Protos.NexusMapEvent> _nexusMapEvent = new global::System.Collections.Generic.List<Protos.NexusMapEvent>();
        /// <summary>
        /// Keeps fields with unknown tags so they are written back when this response is serialized
        /// again.
        /// </summary>
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing) {
            return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
