public sealed partial class GameSerializer : global::ProtoBuf.Meta.TypeModel
{
    /// <summary>
    /// Merges fields from the reader into the given instance, or into a new one if it is null. It
    /// loops until ReadFieldHeader returns 0, which marks the end of the message or of the
    /// enclosing sub-item. A field number that appears again overwrites the earlier scalar value,
    /// so the last value wins.
    /// </summary>
    private static global::Protos.MapStatus Read(global::Protos.MapStatus instance, global::ProtoBuf.ProtoReader source)
    {
        int key;
        while((key = source.ReadFieldHeader()) > 0)
        {
            switch(key)
            {
                case 1: // Id
                    // The object is created only when the first field arrives. NoteObject
                    // registers it with the reader before any nested read runs, so reference
                    // tracking can resolve it. Every case repeats this guard because fields can
                    // arrive in any order.
                    if(instance == null)
                    {
                        var obj = new global::Protos.MapStatus();
                        global::ProtoBuf.ProtoReader.NoteObject(obj, source);
                        instance = obj;
                    }
                    var val = source.ReadString();
                    // A null result leaves any existing Id untouched instead of clearing it.
                    if(val != null) instance.Id = val;
                    break;
                case 2: // CurrentStep
                    if(instance == null)
                    {
                        var obj = new global::Protos.MapStatus();
                        global::ProtoBuf.ProtoReader.NoteObject(obj, source);
                        instance = obj;
                    }
                    instance.CurrentStep = source.ReadInt32();
                    break;
                case 3: // TotalSteps
                    if(instance == null)
                    {
                        var obj = new global::Protos.MapStatus();
                        global::ProtoBuf.ProtoReader.NoteObject(obj, source);
                        instance = obj;
                    }
                    instance.TotalSteps = source.ReadInt32();
                    break;
                case 4: // Completed
                    if(instance == null)
                    {
                        var obj = new global::Protos.MapStatus();
                        global::ProtoBuf.ProtoReader.NoteObject(obj, source);
                        instance = obj;
                    }
                    instance.Completed = source.ReadBoolean();
                    break;
                case 5: // Prefab
                    if(instance == null)
                    {
                        var obj = new global::Protos.MapStatus();
                        global::ProtoBuf.ProtoReader.NoteObject(obj, source);
                        instance = obj;
                    }
                    val = source.ReadString();
                    if(val != null) instance.Prefab = val;
                    break;
                case 6: // Node
                    if(instance == null)
                    {
                        var obj = new global::Protos.MapStatus();
                        global::ProtoBuf.ProtoReader.NoteObject(obj, source);
                        instance = obj;
                    }
                    // Each entry is a length-delimited Node message. The do/while keeps reading
                    // while the next header has the same field number, so adjacent entries are
                    // consumed in one pass.
                    var list = instance.Node;
                    if(list == null) list = new global::System.Collections.Generic.List<global::Protos.Node>();
                    var token1 = source.FieldNumber;
                    do
                    {
                        // StartSubItem limits the reader to this entry's length. EndSubItem then
                        // checks that the nested Read stopped exactly at that boundary.
                        var token = global::ProtoBuf.ProtoReader.StartSubItem(source);
                        // Passing null makes the nested Read allocate a fresh Node for every
                        // entry.
                        var newVal = Read((global::Protos.Node)null, source);
                        global::ProtoBuf.ProtoReader.EndSubItem(token, source);
                        list.Add(newVal);
                    } while(source.TryReadFieldHeader(token1));
                    break;
                case 7: // Step
                    if(instance == null)
                    {
                        var obj = new global::Protos.MapStatus();
                        global::ProtoBuf.ProtoReader.NoteObject(obj, source);
                        instance = obj;
                    }
                    instance.Step = source.ReadInt32();
                    break;
                case 8: // EventId
                    if(instance == null)
                    {
                        var obj = new global::Protos.MapStatus();
                        global::ProtoBuf.ProtoReader.NoteObject(obj, source);
                        instance = obj;
                    }
                    val = source.ReadString();
                    if(val != null) instance.EventId = val;
                    break;
                // Fields with unrecognised numbers are copied into the instance's extension data
                // rather than skipped, so writing the object again can reproduce them.
                default: // Unknown
                    if(instance == null)
                    {
                        var obj = new global::Protos.MapStatus();
                        global::ProtoBuf.ProtoReader.NoteObject(obj, source);
                        instance = obj;
                    }
                    source.AppendExtensionData(instance);
                    break;
            }
        }
        // An empty message contains no fields, but still yields a default MapStatus rather than
        // null.
        if(instance == null)
        {
            var obj = new global::Protos.MapStatus();
            global::ProtoBuf.ProtoReader.NoteObject(obj, source);
            instance = obj;
        }
        return instance;
    }

    /// <summary>
    /// Writes fields in ascending field-number order and then appends any kept unknown fields. Zero
    /// numbers, null or empty strings and null sub-messages are left out, so a reader sees them as
    /// defaults.
    /// </summary>
    private static void Write(global::Protos.MatchedPlayer instance, global::ProtoBuf.ProtoWriter dest)
    {
        // Only the exact type is accepted. A subclass would lose its extra members, so
        // ThrowUnexpectedSubtype stops it here.
        if(instance.GetType() != typeof(global::Protos.MatchedPlayer))
        {
            global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::Protos.MatchedPlayer), instance.GetType());
        }
        string val0 = instance.Id;
        if(val0 != null && val0 != "")
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, dest);
            global::ProtoBuf.ProtoWriter.WriteString(val0, dest);
        }
        string val1 = instance.FullName;
        if(val1 != null && val1 != "")
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.String, dest);
            global::ProtoBuf.ProtoWriter.WriteString(val1, dest);
        }
        // Integers are written as varints. For example, Xp = 300 becomes header 0x18 ((3 << 3) |
        // 0) followed by 0xAC 0x02. A negative Int32 takes ten bytes in this encoding.
        int val2 = instance.Xp;
        if(val2 != 0)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.Variant, dest);
            global::ProtoBuf.ProtoWriter.WriteInt32(val2, dest);
        }
        int val3 = instance.Level;
        if(val3 != 0)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(4, global::ProtoBuf.WireType.Variant, dest);
            global::ProtoBuf.ProtoWriter.WriteInt32(val3, dest);
        }
        int val4 = instance.SquadXp;
        if(val4 != 0)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(5, global::ProtoBuf.WireType.Variant, dest);
            global::ProtoBuf.ProtoWriter.WriteInt32(val4, dest);
        }
        string val5 = instance.AvatarRef;
        if(val5 != null && val5 != "")
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(6, global::ProtoBuf.WireType.String, dest);
            global::ProtoBuf.ProtoWriter.WriteString(val5, dest);
        }
        // Sub-messages use the length-delimited wire type. For example, field 7 has header 0x3A
        // ((7 << 3) | 2). StartSubItem and EndSubItem frame the nested bytes with their length.
        var val6 = instance.Squad;
        if(val6 != null)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(7, global::ProtoBuf.WireType.String, dest);
            var token = global::ProtoBuf.ProtoWriter.StartSubItem(val6, dest);
            Write(val6, dest);
            global::ProtoBuf.ProtoWriter.EndSubItem(token, dest);
        }
        // Each unit is written as its own field-8 entry, with no packing. A null list writes
        // nothing, and an empty list writes nothing either.
        var list0 = instance.SquadUnit;
        if(list0 != null)
        {
            foreach(var val7 in list0)
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(8, global::ProtoBuf.WireType.String, dest);
                var token = global::ProtoBuf.ProtoWriter.StartSubItem(val7, dest);
                Write(val7, dest);
                global::ProtoBuf.ProtoWriter.EndSubItem(token, dest);
            }
        }
        var val8 = instance.GuaranteedAward;
        if(val8 != null)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(9, global::ProtoBuf.WireType.String, dest);
            var token = global::ProtoBuf.ProtoWriter.StartSubItem(val8, dest);
            Write(val8, dest);
            global::ProtoBuf.ProtoWriter.EndSubItem(token, dest);
        }
        int val9 = instance.TrophiesGain;
        if(val9 != 0)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(10, global::ProtoBuf.WireType.Variant, dest);
            global::ProtoBuf.ProtoWriter.WriteInt32(val9, dest);
        }
        int val10 = instance.TrophiesLoss;
        if(val10 != 0)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(11, global::ProtoBuf.WireType.Variant, dest);
            global::ProtoBuf.ProtoWriter.WriteInt32(val10, dest);
        }
        int val11 = instance.Trophies;
        if(val11 != 0)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(12, global::ProtoBuf.WireType.Variant, dest);
            global::ProtoBuf.ProtoWriter.WriteInt32(val11, dest);
        }
        // Field 13 is never written here, and the reader has no case for it. Field 13 data from
        // elsewhere therefore ends up in extension data.
        var list1 = instance.Rune;
        if(list1 != null)
        {
            foreach(var val12 in list1)
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(14, global::ProtoBuf.WireType.String, dest);
                var token = global::ProtoBuf.ProtoWriter.StartSubItem(val12, dest);
                Write(val12, dest);
                global::ProtoBuf.ProtoWriter.EndSubItem(token, dest);
            }
        }
        var val13 = instance.GuildInfo;
        if(val13 != null)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(15, global::ProtoBuf.WireType.String, dest);
            var token = global::ProtoBuf.ProtoWriter.StartSubItem(val13, dest);
            Write(val13, dest);
            global::ProtoBuf.ProtoWriter.EndSubItem(token, dest);
        }
        // Extension data goes after the known fields. It holds whatever unknown fields the last
        // Read kept for this instance.
        global::ProtoBuf.ProtoWriter.AppendExtensionData(instance, dest);
    }
    /// <summary>
    /// Works the same way as the MapStatus reader: the instance is created lazily, and unknown
    /// fields are kept as extension data.
    /// </summary>
    private static global::Protos.MatchedPlayer Read(global::Protos.MatchedPlayer instance, global::ProtoBuf.ProtoReader source)
    {
        int key;
        while((key = source.ReadFieldHeader()) > 0)
        {
            switch(key)
            {
                case 1: // Id
                    if(instance == null)
                    {
                        var obj = new global::Protos.MatchedPlayer();
                        global::ProtoBuf.ProtoReader.NoteObject(obj, source);
                        instance = obj;
                    }
                    var val = source.ReadString();
                    if(val != null) instance.Id = val;
                    break;
                case 2: // FullName
                    if(instance == null)
                    {
                        var obj = new global::Protos.MatchedPlayer();
                        global::ProtoBuf.ProtoReader.NoteObject(obj, source);
                        instance = obj;
                    }
                    val = source.ReadString();
                    if(val != null) instance.FullName = val;
                    break;
                case 3: // Xp
                    if(instance == null)
                    {
                        var obj = new global::Protos.MatchedPlayer();
                        global::ProtoBuf.ProtoReader.NoteObject(obj, source);
                        instance = obj;
                    }
                    instance.Xp = source.ReadInt32();
                    break;
                case 4: // Level
                    if(instance == null)
                    {
                        var obj = new global::Protos.MatchedPlayer();
                        global::ProtoBuf.ProtoReader.NoteObject(obj, source);
                        instance = obj;
                    }
                    instance.Level = source.ReadInt32();
                    break;
                case 5: // SquadXp
                    if(instance == null)
                    {
                        var obj = new global::Protos.MatchedPlayer();
                        global::ProtoBuf.ProtoReader.NoteObject(obj, source);
                        instance = obj;
                    }
                    instance.SquadXp = source.ReadInt32();
                    break;
                case 6: // AvatarRef
                    if(instance == null)
                    {
                        var obj = new global::Protos.MatchedPlayer();
                        global::ProtoBuf.ProtoReader.NoteObject(obj, source);
                        instance = obj;
                    }
                    val = source.ReadString();
                    if(val != null) instance.AvatarRef = val;
                    break;
                case 7: // Squad
                    if(instance == null)
                    {
                        var obj = new global::Protos.MatchedPlayer();
                        global::ProtoBuf.ProtoReader.NoteObject(obj, source);
                        instance = obj;
                    }
                    // The existing Squad is passed in, so a repeated field 7 merges into it
                    // instead of replacing it. It is assigned only when the nested Read returns a
                    // value.
                    var val2 = instance.Squad;
                    {
                        var token = global::ProtoBuf.ProtoReader.StartSubItem(source);
                        var newVal = Read(val2, source);
                        global::ProtoBuf.ProtoReader.EndSubItem(token, source);
                        if(newVal != null) instance.Squad = newVal;
                    }
                    break;
                case 8: // SquadUnit
                    if(instance == null)
                    {
                        var obj = new global::Protos.MatchedPlayer();
                        global::ProtoBuf.ProtoReader.NoteObject(obj, source);
                        instance = obj;
                    }
                    // Each field-8 entry is read as a fresh Unit. Consecutive entries with the
                    // same field number are consumed by the loop below.
                    var list0 = instance.SquadUnit;
                    if(list0 == null) list0 = new global::System.Collections.Generic.List<global::Protos.Unit>();
                    var token1 = source.FieldNumber;
                    do
                    {
                        var token = global::ProtoBuf.ProtoReader.StartSubItem(source);
                        var newVal = Read((global::Protos.Unit)null, source);
                        global::ProtoBuf.ProtoReader.EndSubItem(token, source);
                        list0.Add(newVal);
                    } while(source.TryReadFieldHeader(token1));
                    break;
                case 9: // GuaranteedAward
                    if(instance == null)
                    {
                        var obj = new global::Protos.MatchedPlayer();
                        global::ProtoBuf.ProtoReader.NoteObject(obj, source);
                        instance = obj;
                    }
                    // GuaranteedAward merges into any existing value, like Squad above.
                    var val3 = instance.GuaranteedAward;
                    {
                        var token = global::ProtoBuf.ProtoReader.StartSubItem(source);
                        var newVal = Read(val3, source);
                        global::ProtoBuf.ProtoReader.EndSubItem(token, source);
                        if(newVal != null) instance.GuaranteedAward = newVal;
                    }
                    break;
                case 10: // TrophiesGain
                    if(instance == null)
                    {
                        var obj = new global::Protos.MatchedPlayer();
                        global::ProtoBuf.ProtoReader.NoteObject(obj, source);
                        instance = obj;
                    }
                    instance.TrophiesGain = source.ReadInt32();
                    break;
                case 11: // TrophiesLoss
                    if(instance == null)
                    {
                        var obj = new global::Protos.MatchedPlayer();
                        global::ProtoBuf.ProtoReader.NoteObject(obj, source);
                        instance = obj;
                    }
                    instance.TrophiesLoss = source.ReadInt32();
                    break;
                case 12: // Trophies
                    if(instance == null)
                    {
                        var obj = new global::Protos.MatchedPlayer();
                        global::ProtoBuf.ProtoReader.NoteObject(obj, source);
                        instance = obj;
                    }
                    instance.Trophies = source.ReadInt32();
                    break;
                case 14: // Rune
                    if(instance == null)
                    {
                        var obj = new global::Protos.MatchedPlayer();
                        global::ProtoBuf.ProtoReader.NoteObject(obj, source);
                        instance = obj;
                    }
                    // Rune entries are read the same way as SquadUnit. The loop keys on field
                    // number 14.
                    var list1 = instance.Rune;
                    if(list1 == null) list1 = new global::System.Collections.Generic.List<global::Protos.Rune>();
                    var token2 = source.FieldNumber;
                    do
                    {
                        var token = global::ProtoBuf.ProtoReader.StartSubItem(source);
                        var newVal = Read((global::Protos.Rune)null, source);
                        global::ProtoBuf.ProtoReader.EndSubItem(token, source);
                        list1.Add(newVal);
                    } while(source.TryReadFieldHeader(token2));
                    break;
                case 15: // GuildInfo
                    if(instance == null)
                    {
                        var obj = new global::Protos.MatchedPlayer();
                        global::ProtoBuf.ProtoReader.NoteObject(obj, source);
                        instance = obj;
                    }
                    // GuildInfo merges into any existing value, like Squad.
                    var val4 = instance.GuildInfo;
                    {
                        var token = global::ProtoBuf.ProtoReader.StartSubItem(source);
                        var newVal = Read(val4, source);
                        global::ProtoBuf.ProtoReader.EndSubItem(token, source);
                        if(newVal != null) instance.GuildInfo = newVal;
                    }
                    break;
                default: // Unknown
                    if(instance == null)
                    {
                        var obj = new global::Protos.MatchedPlayer();
                        global::ProtoBuf.ProtoReader.NoteObject(obj, source);
                        instance = obj;
                    }
                    source.AppendExtensionData(instance);
                    break;
            }
        }
        if(instance == null)
        {
            var obj = new global::Protos.MatchedPlayer();
            global::ProtoBuf.ProtoReader.NoteObject(obj, source);
            instance = obj;
        }
        return instance;
    }

    /// <summary>
    /// Field numbering starts at 2. A field 1 from another writer lands in extension data when
    /// read.
    /// </summary>
    private static void Write(global::Protos.MatchMakingRequest instance, global::ProtoBuf.ProtoWriter dest)
    {
        if(instance.GetType() != typeof(global::Protos.MatchMakingRequest))
        {
            global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::Protos.MatchMakingRequest), instance.GetType());
        }
        // A null or empty id is omitted, and reads back as the type's default.
        string val0 = instance.EnemyPlayerId;
        if(val0 != null && val0 != "")
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.String, dest);
            global::ProtoBuf.ProtoWriter.WriteString(val0, dest);
        }
        string val1 = instance.EventId;
        if(val1 != null && val1 != "")
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.String, dest);
            global::ProtoBuf.ProtoWriter.WriteString(val1, dest);
        }
        global::ProtoBuf.ProtoWriter.AppendExtensionData(instance, dest);
    }
    /// <summary>
    /// Only fields 2 and 3 are known. Any other field is kept as extension data.
    /// </summary>
    private static global::Protos.MatchMakingRequest Read(global::Protos.MatchMakingRequest instance, global::ProtoBuf.ProtoReader source)
    {
        int key;
        while((key = source.ReadFieldHeader()) > 0)
        {
            switch(key)
            {
                case 2: // EnemyPlayerId
                    if(instance == null)
                    {
                        var obj = new global::Protos.MatchMakingRequest();
                        global::ProtoBuf.ProtoReader.NoteObject(obj, source);
                        instance = obj;
                    }
                    var val = source.ReadString();
                    if(val != null) instance.EnemyPlayerId = val;
                    break;
                case 3: // EventId
                    if(instance == null)
                    {
                        var obj = new global::Protos.MatchMakingRequest();
                        global::ProtoBuf.ProtoReader.NoteObject(obj, source);
                        instance = obj;
                    }
                    val = source.ReadString();
                    if(val != null) instance.EventId = val;
                    break;
                default: // Unknown
                    if(instance == null)
                    {
                        var obj = new global::Protos.MatchMakingRequest();
                        global::ProtoBuf.ProtoReader.NoteObject(obj, source);
                        instance = obj;
                    }
                    source.AppendExtensionData(instance);
                    break;
            }
        }
        if(instance == null)
        {
            var obj = new global::Protos.MatchMakingRequest();
            global::ProtoBuf.ProtoReader.NoteObject(obj, source);
            instance = obj;
        }
        return instance;
    }

    /// <summary>
    /// Writes Player, then each battle-data entry, then the two counters. Zero counters are
    /// omitted.
    /// </summary>
    private static void Write(global::Protos.MatchMakingResponse instance, global::ProtoBuf.ProtoWriter dest)
    {
        if(instance.GetType() != typeof(global::Protos.MatchMakingResponse))
        {
            global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::Protos.MatchMakingResponse), instance.GetType());
        }
        // Player is serialized through the MatchedPlayer writer above, so that writer's exact-type
        // check applies to it as well.
        var val0 = instance.Player;
        if(val0 != null)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, dest);
            var token = global::ProtoBuf.ProtoWriter.StartSubItem(val0, dest);
            Write(val0, dest);
            global::ProtoBuf.ProtoWriter.EndSubItem(token, dest);
        }
        // Each entry is written as its own field-3 entry. Field 2 is never written.
        var list0 = instance.UnitBattleData;
        if(list0 != null)
        {
            foreach(var val1 in list0)
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.String, dest);
                var token = global::ProtoBuf.ProtoWriter.StartSubItem(val1, dest);
                Write(val1, dest);
                global::ProtoBuf.ProtoWriter.EndSubItem(token, dest);
            }
        }
        int val2 = instance.CurrentGuildEventRank;
        if(val2 != 0)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(4, global::ProtoBuf.WireType.Variant, dest);
            global::ProtoBuf.ProtoWriter.WriteInt32(val2, dest);
        }
        int val3 = instance.RemainingNexts;
        if(val3 != 0)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(5, global::ProtoBuf.WireType.Variant, dest);
            global::ProtoBuf.ProtoWriter.WriteInt32(val3, dest);
        }
        global::ProtoBuf.ProtoWriter.AppendExtensionData(instance, dest);
    }
    /// <summary>
    /// Field 2 has no case here, so it is kept as extension data.
    /// </summary>
    private static global::Protos.MatchMakingResponse Read(global::Protos.MatchMakingResponse instance, global::ProtoBuf.ProtoReader source)
    {
        int key;
        while((key = source.ReadFieldHeader()) > 0)
        {
            switch(key)
            {
                case 1: // Player
                    if(instance == null)
                    {
                        var obj = new global::Protos.MatchMakingResponse();
                        global::ProtoBuf.ProtoReader.NoteObject(obj, source);
                        instance = obj;
                    }
                    // An existing Player is merged with the incoming bytes rather than replaced.
                    var val0 = instance.Player;
                    {
                        var token = global::ProtoBuf.ProtoReader.StartSubItem(source);
                        var newVal = Read(val0, source);
                        global::ProtoBuf.ProtoReader.EndSubItem(token, source);
                        if(newVal != null) instance.Player = newVal;
                    }
                    break;
                case 3: // UnitBattleData
                    if(instance == null)
                    {
                        var obj = new global::Protos.MatchMakingResponse();
                        global::ProtoBuf.ProtoReader.NoteObject(obj, source);
                        instance = obj;
                    }
                    // Entries are read as fresh UnitBattleData objects. Consecutive field-3
                    // headers are read in one loop.
                    var list0 = instance.UnitBattleData;
                    if(list0 == null) list0 = new global::System.Collections.Generic.List<global::Protos.UnitBattleData>();
                    var token1 = source.FieldNumber;
                    do
                    {
                        var token = global::ProtoBuf.ProtoReader.StartSubItem(source);
                        var newVal = Read((global::Protos.UnitBattleData)null, source);
                        global::ProtoBuf.ProtoReader.EndSubItem(token, source);
                        list0.Add(newVal);
                    } while(source.TryReadFieldHeader(token1));
                    break;
                case 4: // CurrentGuildEventRank
                    if(instance == null)
                    {
                        var obj = new global::Protos.MatchMakingResponse();
                        global::ProtoBuf.ProtoReader.NoteObject(obj, source);
                        instance = obj;
                    }
                    instance.CurrentGuildEventRank = source.ReadInt32();
                    break;
                case 5: // RemainingNexts
                    if(instance == null)
                    {
                        var obj = new global::Protos.MatchMakingResponse();
                        global::ProtoBuf.ProtoReader.NoteObject(obj, source);
                        instance = obj;
                    }
                    instance.RemainingNexts = source.ReadInt32();
                    break;
                default: // Unknown
                    if(instance == null)
                    {
                        var obj = new global::Protos.MatchMakingResponse();
                        global::ProtoBuf.ProtoReader.NoteObject(obj, source);
                        instance = obj;
                    }
                    source.AppendExtensionData(instance);
                    break;
            }
        }
        if(instance == null)
        {
            var obj = new global::Protos.MatchMakingResponse();
            global::ProtoBuf.ProtoReader.NoteObject(obj, source);
            instance = obj;
        }
        return instance;
    }

    /// <summary>
    /// ClientSpecs is the only known field. A null value writes an empty message apart from any
    /// extension data.
    /// </summary>
    private static void Write(global::Protos.MetadataRequest instance, global::ProtoBuf.ProtoWriter dest)
    {
        if(instance.GetType() != typeof(global::Protos.MetadataRequest))
        {
            global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::Protos.MetadataRequest), instance.GetType());
        }
        var val0 = instance.ClientSpecs;
        if(val0 != null)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, dest);
            var token = global::ProtoBuf.ProtoWriter.StartSubItem(val0, dest);
            Write(val0, dest);
            global::ProtoBuf.ProtoWriter.EndSubItem(token, dest);
        }
        global::ProtoBuf.ProtoWriter.AppendExtensionData(instance, dest);
    }
    /// <summary>
    /// A message with no fields still returns a new MetadataRequest.
    /// </summary>
    private static global::Protos.MetadataRequest Read(global::Protos.MetadataRequest instance, global::ProtoBuf.ProtoReader source)
    {
        int key;
        while((key = source.ReadFieldHeader()) > 0)
        {
            switch(key)
            {
                case 1: // ClientSpecs
                    if(instance == null)
                    {
                        var obj = new global::Protos.MetadataRequest();
                        global::ProtoBuf.ProtoReader.NoteObject(obj, source);
                        instance = obj;
                    }
                    // Repeated field-1 entries merge into the same ClientSpecs object.
                    var val0 = instance.ClientSpecs;
                    {
                        var token = global::ProtoBuf.ProtoReader.StartSubItem(source);
                        var newVal = Read(val0, source);
                        global::ProtoBuf.ProtoReader.EndSubItem(token, source);
                        if(newVal != null) instance.ClientSpecs = newVal;
                    }
                    break;
                default: // Unknown
                    if(instance == null)
                    {
                        var obj = new global::Protos.MetadataRequest();
                        global::ProtoBuf.ProtoReader.NoteObject(obj, source);
                        instance = obj;
                    }
                    source.AppendExtensionData(instance);
                    break;
            }
        }
        if(instance == null)
        {
            var obj = new global::Protos.MetadataRequest();
            global::ProtoBuf.ProtoReader.NoteObject(obj, source);
            instance = obj;
        }
        return instance;
    }

    /// <summary>
    /// Field order matches field numbers 1 to 9. Extension data is written last.
    /// </summary>
    private static void Write(global::Protos.MetadataResponse instance, global::ProtoBuf.ProtoWriter dest)
    {
        if(instance.GetType() != typeof(global::Protos.MetadataResponse))
        {
            global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::Protos.MetadataResponse), instance.GetType());
        }
        // Each config entry is written as a separate field-1 sub-message.
        var list0 = instance.Config;
        if(list0 != null)
        {
            foreach(var val0 in list0)
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, dest);
                var token = global::ProtoBuf.ProtoWriter.StartSubItem(val0, dest);
                Write(val0, dest);
                global::ProtoBuf.ProtoWriter.EndSubItem(token, dest);
            }
        }
        // Only null is skipped here. An empty string is still written as a zero-length field 2,
        // unlike the AssetSubpath, TexFormat and localization fields, which also skip empty
        // strings.
        string val1 = instance.LatestStoreCatalogVersion;
        if(val1 != null)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.String, dest);
            global::ProtoBuf.ProtoWriter.WriteString(val1, dest);
        }
        // Like field 2, an empty string is still written as a zero-length field 3; only null is
        // skipped.
        string val2 = instance.LatestUnitDefinitionVersion;
        if(val2 != null)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.String, dest);
            global::ProtoBuf.ProtoWriter.WriteString(val2, dest);
        }
        int val3 = instance.AssetVersion;
        if(val3 != 0)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(4, global::ProtoBuf.WireType.Variant, dest);
            global::ProtoBuf.ProtoWriter.WriteInt32(val3, dest);
        }
        string val4 = instance.AssetSubpath;
        if(val4 != null && val4 != "")
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(5, global::ProtoBuf.WireType.String, dest);
            global::ProtoBuf.ProtoWriter.WriteString(val4, dest);
        }
        string val5 = instance.TexFormat;
        if(val5 != null && val5 != "")
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(6, global::ProtoBuf.WireType.String, dest);
            global::ProtoBuf.ProtoWriter.WriteString(val5, dest);
        }
        // A 64-bit varint is used. A zero value is omitted and reads back as 0.
        long val6 = instance.ServerTimestamp;
        if(val6 != 0L)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(7, global::ProtoBuf.WireType.Variant, dest);
            global::ProtoBuf.ProtoWriter.WriteInt64(val6, dest);
        }
        // Only true is written. False is the default and needs no bytes.
        bool val7 = instance.DebugMode;
        if(val7)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(8, global::ProtoBuf.WireType.Variant, dest);
            global::ProtoBuf.ProtoWriter.WriteBoolean(val7, dest);
        }
        string val8 = instance.LatestLocalizationBundleVersion;
        if(val8 != null && val8 != "")
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(9, global::ProtoBuf.WireType.String, dest);
            global::ProtoBuf.ProtoWriter.WriteString(val8, dest);
        }
        global::ProtoBuf.ProtoWriter.AppendExtensionData(instance, dest);
    }
}
