/*
 * Serializes a set of guild, roster, rune, key and voucher protobuf messages with protobuf-net's
 * low-level ProtoWriter and ProtoReader, giving each message type a static Write and Read
 * overload. Each Write rejects subclasses, emits the known fields in ascending field-number order,
 * skips most fields that are null or zero, and then replays any extension data. Each Read loops
 * over field headers until ReadFieldHeader returns zero, creates the message lazily on the first
 * field, and stores unknown fields as extension data so they survive a read-then-write round trip.
 * Nested and repeated messages are wrapped in StartSubItem/EndSubItem pairs and handed to the
 * overload chosen by the element's static type, so the pair must always stay balanced around each
 * nested call.
 */
using System;
using ProtoBuf;
using ProtoBuf.Meta;
using System.Collections.Generic;

public sealed partial class GameSerializer : TypeModel {

    #pragma warning disable 675
    /// <summary>
    /// Writes a guild-name lookup request as at most one length-delimited field (number 1),
    /// followed by any extension data.
    /// </summary>
    private static void Write(global::Protos.GetGuildByNameRequest obj, ProtoWriter writer) {
        var actual = obj.GetType();
        // Only the exact message type is accepted, because this method knows only the base type's
        // fields and a derived type's extra members would be silently dropped.
        if(actual != typeof(global::Protos.GetGuildByNameRequest)) TypeModel.ThrowUnexpectedSubtype(typeof(global::Protos.GetGuildByNameRequest), actual);
        string val;

        val = obj.GuildName;
        // Only null is skipped here, so an empty name is still written as field 1 with length
        // zero. GetRosterRequest below instead skips empty strings too.
        if (val != null) {
        
            ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
            ProtoWriter.WriteString(val, writer);
        }
        // Unknown fields that a Read captured are re-emitted after the known fields, so data from
        // a newer schema is kept when the message is passed on.
        ProtoWriter.AppendExtensionData(obj, writer);
    }

    /// <summary>
    /// An existing obj is filled in place (merge), and a null obj is created on demand.
    /// ReadFieldHeader returns zero at the end of the message or of the enclosing sub-item, which
    /// ends the loop.
    /// </summary>
    private static global::Protos.GetGuildByNameRequest Read(global::Protos.GetGuildByNameRequest obj, ProtoReader reader) {
        int num;
        while ((num = reader.ReadFieldHeader()) > 0) {
        switch (num) {
            // Any field number without a case lands here. The raw field is kept as extension data,
            // and break leaves only the switch, so the while loop reads the next header.
            default:
                if (obj == null)
                {
                    // NoteObject registers the new instance with the reader before its fields are
                    // filled, which lets reference tracking resolve links back to it.
                    ProtoReader.NoteObject(obj = new global::Protos.GetGuildByNameRequest(), reader);
                }
                reader.AppendExtensionData(obj);
                break;
        case 1:

            {
            if (obj == null)
            {
                ProtoReader.NoteObject(obj = new global::Protos.GetGuildByNameRequest(), reader);
            }
            string val;
            val = reader.ReadString();
            // If field 1 appears more than once, each read overwrites the last, so the final
            // occurrence wins.
            if (val != null) obj.GuildName = val;
            }
            continue;
        }
        }
        // Input with no fields at all still yields a fresh, empty instance rather than null.
        if (obj == null)
        {
            ProtoReader.NoteObject(obj = new global::Protos.GetGuildByNameRequest(), reader);
        }
        return obj;
    }

    /// <summary>
    /// Writes a search result as a response code (field 1) followed by one length-delimited
    /// GuildData sub-message per list element (field 2).
    /// </summary>
    private static void Write(global::Protos.GetGuildSearchResponse obj, ProtoWriter writer) {
        var actual = obj.GetType();
        if(actual != typeof(global::Protos.GetGuildSearchResponse)) TypeModel.ThrowUnexpectedSubtype(typeof(global::Protos.GetGuildSearchResponse), actual);
        List<global::Protos.GuildData> val;
        global::Protos.GuildResponseCode responseCode;
        responseCode = obj.ResponseCode;

        // The response code is written even when it is 0, unlike the int fields elsewhere that are
        // skipped at their default.
        ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
        // Each defined code from 0 to 20 is written as the same integer: for example, code 7
        // becomes varint 7. Any other value, such as 21 or -1, reaches ThrowEnumException after
        // the field header has already been emitted.
        switch ((int)responseCode)
        {
            case 0: ProtoWriter.WriteInt32(0, writer); break;
            case 1: ProtoWriter.WriteInt32(1, writer); break;
            case 2: ProtoWriter.WriteInt32(2, writer); break;
            case 3: ProtoWriter.WriteInt32(3, writer); break;
            case 4: ProtoWriter.WriteInt32(4, writer); break;
            case 5: ProtoWriter.WriteInt32(5, writer); break;
            case 6: ProtoWriter.WriteInt32(6, writer); break;
            case 7: ProtoWriter.WriteInt32(7, writer); break;
            case 8: ProtoWriter.WriteInt32(8, writer); break;
            case 9: ProtoWriter.WriteInt32(9, writer); break;
            case 10: ProtoWriter.WriteInt32(10, writer); break;
            case 11: ProtoWriter.WriteInt32(11, writer); break;
            case 12: ProtoWriter.WriteInt32(12, writer); break;
            case 13: ProtoWriter.WriteInt32(13, writer); break;
            case 14: ProtoWriter.WriteInt32(14, writer); break;
            case 15: ProtoWriter.WriteInt32(15, writer); break;
            case 16: ProtoWriter.WriteInt32(16, writer); break;
            case 17: ProtoWriter.WriteInt32(17, writer); break;
            case 18: ProtoWriter.WriteInt32(18, writer); break;
            case 19: ProtoWriter.WriteInt32(19, writer); break;
            case 20: ProtoWriter.WriteInt32(20, writer); break;
            default: ProtoWriter.ThrowEnumException(writer, responseCode); break;
        }

        val = obj.GuildData;
        if (val != null) {
        
        // Each element gets its own field-2 header, so a list of three guilds produces three
        // consecutive field-2 entries, and an empty list writes nothing.
        foreach (var item in val) {

            ProtoWriter.WriteFieldHeader(2, WireType.String, writer);
            SubItemToken tok = ProtoWriter.StartSubItem(item, writer);
            // The overload is chosen by the static type GuildData, so this calls the element's own
            // Write rather than recursing into this method.
            Write(item, writer);
            ProtoWriter.EndSubItem(tok, writer);
        }
        }
        ProtoWriter.AppendExtensionData(obj, writer);
    }

    private static global::Protos.GetGuildSearchResponse Read(global::Protos.GetGuildSearchResponse obj, ProtoReader reader) {
        // Declared outside the loop with the enum default (0), so a repeated field 1 simply
        // overwrites it, and the last occurrence wins.
        global::Protos.GuildResponseCode val = default(global::Protos.GuildResponseCode);
        int num;
        while ((num = reader.ReadFieldHeader()) > 0) {
        switch (num) {
            default:
                if (obj == null)
                {
                    ProtoReader.NoteObject(obj = new global::Protos.GetGuildSearchResponse(), reader);
                }
                reader.AppendExtensionData(obj);
                break;
        case 1:

            {
            if (obj == null)
            {
                ProtoReader.NoteObject(obj = new global::Protos.GetGuildSearchResponse(), reader);
            }
            int wireValue = reader.ReadInt32();
            // Maps wire integers 0 to 20 back to the enum. Any other wire value, for example 25,
            // throws instead of storing an undefined code.
            switch (wireValue)
            {
                case 0: val = 0; break;
                case 1: val = (global::Protos.GuildResponseCode)1; break;
                case 2: val = (global::Protos.GuildResponseCode)2; break;
                case 3: val = (global::Protos.GuildResponseCode)3; break;
                case 4: val = (global::Protos.GuildResponseCode)4; break;
                case 5: val = (global::Protos.GuildResponseCode)5; break;
                case 6: val = (global::Protos.GuildResponseCode)6; break;
                case 7: val = (global::Protos.GuildResponseCode)7; break;
                case 8: val = (global::Protos.GuildResponseCode)8; break;
                case 9: val = (global::Protos.GuildResponseCode)9; break;
                case 10: val = (global::Protos.GuildResponseCode)10; break;
                case 11: val = (global::Protos.GuildResponseCode)11; break;
                case 12: val = (global::Protos.GuildResponseCode)12; break;
                case 13: val = (global::Protos.GuildResponseCode)13; break;
                case 14: val = (global::Protos.GuildResponseCode)14; break;
                case 15: val = (global::Protos.GuildResponseCode)15; break;
                case 16: val = (global::Protos.GuildResponseCode)16; break;
                case 17: val = (global::Protos.GuildResponseCode)17; break;
                case 18: val = (global::Protos.GuildResponseCode)18; break;
                case 19: val = (global::Protos.GuildResponseCode)19; break;
                case 20: val = (global::Protos.GuildResponseCode)20; break;
                default: reader.ThrowEnumException(typeof(global::Protos.GuildResponseCode), wireValue); break;
            }


                // Assigned once, after the mapping, so a value that throws never reaches the
                // property.
                obj.ResponseCode = val;
            }
            continue;
        case 2:

            {
            if (obj == null)
            {
                ProtoReader.NoteObject(obj = new global::Protos.GetGuildSearchResponse(), reader);
            }
            // Elements are appended to the list taken from the property. A new list is created
            // only when the property is null.
            List<global::Protos.GuildData> guildData = obj.GuildData;
            if (guildData == null) guildData = new List<global::Protos.GuildData>();
            // The current field number is captured so the do/while keeps consuming consecutive
            // field-2 entries within one case visit. A later, non-adjacent field 2 re-enters this
            // case.
            int fieldNumber = reader.FieldNumber;
            do {
                {
                SubItemToken tok = ProtoReader.StartSubItem(reader);
                // Passing null makes the element Read create a new GuildData for each entry
                // instead of merging into an earlier one.
                guildData.Add(Read((global::Protos.GuildData)null, reader));
                ProtoReader.EndSubItem(tok, reader);
                }
            } while(reader.TryReadFieldHeader(fieldNumber));

            }
            continue;
        }
        }
        if (obj == null)
        {
            ProtoReader.NoteObject(obj = new global::Protos.GetGuildSearchResponse(), reader);
        }
        return obj;
    }

    /// <summary>
    /// Writes a key cheat request as two int32 varints, the key id (field 1) and the count (field
    /// 2), each omitted when zero.
    /// </summary>
    private static void Write(global::Protos.GetKeysCheatRequest obj, ProtoWriter writer) {
        var actual = obj.GetType();
        if(actual != typeof(global::Protos.GetKeysCheatRequest)) TypeModel.ThrowUnexpectedSubtype(typeof(global::Protos.GetKeysCheatRequest), actual);
        int val;

        val = obj.KeyId;
        // Zero is skipped, but a negative value such as -1 passes the check and is written as a
        // sign-extended ten-byte varint.
        if (val != default(int)) {
        
            ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
            ProtoWriter.WriteInt32(val, writer);
        }

        val = obj.NumKeys;
        if (val != default(int)) {
        
            ProtoWriter.WriteFieldHeader(2, WireType.Variant, writer);
            ProtoWriter.WriteInt32(val, writer);
        }
        ProtoWriter.AppendExtensionData(obj, writer);
    }

    /// <summary>
    /// Reads fields 1 and 2 as int32. A field absent from the input leaves the property at the
    /// value the new or passed-in instance already had.
    /// </summary>
    private static global::Protos.GetKeysCheatRequest Read(global::Protos.GetKeysCheatRequest obj, ProtoReader reader) {
        int num;
        while ((num = reader.ReadFieldHeader()) > 0) {
        switch (num) {
            default:
                if (obj == null)
                {
                    ProtoReader.NoteObject(obj = new global::Protos.GetKeysCheatRequest(), reader);
                }
                reader.AppendExtensionData(obj);
                break;
        case 1:

            {
            if (obj == null)
            {
                ProtoReader.NoteObject(obj = new global::Protos.GetKeysCheatRequest(), reader);
            }
            // Repeated occurrences overwrite, so the last KeyId on the wire is kept.
            obj.KeyId = reader.ReadInt32();
            }
            continue;
        case 2:

            {
            if (obj == null)
            {
                ProtoReader.NoteObject(obj = new global::Protos.GetKeysCheatRequest(), reader);
            }
            obj.NumKeys = reader.ReadInt32();
            }
            continue;
        }
        }
        if (obj == null)
        {
            ProtoReader.NoteObject(obj = new global::Protos.GetKeysCheatRequest(), reader);
        }
        return obj;
    }

    /// <summary>
    /// Uses the same field numbers and wire types as the key request, so the two messages share one
    /// byte layout.
    /// </summary>
    private static void Write(global::Protos.GetKeysCheatResponse obj, ProtoWriter writer) {
        var actual = obj.GetType();
        if(actual != typeof(global::Protos.GetKeysCheatResponse)) TypeModel.ThrowUnexpectedSubtype(typeof(global::Protos.GetKeysCheatResponse), actual);
        int val;

        val = obj.KeyId;
        if (val != default(int)) {
        
            ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
            ProtoWriter.WriteInt32(val, writer);
        }

        val = obj.NumKeys;
        if (val != default(int)) {
        
            ProtoWriter.WriteFieldHeader(2, WireType.Variant, writer);
            ProtoWriter.WriteInt32(val, writer);
        }
        ProtoWriter.AppendExtensionData(obj, writer);
    }

    private static global::Protos.GetKeysCheatResponse Read(global::Protos.GetKeysCheatResponse obj, ProtoReader reader) {
        int num;
        while ((num = reader.ReadFieldHeader()) > 0) {
        switch (num) {
            default:
                if (obj == null)
                {
                    ProtoReader.NoteObject(obj = new global::Protos.GetKeysCheatResponse(), reader);
                }
                reader.AppendExtensionData(obj);
                break;
        case 1:

            {
            if (obj == null)
            {
                ProtoReader.NoteObject(obj = new global::Protos.GetKeysCheatResponse(), reader);
            }
            obj.KeyId = reader.ReadInt32();
            }
            continue;
        case 2:

            {
            if (obj == null)
            {
                ProtoReader.NoteObject(obj = new global::Protos.GetKeysCheatResponse(), reader);
            }
            obj.NumKeys = reader.ReadInt32();
            }
            continue;
        }
        }
        if (obj == null)
        {
            ProtoReader.NoteObject(obj = new global::Protos.GetKeysCheatResponse(), reader);
        }
        return obj;
    }

    /// <summary>
    /// The recommended-guilds request has no known fields, so only the extension data is written.
    /// </summary>
    private static void Write(global::Protos.GetRecommendedGuildsRequest obj, ProtoWriter writer) {
        var actual = obj.GetType();
        if(actual != typeof(global::Protos.GetRecommendedGuildsRequest)) TypeModel.ThrowUnexpectedSubtype(typeof(global::Protos.GetRecommendedGuildsRequest), actual);
        ProtoWriter.AppendExtensionData(obj, writer);
    }

    /// <summary>
    /// Without a switch, every field read here is unknown and goes straight into extension data. An
    /// empty input returns an empty instance.
    /// </summary>
    private static global::Protos.GetRecommendedGuildsRequest Read(global::Protos.GetRecommendedGuildsRequest obj, ProtoReader reader) {
        int num;
        while ((num = reader.ReadFieldHeader()) > 0) {
        {
            if (obj == null)
            {
                ProtoReader.NoteObject(obj = new global::Protos.GetRecommendedGuildsRequest(), reader);
            }
            reader.AppendExtensionData(obj);
        }
        continue;
        }
        if (obj == null)
        {
            ProtoReader.NoteObject(obj = new global::Protos.GetRecommendedGuildsRequest(), reader);
        }
        return obj;
    }

    /// <summary>
    /// Writes the roster request's unit list string as field 1.
    /// </summary>
    private static void Write(global::Protos.GetRosterRequest obj, ProtoWriter writer) {
        var actual = obj.GetType();
        if(actual != typeof(global::Protos.GetRosterRequest)) TypeModel.ThrowUnexpectedSubtype(typeof(global::Protos.GetRosterRequest), actual);
        string val;

        val = obj.UnitDefList;
        // Both null and empty are skipped here, so reading the bytes back leaves UnitDefList at
        // the instance's initial value rather than at an empty string.
        if (!string.IsNullOrEmpty(val)) {
        
            ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
            ProtoWriter.WriteString(val, writer);
        }
        ProtoWriter.AppendExtensionData(obj, writer);
    }

    private static global::Protos.GetRosterRequest Read(global::Protos.GetRosterRequest obj, ProtoReader reader) {
        int num;
        while ((num = reader.ReadFieldHeader()) > 0) {
        switch (num) {
            default:
                if (obj == null)
                {
                    ProtoReader.NoteObject(obj = new global::Protos.GetRosterRequest(), reader);
                }
                reader.AppendExtensionData(obj);
                break;
        case 1:

            {
            if (obj == null)
            {
                ProtoReader.NoteObject(obj = new global::Protos.GetRosterRequest(), reader);
            }
            string val;
            val = reader.ReadString();
            if (val != null) obj.UnitDefList = val;
            }
            continue;
        }
        }
        if (obj == null)
        {
            ProtoReader.NoteObject(obj = new global::Protos.GetRosterRequest(), reader);
        }
        return obj;
    }

    /// <summary>
    /// Writes the roster as repeated Unit entries (field 1), repeated Squad entries (field 2), the
    /// slot count (field 3) and an optional Gallery sub-message (field 4), in that order.
    /// </summary>
    private static void Write(global::Protos.GetRosterResponse obj, ProtoWriter writer) {
        var actual = obj.GetType();
        if(actual != typeof(global::Protos.GetRosterResponse)) TypeModel.ThrowUnexpectedSubtype(typeof(global::Protos.GetRosterResponse), actual);
        List<global::Protos.Unit> val;

        val = obj.Unit;
        if (val != null) {
        
        foreach (var item in val) {

            // One field-1 header and sub-item is written per unit, so element order on the wire
            // matches list order.
            ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
            SubItemToken tok = ProtoWriter.StartSubItem(item, writer);
            Write(item, writer);
            ProtoWriter.EndSubItem(tok, writer);
        }
        }
        List<global::Protos.Squad> squad;

        squad = obj.Squad;
        if (squad != null) {
        
        foreach (var item in squad) {

            // Squads follow all units under field 2, and each is written through the Squad
            // overload.
            ProtoWriter.WriteFieldHeader(2, WireType.String, writer);
            SubItemToken tok = ProtoWriter.StartSubItem(item, writer);
            Write(item, writer);
            ProtoWriter.EndSubItem(tok, writer);
        }
        }
        int squadSlotsAvailable;

        squadSlotsAvailable = obj.SquadSlotsAvailable;
        // A slot count of zero is omitted, so zero and absent look the same on the wire.
        if (squadSlotsAvailable != default(int)) {
        
            ProtoWriter.WriteFieldHeader(3, WireType.Variant, writer);
            ProtoWriter.WriteInt32(squadSlotsAvailable, writer);
        }
        global::Protos.Gallery gallery;

        gallery = obj.Gallery;
        // Gallery is a single nested message and is written only when present.
        if (gallery != null) {
        
            ProtoWriter.WriteFieldHeader(4, WireType.String, writer);
            SubItemToken tok = ProtoWriter.StartSubItem(gallery, writer);
            Write(gallery, writer);
            ProtoWriter.EndSubItem(tok, writer);
        }
        ProtoWriter.AppendExtensionData(obj, writer);
    }

    /// <summary>
    /// Reads the four roster fields. The repeated fields append to lists, the count overwrites, and
    /// the gallery merges.
    /// </summary>
    private static global::Protos.GetRosterResponse Read(global::Protos.GetRosterResponse obj, ProtoReader reader) {
        int num;
        while ((num = reader.ReadFieldHeader()) > 0) {
        switch (num) {
            default:
                if (obj == null)
                {
                    ProtoReader.NoteObject(obj = new global::Protos.GetRosterResponse(), reader);
                }
                reader.AppendExtensionData(obj);
                break;
        case 1:

            {
            if (obj == null)
            {
                ProtoReader.NoteObject(obj = new global::Protos.GetRosterResponse(), reader);
            }
            List<global::Protos.Unit> unit = obj.Unit;
            if (unit == null) unit = new List<global::Protos.Unit>();
            // The captured field number lets consecutive field-1 units be read in one pass before
            // the outer loop sees a different header.
            int fieldNumber = reader.FieldNumber;
            do {
                {
                SubItemToken tok = ProtoReader.StartSubItem(reader);
                unit.Add(Read((global::Protos.Unit)null, reader));
                ProtoReader.EndSubItem(tok, reader);
                }
            } while(reader.TryReadFieldHeader(fieldNumber));

            }
            continue;
        case 2:

            {
            if (obj == null)
            {
                ProtoReader.NoteObject(obj = new global::Protos.GetRosterResponse(), reader);
            }
            // Squads follow the same pattern as units: the property's list, or a new one if null,
            // gets one freshly read Squad per entry.
            List<global::Protos.Squad> squad = obj.Squad;
            if (squad == null) squad = new List<global::Protos.Squad>();
            int fieldNumber = reader.FieldNumber;
            do {
                {
                SubItemToken tok = ProtoReader.StartSubItem(reader);
                squad.Add(Read((global::Protos.Squad)null, reader));
                ProtoReader.EndSubItem(tok, reader);
                }
            } while(reader.TryReadFieldHeader(fieldNumber));

            }
            continue;
        case 3:

            {
            if (obj == null)
            {
                ProtoReader.NoteObject(obj = new global::Protos.GetRosterResponse(), reader);
            }
            // A repeated field 3 overwrites, so the last value wins.
            obj.SquadSlotsAvailable = reader.ReadInt32();
            }
            continue;
        case 4:

            {
            if (obj == null)
            {
                ProtoReader.NoteObject(obj = new global::Protos.GetRosterResponse(), reader);
            }
            // The existing gallery is passed in so a second field-4 occurrence merges into it
            // rather than replacing it. A null gallery lets the element Read create one.
            global::Protos.Gallery gallery = obj.Gallery;
            SubItemToken tok7 = ProtoReader.StartSubItem(reader);
            global::Protos.Gallery readGallery = Read(gallery, reader);
            ProtoReader.EndSubItem(tok7, reader);
            // The property is replaced only by a non-null result, so a null return keeps whatever
            // gallery was already set.
            if (readGallery != null) obj.Gallery = readGallery;
            }
            continue;
        }
        }
        if (obj == null)
        {
            ProtoReader.NoteObject(obj = new global::Protos.GetRosterResponse(), reader);
        }
        return obj;
    }

    /// <summary>
    /// The runes request has no known fields. Writing it emits only the extension data captured
    /// from an earlier read.
    /// </summary>
    private static void Write(global::Protos.GetRunesRequest obj, ProtoWriter writer) {
        var actual = obj.GetType();
        if(actual != typeof(global::Protos.GetRunesRequest)) TypeModel.ThrowUnexpectedSubtype(typeof(global::Protos.GetRunesRequest), actual);
        ProtoWriter.AppendExtensionData(obj, writer);
    }

    /// <summary>
    /// Every field is unknown to this message and is stored as extension data.
    /// </summary>
    private static global::Protos.GetRunesRequest Read(global::Protos.GetRunesRequest obj, ProtoReader reader) {
        int num;
        while ((num = reader.ReadFieldHeader()) > 0) {
        {
            if (obj == null)
            {
                ProtoReader.NoteObject(obj = new global::Protos.GetRunesRequest(), reader);
            }
            reader.AppendExtensionData(obj);
        }
        continue;
        }
        if (obj == null)
        {
            ProtoReader.NoteObject(obj = new global::Protos.GetRunesRequest(), reader);
        }
        return obj;
    }

    /// <summary>
    /// Writes each rune as its own field-1 length-delimited sub-message, and a null or empty list
    /// writes no field 1.
    /// </summary>
    private static void Write(global::Protos.GetRunesResponse obj, ProtoWriter writer) {
        var actual = obj.GetType();
        if(actual != typeof(global::Protos.GetRunesResponse)) TypeModel.ThrowUnexpectedSubtype(typeof(global::Protos.GetRunesResponse), actual);
        List<global::Protos.Rune> val;

        val = obj.Rune;
        if (val != null) {
        
        foreach (var item in val) {

            ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
            SubItemToken tok = ProtoWriter.StartSubItem(item, writer);
            Write(item, writer);
            ProtoWriter.EndSubItem(tok, writer);
        }
        }
        ProtoWriter.AppendExtensionData(obj, writer);
    }

    private static global::Protos.GetRunesResponse Read(global::Protos.GetRunesResponse obj, ProtoReader reader) {
        int num;
        while ((num = reader.ReadFieldHeader()) > 0) {
        switch (num) {
            default:
                if (obj == null)
                {
                    ProtoReader.NoteObject(obj = new global::Protos.GetRunesResponse(), reader);
                }
                reader.AppendExtensionData(obj);
                break;
        case 1:

            {
            if (obj == null)
            {
                ProtoReader.NoteObject(obj = new global::Protos.GetRunesResponse(), reader);
            }
            // Runes are appended to the property's list, or to a new list when the property is
            // null, one new Rune per consecutive field-1 entry.
            List<global::Protos.Rune> rune = obj.Rune;
            if (rune == null) rune = new List<global::Protos.Rune>();
            int fieldNumber = reader.FieldNumber;
            do {
                {
                SubItemToken tok = ProtoReader.StartSubItem(reader);
                rune.Add(Read((global::Protos.Rune)null, reader));
                ProtoReader.EndSubItem(tok, reader);
                }
            } while(reader.TryReadFieldHeader(fieldNumber));

            }
            continue;
        }
        }
        if (obj == null)
        {
            ProtoReader.NoteObject(obj = new global::Protos.GetRunesResponse(), reader);
        }
        return obj;
    }

    /// <summary>
    /// Writes a voucher cheat request as the voucher id (field 1) and the count (field 2), both
    /// int32 varints omitted when zero.
    /// </summary>
    private static void Write(global::Protos.GetVouchersCheatRequest obj, ProtoWriter writer) {
        var actual = obj.GetType();
        if(actual != typeof(global::Protos.GetVouchersCheatRequest)) TypeModel.ThrowUnexpectedSubtype(typeof(global::Protos.GetVouchersCheatRequest), actual);
        int val;

        val = obj.VoucherId;
        if (val != default(int)) {
        
            ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
            ProtoWriter.WriteInt32(val, writer);
        }

        val = obj.NumVouchers;
        if (val != default(int)) {
        
            ProtoWriter.WriteFieldHeader(2, WireType.Variant, writer);
            ProtoWriter.WriteInt32(val, writer);
        }
        ProtoWriter.AppendExtensionData(obj, writer);
    }

    /// <summary>
    /// Reads fields 1 and 2 as int32, the last occurrence wins, and other fields go to extension
    /// data.
    /// </summary>
    private static global::Protos.GetVouchersCheatRequest Read(global::Protos.GetVouchersCheatRequest obj, ProtoReader reader) {
        int num;
        while ((num = reader.ReadFieldHeader()) > 0) {
        switch (num) {
            default:
                if (obj == null)
                {
                    ProtoReader.NoteObject(obj = new global::Protos.GetVouchersCheatRequest(), reader);
                }
                reader.AppendExtensionData(obj);
                break;
        case 1:

            {
            if (obj == null)
            {
                ProtoReader.NoteObject(obj = new global::Protos.GetVouchersCheatRequest(), reader);
            }
            obj.VoucherId = reader.ReadInt32();
            }
            continue;
        case 2:

            {
            if (obj == null)
            {
                ProtoReader.NoteObject(obj = new global::Protos.GetVouchersCheatRequest(), reader);
            }
            obj.NumVouchers = reader.ReadInt32();
            }
            continue;
        }
        }
        if (obj == null)
        {
            ProtoReader.NoteObject(obj = new global::Protos.GetVouchersCheatRequest(), reader);
        }
        return obj;
    }

    /// <summary>
    /// The voucher response uses the same two fields as the request, with the same zero-skipping
    /// rule, then appends extension data.
    /// </summary>
    private static void Write(global::Protos.GetVouchersCheatResponse obj, ProtoWriter writer) {
        var actual = obj.GetType();
        if(actual != typeof(global::Protos.GetVouchersCheatResponse)) TypeModel.ThrowUnexpectedSubtype(typeof(global::Protos.GetVouchersCheatResponse), actual);
        int val;

        val = obj.VoucherId;
        if (val != default(int)) {
        
            ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
            ProtoWriter.WriteInt32(val, writer);
        }

        val = obj.NumVouchers;
        if (val != default(int)) {
        
            ProtoWriter.WriteFieldHeader(2, WireType.Variant, writer);
            ProtoWriter.WriteInt32(val, writer);
        }
        ProtoWriter.AppendExtensionData(obj, writer);
    }
}
