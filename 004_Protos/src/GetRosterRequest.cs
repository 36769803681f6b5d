/*
 * Sends one optional string, unit_def_list, under tag 1. It starts as an empty string that matches
 * its DefaultValue, so an empty value is not written, and a message without the field reads back
 * as "" rather than null.
 */
namespace Protos {
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"GetRosterRequest")]
    public class GetRosterRequest : global::ProtoBuf.IExtensible {
        private global::ProtoBuf.IExtension extensionObject;
        private string _unitDefList = "";
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"unit_def_list", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string UnitDefList {
            get { return _unitDefList; }
            set { _unitDefList = value; }
        }
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing) {
            return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
