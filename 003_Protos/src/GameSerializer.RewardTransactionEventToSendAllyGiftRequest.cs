public sealed partial class GameSerializer : ProtoBuf.Meta.TypeModel
{
    /// <summary>
    /// Serializes a RewardTransactionEvent as tagged fields 1 to 4 and skips each field that holds
    /// its default, so an all-default event encodes to nothing but its extension data. Player goes
    /// out as a nested length-delimited message, Quantity and ItemTypeId as plain varints, and
    /// RewardReason as a varint of its enum value. The matching Read below decodes the same field
    /// numbers.
    /// </summary>
    private static void Write(global::Protos.RewardTransactionEvent obj, ProtoBuf.ProtoWriter writer)
    {
        var actualType = obj.GetType();
        // The field list below covers only this exact type. A derived instance is handed to
        // ThrowUnexpectedSubtype instead of being written with its extra members dropped.
        if (actualType != typeof(global::Protos.RewardTransactionEvent)) ThrowUnexpectedSubtype(typeof(global::Protos.RewardTransactionEvent), actualType);
        // A null Player writes no field 1 at all, and the reader then leaves Player untouched.
        if (obj.Player != null)
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.String, writer);
            // StartSubItem returns a token that must go to the matching EndSubItem, which is where
            // the nested message's length prefix is settled. The nested Write has to run strictly
            // between the two calls.
            var tmp = ProtoBuf.ProtoWriter.StartSubItem(obj.Player, writer);
            Write(obj.Player, writer);
            ProtoBuf.ProtoWriter.EndSubItem(tmp, writer);
        }
        // Zero is the default and is omitted. For example, Quantity 5 emits tag byte 0x10 (field 2
        // shifted left by three, wire type 0) followed by 0x05, while Quantity 0 emits nothing.
        int diff = obj.Quantity;
        if (diff != 0)
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.Variant, writer);
            // This uses plain Variant rather than SignedVariant, so a negative Quantity such as -1
            // is sign-extended and takes ten bytes on the wire.
            ProtoBuf.ProtoWriter.WriteInt32(diff, writer);
        }
        if (obj.ItemTypeId != 0)
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(3, ProtoBuf.WireType.Variant, writer);
            ProtoBuf.ProtoWriter.WriteInt32(obj.ItemTypeId, writer);
        }
        // Gift, not the first-listed member, is the value treated as default here and left out.
        // Read assigns RewardReason only when field 4 is present, so an event read into a fresh
        // object comes back as Gift only if the type starts with RewardReason set to Gift.
        if (obj.RewardReason != global::Protos.RewardReason.Gift)
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(4, ProtoBuf.WireType.Variant, writer);
            var tmp = obj.RewardReason;
            // Each named member is written as its own integer value, and any other value reaches
            // ThrowEnumException. Read decodes 0 to 4 as Waypoint, Task, PvpKill, Gift and
            // Resource, so these members must keep those numbers for a write and a read to agree.
            switch (tmp)
            {
                case global::Protos.RewardReason.Waypoint: ProtoBuf.ProtoWriter.WriteInt32((int)global::Protos.RewardReason.Waypoint, writer); break;
                case global::Protos.RewardReason.Task: ProtoBuf.ProtoWriter.WriteInt32((int)global::Protos.RewardReason.Task, writer); break;
                case global::Protos.RewardReason.PvpKill: ProtoBuf.ProtoWriter.WriteInt32((int)global::Protos.RewardReason.PvpKill, writer); break;
                case global::Protos.RewardReason.Gift: ProtoBuf.ProtoWriter.WriteInt32((int)global::Protos.RewardReason.Gift, writer); break;
                case global::Protos.RewardReason.Resource: ProtoBuf.ProtoWriter.WriteInt32((int)global::Protos.RewardReason.Resource, writer); break;
                default: ProtoBuf.ProtoWriter.ThrowEnumException(writer, tmp); break;
            }
        }
        // Unknown fields captured by Read's default branch are written back here, after the known
        // fields, so field numbers this code does not handle survive a read and write cycle.
        ProtoBuf.ProtoWriter.AppendExtensionData(obj, writer);
    }
    /// <summary>
    /// Decodes fields until ReadFieldHeader returns zero, which marks the end of the message or
    /// current sub-item. obj may be null or an existing instance: fields present on the wire
    /// overwrite its members and absent ones keep their current values, so passing an object merges
    /// into it. The instance is created on first need and registered with the reader through
    /// NoteObject.
    /// </summary>
    private static global::Protos.RewardTransactionEvent Read(global::Protos.RewardTransactionEvent obj, ProtoBuf.ProtoReader reader)
    {
        int num;
        while ((num = reader.ReadFieldHeader()) > 0)
        {
            switch (num)
            {
                case 1: {
                    // Every branch repeats this lazy creation because the first field seen may be
                    // any of them.
                    if (obj == null) ProtoBuf.ProtoReader.NoteObject(obj = new global::Protos.RewardTransactionEvent(), reader);
                    var tmp = ProtoBuf.ProtoReader.StartSubItem(reader);
                    // The current Player is passed in so its fields merge. If field 1 occurs
                    // twice, the second occurrence merges into the object built by the first
                    // rather than replacing it.
                    var __val = Read(obj.Player, reader);
                    ProtoBuf.ProtoReader.EndSubItem(tmp, reader);
                    // A null result never clears an existing Player.
                    if (__val != null) obj.Player = __val;
                    break;
                }
                case 2: {
                    if (obj == null) ProtoBuf.ProtoReader.NoteObject(obj = new global::Protos.RewardTransactionEvent(), reader);
                    // If field 2 repeats, the last value read wins.
                    obj.Quantity = reader.ReadInt32();
                    break;
                }
                case 3: {
                    if (obj == null) ProtoBuf.ProtoReader.NoteObject(obj = new global::Protos.RewardTransactionEvent(), reader);
                    obj.ItemTypeId = reader.ReadInt32();
                    break;
                }
                case 4: {
                    if (obj == null) ProtoBuf.ProtoReader.NoteObject(obj = new global::Protos.RewardTransactionEvent(), reader);
                    // The wire value is mapped back explicitly. For example, 2 becomes PvpKill,
                    // while an unlisted value such as 7 goes to ThrowEnumException rather than
                    // being stored as an unnamed enum value.
                    int __enumVal = reader.ReadInt32();
                    switch (__enumVal)
                    {
                        case 0: obj.RewardReason = global::Protos.RewardReason.Waypoint; break;
                        case 1: obj.RewardReason = global::Protos.RewardReason.Task; break;
                        case 2: obj.RewardReason = global::Protos.RewardReason.PvpKill; break;
                        case 3: obj.RewardReason = global::Protos.RewardReason.Gift; break;
                        case 4: obj.RewardReason = global::Protos.RewardReason.Resource; break;
                        default: reader.ThrowEnumException(typeof(global::Protos.RewardReason), __enumVal); break;
                    }
                    break;
                }
                // Field numbers not handled above are kept on obj as extension data, which the
                // Write above re-emits.
                default: if (obj == null) ProtoBuf.ProtoReader.NoteObject(obj = new global::Protos.RewardTransactionEvent(), reader);
                reader.AppendExtensionData(obj);
                break;
            }
        }
        // An empty message, where the loop ends at once, still yields a new instance with default
        // values, so this method never returns null.
        if (obj == null) ProtoBuf.ProtoReader.NoteObject(obj = new global::Protos.RewardTransactionEvent(), reader);
        return obj;
    }

    /// <summary>
    /// Serializes a Rune as up to five tagged fields: two strings, two 64-bit times and a flag.
    /// Each is omitted when it holds its default. Read below accepts the same field numbers 1 to 5.
    /// </summary>
    private static void Write(global::Protos.Rune obj, ProtoBuf.ProtoWriter writer)
    {
        var actualType = obj.GetType();
        if (actualType != typeof(global::Protos.Rune)) ThrowUnexpectedSubtype(typeof(global::Protos.Rune), actualType);
        // A null string and an empty string are both left out. After a round trip, neither can be
        // told apart from the value the object starts with.
        if (obj.RuneDefId != null && obj.RuneDefId != "")
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.String, writer);
            ProtoBuf.ProtoWriter.WriteString(obj.RuneDefId, writer);
        }
        // ExpireTime 0 is omitted, and ExpireTime 1 emits tag byte 0x10 then 0x01. Larger times
        // take more varint bytes, seven bits of value per byte.
        long diff = obj.ExpireTime;
        if (diff != 0L)
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.Variant, writer);
            ProtoBuf.ProtoWriter.WriteInt64(diff, writer);
        }
        if (obj.Id != null && obj.Id != "")
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(3, ProtoBuf.WireType.String, writer);
            ProtoBuf.ProtoWriter.WriteString(obj.Id, writer);
        }
        if (obj.InventoryExpireTime != 0L)
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(4, ProtoBuf.WireType.Variant, writer);
            ProtoBuf.ProtoWriter.WriteInt64(obj.InventoryExpireTime, writer);
        }
        // Only true is written, as tag 0x28 followed by 0x01.
        if (obj.NewlyOwned != false)
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(5, ProtoBuf.WireType.Variant, writer);
            ProtoBuf.ProtoWriter.WriteBoolean(obj.NewlyOwned, writer);
        }
        ProtoBuf.ProtoWriter.AppendExtensionData(obj, writer);
    }
    /// <summary>
    /// Follows the same merge pattern as the other readers. Fields present on the wire overwrite
    /// members of obj, absent fields leave them as they are, and unknown fields go to extension
    /// data.
    /// </summary>
    private static global::Protos.Rune Read(global::Protos.Rune obj, ProtoBuf.ProtoReader reader)
    {
        int num;
        while ((num = reader.ReadFieldHeader()) > 0)
        {
            switch (num)
            {
                case 1: {
                    if (obj == null) ProtoBuf.ProtoReader.NoteObject(obj = new global::Protos.Rune(), reader);
                    {
                        // Only a non-null result is assigned, so the property is never set to null
                        // from the wire.
                        var _s = reader.ReadString();
                        if (_s != null) obj.RuneDefId = _s;

                    }
                    break;
                }
                case 2: {
                    if (obj == null) ProtoBuf.ProtoReader.NoteObject(obj = new global::Protos.Rune(), reader);
                    obj.ExpireTime = reader.ReadInt64();
                    break;
                }
                case 3: {
                    if (obj == null) ProtoBuf.ProtoReader.NoteObject(obj = new global::Protos.Rune(), reader);
                    {
                        var _s = reader.ReadString();
                        if (_s != null) obj.Id = _s;

                    }
                    break;
                }
                case 4: {
                    if (obj == null) ProtoBuf.ProtoReader.NoteObject(obj = new global::Protos.Rune(), reader);
                    obj.InventoryExpireTime = reader.ReadInt64();
                    break;
                }
                case 5: {
                    if (obj == null) ProtoBuf.ProtoReader.NoteObject(obj = new global::Protos.Rune(), reader);
                    obj.NewlyOwned = reader.ReadBoolean();
                    break;
                }
                default: if (obj == null) ProtoBuf.ProtoReader.NoteObject(obj = new global::Protos.Rune(), reader);
                reader.AppendExtensionData(obj);
                break;
            }
        }
        if (obj == null) ProtoBuf.ProtoReader.NoteObject(obj = new global::Protos.Rune(), reader);
        return obj;
    }

    /// <summary>
    /// Writes a standalone enum as field 1 of a wrapper and always emits the header, even for the
    /// first member. The header is written before the switch, so for a value outside the three
    /// named members it is already in the output when ThrowEnumException is reached.
    /// </summary>
    private static void Write(global::Protos.RuneCraftingMode obj, ProtoBuf.ProtoWriter writer)
    {
        ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, writer);
        switch (obj)
        {
            case global::Protos.RuneCraftingMode.Buff: ProtoBuf.ProtoWriter.WriteInt32((int)global::Protos.RuneCraftingMode.Buff, writer); break;
            case global::Protos.RuneCraftingMode.Debuff: ProtoBuf.ProtoWriter.WriteInt32((int)global::Protos.RuneCraftingMode.Debuff, writer); break;
            case global::Protos.RuneCraftingMode.Tiered: ProtoBuf.ProtoWriter.WriteInt32((int)global::Protos.RuneCraftingMode.Tiered, writer); break;
            default: ProtoBuf.ProtoWriter.ThrowEnumException(writer, obj); break;
        }
    }
    /// <summary>
    /// Reads one int32 at the reader's current position without reading a field header first. It
    /// maps 1, 2 and 3 to Buff, Debuff and Tiered. Zero is not among the accepted values and goes
    /// to ThrowEnumException like any other unlisted number. The incoming value is replaced only on
    /// a match.
    /// </summary>
    private static global::Protos.RuneCraftingMode Read(global::Protos.RuneCraftingMode value, ProtoBuf.ProtoReader reader)
    {
        int __enumVal = reader.ReadInt32();
        switch (__enumVal)
        {
            case 1: value = global::Protos.RuneCraftingMode.Buff; break;
            case 2: value = global::Protos.RuneCraftingMode.Debuff; break;
            case 3: value = global::Protos.RuneCraftingMode.Tiered; break;
            default: reader.ThrowEnumException(typeof(global::Protos.RuneCraftingMode), __enumVal); break;
        }
        return value;
    }

    /// <summary>
    /// Uses the same scheme as the crafting-mode writer with six named members. A response code is
    /// always written, including Ok.
    /// </summary>
    private static void Write(global::Protos.RuneCraftingResponseCode obj, ProtoBuf.ProtoWriter writer)
    {
        ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, writer);
        switch (obj)
        {
            case global::Protos.RuneCraftingResponseCode.Ok: ProtoBuf.ProtoWriter.WriteInt32((int)global::Protos.RuneCraftingResponseCode.Ok, writer); break;
            case global::Protos.RuneCraftingResponseCode.Failed: ProtoBuf.ProtoWriter.WriteInt32((int)global::Protos.RuneCraftingResponseCode.Failed, writer); break;
            case global::Protos.RuneCraftingResponseCode.AlreadyCreated: ProtoBuf.ProtoWriter.WriteInt32((int)global::Protos.RuneCraftingResponseCode.AlreadyCreated, writer); break;
            case global::Protos.RuneCraftingResponseCode.NotInited: ProtoBuf.ProtoWriter.WriteInt32((int)global::Protos.RuneCraftingResponseCode.NotInited, writer); break;
            case global::Protos.RuneCraftingResponseCode.NotEnoughMaterial: ProtoBuf.ProtoWriter.WriteInt32((int)global::Protos.RuneCraftingResponseCode.NotEnoughMaterial, writer); break;
            case global::Protos.RuneCraftingResponseCode.NotReadyToPublish: ProtoBuf.ProtoWriter.WriteInt32((int)global::Protos.RuneCraftingResponseCode.NotReadyToPublish, writer); break;
            default: ProtoBuf.ProtoWriter.ThrowEnumException(writer, obj); break;
        }
    }
    /// <summary>
    /// Accepts 0 to 5 in the order Ok, Failed, AlreadyCreated, NotInited, NotEnoughMaterial,
    /// NotReadyToPublish; for example, 4 decodes to NotEnoughMaterial. Any other number goes to
    /// ThrowEnumException.
    /// </summary>
    private static global::Protos.RuneCraftingResponseCode Read(global::Protos.RuneCraftingResponseCode value, ProtoBuf.ProtoReader reader)
    {
        int __enumVal = reader.ReadInt32();
        switch (__enumVal)
        {
            case 0: value = global::Protos.RuneCraftingResponseCode.Ok; break;
            case 1: value = global::Protos.RuneCraftingResponseCode.Failed; break;
            case 2: value = global::Protos.RuneCraftingResponseCode.AlreadyCreated; break;
            case 3: value = global::Protos.RuneCraftingResponseCode.NotInited; break;
            case 4: value = global::Protos.RuneCraftingResponseCode.NotEnoughMaterial; break;
            case 5: value = global::Protos.RuneCraftingResponseCode.NotReadyToPublish; break;
            default: reader.ThrowEnumException(typeof(global::Protos.RuneCraftingResponseCode), __enumVal); break;
        }
        return value;
    }

    /// <summary>
    /// Serializes a RuneDef as mostly string fields plus a few integers, each omitted at its
    /// default. The field numbers are not contiguous: 3 and 5 are never written and Read has no
    /// branch for them, so such fields arriving on the wire land in extension data. The numbers
    /// identify each member on the wire, so they must stay as they are.
    /// </summary>
    private static void Write(global::Protos.RuneDef obj, ProtoBuf.ProtoWriter writer)
    {
        var actualType = obj.GetType();
        if (actualType != typeof(global::Protos.RuneDef)) ThrowUnexpectedSubtype(typeof(global::Protos.RuneDef), actualType);
        if (obj.Id != null && obj.Id != "")
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.String, writer);
            ProtoBuf.ProtoWriter.WriteString(obj.Id, writer);
        }
        if (obj.BuffType != null && obj.BuffType != "")
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.String, writer);
            ProtoBuf.ProtoWriter.WriteString(obj.BuffType, writer);
        }
        if (obj.DebuffType != null && obj.DebuffType != "")
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(4, ProtoBuf.WireType.String, writer);
            ProtoBuf.ProtoWriter.WriteString(obj.DebuffType, writer);
        }
        if (obj.ThumbImage != null && obj.ThumbImage != "")
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(6, ProtoBuf.WireType.String, writer);
            ProtoBuf.ProtoWriter.WriteString(obj.ThumbImage, writer);
        }
        if (obj.Prefab != null && obj.Prefab != "")
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(7, ProtoBuf.WireType.String, writer);
            ProtoBuf.ProtoWriter.WriteString(obj.Prefab, writer);
        }
        // Duration and Rarity use plain Variant, so a negative value would take ten bytes.
        if (obj.Duration != 0)
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(8, ProtoBuf.WireType.Variant, writer);
            ProtoBuf.ProtoWriter.WriteInt32(obj.Duration, writer);
        }
        if (obj.Icon != null && obj.Icon != "")
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(9, ProtoBuf.WireType.String, writer);
            ProtoBuf.ProtoWriter.WriteString(obj.Icon, writer);
        }
        if (obj.Rarity != 0)
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(10, ProtoBuf.WireType.Variant, writer);
            ProtoBuf.ProtoWriter.WriteInt32(obj.Rarity, writer);
        }
        if (obj.BuffTypeIcon != null && obj.BuffTypeIcon != "")
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(11, ProtoBuf.WireType.String, writer);
            ProtoBuf.ProtoWriter.WriteString(obj.BuffTypeIcon, writer);
        }
        // BuffValue and DebuffValue use SignedVariant, whose zigzag encoding keeps small negatives
        // short: 0 maps to 0, -1 to 1, 1 to 2 and -2 to 3. BuffValue -1 therefore emits tag 0x60
        // (12 shifted left by three) then 0x01.
        if (obj.BuffValue != 0)
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(12, ProtoBuf.WireType.SignedVariant, writer);
            ProtoBuf.ProtoWriter.WriteInt32(obj.BuffValue, writer);
        }
        if (obj.DebuffValue != 0)
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(13, ProtoBuf.WireType.SignedVariant, writer);
            ProtoBuf.ProtoWriter.WriteInt32(obj.DebuffValue, writer);
        }
        if (obj.CraftToId != null && obj.CraftToId != "")
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(14, ProtoBuf.WireType.String, writer);
            ProtoBuf.ProtoWriter.WriteString(obj.CraftToId, writer);
        }
        ProtoBuf.ProtoWriter.AppendExtensionData(obj, writer);
    }
    /// <summary>
    /// Mirrors the writer field by field. Only the two signed fields need the zigzag hint, and
    /// everything else reads as it was written.
    /// </summary>
    private static global::Protos.RuneDef Read(global::Protos.RuneDef obj, ProtoBuf.ProtoReader reader)
    {
        int num;
        while ((num = reader.ReadFieldHeader()) > 0)
        {
            switch (num)
            {
                case 1: {
                    if (obj == null) ProtoBuf.ProtoReader.NoteObject(obj = new global::Protos.RuneDef(), reader);
                    {
                        var _s = reader.ReadString();
                        if (_s != null) obj.Id = _s;

                    }
                    break;
                }
                case 2: {
                    if (obj == null) ProtoBuf.ProtoReader.NoteObject(obj = new global::Protos.RuneDef(), reader);
                    {
                        var _s = reader.ReadString();
                        if (_s != null) obj.BuffType = _s;

                    }
                    break;
                }
                case 4: {
                    if (obj == null) ProtoBuf.ProtoReader.NoteObject(obj = new global::Protos.RuneDef(), reader);
                    {
                        var _s = reader.ReadString();
                        if (_s != null) obj.DebuffType = _s;

                    }
                    break;
                }
                case 6: {
                    if (obj == null) ProtoBuf.ProtoReader.NoteObject(obj = new global::Protos.RuneDef(), reader);
                    {
                        var _s = reader.ReadString();
                        if (_s != null) obj.ThumbImage = _s;

                    }
                    break;
                }
                case 7: {
                    if (obj == null) ProtoBuf.ProtoReader.NoteObject(obj = new global::Protos.RuneDef(), reader);
                    {
                        var _s = reader.ReadString();
                        if (_s != null) obj.Prefab = _s;

                    }
                    break;
                }
                case 8: {
                    if (obj == null) ProtoBuf.ProtoReader.NoteObject(obj = new global::Protos.RuneDef(), reader);
                    obj.Duration = reader.ReadInt32();
                    break;
                }
                case 9: {
                    if (obj == null) ProtoBuf.ProtoReader.NoteObject(obj = new global::Protos.RuneDef(), reader);
                    {
                        var _s = reader.ReadString();
                        if (_s != null) obj.Icon = _s;

                    }
                    break;
                }
                case 10: {
                    if (obj == null) ProtoBuf.ProtoReader.NoteObject(obj = new global::Protos.RuneDef(), reader);
                    obj.Rarity = reader.ReadInt32();
                    break;
                }
                case 11: {
                    if (obj == null) ProtoBuf.ProtoReader.NoteObject(obj = new global::Protos.RuneDef(), reader);
                    {
                        var _s = reader.ReadString();
                        if (_s != null) obj.BuffTypeIcon = _s;

                    }
                    break;
                }
                case 12: {
                    if (obj == null) ProtoBuf.ProtoReader.NoteObject(obj = new global::Protos.RuneDef(), reader);
                    // Hint switches the reader to zigzag decoding for this field when the incoming
                    // wire type is a plain varint. Without it, the encoded 1 for a BuffValue of -1
                    // would read back as 1.
                    reader.Hint(ProtoBuf.WireType.SignedVariant);
                    obj.BuffValue = reader.ReadInt32();
                    break;
                }
                case 13: {
                    if (obj == null) ProtoBuf.ProtoReader.NoteObject(obj = new global::Protos.RuneDef(), reader);
                    reader.Hint(ProtoBuf.WireType.SignedVariant);
                    obj.DebuffValue = reader.ReadInt32();
                    break;
                }
                case 14: {
                    if (obj == null) ProtoBuf.ProtoReader.NoteObject(obj = new global::Protos.RuneDef(), reader);
                    {
                        var _s = reader.ReadString();
                        if (_s != null) obj.CraftToId = _s;

                    }
                    break;
                }
                default: if (obj == null) ProtoBuf.ProtoReader.NoteObject(obj = new global::Protos.RuneDef(), reader);
                reader.AppendExtensionData(obj);
                break;
            }
        }
        if (obj == null) ProtoBuf.ProtoReader.NoteObject(obj = new global::Protos.RuneDef(), reader);
        return obj;
    }

    /// <summary>
    /// Writes GearId as field 1 whenever it is not null. Unlike the other string fields here, an
    /// empty GearId is still emitted, as tag 0x0A followed by length 0x00.
    /// </summary>
    private static void Write(global::Protos.SellGearRequest obj, ProtoBuf.ProtoWriter writer)
    {
        var actualType = obj.GetType();
        if (actualType != typeof(global::Protos.SellGearRequest)) ThrowUnexpectedSubtype(typeof(global::Protos.SellGearRequest), actualType);
        if (obj.GearId != null)
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.String, writer);
            ProtoBuf.ProtoWriter.WriteString(obj.GearId, writer);
        }
        ProtoBuf.ProtoWriter.AppendExtensionData(obj, writer);
    }
    /// <summary>
    /// Reads field 1 into GearId and keeps the current value when ReadString gives null. Other
    /// field numbers go to extension data.
    /// </summary>
    private static global::Protos.SellGearRequest Read(global::Protos.SellGearRequest obj, ProtoBuf.ProtoReader reader)
    {
        int num;
        while ((num = reader.ReadFieldHeader()) > 0)
        {
            switch (num)
            {
                case 1: {
                    if (obj == null) ProtoBuf.ProtoReader.NoteObject(obj = new global::Protos.SellGearRequest(), reader);
                    {
                        var _s = reader.ReadString();
                        if (_s != null) obj.GearId = _s;

                    }
                    break;
                }
                default: if (obj == null) ProtoBuf.ProtoReader.NoteObject(obj = new global::Protos.SellGearRequest(), reader);
                reader.AppendExtensionData(obj);
                break;
            }
        }
        if (obj == null) ProtoBuf.ProtoReader.NoteObject(obj = new global::Protos.SellGearRequest(), reader);
        return obj;
    }

    /// <summary>
    /// Serializes a SellGearResponse. ResponseCode is written unconditionally, so every response
    /// carries field 1 even when it is Ok, while GearSold and AmountGained are left out at their
    /// defaults.
    /// </summary>
    private static void Write(global::Protos.SellGearResponse obj, ProtoBuf.ProtoWriter writer)
    {
        var actualType = obj.GetType();
        if (actualType != typeof(global::Protos.SellGearResponse)) ThrowUnexpectedSubtype(typeof(global::Protos.SellGearResponse), actualType);
        ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, writer);
        switch (obj.ResponseCode)
        {
            case global::Protos.GearResponseCode.Ok: ProtoBuf.ProtoWriter.WriteInt32((int)global::Protos.GearResponseCode.Ok, writer); break;
            case global::Protos.GearResponseCode.Invalid: ProtoBuf.ProtoWriter.WriteInt32((int)global::Protos.GearResponseCode.Invalid, writer); break;
            case global::Protos.GearResponseCode.NotEnoughSpace: ProtoBuf.ProtoWriter.WriteInt32((int)global::Protos.GearResponseCode.NotEnoughSpace, writer); break;
            case global::Protos.GearResponseCode.NotFound: ProtoBuf.ProtoWriter.WriteInt32((int)global::Protos.GearResponseCode.NotFound, writer); break;
            case global::Protos.GearResponseCode.AlreadyExists: ProtoBuf.ProtoWriter.WriteInt32((int)global::Protos.GearResponseCode.AlreadyExists, writer); break;
            case global::Protos.GearResponseCode.NotObtained: ProtoBuf.ProtoWriter.WriteInt32((int)global::Protos.GearResponseCode.NotObtained, writer); break;
            case global::Protos.GearResponseCode.IsCompleted: ProtoBuf.ProtoWriter.WriteInt32((int)global::Protos.GearResponseCode.IsCompleted, writer); break;
            case global::Protos.GearResponseCode.NotAvailable: ProtoBuf.ProtoWriter.WriteInt32((int)global::Protos.GearResponseCode.NotAvailable, writer); break;
            // A value outside the eight named codes reaches ThrowEnumException after the field
            // header has already been written.
            default: ProtoBuf.ProtoWriter.ThrowEnumException(writer, obj.ResponseCode); break;
        }
        if (obj.GearSold != null && obj.GearSold != "")
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.String, writer);
            ProtoBuf.ProtoWriter.WriteString(obj.GearSold, writer);
        }
        if (obj.AmountGained != 0)
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(3, ProtoBuf.WireType.Variant, writer);
            ProtoBuf.ProtoWriter.WriteInt32(obj.AmountGained, writer);
        }
        ProtoBuf.ProtoWriter.AppendExtensionData(obj, writer);
    }
    /// <summary>
    /// Decodes ResponseCode from 0 to 7 in the order Ok, Invalid, NotEnoughSpace, NotFound,
    /// AlreadyExists, NotObtained, IsCompleted, NotAvailable; for example, 3 becomes NotFound.
    /// Absent fields keep obj's current values.
    /// </summary>
    private static global::Protos.SellGearResponse Read(global::Protos.SellGearResponse obj, ProtoBuf.ProtoReader reader)
    {
        int num;
        while ((num = reader.ReadFieldHeader()) > 0)
        {
            switch (num)
            {
                case 1: {
                    if (obj == null) ProtoBuf.ProtoReader.NoteObject(obj = new global::Protos.SellGearResponse(), reader);
                    int __enumVal = reader.ReadInt32();
                    switch (__enumVal)
                    {
                        case 0: obj.ResponseCode = global::Protos.GearResponseCode.Ok; break;
                        case 1: obj.ResponseCode = global::Protos.GearResponseCode.Invalid; break;
                        case 2: obj.ResponseCode = global::Protos.GearResponseCode.NotEnoughSpace; break;
                        case 3: obj.ResponseCode = global::Protos.GearResponseCode.NotFound; break;
                        case 4: obj.ResponseCode = global::Protos.GearResponseCode.AlreadyExists; break;
                        case 5: obj.ResponseCode = global::Protos.GearResponseCode.NotObtained; break;
                        case 6: obj.ResponseCode = global::Protos.GearResponseCode.IsCompleted; break;
                        case 7: obj.ResponseCode = global::Protos.GearResponseCode.NotAvailable; break;
                        default: reader.ThrowEnumException(typeof(global::Protos.GearResponseCode), __enumVal); break;
                    }
                    break;
                }
                case 2: {
                    if (obj == null) ProtoBuf.ProtoReader.NoteObject(obj = new global::Protos.SellGearResponse(), reader);
                    {
                        var _s = reader.ReadString();
                        if (_s != null) obj.GearSold = _s;

                    }
                    break;
                }
                case 3: {
                    if (obj == null) ProtoBuf.ProtoReader.NoteObject(obj = new global::Protos.SellGearResponse(), reader);
                    obj.AmountGained = reader.ReadInt32();
                    break;
                }
                default: if (obj == null) ProtoBuf.ProtoReader.NoteObject(obj = new global::Protos.SellGearResponse(), reader);
                reader.AppendExtensionData(obj);
                break;
            }
        }
        if (obj == null) ProtoBuf.ProtoReader.NoteObject(obj = new global::Protos.SellGearResponse(), reader);
        return obj;
    }

    /// <summary>
    /// Writes each entry of AllyId as its own field 1 record in list order, since strings cannot
    /// use packed encoding. A null or empty list writes nothing, and two allies produce two
    /// 0x0A-tagged, length-prefixed strings.
    /// </summary>
    private static void Write(global::Protos.SendAllyGiftRequest obj, ProtoBuf.ProtoWriter writer)
    {
        var actualType = obj.GetType();
        if (actualType != typeof(global::Protos.SendAllyGiftRequest)) ThrowUnexpectedSubtype(typeof(global::Protos.SendAllyGiftRequest), actualType);
        if (obj.AllyId != null)
        {
            var __items = obj.AllyId;
            foreach (string item in __items)
            {
                ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.String, writer);
                ProtoBuf.ProtoWriter.WriteString(item, writer);
            }
        }
        ProtoBuf.ProtoWriter.AppendExtensionData(obj, writer);
    }
    /// <summary>
    /// Reads repeated field 1 entries into AllyId, and other field numbers become extension data.
    /// </summary>
    private static global::Protos.SendAllyGiftRequest Read(global::Protos.SendAllyGiftRequest obj, ProtoBuf.ProtoReader reader)
    {
        int num;
        while ((num = reader.ReadFieldHeader()) > 0)
        {
            switch (num)
            {
                case 1: {
                    if (obj == null) ProtoBuf.ProtoReader.NoteObject(obj = new global::Protos.SendAllyGiftRequest(), reader);
                    // When obj.AllyId already holds items, each string read is appended after
                    // them, so reading into an existing object adds to its list rather than
                    // replacing it. For example, 2 existing entries plus 3 on the wire leave 5.
                    var list = obj.AllyId;
                    if (list == null) list = new System.Collections.Generic.List<string>();
                    // The do/while consumes a run of consecutive entries. TryReadFieldHeader
                    // advances only when the next header carries the same field number and
                    // otherwise leaves that header for the outer loop. Entries split by another
                    // field, as in 1, 1, 2, 1, are handled in two passes of this branch.
                    int field = reader.FieldNumber;
                    do {
                        list.Add(reader.ReadString());
                    } while (reader.TryReadFieldHeader(field));
                    break;
                }
                default: if (obj == null) ProtoBuf.ProtoReader.NoteObject(obj = new global::Protos.SendAllyGiftRequest(), reader);
                reader.AppendExtensionData(obj);
                break;
            }
        }
        // A message with no fields still returns a new, empty request.
        if (obj == null) ProtoBuf.ProtoReader.NoteObject(obj = new global::Protos.SendAllyGiftRequest(), reader);
        return obj;
    }
}
