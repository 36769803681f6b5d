/*
 * Carries two optional integers, a key id under tag 1 and a key count under tag 2, each written as
 * a varint. Both start at 0, and 0 matches their DefaultValue, so a zero is left out and reads
 * back as 0 just as an absent field does. Negative numbers are accepted and take ten bytes.
 */
namespace Protos {
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"GetKeysCheatRequest")]
    public class GetKeysCheatRequest : global::ProtoBuf.IExtensible {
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
