/*
 * Returns the runes as repeated Rune messages under tag 1, behind a get-only property over a
 * readonly list. Deserialization appends to that list, and an empty list writes nothing and reads
 * back empty.
 */
namespace Protos {
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"GetRunesResponse")]
    public class GetRunesResponse : global::ProtoBuf.IExtensible {
        private global::ProtoBuf.IExtension extensionObject;
        [global::ProtoBuf.ProtoMemberAttribute(1, Name=@"rune", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<Protos.Rune> Rune {
            get { return _rune; }
        }
        private readonly global::System.Collections.Generic.List<Protos.Rune> _rune = new global::System.Collections.Generic.List<Protos.Rune>();
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing) {
            return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
