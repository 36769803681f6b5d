/*
 * Holds two optional strings, IconKey under tag 1 and IconDescriptionKey under tag 2. Each starts
 * as an empty string that matches its DefaultValue, so empty values are not written and absent
 * fields read back as "" rather than null. Fields with unknown tags go to the extension object and
 * are written back when the message is serialized again.
 */
namespace Protos {
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"GuaranteeMessage")]
    public class GuaranteeMessage : global::ProtoBuf.IExtensible {
        private global::ProtoBuf.IExtension extensionObject;
        private string _iconKey = "";
        [global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = false, Name=@"icon_key", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string IconKey {
            get { return _iconKey; }
            set { _iconKey = value; }
        }
        private string _iconDescriptionKey = "";
        [global::ProtoBuf.ProtoMemberAttribute(2, IsRequired = false, Name=@"icon_description_key", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string IconDescriptionKey {
            get { return _iconDescriptionKey; }
            set { _iconDescriptionKey = value; }
        }
        /// <summary>
        /// Creates the extension store only when createIfMissing is true; otherwise it returns
        /// whatever extensionObject already holds.
        /// </summary>
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing) {
            return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
