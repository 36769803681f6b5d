/*
 * Carries two optional integers, a voucher id under tag 1 and a voucher count under tag 2, each
 * written as a varint. Both start at 0, which matches their DefaultValue, so a zero is omitted and
 * cannot be told apart from an absent field after reading. Negative values are accepted and take
 * ten bytes each.
 */
namespace Protos {
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"GetVouchersCheatRequest")]
    public class GetVouchersCheatRequest : global::ProtoBuf.IExtensible {
        private int _voucherId;
        private int _numVouchers;
        private global::ProtoBuf.IExtension extensionObject;
        [global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = false, Name=@"voucher_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int VoucherId {
            get { return _voucherId; }
            set { _voucherId = value; }
        }
        [global::ProtoBuf.ProtoMemberAttribute(2, IsRequired = false, Name=@"num_vouchers", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int NumVouchers {
            get { return _numVouchers; }
            set { _numVouchers = value; }
        }
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing) {
            return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
