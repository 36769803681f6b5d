/*
 * Encodes and decodes the guild protobuf messages with one static Write and one Read overload per
 * type inside the GameSerializer TypeModel. Write emits fields in tag order through ProtoWriter,
 * maps each enum member explicitly to its wire number, wraps nested messages in
 * StartSubItem/EndSubItem pairs and finishes with any stored extension data. Read loops over field
 * headers until ReadFieldHeader returns 0. It creates the instance on the first field it meets (or
 * at the end if there are none), sets scalars, appends repeated items and stashes unknown tags as
 * extension data. Nested types such as GuildData, GuildPlayerChat and GuildEventMessage go through
 * their own overloads, picked by argument type.
 */
using ProtoBuf;
using ProtoBuf.Meta;
using System;
using System.Collections.Generic;

public sealed partial class GameSerializer : TypeModel
{
    #region Protos.GuildInfoResponse
/// <summary>
/// Writes only the body of a GuildInfoResponse. Any length prefix for a nested use is the caller's
/// job, done with StartSubItem as in the GuildData branch below.
/// </summary>
private static void Write(Protos.GuildInfoResponse instance, ProtoWriter dest)
{
    // Exact-type check: an instance of a subclass throws here instead of being written with only
    // the base fields.
    if(instance.GetType() != typeof(Protos.GuildInfoResponse)) TypeModel.ThrowUnexpectedSubtype(typeof(Protos.GuildInfoResponse), instance.GetType());
    // required Protos.GuildResponseCode ResponseCode = 1
    // optional Protos.GuildData GuildData = 2
    ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest);
    // The explicit mapping fixes each member's wire number independent of the enum's numeric
    // values. For example, RESPONSE_NO_GUILD produces header byte 0x08 (tag 1, varint) followed by
    // 0x03.
    switch(instance.ResponseCode)
    {
        case Protos.GuildResponseCode.RESPONSE_SUCCESS:
            ProtoWriter.WriteInt32(0, dest);
            break;
        case Protos.GuildResponseCode.RESPONSE_FAILURE:
            ProtoWriter.WriteInt32(1, dest);
            break;
        case Protos.GuildResponseCode.RESPONSE_NO_PERMISSION:
            ProtoWriter.WriteInt32(2, dest);
            break;
        case Protos.GuildResponseCode.RESPONSE_NO_GUILD:
            ProtoWriter.WriteInt32(3, dest);
            break;
        case Protos.GuildResponseCode.RESPONSE_NO_PLAYERSTATS:
            ProtoWriter.WriteInt32(4, dest);
            break;
        case Protos.GuildResponseCode.RESPONSE_EXCEPTION:
            ProtoWriter.WriteInt32(5, dest);
            break;
        case Protos.GuildResponseCode.RESPONSE_NO_GUILD_NAME:
            ProtoWriter.WriteInt32(6, dest);
            break;
        case Protos.GuildResponseCode.RESPONSE_NO_MEMBERS:
            ProtoWriter.WriteInt32(7, dest);
            break;
        case Protos.GuildResponseCode.RESPONSE_NO_MOTD:
            ProtoWriter.WriteInt32(8, dest);
            break;
        case Protos.GuildResponseCode.RESPONSE_NO_PUBLIC:
            ProtoWriter.WriteInt32(9, dest);
            break;
        case Protos.GuildResponseCode.RESPONSE_NO_JOIN_PASSWORD:
            ProtoWriter.WriteInt32(10, dest);
            break;
        case Protos.GuildResponseCode.RESPONSE_NO_APPLICATION_TEXT:
            ProtoWriter.WriteInt32(11, dest);
            break;
        case Protos.GuildResponseCode.RESPONSE_ALREADY_IN_GUILD:
            ProtoWriter.WriteInt32(12, dest);
            break;
        case Protos.GuildResponseCode.RESPONSE_NO_APPLICATION:
            ProtoWriter.WriteInt32(13, dest);
            break;
        case Protos.GuildResponseCode.RESPONSE_TOO_MANY_APPLICATIONS:
            ProtoWriter.WriteInt32(14, dest);
            break;
        case Protos.GuildResponseCode.RESPONSE_INVALID_INVITE:
            ProtoWriter.WriteInt32(15, dest);
            break;
        case Protos.GuildResponseCode.RESPONSE_NO_APPLICANT:
            ProtoWriter.WriteInt32(16, dest);
            break;
        case Protos.GuildResponseCode.RESPONSE_IN_STASH:
            ProtoWriter.WriteInt32(17, dest);
            break;
        case Protos.GuildResponseCode.RESPONSE_INVALID_PROMOTE:
            ProtoWriter.WriteInt32(18, dest);
            break;
        case Protos.GuildResponseCode.RESPONSE_SAVE_ERROR:
            ProtoWriter.WriteInt32(19, dest);
            break;
        case Protos.GuildResponseCode.RESPONSE_CHARACTER_OFFLINE:
            ProtoWriter.WriteInt32(20, dest);
            break;
        // Any value outside the 21 listed members, such as an out-of-range integer cast to the
        // enum, throws.
        default:
            ProtoWriter.ThrowEnumException(dest, instance.ResponseCode);
            break;
    }
    
    // Tag 2 is emitted only when GuildData is non-null. An absent tag leaves GuildData null when
    // read back.
    if(instance.GuildData != null)
    {
    ProtoWriter.WriteFieldHeader(2, WireType.String, dest);
    // StartSubItem opens a length-delimited frame for the nested message, and EndSubItem with the
    // same token closes it. The pair must match, and no other frame may be left open between them.
    SubItemToken token = ProtoWriter.StartSubItem(instance.GuildData, dest);
        // Resolves to the GuildData overload of Write.
        Write(instance.GuildData, dest);
        ProtoWriter.EndSubItem(token, dest);
    }
    
    // Replays fields that Read stored as extension data, so a message passed through this code
    // keeps tags the schema does not name.
    ProtoWriter.AppendExtensionData(instance, dest);
}
/// <summary>
/// Decodes into instance, or into a new GuildInfoResponse when instance is null. Fields may arrive
/// in any order, and a repeated scalar tag overwrites the earlier value.
/// </summary>
private static Protos.GuildInfoResponse Read(Protos.GuildInfoResponse instance, ProtoReader source)
{
    int num;
    // ReadFieldHeader returns 0 at the end of the current message or sub-item frame, which ends
    // the loop.
    while((num = source.ReadFieldHeader()) > 0)
    {
        switch(num)
        {
            case 1:
            // Lazy creation: the object is built on the first field and registered with the reader
            // through NoteObject before any property is set.
            if(instance == null) ProtoReader.NoteObject(instance = new Protos.GuildInfoResponse(), source);
                {
                int val = source.ReadInt32();
                // Inverse of the write mapping. An integer outside 0..20 throws instead of
                // becoming an unnamed enum value.
                switch(val)
                {
                    case 0: instance.ResponseCode = Protos.GuildResponseCode.RESPONSE_SUCCESS; break;
                    case 1: instance.ResponseCode = Protos.GuildResponseCode.RESPONSE_FAILURE; break;
                    case 2: instance.ResponseCode = Protos.GuildResponseCode.RESPONSE_NO_PERMISSION; break;
                    case 3: instance.ResponseCode = Protos.GuildResponseCode.RESPONSE_NO_GUILD; break;
                    case 4: instance.ResponseCode = Protos.GuildResponseCode.RESPONSE_NO_PLAYERSTATS; break;
                    case 5: instance.ResponseCode = Protos.GuildResponseCode.RESPONSE_EXCEPTION; break;
                    case 6: instance.ResponseCode = Protos.GuildResponseCode.RESPONSE_NO_GUILD_NAME; break;
                    case 7: instance.ResponseCode = Protos.GuildResponseCode.RESPONSE_NO_MEMBERS; break;
                    case 8: instance.ResponseCode = Protos.GuildResponseCode.RESPONSE_NO_MOTD; break;
                    case 9: instance.ResponseCode = Protos.GuildResponseCode.RESPONSE_NO_PUBLIC; break;
                    case 10: instance.ResponseCode = Protos.GuildResponseCode.RESPONSE_NO_JOIN_PASSWORD; break;
                    case 11: instance.ResponseCode = Protos.GuildResponseCode.RESPONSE_NO_APPLICATION_TEXT; break;
                    case 12: instance.ResponseCode = Protos.GuildResponseCode.RESPONSE_ALREADY_IN_GUILD; break;
                    case 13: instance.ResponseCode = Protos.GuildResponseCode.RESPONSE_NO_APPLICATION; break;
                    case 14: instance.ResponseCode = Protos.GuildResponseCode.RESPONSE_TOO_MANY_APPLICATIONS; break;
                    case 15: instance.ResponseCode = Protos.GuildResponseCode.RESPONSE_INVALID_INVITE; break;
                    case 16: instance.ResponseCode = Protos.GuildResponseCode.RESPONSE_NO_APPLICANT; break;
                    case 17: instance.ResponseCode = Protos.GuildResponseCode.RESPONSE_IN_STASH; break;
                    case 18: instance.ResponseCode = Protos.GuildResponseCode.RESPONSE_INVALID_PROMOTE; break;
                    case 19: instance.ResponseCode = Protos.GuildResponseCode.RESPONSE_SAVE_ERROR; break;
                    case 20: instance.ResponseCode = Protos.GuildResponseCode.RESPONSE_CHARACTER_OFFLINE; break;
                    default:
                    source.ThrowEnumException(typeof(Protos.GuildResponseCode), val);
                    break;
                }
                }
                break;
            case 2:
            if(instance == null) ProtoReader.NoteObject(instance = new Protos.GuildInfoResponse(), source);
                {
                SubItemToken token = ProtoReader.StartSubItem(source);
                // Passing the current GuildData lets a second tag 2 in the same stream merge into
                // the existing object instead of replacing it.
                instance.GuildData = Read(instance.GuildData, source);
                ProtoReader.EndSubItem(token, source);
                }
                break;
            default:
                // Unknown tags are copied into the instance's extension object, from which
                // AppendExtensionData in Write emits them again.
                if(instance == null) ProtoReader.NoteObject(instance = new Protos.GuildInfoResponse(), source);
                source.AppendExtensionData(instance);
                break;
        }
    }
    // A message with no fields still yields a fresh instance with default values, so Read never
    // returns null.
    if(instance == null) ProtoReader.NoteObject(instance = new Protos.GuildInfoResponse(), source);
    return instance;
}
#endregion

#region Protos.GuildMember
/// <summary>
/// Writes Id, Name, Rank, JoinDate, LastLoginDate and PlayerLevel under tags 1 to 6, in that order.
/// </summary>
private static void Write(Protos.GuildMember instance, ProtoWriter dest)
{
    if(instance.GetType() != typeof(Protos.GuildMember)) TypeModel.ThrowUnexpectedSubtype(typeof(Protos.GuildMember), instance.GetType());
    // optional string Id = 1
    // optional string Name = 2
    // required Protos.GuildRank Rank = 3
    // required long JoinDate = 4
    // required long LastLoginDate = 5
    // required int PlayerLevel = 6
    if(instance.Id != null)
    {
    // Only null skips tag 1. An empty string is written as a zero-length string.
    ProtoWriter.WriteFieldHeader(1, WireType.String, dest);
        ProtoWriter.WriteString(instance.Id, dest);
    }
    if(instance.Name != null)
    {
    ProtoWriter.WriteFieldHeader(2, WireType.String, dest);
        ProtoWriter.WriteString(instance.Name, dest);
    }
    ProtoWriter.WriteFieldHeader(3, WireType.Variant, dest);
    // Rank maps to the wire as GuildMember 0, GuildOfficer 1 and GuildLeader 2. Any other value
    // throws.
    switch(instance.Rank)
    {
        case Protos.GuildRank.GuildMember:
            ProtoWriter.WriteInt32(0, dest);
            break;
        case Protos.GuildRank.GuildOfficer:
            ProtoWriter.WriteInt32(1, dest);
            break;
        case Protos.GuildRank.GuildLeader:
            ProtoWriter.WriteInt32(2, dest);
            break;
        default:
            ProtoWriter.ThrowEnumException(dest, instance.Rank);
            break;
    }
    
    // The three numeric fields are written unconditionally, even at 0, because they are required.
    // The dates use int64 varints, so a negative date takes ten bytes.
    ProtoWriter.WriteFieldHeader(4, WireType.Variant, dest);
    ProtoWriter.WriteInt64(instance.JoinDate, dest);
    ProtoWriter.WriteFieldHeader(5, WireType.Variant, dest);
    ProtoWriter.WriteInt64(instance.LastLoginDate, dest);
    ProtoWriter.WriteFieldHeader(6, WireType.Variant, dest);
    ProtoWriter.WriteInt32(instance.PlayerLevel, dest);
    
    ProtoWriter.AppendExtensionData(instance, dest);
}
/// <summary>
/// Decodes a GuildMember. Missing tags leave the initial values "" and GuildMember rank, and a
/// duplicate tag replaces the earlier value.
/// </summary>
private static Protos.GuildMember Read(Protos.GuildMember instance, ProtoReader source)
{
    int num;
    while((num = source.ReadFieldHeader()) > 0)
    {
        switch(num)
        {
            case 1:
            if(instance == null) ProtoReader.NoteObject(instance = new Protos.GuildMember(), source);
                instance.Id = source.ReadString();
                break;
            case 2:
            if(instance == null) ProtoReader.NoteObject(instance = new Protos.GuildMember(), source);
                instance.Name = source.ReadString();
                break;
            case 3:
            if(instance == null) ProtoReader.NoteObject(instance = new Protos.GuildMember(), source);
                {
                int val = source.ReadInt32();
                // A rank number above 2, or a negative one, throws instead of being stored.
                switch(val)
                {
                    case 0: instance.Rank = Protos.GuildRank.GuildMember; break;
                    case 1: instance.Rank = Protos.GuildRank.GuildOfficer; break;
                    case 2: instance.Rank = Protos.GuildRank.GuildLeader; break;
                    default:
                    source.ThrowEnumException(typeof(Protos.GuildRank), val);
                    break;
                }
                }
                break;
            case 4:
            if(instance == null) ProtoReader.NoteObject(instance = new Protos.GuildMember(), source);
                instance.JoinDate = source.ReadInt64();
                break;
            case 5:
            if(instance == null) ProtoReader.NoteObject(instance = new Protos.GuildMember(), source);
                instance.LastLoginDate = source.ReadInt64();
                break;
            case 6:
            if(instance == null) ProtoReader.NoteObject(instance = new Protos.GuildMember(), source);
                instance.PlayerLevel = source.ReadInt32();
                break;
            default:
                if(instance == null) ProtoReader.NoteObject(instance = new Protos.GuildMember(), source);
                source.AppendExtensionData(instance);
                break;
        }
    }
    // An empty member message reads as empty Id and Name, GuildMember rank and zero dates and
    // level.
    if(instance == null) ProtoReader.NoteObject(instance = new Protos.GuildMember(), source);
    return instance;
}
#endregion

#region Protos.GuildMessagesRequest
/// <summary>
/// Both fields are optional and skipped at their defaults, so a request with nothing set encodes as
/// zero bytes plus any extension data.
/// </summary>
private static void Write(Protos.GuildMessagesRequest instance, ProtoWriter dest)
{
    if(instance.GetType() != typeof(Protos.GuildMessagesRequest)) TypeModel.ThrowUnexpectedSubtype(typeof(Protos.GuildMessagesRequest), instance.GetType());
    // optional long LastKnownMessageTime = 1
    // optional string NewChatText = 2
    if(instance.LastKnownMessageTime != default(long))
    {
    // Written only when non-zero. For example, 1500 becomes header 0x08 followed by the varint
    // bytes 0xDC 0x0B.
    ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest);
        ProtoWriter.WriteInt64(instance.LastKnownMessageTime, dest);
    }
    // Both null and "" skip tag 2. The reader then leaves NewChatText as "".
    if((instance.NewChatText != null) && (instance.NewChatText != ""))
    {
    ProtoWriter.WriteFieldHeader(2, WireType.String, dest);
        ProtoWriter.WriteString(instance.NewChatText, dest);
    }
    ProtoWriter.AppendExtensionData(instance, dest);
}
/// <summary>
/// Decodes a GuildMessagesRequest. An absent tag 1 leaves 0, which matches what Write omits, so
/// values survive a round trip.
/// </summary>
private static Protos.GuildMessagesRequest Read(Protos.GuildMessagesRequest instance, ProtoReader source)
{
    int num;
    while((num = source.ReadFieldHeader()) > 0)
    {
        switch(num)
        {
            case 1:
            if(instance == null) ProtoReader.NoteObject(instance = new Protos.GuildMessagesRequest(), source);
                instance.LastKnownMessageTime = source.ReadInt64();
                break;
            case 2:
            if(instance == null) ProtoReader.NoteObject(instance = new Protos.GuildMessagesRequest(), source);
                instance.NewChatText = source.ReadString();
                break;
            default:
                if(instance == null) ProtoReader.NoteObject(instance = new Protos.GuildMessagesRequest(), source);
                source.AppendExtensionData(instance);
                break;
        }
    }
    // An empty request reads as time 0 and empty text.
    if(instance == null) ProtoReader.NoteObject(instance = new Protos.GuildMessagesRequest(), source);
    return instance;
}
#endregion

#region Protos.GuildMessagesResponse
/// <summary>
/// Writes the required ResponseCode, then each chat message under tag 2, then each event under tag
/// 3. List order is kept within each tag.
/// </summary>
private static void Write(Protos.GuildMessagesResponse instance, ProtoWriter dest)
{
    if(instance.GetType() != typeof(Protos.GuildMessagesResponse)) TypeModel.ThrowUnexpectedSubtype(typeof(Protos.GuildMessagesResponse), instance.GetType());
    // required Protos.GuildResponseCode ResponseCode = 1
    // repeated Protos.GuildPlayerChat ChatMessages = 2
    // repeated Protos.GuildEventMessage EventMessages = 3
    ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest);
    switch(instance.ResponseCode)
    {
        case Protos.GuildResponseCode.RESPONSE_SUCCESS:
            ProtoWriter.WriteInt32(0, dest);
            break;
        case Protos.GuildResponseCode.RESPONSE_FAILURE:
            ProtoWriter.WriteInt32(1, dest);
            break;
        case Protos.GuildResponseCode.RESPONSE_NO_PERMISSION:
            ProtoWriter.WriteInt32(2, dest);
            break;
        case Protos.GuildResponseCode.RESPONSE_NO_GUILD:
            ProtoWriter.WriteInt32(3, dest);
            break;
        case Protos.GuildResponseCode.RESPONSE_NO_PLAYERSTATS:
            ProtoWriter.WriteInt32(4, dest);
            break;
        case Protos.GuildResponseCode.RESPONSE_EXCEPTION:
            ProtoWriter.WriteInt32(5, dest);
            break;
        case Protos.GuildResponseCode.RESPONSE_NO_GUILD_NAME:
            ProtoWriter.WriteInt32(6, dest);
            break;
        case Protos.GuildResponseCode.RESPONSE_NO_MEMBERS:
            ProtoWriter.WriteInt32(7, dest);
            break;
        case Protos.GuildResponseCode.RESPONSE_NO_MOTD:
            ProtoWriter.WriteInt32(8, dest);
            break;
        case Protos.GuildResponseCode.RESPONSE_NO_PUBLIC:
            ProtoWriter.WriteInt32(9, dest);
            break;
        case Protos.GuildResponseCode.RESPONSE_NO_JOIN_PASSWORD:
            ProtoWriter.WriteInt32(10, dest);
            break;
        case Protos.GuildResponseCode.RESPONSE_NO_APPLICATION_TEXT:
            ProtoWriter.WriteInt32(11, dest);
            break;
        case Protos.GuildResponseCode.RESPONSE_ALREADY_IN_GUILD:
            ProtoWriter.WriteInt32(12, dest);
            break;
        case Protos.GuildResponseCode.RESPONSE_NO_APPLICATION:
            ProtoWriter.WriteInt32(13, dest);
            break;
        case Protos.GuildResponseCode.RESPONSE_TOO_MANY_APPLICATIONS:
            ProtoWriter.WriteInt32(14, dest);
            break;
        case Protos.GuildResponseCode.RESPONSE_INVALID_INVITE:
            ProtoWriter.WriteInt32(15, dest);
            break;
        case Protos.GuildResponseCode.RESPONSE_NO_APPLICANT:
            ProtoWriter.WriteInt32(16, dest);
            break;
        case Protos.GuildResponseCode.RESPONSE_IN_STASH:
            ProtoWriter.WriteInt32(17, dest);
            break;
        case Protos.GuildResponseCode.RESPONSE_INVALID_PROMOTE:
            ProtoWriter.WriteInt32(18, dest);
            break;
        case Protos.GuildResponseCode.RESPONSE_SAVE_ERROR:
            ProtoWriter.WriteInt32(19, dest);
            break;
        case Protos.GuildResponseCode.RESPONSE_CHARACTER_OFFLINE:
            ProtoWriter.WriteInt32(20, dest);
            break;
        default:
            ProtoWriter.ThrowEnumException(dest, instance.ResponseCode);
            break;
    }
    
    // Each list element becomes its own tag-2 field with its own length prefix. An empty list
    // writes nothing.
    if(instance.ChatMessages != null)
    {
        foreach(Protos.GuildPlayerChat childItem in instance.ChatMessages)
        {
            ProtoWriter.WriteFieldHeader(2, WireType.String, dest);
        SubItemToken token = ProtoWriter.StartSubItem(childItem, dest);
            // Resolves to the GuildPlayerChat overload of Write.
            Write(childItem, dest);
            ProtoWriter.EndSubItem(token, dest);
        }
    }
    if(instance.EventMessages != null)
    {
        foreach(Protos.GuildEventMessage childItem in instance.EventMessages)
        {
            ProtoWriter.WriteFieldHeader(3, WireType.String, dest);
        SubItemToken token = ProtoWriter.StartSubItem(childItem, dest);
            // Resolves to the GuildEventMessage overload of Write.
            Write(childItem, dest);
            ProtoWriter.EndSubItem(token, dest);
        }
    }
    
    ProtoWriter.AppendExtensionData(instance, dest);
}
/// <summary>
/// Decodes a GuildMessagesResponse. Repeated entries are appended to the instance's existing lists,
/// so reusing an instance accumulates messages.
/// </summary>
private static Protos.GuildMessagesResponse Read(Protos.GuildMessagesResponse instance, ProtoReader source)
{
    int num;
    while((num = source.ReadFieldHeader()) > 0)
    {
        switch(num)
        {
            case 1:
            if(instance == null) ProtoReader.NoteObject(instance = new Protos.GuildMessagesResponse(), source);
                {
                int val = source.ReadInt32();
                switch(val)
                {
                    case 0: instance.ResponseCode = Protos.GuildResponseCode.RESPONSE_SUCCESS; break;
                    case 1: instance.ResponseCode = Protos.GuildResponseCode.RESPONSE_FAILURE; break;
                    case 2: instance.ResponseCode = Protos.GuildResponseCode.RESPONSE_NO_PERMISSION; break;
                    case 3: instance.ResponseCode = Protos.GuildResponseCode.RESPONSE_NO_GUILD; break;
                    case 4: instance.ResponseCode = Protos.GuildResponseCode.RESPONSE_NO_PLAYERSTATS; break;
                    case 5: instance.ResponseCode = Protos.GuildResponseCode.RESPONSE_EXCEPTION; break;
                    case 6: instance.ResponseCode = Protos.GuildResponseCode.RESPONSE_NO_GUILD_NAME; break;
                    case 7: instance.ResponseCode = Protos.GuildResponseCode.RESPONSE_NO_MEMBERS; break;
                    case 8: instance.ResponseCode = Protos.GuildResponseCode.RESPONSE_NO_MOTD; break;
                    case 9: instance.ResponseCode = Protos.GuildResponseCode.RESPONSE_NO_PUBLIC; break;
                    case 10: instance.ResponseCode = Protos.GuildResponseCode.RESPONSE_NO_JOIN_PASSWORD; break;
                    case 11: instance.ResponseCode = Protos.GuildResponseCode.RESPONSE_NO_APPLICATION_TEXT; break;
                    case 12: instance.ResponseCode = Protos.GuildResponseCode.RESPONSE_ALREADY_IN_GUILD; break;
                    case 13: instance.ResponseCode = Protos.GuildResponseCode.RESPONSE_NO_APPLICATION; break;
                    case 14: instance.ResponseCode = Protos.GuildResponseCode.RESPONSE_TOO_MANY_APPLICATIONS; break;
                    case 15: instance.ResponseCode = Protos.GuildResponseCode.RESPONSE_INVALID_INVITE; break;
                    case 16: instance.ResponseCode = Protos.GuildResponseCode.RESPONSE_NO_APPLICANT; break;
                    case 17: instance.ResponseCode = Protos.GuildResponseCode.RESPONSE_IN_STASH; break;
                    case 18: instance.ResponseCode = Protos.GuildResponseCode.RESPONSE_INVALID_PROMOTE; break;
                    case 19: instance.ResponseCode = Protos.GuildResponseCode.RESPONSE_SAVE_ERROR; break;
                    case 20: instance.ResponseCode = Protos.GuildResponseCode.RESPONSE_CHARACTER_OFFLINE; break;
                    default:
                    source.ThrowEnumException(typeof(Protos.GuildResponseCode), val);
                    break;
                }
                }
                break;
            case 2:
            if(instance == null) ProtoReader.NoteObject(instance = new Protos.GuildMessagesResponse(), source);
            {
            // tmp is the instance's own list, so each Add below puts items straight into
            // ChatMessages.
            var tmp = instance.ChatMessages;
            if(tmp == null) tmp = new List<Protos.GuildPlayerChat>();
            // Remembers the current tag so the inner loop keeps consuming consecutive entries with
            // the same tag.
            int field = source.FieldNumber;
            // TryReadFieldHeader consumes the next header only if it matches field. With tags
            // 2,2,3,2 on the wire, this loop reads two chats and stops at 3. Case 3 handles the
            // event, and the outer loop then re-enters case 2 for the last chat, leaving three
            // chats in wire order.
            do
            {
                SubItemToken token = ProtoReader.StartSubItem(source);
                // Passing default (null) makes the GuildPlayerChat overload create a fresh object
                // for every entry.
                Protos.GuildPlayerChat item = Read(default(Protos.GuildPlayerChat), source);
                ProtoReader.EndSubItem(token, source);
                tmp.Add(item);
            } while(source.TryReadFieldHeader(field));
                
            }
                break;
            case 3:
            if(instance == null) ProtoReader.NoteObject(instance = new Protos.GuildMessagesResponse(), source);
            {
            // Events fill EventMessages the same way as chats, under tag 3.
            var tmp = instance.EventMessages;
            if(tmp == null) tmp = new List<Protos.GuildEventMessage>();
            int field = source.FieldNumber;
            do
            {
                SubItemToken token = ProtoReader.StartSubItem(source);
                Protos.GuildEventMessage item = Read(default(Protos.GuildEventMessage), source);
                ProtoReader.EndSubItem(token, source);
                tmp.Add(item);
            } while(source.TryReadFieldHeader(field));
                
            }
                break;
            default:
                if(instance == null) ProtoReader.NoteObject(instance = new Protos.GuildMessagesResponse(), source);
                source.AppendExtensionData(instance);
                break;
        }
    }
    // An empty response reads as RESPONSE_SUCCESS with both lists empty.
    if(instance == null) ProtoReader.NoteObject(instance = new Protos.GuildMessagesResponse(), source);
    return instance;
}
#endregion

#region Protos.GuildPendingJoinRequest
/// <summary>
/// Writes the five join-request fields under tags 1 to 5. Only Id, Name and ApplicationText are
/// conditional.
/// </summary>
private static void Write(Protos.GuildPendingJoinRequest instance, ProtoWriter dest)
{
    if(instance.GetType() != typeof(Protos.GuildPendingJoinRequest)) TypeModel.ThrowUnexpectedSubtype(typeof(Protos.GuildPendingJoinRequest), instance.GetType());
    // optional string Id = 1
    // optional string Name = 2
    // optional int PlayerLevel = 3
    // optional long RequestDate = 4
    // optional string ApplicationText = 5
    if(instance.Id != null)
    {
    // Only null skips Id or Name. An empty string is still written.
    ProtoWriter.WriteFieldHeader(1, WireType.String, dest);
        ProtoWriter.WriteString(instance.Id, dest);
    }
    if(instance.Name != null)
    {
    ProtoWriter.WriteFieldHeader(2, WireType.String, dest);
        ProtoWriter.WriteString(instance.Name, dest);
    }
    // PlayerLevel and RequestDate are written even when 0, so every encoded request carries tags 3
    // and 4.
    ProtoWriter.WriteFieldHeader(3, WireType.Variant, dest);
    ProtoWriter.WriteInt32(instance.PlayerLevel, dest);
    ProtoWriter.WriteFieldHeader(4, WireType.Variant, dest);
    ProtoWriter.WriteInt64(instance.RequestDate, dest);
    // Both null and "" skip tag 5, matching the "" initial value that Read leaves when the tag is
    // absent.
    if((instance.ApplicationText != null) && (instance.ApplicationText != ""))
    {
    ProtoWriter.WriteFieldHeader(5, WireType.String, dest);
        ProtoWriter.WriteString(instance.ApplicationText, dest);
    }
    ProtoWriter.AppendExtensionData(instance, dest);
}
/// <summary>
/// Decodes a GuildPendingJoinRequest. Fields can arrive in any order, and a later duplicate tag
/// overwrites the earlier value.
/// </summary>
private static Protos.GuildPendingJoinRequest Read(Protos.GuildPendingJoinRequest instance, ProtoReader source)
{
    int num;
    while((num = source.ReadFieldHeader()) > 0)
    {
        switch(num)
        {
            case 1:
            if(instance == null) ProtoReader.NoteObject(instance = new Protos.GuildPendingJoinRequest(), source);
                instance.Id = source.ReadString();
                break;
            case 2:
            if(instance == null) ProtoReader.NoteObject(instance = new Protos.GuildPendingJoinRequest(), source);
                instance.Name = source.ReadString();
                break;
            case 3:
            if(instance == null) ProtoReader.NoteObject(instance = new Protos.GuildPendingJoinRequest(), source);
                instance.PlayerLevel = source.ReadInt32();
                break;
            case 4:
            if(instance == null) ProtoReader.NoteObject(instance = new Protos.GuildPendingJoinRequest(), source);
                instance.RequestDate = source.ReadInt64();
                break;
            case 5:
            if(instance == null) ProtoReader.NoteObject(instance = new Protos.GuildPendingJoinRequest(), source);
                instance.ApplicationText = source.ReadString();
                break;
            default:
                if(instance == null) ProtoReader.NoteObject(instance = new Protos.GuildPendingJoinRequest(), source);
                source.AppendExtensionData(instance);
                break;
        }
    }
    // An empty message reads as empty strings and zero level and date.
    if(instance == null) ProtoReader.NoteObject(instance = new Protos.GuildPendingJoinRequest(), source);
    return instance;
}
#endregion
}
