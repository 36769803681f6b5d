/*
 * Defines a message with no fields of its own, so it serializes to an empty payload apart from any
 * unknown fields kept in the extension object.
 */
namespace Protos {
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"GameEventRequest")]
    public class GameEventRequest : global::ProtoBuf.IExtensible {
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing) {
            return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
