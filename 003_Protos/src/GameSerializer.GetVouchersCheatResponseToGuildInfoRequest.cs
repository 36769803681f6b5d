public sealed partial class GameSerializer : ProtoBuf.Meta.TypeModel
{
    /// <summary>
    /// Merges one message into instance, or into a new object when instance is null, reading
    /// headers until ReadFieldHeader returns 0 at the end of the message or sub-item. Each scalar
    /// field is assigned as it arrives, so if a field number appears twice the later value
    /// overwrites the earlier one.
    /// </summary>
    private static Protos.GetVouchersCheatResponse Read(Protos.GetVouchersCheatResponse instance, ProtoBuf.ProtoReader source)
    {
        int num;
        // A field number of 0 or less from ReadFieldHeader means there is nothing more to read at
        // this level, so the loop ends and the method falls through to the final null check.
        while((num = source.ReadFieldHeader()) > 0)
        {
            switch(num)
            {
                case 1:
                    // The object is created only once a field is actually read, so a caller that
                    // passes an existing instance gets its values merged and not replaced.
                    // NoteObject registers the new object with the reader before any field is set
                    // on it.
                    if(instance == null)
                    {
                        Protos.GetVouchersCheatResponse created = new Protos.GetVouchersCheatResponse();
                        ProtoBuf.ProtoReader.NoteObject(created, source);
                        instance = created;
                    }
                    // Field 1 is read as a varint Int32 and overwrites VoucherId directly. There
                    // is no null check because a value type cannot be absent once its header has
                    // been read.
                    instance.VoucherId = source.ReadInt32();
                    break;
                case 2:
                    if(instance == null)
                    {
                        Protos.GetVouchersCheatResponse created = new Protos.GetVouchersCheatResponse();
                        ProtoBuf.ProtoReader.NoteObject(created, source);
                        instance = created;
                    }
                    // Same handling as field 1: the varint is read as Int32 and assigned to
                    // NumVouchers.
                    instance.NumVouchers = source.ReadInt32();
                    break;
                // Field numbers this method does not know are not dropped. AppendExtensionData
                // stores the raw field on the instance, and the Write methods in this class append
                // such data back when the object is written.
                default:
                    if(instance == null)
                    {
                        Protos.GetVouchersCheatResponse created = new Protos.GetVouchersCheatResponse();
                        ProtoBuf.ProtoReader.NoteObject(created, source);
                        instance = created;
                    }
                    source.AppendExtensionData(instance);
                    break;
            }
        }
        // An empty message or sub-item yields no headers, and then this block still creates an
        // object. The method therefore never returns null, even when it was called with a null
        // instance.
        if(instance == null)
        {
            Protos.GetVouchersCheatResponse created = new Protos.GetVouchersCheatResponse();
            ProtoBuf.ProtoReader.NoteObject(created, source);
            instance = created;
        }
        return instance;
    }

    /// <summary>
    /// Serializes a Gift as up to four fields followed by any stored extension data. The exact-type
    /// check rejects subclasses through ThrowUnexpectedSubtype, because only the fields of Gift
    /// itself are written here.
    /// </summary>
    private static void Write(Protos.Gift instance, ProtoBuf.ProtoWriter dest)
    {
        System.Type type = instance.GetType();
        if(type != typeof(Protos.Gift))
            ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(Protos.Gift), type);
        string id = instance.Id;
        if(id != null)
        {
            // Null and empty strings are both skipped, so either one produces no field 1 on the
            // wire. A reader of the output then sees the same result for both.
            if(!(id == ""))
            {
                ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.String, dest);
                ProtoBuf.ProtoWriter.WriteString(id, dest);
            }
        }
        string senderId = instance.SenderId;
        if(senderId != null)
        {
            // Uses the same null-or-empty rule as Id: SenderId is written as field 2 only when it
            // has at least one character.
            if(!(senderId == ""))
            {
                ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.String, dest);
                ProtoBuf.ProtoWriter.WriteString(senderId, dest);
            }
        }
        Protos.InventoryDelta inventoryDelta = instance.InventoryDelta;
        if(inventoryDelta != null)
        {
            // The nested InventoryDelta goes out as field 3 with the length-delimited wire type.
            // StartSubItem and EndSubItem frame its bytes with a length prefix, and the call
            // between them picks the InventoryDelta overload of Write. A null delta writes nothing
            // at all.
            ProtoBuf.ProtoWriter.WriteFieldHeader(3, ProtoBuf.WireType.String, dest);
            ProtoBuf.SubItemToken token = ProtoBuf.ProtoWriter.StartSubItem(inventoryDelta, dest);
            Write(inventoryDelta, dest);
            ProtoBuf.ProtoWriter.EndSubItem(token, dest);
        }
        long expireTime = instance.ExpireTime;
        // Zero is treated as the default and omitted. For example, ExpireTime 0 writes nothing,
        // while ExpireTime 5 writes the header for field 4 followed by the varint 5.
        if(expireTime != 0)
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(4, ProtoBuf.WireType.Variant, dest);
            ProtoBuf.ProtoWriter.WriteInt64(expireTime, dest);
        }
        // Extension data is appended after the known fields, so unknown fields kept by an earlier
        // Read go back out with the object.
        ProtoBuf.ProtoWriter.AppendExtensionData(instance, dest);
    }

    /// <summary>
    /// Reads a Gift by merging each field into instance, creating it lazily the same way the other
    /// Read methods do. It pairs with the Write above, and field numbers 1 to 4 must stay in step
    /// between the two.
    /// </summary>
    private static Protos.Gift Read(Protos.Gift instance, ProtoBuf.ProtoReader source)
    {
        int num;
        while((num = source.ReadFieldHeader()) > 0)
        {
            switch(num)
            {
                case 1:
                    if(instance == null)
                    {
                        Protos.Gift created = new Protos.Gift();
                        ProtoBuf.ProtoReader.NoteObject(created, source);
                        instance = created;
                    }
                    string id = source.ReadString();
                    // A non-null string replaces Id. A null result from ReadString leaves the
                    // current value as it is.
                    if(id != null)
                        instance.Id = id;
                    break;
                case 2:
                    if(instance == null)
                    {
                        Protos.Gift created = new Protos.Gift();
                        ProtoBuf.ProtoReader.NoteObject(created, source);
                        instance = created;
                    }
                    string senderId = source.ReadString();
                    if(senderId != null)
                        instance.SenderId = senderId;
                    break;
                case 3:
                    if(instance == null)
                    {
                        Protos.Gift created = new Protos.Gift();
                        ProtoBuf.ProtoReader.NoteObject(created, source);
                        instance = created;
                    }
                    // The existing InventoryDelta is handed to the nested Read, so a second
                    // field-3 entry in the same message merges into the delta already present
                    // instead of starting a new one. This differs from the list fields further
                    // down, which read each element starting from null.
                    Protos.InventoryDelta existingDelta = instance.InventoryDelta;
                    // StartSubItem limits the nested Read to the length-prefixed bytes of this
                    // field. EndSubItem must follow it with the same token before the outer loop
                    // reads the next header.
                    ProtoBuf.SubItemToken token = ProtoBuf.ProtoReader.StartSubItem(source);
                    Protos.InventoryDelta inventoryDelta = Read(existingDelta, source);
                    ProtoBuf.ProtoReader.EndSubItem(token, source);
                    // The delta returned by the nested Read, which may be the same object that was
                    // passed in, is stored back only when it is not null.
                    if(inventoryDelta != null)
                        instance.InventoryDelta = inventoryDelta;
                    break;
                case 4:
                    if(instance == null)
                    {
                        Protos.Gift created = new Protos.Gift();
                        ProtoBuf.ProtoReader.NoteObject(created, source);
                        instance = created;
                    }
                    // ExpireTime is read as a varint Int64. This mirrors Write, which emits field
                    // 4 only for non-zero values.
                    instance.ExpireTime = source.ReadInt64();
                    break;
                default:
                    if(instance == null)
                    {
                        Protos.Gift created = new Protos.Gift();
                        ProtoBuf.ProtoReader.NoteObject(created, source);
                        instance = created;
                    }
                    source.AppendExtensionData(instance);
                    break;
            }
        }
        if(instance == null)
        {
            Protos.Gift created = new Protos.Gift();
            ProtoBuf.ProtoReader.NoteObject(created, source);
            instance = created;
        }
        return instance;
    }

    /// <summary>
    /// Writes the two string keys of a GuaranteeMessage as fields 1 and 2, skipping each one when
    /// it is null or empty. Any stored extension data follows them.
    /// </summary>
    private static void Write(Protos.GuaranteeMessage instance, ProtoBuf.ProtoWriter dest)
    {
        System.Type type = instance.GetType();
        if(type != typeof(Protos.GuaranteeMessage))
            ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(Protos.GuaranteeMessage), type);
        string iconKey = instance.IconKey;
        if(iconKey != null)
        {
            // The empty-string check matches Gift. A key of "" produces the same bytes as a
            // missing key.
            if(!(iconKey == ""))
            {
                ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.String, dest);
                ProtoBuf.ProtoWriter.WriteString(iconKey, dest);
            }
        }
        string iconDescriptionKey = instance.IconDescriptionKey;
        if(iconDescriptionKey != null)
        {
            if(!(iconDescriptionKey == ""))
            {
                ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.String, dest);
                ProtoBuf.ProtoWriter.WriteString(iconDescriptionKey, dest);
            }
        }
        // Unknown fields captured by Read are written back after the known ones.
        ProtoBuf.ProtoWriter.AppendExtensionData(instance, dest);
    }

    /// <summary>
    /// Mirror of the GuaranteeMessage Write: field 1 goes to IconKey, field 2 to
    /// IconDescriptionKey, and any other field number is kept as extension data.
    /// </summary>
    private static Protos.GuaranteeMessage Read(Protos.GuaranteeMessage instance, ProtoBuf.ProtoReader source)
    {
        int num;
        while((num = source.ReadFieldHeader()) > 0)
        {
            switch(num)
            {
                case 1:
                    if(instance == null)
                    {
                        Protos.GuaranteeMessage created = new Protos.GuaranteeMessage();
                        ProtoBuf.ProtoReader.NoteObject(created, source);
                        instance = created;
                    }
                    string iconKey = source.ReadString();
                    // A non-null string replaces the current IconKey. A null result leaves the
                    // existing key unchanged.
                    if(iconKey != null)
                        instance.IconKey = iconKey;
                    break;
                case 2:
                    if(instance == null)
                    {
                        Protos.GuaranteeMessage created = new Protos.GuaranteeMessage();
                        ProtoBuf.ProtoReader.NoteObject(created, source);
                        instance = created;
                    }
                    string iconDescriptionKey = source.ReadString();
                    if(iconDescriptionKey != null)
                        instance.IconDescriptionKey = iconDescriptionKey;
                    break;
                default:
                    if(instance == null)
                    {
                        Protos.GuaranteeMessage created = new Protos.GuaranteeMessage();
                        ProtoBuf.ProtoReader.NoteObject(created, source);
                        instance = created;
                    }
                    source.AppendExtensionData(instance);
                    break;
            }
        }
        if(instance == null)
        {
            Protos.GuaranteeMessage created = new Protos.GuaranteeMessage();
            ProtoBuf.ProtoReader.NoteObject(created, source);
            instance = created;
        }
        return instance;
    }

    /// <summary>
    /// Serializes a GuildData. Unlike Gift, strings here are skipped only when null, so an empty
    /// string still writes its header and a zero length. The numeric and enum fields are written on
    /// every call, even when they hold 0. A GuildData with default numbers therefore still produces
    /// fields 6, 7, 8, 9, 12 and 13.
    /// </summary>
    private static void Write(Protos.GuildData instance, ProtoBuf.ProtoWriter dest)
    {
        System.Type type = instance.GetType();
        if(type != typeof(Protos.GuildData))
            ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(Protos.GuildData), type);
        string id = instance.Id;
        if(id != null)
        {
            // Only null suppresses field 1. An Id of "" is written as a present, zero-length
            // field.
            ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.String, dest);
            ProtoBuf.ProtoWriter.WriteString(id, dest);
        }
        string name = instance.Name;
        if(name != null)
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.String, dest);
            ProtoBuf.ProtoWriter.WriteString(name, dest);
        }
        string description = instance.Description;
        if(description != null)
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(3, ProtoBuf.WireType.String, dest);
            ProtoBuf.ProtoWriter.WriteString(description, dest);
        }
        string messageOfTheDay = instance.MessageOfTheDay;
        if(messageOfTheDay != null)
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(4, ProtoBuf.WireType.String, dest);
            ProtoBuf.ProtoWriter.WriteString(messageOfTheDay, dest);
        }
        string language = instance.Language;
        if(language != null)
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(5, ProtoBuf.WireType.String, dest);
            ProtoBuf.ProtoWriter.WriteString(language, dest);
        }
        // Icon is written unconditionally as a varint, so 0 appears on the wire as header 6
        // followed by the byte 0.
        int icon = instance.Icon;
        ProtoBuf.ProtoWriter.WriteFieldHeader(6, ProtoBuf.WireType.Variant, dest);
        ProtoBuf.ProtoWriter.WriteInt32(icon, dest);
        Protos.GuildStatus status = instance.Status;
        // The header for field 7 is written before the value is checked. Each known GuildStatus
        // member is then mapped to its wire number: Unknown 0, Recruit 1, Public 2, Private 3.
        ProtoBuf.ProtoWriter.WriteFieldHeader(7, ProtoBuf.WireType.Variant, dest);
        Protos.GuildStatus statusValue = status;
        if(statusValue != Protos.GuildStatus.Unknown)
        {
            if(statusValue != Protos.GuildStatus.Recruit)
            {
                if(statusValue != Protos.GuildStatus.Public)
                {
                    // Any other value, such as an integer cast to GuildStatus that names no
                    // member, goes to ThrowEnumException instead of being written. The Read method
                    // below uses the same four numbers in reverse.
                    if(statusValue != Protos.GuildStatus.Private)
                        ProtoBuf.ProtoWriter.ThrowEnumException(dest, status);
                    else
                        ProtoBuf.ProtoWriter.WriteInt32(3, dest);
                }
                else
                    ProtoBuf.ProtoWriter.WriteInt32(2, dest);
            }
            else
                ProtoBuf.ProtoWriter.WriteInt32(1, dest);
        }
        else
            ProtoBuf.ProtoWriter.WriteInt32(0, dest);
        // RequiredPlayerLevel, CreationDate, MaxMembers and LastMessageTime follow the same rule
        // as Icon: they are always written, even when the value is zero.
        int requiredPlayerLevel = instance.RequiredPlayerLevel;
        ProtoBuf.ProtoWriter.WriteFieldHeader(8, ProtoBuf.WireType.Variant, dest);
        ProtoBuf.ProtoWriter.WriteInt32(requiredPlayerLevel, dest);
        long creationDate = instance.CreationDate;
        ProtoBuf.ProtoWriter.WriteFieldHeader(9, ProtoBuf.WireType.Variant, dest);
        ProtoBuf.ProtoWriter.WriteInt64(creationDate, dest);
        // Each member is written as its own field-10 entry carrying a length-prefixed GuildMember;
        // the list is not packed into one field. A null list and an empty list both produce no
        // field 10.
        System.Collections.Generic.List<Protos.GuildMember> members = instance.Members;
        if(members != null)
        {
            System.Collections.Generic.List<Protos.GuildMember> memberList = members;
            foreach(Protos.GuildMember member in memberList)
            {
                ProtoBuf.ProtoWriter.WriteFieldHeader(10, ProtoBuf.WireType.String, dest);
                // The token from StartSubItem must be passed to EndSubItem after the nested Write
                // so the length prefix for this member is filled in correctly.
                ProtoBuf.SubItemToken token = ProtoBuf.ProtoWriter.StartSubItem(member, dest);
                Write(member, dest);
                ProtoBuf.ProtoWriter.EndSubItem(token, dest);
            }
        }
        // Pending join requests follow the same one-entry-per-element pattern as members, here
        // under field 11.
        System.Collections.Generic.List<Protos.GuildPendingJoinRequest> pendingRequests = instance.PendingRequests;
        if(pendingRequests != null)
        {
            System.Collections.Generic.List<Protos.GuildPendingJoinRequest> requestList = pendingRequests;
            foreach(Protos.GuildPendingJoinRequest request in requestList)
            {
                ProtoBuf.ProtoWriter.WriteFieldHeader(11, ProtoBuf.WireType.String, dest);
                ProtoBuf.SubItemToken token = ProtoBuf.ProtoWriter.StartSubItem(request, dest);
                Write(request, dest);
                ProtoBuf.ProtoWriter.EndSubItem(token, dest);
            }
        }
        int maxMembers = instance.MaxMembers;
        ProtoBuf.ProtoWriter.WriteFieldHeader(12, ProtoBuf.WireType.Variant, dest);
        ProtoBuf.ProtoWriter.WriteInt32(maxMembers, dest);
        long lastMessageTime = instance.LastMessageTime;
        ProtoBuf.ProtoWriter.WriteFieldHeader(13, ProtoBuf.WireType.Variant, dest);
        ProtoBuf.ProtoWriter.WriteInt64(lastMessageTime, dest);
        // Unknown fields kept from an earlier Read are appended after field 13.
        ProtoBuf.ProtoWriter.AppendExtensionData(instance, dest);
    }

    /// <summary>
    /// Reads a GuildData, merging into instance or into a lazily created object. Scalars and
    /// strings are assigned directly, field 7 is checked against the four known status numbers, and
    /// fields 10 and 11 read runs of nested messages. The locals for those runs are declared once
    /// at the top and reused by each case.
    /// </summary>
    private static Protos.GuildData Read(Protos.GuildData instance, ProtoBuf.ProtoReader source)
    {
        System.Collections.Generic.List<Protos.GuildPendingJoinRequest> pendingRequests;
        ProtoBuf.SubItemToken requestToken;
        System.Collections.Generic.List<Protos.GuildMember> members;
        ProtoBuf.SubItemToken memberToken;
        int num;
        while((num = source.ReadFieldHeader()) > 0)
        {
            switch(num)
            {
                case 1:
                    if(instance == null)
                    {
                        Protos.GuildData created = new Protos.GuildData();
                        ProtoBuf.ProtoReader.NoteObject(created, source);
                        instance = created;
                    }
                    string id = source.ReadString();
                    // A non-null string replaces Id. Fields 2 to 5 follow the same pattern for
                    // Name, Description, MessageOfTheDay and Language.
                    if(id != null)
                        instance.Id = id;
                    break;
                case 2:
                    if(instance == null)
                    {
                        Protos.GuildData created = new Protos.GuildData();
                        ProtoBuf.ProtoReader.NoteObject(created, source);
                        instance = created;
                    }
                    string name = source.ReadString();
                    if(name != null)
                        instance.Name = name;
                    break;
                case 3:
                    if(instance == null)
                    {
                        Protos.GuildData created = new Protos.GuildData();
                        ProtoBuf.ProtoReader.NoteObject(created, source);
                        instance = created;
                    }
                    string description = source.ReadString();
                    if(description != null)
                        instance.Description = description;
                    break;
                case 4:
                    if(instance == null)
                    {
                        Protos.GuildData created = new Protos.GuildData();
                        ProtoBuf.ProtoReader.NoteObject(created, source);
                        instance = created;
                    }
                    string messageOfTheDay = source.ReadString();
                    if(messageOfTheDay != null)
                        instance.MessageOfTheDay = messageOfTheDay;
                    break;
                case 5:
                    if(instance == null)
                    {
                        Protos.GuildData created = new Protos.GuildData();
                        ProtoBuf.ProtoReader.NoteObject(created, source);
                        instance = created;
                    }
                    string language = source.ReadString();
                    if(language != null)
                        instance.Language = language;
                    break;
                case 6:
                    if(instance == null)
                    {
                        Protos.GuildData created = new Protos.GuildData();
                        ProtoBuf.ProtoReader.NoteObject(created, source);
                        instance = created;
                    }
                    instance.Icon = source.ReadInt32();
                    break;
                case 7:
                    if(instance == null)
                    {
                        Protos.GuildData created = new Protos.GuildData();
                        ProtoBuf.ProtoReader.NoteObject(created, source);
                        instance = created;
                    }
                    // The raw varint is mapped back to a GuildStatus member. For example, 2
                    // becomes Public and 3 becomes Private. A number outside 0 to 3, such as 4,
                    // goes to ThrowEnumException before Status is assigned.
                    Protos.GuildStatus status = default(Protos.GuildStatus);
                    int rawStatus = source.ReadInt32();
                    if(rawStatus != 0)
                    {
                        if(rawStatus != 1)
                        {
                            if(rawStatus != 2)
                            {
                                if(rawStatus != 3)
                                    source.ThrowEnumException(typeof(Protos.GuildStatus), rawStatus);
                                else
                                    status = Protos.GuildStatus.Private;
                            }
                            else
                                status = Protos.GuildStatus.Public;
                        }
                        else
                            status = Protos.GuildStatus.Recruit;
                    }
                    else
                        status = Protos.GuildStatus.Unknown;
                    // Status is set only after the mapping succeeds. A value with no mapping
                    // throws before reaching this line, so the previous Status stays in place.
                    instance.Status = status;
                    break;
                case 8:
                    if(instance == null)
                    {
                        Protos.GuildData created = new Protos.GuildData();
                        ProtoBuf.ProtoReader.NoteObject(created, source);
                        instance = created;
                    }
                    instance.RequiredPlayerLevel = source.ReadInt32();
                    break;
                case 9:
                    if(instance == null)
                    {
                        Protos.GuildData created = new Protos.GuildData();
                        ProtoBuf.ProtoReader.NoteObject(created, source);
                        instance = created;
                    }
                    instance.CreationDate = source.ReadInt64();
                    break;
                case 10:
                    if(instance == null)
                    {
                        Protos.GuildData created = new Protos.GuildData();
                        ProtoBuf.ProtoReader.NoteObject(created, source);
                        instance = created;
                    }
                    // The current Members value is fetched and, when it is null, a local list is
                    // created for the loop below to add into.
                    members = instance.Members;
                    if(members == null)
                        members = new System.Collections.Generic.List<Protos.GuildMember>();
                    int memberField;
                    // FieldNumber still holds 10, the header just read. TryReadFieldHeader
                    // consumes the next header only when it has this same number, so a run of
                    // adjacent member entries is read in one pass. A different number is left for
                    // the outer while loop.
                    memberField = source.FieldNumber;
                    do
                    {
                        memberToken = ProtoBuf.ProtoReader.StartSubItem(source);
                        // Each element is read starting from null, so a new GuildMember is created
                        // for every entry instead of one being merged into another.
                        Protos.GuildMember member = Read((Protos.GuildMember)null, source);
                        // EndSubItem closes the length-limited region opened by StartSubItem. It
                        // has to run before TryReadFieldHeader looks at the next header.
                        ProtoBuf.ProtoReader.EndSubItem(memberToken, source);
                        members.Add(member);
                    } while(source.TryReadFieldHeader(memberField));
                    break;
                case 11:
                    if(instance == null)
                    {
                        Protos.GuildData created = new Protos.GuildData();
                        ProtoBuf.ProtoReader.NoteObject(created, source);
                        instance = created;
                    }
                    // Field 11 uses the same run-reading pattern as field 10, applied to
                    // GuildPendingJoinRequest elements.
                    pendingRequests = instance.PendingRequests;
                    if(pendingRequests == null)
                        pendingRequests = new System.Collections.Generic.List<Protos.GuildPendingJoinRequest>();
                    int requestField;
                    // The remembered number is 11, so only adjacent field-11 entries are consumed
                    // by this loop.
                    requestField = source.FieldNumber;
                    do
                    {
                        requestToken = ProtoBuf.ProtoReader.StartSubItem(source);
                        // Each pending request is read from null into a fresh
                        // GuildPendingJoinRequest.
                        Protos.GuildPendingJoinRequest request = Read((Protos.GuildPendingJoinRequest)null, source);
                        ProtoBuf.ProtoReader.EndSubItem(requestToken, source);
                        pendingRequests.Add(request);
                    } while(source.TryReadFieldHeader(requestField));
                    break;
                case 12:
                    if(instance == null)
                    {
                        Protos.GuildData created = new Protos.GuildData();
                        ProtoBuf.ProtoReader.NoteObject(created, source);
                        instance = created;
                    }
                    // MaxMembers is a varint Int32 and LastMessageTime is a varint Int64. The
                    // Write method always emits both, so they are normally present.
                    instance.MaxMembers = source.ReadInt32();
                    break;
                case 13:
                    if(instance == null)
                    {
                        Protos.GuildData created = new Protos.GuildData();
                        ProtoBuf.ProtoReader.NoteObject(created, source);
                        instance = created;
                    }
                    instance.LastMessageTime = source.ReadInt64();
                    break;
                default:
                    if(instance == null)
                    {
                        Protos.GuildData created = new Protos.GuildData();
                        ProtoBuf.ProtoReader.NoteObject(created, source);
                        instance = created;
                    }
                    source.AppendExtensionData(instance);
                    break;
            }
        }
        if(instance == null)
        {
            Protos.GuildData created = new Protos.GuildData();
            ProtoBuf.ProtoReader.NoteObject(created, source);
            instance = created;
        }
        return instance;
    }

    /// <summary>
    /// Serializes a GuildEventMessage. Title and Text are skipped only when null, Time is written
    /// on every call, and each parameter becomes its own field-4 entry holding a nested
    /// GuildEventMessageParam.
    /// </summary>
    private static void Write(Protos.GuildEventMessage instance, ProtoBuf.ProtoWriter dest)
    {
        System.Type type = instance.GetType();
        if(type != typeof(Protos.GuildEventMessage))
            ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(Protos.GuildEventMessage), type);
        string title = instance.Title;
        if(title != null)
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.String, dest);
            ProtoBuf.ProtoWriter.WriteString(title, dest);
        }
        string text = instance.Text;
        if(text != null)
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.String, dest);
            ProtoBuf.ProtoWriter.WriteString(text, dest);
        }
        // Time is written even when it is 0, unlike Gift.ExpireTime, which is omitted at zero.
        long time = instance.Time;
        ProtoBuf.ProtoWriter.WriteFieldHeader(3, ProtoBuf.WireType.Variant, dest);
        ProtoBuf.ProtoWriter.WriteInt64(time, dest);
        // A null Params list writes no field 4. Otherwise each element is framed with StartSubItem
        // and EndSubItem around the nested Write.
        System.Collections.Generic.List<Protos.GuildEventMessageParam> eventParams = instance.Params;
        if(eventParams != null)
        {
            System.Collections.Generic.List<Protos.GuildEventMessageParam> paramList = eventParams;
            foreach(Protos.GuildEventMessageParam eventParam in paramList)
            {
                ProtoBuf.ProtoWriter.WriteFieldHeader(4, ProtoBuf.WireType.String, dest);
                ProtoBuf.SubItemToken token = ProtoBuf.ProtoWriter.StartSubItem(eventParam, dest);
                Write(eventParam, dest);
                ProtoBuf.ProtoWriter.EndSubItem(token, dest);
            }
        }
        ProtoBuf.ProtoWriter.AppendExtensionData(instance, dest);
    }

    /// <summary>
    /// Reads a GuildEventMessage. Fields 1 to 3 are assigned directly, field 4 reads a run of
    /// parameters, and any other field number is kept as extension data.
    /// </summary>
    private static Protos.GuildEventMessage Read(Protos.GuildEventMessage instance, ProtoBuf.ProtoReader source)
    {
        int num;
        while((num = source.ReadFieldHeader()) > 0)
        {
            switch(num)
            {
                case 1:
                    if(instance == null)
                    {
                        Protos.GuildEventMessage created = new Protos.GuildEventMessage();
                        ProtoBuf.ProtoReader.NoteObject(created, source);
                        instance = created;
                    }
                    string title = source.ReadString();
                    if(title != null)
                        instance.Title = title;
                    break;
                case 2:
                    if(instance == null)
                    {
                        Protos.GuildEventMessage created = new Protos.GuildEventMessage();
                        ProtoBuf.ProtoReader.NoteObject(created, source);
                        instance = created;
                    }
                    string text = source.ReadString();
                    if(text != null)
                        instance.Text = text;
                    break;
                case 3:
                    if(instance == null)
                    {
                        Protos.GuildEventMessage created = new Protos.GuildEventMessage();
                        ProtoBuf.ProtoReader.NoteObject(created, source);
                        instance = created;
                    }
                    instance.Time = source.ReadInt64();
                    break;
                case 4:
                    if(instance == null)
                    {
                        Protos.GuildEventMessage created = new Protos.GuildEventMessage();
                        ProtoBuf.ProtoReader.NoteObject(created, source);
                        instance = created;
                    }
                    // The current Params value is fetched and, when it is null, a local list is
                    // created for the loop below to add into.
                    System.Collections.Generic.List<Protos.GuildEventMessageParam> eventParams = instance.Params;
                    if(eventParams == null)
                        eventParams = new System.Collections.Generic.List<Protos.GuildEventMessageParam>();
                    int paramField;
                    // The field number (4) is remembered so TryReadFieldHeader keeps reading only
                    // while the next header is another parameter.
                    paramField = source.FieldNumber;
                    do
                    {
                        System.Collections.Generic.List<Protos.GuildEventMessageParam> paramList = eventParams;
                        ProtoBuf.SubItemToken token = ProtoBuf.ProtoReader.StartSubItem(source);
                        // Each parameter is read from null, giving a new GuildEventMessageParam
                        // per entry.
                        Protos.GuildEventMessageParam eventParam = Read((Protos.GuildEventMessageParam)null, source);
                        ProtoBuf.ProtoReader.EndSubItem(token, source);
                        paramList.Add(eventParam);
                    } while(source.TryReadFieldHeader(paramField));
                    break;
                default:
                    if(instance == null)
                    {
                        Protos.GuildEventMessage created = new Protos.GuildEventMessage();
                        ProtoBuf.ProtoReader.NoteObject(created, source);
                        instance = created;
                    }
                    source.AppendExtensionData(instance);
                    break;
            }
        }
        if(instance == null)
        {
            Protos.GuildEventMessage created = new Protos.GuildEventMessage();
            ProtoBuf.ProtoReader.NoteObject(created, source);
            instance = created;
        }
        return instance;
    }

    /// <summary>
    /// Writes a GuildEventMessageParam as its Text (skipped only when null) and its LocKey flag,
    /// then any extension data.
    /// </summary>
    private static void Write(Protos.GuildEventMessageParam instance, ProtoBuf.ProtoWriter dest)
    {
        System.Type type = instance.GetType();
        if(type != typeof(Protos.GuildEventMessageParam))
            ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(Protos.GuildEventMessageParam), type);
        string text = instance.Text;
        if(text != null)
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.String, dest);
            ProtoBuf.ProtoWriter.WriteString(text, dest);
        }
        // LocKey is always written as a varint bool, so false still appears on the wire as header
        // 2 followed by 0.
        bool locKey = instance.LocKey;
        ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.Variant, dest);
        ProtoBuf.ProtoWriter.WriteBoolean(locKey, dest);
        ProtoBuf.ProtoWriter.AppendExtensionData(instance, dest);
    }

    /// <summary>
    /// Reads the two fields of a GuildEventMessageParam. The bool arrives as a varint, and any
    /// other field number is stored as extension data.
    /// </summary>
    private static Protos.GuildEventMessageParam Read(Protos.GuildEventMessageParam instance, ProtoBuf.ProtoReader source)
    {
        int num;
        while((num = source.ReadFieldHeader()) > 0)
        {
            switch(num)
            {
                case 1:
                    if(instance == null)
                    {
                        Protos.GuildEventMessageParam created = new Protos.GuildEventMessageParam();
                        ProtoBuf.ProtoReader.NoteObject(created, source);
                        instance = created;
                    }
                    string text = source.ReadString();
                    // A non-null string replaces Text. A null result leaves the current value as
                    // it is.
                    if(text != null)
                        instance.Text = text;
                    break;
                case 2:
                    if(instance == null)
                    {
                        Protos.GuildEventMessageParam created = new Protos.GuildEventMessageParam();
                        ProtoBuf.ProtoReader.NoteObject(created, source);
                        instance = created;
                    }
                    instance.LocKey = source.ReadBoolean();
                    break;
                default:
                    if(instance == null)
                    {
                        Protos.GuildEventMessageParam created = new Protos.GuildEventMessageParam();
                        ProtoBuf.ProtoReader.NoteObject(created, source);
                        instance = created;
                    }
                    source.AppendExtensionData(instance);
                    break;
            }
        }
        if(instance == null)
        {
            Protos.GuildEventMessageParam created = new Protos.GuildEventMessageParam();
            ProtoBuf.ProtoReader.NoteObject(created, source);
            instance = created;
        }
        return instance;
    }

    /// <summary>
    /// Writes a GuildIcon. Index is always written, even when 0, and TextureName is written
    /// whenever it is not null, including when it is "".
    /// </summary>
    private static void Write(Protos.GuildIcon instance, ProtoBuf.ProtoWriter dest)
    {
        System.Type type = instance.GetType();
        if(type != typeof(Protos.GuildIcon))
            ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(Protos.GuildIcon), type);
        int index = instance.Index;
        ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, dest);
        ProtoBuf.ProtoWriter.WriteInt32(index, dest);
        string textureName = instance.TextureName;
        if(textureName != null)
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.String, dest);
            ProtoBuf.ProtoWriter.WriteString(textureName, dest);
        }
        ProtoBuf.ProtoWriter.AppendExtensionData(instance, dest);
    }

    /// <summary>
    /// Reads a GuildIcon, with Index from field 1 and TextureName from field 2. Other field numbers
    /// go to extension data.
    /// </summary>
    private static Protos.GuildIcon Read(Protos.GuildIcon instance, ProtoBuf.ProtoReader source)
    {
        int num;
        while((num = source.ReadFieldHeader()) > 0)
        {
            switch(num)
            {
                case 1:
                    if(instance == null)
                    {
                        Protos.GuildIcon created = new Protos.GuildIcon();
                        ProtoBuf.ProtoReader.NoteObject(created, source);
                        instance = created;
                    }
                    instance.Index = source.ReadInt32();
                    break;
                case 2:
                    if(instance == null)
                    {
                        Protos.GuildIcon created = new Protos.GuildIcon();
                        ProtoBuf.ProtoReader.NoteObject(created, source);
                        instance = created;
                    }
                    string textureName = source.ReadString();
                    if(textureName != null)
                        instance.TextureName = textureName;
                    break;
                default:
                    if(instance == null)
                    {
                        Protos.GuildIcon created = new Protos.GuildIcon();
                        ProtoBuf.ProtoReader.NoteObject(created, source);
                        instance = created;
                    }
                    source.AppendExtensionData(instance);
                    break;
            }
        }
        if(instance == null)
        {
            Protos.GuildIcon created = new Protos.GuildIcon();
            ProtoBuf.ProtoReader.NoteObject(created, source);
            instance = created;
        }
        return instance;
    }

    /// <summary>
    /// GuildInfoRequest has no known fields, so after the exact-type check the only output is
    /// whatever extension data the instance holds. An instance with none writes zero bytes.
    /// </summary>
    private static void Write(Protos.GuildInfoRequest instance, ProtoBuf.ProtoWriter dest)
    {
        System.Type type = instance.GetType();
        if(type != typeof(Protos.GuildInfoRequest))
            ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(Protos.GuildInfoRequest), type);
        ProtoBuf.ProtoWriter.AppendExtensionData(instance, dest);
    }

    /// <summary>
    /// Every header read here is unknown to this type, so each field is stored as extension data.
    /// An empty message still returns a new, registered instance.
    /// </summary>
    private static Protos.GuildInfoRequest Read(Protos.GuildInfoRequest instance, ProtoBuf.ProtoReader source)
    {
        int num;
        while((num = source.ReadFieldHeader()) > 0)
        {
            // The object is created lazily on the first field. When instance was passed in, the
            // fields are appended to its existing extension data.
            if(instance == null)
            {
                Protos.GuildInfoRequest created = new Protos.GuildInfoRequest();
                ProtoBuf.ProtoReader.NoteObject(created, source);
                instance = created;
            }
            // AppendExtensionData consumes the field whose header was just read, so the loop can
            // move on to the next header.
            source.AppendExtensionData(instance);
        }
        if(instance == null)
        {
            Protos.GuildInfoRequest created = new Protos.GuildInfoRequest();
            ProtoBuf.ProtoReader.NoteObject(created, source);
            instance = created;
        }
        return instance;
    }
}
