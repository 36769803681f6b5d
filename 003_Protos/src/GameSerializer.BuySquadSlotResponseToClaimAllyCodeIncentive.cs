/*
 * Serializes and deserializes a run of Protos messages with protobuf-net: squad slot purchase
 * responses, category filters, guild settings requests and responses, claims, achievement claims
 * and ally-code incentive claims. Each Write rejects subclasses, writes only the fields that
 * differ from their default, wraps nested messages in StartSubItem and EndSubItem, and ends with
 * any extension data the message carries. Each Read loops over field headers until the reader
 * returns zero, creates the message the first time it needs one, registers it with NoteObject, and
 * stores unknown fields as extension data. Nested messages and list elements go to the Write or
 * Read overload for their type in this same class. Enum fields are mapped to and from fixed wire
 * numbers in both directions.
 */
using Protos;

public sealed partial class GameSerializer : ProtoBuf.Meta.TypeModel
{
    /// <summary>
    /// Writes a BuySquadSlotResponse, whose only known field is the Inventory sub-message under
    /// field number 1. A null Inventory writes nothing for that field, so an empty response can
    /// encode to no bytes at all unless extension data is present.
    /// </summary>
    private static void Write(Protos.BuySquadSlotResponse message, ProtoBuf.ProtoWriter writer)
    {
        // Compares the exact runtime type rather than using "is", because a subclass could carry
        // members this routine does not know how to write. Any derived instance is rejected before
        // a single byte is written.
        if (message.GetType() != typeof(Protos.BuySquadSlotResponse))
        {
            ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(Protos.BuySquadSlotResponse), message.GetType());
        }
        Protos.Inventory item = message.Inventory;
        if (item != null)
        {
            // A nested message goes out as a length-delimited field. With field 1 and wire type
            // String the tag byte is (1 << 3) | 2 = 0x0A, followed by the length that StartSubItem
            // and EndSubItem work out around the nested bytes.
            ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.String, writer);
            // The token from StartSubItem must be passed back to EndSubItem on this same writer
            // once the nested Write returns. That pairing lets the writer fill in the length
            // prefix and keeps nested levels from becoming unbalanced.
            ProtoBuf.SubItemToken token = ProtoBuf.ProtoWriter.StartSubItem(item, writer);
            // Resolves to the Write(Protos.Inventory, ProtoWriter) overload of this partial class
            // by the static type of item.
            GameSerializer.Write(item, writer);
            ProtoBuf.ProtoWriter.EndSubItem(token, writer);
        }
        // Writes back any fields that an earlier Read stored as extension data, so unknown fields
        // survive a read-then-write round trip. It runs after the known fields, so those bytes
        // come last in the output.
        ProtoBuf.ProtoWriter.AppendExtensionData(message, writer);
    }
    /// <summary>
    /// Reads a BuySquadSlotResponse from the current message or sub-item. The incoming message may
    /// be null, in which case an instance is created; if it is not null, fields are merged into it.
    /// The return value is never null.
    /// </summary>
    private static Protos.BuySquadSlotResponse Read(Protos.BuySquadSlotResponse message, ProtoBuf.ProtoReader reader)
    {
        int fieldNumber;
        // ReadFieldHeader returns zero at the end of the current message or sub-item, which ends
        // the loop. Fields may arrive in any order and may repeat, so each branch handles one
        // field at a time.
        while ((fieldNumber = reader.ReadFieldHeader()) > 0)
        {
            if (fieldNumber == 1)
            {
                // The message is created only once a field arrives, or at the end if none arrived.
                // NoteObject registers the new instance with the reader before any of its fields
                // are filled in.
                if (message == null)
                {
                    Protos.BuySquadSlotResponse o = new Protos.BuySquadSlotResponse();
                    ProtoBuf.ProtoReader.NoteObject(o, reader);
                    message = o;
                }
                Protos.BuySquadSlotResponse target = message;
                // Passing the existing Inventory to the nested Read merges the incoming fields
                // into it. This follows protobuf's rule that a repeated sub-message field is
                // merged rather than replaced.
                Protos.Inventory inventory = message.Inventory;
                // StartSubItem reads the length prefix and limits the reader to that many bytes,
                // so the nested Read stops at the end of the sub-message. EndSubItem must then be
                // called with the same token to restore the outer limit.
                ProtoBuf.SubItemToken token = ProtoBuf.ProtoReader.StartSubItem(reader);
                Protos.Inventory value = GameSerializer.Read(inventory, reader);
                ProtoBuf.ProtoReader.EndSubItem(token, reader);
                // The nested Read returns an instance even when it was given null, so in this code
                // the check guards the assignment rather than selecting a branch that can be
                // reached.
                if (value != null)
                {
                    target.Inventory = value;
                }
            }
            else
            {
                // Any field number other than 1 is kept as extension data on the message. It is
                // not skipped, so Write can emit it again later.
                if (message == null)
                {
                    Protos.BuySquadSlotResponse created = new Protos.BuySquadSlotResponse();
                    ProtoBuf.ProtoReader.NoteObject(created, reader);
                    message = created;
                }
                reader.AppendExtensionData(message);
            }
        }
        // An input with no fields at all, such as a zero-length sub-item, still produces a fresh,
        // registered instance. Callers can therefore use the result without checking for null.
        if (message == null)
        {
            Protos.BuySquadSlotResponse created = new Protos.BuySquadSlotResponse();
            ProtoBuf.ProtoReader.NoteObject(created, reader);
            message = created;
        }
        return message;
    }

    /// <summary>
    /// Writes a CategoryFilter with two string fields, Type as field 1 and Value as field 2. Only
    /// null suppresses a field here; an empty string is still written, as a tag followed by a zero
    /// length.
    /// </summary>
    private static void Write(Protos.CategoryFilter message, ProtoBuf.ProtoWriter writer)
    {
        if (message.GetType() != typeof(Protos.CategoryFilter))
        {
            ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(Protos.CategoryFilter), message.GetType());
        }
        string type = message.Type;
        if (type != null)
        {
            // Tag for field 1, wire type String, is 0x0A. For Type = "ab" the output is 0x0A 0x02
            // followed by the two UTF-8 bytes.
            ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.String, writer);
            ProtoBuf.ProtoWriter.WriteString(type, writer);
        }
        string value = message.Value;
        if (value != null)
        {
            // Tag for field 2, wire type String, is (2 << 3) | 2 = 0x12.
            ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.String, writer);
            ProtoBuf.ProtoWriter.WriteString(value, writer);
        }
        ProtoBuf.ProtoWriter.AppendExtensionData(message, writer);
    }

    /// <summary>
    /// Reads a CategoryFilter, either into the given instance or into a new one. When a field
    /// appears more than once, the last value read wins, because each occurrence simply overwrites
    /// the property.
    /// </summary>
    private static Protos.CategoryFilter Read(Protos.CategoryFilter message, ProtoBuf.ProtoReader reader)
    {
        int fieldNumber;
        while ((fieldNumber = reader.ReadFieldHeader()) > 0)
        {
            if (fieldNumber == 1)
            {
                if (message == null)
                {
                    Protos.CategoryFilter o = new Protos.CategoryFilter();
                    ProtoBuf.ProtoReader.NoteObject(o, reader);
                    message = o;
                }
                Protos.CategoryFilter target = message;
                // ReadString decodes the UTF-8 payload that follows the length prefix. The
                // non-null check means a present field always replaces the stored value, and an
                // empty string on the wire becomes an empty string rather than null.
                string value = reader.ReadString();
                if (value != null)
                {
                    target.Type = value;
                }
            }
            else if (fieldNumber == 2)
            {
                if (message == null)
                {
                    Protos.CategoryFilter created = new Protos.CategoryFilter();
                    ProtoBuf.ProtoReader.NoteObject(created, reader);
                    message = created;
                }
                Protos.CategoryFilter target2 = message;
                string value2 = reader.ReadString();
                if (value2 != null)
                {
                    target2.Value = value2;
                }
            }
            else
            {
                if (message == null)
                {
                    Protos.CategoryFilter created = new Protos.CategoryFilter();
                    ProtoBuf.ProtoReader.NoteObject(created, reader);
                    message = created;
                }
                // Unknown fields, such as ones added by a newer schema, are kept instead of
                // failing the read.
                reader.AppendExtensionData(message);
            }
        }
        if (message == null)
        {
            Protos.CategoryFilter created = new Protos.CategoryFilter();
            ProtoBuf.ProtoReader.NoteObject(created, reader);
            message = created;
        }
        return message;
    }

    /// <summary>
    /// Writes a ChangeSettingsRequest with three string fields, a GuildStatus enum and two
    /// integers. Unlike CategoryFilter, both null and empty strings are left out here, so a reader
    /// sees an absent field rather than an empty one.
    /// </summary>
    private static void Write(Protos.ChangeSettingsRequest message, ProtoBuf.ProtoWriter writer)
    {
        if (message.GetType() != typeof(Protos.ChangeSettingsRequest))
        {
            ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(Protos.ChangeSettingsRequest), message.GetType());
        }
        string language = message.Language;
        // The empty-string test matches the proto3 convention that a default value takes up no
        // bytes. A reader that gets no field 1 leaves Language as it was on the target instance.
        if (language != null && language != "")
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.String, writer);
            ProtoBuf.ProtoWriter.WriteString(language, writer);
        }
        string description = message.Description;
        if (description != null && description != "")
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.String, writer);
            ProtoBuf.ProtoWriter.WriteString(description, writer);
        }
        string messageOfTheDay = message.MessageOfTheDay;
        if (messageOfTheDay != null && messageOfTheDay != "")
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(3, ProtoBuf.WireType.String, writer);
            ProtoBuf.ProtoWriter.WriteString(messageOfTheDay, writer);
        }
        // Status is left out when it equals Closed, so Closed is the value this routine treats as
        // implied. Every other member that passes the checks below is written.
        Protos.GuildStatus status = message.Status;
        if (status != Protos.GuildStatus.Closed)
        {
            // Varint tag for field 4 is (4 << 3) | 0 = 0x20. Status InviteOnly therefore encodes
            // as the bytes 0x20 0x02.
            ProtoBuf.ProtoWriter.WriteFieldHeader(4, ProtoBuf.WireType.Variant, writer);
            // The chain maps each enum member to a fixed wire number: None 0, Open 1, InviteOnly
            // 2, Closed 3. It does not rely on the enum's underlying values, so changing the C#
            // enum numbering does not change the wire format.
            Protos.GuildStatus status2 = status;
            if (status2 != Protos.GuildStatus.None)
            {
                if (status2 != Protos.GuildStatus.Open)
                {
                    if (status2 != Protos.GuildStatus.InviteOnly)
                    {
                        // Closed cannot reach this point because the outer test already filtered
                        // it out. The inner Closed branch is therefore never taken.
                        if (status2 != Protos.GuildStatus.Closed)
                        {
                            // Any GuildStatus value outside the four named members, for example
                            // one produced by a cast from an int, makes the writer raise an
                            // exception rather than emit an unmapped number. The field header for
                            // field 4 has already been written by then.
                            ProtoBuf.ProtoWriter.ThrowEnumException(writer, status);
                        }
                        else
                        {
                            ProtoBuf.ProtoWriter.WriteInt32(3, writer);
                        }
                    }
                    else
                    {
                        ProtoBuf.ProtoWriter.WriteInt32(2, writer);
                    }
                }
                else
                {
                    ProtoBuf.ProtoWriter.WriteInt32(1, writer);
                }
            }
            else
            {
                ProtoBuf.ProtoWriter.WriteInt32(0, writer);
            }
        }
        int icon = message.Icon;
        // Zero is the default and is left out. WriteInt32 encodes a negative icon as a ten-byte
        // varint, because a negative int32 is sign-extended to 64 bits on the wire.
        if (icon != 0)
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(5, ProtoBuf.WireType.Variant, writer);
            ProtoBuf.ProtoWriter.WriteInt32(icon, writer);
        }
        // RequiredLevel uses the same default-of-zero rule as Icon, under field 6 with tag 0x30.
        int requiredLevel = message.RequiredLevel;
        if (requiredLevel != 0)
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(6, ProtoBuf.WireType.Variant, writer);
            ProtoBuf.ProtoWriter.WriteInt32(requiredLevel, writer);
        }
        ProtoBuf.ProtoWriter.AppendExtensionData(message, writer);
    }

    /// <summary>
    /// Reads a ChangeSettingsRequest. The integer fields are assigned directly, while the string
    /// fields and Status go through a target local first. The result is the same either way: each
    /// field read overwrites the property on the one message instance.
    /// </summary>
    private static Protos.ChangeSettingsRequest Read(Protos.ChangeSettingsRequest message, ProtoBuf.ProtoReader reader)
    {
        int fieldNumber;
        while ((fieldNumber = reader.ReadFieldHeader()) > 0)
        {
            if (fieldNumber == 1)
            {
                if (message == null)
                {
                    Protos.ChangeSettingsRequest o = new Protos.ChangeSettingsRequest();
                    ProtoBuf.ProtoReader.NoteObject(o, reader);
                    message = o;
                }
                Protos.ChangeSettingsRequest target = message;
                string value = reader.ReadString();
                if (value != null)
                {
                    target.Language = value;
                }
            }
            else if (fieldNumber == 2)
            {
                if (message == null)
                {
                    Protos.ChangeSettingsRequest created = new Protos.ChangeSettingsRequest();
                    ProtoBuf.ProtoReader.NoteObject(created, reader);
                    message = created;
                }
                Protos.ChangeSettingsRequest target2 = message;
                string value2 = reader.ReadString();
                if (value2 != null)
                {
                    target2.Description = value2;
                }
            }
            else if (fieldNumber == 3)
            {
                if (message == null)
                {
                    Protos.ChangeSettingsRequest created = new Protos.ChangeSettingsRequest();
                    ProtoBuf.ProtoReader.NoteObject(created, reader);
                    message = created;
                }
                Protos.ChangeSettingsRequest target3 = message;
                string value3 = reader.ReadString();
                if (value3 != null)
                {
                    target3.MessageOfTheDay = value3;
                }
            }
            else if (fieldNumber == 4)
            {
                if (message == null)
                {
                    Protos.ChangeSettingsRequest created = new Protos.ChangeSettingsRequest();
                    ProtoBuf.ProtoReader.NoteObject(created, reader);
                    message = created;
                }
                Protos.ChangeSettingsRequest target4 = message;
                // The enum arrives as a plain varint and is checked against the four known wire
                // numbers, so an out-of-range value cannot end up stored in Status.
                int num = reader.ReadInt32();
                Protos.GuildStatus status;
                if (num != 0)
                {
                    if (num != 1)
                    {
                        if (num != 2)
                        {
                            if (num != 3)
                            {
                                // ThrowEnumException raises an exception for numbers outside 0 to
                                // 3, such as 7. The assignment after it only keeps the local
                                // definitely assigned under C# rules.
                                reader.ThrowEnumException(typeof(Protos.GuildStatus), num);
                                status = Protos.GuildStatus.None;
                            }
                            else
                            {
                                status = Protos.GuildStatus.Closed;
                            }
                        }
                        else
                        {
                            status = Protos.GuildStatus.InviteOnly;
                        }
                    }
                    else
                    {
                        status = Protos.GuildStatus.Open;
                    }
                }
                else
                {
                    status = Protos.GuildStatus.None;
                }
                // The assignment happens only after the number has been mapped. A wire value of 2,
                // for example, sets Status to InviteOnly.
                target4.Status = status;
            }
            else if (fieldNumber == 5)
            {
                if (message == null)
                {
                    Protos.ChangeSettingsRequest created = new Protos.ChangeSettingsRequest();
                    ProtoBuf.ProtoReader.NoteObject(created, reader);
                    message = created;
                }
                // A zero on the wire is stored as zero here, even though Write never sends zero
                // for this field.
                message.Icon = reader.ReadInt32();
            }
            else if (fieldNumber == 6)
            {
                if (message == null)
                {
                    Protos.ChangeSettingsRequest created = new Protos.ChangeSettingsRequest();
                    ProtoBuf.ProtoReader.NoteObject(created, reader);
                    message = created;
                }
                // Field 6 feeds RequiredLevel in the same way that field 5 feeds Icon.
                message.RequiredLevel = reader.ReadInt32();
            }
            else
            {
                if (message == null)
                {
                    Protos.ChangeSettingsRequest created = new Protos.ChangeSettingsRequest();
                    ProtoBuf.ProtoReader.NoteObject(created, reader);
                    message = created;
                }
                reader.AppendExtensionData(message);
            }
        }
        if (message == null)
        {
            Protos.ChangeSettingsRequest created = new Protos.ChangeSettingsRequest();
            ProtoBuf.ProtoReader.NoteObject(created, reader);
            message = created;
        }
        return message;
    }

    /// <summary>
    /// Writes a ChangeSettingsResponse. ResponseCode is written unconditionally, so even Ok costs
    /// the two bytes 0x08 0x00; the optional GuildData sub-message follows as field 2.
    /// </summary>
    private static void Write(Protos.ChangeSettingsResponse message, ProtoBuf.ProtoWriter writer)
    {
        if (message.GetType() != typeof(Protos.ChangeSettingsResponse))
        {
            ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(Protos.ChangeSettingsResponse), message.GetType());
        }
        Protos.GuildResponseCode responseCode = message.ResponseCode;
        // The header is written before the value is looked up. If the code is unmapped, the writer
        // raises its exception with this header already in the output.
        ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, writer);
        Protos.GuildResponseCode guildResponseCode = responseCode;
        // The nested chain maps the 21 GuildResponseCode members to wire numbers 0 through 20, in
        // order from Ok through Banned. Read uses the same table in reverse, so adding a member
        // means changing both methods.
        if (guildResponseCode != Protos.GuildResponseCode.Ok)
        {
            if (guildResponseCode != Protos.GuildResponseCode.Error)
            {
                if (guildResponseCode != Protos.GuildResponseCode.NameTaken)
                {
                    if (guildResponseCode != Protos.GuildResponseCode.NameInvalid)
                    {
                        if (guildResponseCode != Protos.GuildResponseCode.NotInGuild)
                        {
                            if (guildResponseCode != Protos.GuildResponseCode.AlreadyInGuild)
                            {
                                if (guildResponseCode != Protos.GuildResponseCode.GuildFull)
                                {
                                    if (guildResponseCode != Protos.GuildResponseCode.GuildNotFound)
                                    {
                                        if (guildResponseCode != Protos.GuildResponseCode.InsufficientRank)
                                        {
                                            if (guildResponseCode != Protos.GuildResponseCode.LevelTooLow)
                                            {
                                                if (guildResponseCode != Protos.GuildResponseCode.GuildClosed)
                                                {
                                                    if (guildResponseCode != Protos.GuildResponseCode.InviteOnly)
                                                    {
                                                        if (guildResponseCode != Protos.GuildResponseCode.AlreadyInvited)
                                                        {
                                                            if (guildResponseCode != Protos.GuildResponseCode.InviteNotFound)
                                                            {
                                                                if (guildResponseCode != Protos.GuildResponseCode.RequestNotFound)
                                                                {
                                                                    if (guildResponseCode != Protos.GuildResponseCode.MemberNotFound)
                                                                    {
                                                                        if (guildResponseCode != Protos.GuildResponseCode.CooldownActive)
                                                                        {
                                                                            if (guildResponseCode != Protos.GuildResponseCode.InsufficientFunds)
                                                                            {
                                                                                if (guildResponseCode != Protos.GuildResponseCode.DescriptionInvalid)
                                                                                {
                                                                                    if (guildResponseCode != Protos.GuildResponseCode.MessageInvalid)
                                                                                    {
                                                                                        if (guildResponseCode != Protos.GuildResponseCode.Banned)
                                                                                        {
                                                                                            // A value that is none of the 21 mapped members
                                                                                            // raises an exception instead of being written as a
                                                                                            // raw number.
                                                                                            ProtoBuf.ProtoWriter.ThrowEnumException(writer, responseCode);
                                                                                        }
                                                                                        else
                                                                                        {
                                                                                            // Banned is wire number 20, so the field encodes as
                                                                                            // 0x08 0x14.
                                                                                            ProtoBuf.ProtoWriter.WriteInt32(20, writer);
                                                                                        }
                                                                                    }
                                                                                    else
                                                                                    {
                                                                                        ProtoBuf.ProtoWriter.WriteInt32(19, writer);
                                                                                    }
                                                                                }
                                                                                else
                                                                                {
                                                                                    ProtoBuf.ProtoWriter.WriteInt32(18, writer);
                                                                                }
                                                                            }
                                                                            else
                                                                            {
                                                                                ProtoBuf.ProtoWriter.WriteInt32(17, writer);
                                                                            }
                                                                        }
                                                                        else
                                                                        {
                                                                            ProtoBuf.ProtoWriter.WriteInt32(16, writer);
                                                                        }
                                                                    }
                                                                    else
                                                                    {
                                                                        ProtoBuf.ProtoWriter.WriteInt32(15, writer);
                                                                    }
                                                                }
                                                                else
                                                                {
                                                                    ProtoBuf.ProtoWriter.WriteInt32(14, writer);
                                                                }
                                                            }
                                                            else
                                                            {
                                                                ProtoBuf.ProtoWriter.WriteInt32(13, writer);
                                                            }
                                                        }
                                                        else
                                                        {
                                                            ProtoBuf.ProtoWriter.WriteInt32(12, writer);
                                                        }
                                                    }
                                                    else
                                                    {
                                                        ProtoBuf.ProtoWriter.WriteInt32(11, writer);
                                                    }
                                                }
                                                else
                                                {
                                                    ProtoBuf.ProtoWriter.WriteInt32(10, writer);
                                                }
                                            }
                                            else
                                            {
                                                ProtoBuf.ProtoWriter.WriteInt32(9, writer);
                                            }
                                        }
                                        else
                                        {
                                            ProtoBuf.ProtoWriter.WriteInt32(8, writer);
                                        }
                                    }
                                    else
                                    {
                                        ProtoBuf.ProtoWriter.WriteInt32(7, writer);
                                    }
                                }
                                else
                                {
                                    ProtoBuf.ProtoWriter.WriteInt32(6, writer);
                                }
                            }
                            else
                            {
                                ProtoBuf.ProtoWriter.WriteInt32(5, writer);
                            }
                        }
                        else
                        {
                            ProtoBuf.ProtoWriter.WriteInt32(4, writer);
                        }
                    }
                    else
                    {
                        ProtoBuf.ProtoWriter.WriteInt32(3, writer);
                    }
                }
                else
                {
                    ProtoBuf.ProtoWriter.WriteInt32(2, writer);
                }
            }
            else
            {
                ProtoBuf.ProtoWriter.WriteInt32(1, writer);
            }
        }
        else
        {
            ProtoBuf.ProtoWriter.WriteInt32(0, writer);
        }
        // GuildData is written the same way as Inventory in the squad slot response: tag 0x12 for
        // field 2, a length prefix, then the nested bytes.
        Protos.GuildData guildData = message.GuildData;
        if (guildData != null)
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.String, writer);
            ProtoBuf.SubItemToken token = ProtoBuf.ProtoWriter.StartSubItem(guildData, writer);
            // Resolves to the Write(Protos.GuildData, ProtoWriter) overload by the static type of
            // guildData.
            GameSerializer.Write(guildData, writer);
            ProtoBuf.ProtoWriter.EndSubItem(token, writer);
        }
        ProtoBuf.ProtoWriter.AppendExtensionData(message, writer);
    }

    /// <summary>
    /// Reads a ChangeSettingsResponse, mapping the response code back from its wire number and
    /// merging any GuildData sub-message into the existing one.
    /// </summary>
    private static Protos.ChangeSettingsResponse Read(Protos.ChangeSettingsResponse message, ProtoBuf.ProtoReader reader)
    {
        int fieldNumber;
        while ((fieldNumber = reader.ReadFieldHeader()) > 0)
        {
            if (fieldNumber == 1)
            {
                if (message == null)
                {
                    Protos.ChangeSettingsResponse o = new Protos.ChangeSettingsResponse();
                    ProtoBuf.ProtoReader.NoteObject(o, reader);
                    message = o;
                }
                Protos.ChangeSettingsResponse target = message;
                // The varint is read as an int and then mapped. A value such as 21, or a negative
                // number, matches no branch and ends in an exception.
                int num = reader.ReadInt32();
                Protos.GuildResponseCode responseCode;
                if (num != 0)
                {
                    if (num != 1)
                    {
                        if (num != 2)
                        {
                            if (num != 3)
                            {
                                if (num != 4)
                                {
                                    if (num != 5)
                                    {
                                        if (num != 6)
                                        {
                                            if (num != 7)
                                            {
                                                if (num != 8)
                                                {
                                                    if (num != 9)
                                                    {
                                                        if (num != 10)
                                                        {
                                                            if (num != 11)
                                                            {
                                                                if (num != 12)
                                                                {
                                                                    if (num != 13)
                                                                    {
                                                                        if (num != 14)
                                                                        {
                                                                            if (num != 15)
                                                                            {
                                                                                if (num != 16)
                                                                                {
                                                                                    if (num != 17)
                                                                                    {
                                                                                        if (num != 18)
                                                                                        {
                                                                                            if (num != 19)
                                                                                            {
                                                                                                if (num != 20)
                                                                                                {
                                                                                                    // Raises an exception for wire numbers outside 0 to
                                                                                                    // 20. The fallback to Ok only keeps the local
                                                                                                    // definitely assigned.
                                                                                                    reader.ThrowEnumException(typeof(Protos.GuildResponseCode), num);
                                                                                                    responseCode = Protos.GuildResponseCode.Ok;
                                                                                                }
                                                                                                else
                                                                                                {
                                                                                                    // Wire number 20 maps back to Banned, mirroring the
                                                                                                    // value Write sends for it.
                                                                                                    responseCode = Protos.GuildResponseCode.Banned;
                                                                                                }
                                                                                            }
                                                                                            else
                                                                                            {
                                                                                                responseCode = Protos.GuildResponseCode.MessageInvalid;
                                                                                            }
                                                                                        }
                                                                                        else
                                                                                        {
                                                                                            responseCode = Protos.GuildResponseCode.DescriptionInvalid;
                                                                                        }
                                                                                    }
                                                                                    else
                                                                                    {
                                                                                        responseCode = Protos.GuildResponseCode.InsufficientFunds;
                                                                                    }
                                                                                }
                                                                                else
                                                                                {
                                                                                    responseCode = Protos.GuildResponseCode.CooldownActive;
                                                                                }
                                                                            }
                                                                            else
                                                                            {
                                                                                responseCode = Protos.GuildResponseCode.MemberNotFound;
                                                                            }
                                                                        }
                                                                        else
                                                                        {
                                                                            responseCode = Protos.GuildResponseCode.RequestNotFound;
                                                                        }
                                                                    }
                                                                    else
                                                                    {
                                                                        responseCode = Protos.GuildResponseCode.InviteNotFound;
                                                                    }
                                                                }
                                                                else
                                                                {
                                                                    responseCode = Protos.GuildResponseCode.AlreadyInvited;
                                                                }
                                                            }
                                                            else
                                                            {
                                                                responseCode = Protos.GuildResponseCode.InviteOnly;
                                                            }
                                                        }
                                                        else
                                                        {
                                                            responseCode = Protos.GuildResponseCode.GuildClosed;
                                                        }
                                                    }
                                                    else
                                                    {
                                                        responseCode = Protos.GuildResponseCode.LevelTooLow;
                                                    }
                                                }
                                                else
                                                {
                                                    responseCode = Protos.GuildResponseCode.InsufficientRank;
                                                }
                                            }
                                            else
                                            {
                                                responseCode = Protos.GuildResponseCode.GuildNotFound;
                                            }
                                        }
                                        else
                                        {
                                            responseCode = Protos.GuildResponseCode.GuildFull;
                                        }
                                    }
                                    else
                                    {
                                        responseCode = Protos.GuildResponseCode.AlreadyInGuild;
                                    }
                                }
                                else
                                {
                                    responseCode = Protos.GuildResponseCode.NotInGuild;
                                }
                            }
                            else
                            {
                                responseCode = Protos.GuildResponseCode.NameInvalid;
                            }
                        }
                        else
                        {
                            responseCode = Protos.GuildResponseCode.NameTaken;
                        }
                    }
                    else
                    {
                        responseCode = Protos.GuildResponseCode.Error;
                    }
                }
                else
                {
                    responseCode = Protos.GuildResponseCode.Ok;
                }
                // When field 1 is absent, this assignment never runs and ResponseCode keeps
                // whatever value the instance already had.
                target.ResponseCode = responseCode;
            }
            else if (fieldNumber == 2)
            {
                if (message == null)
                {
                    Protos.ChangeSettingsResponse created = new Protos.ChangeSettingsResponse();
                    ProtoBuf.ProtoReader.NoteObject(created, reader);
                    message = created;
                }
                Protos.ChangeSettingsResponse target2 = message;
                // The existing GuildData is passed in so the incoming fields merge into it. With a
                // null target, the nested Read creates a new GuildData.
                Protos.GuildData guildData = message.GuildData;
                ProtoBuf.SubItemToken token = ProtoBuf.ProtoReader.StartSubItem(reader);
                Protos.GuildData value = GameSerializer.Read(guildData, reader);
                ProtoBuf.ProtoReader.EndSubItem(token, reader);
                if (value != null)
                {
                    target2.GuildData = value;
                }
            }
            else
            {
                if (message == null)
                {
                    Protos.ChangeSettingsResponse created = new Protos.ChangeSettingsResponse();
                    ProtoBuf.ProtoReader.NoteObject(created, reader);
                    message = created;
                }
                reader.AppendExtensionData(message);
            }
        }
        if (message == null)
        {
            Protos.ChangeSettingsResponse created = new Protos.ChangeSettingsResponse();
            ProtoBuf.ProtoReader.NoteObject(created, reader);
            message = created;
        }
        return message;
    }

    /// <summary>
    /// Writes a Claim with an int Type, a string Param, an int Quantity and a bool Claimed. Each
    /// field uses its own default check, and Quantity's default is 1 rather than 0.
    /// </summary>
    private static void Write(Protos.Claim message, ProtoBuf.ProtoWriter writer)
    {
        if (message.GetType() != typeof(Protos.Claim))
        {
            ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(Protos.Claim), message.GetType());
        }
        int type = message.Type;
        // Type is skipped when zero, so a claim of type 0 with no other fields encodes as no
        // bytes.
        if (type != 0)
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, writer);
            ProtoBuf.ProtoWriter.WriteInt32(type, writer);
        }
        string param = message.Param;
        // Param follows the proto3-style rule used in this method: both null and "" are left out.
        if (param != null && param != "")
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.String, writer);
            ProtoBuf.ProtoWriter.WriteString(param, writer);
        }
        int quantity = message.Quantity;
        // Quantity is left out when it equals 1, not 0. A quantity of 1 therefore takes no bytes,
        // while 0 is written explicitly as 0x18 0x00. Quantity 5 encodes as 0x18 0x05.
        if (quantity != 1)
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(3, ProtoBuf.WireType.Variant, writer);
            ProtoBuf.ProtoWriter.WriteInt32(quantity, writer);
        }
        bool claimed = message.Claimed;
        // Only true is written, as tag 0x20 followed by 0x01. False is implied by absence.
        if (claimed)
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(4, ProtoBuf.WireType.Variant, writer);
            ProtoBuf.ProtoWriter.WriteBoolean(claimed, writer);
        }
        ProtoBuf.ProtoWriter.AppendExtensionData(message, writer);
    }

    /// <summary>
    /// Reads a Claim. A missing field leaves the corresponding property unchanged, so Quantity is
    /// only 1 if the instance already held 1; this method never assigns it from a default.
    /// </summary>
    private static Protos.Claim Read(Protos.Claim message, ProtoBuf.ProtoReader reader)
    {
        int fieldNumber;
        while ((fieldNumber = reader.ReadFieldHeader()) > 0)
        {
            if (fieldNumber == 1)
            {
                if (message == null)
                {
                    Protos.Claim o = new Protos.Claim();
                    ProtoBuf.ProtoReader.NoteObject(o, reader);
                    message = o;
                }
                message.Type = reader.ReadInt32();
            }
            else if (fieldNumber == 2)
            {
                if (message == null)
                {
                    Protos.Claim created = new Protos.Claim();
                    ProtoBuf.ProtoReader.NoteObject(created, reader);
                    message = created;
                }
                Protos.Claim target = message;
                string value = reader.ReadString();
                if (value != null)
                {
                    target.Param = value;
                }
            }
            else if (fieldNumber == 3)
            {
                if (message == null)
                {
                    Protos.Claim created = new Protos.Claim();
                    ProtoBuf.ProtoReader.NoteObject(created, reader);
                    message = created;
                }
                // Any wire value is taken as is, including 0, which Write sends explicitly.
                message.Quantity = reader.ReadInt32();
            }
            else if (fieldNumber == 4)
            {
                if (message == null)
                {
                    Protos.Claim created = new Protos.Claim();
                    ProtoBuf.ProtoReader.NoteObject(created, reader);
                    message = created;
                }
                // ReadBoolean decodes the varint as a boolean, so the single byte 0x01 that Write
                // sends reads back as true.
                message.Claimed = reader.ReadBoolean();
            }
            else
            {
                if (message == null)
                {
                    Protos.Claim created = new Protos.Claim();
                    ProtoBuf.ProtoReader.NoteObject(created, reader);
                    message = created;
                }
                reader.AppendExtensionData(message);
            }
        }
        if (message == null)
        {
            Protos.Claim created = new Protos.Claim();
            ProtoBuf.ProtoReader.NoteObject(created, reader);
            message = created;
        }
        return message;
    }

    /// <summary>
    /// Writes a ClaimAchievementRequest, whose only known field is AchievementId as field 1. The
    /// field is left out when null or empty.
    /// </summary>
    private static void Write(Protos.ClaimAchievementRequest message, ProtoBuf.ProtoWriter writer)
    {
        if (message.GetType() != typeof(Protos.ClaimAchievementRequest))
        {
            ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(Protos.ClaimAchievementRequest), message.GetType());
        }
        string achievementId = message.AchievementId;
        if (achievementId != null && achievementId != "")
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.String, writer);
            ProtoBuf.ProtoWriter.WriteString(achievementId, writer);
        }
        ProtoBuf.ProtoWriter.AppendExtensionData(message, writer);
    }

    /// <summary>
    /// Reads a ClaimAchievementRequest. A non-null string from field 1 overwrites AchievementId,
    /// and every other field is stored as extension data.
    /// </summary>
    private static Protos.ClaimAchievementRequest Read(Protos.ClaimAchievementRequest message, ProtoBuf.ProtoReader reader)
    {
        int fieldNumber;
        while ((fieldNumber = reader.ReadFieldHeader()) > 0)
        {
            if (fieldNumber == 1)
            {
                if (message == null)
                {
                    Protos.ClaimAchievementRequest o = new Protos.ClaimAchievementRequest();
                    ProtoBuf.ProtoReader.NoteObject(o, reader);
                    message = o;
                }
                Protos.ClaimAchievementRequest target = message;
                string value = reader.ReadString();
                if (value != null)
                {
                    target.AchievementId = value;
                }
            }
            else
            {
                if (message == null)
                {
                    Protos.ClaimAchievementRequest created = new Protos.ClaimAchievementRequest();
                    ProtoBuf.ProtoReader.NoteObject(created, reader);
                    message = created;
                }
                reader.AppendExtensionData(message);
            }
        }
        if (message == null)
        {
            Protos.ClaimAchievementRequest created = new Protos.ClaimAchievementRequest();
            ProtoBuf.ProtoReader.NoteObject(created, reader);
            message = created;
        }
        return message;
    }

    /// <summary>
    /// Writes a ClaimAllyCodeIncentiveRequest, carrying MessageId as field 1 under the same rule of
    /// leaving out null and empty strings.
    /// </summary>
    private static void Write(Protos.ClaimAllyCodeIncentiveRequest message, ProtoBuf.ProtoWriter writer)
    {
        if (message.GetType() != typeof(Protos.ClaimAllyCodeIncentiveRequest))
        {
            ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(Protos.ClaimAllyCodeIncentiveRequest), message.GetType());
        }
        string messageId = message.MessageId;
        if (messageId != null && messageId != "")
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.String, writer);
            ProtoBuf.ProtoWriter.WriteString(messageId, writer);
        }
        ProtoBuf.ProtoWriter.AppendExtensionData(message, writer);
    }

    /// <summary>
    /// Reads a ClaimAllyCodeIncentiveRequest. Its structure matches the achievement request reader:
    /// one string field and extension data for everything else.
    /// </summary>
    private static Protos.ClaimAllyCodeIncentiveRequest Read(Protos.ClaimAllyCodeIncentiveRequest message, ProtoBuf.ProtoReader reader)
    {
        int fieldNumber;
        while ((fieldNumber = reader.ReadFieldHeader()) > 0)
        {
            if (fieldNumber == 1)
            {
                if (message == null)
                {
                    Protos.ClaimAllyCodeIncentiveRequest o = new Protos.ClaimAllyCodeIncentiveRequest();
                    ProtoBuf.ProtoReader.NoteObject(o, reader);
                    message = o;
                }
                Protos.ClaimAllyCodeIncentiveRequest target = message;
                string value = reader.ReadString();
                if (value != null)
                {
                    target.MessageId = value;
                }
            }
            else
            {
                if (message == null)
                {
                    Protos.ClaimAllyCodeIncentiveRequest created = new Protos.ClaimAllyCodeIncentiveRequest();
                    ProtoBuf.ProtoReader.NoteObject(created, reader);
                    message = created;
                }
                reader.AppendExtensionData(message);
            }
        }
        if (message == null)
        {
            Protos.ClaimAllyCodeIncentiveRequest created = new Protos.ClaimAllyCodeIncentiveRequest();
            ProtoBuf.ProtoReader.NoteObject(created, reader);
            message = created;
        }
        return message;
    }

    /// <summary>
    /// Writes a ClaimAllyCodeIncentiveResponse: an optional Award sub-message as field 1 and a
    /// repeated GalleryEntry list as field 2.
    /// </summary>
    private static void Write(Protos.ClaimAllyCodeIncentiveResponse message, ProtoBuf.ProtoWriter writer)
    {
        if (message.GetType() != typeof(Protos.ClaimAllyCodeIncentiveResponse))
        {
            ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(Protos.ClaimAllyCodeIncentiveResponse), message.GetType());
        }
        // A null Award writes nothing. Otherwise the InventoryDelta is nested under tag 0x0A with
        // its own length prefix.
        Protos.InventoryDelta award = message.Award;
        if (award != null)
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.String, writer);
            ProtoBuf.SubItemToken token = ProtoBuf.ProtoWriter.StartSubItem(award, writer);
            GameSerializer.Write(award, writer);
            ProtoBuf.ProtoWriter.EndSubItem(token, writer);
        }
        System.Collections.Generic.List<Protos.GalleryEntry> galleryEntry = message.GalleryEntry;
        // A null list and an empty list produce the same output: no field 2 at all.
        if (galleryEntry != null)
        {
            System.Collections.Generic.List<Protos.GalleryEntry> list = galleryEntry;
            // Each element gets its own field 2 header and length prefix, so the list is written
            // unpacked, as one record per entry. Three entries, for example, produce three
            // separate 0x12 records in list order.
            for (int num = 0; num < list.Count; num++)
            {
                Protos.GalleryEntry item = list[num];
                ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.String, writer);
                // Each element opens and closes its own sub-item. A token is never reused across
                // iterations.
                ProtoBuf.SubItemToken token2 = ProtoBuf.ProtoWriter.StartSubItem(item, writer);
                GameSerializer.Write(item, writer);
                ProtoBuf.ProtoWriter.EndSubItem(token2, writer);
            }
        }
        ProtoBuf.ProtoWriter.AppendExtensionData(message, writer);
    }

    /// <summary>
    /// Reads a ClaimAllyCodeIncentiveResponse: Award is merged like other sub-messages, and the
    /// entries of field 2 are read into a list obtained from the message.
    /// </summary>
    private static Protos.ClaimAllyCodeIncentiveResponse Read(Protos.ClaimAllyCodeIncentiveResponse message, ProtoBuf.ProtoReader reader)
    {
        int fieldNumber;
        while ((fieldNumber = reader.ReadFieldHeader()) > 0)
        {
            if (fieldNumber == 1)
            {
                if (message == null)
                {
                    Protos.ClaimAllyCodeIncentiveResponse o = new Protos.ClaimAllyCodeIncentiveResponse();
                    ProtoBuf.ProtoReader.NoteObject(o, reader);
                    message = o;
                }
                Protos.ClaimAllyCodeIncentiveResponse target = message;
                // The existing Award is handed to the nested Read so incoming fields merge into it
                // instead of replacing it.
                Protos.InventoryDelta award = message.Award;
                ProtoBuf.SubItemToken token = ProtoBuf.ProtoReader.StartSubItem(reader);
                Protos.InventoryDelta value = GameSerializer.Read(award, reader);
                ProtoBuf.ProtoReader.EndSubItem(token, reader);
                if (value != null)
                {
                    target.Award = value;
                }
            }
            else if (fieldNumber == 2)
            {
                if (message == null)
                {
                    Protos.ClaimAllyCodeIncentiveResponse created = new Protos.ClaimAllyCodeIncentiveResponse();
                    ProtoBuf.ProtoReader.NoteObject(created, reader);
                    message = created;
                }
                System.Collections.Generic.List<Protos.GalleryEntry> list = message.GalleryEntry;
                if (list == null)
                {
                    list = new System.Collections.Generic.List<Protos.GalleryEntry>();
                }
                // The field number of the current header is saved so the loop below can tell
                // whether the next header is another element of the same field.
                int field = reader.FieldNumber;
                // A do-while is used because the header of the first element has already been
                // consumed by the outer loop. The body must therefore run at least once before any
                // further header is tested.
                do
                {
                    System.Collections.Generic.List<Protos.GalleryEntry> entries = list;
                    ProtoBuf.SubItemToken token2 = ProtoBuf.ProtoReader.StartSubItem(reader);
                    // Passing default(Protos.GalleryEntry), which is null, makes the nested Read
                    // build a new instance for every element. Elements are never merged into one
                    // another.
                    Protos.GalleryEntry gelem = GameSerializer.Read(default(Protos.GalleryEntry), reader);
                    ProtoBuf.ProtoReader.EndSubItem(token2, reader);
                    // Elements are appended in wire order, after anything the list already held.
                    entries.Add(gelem);
                }
                while (reader.TryReadFieldHeader(field));
            }
            else
            {
                if (message == null)
                {
                    Protos.ClaimAllyCodeIncentiveResponse created = new Protos.ClaimAllyCodeIncentiveResponse();
                    ProtoBuf.ProtoReader.NoteObject(created, reader);
                    message = created;
                }
                // Unknown fields here, as elsewhere, are stored rather than dropped, so Write can
                // append them again after Award and the gallery entries.
                reader.AppendExtensionData(message);
            }
        }
        // With no fields read at all, a new registered instance is returned. Award is then still
        // null and GalleryEntry holds whatever the constructor set.
        if (message == null)
        {
            Protos.ClaimAllyCodeIncentiveResponse created = new Protos.ClaimAllyCodeIncentiveResponse();
            ProtoBuf.ProtoReader.NoteObject(created, reader);
            message = created;
        }
        return message;
    }
}
