public sealed partial class GameSerializer : global::ProtoBuf.Meta.TypeModel
{
    /// <summary>
    /// Builds or fills a MapStatus from the reader. Fields are read one header at a time until
    /// ReadFieldHeader returns 0, which marks the end of the current message or sub-item. If the
    /// caller passes an existing instance, values on the wire overwrite its properties and fields
    /// missing from the wire keep their current values. If the caller passes null, the object is
    /// created on the first field, or after the loop if no field arrives.
    /// </summary>
    private static global::Protos.MapStatus Read(global::Protos.MapStatus instance, global::ProtoBuf.ProtoReader source)
    {
        int key;
        // The field number chooses the case below. A repeated number is simply handled again, so
        // for the scalar fields the last occurrence on the wire is the value that remains.
        while((key = source.ReadFieldHeader()) > 0)
        {
            switch(key)
            {
                case 1: // Id
                    // Each case repeats this lazy creation so the object exists before a property
                    // is set. NoteObject registers the new object with the reader before anything
                    // nested is read from it.
                    if(instance == null)
                    {
                        var obj = new global::Protos.MapStatus();
                        global::ProtoBuf.ProtoReader.NoteObject(obj, source);
                        instance = obj;
                    }
                    // A variable declared in one switch section is in scope for the whole switch
                    // block. Prefab and EventId therefore assign to this same val instead of
                    // declaring their own, so removing or reordering this case would break those
                    // later cases.
                    var val = source.ReadString();
                    // A null from ReadString leaves the existing Id as it was instead of clearing
                    // it.
                    if(val != null) instance.Id = val;
                    break;
                case 2: // CurrentStep
                    if(instance == null)
                    {
                        var obj = new global::Protos.MapStatus();
                        global::ProtoBuf.ProtoReader.NoteObject(obj, source);
                        instance = obj;
                    }
                    // ReadInt32 matches the varint Int32 encoding; the value replaces whatever
                    // CurrentStep held.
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
                    // ReadBoolean reads a varint flag; the writer for this type is not in this
                    // part of the class, so presence depends on how it was encoded.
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
                    // The list is read from the instance so that new Node elements go after any
                    // already present. When it is null, a fresh list is created for this run.
                    var list = instance.Node;
                    if(list == null) list = new global::System.Collections.Generic.List<global::Protos.Node>();
                    // The current field number (6) is remembered so the loop below can check
                    // whether the next header is another Node element.
                    var token1 = source.FieldNumber;
                    // The do/while reads one element, then TryReadFieldHeader consumes the next
                    // header only if it has the same number. A run of consecutive elements is
                    // therefore read in one visit to this case. For example, wire fields 6, 6, 6,
                    // 7 give three Node reads here, and field 7 is left for the outer loop to
                    // handle as Step.
                    do
                    {
                        // StartSubItem enters the length-delimited Node message. EndSubItem
                        // returns the reader to the enclosing MapStatus, so the two calls must
                        // stay paired around the nested Read.
                        var token = global::ProtoBuf.ProtoReader.StartSubItem(source);
                        // The null start, cast to pick the Node overload, makes every element a
                        // new Node object instead of merging into an earlier one.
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
                // Any number not listed above, including a known number that this type does not
                // define, is passed to AppendExtensionData together with the instance. That is why
                // the object has to exist first.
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
        // A message with no fields still returns a non-null MapStatus with default property
        // values, so callers always receive an object.
        if(instance == null)
        {
            var obj = new global::Protos.MapStatus();
            global::ProtoBuf.ProtoReader.NoteObject(obj, source);
            instance = obj;
        }
        return instance;
    }

    /// <summary>
    /// Writes MatchedPlayer fields in ascending number order from 1 to 15. Number 13 is never
    /// written. Scalars that equal their default are omitted, so a reader gives them the type's
    /// default again.
    /// </summary>
    private static void Write(global::Protos.MatchedPlayer instance, global::ProtoBuf.ProtoWriter dest)
    {
        // Only an exact MatchedPlayer is accepted; a derived instance throws through
        // ThrowUnexpectedSubtype because this method knows only the base fields. A null instance
        // fails here on GetType, so callers must pass a non-null object.
        if(instance.GetType() != typeof(global::Protos.MatchedPlayer))
        {
            global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::Protos.MatchedPlayer), instance.GetType());
        }
        string id = instance.Id;
        // Null and empty strings are both skipped. After a round trip an empty Id comes back as
        // whatever the type's default is, so null and "" cannot be told apart on the wire.
        if(id != null && id != "")
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, dest);
            global::ProtoBuf.ProtoWriter.WriteString(id, dest);
        }
        string fullName = instance.FullName;
        if(fullName != null && fullName != "")
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.String, dest);
            global::ProtoBuf.ProtoWriter.WriteString(fullName, dest);
        }
        int xp = instance.Xp;
        // Zero is omitted, and an omitted Xp reads back as the property's default. A negative
        // value is still written as a varint, which takes ten bytes under the protobuf encoding
        // for Int32.
        if(xp != 0)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.Variant, dest);
            global::ProtoBuf.ProtoWriter.WriteInt32(xp, dest);
        }
        int level = instance.Level;
        if(level != 0)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(4, global::ProtoBuf.WireType.Variant, dest);
            global::ProtoBuf.ProtoWriter.WriteInt32(level, dest);
        }
        int squadXp = instance.SquadXp;
        if(squadXp != 0)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(5, global::ProtoBuf.WireType.Variant, dest);
            global::ProtoBuf.ProtoWriter.WriteInt32(squadXp, dest);
        }
        string avatarRef = instance.AvatarRef;
        if(avatarRef != null && avatarRef != "")
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(6, global::ProtoBuf.WireType.String, dest);
            global::ProtoBuf.ProtoWriter.WriteString(avatarRef, dest);
        }
        var squad = instance.Squad;
        // A null Squad writes nothing. A Squad that is present but has only default fields still
        // writes a header and a zero-length body, so the reader will create an object for it.
        if(squad != null)
        {
            // Nested messages use WireType.String because they are length-delimited. StartSubItem
            // begins the length-prefixed body, the Write overload for the Squad's type writes its
            // fields, and EndSubItem closes it with the matching token.
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(7, global::ProtoBuf.WireType.String, dest);
            var token = global::ProtoBuf.ProtoWriter.StartSubItem(squad, dest);
            Write(squad, dest);
            global::ProtoBuf.ProtoWriter.EndSubItem(token, dest);
        }
        var squadUnit = instance.SquadUnit;
        if(squadUnit != null)
        {
            // Each element gets its own field-8 header and sub-item, not one packed block. A null
            // list and an empty list both produce no output.
            foreach(var item in squadUnit)
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(8, global::ProtoBuf.WireType.String, dest);
                var token = global::ProtoBuf.ProtoWriter.StartSubItem(item, dest);
                Write(item, dest);
                global::ProtoBuf.ProtoWriter.EndSubItem(token, dest);
            }
        }
        // GuaranteedAward follows the same nested pattern as Squad under field 9, with null
        // meaning no output.
        var guaranteedAward = instance.GuaranteedAward;
        if(guaranteedAward != null)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(9, global::ProtoBuf.WireType.String, dest);
            var token = global::ProtoBuf.ProtoWriter.StartSubItem(guaranteedAward, dest);
            Write(guaranteedAward, dest);
            global::ProtoBuf.ProtoWriter.EndSubItem(token, dest);
        }
        // TrophiesGain, TrophiesLoss and Trophies are independent varint fields 10 to 12, each
        // omitted when zero.
        int trophiesGain = instance.TrophiesGain;
        if(trophiesGain != 0)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(10, global::ProtoBuf.WireType.Variant, dest);
            global::ProtoBuf.ProtoWriter.WriteInt32(trophiesGain, dest);
        }
        int trophiesLoss = instance.TrophiesLoss;
        if(trophiesLoss != 0)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(11, global::ProtoBuf.WireType.Variant, dest);
            global::ProtoBuf.ProtoWriter.WriteInt32(trophiesLoss, dest);
        }
        int trophies = instance.Trophies;
        if(trophies != 0)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(12, global::ProtoBuf.WireType.Variant, dest);
            global::ProtoBuf.ProtoWriter.WriteInt32(trophies, dest);
        }
        var rune = instance.Rune;
        if(rune != null)
        {
            foreach(var item in rune)
            {
                // Rune elements use field 14. On the read side, a field-13 header is not listed
                // and falls to the default case.
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(14, global::ProtoBuf.WireType.String, dest);
                var token = global::ProtoBuf.ProtoWriter.StartSubItem(item, dest);
                Write(item, dest);
                global::ProtoBuf.ProtoWriter.EndSubItem(token, dest);
            }
        }
        var guildInfo = instance.GuildInfo;
        if(guildInfo != null)
        {
            // GuildInfo is the last known field (15) and is written as a nested sub-item only when
            // non-null.
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(15, global::ProtoBuf.WireType.String, dest);
            var token = global::ProtoBuf.ProtoWriter.StartSubItem(guildInfo, dest);
            Write(guildInfo, dest);
            global::ProtoBuf.ProtoWriter.EndSubItem(token, dest);
        }
        // Extension data gathered for this instance is written after all known fields. Unknown
        // fields read earlier therefore come out at the end, not in their original position.
        global::ProtoBuf.ProtoWriter.AppendExtensionData(instance, dest);
    }
    /// <summary>
    /// Reads MatchedPlayer with the same loop as MapStatus. Nested single messages are merged into
    /// the existing value, and repeated ones are read in runs of equal field numbers.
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
                    // This val is shared by the later string cases FullName and AvatarRef through
                    // the switch block's common scope.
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
                    // The existing Squad, possibly null, is passed to the nested Read so wire
                    // values merge into it. If there was none, that overload is expected to create
                    // one.
                    var squad = instance.Squad;
                    {
                        var token = global::ProtoBuf.ProtoReader.StartSubItem(source);
                        var newVal = Read(squad, source);
                        global::ProtoBuf.ProtoReader.EndSubItem(token, source);
                        // The property is replaced only when the nested Read returns an object, so
                        // a null result keeps the previous Squad.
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
                    // SquadUnit uses the run-reading loop described for MapStatus.Node: field 8
                    // repeats are consumed together, and each Unit starts from null.
                    var squadUnit = instance.SquadUnit;
                    if(squadUnit == null) squadUnit = new global::System.Collections.Generic.List<global::Protos.Unit>();
                    // token1 holds the field number (8), not a sub-item token. It is what
                    // TryReadFieldHeader compares the next header against.
                    var token1 = source.FieldNumber;
                    do
                    {
                        var token = global::ProtoBuf.ProtoReader.StartSubItem(source);
                        var newVal = Read((global::Protos.Unit)null, source);
                        global::ProtoBuf.ProtoReader.EndSubItem(token, source);
                        squadUnit.Add(newVal);
                    } while(source.TryReadFieldHeader(token1));
                    break;
                case 9: // GuaranteedAward
                    if(instance == null)
                    {
                        var obj = new global::Protos.MatchedPlayer();
                        global::ProtoBuf.ProtoReader.NoteObject(obj, source);
                        instance = obj;
                    }
                    // GuaranteedAward merges the same way as Squad. A missing field 9 leaves the
                    // current value unchanged.
                    var guaranteedAward = instance.GuaranteedAward;
                    {
                        var token = global::ProtoBuf.ProtoReader.StartSubItem(source);
                        var newVal = Read(guaranteedAward, source);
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
                    // The trophy fields overwrite on each occurrence. A zero omitted by the writer
                    // never reaches these cases, so the property keeps its prior or default value.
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
                    // Rune is read in runs of field 14 with token2 as the compared number. Every
                    // element is a new Rune read from null.
                    var rune = instance.Rune;
                    if(rune == null) rune = new global::System.Collections.Generic.List<global::Protos.Rune>();
                    var token2 = source.FieldNumber;
                    do
                    {
                        var token = global::ProtoBuf.ProtoReader.StartSubItem(source);
                        var newVal = Read((global::Protos.Rune)null, source);
                        global::ProtoBuf.ProtoReader.EndSubItem(token, source);
                        rune.Add(newVal);
                    } while(source.TryReadFieldHeader(token2));
                    break;
                case 15: // GuildInfo
                    if(instance == null)
                    {
                        var obj = new global::Protos.MatchedPlayer();
                        global::ProtoBuf.ProtoReader.NoteObject(obj, source);
                        instance = obj;
                    }
                    // GuildInfo merges into any existing value and is assigned only when the
                    // nested Read returns non-null.
                    var guildInfo = instance.GuildInfo;
                    {
                        var token = global::ProtoBuf.ProtoReader.StartSubItem(source);
                        var newVal = Read(guildInfo, source);
                        global::ProtoBuf.ProtoReader.EndSubItem(token, source);
                        if(newVal != null) instance.GuildInfo = newVal;
                    }
                    break;
                // Unrecognised numbers, such as 13 or anything above 15, go to the instance's
                // extension data instead of being discarded by this switch.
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
        // Guarantees a non-null MatchedPlayer even for an empty sub-message, which the nested
        // callers rely on when they add the result to a list.
        if(instance == null)
        {
            var obj = new global::Protos.MatchedPlayer();
            global::ProtoBuf.ProtoReader.NoteObject(obj, source);
            instance = obj;
        }
        return instance;
    }

    /// <summary>
    /// MatchMakingRequest writes only fields 2 and 3. Field 1 is never produced, and on read a
    /// field 1 goes to extension data.
    /// </summary>
    private static void Write(global::Protos.MatchMakingRequest instance, global::ProtoBuf.ProtoWriter dest)
    {
        if(instance.GetType() != typeof(global::Protos.MatchMakingRequest))
        {
            global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::Protos.MatchMakingRequest), instance.GetType());
        }
        string enemyPlayerId = instance.EnemyPlayerId;
        // An empty or null EnemyPlayerId is omitted, so a request with neither string set writes
        // only its extension data.
        if(enemyPlayerId != null && enemyPlayerId != "")
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.String, dest);
            global::ProtoBuf.ProtoWriter.WriteString(enemyPlayerId, dest);
        }
        string eventId = instance.EventId;
        if(eventId != null && eventId != "")
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.String, dest);
            global::ProtoBuf.ProtoWriter.WriteString(eventId, dest);
        }
        global::ProtoBuf.ProtoWriter.AppendExtensionData(instance, dest);
    }
    /// <summary>
    /// Reads MatchMakingRequest. Both string fields share the val declared in case 2, and a null
    /// from ReadString keeps the previous property value.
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
        // A request with no fields still yields a new MatchMakingRequest, registered with
        // NoteObject like the lazily created ones.
        if(instance == null)
        {
            var obj = new global::Protos.MatchMakingRequest();
            global::ProtoBuf.ProtoReader.NoteObject(obj, source);
            instance = obj;
        }
        return instance;
    }

    /// <summary>
    /// Writes MatchMakingResponse: the Player message as field 1, UnitBattleData elements as field
    /// 3, and two varint counters as fields 4 and 5. Field 2 is not written.
    /// </summary>
    private static void Write(global::Protos.MatchMakingResponse instance, global::ProtoBuf.ProtoWriter dest)
    {
        if(instance.GetType() != typeof(global::Protos.MatchMakingResponse))
        {
            global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::Protos.MatchMakingResponse), instance.GetType());
        }
        // Player goes through the Write overload chosen by the property's static type; null means
        // no field 1 at all.
        var player = instance.Player;
        if(player != null)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, dest);
            var token = global::ProtoBuf.ProtoWriter.StartSubItem(player, dest);
            Write(player, dest);
            global::ProtoBuf.ProtoWriter.EndSubItem(token, dest);
        }
        var unitBattleData = instance.UnitBattleData;
        if(unitBattleData != null)
        {
            // Every UnitBattleData element is its own length-delimited field-3 entry, written in
            // list order.
            foreach(var item in unitBattleData)
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.String, dest);
                var token = global::ProtoBuf.ProtoWriter.StartSubItem(item, dest);
                Write(item, dest);
                global::ProtoBuf.ProtoWriter.EndSubItem(token, dest);
            }
        }
        int currentGuildEventRank = instance.CurrentGuildEventRank;
        // A CurrentGuildEventRank or RemainingNexts of zero is left out, and the reader then keeps
        // the property's default.
        if(currentGuildEventRank != 0)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(4, global::ProtoBuf.WireType.Variant, dest);
            global::ProtoBuf.ProtoWriter.WriteInt32(currentGuildEventRank, dest);
        }
        int remainingNexts = instance.RemainingNexts;
        if(remainingNexts != 0)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(5, global::ProtoBuf.WireType.Variant, dest);
            global::ProtoBuf.ProtoWriter.WriteInt32(remainingNexts, dest);
        }
        global::ProtoBuf.ProtoWriter.AppendExtensionData(instance, dest);
    }
    /// <summary>
    /// Reads MatchMakingResponse. Player is merged into the existing value, while UnitBattleData
    /// elements are read as new objects in runs of field 3.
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
                    var player = instance.Player;
                    {
                        var token = global::ProtoBuf.ProtoReader.StartSubItem(source);
                        // The existing Player is passed in so fields merge into it; the result
                        // replaces the property only when it is non-null.
                        var newVal = Read(player, source);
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
                    var unitBattleData = instance.UnitBattleData;
                    if(unitBattleData == null) unitBattleData = new global::System.Collections.Generic.List<global::Protos.UnitBattleData>();
                    // token1 is field number 3, the value compared against the next header so that
                    // consecutive UnitBattleData entries are read without returning to the outer
                    // loop.
                    var token1 = source.FieldNumber;
                    do
                    {
                        var token = global::ProtoBuf.ProtoReader.StartSubItem(source);
                        var newVal = Read((global::Protos.UnitBattleData)null, source);
                        global::ProtoBuf.ProtoReader.EndSubItem(token, source);
                        unitBattleData.Add(newVal);
                    } while(source.TryReadFieldHeader(token1));
                    break;
                case 4: // CurrentGuildEventRank
                    if(instance == null)
                    {
                        var obj = new global::Protos.MatchMakingResponse();
                        global::ProtoBuf.ProtoReader.NoteObject(obj, source);
                        instance = obj;
                    }
                    // The two counters are plain Int32 varints that overwrite the current values.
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
    /// MetadataRequest has one known field: ClientSpecs, nested under number 1. Everything else
    /// comes from extension data.
    /// </summary>
    private static void Write(global::Protos.MetadataRequest instance, global::ProtoBuf.ProtoWriter dest)
    {
        if(instance.GetType() != typeof(global::Protos.MetadataRequest))
        {
            global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::Protos.MetadataRequest), instance.GetType());
        }
        var clientSpecs = instance.ClientSpecs;
        // With ClientSpecs null, only extension data is written, so an otherwise default request
        // can serialise to zero bytes.
        if(clientSpecs != null)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, dest);
            var token = global::ProtoBuf.ProtoWriter.StartSubItem(clientSpecs, dest);
            Write(clientSpecs, dest);
            global::ProtoBuf.ProtoWriter.EndSubItem(token, dest);
        }
        global::ProtoBuf.ProtoWriter.AppendExtensionData(instance, dest);
    }
    /// <summary>
    /// Reads MetadataRequest. ClientSpecs merges into the existing object if there is one, and
    /// unknown fields are appended to extension data.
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
                    var clientSpecs = instance.ClientSpecs;
                    {
                        var token = global::ProtoBuf.ProtoReader.StartSubItem(source);
                        var newVal = Read(clientSpecs, source);
                        global::ProtoBuf.ProtoReader.EndSubItem(token, source);
                        // A null result from the nested Read keeps the previous ClientSpecs.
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
    /// Writes MetadataResponse fields 1 to 9 in order. Config is a repeated nested message, and the
    /// rest are strings, Int32, Int64 and Boolean scalars, each with its own rule for when it is
    /// omitted.
    /// </summary>
    private static void Write(global::Protos.MetadataResponse instance, global::ProtoBuf.ProtoWriter dest)
    {
        if(instance.GetType() != typeof(global::Protos.MetadataResponse))
        {
            global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::Protos.MetadataResponse), instance.GetType());
        }
        var config = instance.Config;
        if(config != null)
        {
            // Each Config element is written as its own field-1 sub-item; a null list writes none.
            foreach(var item in config)
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, dest);
                var token = global::ProtoBuf.ProtoWriter.StartSubItem(item, dest);
                Write(item, dest);
                global::ProtoBuf.ProtoWriter.EndSubItem(token, dest);
            }
        }
        string latestStoreCatalogVersion = instance.LatestStoreCatalogVersion;
        // Only null is skipped here. An empty LatestStoreCatalogVersion is still written as a
        // zero-length field 2, unlike AssetSubpath and TexFormat, which also skip empty strings.
        if(latestStoreCatalogVersion != null)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.String, dest);
            global::ProtoBuf.ProtoWriter.WriteString(latestStoreCatalogVersion, dest);
        }
        string latestUnitDefinitionVersion = instance.LatestUnitDefinitionVersion;
        // Same rule as field 2: any non-null string, including "", produces a field-3 entry.
        if(latestUnitDefinitionVersion != null)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.String, dest);
            global::ProtoBuf.ProtoWriter.WriteString(latestUnitDefinitionVersion, dest);
        }
        int assetVersion = instance.AssetVersion;
        // An AssetVersion of zero is omitted, so a reader cannot tell zero from absent.
        if(assetVersion != 0)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(4, global::ProtoBuf.WireType.Variant, dest);
            global::ProtoBuf.ProtoWriter.WriteInt32(assetVersion, dest);
        }
        string assetSubpath = instance.AssetSubpath;
        if(assetSubpath != null && assetSubpath != "")
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(5, global::ProtoBuf.WireType.String, dest);
            global::ProtoBuf.ProtoWriter.WriteString(assetSubpath, dest);
        }
        string texFormat = instance.TexFormat;
        if(texFormat != null && texFormat != "")
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(6, global::ProtoBuf.WireType.String, dest);
            global::ProtoBuf.ProtoWriter.WriteString(texFormat, dest);
        }
        long serverTimestamp = instance.ServerTimestamp;
        // ServerTimestamp is written with WriteInt64 as a varint. 0L is omitted, while a negative
        // value would take ten bytes.
        if(serverTimestamp != 0L)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(7, global::ProtoBuf.WireType.Variant, dest);
            global::ProtoBuf.ProtoWriter.WriteInt64(serverTimestamp, dest);
        }
        bool debugMode = instance.DebugMode;
        // Only true is written. False produces no field 8, and the reader falls back to the
        // property's default.
        if(debugMode)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(8, global::ProtoBuf.WireType.Variant, dest);
            global::ProtoBuf.ProtoWriter.WriteBoolean(debugMode, dest);
        }
        string latestLocalizationBundleVersion = instance.LatestLocalizationBundleVersion;
        // Null and empty are both skipped for field 9, matching AssetSubpath and TexFormat rather
        // than fields 2 and 3.
        if(latestLocalizationBundleVersion != null && latestLocalizationBundleVersion != "")
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(9, global::ProtoBuf.WireType.String, dest);
            global::ProtoBuf.ProtoWriter.WriteString(latestLocalizationBundleVersion, dest);
        }
        // Extension data comes last, after field 9, as in the other Write methods.
        global::ProtoBuf.ProtoWriter.AppendExtensionData(instance, dest);
    }
}
