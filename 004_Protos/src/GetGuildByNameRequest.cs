/*
 * Requests a guild by name, carrying one required string under tag 1. The backing field starts as
 * null, and IsRequired makes the serializer write it on every save instead of skipping it as a
 * default.
 */
namespace Protos {
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"GetGuildByNameRequest")]
    public class GetGuildByNameRequest : global::ProtoBuf.IExtensible {
        private string _guildName;
        private global::ProtoBuf.IExtension extensionObject;
        [global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = true, Name=@"guild_name", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string GuildName {
            get { return _guildName; }
            set { _guildName = value; }
        }
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing) {
            return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
