/*
 * Defines the protobuf-net message contracts for guild traffic: an info response with a result
 * code and optional guild data, a member record, a message-poll request and its response lists,
 * and a pending join request. Each class keeps plain backing fields whose initial values match
 * their DefaultValue attributes. Each ProtoMember number is the tag that the GameSerializer Write
 * and Read overloads use for that property. Every class also implements IExtensible, holding a
 * lazily created extension object where Read stores fields with unknown tags and from which Write
 * replays them.
 */
using ProtoBuf;
using System;
using System.Collections.Generic;

namespace Protos
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"GuildInfoResponse")]
    public partial class GuildInfoResponse : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// ResponseCode is required, so the serializer writes tag 1 on every message, including
        /// when it still holds this RESPONSE_SUCCESS initial value; an empty message also reads
        /// back as RESPONSE_SUCCESS.
        /// </summary>
        private Protos.GuildResponseCode _ResponseCode = Protos.GuildResponseCode.RESPONSE_SUCCESS;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"ResponseCode", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(Protos.GuildResponseCode.RESPONSE_SUCCESS)]
        public Protos.GuildResponseCode ResponseCode
        {
            get { return _ResponseCode; }
            set { _ResponseCode = value; }
        }
        /// <summary>
        /// Null means no guild data. The serializer emits tag 2 only when this is set, and a
        /// message without tag 2 leaves it null on read.
        /// </summary>
        private Protos.GuildData _GuildData = null;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"GuildData", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public Protos.GuildData GuildData
        {
            get { return _GuildData; }
            set { _GuildData = value; }
        }
        /// <summary>
        /// Starts null. Extensible.GetExtensionObject creates it only when createIfMissing is true,
        /// which happens when the reader stores a field whose tag no property claims.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"GuildMember")]
    public partial class GuildMember : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// Write skips tag 1 only when Id is null. An empty string is still sent as a zero-length
        /// value, and a message without tag 1 reads back as this "" rather than null.
        /// </summary>
        private string _Id = "";
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"Id", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string Id
        {
            get { return _Id; }
            set { _Id = value; }
        }
        private string _Name = "";
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"Name", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string Name
        {
            get { return _Name; }
            set { _Name = value; }
        }
        /// <summary>
        /// Rank is required and travels as wire number 0, 1 or 2. A value outside the three members
        /// throws both when writing and when reading.
        /// </summary>
        private Protos.GuildRank _Rank = Protos.GuildRank.GuildMember;
        [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name = @"Rank", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(Protos.GuildRank.GuildMember)]
        public Protos.GuildRank Rank
        {
            get { return _Rank; }
            set { _Rank = value; }
        }
        /// <summary>
        /// Required, so it is written as a signed varint on every message, even when it is 0. A
        /// negative value takes ten bytes on the wire.
        /// </summary>
        private long _JoinDate = default(long);
        [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name = @"JoinDate", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(long))]
        public long JoinDate
        {
            get { return _JoinDate; }
            set { _JoinDate = value; }
        }
        /// <summary>
        /// Same encoding as JoinDate under tag 5, always present in an encoded member.
        /// </summary>
        private long _LastLoginDate = default(long);
        [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name = @"LastLoginDate", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(long))]
        public long LastLoginDate
        {
            get { return _LastLoginDate; }
            set { _LastLoginDate = value; }
        }
        /// <summary>
        /// Always written under tag 6 as an int32 varint, including when it is 0.
        /// </summary>
        private int _PlayerLevel = default(int);
        [global::ProtoBuf.ProtoMember(6, IsRequired = true, Name = @"PlayerLevel", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int PlayerLevel
        {
            get { return _PlayerLevel; }
            set { _PlayerLevel = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"GuildMessagesRequest")]
    public partial class GuildMessagesRequest : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// Zero counts as not set. The serializer omits tag 1 when this is 0, and a message without
        /// tag 1 reads back as 0, so both sides agree.
        /// </summary>
        private long _LastKnownMessageTime = default(long);
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"LastKnownMessageTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(long))]
        public long LastKnownMessageTime
        {
            get { return _LastKnownMessageTime; }
            set { _LastKnownMessageTime = value; }
        }
        /// <summary>
        /// Both null and "" suppress tag 2 on write. After a round trip, a null text comes back as
        /// this "" initializer.
        /// </summary>
        private string _NewChatText = "";
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"NewChatText", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string NewChatText
        {
            get { return _NewChatText; }
            set { _NewChatText = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"GuildMessagesResponse")]
    public partial class GuildMessagesResponse : global::ProtoBuf.IExtensible
    {
        private Protos.GuildResponseCode _ResponseCode = Protos.GuildResponseCode.RESPONSE_SUCCESS;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"ResponseCode", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(Protos.GuildResponseCode.RESPONSE_SUCCESS)]
        public Protos.GuildResponseCode ResponseCode
        {
            get { return _ResponseCode; }
            set { _ResponseCode = value; }
        }
        /// <summary>
        /// Readonly and exposed without a setter, so Read appends decoded items to this same list.
        /// Decoding into an existing instance therefore adds to the messages already held rather
        /// than replacing them.
        /// </summary>
        private readonly global::System.Collections.Generic.List<Protos.GuildPlayerChat> _ChatMessages = new global::System.Collections.Generic.List<Protos.GuildPlayerChat>();
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"ChatMessages", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<Protos.GuildPlayerChat> ChatMessages
        {
            get { return _ChatMessages; }
        }
        /// <summary>
        /// Filled the same way under tag 3. Each event is its own length-delimited entry, and the
        /// list keeps wire order.
        /// </summary>
        private readonly global::System.Collections.Generic.List<Protos.GuildEventMessage> _EventMessages = new global::System.Collections.Generic.List<Protos.GuildEventMessage>();
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"EventMessages", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<Protos.GuildEventMessage> EventMessages
        {
            get { return _EventMessages; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"GuildPendingJoinRequest")]
    public partial class GuildPendingJoinRequest : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// As in GuildMember, only null suppresses tag 1 on write. A missing tag reads back as "".
        /// </summary>
        private string _Id = "";
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"Id", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string Id
        {
            get { return _Id; }
            set { _Id = value; }
        }
        private string _Name = "";
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"Name", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string Name
        {
            get { return _Name; }
            set { _Name = value; }
        }
        /// <summary>
        /// The serializer writes tags 3 and 4 on every message, including when they hold 0. A
        /// decoded request therefore always carries explicit values for both.
        /// </summary>
        private int _PlayerLevel = default(int);
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"PlayerLevel", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int PlayerLevel
        {
            get { return _PlayerLevel; }
            set { _PlayerLevel = value; }
        }
        private long _RequestDate = default(long);
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name = @"RequestDate", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(long))]
        public long RequestDate
        {
            get { return _RequestDate; }
            set { _RequestDate = value; }
        }
        /// <summary>
        /// Omitted on write when null or "". A missing tag 5 leaves this "" after reading.
        /// </summary>
        private string _ApplicationText = "";
        [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name = @"ApplicationText", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string ApplicationText
        {
            get { return _ApplicationText; }
            set { _ApplicationText = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

}
