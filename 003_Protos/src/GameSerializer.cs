public sealed partial class GameSerializer : global::ProtoBuf.Meta.TypeModel
{
  /// <summary>
  /// Builds or fills a BattleAction from the reader's current message, looping until
  /// ReadFieldHeader returns 0 at the message end. A null instance is created on the first field,
  /// or after the loop if no field arrives, so the result is never null. A non-null instance is
  /// updated in place. Fields 1, 2 and 6 are strings, 5 and 7 are booleans, 3 is a repeated enum
  /// and 4 holds repeated nested Target messages.
  /// </summary>
  private static Protos.BattleAction Read(Protos.BattleAction instance, global::ProtoBuf.ProtoReader source)
  {
    // Declared outside the loop because both ailment-decoding loops of case 3 share it. It only
    // carries the decoded ailment from the switch to the Add. An unknown number throws before the
    // Add, so a stale value is never appended.
    Protos.StatusAilments value = default(Protos.StatusAilments);
    int fieldNumber;
    // Each iteration consumes one field header. The matching case must read that field's value, or
    // the reader would take the value's bytes for the next header.
    while((fieldNumber = source.ReadFieldHeader()) > 0) {
      switch(fieldNumber) {
      case 1:
        // Every case opens with this lazy-create block. The new object is registered with the
        // reader through NoteObject before any value is read into it, and it then becomes the
        // instance for the rest of the message.
        if (instance == null) {
          Protos.BattleAction battleAction = new Protos.BattleAction();
          global::ProtoBuf.ProtoReader.NoteObject(battleAction, source);
          instance = battleAction;
        }
        Protos.BattleAction battleAction1 = instance;
        // Only a non-null string is stored, so a null result keeps the UnitId already on a
        // passed-in instance.
        string unitId = source.ReadString();
        if (unitId != null) {
          battleAction1.UnitId = unitId;
        } else {
        }
        // The continue returns to the header loop. Every case ends this way because C# does not
        // allow falling through into the next case.
        continue;
      case 2:
        if (instance == null) {
          Protos.BattleAction battleAction = new Protos.BattleAction();
          global::ProtoBuf.ProtoReader.NoteObject(battleAction, source);
          instance = battleAction;
        }
        Protos.BattleAction battleAction2 = instance;
        string abilityId = source.ReadString();
        if (abilityId != null) {
          battleAction2.AbilityId = abilityId;
        } else {
        }
        continue;
      case 3:
        if (instance == null) {
          Protos.BattleAction battleAction = new Protos.BattleAction();
          global::ProtoBuf.ProtoReader.NoteObject(battleAction, source);
          instance = battleAction;
        }
        System.Collections.Generic.List<Protos.StatusAilments> statusAilmentsList = instance.Ailment;
        if (statusAilmentsList == null)
          statusAilmentsList = new System.Collections.Generic.List<Protos.StatusAilments>();
        // Field 3 accepts both encodings of a repeated enum. With any wire type other than String,
        // each value has its own header: STUN then POISON arrive as 0x18 0x06 0x18 0x01. The
        // String wire type marks a packed block, such as 0x1A 0x02 0x06 0x01, which the else
        // branch reads.
        if (source.WireType != global::ProtoBuf.WireType.String) {
          // Saved so that TryReadFieldHeader below only consumes the next header when it repeats
          // field 3. Any other field number is left for the outer loop.
          int ailmentFieldNumber = source.FieldNumber;
          do {
            System.Collections.Generic.List<Protos.StatusAilments> statusAilmentsList1 = statusAilmentsList;
            int ailmentValue = source.ReadInt32();
            // Wire numbers map explicitly, 1 to POISON through 6 to STUN, so the C# enum's own
            // numeric values need not match the wire. Any number outside 1 to 6, including 0, goes
            // to ThrowEnumException instead of being stored.
            switch(ailmentValue) {
            case 1:
              value = Protos.StatusAilments.POISON;
              break;
            case 2:
              value = Protos.StatusAilments.MISS;
              break;
            case 3:
              value = Protos.StatusAilments.CONVICTION;
              break;
            case 4:
              value = Protos.StatusAilments.UNDEAD;
              break;
            case 5:
              value = Protos.StatusAilments.DIVINITY;
              break;
            case 6:
              value = Protos.StatusAilments.STUN;
              break;
            default:
              source.ThrowEnumException(typeof (Protos.StatusAilments), ailmentValue);
              break;
            }
            statusAilmentsList1.Add(value);
          }
          while (source.TryReadFieldHeader(ailmentFieldNumber));
        } else {
          // StartSubItem reads the block's length prefix and bounds reading to it. HasSubValue
          // stays true while bytes of the block remain and reads each one as a variant. EndSubItem
          // closes the block, so the outer loop resumes at the next header.
          global::ProtoBuf.SubItemToken subItemToken = global::ProtoBuf.ProtoReader.StartSubItem(source);
          while(global::ProtoBuf.ProtoReader.HasSubValue(global::ProtoBuf.WireType.Variant, source)) {
            System.Collections.Generic.List<Protos.StatusAilments> statusAilmentsList1 = statusAilmentsList;
            int ailmentValue = source.ReadInt32();
            // Same table as the unpacked branch. Change both switches together, or packed and
            // unpacked input would decode to different ailments.
            switch(ailmentValue) {
            case 1:
              value = Protos.StatusAilments.POISON;
              break;
            case 2:
              value = Protos.StatusAilments.MISS;
              break;
            case 3:
              value = Protos.StatusAilments.CONVICTION;
              break;
            case 4:
              value = Protos.StatusAilments.UNDEAD;
              break;
            case 5:
              value = Protos.StatusAilments.DIVINITY;
              break;
            case 6:
              value = Protos.StatusAilments.STUN;
              break;
            default:
              source.ThrowEnumException(typeof (Protos.StatusAilments), ailmentValue);
              break;
            }
            statusAilmentsList1.Add(value);
          }
          global::ProtoBuf.ProtoReader.EndSubItem(subItemToken, source);
        }
        continue;
      case 4:
        if (instance == null) {
          Protos.BattleAction battleAction = new Protos.BattleAction();
          global::ProtoBuf.ProtoReader.NoteObject(battleAction, source);
          instance = battleAction;
        }
        // Each Target is its own length-delimited sub-message. StartSubItem bounds the reader, the
        // Target reader decodes the body, and EndSubItem returns to this message before the next
        // header is tried.
        System.Collections.Generic.List<Protos.Target> targetList = instance.Target;
        if (targetList == null)
          targetList = new System.Collections.Generic.List<Protos.Target>();
        // Same run handling as field 3: TryReadFieldHeader only advances over headers that repeat
        // field 4.
        int targetFieldNumber = source.FieldNumber;
        do {
          System.Collections.Generic.List<Protos.Target> targetList1 = targetList;
          global::ProtoBuf.SubItemToken subItemToken = global::ProtoBuf.ProtoReader.StartSubItem(source);
          Protos.Target target = GameSerializer.Read((Protos.Target) null, source);
          global::ProtoBuf.ProtoReader.EndSubItem(subItemToken, source);
          targetList1.Add(target);
        }
        while(source.TryReadFieldHeader(targetFieldNumber));
        continue;
      case 5:
        if (instance == null) {
          Protos.BattleAction battleAction = new Protos.BattleAction();
          global::ProtoBuf.ProtoReader.NoteObject(battleAction, source);
          instance = battleAction;
        }
        // Booleans arrive as variants, and ReadBoolean turns the value into true or false.
        instance.Crit = source.ReadBoolean();
        continue;
      case 6:
        if (instance == null) {
          Protos.BattleAction battleAction = new Protos.BattleAction();
          global::ProtoBuf.ProtoReader.NoteObject(battleAction, source);
          instance = battleAction;
        }
        Protos.BattleAction battleAction3 = instance;
        string actionId = source.ReadString();
        if (actionId != null) {
          battleAction3.ActionId = actionId;
        } else {
        }
        continue;
      case 7:
        if (instance == null) {
          Protos.BattleAction battleAction = new Protos.BattleAction();
          global::ProtoBuf.ProtoReader.NoteObject(battleAction, source);
          instance = battleAction;
        }
        instance.ReplayAttack = source.ReadBoolean();
        continue;
      // A field number without a case is kept as extension data on the instance instead of being
      // dropped. The Write methods here pass such data back through AppendExtensionData after the
      // known fields.
      default:
        if (instance == null) {
          Protos.BattleAction battleAction = new Protos.BattleAction();
          global::ProtoBuf.ProtoReader.NoteObject(battleAction, source);
          instance = battleAction;
        }
        source.AppendExtensionData(instance);
        continue;
      }
    }
    // Reached directly when the message has no fields. Creating the object here means an empty
    // message still yields a BattleAction, not null.
    if (instance == null) {
      Protos.BattleAction battleAction = new Protos.BattleAction();
      global::ProtoBuf.ProtoReader.NoteObject(battleAction, source);
      instance = battleAction;
    }
    return instance;
  }

  /// <summary>
  /// Writes a BattleEnvironment as fields 1 to 3 in ascending order and skips each field at its
  /// default: a null or empty Name, or a zero Weight or MinPveStep. The instance must be non-null,
  /// since GetType is called on it first.
  /// </summary>
  private static void Write(Protos.BattleEnvironment instance, global::ProtoBuf.ProtoWriter dest)
  {
    // Only the exact type is accepted. A subclass instance throws through ThrowUnexpectedSubtype
    // rather than being written with just the base fields.
    if((object)instance.GetType() != typeof (Protos.BattleEnvironment))
      global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof (Protos.BattleEnvironment), instance.GetType());
    string name = instance.Name;
    // The switch value is 1 for a null or empty Name and 0 otherwise, and only case 0 writes. So
    // null and "" both leave field 1 out, and a reader keeps whatever Name its object already has.
    switch((name != null ? (name == "" ? 1 : 0) : 1)) {
    case 0:
      global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, dest);
      global::ProtoBuf.ProtoWriter.WriteString(name, dest);
      break;
    }
    int weight = instance.Weight;
    if (weight != 0) {
      // Field 2 with the Variant wire type gives tag byte 0x10, so a Weight of 150 goes out as
      // 0x10 0x96 0x01. A negative Weight is still written as a variant, which takes ten bytes.
      global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Variant, dest);
      global::ProtoBuf.ProtoWriter.WriteInt32(weight, dest);
    }
    int minPveStep = instance.MinPveStep;
    if (minPveStep != 0) {
      global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.Variant, dest);
      global::ProtoBuf.ProtoWriter.WriteInt32(minPveStep, dest);
    }
    // Unknown fields kept by a reader are written after all known fields, whatever their position
    // was when read.
    global::ProtoBuf.ProtoWriter.AppendExtensionData(instance, dest);
  }

  /// <summary>
  /// Follows the BattleAction reader's pattern: lazy creation, in-place update of a supplied
  /// instance, and unknown fields kept as extension data. Weight and MinPveStep are plain 32-bit
  /// reads, so a field that is absent leaves its property unchanged.
  /// </summary>
  private static Protos.BattleEnvironment Read(Protos.BattleEnvironment instance, global::ProtoBuf.ProtoReader source)
  {
    int fieldNumber;
    while((fieldNumber = source.ReadFieldHeader()) > 0) {
      switch(fieldNumber) {
      case 1:
        if (instance == null) {
          Protos.BattleEnvironment battleEnvironment = new Protos.BattleEnvironment();
          global::ProtoBuf.ProtoReader.NoteObject(battleEnvironment, source);
          instance = battleEnvironment;
        }
        Protos.BattleEnvironment battleEnvironment1 = instance;
        string name = source.ReadString();
        if (name != null) {
          battleEnvironment1.Name = name;
        } else {
        }
        continue;
      case 2:
        if (instance == null) {
          Protos.BattleEnvironment battleEnvironment = new Protos.BattleEnvironment();
          global::ProtoBuf.ProtoReader.NoteObject(battleEnvironment, source);
          instance = battleEnvironment;
        }
        instance.Weight = source.ReadInt32();
        continue;
      case 3:
        if (instance == null) {
          Protos.BattleEnvironment battleEnvironment = new Protos.BattleEnvironment();
          global::ProtoBuf.ProtoReader.NoteObject(battleEnvironment, source);
          instance = battleEnvironment;
        }
        instance.MinPveStep = source.ReadInt32();
        continue;
      default:
        if (instance == null) {
          Protos.BattleEnvironment battleEnvironment = new Protos.BattleEnvironment();
          global::ProtoBuf.ProtoReader.NoteObject(battleEnvironment, source);
          instance = battleEnvironment;
        }
        source.AppendExtensionData(instance);
        continue;
      }
    }
    if (instance == null) {
      Protos.BattleEnvironment battleEnvironment = new Protos.BattleEnvironment();
      global::ProtoBuf.ProtoReader.NoteObject(battleEnvironment, source);
      instance = battleEnvironment;
    }
    return instance;
  }

  /// <summary>
  /// Writes field 1 only when EventId holds text. A request with a null or empty EventId produces
  /// no known fields, only any stored extension data.
  /// </summary>
  private static void Write(Protos.BattleHistoryRequest instance, global::ProtoBuf.ProtoWriter dest)
  {
    if((object)instance.GetType() != typeof (Protos.BattleHistoryRequest))
      global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof (Protos.BattleHistoryRequest), instance.GetType());
    string eventId = instance.EventId;
    switch((eventId != null ? (eventId == "" ? 1 : 0) : 1)) {
    case 0:
      global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, dest);
      global::ProtoBuf.ProtoWriter.WriteString(eventId, dest);
      break;
    }
    global::ProtoBuf.ProtoWriter.AppendExtensionData(instance, dest);
  }

  /// <summary>
  /// Reads EventId from field 1 into a new or supplied request. An empty message still returns a
  /// request, created after the loop.
  /// </summary>
  private static Protos.BattleHistoryRequest Read(Protos.BattleHistoryRequest instance, global::ProtoBuf.ProtoReader source)
  {
    int fieldNumber;
    while((fieldNumber = source.ReadFieldHeader()) > 0) {
      switch(fieldNumber) {
      case 1:
        if (instance == null) {
          Protos.BattleHistoryRequest historyRequest = new Protos.BattleHistoryRequest();
          global::ProtoBuf.ProtoReader.NoteObject(historyRequest, source);
          instance = historyRequest;
        }
        Protos.BattleHistoryRequest historyRequest1 = instance;
        string eventId = source.ReadString();
        if (eventId != null) {
          historyRequest1.EventId = eventId;
        } else {
        }
        continue;
      default:
        if (instance == null) {
          Protos.BattleHistoryRequest historyRequest = new Protos.BattleHistoryRequest();
          global::ProtoBuf.ProtoReader.NoteObject(historyRequest, source);
          instance = historyRequest;
        }
        source.AppendExtensionData(instance);
        continue;
      }
    }
    if (instance == null) {
      Protos.BattleHistoryRequest historyRequest = new Protos.BattleHistoryRequest();
      global::ProtoBuf.ProtoReader.NoteObject(historyRequest, source);
      instance = historyRequest;
    }
    return instance;
  }

  /// <summary>
  /// Writes each BattleRecord in Battle as its own field-1 entry: a header with the String wire
  /// type, then a length-prefixed body from the BattleRecord writer. A null list and an empty list
  /// both write nothing, so the two look the same on the wire.
  /// </summary>
  private static void Write(Protos.BattleHistoryResponse instance, global::ProtoBuf.ProtoWriter dest)
  {
    if((object)instance.GetType() != typeof (Protos.BattleHistoryResponse))
      global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof (Protos.BattleHistoryResponse), instance.GetType());
    System.Collections.Generic.List<Protos.BattleRecord> battleRecordList = instance.Battle;
    if (battleRecordList != null) {
      // The try/finally does what a foreach loop would. Adding or removing records while this runs
      // makes MoveNext throw InvalidOperationException.
      System.Collections.Generic.List<Protos.BattleRecord>.Enumerator enumerator = battleRecordList.GetEnumerator();
      try {
        while(enumerator.MoveNext()) {
          Protos.BattleRecord battleRecord = enumerator.Current;
          global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, dest);
          // StartSubItem and EndSubItem must stay paired around the nested Write. EndSubItem is
          // where the body's length is settled for the prefix.
          global::ProtoBuf.SubItemToken subItemToken = global::ProtoBuf.ProtoWriter.StartSubItem(battleRecord, dest);
          GameSerializer.Write(battleRecord, dest);
          global::ProtoBuf.ProtoWriter.EndSubItem(subItemToken, dest);
        }
      } finally {
        enumerator.Dispose();
      }
    }
    global::ProtoBuf.ProtoWriter.AppendExtensionData(instance, dest);
  }

  /// <summary>
  /// Reads repeated BattleRecord entries from field 1. Each entry is a length-delimited sub-message
  /// decoded by the BattleRecord reader.
  /// </summary>
  private static Protos.BattleHistoryResponse Read(Protos.BattleHistoryResponse instance, global::ProtoBuf.ProtoReader source)
  {
    int fieldNumber;
    while((fieldNumber = source.ReadFieldHeader()) > 0) {
      switch(fieldNumber) {
      case 1:
        if (instance == null) {
          Protos.BattleHistoryResponse historyResponse = new Protos.BattleHistoryResponse();
          global::ProtoBuf.ProtoReader.NoteObject(historyResponse, source);
          instance = historyResponse;
        }
        System.Collections.Generic.List<Protos.BattleRecord> battleRecordList = instance.Battle;
        if (battleRecordList == null)
          battleRecordList = new System.Collections.Generic.List<Protos.BattleRecord>();
        // A run of consecutive field-1 entries is read in one pass. The loop stops at the first
        // header with another number and leaves it for the outer loop.
        int fieldNumber1 = source.FieldNumber;
        do {
          System.Collections.Generic.List<Protos.BattleRecord> battleRecordList1 = battleRecordList;
          global::ProtoBuf.SubItemToken subItemToken = global::ProtoBuf.ProtoReader.StartSubItem(source);
          // Passing null makes the BattleRecord reader create a fresh record for each entry, so
          // separate entries never merge into one object.
          Protos.BattleRecord battleRecord = GameSerializer.Read((Protos.BattleRecord) null, source);
          global::ProtoBuf.ProtoReader.EndSubItem(subItemToken, source);
          battleRecordList1.Add(battleRecord);
        }
        while(source.TryReadFieldHeader(fieldNumber1));
        continue;
      default:
        if (instance == null) {
          Protos.BattleHistoryResponse historyResponse = new Protos.BattleHistoryResponse();
          global::ProtoBuf.ProtoReader.NoteObject(historyResponse, source);
          instance = historyResponse;
        }
        source.AppendExtensionData(instance);
        continue;
      }
    }
    if (instance == null) {
      Protos.BattleHistoryResponse historyResponse = new Protos.BattleHistoryResponse();
      global::ProtoBuf.ProtoReader.NoteObject(historyResponse, source);
      instance = historyResponse;
    }
    return instance;
  }

  /// <summary>
  /// Writes a BattleRecord as fields 1 to 11 in ascending order and omits each field at its
  /// default: null or empty strings, zero numbers, false booleans, a DEFEAT outcome and a null
  /// TargetGuildInfo.
  /// </summary>
  private static void Write(Protos.BattleRecord instance, global::ProtoBuf.ProtoWriter dest)
  {
    if((object)instance.GetType() != typeof (Protos.BattleRecord))
      global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof (Protos.BattleRecord), instance.GetType());
    string id = instance.Id;
    switch((id != null ? (id == "" ? 1 : 0) : 1)) {
    case 0:
      global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, dest);
      global::ProtoBuf.ProtoWriter.WriteString(id, dest);
      break;
    }
    long unixTime = instance.UnixTime;
    // UnixTime goes out as a 64-bit variant, and a zero time is omitted like any other zero
    // number.
    if (unixTime != 0L) {
      global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Variant, dest);
      global::ProtoBuf.ProtoWriter.WriteInt64(unixTime, dest);
    }
    Protos.Outcome outcome = instance.Outcome;
    // DEFEAT is the value left out. Any other outcome gets field 3 and an explicit wire number
    // from the table, with VICTORY written as 0. A value that is not a named member reaches
    // ThrowEnumException.
    if (outcome != Protos.Outcome.DEFEAT) {
      global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.Variant, dest);
      Protos.Outcome outcome1 = outcome;
      switch(outcome1) {
      case Protos.Outcome.VICTORY:
        global::ProtoBuf.ProtoWriter.WriteInt32(0, dest);
        break;
      case Protos.Outcome.DEFEAT:
        global::ProtoBuf.ProtoWriter.WriteInt32(1, dest);
        break;
      default:
        global::ProtoBuf.ProtoWriter.ThrowEnumException(dest, outcome1);
        break;
      }
    }
    int totalXp = instance.TotalXp;
    if (totalXp != 0) {
      global::ProtoBuf.ProtoWriter.WriteFieldHeader(4, global::ProtoBuf.WireType.Variant, dest);
      global::ProtoBuf.ProtoWriter.WriteInt32(totalXp, dest);
    }
    string targetPlayerId = instance.TargetPlayerId;
    switch((targetPlayerId != null ? (targetPlayerId == "" ? 1 : 0) : 1)) {
    case 0:
      global::ProtoBuf.ProtoWriter.WriteFieldHeader(5, global::ProtoBuf.WireType.String, dest);
      global::ProtoBuf.ProtoWriter.WriteString(targetPlayerId, dest);
      break;
    }
    bool initiated = instance.Initiated;
    // Only true is written, so a false Initiated produces no field 6 at all.
    if (initiated) {
      global::ProtoBuf.ProtoWriter.WriteFieldHeader(6, global::ProtoBuf.WireType.Variant, dest);
      global::ProtoBuf.ProtoWriter.WriteBoolean(initiated, dest);
    }
    string targetPlayerFullName = instance.TargetPlayerFullName;
    switch((targetPlayerFullName != null ? (targetPlayerFullName == "" ? 1 : 0) : 1)) {
    case 0:
      global::ProtoBuf.ProtoWriter.WriteFieldHeader(7, global::ProtoBuf.WireType.String, dest);
      global::ProtoBuf.ProtoWriter.WriteString(targetPlayerFullName, dest);
      break;
    }
    string targetPlayerAvatarRef = instance.TargetPlayerAvatarRef;
    switch((targetPlayerAvatarRef != null ? (targetPlayerAvatarRef == "" ? 1 : 0) : 1)) {
    case 0:
      global::ProtoBuf.ProtoWriter.WriteFieldHeader(8, global::ProtoBuf.WireType.String, dest);
      global::ProtoBuf.ProtoWriter.WriteString(targetPlayerAvatarRef, dest);
      break;
    }
    bool replayAvailable = instance.ReplayAvailable;
    if (replayAvailable) {
      global::ProtoBuf.ProtoWriter.WriteFieldHeader(9, global::ProtoBuf.WireType.Variant, dest);
      global::ProtoBuf.ProtoWriter.WriteBoolean(replayAvailable, dest);
    }
    int tillNextRevenge = instance.TimeTillNextRevenge;
    if (tillNextRevenge != 0) {
      global::ProtoBuf.ProtoWriter.WriteFieldHeader(10, global::ProtoBuf.WireType.Variant, dest);
      global::ProtoBuf.ProtoWriter.WriteInt32(tillNextRevenge, dest);
    }
    // A null guild info writes nothing. Otherwise the ObservedGuildInfo writer produces a
    // length-prefixed body under field 11.
    Protos.ObservedGuildInfo targetGuildInfo = instance.TargetGuildInfo;
    if (targetGuildInfo != null) {
      global::ProtoBuf.ProtoWriter.WriteFieldHeader(11, global::ProtoBuf.WireType.String, dest);
      global::ProtoBuf.SubItemToken subItemToken = global::ProtoBuf.ProtoWriter.StartSubItem(targetGuildInfo, dest);
      GameSerializer.Write(targetGuildInfo, dest);
      global::ProtoBuf.ProtoWriter.EndSubItem(subItemToken, dest);
    }
    global::ProtoBuf.ProtoWriter.AppendExtensionData(instance, dest);
  }

  /// <summary>
  /// Reads up to eleven known fields into a new or supplied BattleRecord. Numbers and booleans
  /// overwrite their property, and strings do so only when non-null. Field 11 is decoded by the
  /// nested reader with the current TargetGuildInfo as its instance.
  /// </summary>
  private static Protos.BattleRecord Read(Protos.BattleRecord instance, global::ProtoBuf.ProtoReader source)
  {
    // Kept outside the loop for the case-3 switch. An unknown wire number throws before the
    // assignment below, so an earlier value never reaches the property.
    Protos.Outcome outcome = default(Protos.Outcome);
    int fieldNumber;
    while((fieldNumber = source.ReadFieldHeader()) > 0) {
      switch(fieldNumber) {
      case 1:
        if (instance == null) {
          Protos.BattleRecord battleRecord = new Protos.BattleRecord();
          global::ProtoBuf.ProtoReader.NoteObject(battleRecord, source);
          instance = battleRecord;
        }
        Protos.BattleRecord battleRecord1 = instance;
        string id = source.ReadString();
        if (id != null) {
          battleRecord1.Id = id;
        } else {
        }
        continue;
      case 2:
        if (instance == null) {
          Protos.BattleRecord battleRecord = new Protos.BattleRecord();
          global::ProtoBuf.ProtoReader.NoteObject(battleRecord, source);
          instance = battleRecord;
        }
        instance.UnixTime = source.ReadInt64();
        continue;
      case 3:
        if (instance == null) {
          Protos.BattleRecord battleRecord = new Protos.BattleRecord();
          global::ProtoBuf.ProtoReader.NoteObject(battleRecord, source);
          instance = battleRecord;
        }
        Protos.BattleRecord battleRecord2 = instance;
        int outcomeValue = source.ReadInt32();
        // The reverse of the writer's table: wire 0 gives VICTORY and 1 gives DEFEAT. For example,
        // a field-3 value of 1 yields DEFEAT, and a value of 2 throws.
        switch(outcomeValue) {
        case 0:
          outcome = Protos.Outcome.VICTORY;
          break;
        case 1:
          outcome = Protos.Outcome.DEFEAT;
          break;
        default:
          source.ThrowEnumException(typeof (Protos.Outcome), outcomeValue);
          break;
        }
        battleRecord2.Outcome = outcome;
        continue;
      case 4:
        if (instance == null) {
          Protos.BattleRecord battleRecord = new Protos.BattleRecord();
          global::ProtoBuf.ProtoReader.NoteObject(battleRecord, source);
          instance = battleRecord;
        }
        instance.TotalXp = source.ReadInt32();
        continue;
      case 5:
        if (instance == null) {
          Protos.BattleRecord battleRecord = new Protos.BattleRecord();
          global::ProtoBuf.ProtoReader.NoteObject(battleRecord, source);
          instance = battleRecord;
        }
        Protos.BattleRecord battleRecord3 = instance;
        string targetPlayerId = source.ReadString();
        if (targetPlayerId != null) {
          battleRecord3.TargetPlayerId = targetPlayerId;
        } else {
        }
        continue;
      case 6:
        if (instance == null) {
          Protos.BattleRecord battleRecord = new Protos.BattleRecord();
          global::ProtoBuf.ProtoReader.NoteObject(battleRecord, source);
          instance = battleRecord;
        }
        instance.Initiated = source.ReadBoolean();
        continue;
      case 7:
        if (instance == null) {
          Protos.BattleRecord battleRecord = new Protos.BattleRecord();
          global::ProtoBuf.ProtoReader.NoteObject(battleRecord, source);
          instance = battleRecord;
        }
        Protos.BattleRecord battleRecord4 = instance;
        string targetPlayerFullName = source.ReadString();
        if (targetPlayerFullName != null) {
          battleRecord4.TargetPlayerFullName = targetPlayerFullName;
        } else {
        }
        continue;
      case 8:
        if (instance == null) {
          Protos.BattleRecord battleRecord = new Protos.BattleRecord();
          global::ProtoBuf.ProtoReader.NoteObject(battleRecord, source);
          instance = battleRecord;
        }
        Protos.BattleRecord battleRecord5 = instance;
        string targetPlayerAvatarRef = source.ReadString();
        if (targetPlayerAvatarRef != null) {
          battleRecord5.TargetPlayerAvatarRef = targetPlayerAvatarRef;
        } else {
        }
        continue;
      case 9:
        if (instance == null) {
          Protos.BattleRecord battleRecord = new Protos.BattleRecord();
          global::ProtoBuf.ProtoReader.NoteObject(battleRecord, source);
          instance = battleRecord;
        }
        instance.ReplayAvailable = source.ReadBoolean();
        continue;
      case 10:
        if (instance == null) {
          Protos.BattleRecord battleRecord = new Protos.BattleRecord();
          global::ProtoBuf.ProtoReader.NoteObject(battleRecord, source);
          instance = battleRecord;
        }
        instance.TimeTillNextRevenge = source.ReadInt32();
        continue;
      case 11:
        if (instance == null) {
          Protos.BattleRecord battleRecord = new Protos.BattleRecord();
          global::ProtoBuf.ProtoReader.NoteObject(battleRecord, source);
          instance = battleRecord;
        }
        Protos.BattleRecord battleRecord6 = instance;
        // The current TargetGuildInfo, possibly null, is passed to the ObservedGuildInfo reader as
        // the instance to fill. StartSubItem and EndSubItem bound the field-11 body, and the
        // property is replaced only by a non-null result.
        Protos.ObservedGuildInfo observedGuildInfo1 = instance.TargetGuildInfo;
        global::ProtoBuf.SubItemToken subItemToken = global::ProtoBuf.ProtoReader.StartSubItem(source);
        Protos.ObservedGuildInfo observedGuildInfo2 = GameSerializer.Read(observedGuildInfo1, source);
        global::ProtoBuf.ProtoReader.EndSubItem(subItemToken, source);
        if (observedGuildInfo2 != null) {
          battleRecord6.TargetGuildInfo = observedGuildInfo2;
        } else {
        }
        continue;
      default:
        if (instance == null) {
          Protos.BattleRecord battleRecord = new Protos.BattleRecord();
          global::ProtoBuf.ProtoReader.NoteObject(battleRecord, source);
          instance = battleRecord;
        }
        source.AppendExtensionData(instance);
        continue;
      }
    }
    if (instance == null) {
      Protos.BattleRecord battleRecord = new Protos.BattleRecord();
      global::ProtoBuf.ProtoReader.NoteObject(battleRecord, source);
      instance = battleRecord;
    }
    return instance;
  }

  /// <summary>
  /// Writes a BattleReplay field by field in ascending number. Every nested message, single or
  /// repeated, is length-prefixed under the String wire type. Null single references and null lists
  /// write nothing, and the two enum fields are skipped at their default members.
  /// </summary>
  private static void Write(Protos.BattleReplay instance, global::ProtoBuf.ProtoWriter dest)
  {
    if((object)instance.GetType() != typeof (Protos.BattleReplay))
      global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof (Protos.BattleReplay), instance.GetType());
    Protos.Squad squad1 = instance.AllySquad;
    if (squad1 != null) {
      global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, dest);
      global::ProtoBuf.SubItemToken subItemToken = global::ProtoBuf.ProtoWriter.StartSubItem(squad1, dest);
      GameSerializer.Write(squad1, dest);
      global::ProtoBuf.ProtoWriter.EndSubItem(subItemToken, dest);
    }
    // Each unit is a separate field-2 entry, not a packed block, because protobuf packing only
    // covers scalar values, not messages.
    System.Collections.Generic.List<Protos.Unit> unitList1 = instance.AllyUnit;
    if (unitList1 != null) {
      System.Collections.Generic.List<Protos.Unit>.Enumerator enumerator = unitList1.GetEnumerator();
      try {
        while(enumerator.MoveNext()) {
          Protos.Unit unit = enumerator.Current;
          global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.String, dest);
          global::ProtoBuf.SubItemToken subItemToken = global::ProtoBuf.ProtoWriter.StartSubItem(unit, dest);
          GameSerializer.Write(unit, dest);
          global::ProtoBuf.ProtoWriter.EndSubItem(subItemToken, dest);
        }
      } finally {
        enumerator.Dispose();
      }
    }
    Protos.Squad squad2 = instance.EnemySquad;
    if (squad2 != null) {
      global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.String, dest);
      global::ProtoBuf.SubItemToken subItemToken = global::ProtoBuf.ProtoWriter.StartSubItem(squad2, dest);
      GameSerializer.Write(squad2, dest);
      global::ProtoBuf.ProtoWriter.EndSubItem(subItemToken, dest);
    }
    // Enemy units use field 4 with the same per-element layout, so ally and enemy units differ
    // only by field number.
    System.Collections.Generic.List<Protos.Unit> unitList2 = instance.EnemyUnit;
    if (unitList2 != null) {
      System.Collections.Generic.List<Protos.Unit>.Enumerator enumerator = unitList2.GetEnumerator();
      try {
        while(enumerator.MoveNext()) {
          Protos.Unit unit = enumerator.Current;
          global::ProtoBuf.ProtoWriter.WriteFieldHeader(4, global::ProtoBuf.WireType.String, dest);
          global::ProtoBuf.SubItemToken subItemToken = global::ProtoBuf.ProtoWriter.StartSubItem(unit, dest);
          GameSerializer.Write(unit, dest);
          global::ProtoBuf.ProtoWriter.EndSubItem(subItemToken, dest);
        }
      } finally {
        enumerator.Dispose();
      }
    }
    // Actions are written in list order, one field-5 entry each, through the BattleAction writer.
    System.Collections.Generic.List<Protos.BattleAction> battleActionList = instance.Action;
    if (battleActionList != null) {
      System.Collections.Generic.List<Protos.BattleAction>.Enumerator enumerator = battleActionList.GetEnumerator();
      try {
        while(enumerator.MoveNext()) {
          Protos.BattleAction battleAction = enumerator.Current;
          global::ProtoBuf.ProtoWriter.WriteFieldHeader(5, global::ProtoBuf.WireType.String, dest);
          global::ProtoBuf.SubItemToken subItemToken = global::ProtoBuf.ProtoWriter.StartSubItem(battleAction, dest);
          GameSerializer.Write(battleAction, dest);
          global::ProtoBuf.ProtoWriter.EndSubItem(subItemToken, dest);
        }
      } finally {
        enumerator.Dispose();
      }
    }
    Protos.Outcome outcome = instance.Outcome;
    // Same rule and table as in BattleRecord: DEFEAT is omitted and VICTORY goes out as 0.
    if (outcome != Protos.Outcome.DEFEAT) {
      global::ProtoBuf.ProtoWriter.WriteFieldHeader(6, global::ProtoBuf.WireType.Variant, dest);
      Protos.Outcome outcome1 = outcome;
      switch(outcome1) {
      case Protos.Outcome.VICTORY:
        global::ProtoBuf.ProtoWriter.WriteInt32(0, dest);
        break;
      case Protos.Outcome.DEFEAT:
        global::ProtoBuf.ProtoWriter.WriteInt32(1, dest);
        break;
      default:
        global::ProtoBuf.ProtoWriter.ThrowEnumException(dest, outcome1);
        break;
      }
    }
    Protos.OutcomeReason outcomeReason = instance.OutcomeReason;
    // OutcomeReason.True is the omitted value, and Rune is written as wire number 1. A value that
    // is not a named member reaches ThrowEnumException.
    if (outcomeReason != Protos.OutcomeReason.True) {
      global::ProtoBuf.ProtoWriter.WriteFieldHeader(7, global::ProtoBuf.WireType.Variant, dest);
      Protos.OutcomeReason outcomeReason1 = outcomeReason;
      switch(outcomeReason1) {
      case Protos.OutcomeReason.True:
        global::ProtoBuf.ProtoWriter.WriteInt32(0, dest);
        break;
      case Protos.OutcomeReason.Rune:
        global::ProtoBuf.ProtoWriter.WriteInt32(1, dest);
        break;
      default:
        global::ProtoBuf.ProtoWriter.ThrowEnumException(dest, outcomeReason1);
        break;
      }
    }
    // Ally runes use field 8 and enemy runes field 9. Both lists go through the same Rune writer,
    // so any change to that writer's layout affects both.
    System.Collections.Generic.List<Protos.Rune> runeList1 = instance.Rune;
    if (runeList1 != null) {
      System.Collections.Generic.List<Protos.Rune>.Enumerator enumerator = runeList1.GetEnumerator();
      try {
        while(enumerator.MoveNext()) {
          Protos.Rune rune = enumerator.Current;
          global::ProtoBuf.ProtoWriter.WriteFieldHeader(8, global::ProtoBuf.WireType.String, dest);
          global::ProtoBuf.SubItemToken subItemToken = global::ProtoBuf.ProtoWriter.StartSubItem(rune, dest);
          GameSerializer.Write(rune, dest);
          global::ProtoBuf.ProtoWriter.EndSubItem(subItemToken, dest);
        }
      } finally {
        enumerator.Dispose();
      }
    }
    System.Collections.Generic.List<Protos.Rune> runeList2 = instance.EnemyRune;
    if (runeList2 != null) {
      System.Collections.Generic.List<Protos.Rune>.Enumerator enumerator = runeList2.GetEnumerator();
      try {
        while(enumerator.MoveNext()) {
          Protos.Rune rune = enumerator.Current;
          global::ProtoBuf.ProtoWriter.WriteFieldHeader(9, global::ProtoBuf.WireType.String, dest);
          global::ProtoBuf.SubItemToken subItemToken = global::ProtoBuf.ProtoWriter.StartSubItem(rune, dest);
          GameSerializer.Write(rune, dest);
          global::ProtoBuf.ProtoWriter.EndSubItem(subItemToken, dest);
        }
      } finally {
        enumerator.Dispose();
      }
    }
    // Per-unit battle data follows as repeated field-10 entries, each written by the
    // UnitBattleData writer.
    System.Collections.Generic.List<Protos.UnitBattleData> unitBattleDataList = instance.UnitBattleData;
    if (unitBattleDataList != null) {
      System.Collections.Generic.List<Protos.UnitBattleData>.Enumerator enumerator = unitBattleDataList.GetEnumerator();
      try {
        while(enumerator.MoveNext()) {
          Protos.UnitBattleData unitBattleData = enumerator.Current;
          global::ProtoBuf.ProtoWriter.WriteFieldHeader(10, global::ProtoBuf.WireType.String, dest);
          global::ProtoBuf.SubItemToken subItemToken = global::ProtoBuf.ProtoWriter.StartSubItem(unitBattleData, dest);
          GameSerializer.Write(unitBattleData, dest);
          global::ProtoBuf.ProtoWriter.EndSubItem(subItemToken, dest);
        }
      } finally {
        enumerator.Dispose();
      }
    }
    // Stored unknown fields are appended after field 10, which ends the message.
    global::ProtoBuf.ProtoWriter.AppendExtensionData(instance, dest);
  }
}
