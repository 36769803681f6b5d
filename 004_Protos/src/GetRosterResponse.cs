/*
 * Returns the roster: a list of Unit messages, a list of Squad messages, a count of squad slots
 * and an optional nested Gallery message. Both lists are readonly and are appended to during
 * deserialization, so neither is ever null. SquadSlotsAvailable is omitted when it is 0, and
 * Gallery is omitted when it is null, so callers must null-check Gallery after reading.
 */
namespace Protos {
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"GetRosterResponse")]
    public class GetRosterResponse : global::ProtoBuf.IExtensible {
        private int _squadSlotsAvailable;
        /// <summary>
        /// Null until it is set or read; because its DefaultValue is null, a null gallery costs no
        /// bytes on the wire.
        /// </summary>
        private Gallery _gallery;
        private global::ProtoBuf.IExtension extensionObject;
        [global::ProtoBuf.ProtoMemberAttribute(1, Name=@"unit", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<Protos.Unit> Unit {
            get { return _unit; }
        }
        private readonly global::System.Collections.Generic.List<Protos.Unit> _unit = new global::System.Collections.Generic.List<Protos.Unit>();
        [global::ProtoBuf.ProtoMemberAttribute(2, Name=@"squad", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<Protos.Squad> Squad {
            get { return _squad; }
        }
        private readonly global::System.Collections.Generic.List<Protos.Squad> _squad = new global::System.Collections.Generic.List<Protos.Squad>();
        /// <summary>
        /// A value of 0 is skipped on write, so a response reporting zero free slots and one
        /// without tag 3 both read back as 0.
        /// </summary>
        [global::ProtoBuf.ProtoMemberAttribute(3, IsRequired = false, Name=@"squad_slots_available", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int SquadSlotsAvailable {
            get { return _squadSlotsAvailable; }
            set { _squadSlotsAvailable = value; }
        }
        [global::System.ComponentModel.DefaultValue(null)]
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"gallery", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public Gallery Gallery {
            get { return _gallery; }
            set { _gallery = value; }
        }
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing) {
            return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
