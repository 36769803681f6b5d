/*
 * Returns a GuildResponseCode together with a list of GuildData results. The code is required, so
 * it is always written, encoded as the integer value of the enum in varint form. The results list
 * is readonly and filled by appending, so a search with no matches yields an empty list rather
 * than null.
 */
namespace Protos {
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"GetGuildSearchResponse")]
    public class GetGuildSearchResponse : global::ProtoBuf.IExtensible {
        /// <summary>
        /// Starts at the zero value of the enum until it is set or read.
        /// </summary>
        private GuildResponseCode _responseCode;
        private global::ProtoBuf.IExtension extensionObject;
        [global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = true, Name=@"response_code", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public GuildResponseCode ResponseCode {
            get { return _responseCode; }
            set { _responseCode = value; }
        }
        [global::ProtoBuf.ProtoMemberAttribute(2, Name=@"guild_data", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<Protos.GuildData> GuildData {
            get { return _guildData; }
        }
        private readonly global::System.Collections.Generic.List<Protos.GuildData> _guildData = new global::System.Collections.Generic.List<Protos.GuildData>();
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing) {
            return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
