/*
 * Mirrors the layout of GetKeysCheatRequest field for field, with the same tags, wire names and
 * types. Both integers start at 0, and a 0 is not written, so a reply with a count of 0 and a
 * reply without the field both read back as 0. Each non-zero value is encoded as a varint.
 */
namespace Protos {
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"GetKeysCheatResponse")]
    public class GetKeysCheatResponse : global::ProtoBuf.IExtensible {
        private int _keyId;
        private int _numKeys;
        private global::ProtoBuf.IExtension extensionObject;
        [global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = false, Name=@"key_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int KeyId {
            get { return _keyId; }
            set { _keyId = value; }
        }
        [global::ProtoBuf.ProtoMemberAttribute(2, IsRequired = false, Name=@"num_keys", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int NumKeys {
            get { return _numKeys; }
            set { _numKeys = value; }
        }
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing) {
            return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
