/*
 * Reads and writes protobuf wire data for RawAssetManifestRecord and for the refresh-transaction,
 * remove-fortify and remove-player request and response messages, as per-type static routines
 * inside a protobuf-net TypeModel. Each Write shown checks the exact runtime type, emits its known
 * fields by field number, then appends any unknown fields kept on the object. Each Read loops over
 * field headers until the reader reports the end, creates its target only when needed, and merges
 * values into it. Nested messages are framed with StartSubItem/EndSubItem and handed to their own
 * Read/Write overloads in this partial class. GuildResponseCode goes through mirrored switches, so
 * both tables must match.
 */
using System;

using ProtoBuf;
using ProtoBuf.Meta;
public sealed partial class GameSerializer : TypeModel {
    /// <summary>
    /// Decodes a RawAssetManifestRecord: fields 1 to 5 map to Name, Version, Size, Shared and Rank.
    /// If a record is passed in, the stream is merged into it and the same instance is returned; if
    /// null is passed, a new one is created. A field that appears twice takes its last value.
    /// </summary>
    private static global::Protos.RawAssetManifestRecord Read(global::Protos.RawAssetManifestRecord record, ProtoReader reader) {
        int field;
        // ReadFieldHeader returns 0 at the end of the current message or sub-item, which ends the
        // loop; a positive result is the field number of the next value.
        while ((field = reader.ReadFieldHeader()) > 0) {
            switch (field) {
                case 1:
                    // The instance is created on the first field seen, not before the loop, so a
                    // caller-supplied record is reused; NoteObject registers it with the reader
                    // before any value is stored in it, and each case repeats this because any
                    // field may arrive first.
                    if (record == null) {
                        global::Protos.RawAssetManifestRecord created = new global::Protos.RawAssetManifestRecord();
                        ProtoReader.NoteObject(created, reader);
                        record = created;
                    }
                    global::Protos.RawAssetManifestRecord target = record;
                    string name=reader.ReadString();
                    // A null string leaves the existing Name unchanged rather than clearing it, so
                    // merging into a record that already has a name keeps it unless a new value is
                    // read.
                    if(name!=null) {target.Name=name;}
                    break;
                case 2:
                    if (record == null) {
                        global::Protos.RawAssetManifestRecord created = new global::Protos.RawAssetManifestRecord();
                        ProtoReader.NoteObject(created, reader);
                        record = created;
                    }
                    // Version, Size and Rank are read as protobuf int32 varints; a value absent
                    // from the stream leaves the property as it already was.
                    record.Version=reader.ReadInt32();
                    break;
                case 3:
                    if (record == null) {
                        global::Protos.RawAssetManifestRecord created = new global::Protos.RawAssetManifestRecord();
                        ProtoReader.NoteObject(created, reader);
                        record = created;
                    }
                    record.Size=reader.ReadInt32();
                    break;
                case 4:
                    if (record == null) {
                        global::Protos.RawAssetManifestRecord created = new global::Protos.RawAssetManifestRecord();
                        ProtoReader.NoteObject(created, reader);
                        record = created;
                    }
                    // Shared is a varint read as a boolean, where any nonzero value gives true.
                    record.Shared=reader.ReadBoolean();
                    break;
                case 5:
                    if (record == null) {
                        global::Protos.RawAssetManifestRecord created = new global::Protos.RawAssetManifestRecord();
                        ProtoReader.NoteObject(created, reader);
                        record = created;
                    }
                    record.Rank=reader.ReadInt32();
                    break;
                default:
                    if (record == null) {
                        global::Protos.RawAssetManifestRecord created = new global::Protos.RawAssetManifestRecord();
                        ProtoReader.NoteObject(created, reader);
                        record = created;
                    }
                    // Unrecognised field numbers are kept in the record's extension data instead
                    // of being dropped, so a later Write that appends extension data can emit them
                    // again.
                    reader.AppendExtensionData(record);
                    break;
            }
        }
        // An empty message, or a sub-item with no fields, still yields a registered, non-null
        // instance, so callers never receive null from this method.
        if (record == null) {
            global::Protos.RawAssetManifestRecord empty = new global::Protos.RawAssetManifestRecord();
            ProtoReader.NoteObject(empty, reader);
            record = empty;
        }
        return record;
    }
    /// <summary>
    /// RefreshTransactionRequest has no declared fields, so the only bytes this writes are whatever
    /// unknown fields were kept on the object when it was read.
    /// </summary>
    private static void Write(global::Protos.RefreshTransactionRequest request, ProtoWriter writer) {
        // The exact-type check throws for a subclass, because this routine knows only the fields
        // of the declared type and would silently drop any extra state a subtype adds.
        if (request.GetType() != typeof(global::Protos.RefreshTransactionRequest)){ TypeModel.ThrowUnexpectedSubtype(typeof(global::Protos.RefreshTransactionRequest), request.GetType()); }
        ProtoWriter.AppendExtensionData(request, writer);
    }
    /// <summary>
    /// Because the message has no known fields, every field number goes to extension data; for
    /// example, a stream holding fields 1 and 7 yields an instance whose extension data holds both.
    /// </summary>
    private static global::Protos.RefreshTransactionRequest Read(global::Protos.RefreshTransactionRequest request, ProtoReader reader) {
        int field;
        while ((field = reader.ReadFieldHeader()) > 0) {
            if (request == null) {
                global::Protos.RefreshTransactionRequest created = new global::Protos.RefreshTransactionRequest();
                ProtoReader.NoteObject(created, reader);
                request = created;
            }
            // The creation check sits inside the loop so an instance exists before the first field
            // is stored; on an empty stream the post-loop check creates it instead.
            reader.AppendExtensionData(request);
        }
        if (request == null) {
            global::Protos.RefreshTransactionRequest empty = new global::Protos.RefreshTransactionRequest();
            ProtoReader.NoteObject(empty, reader);
            request = empty;
        }
        return request;
    }
    /// <summary>
    /// Writes up to four fields: the nested Inventory as field 1, then three 64-bit times as fields
    /// 2 to 4, each skipped when zero, followed by any kept unknown fields.
    /// </summary>
    private static void Write(global::Protos.RefreshTransactionResponse response, ProtoWriter writer) {
        if (response.GetType() != typeof(global::Protos.RefreshTransactionResponse)){ TypeModel.ThrowUnexpectedSubtype(typeof(global::Protos.RefreshTransactionResponse), response.GetType()); }
        global::Protos.Inventory inventory = response.Inventory;
        if (inventory != null) {
            // WireType.String marks a length-delimited value; the header byte for field 1 is (1 <<
            // 3) | 2 = 10, and StartSubItem/EndSubItem supply the byte length of the Inventory
            // written between them.
            ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
            SubItemToken token = ProtoWriter.StartSubItem(inventory, writer);
            Write(inventory, writer);
            ProtoWriter.EndSubItem(token, writer);
        }
        long serverTime = response.CurrentServerTime;
        // Zero is treated as the default and omitted, so for example CurrentServerTime 0 with
        // StaminaFullTime 5 writes no field 2, then header byte (3 << 3) | 0 = 24 followed by
        // varint 5.
        if (serverTime != 0) {
            ProtoWriter.WriteFieldHeader(2, WireType.Variant, writer);
            ProtoWriter.WriteInt64(serverTime, writer);
        }
        long staminaTime = response.StaminaFullTime;
        if (staminaTime != 0) {
            ProtoWriter.WriteFieldHeader(3, WireType.Variant, writer);
            ProtoWriter.WriteInt64(staminaTime, writer);
        }
        long energyTime = response.EnergyFullTime;
        if (energyTime != 0) {
            ProtoWriter.WriteFieldHeader(4, WireType.Variant, writer);
            ProtoWriter.WriteInt64(energyTime, writer);
        }
        // Extension data is appended last, after the known fields, so fields kept from an earlier
        // read travel on unchanged.
        ProtoWriter.AppendExtensionData(response, writer);
    }
    /// <summary>
    /// Decodes a RefreshTransactionResponse, merging into the given instance when one is passed; an
    /// omitted time field, such as a zero that the writer skipped, leaves the property untouched.
    /// </summary>
    private static global::Protos.RefreshTransactionResponse Read(global::Protos.RefreshTransactionResponse response, ProtoReader reader) {
        int field;
        while ((field = reader.ReadFieldHeader()) > 0) {
            switch (field) {
                case 1:
                    if (response == null) {
                        global::Protos.RefreshTransactionResponse created = new global::Protos.RefreshTransactionResponse();
                        ProtoReader.NoteObject(created, reader);
                        response = created;
                    }
                    global::Protos.RefreshTransactionResponse target = response;
                    // The existing Inventory is passed into the nested Read so repeated field-1
                    // occurrences merge into one object instead of replacing it; with no existing
                    // value, the nested Read creates one.
                    global::Protos.Inventory current = response.Inventory;
                    // StartSubItem limits the reader to the length-prefixed Inventory bytes, and
                    // EndSubItem must follow the nested Read so outer reading resumes at the right
                    // position.
                    SubItemToken token = ProtoReader.StartSubItem(reader);
                    global::Protos.Inventory inventory=Read(current,reader);
                    ProtoReader.EndSubItem(token, reader);
                    // The property is reassigned only with a non-null result, so an existing
                    // Inventory is never cleared by this step.
                    if(inventory!=null) {target.Inventory=inventory;}
                    break;
                case 2:
                    if (response == null) {
                        global::Protos.RefreshTransactionResponse created = new global::Protos.RefreshTransactionResponse();
                        ProtoReader.NoteObject(created, reader);
                        response = created;
                    }
                    // Each of the three time fields is read as a signed 64-bit varint into its
                    // matching property.
                    response.CurrentServerTime=reader.ReadInt64();
                    break;
                case 3:
                    if (response == null) {
                        global::Protos.RefreshTransactionResponse created = new global::Protos.RefreshTransactionResponse();
                        ProtoReader.NoteObject(created, reader);
                        response = created;
                    }
                    response.StaminaFullTime=reader.ReadInt64();
                    break;
                case 4:
                    if (response == null) {
                        global::Protos.RefreshTransactionResponse created = new global::Protos.RefreshTransactionResponse();
                        ProtoReader.NoteObject(created, reader);
                        response = created;
                    }
                    response.EnergyFullTime=reader.ReadInt64();
                    break;
                default:
                    if (response == null) {
                        global::Protos.RefreshTransactionResponse created = new global::Protos.RefreshTransactionResponse();
                        ProtoReader.NoteObject(created, reader);
                        response = created;
                    }
                    reader.AppendExtensionData(response);
                    break;
            }
        }
        if (response == null) {
            global::Protos.RefreshTransactionResponse empty = new global::Protos.RefreshTransactionResponse();
            ProtoReader.NoteObject(empty, reader);
            response = empty;
        }
        return response;
    }
    /// <summary>
    /// Writes UnitId as field 1 when it is not null and FortifyIndex as field 2 in every case, then
    /// kept unknown fields.
    /// </summary>
    private static void Write(global::Protos.RemoveFortifyRequest request, ProtoWriter writer) {
        if (request.GetType() != typeof(global::Protos.RemoveFortifyRequest)){ TypeModel.ThrowUnexpectedSubtype(typeof(global::Protos.RemoveFortifyRequest), request.GetType()); }
        string unitId = request.UnitId;
        if (unitId != null) {
            ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
            ProtoWriter.WriteString(unitId,writer); }
        int fortifyIndex = request.FortifyIndex;
        // Unlike the zero checks in the refresh response, FortifyIndex is written even when it is
        // 0, so index 0 produces header byte 16 followed by a single zero byte.
        ProtoWriter.WriteFieldHeader(2, WireType.Variant, writer);
        ProtoWriter.WriteInt32(fortifyIndex, writer);
        ProtoWriter.AppendExtensionData(request, writer);
    }
    /// <summary>
    /// Decodes a RemoveFortifyRequest; a null UnitId read leaves any existing value, and
    /// FortifyIndex takes the last int32 seen for field 2.
    /// </summary>
    private static global::Protos.RemoveFortifyRequest Read(global::Protos.RemoveFortifyRequest request, ProtoReader reader) {
        int field;
        while ((field = reader.ReadFieldHeader()) > 0) {
            switch (field) {
                case 1:
                    if (request == null) {
                        global::Protos.RemoveFortifyRequest created = new global::Protos.RemoveFortifyRequest();
                        ProtoReader.NoteObject(created, reader);
                        request = created;
                    }
                    global::Protos.RemoveFortifyRequest target = request;
                    string unitId=reader.ReadString();
                    if(unitId!=null) {target.UnitId=unitId;}
                    break;
                case 2:
                    if (request == null) {
                        global::Protos.RemoveFortifyRequest created = new global::Protos.RemoveFortifyRequest();
                        ProtoReader.NoteObject(created, reader);
                        request = created;
                    }
                    // FortifyIndex is read as a plain int32 varint with no range check here, so a
                    // negative or out-of-range index passes through to the caller.
                    request.FortifyIndex=reader.ReadInt32();
                    break;
                default:
                    if (request == null) {
                        global::Protos.RemoveFortifyRequest created = new global::Protos.RemoveFortifyRequest();
                        ProtoReader.NoteObject(created, reader);
                        request = created;
                    }
                    reader.AppendExtensionData(request);
                    break;
            }
        }
        if (request == null) {
            global::Protos.RemoveFortifyRequest empty = new global::Protos.RemoveFortifyRequest();
            ProtoReader.NoteObject(empty, reader);
            request = empty;
        }
        return request;
    }
    /// <summary>
    /// Writes the nested GetRosterResponse as field 1 only when present, and GemsChange as field 2
    /// in every case, then kept unknown fields.
    /// </summary>
    private static void Write(global::Protos.RemoveFortifyResponse response, ProtoWriter writer) {
        if (response.GetType() != typeof(global::Protos.RemoveFortifyResponse)){ TypeModel.ThrowUnexpectedSubtype(typeof(global::Protos.RemoveFortifyResponse), response.GetType()); }
        global::Protos.GetRosterResponse roster = response.Response;
        if (roster != null) {
            ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
            SubItemToken token = ProtoWriter.StartSubItem(roster, writer);
            Write(roster, writer);
            ProtoWriter.EndSubItem(token, writer);
        }
        int gemsChange = response.GemsChange;
        // GemsChange is written even when zero; a negative value such as -5 takes ten bytes under
        // the protobuf int32 varint rule, while 5 takes one.
        ProtoWriter.WriteFieldHeader(2, WireType.Variant, writer);
        ProtoWriter.WriteInt32(gemsChange, writer);
        ProtoWriter.AppendExtensionData(response, writer);
    }
    /// <summary>
    /// Decodes a RemoveFortifyResponse, merging the nested roster through its own Read overload and
    /// reading GemsChange as a signed int32.
    /// </summary>
    private static global::Protos.RemoveFortifyResponse Read(global::Protos.RemoveFortifyResponse response, ProtoReader reader) {
        int field;
        while ((field = reader.ReadFieldHeader()) > 0) {
            switch (field) {
                case 1:
                    if (response == null) {
                        global::Protos.RemoveFortifyResponse created = new global::Protos.RemoveFortifyResponse();
                        ProtoReader.NoteObject(created, reader);
                        response = created;
                    }
                    global::Protos.RemoveFortifyResponse target = response;
                    // Passing the current roster lets a second field-1 block merge into the same
                    // object; without an existing value, the nested Read supplies a new one.
                    global::Protos.GetRosterResponse current = response.Response;
                    SubItemToken token = ProtoReader.StartSubItem(reader);
                    global::Protos.GetRosterResponse roster=Read(current,reader);
                    ProtoReader.EndSubItem(token, reader);
                    if(roster!=null) {target.Response=roster;}
                    break;
                case 2:
                    if (response == null) {
                        global::Protos.RemoveFortifyResponse created = new global::Protos.RemoveFortifyResponse();
                        ProtoReader.NoteObject(created, reader);
                        response = created;
                    }
                    response.GemsChange=reader.ReadInt32();
                    break;
                default:
                    if (response == null) {
                        global::Protos.RemoveFortifyResponse created = new global::Protos.RemoveFortifyResponse();
                        ProtoReader.NoteObject(created, reader);
                        response = created;
                    }
                    reader.AppendExtensionData(response);
                    break;
            }
        }
        if (response == null) {
            global::Protos.RemoveFortifyResponse empty = new global::Protos.RemoveFortifyResponse();
            ProtoReader.NoteObject(empty, reader);
            response = empty;
        }
        return response;
    }
    /// <summary>
    /// Writes PlayerId as field 1 when not null, so a null PlayerId produces only extension data
    /// and a message that may be empty.
    /// </summary>
    private static void Write(global::Protos.RemovePlayerRequest request, ProtoWriter writer) {
        if (request.GetType() != typeof(global::Protos.RemovePlayerRequest)){ TypeModel.ThrowUnexpectedSubtype(typeof(global::Protos.RemovePlayerRequest), request.GetType()); }
        string playerId = request.PlayerId;
        if (playerId != null) {
            ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
            ProtoWriter.WriteString(playerId,writer); }
        ProtoWriter.AppendExtensionData(request, writer);
    }
    /// <summary>
    /// Decodes a RemovePlayerRequest; an empty stream returns a new instance whose PlayerId is
    /// whatever the type's constructor leaves.
    /// </summary>
    private static global::Protos.RemovePlayerRequest Read(global::Protos.RemovePlayerRequest request, ProtoReader reader) {
        int field;
        while ((field = reader.ReadFieldHeader()) > 0) {
            switch (field) {
                case 1:
                    if (request == null) {
                        global::Protos.RemovePlayerRequest created = new global::Protos.RemovePlayerRequest();
                        ProtoReader.NoteObject(created, reader);
                        request = created;
                    }
                    global::Protos.RemovePlayerRequest target = request;
                    string playerId=reader.ReadString();
                    if(playerId!=null) {target.PlayerId=playerId;}
                    break;
                default:
                    if (request == null) {
                        global::Protos.RemovePlayerRequest created = new global::Protos.RemovePlayerRequest();
                        ProtoReader.NoteObject(created, reader);
                        request = created;
                    }
                    reader.AppendExtensionData(request);
                    break;
            }
        }
        if (request == null) {
            global::Protos.RemovePlayerRequest empty = new global::Protos.RemovePlayerRequest();
            ProtoReader.NoteObject(empty, reader);
            request = empty;
        }
        return request;
    }
    /// <summary>
    /// Writes ResponseCode as field 1 in every case, including SUCCESS, then GuildData as
    /// length-delimited field 2 when it is not null.
    /// </summary>
    private static void Write(global::Protos.RemovePlayerResponse response, ProtoWriter writer) {
        if (response.GetType() != typeof(global::Protos.RemovePlayerResponse)){ TypeModel.ThrowUnexpectedSubtype(typeof(global::Protos.RemovePlayerResponse), response.GetType()); }
        global::Protos.GuildResponseCode code = response.ResponseCode;
        // The header is written before the switch, so an enum value with no case reaches
        // ThrowEnumException after the header is already in the output.
        ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
        // Each named code is mapped to a fixed wire number rather than cast, so the wire value
        // depends only on this table; for example GUILD_NOT_FOUND writes 11.
        switch (code) {
            case global::Protos.GuildResponseCode.SUCCESS: ProtoWriter.WriteInt32(0,writer); break;
            case global::Protos.GuildResponseCode.NO_SUCH_PLAYER: ProtoWriter.WriteInt32(1,writer); break;
            case global::Protos.GuildResponseCode.PLAYER_NOT_IN_YOUR_GUILD: ProtoWriter.WriteInt32(2,writer); break;
            case global::Protos.GuildResponseCode.PLAYER_IN_ANOTHER_GUILD: ProtoWriter.WriteInt32(3,writer); break;
            case global::Protos.GuildResponseCode.WRONG_GUILD_PASSCODE: ProtoWriter.WriteInt32(4,writer); break;
            case global::Protos.GuildResponseCode.INSUFFICIENT_PERMISSIONS: ProtoWriter.WriteInt32(5,writer); break;
            case global::Protos.GuildResponseCode.GUILD_IS_FULL: ProtoWriter.WriteInt32(6,writer); break;
            case global::Protos.GuildResponseCode.FACEBOOK_ACCOUNT_ALREADY_LINKED: ProtoWriter.WriteInt32(7,writer); break;
            case global::Protos.GuildResponseCode.INVALID_GUILD_PASSCODE: ProtoWriter.WriteInt32(8,writer); break;
            case global::Protos.GuildResponseCode.DISPLAY_NAME_REJECTED: ProtoWriter.WriteInt32(9,writer); break;
            case global::Protos.GuildResponseCode.PLAYER_ALREADY_EXISTS: ProtoWriter.WriteInt32(10,writer); break;
            case global::Protos.GuildResponseCode.GUILD_NOT_FOUND: ProtoWriter.WriteInt32(11,writer); break;
            case global::Protos.GuildResponseCode.FACEBOOK_URL_REJECTED: ProtoWriter.WriteInt32(12,writer); break;
            case global::Protos.GuildResponseCode.DEVICE_HASH_ALREADY_EXISTS: ProtoWriter.WriteInt32(13,writer); break;
            case global::Protos.GuildResponseCode.GUILD_REPLACED: ProtoWriter.WriteInt32(14,writer); break;
            case global::Protos.GuildResponseCode.GUEST_ACCOUNTS_NOT_ENABLED: ProtoWriter.WriteInt32(15,writer); break;
            case global::Protos.GuildResponseCode.GUILD_NAME_EXISTS: ProtoWriter.WriteInt32(16,writer); break;
            case global::Protos.GuildResponseCode.GUILD_NAME_REJECTED: ProtoWriter.WriteInt32(17,writer); break;
            case global::Protos.GuildResponseCode.AUTHS_MISMATCH: ProtoWriter.WriteInt32(18,writer); break;
            case global::Protos.GuildResponseCode.INVALID_PLAYER_NAME: ProtoWriter.WriteInt32(19,writer); break;
            case global::Protos.GuildResponseCode.INVALID_GUILD_NAME: ProtoWriter.WriteInt32(20,writer); break;
            // An enum value outside the 21 listed names, such as one made by casting an arbitrary
            // integer, is reported through ThrowEnumException instead of being written.
            default: ProtoWriter.ThrowEnumException(writer, code); break;
        }
        // GuildData is serialized by its own Write overload inside a length-prefixed sub-item.
        global::Protos.GuildData guildData = response.GuildData;
        if (guildData != null) {
            ProtoWriter.WriteFieldHeader(2, WireType.String, writer);
            SubItemToken token = ProtoWriter.StartSubItem(guildData, writer);
            Write(guildData, writer);
            ProtoWriter.EndSubItem(token, writer);
        }
        ProtoWriter.AppendExtensionData(response, writer);
    }
    /// <summary>
    /// Decodes a RemovePlayerResponse; field 1 is turned back into GuildResponseCode through a
    /// switch that mirrors the one in Write.
    /// </summary>
    private static global::Protos.RemovePlayerResponse Read(global::Protos.RemovePlayerResponse response, ProtoReader reader) {
        // The local starts at the enum default and is overwritten for each field-1 occurrence
        // before it is stored.
        global::Protos.GuildResponseCode code=default(global::Protos.GuildResponseCode);
        int field;
        while ((field = reader.ReadFieldHeader()) > 0) {
            switch (field) {
                case 1:
                    if (response == null) {
                        global::Protos.RemovePlayerResponse created = new global::Protos.RemovePlayerResponse();
                        ProtoReader.NoteObject(created, reader);
                        response = created;
                    }
                    global::Protos.RemovePlayerResponse target = response;
                    // The wire number is read as int32 and matched exactly, so 11 becomes
                    // GUILD_NOT_FOUND and 0 becomes SUCCESS.
                    int value = reader.ReadInt32();
                    switch (value) {
                        case 0: code=global::Protos.GuildResponseCode.SUCCESS; break;
                        case 1: code=global::Protos.GuildResponseCode.NO_SUCH_PLAYER; break;
                        case 2: code=global::Protos.GuildResponseCode.PLAYER_NOT_IN_YOUR_GUILD; break;
                        case 3: code=global::Protos.GuildResponseCode.PLAYER_IN_ANOTHER_GUILD; break;
                        case 4: code=global::Protos.GuildResponseCode.WRONG_GUILD_PASSCODE; break;
                        case 5: code=global::Protos.GuildResponseCode.INSUFFICIENT_PERMISSIONS; break;
                        case 6: code=global::Protos.GuildResponseCode.GUILD_IS_FULL; break;
                        case 7: code=global::Protos.GuildResponseCode.FACEBOOK_ACCOUNT_ALREADY_LINKED; break;
                        case 8: code=global::Protos.GuildResponseCode.INVALID_GUILD_PASSCODE; break;
                        case 9: code=global::Protos.GuildResponseCode.DISPLAY_NAME_REJECTED; break;
                        case 10: code=global::Protos.GuildResponseCode.PLAYER_ALREADY_EXISTS; break;
                        case 11: code=global::Protos.GuildResponseCode.GUILD_NOT_FOUND; break;
                        case 12: code=global::Protos.GuildResponseCode.FACEBOOK_URL_REJECTED; break;
                        case 13: code=global::Protos.GuildResponseCode.DEVICE_HASH_ALREADY_EXISTS; break;
                        case 14: code=global::Protos.GuildResponseCode.GUILD_REPLACED; break;
                        case 15: code=global::Protos.GuildResponseCode.GUEST_ACCOUNTS_NOT_ENABLED; break;
                        case 16: code=global::Protos.GuildResponseCode.GUILD_NAME_EXISTS; break;
                        case 17: code=global::Protos.GuildResponseCode.GUILD_NAME_REJECTED; break;
                        case 18: code=global::Protos.GuildResponseCode.AUTHS_MISMATCH; break;
                        case 19: code=global::Protos.GuildResponseCode.INVALID_PLAYER_NAME; break;
                        case 20: code=global::Protos.GuildResponseCode.INVALID_GUILD_NAME; break;
                        // A number with no entry, such as 21, goes to ThrowEnumException instead
                        // of being stored as an unnamed enum value.
                        default: reader.ThrowEnumException(typeof(global::Protos.GuildResponseCode), value); break;
                    }
                    // The code is assigned after each field-1 read, so if the field repeats, the
                    // last value wins.
                    target.ResponseCode=code;
                    break;
                case 2:
                    if (response == null) {
                        global::Protos.RemovePlayerResponse created = new global::Protos.RemovePlayerResponse();
                        ProtoReader.NoteObject(created, reader);
                        response = created;
                    }
                    global::Protos.RemovePlayerResponse dataTarget = response;
                    // The existing GuildData is passed in so a repeated field 2 merges into it; a
                    // null result leaves the property unchanged.
                    global::Protos.GuildData current = response.GuildData;
                    SubItemToken token = ProtoReader.StartSubItem(reader);
                    global::Protos.GuildData guildData=Read(current,reader);
                    ProtoReader.EndSubItem(token, reader);
                    if(guildData!=null) {dataTarget.GuildData=guildData;}
                    break;
                default:
                    if (response == null) {
                        global::Protos.RemovePlayerResponse created = new global::Protos.RemovePlayerResponse();
                        ProtoReader.NoteObject(created, reader);
                        response = created;
                    }
                    reader.AppendExtensionData(response);
                    break;
            }
        }
        // A stream with no fields still returns a registered instance, with ResponseCode and
        // GuildData left as the type's constructor sets them.
        if (response == null) {
            global::Protos.RemovePlayerResponse empty = new global::Protos.RemovePlayerResponse();
            ProtoReader.NoteObject(empty, reader);
            response = empty;
        }
        return response;
    }
}
