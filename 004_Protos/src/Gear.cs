/*
 * Pairs a gear id with a gear definition id, both optional strings that start empty.
 */
namespace Protos {
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"Gear")]
    public class Gear : global::ProtoBuf.IExtensible {
        private global::ProtoBuf.IExtension extensionObject;
        /// <summary>
        /// Starts as "", matching its DefaultValue, so an empty id is skipped on write and an
        /// absent field reads back as "" rather than null.
        /// </summary>
        private string _gearId = "";
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"gear_id", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string GearId {
            get { return _gearId; }
            set { _gearId = value; }
        }
        /// <summary>
        /// Same default handling as GearId: "" is not written and is what a reader sees when tag 2
        /// is absent.
        /// </summary>
        private string _gearDefId = "";
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"gear_def_id", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string GearDefId {
            get { return _gearDefId; }
            set { _gearDefId = value; }
        }
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing) {
            return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
