/*
 * Describes a gift: an id, a sender id, an optional InventoryDelta message and an expiry time
 * stored as a signed 64-bit number. Each member is skipped on write when it equals its default:
 * the strings when empty, InventoryDelta when null and ExpireTime when 0. As a result, a reader
 * cannot tell an explicit default from an absent field.
 */
namespace Protos {
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"Gift")]
    public class Gift : global::ProtoBuf.IExtensible {
        private InventoryDelta _inventoryDelta;
        /// <summary>
        /// Starts at 0; because 0 is also its DefaultValue, a gift whose ExpireTime is 0 serializes
        /// exactly like one that never set it.
        /// </summary>
        private long _expireTime;
        private global::ProtoBuf.IExtension extensionObject;
        private string _id = "";
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string Id {
            get { return _id; }
            set { _id = value; }
        }

        private string _senderId = "";
        [global::ProtoBuf.ProtoMemberAttribute(2, IsRequired = false, Name=@"sender_id", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string SenderId {
            get { return _senderId; }
            set { _senderId = value; }
        }
        /// <summary>
        /// Nested message under tag 3; it reads back as null when absent, so it must be checked
        /// before its contents are used.
        /// </summary>
        [global::System.ComponentModel.DefaultValue(null)]
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"inventory_delta", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public InventoryDelta InventoryDelta {
            get { return _inventoryDelta; }
            set { _inventoryDelta = value; }
        }
        /// <summary>
        /// Written as a varint; a negative long takes ten bytes.
        /// </summary>
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"expire_time", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(long))]
        public long ExpireTime {
            get { return _expireTime; }
            set { _expireTime = value; }
        }
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing) {
            return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
