public sealed partial class GameSerializer : global::ProtoBuf.Meta.TypeModel
{
  /// <summary>
  /// Writes a LocalizationBundleResponse. Each byte array in LocalizationBundle becomes its own
  /// field-1 record, and any unknown fields kept from an earlier Read are appended after them.
  /// Field numbers and wire types here must match the Read below; changing one side alone breaks
  /// round trips.
  /// </summary>
  private static void Write(global::Protos.LocalizationBundleResponse value, global::ProtoBuf.ProtoWriter writer)
  {
    // The exact-type comparison rejects an instance of any subclass, because this writer handles
    // only the members of the declared type. ThrowUnexpectedSubtype raises the error before any
    // bytes of this message are written.
    if((object)value.GetType() != typeof(global::Protos.LocalizationBundleResponse))
      ThrowUnexpectedSubtype(typeof(global::Protos.LocalizationBundleResponse), value.GetType());
    {
      // A null list writes nothing, which on the wire is the same as an empty list. Read then just
      // leaves the list as the instance already holds it.
      global::System.Collections.Generic.List<byte[]> list = value.LocalizationBundle;
      if(list != null)
      {
        // Repeated bytes cannot be packed, so each element gets its own header. Three arrays
        // produce three field-1 records, and their order is preserved when read back.
        foreach (byte[] item in list)
        {
          // Field 1 with the length-delimited wire type gives tag (1 << 3) | 2 = 0x0A. WriteBytes
          // then writes a varint length and the raw bytes, so a 300-byte array costs one tag byte,
          // two length bytes and the 300 bytes.
          global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, writer);
          global::ProtoBuf.ProtoWriter.WriteBytes(item, writer);
        }
      }
    }
    // Fields that Read stored as extension data, because their numbers were not recognised, are
    // written back here. Such fields survive a read followed by a write.
    global::ProtoBuf.ProtoWriter.AppendExtensionData(value, writer);
  }

  /// <summary>
  /// Reads into an existing instance or creates one. A non-null value is updated in place, while
  /// null makes the method allocate lazily. ReadFieldHeader returns 0 at the end of the stream or
  /// the current sub-item, which ends the loop.
  /// </summary>
  private static global::Protos.LocalizationBundleResponse Read(global::Protos.LocalizationBundleResponse value, global::ProtoBuf.ProtoReader reader)
  {
    int field;
    while ((field = reader.ReadFieldHeader()) > 0)
    {
      // The instance is created on the first field and registered with the reader through
      // NoteObject before any member is set. Because this happens inside the loop, a
      // caller-supplied object is reused and a new one is allocated only when null was passed.
      if (value == null) { value = new global::Protos.LocalizationBundleResponse(); global::ProtoBuf.ProtoReader.NoteObject(value, reader); }
      switch (field)
      {
        case 1:
        {
          // The field number is saved so that TryReadFieldHeader consumes the next header only
          // when it repeats this field. Any other header is left unread for the outer
          // ReadFieldHeader.
          int fieldNumber = reader.FieldNumber;
          do
          {
            // AppendBytes with a null buffer reads one length-delimited value into a new array.
            // Add is called directly on the property, so the type must expose a non-null list
            // after construction. Merging into an existing instance extends the list rather than
            // replacing it.
            byte[] item = global::ProtoBuf.ProtoReader.AppendBytes(null, reader);
            value.LocalizationBundle.Add(item);
          }
          while (reader.TryReadFieldHeader(fieldNumber));
          break;
        }
        // Any field number not listed in this switch is stored as extension data on the instance
        // instead of being skipped. Write later replays those bytes through AppendExtensionData,
        // so unknown fields survive a read followed by a write.
        default:
          reader.AppendExtensionData(value);
          break;
      }
    }
    // An empty message body has no field headers, so the loop never runs and no instance is
    // created inside it. This second check creates one anyway, so Read returns a non-null object
    // even for zero bytes of input when the caller passed null.
    if (value == null) { value = new global::Protos.LocalizationBundleResponse(); global::ProtoBuf.ProtoReader.NoteObject(value, reader); }
    return value;
  }

  /// <summary>
  /// LossOffer has a single string. A null InterstitialId and an empty one both produce no bytes,
  /// so the two cannot be told apart on the wire. After a round trip the reader leaves the property
  /// as it was.
  /// </summary>
  private static void Write(global::Protos.LossOffer value, global::ProtoBuf.ProtoWriter writer)
  {
    if((object)value.GetType() != typeof(global::Protos.LossOffer))
      ThrowUnexpectedSubtype(typeof(global::Protos.LossOffer), value.GetType());
    {
      string interstitialId = value.InterstitialId;
      if(interstitialId != null && interstitialId != "")
      {
        // Field 1 with the length-delimited wire type gives tag 0x0A. WriteString then writes the
        // UTF-8 byte count as a varint, followed by the bytes, so "abc" becomes 0A 03 61 62 63.
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, writer);
        global::ProtoBuf.ProtoWriter.WriteString(interstitialId, writer);
      }
    }
    global::ProtoBuf.ProtoWriter.AppendExtensionData(value, writer);
  }

  /// <summary>
  /// This uses the same lazy create-or-merge loop as the other Read methods. If field 1 appears
  /// more than once on the wire, each later string overwrites the earlier one, so the last
  /// occurrence wins.
  /// </summary>
  private static global::Protos.LossOffer Read(global::Protos.LossOffer value, global::ProtoBuf.ProtoReader reader)
  {
    int field;
    while ((field = reader.ReadFieldHeader()) > 0)
    {
      if (value == null) { value = new global::Protos.LossOffer(); global::ProtoBuf.ProtoReader.NoteObject(value, reader); }
      switch (field)
      {
        case 1:
        {
          string item = reader.ReadString();
          // A null result leaves the current InterstitialId in place rather than clearing it.
          // Merging into an existing instance therefore never nulls out the property.
          if (item != null) value.InterstitialId = item;
          break;
        }
        default:
          reader.AppendExtensionData(value);
          break;
      }
    }
    if (value == null) { value = new global::Protos.LossOffer(); global::ProtoBuf.ProtoReader.NoteObject(value, reader); }
    return value;
  }

  /// <summary>
  /// MapStatus is written as fields 1 to 8 in ascending order. Strings are skipped when null or
  /// empty, and ints and bools are skipped when 0 or false. Every Node in the list is nested as its
  /// own length-delimited field-6 record using the Node writer further down.
  /// </summary>
  private static void Write(global::Protos.MapStatus value, global::ProtoBuf.ProtoWriter writer)
  {
    if((object)value.GetType() != typeof(global::Protos.MapStatus))
      ThrowUnexpectedSubtype(typeof(global::Protos.MapStatus), value.GetType());
    {
      string id = value.Id;
      if(id != null && id != "")
      {
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, writer);
        global::ProtoBuf.ProtoWriter.WriteString(id, writer);
      }
    }
    {
      // A CurrentStep of 0 is omitted, so zero and never-set look the same on the wire. A value of
      // 5 costs two bytes: tag 0x10, which is (2 << 3) | 0, and then varint 0x05. Negative steps
      // would take ten value bytes, because plain varint int32 is sign-extended to 64 bits.
      int currentStep = value.CurrentStep;
      if(currentStep != default(int))
      {
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Variant, writer);
        global::ProtoBuf.ProtoWriter.WriteInt32(currentStep, writer);
      }
    }
    {
      int totalSteps = value.TotalSteps;
      if(totalSteps != default(int))
      {
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.Variant, writer);
        global::ProtoBuf.ProtoWriter.WriteInt32(totalSteps, writer);
      }
    }
    {
      bool completed = value.Completed;
      // A bool is written only when true, as tag 0x20 followed by 0x01. False is the default and
      // is left off entirely. A reader that sees no field 4 keeps whatever value the target
      // instance already had.
      if(completed != default(bool))
      {
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(4, global::ProtoBuf.WireType.Variant, writer);
        global::ProtoBuf.ProtoWriter.WriteBoolean(completed, writer);
      }
    }
    {
      string prefab = value.Prefab;
      if(prefab != null && prefab != "")
      {
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(5, global::ProtoBuf.WireType.String, writer);
        global::ProtoBuf.ProtoWriter.WriteString(prefab, writer);
      }
    }
    {
      // A null Node list writes nothing. A non-empty list writes one field-6 record per element,
      // in list order, and no packed form is possible because the elements are messages.
      global::System.Collections.Generic.List<global::Protos.Node> list = value.Node;
      if(list != null)
      {
        foreach (global::Protos.Node item in list)
        {
          global::ProtoBuf.ProtoWriter.WriteFieldHeader(6, global::ProtoBuf.WireType.String, writer);
          // StartSubItem opens a length-prefixed section for the nested message, and EndSubItem
          // closes it by recording the byte count. The two calls must stay paired around exactly
          // one nested Write, or the lengths of this and every enclosing message go wrong.
          global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoWriter.StartSubItem(item, writer);
          // Overload resolution on the static type selects the Node writer in this class. That
          // writer calls GetType on its argument, so the list must not contain null elements.
          Write(item, writer);
          global::ProtoBuf.ProtoWriter.EndSubItem(token, writer);
        }
      }
    }
    {
      // Step is field 7 and is separate from CurrentStep in field 2. Both are plain varints that
      // skip zero, so swapping their field numbers in Write or in Read alone would silently
      // exchange the two values.
      int step = value.Step;
      if(step != default(int))
      {
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(7, global::ProtoBuf.WireType.Variant, writer);
        global::ProtoBuf.ProtoWriter.WriteInt32(step, writer);
      }
    }
    {
      string eventId = value.EventId;
      if(eventId != null && eventId != "")
      {
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(8, global::ProtoBuf.WireType.String, writer);
        global::ProtoBuf.ProtoWriter.WriteString(eventId, writer);
      }
    }
    // Unknown fields captured by an earlier read are appended after the known ones. Field order on
    // the wire does not matter to the Read loops here, because they dispatch on the field number.
    global::ProtoBuf.ProtoWriter.AppendExtensionData(value, writer);
  }

  /// <summary>
  /// NexusNodeStatus holds four int counters in fields 1 to 4. All of them are plain varints that
  /// are omitted when zero. Small non-negative counts below 128 take two bytes each: a one-byte tag
  /// and a one-byte value.
  /// </summary>
  private static void Write(global::Protos.NexusNodeStatus value, global::ProtoBuf.ProtoWriter writer)
  {
    if((object)value.GetType() != typeof(global::Protos.NexusNodeStatus))
      ThrowUnexpectedSubtype(typeof(global::Protos.NexusNodeStatus), value.GetType());
    {
      // NodeStep uses tag 0x08. For example, 3 is written as 08 03, while 200 needs two value
      // bytes (C8 01) because it exceeds 127.
      int nodeStep = value.NodeStep;
      if(nodeStep != default(int))
      {
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, writer);
        global::ProtoBuf.ProtoWriter.WriteInt32(nodeStep, writer);
      }
    }
    {
      int wins = value.Wins;
      if(wins != default(int))
      {
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Variant, writer);
        global::ProtoBuf.ProtoWriter.WriteInt32(wins, writer);
      }
    }
    {
      int losses = value.Losses;
      if(losses != default(int))
      {
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.Variant, writer);
        global::ProtoBuf.ProtoWriter.WriteInt32(losses, writer);
      }
    }
    {
      int previousWins = value.PreviousWins;
      if(previousWins != default(int))
      {
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(4, global::ProtoBuf.WireType.Variant, writer);
        global::ProtoBuf.ProtoWriter.WriteInt32(previousWins, writer);
      }
    }
    global::ProtoBuf.ProtoWriter.AppendExtensionData(value, writer);
  }

  /// <summary>
  /// Each recognised field number reads one varint and assigns it. A repeated occurrence of the
  /// same field overwrites the earlier one, and absent fields leave the properties of a passed-in
  /// instance unchanged.
  /// </summary>
  private static global::Protos.NexusNodeStatus Read(global::Protos.NexusNodeStatus value, global::ProtoBuf.ProtoReader reader)
  {
    int field;
    while ((field = reader.ReadFieldHeader()) > 0)
    {
      if (value == null) { value = new global::Protos.NexusNodeStatus(); global::ProtoBuf.ProtoReader.NoteObject(value, reader); }
      switch (field)
      {
        case 1:
        {
          // ReadInt32 decodes a plain varint and truncates it to 32 bits. A ten-byte sign-extended
          // negative written by WriteInt32 therefore comes back as the original negative int.
          int item = reader.ReadInt32();
          value.NodeStep = item;
          break;
        }
        case 2:
        {
          int item = reader.ReadInt32();
          value.Wins = item;
          break;
        }
        case 3:
        {
          int item = reader.ReadInt32();
          value.Losses = item;
          break;
        }
        case 4:
        {
          int item = reader.ReadInt32();
          value.PreviousWins = item;
          break;
        }
        default:
          reader.AppendExtensionData(value);
          break;
      }
    }
    if (value == null) { value = new global::Protos.NexusNodeStatus(); global::ProtoBuf.ProtoReader.NoteObject(value, reader); }
    return value;
  }

  /// <summary>
  /// Node has nineteen fields. They mix ints, longs, bools and strings with five nested PVEAward
  /// messages (fields 5 to 9) and a nested NodePosition (field 15). Scalars and strings skip their
  /// defaults, and the nested messages skip only when null.
  /// </summary>
  private static void Write(global::Protos.Node value, global::ProtoBuf.ProtoWriter writer)
  {
    if((object)value.GetType() != typeof(global::Protos.Node))
      ThrowUnexpectedSubtype(typeof(global::Protos.Node), value.GetType());
    {
      // Step is field 1 with tag 0x08. Like every int here it is omitted when zero.
      int step = value.Step;
      if(step != default(int))
      {
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, writer);
        global::ProtoBuf.ProtoWriter.WriteInt32(step, writer);
      }
    }
    {
      // BattleEnvironment and Prefab both skip null and empty strings. Because of that, an empty
      // name cannot be sent to a reader that would otherwise treat it as meaningful.
      string battleEnvironment = value.BattleEnvironment;
      if(battleEnvironment != null && battleEnvironment != "")
      {
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.String, writer);
        global::ProtoBuf.ProtoWriter.WriteString(battleEnvironment, writer);
      }
    }
    {
      int wins = value.Wins;
      if(wins != default(int))
      {
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.Variant, writer);
        global::ProtoBuf.ProtoWriter.WriteInt32(wins, writer);
      }
    }
    {
      int winsToMaster = value.WinsToMaster;
      if(winsToMaster != default(int))
      {
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(4, global::ProtoBuf.WireType.Variant, writer);
        global::ProtoBuf.ProtoWriter.WriteInt32(winsToMaster, writer);
      }
    }
    {
      // Each PVEAward property gets its own field number from 5 to 9, so the five awards never
      // mix. A null award writes nothing. A non-null award with all-default contents still writes
      // its tag and a zero length, which makes Read create an instance for it.
      global::Protos.PVEAward nodeMasteryAward = value.NodeMasteryAward;
      if(nodeMasteryAward != null)
      {
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(5, global::ProtoBuf.WireType.String, writer);
        // A token is needed per nested message, so each award block has its own token. The token
        // must be closed by EndSubItem before the next field header is written.
        global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoWriter.StartSubItem(nodeMasteryAward, writer);
        Write(nodeMasteryAward, writer);
        global::ProtoBuf.ProtoWriter.EndSubItem(token, writer);
      }
    }
    {
      global::Protos.PVEAward firstWinAward = value.FirstWinAward;
      if(firstWinAward != null)
      {
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(6, global::ProtoBuf.WireType.String, writer);
        global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoWriter.StartSubItem(firstWinAward, writer);
        Write(firstWinAward, writer);
        global::ProtoBuf.ProtoWriter.EndSubItem(token, writer);
      }
    }
    {
      global::Protos.PVEAward defaultAward = value.DefaultAward;
      if(defaultAward != null)
      {
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(7, global::ProtoBuf.WireType.String, writer);
        global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoWriter.StartSubItem(defaultAward, writer);
        Write(defaultAward, writer);
        global::ProtoBuf.ProtoWriter.EndSubItem(token, writer);
      }
    }
    {
      global::Protos.PVEAward challengeAward = value.ChallengeAward;
      if(challengeAward != null)
      {
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(8, global::ProtoBuf.WireType.String, writer);
        global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoWriter.StartSubItem(challengeAward, writer);
        Write(challengeAward, writer);
        global::ProtoBuf.ProtoWriter.EndSubItem(token, writer);
      }
    }
    {
      global::Protos.PVEAward grindAward = value.GrindAward;
      if(grindAward != null)
      {
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(9, global::ProtoBuf.WireType.String, writer);
        global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoWriter.StartSubItem(grindAward, writer);
        Write(grindAward, writer);
        global::ProtoBuf.ProtoWriter.EndSubItem(token, writer);
      }
    }
    {
      // Grind, Boss, OnEvent and ChargeOnRetry are written only when true. Their tags are 0x50,
      // 0x58, 0x68 and 0x90 0x01 respectively, the last being two bytes because field 18 is above
      // 15.
      bool grind = value.Grind;
      if(grind != default(bool))
      {
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(10, global::ProtoBuf.WireType.Variant, writer);
        global::ProtoBuf.ProtoWriter.WriteBoolean(grind, writer);
      }
    }
    {
      bool boss = value.Boss;
      if(boss != default(bool))
      {
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(11, global::ProtoBuf.WireType.Variant, writer);
        global::ProtoBuf.ProtoWriter.WriteBoolean(boss, writer);
      }
    }
    {
      int losses = value.Losses;
      if(losses != default(int))
      {
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(12, global::ProtoBuf.WireType.Variant, writer);
        global::ProtoBuf.ProtoWriter.WriteInt32(losses, writer);
      }
    }
    {
      bool onEvent = value.OnEvent;
      if(onEvent != default(bool))
      {
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(13, global::ProtoBuf.WireType.Variant, writer);
        global::ProtoBuf.ProtoWriter.WriteBoolean(onEvent, writer);
      }
    }
    {
      // EventEndTime is a long. Positive values up to 2^63 - 1 fit in at most nine varint bytes,
      // and negative values take ten. The tag for field 14 with varint wire type is (14 << 3) | 0
      // = 112, which is still a single byte.
      long eventEndTime = value.EventEndTime;
      if(eventEndTime != default(long))
      {
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(14, global::ProtoBuf.WireType.Variant, writer);
        global::ProtoBuf.ProtoWriter.WriteInt64(eventEndTime, writer);
      }
    }
    {
      // Position is field 15. Its tag (15 << 3) | 2 = 122 is the last tag in this message that
      // fits in one byte.
      global::Protos.NodePosition position = value.Position;
      if(position != null)
      {
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(15, global::ProtoBuf.WireType.String, writer);
        global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoWriter.StartSubItem(position, writer);
        Write(position, writer);
        global::ProtoBuf.ProtoWriter.EndSubItem(token, writer);
      }
    }
    {
      // Field 16 is the first field here whose tag needs two bytes: (16 << 3) | 2 = 130, encoded
      // as varint 0x82 0x01. Fields 17, 18 and 19 below likewise cost two tag bytes each.
      string prefab = value.Prefab;
      if(prefab != null && prefab != "")
      {
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(16, global::ProtoBuf.WireType.String, writer);
        global::ProtoBuf.ProtoWriter.WriteString(prefab, writer);
      }
    }
    {
      // EnergyCost and PotionCost are plain varint ints that skip zero. EnergyCost 10 is written
      // as 88 01 0A: the two-byte tag for field 17, then the value.
      int energyCost = value.EnergyCost;
      if(energyCost != default(int))
      {
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(17, global::ProtoBuf.WireType.Variant, writer);
        global::ProtoBuf.ProtoWriter.WriteInt32(energyCost, writer);
      }
    }
    {
      bool chargeOnRetry = value.ChargeOnRetry;
      if(chargeOnRetry != default(bool))
      {
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(18, global::ProtoBuf.WireType.Variant, writer);
        global::ProtoBuf.ProtoWriter.WriteBoolean(chargeOnRetry, writer);
      }
    }
    {
      int potionCost = value.PotionCost;
      if(potionCost != default(int))
      {
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(19, global::ProtoBuf.WireType.Variant, writer);
        global::ProtoBuf.ProtoWriter.WriteInt32(potionCost, writer);
      }
    }
    // Extension data is appended last, after field 19. Unknown field numbers are preserved
    // verbatim.
    global::ProtoBuf.ProtoWriter.AppendExtensionData(value, writer);
  }

  /// <summary>
  /// Node reading follows the lazy create-or-merge loop. For the nested message fields it passes
  /// the current property value into the nested Read, so existing sub-objects are updated in place
  /// rather than replaced.
  /// </summary>
  private static global::Protos.Node Read(global::Protos.Node value, global::ProtoBuf.ProtoReader reader)
  {
    int field;
    while ((field = reader.ReadFieldHeader()) > 0)
    {
      if (value == null) { value = new global::Protos.Node(); global::ProtoBuf.ProtoReader.NoteObject(value, reader); }
      switch (field)
      {
        case 1:
        {
          int item = reader.ReadInt32();
          value.Step = item;
          break;
        }
        case 2:
        {
          string item = reader.ReadString();
          if (item != null) value.BattleEnvironment = item;
          break;
        }
        case 3:
        {
          int item = reader.ReadInt32();
          value.Wins = item;
          break;
        }
        case 4:
        {
          int item = reader.ReadInt32();
          value.WinsToMaster = item;
          break;
        }
        case 5:
        {
          // StartSubItem reads the length prefix and limits the reader to that many bytes. The
          // nested Read's ReadFieldHeader then returns 0 at the end of the award instead of
          // running into Node's remaining fields. EndSubItem restores the outer limit and must
          // follow the nested Read.
          global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoReader.StartSubItem(reader);
          // Passing the current NodeMasteryAward makes the nested Read merge into it. If field 5
          // appears twice on the wire, the second block updates the object built from the first
          // rather than starting over.
          global::Protos.PVEAward item = Read(value.NodeMasteryAward, reader);
          global::ProtoBuf.ProtoReader.EndSubItem(token, reader);
          // When the property was null, the nested Read has to create the award itself. The result
          // is therefore assigned back instead of relying on mutation of an existing object.
          if (item != null) value.NodeMasteryAward = item;
          break;
        }
        case 6:
        {
          global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoReader.StartSubItem(reader);
          global::Protos.PVEAward item = Read(value.FirstWinAward, reader);
          global::ProtoBuf.ProtoReader.EndSubItem(token, reader);
          if (item != null) value.FirstWinAward = item;
          break;
        }
        case 7:
        {
          global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoReader.StartSubItem(reader);
          global::Protos.PVEAward item = Read(value.DefaultAward, reader);
          global::ProtoBuf.ProtoReader.EndSubItem(token, reader);
          if (item != null) value.DefaultAward = item;
          break;
        }
        case 8:
        {
          global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoReader.StartSubItem(reader);
          global::Protos.PVEAward item = Read(value.ChallengeAward, reader);
          global::ProtoBuf.ProtoReader.EndSubItem(token, reader);
          if (item != null) value.ChallengeAward = item;
          break;
        }
        case 9:
        {
          global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoReader.StartSubItem(reader);
          global::Protos.PVEAward item = Read(value.GrindAward, reader);
          global::ProtoBuf.ProtoReader.EndSubItem(token, reader);
          if (item != null) value.GrindAward = item;
          break;
        }
        case 10:
        {
          // ReadBoolean decodes a varint as a bool. Grind, Boss, OnEvent and ChargeOnRetry are set
          // from whatever is present, and when a field is absent the flag keeps its prior value.
          bool item = reader.ReadBoolean();
          value.Grind = item;
          break;
        }
        case 11:
        {
          bool item = reader.ReadBoolean();
          value.Boss = item;
          break;
        }
        case 12:
        {
          int item = reader.ReadInt32();
          value.Losses = item;
          break;
        }
        case 13:
        {
          bool item = reader.ReadBoolean();
          value.OnEvent = item;
          break;
        }
        case 14:
        {
          // ReadInt64 consumes a varint of up to ten bytes, which matches the WriteInt64 call in
          // the writer for field 14.
          long item = reader.ReadInt64();
          value.EventEndTime = item;
          break;
        }
        case 15:
        {
          // Position follows the same bounded sub-item pattern as the awards, merging into the
          // current NodePosition if one is set.
          global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoReader.StartSubItem(reader);
          global::Protos.NodePosition item = Read(value.Position, reader);
          global::ProtoBuf.ProtoReader.EndSubItem(token, reader);
          if (item != null) value.Position = item;
          break;
        }
        case 16:
        {
          string item = reader.ReadString();
          if (item != null) value.Prefab = item;
          break;
        }
        case 17:
        {
          int item = reader.ReadInt32();
          value.EnergyCost = item;
          break;
        }
        case 18:
        {
          bool item = reader.ReadBoolean();
          value.ChargeOnRetry = item;
          break;
        }
        case 19:
        {
          int item = reader.ReadInt32();
          value.PotionCost = item;
          break;
        }
        default:
          reader.AppendExtensionData(value);
          break;
      }
    }
    // A Node with no fields on the wire still comes back as a new instance rather than null.
    if (value == null) { value = new global::Protos.Node(); global::ProtoBuf.ProtoReader.NoteObject(value, reader); }
    return value;
  }

  /// <summary>
  /// NodePosition writes three floats as Fixed32 values, which are always four little-endian bytes
  /// each regardless of magnitude. Values equal to zero are skipped.
  /// </summary>
  private static void Write(global::Protos.NodePosition value, global::ProtoBuf.ProtoWriter writer)
  {
    if((object)value.GetType() != typeof(global::Protos.NodePosition))
      ThrowUnexpectedSubtype(typeof(global::Protos.NodePosition), value.GetType());
    {
      float x = value.X;
      // Comparing with default(float) treats -0.0 as equal to 0.0, so a negative zero is not
      // written and is not reproduced by Read. NaN compares unequal to zero, so it is written.
      if(x != default(float))
      {
        // Field 1 with Fixed32 gives tag (1 << 3) | 5 = 0x0D, so a non-zero X costs five bytes.
        // For example, X = 1.5 is written as 0D 00 00 C0 3F.
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Fixed32, writer);
        global::ProtoBuf.ProtoWriter.WriteSingle(x, writer);
      }
    }
    {
      float y = value.Y;
      if(y != default(float))
      {
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Fixed32, writer);
        global::ProtoBuf.ProtoWriter.WriteSingle(y, writer);
      }
    }
    {
      float z = value.Z;
      if(z != default(float))
      {
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.Fixed32, writer);
        global::ProtoBuf.ProtoWriter.WriteSingle(z, writer);
      }
    }
    global::ProtoBuf.ProtoWriter.AppendExtensionData(value, writer);
  }

  /// <summary>
  /// Reading mirrors the writer, with each coordinate arriving as a separate fixed-width field. A
  /// missing coordinate leaves the property of a passed-in instance unchanged.
  /// </summary>
  private static global::Protos.NodePosition Read(global::Protos.NodePosition value, global::ProtoBuf.ProtoReader reader)
  {
    int field;
    while ((field = reader.ReadFieldHeader()) > 0)
    {
      if (value == null) { value = new global::Protos.NodePosition(); global::ProtoBuf.ProtoReader.NoteObject(value, reader); }
      switch (field)
      {
        case 1:
        {
          // ReadSingle consumes exactly four bytes. The writer must keep using the Fixed32 wire
          // type for these fields, or the byte counts on each side disagree.
          float item = reader.ReadSingle();
          value.X = item;
          break;
        }
        case 2:
        {
          float item = reader.ReadSingle();
          value.Y = item;
          break;
        }
        case 3:
        {
          float item = reader.ReadSingle();
          value.Z = item;
          break;
        }
        default:
          reader.AppendExtensionData(value);
          break;
      }
    }
    if (value == null) { value = new global::Protos.NodePosition(); global::ProtoBuf.ProtoReader.NoteObject(value, reader); }
    return value;
  }

  /// <summary>
  /// ObservedGuildInfo uses different presence rules from most messages here. GuildName is written
  /// whenever it is non-null, including the empty string. GuildIcon is written unconditionally,
  /// including 0. Only GuildEventRank skips its default.
  /// </summary>
  private static void Write(global::Protos.ObservedGuildInfo value, global::ProtoBuf.ProtoWriter writer)
  {
    if((object)value.GetType() != typeof(global::Protos.ObservedGuildInfo))
      ThrowUnexpectedSubtype(typeof(global::Protos.ObservedGuildInfo), value.GetType());
    {
      string guildName = value.GuildName;
      // Unlike the other strings in this class, an empty GuildName is still emitted as 0A 00. A
      // reader can therefore tell an empty name from an absent one.
      if(guildName != null)
      {
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, writer);
        global::ProtoBuf.ProtoWriter.WriteString(guildName, writer);
      }
    }
    {
      int guildIcon = value.GuildIcon;
      // There is no default check here. A GuildIcon of 0 is written as the two bytes 10 00, so
      // field 2 is present in every serialized ObservedGuildInfo.
      global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Variant, writer);
      global::ProtoBuf.ProtoWriter.WriteInt32(guildIcon, writer);
    }
    {
      int guildEventRank = value.GuildEventRank;
      if(guildEventRank != default(int))
      {
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.Variant, writer);
        global::ProtoBuf.ProtoWriter.WriteInt32(guildEventRank, writer);
      }
    }
    global::ProtoBuf.ProtoWriter.AppendExtensionData(value, writer);
  }

  /// <summary>
  /// The reader accepts these fields in any order and does not require field 2 to be present, even
  /// though the writer always emits it.
  /// </summary>
  private static global::Protos.ObservedGuildInfo Read(global::Protos.ObservedGuildInfo value, global::ProtoBuf.ProtoReader reader)
  {
    int field;
    while ((field = reader.ReadFieldHeader()) > 0)
    {
      if (value == null) { value = new global::Protos.ObservedGuildInfo(); global::ProtoBuf.ProtoReader.NoteObject(value, reader); }
      switch (field)
      {
        case 1:
        {
          string item = reader.ReadString();
          // A null string leaves GuildName unchanged, and an empty string from the wire is
          // assigned as it is.
          if (item != null) value.GuildName = item;
          break;
        }
        case 2:
        {
          int item = reader.ReadInt32();
          value.GuildIcon = item;
          break;
        }
        case 3:
        {
          int item = reader.ReadInt32();
          value.GuildEventRank = item;
          break;
        }
        default:
          reader.AppendExtensionData(value);
          break;
      }
    }
    if (value == null) { value = new global::Protos.ObservedGuildInfo(); global::ProtoBuf.ProtoReader.NoteObject(value, reader); }
    return value;
  }

  /// <summary>
  /// Offer writes five fields. PaymentCurrency and CurrencySubtype are plain ints on the wire, not
  /// mapped enums, so any integer value round-trips with no range check.
  /// </summary>
  private static void Write(global::Protos.Offer value, global::ProtoBuf.ProtoWriter writer)
  {
    if((object)value.GetType() != typeof(global::Protos.Offer))
      ThrowUnexpectedSubtype(typeof(global::Protos.Offer), value.GetType());
    {
      int paymentCurrency = value.PaymentCurrency;
      if(paymentCurrency != default(int))
      {
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, writer);
        global::ProtoBuf.ProtoWriter.WriteInt32(paymentCurrency, writer);
      }
    }
    {
      int currencySubtype = value.CurrencySubtype;
      if(currencySubtype != default(int))
      {
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Variant, writer);
        global::ProtoBuf.ProtoWriter.WriteInt32(currencySubtype, writer);
      }
    }
    {
      int price = value.Price;
      if(price != default(int))
      {
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.Variant, writer);
        global::ProtoBuf.ProtoWriter.WriteInt32(price, writer);
      }
    }
    {
      // InAppProductId is skipped when 0, so zero cannot be sent as a real identifier. The reader
      // then keeps its existing value.
      int inAppProductId = value.InAppProductId;
      if(inAppProductId != default(int))
      {
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(4, global::ProtoBuf.WireType.Variant, writer);
        global::ProtoBuf.ProtoWriter.WriteInt32(inAppProductId, writer);
      }
    }
    {
      string costKey = value.CostKey;
      if(costKey != null && costKey != "")
      {
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(5, global::ProtoBuf.WireType.String, writer);
        global::ProtoBuf.ProtoWriter.WriteString(costKey, writer);
      }
    }
    global::ProtoBuf.ProtoWriter.AppendExtensionData(value, writer);
  }

  /// <summary>
  /// Each int field is read as a plain varint, and CostKey keeps its old value when the string read
  /// is null.
  /// </summary>
  private static global::Protos.Offer Read(global::Protos.Offer value, global::ProtoBuf.ProtoReader reader)
  {
    int field;
    while ((field = reader.ReadFieldHeader()) > 0)
    {
      if (value == null) { value = new global::Protos.Offer(); global::ProtoBuf.ProtoReader.NoteObject(value, reader); }
      switch (field)
      {
        case 1:
        {
          int item = reader.ReadInt32();
          value.PaymentCurrency = item;
          break;
        }
        case 2:
        {
          int item = reader.ReadInt32();
          value.CurrencySubtype = item;
          break;
        }
        case 3:
        {
          int item = reader.ReadInt32();
          value.Price = item;
          break;
        }
        case 4:
        {
          int item = reader.ReadInt32();
          value.InAppProductId = item;
          break;
        }
        case 5:
        {
          string item = reader.ReadString();
          if (item != null) value.CostKey = item;
          break;
        }
        default:
          reader.AppendExtensionData(value);
          break;
      }
    }
    if (value == null) { value = new global::Protos.Offer(); global::ProtoBuf.ProtoReader.NoteObject(value, reader); }
    return value;
  }

  /// <summary>
  /// PVPEventAward mixes scalars, a nested InventoryDelta, two repeated int lists and an explicitly
  /// mapped DisplayItemType enum. The lists are written unpacked, while Read accepts both packed
  /// and unpacked forms.
  /// </summary>
  private static void Write(global::Protos.PVPEventAward value, global::ProtoBuf.ProtoWriter writer)
  {
    if((object)value.GetType() != typeof(global::Protos.PVPEventAward))
      ThrowUnexpectedSubtype(typeof(global::Protos.PVPEventAward), value.GetType());
    {
      int banners = value.Banners;
      if(banners != default(int))
      {
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, writer);
        global::ProtoBuf.ProtoWriter.WriteInt32(banners, writer);
      }
    }
    {
      // InventoryDelta is written as a nested length-delimited message only when it is non-null.
      global::Protos.InventoryDelta inventoryDelta = value.InventoryDelta;
      if(inventoryDelta != null)
      {
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.String, writer);
        global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoWriter.StartSubItem(inventoryDelta, writer);
        Write(inventoryDelta, writer);
        global::ProtoBuf.ProtoWriter.EndSubItem(token, writer);
      }
    }
    {
      // UnitRarityPreview is written unpacked, with a field-3 header per element. The list [1, 2,
      // 3] becomes 18 01 18 02 18 03, six bytes, rather than the packed form 1A 03 01 02 03.
      global::System.Collections.Generic.List<int> list = value.UnitRarityPreview;
      if(list != null)
      {
        foreach (int item in list)
        {
          global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.Variant, writer);
          global::ProtoBuf.ProtoWriter.WriteInt32(item, writer);
        }
      }
    }
    {
      // RuneRarityPreview uses field 4, with tag 0x20 per element. Negative entries would take ten
      // bytes each because these are plain varints.
      global::System.Collections.Generic.List<int> list = value.RuneRarityPreview;
      if(list != null)
      {
        foreach (int item in list)
        {
          global::ProtoBuf.ProtoWriter.WriteFieldHeader(4, global::ProtoBuf.WireType.Variant, writer);
          global::ProtoBuf.ProtoWriter.WriteInt32(item, writer);
        }
      }
    }
    {
      int xpGain = value.XpGain;
      if(xpGain != default(int))
      {
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(5, global::ProtoBuf.WireType.Variant, writer);
        global::ProtoBuf.ProtoWriter.WriteInt32(xpGain, writer);
      }
    }
    {
      int trophyGain = value.TrophyGain;
      if(trophyGain != default(int))
      {
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(6, global::ProtoBuf.WireType.Variant, writer);
        global::ProtoBuf.ProtoWriter.WriteInt32(trophyGain, writer);
      }
    }
    {
      int rank = value.Rank;
      if(rank != default(int))
      {
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(7, global::ProtoBuf.WireType.Variant, writer);
        global::ProtoBuf.ProtoWriter.WriteInt32(rank, writer);
      }
    }
    {
      string titleKey = value.TitleKey;
      if(titleKey != null && titleKey != "")
      {
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(8, global::ProtoBuf.WireType.String, writer);
        global::ProtoBuf.ProtoWriter.WriteString(titleKey, writer);
      }
    }
    {
      global::Protos.DisplayItemType displayItemType = value.DisplayItemType;
      // DITNONE is treated as the default and is left off the wire. A reader that sees no field 9
      // keeps whatever DisplayItemType the target instance held.
      if(displayItemType != global::Protos.DisplayItemType.DITNONE)
      {
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(9, global::ProtoBuf.WireType.Variant, writer);
        // Each enum member is mapped to a fixed wire number from 0 to 4 instead of being cast.
        // Renaming or reordering the C# members does not change the bytes. A value outside these
        // five members, for example one produced by an int cast, reaches ThrowEnumException.
        switch(displayItemType)
        {
          case global::Protos.DisplayItemType.DITNONE: global::ProtoBuf.ProtoWriter.WriteInt32(0, writer); break;
          case global::Protos.DisplayItemType.DITUNIT: global::ProtoBuf.ProtoWriter.WriteInt32(1, writer); break;
          case global::Protos.DisplayItemType.DITRUNE: global::ProtoBuf.ProtoWriter.WriteInt32(2, writer); break;
          case global::Protos.DisplayItemType.DITGEAR: global::ProtoBuf.ProtoWriter.WriteInt32(3, writer); break;
          case global::Protos.DisplayItemType.DITCURRENCY: global::ProtoBuf.ProtoWriter.WriteInt32(4, writer); break;
          default: global::ProtoBuf.ProtoWriter.ThrowEnumException(writer, displayItemType); break;
        }
      }
    }
    {
      string displayItemId = value.DisplayItemId;
      if(displayItemId != null && displayItemId != "")
      {
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(10, global::ProtoBuf.WireType.String, writer);
        global::ProtoBuf.ProtoWriter.WriteString(displayItemId, writer);
      }
    }
    global::ProtoBuf.ProtoWriter.AppendExtensionData(value, writer);
  }

  /// <summary>
  /// Reading handles the two list encodings separately and maps the enum back through an explicit
  /// switch. Unknown field numbers go to extension data.
  /// </summary>
  private static global::Protos.PVPEventAward Read(global::Protos.PVPEventAward value, global::ProtoBuf.ProtoReader reader)
  {
    int field;
    while ((field = reader.ReadFieldHeader()) > 0)
    {
      if (value == null) { value = new global::Protos.PVPEventAward(); global::ProtoBuf.ProtoReader.NoteObject(value, reader); }
      switch (field)
      {
        case 1:
        {
          int item = reader.ReadInt32();
          value.Banners = item;
          break;
        }
        case 2:
        {
          global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoReader.StartSubItem(reader);
          // InventoryDelta merges into the current instance through a bounded sub-item, in the
          // same way as the nested messages in Node.
          global::Protos.InventoryDelta item = Read(value.InventoryDelta, reader);
          global::ProtoBuf.ProtoReader.EndSubItem(token, reader);
          if (item != null) value.InventoryDelta = item;
          break;
        }
        case 3:
        {
          // When the header's wire type is String, the ints are packed inside one length-delimited
          // block. StartSubItem bounds the reader to that block, and HasSubValue keeps returning
          // true until its bytes are used up. For the block 1A 03 01 02 03, this adds 1, 2 and 3.
          if (reader.WireType == global::ProtoBuf.WireType.String)
          {
            global::ProtoBuf.SubItemToken packed = global::ProtoBuf.ProtoReader.StartSubItem(reader);
            while (global::ProtoBuf.ProtoReader.HasSubValue(global::ProtoBuf.WireType.Variant, reader))
            {
              int item = reader.ReadInt32();
              value.UnitRarityPreview.Add(item);
            }
            global::ProtoBuf.ProtoReader.EndSubItem(packed, reader);
          }
          else
          {
            // In the unpacked form the first value's header is already consumed.
            // TryReadFieldHeader then pulls further field-3 headers while they follow directly.
            int fieldNumber = reader.FieldNumber;
            do
            {
              int item = reader.ReadInt32();
              // Values from either form are appended to the existing list. Mixed encodings, or a
              // merge into a populated instance, therefore concatenate rather than replace.
              value.UnitRarityPreview.Add(item);
            }
            while (reader.TryReadFieldHeader(fieldNumber));
          }
          break;
        }
        case 4:
        {
          if (reader.WireType == global::ProtoBuf.WireType.String)
          {
            global::ProtoBuf.SubItemToken packed = global::ProtoBuf.ProtoReader.StartSubItem(reader);
            while (global::ProtoBuf.ProtoReader.HasSubValue(global::ProtoBuf.WireType.Variant, reader))
            {
              int item = reader.ReadInt32();
              value.RuneRarityPreview.Add(item);
            }
            global::ProtoBuf.ProtoReader.EndSubItem(packed, reader);
          }
          else
          {
            int fieldNumber = reader.FieldNumber;
            do
            {
              int item = reader.ReadInt32();
              value.RuneRarityPreview.Add(item);
            }
            while (reader.TryReadFieldHeader(fieldNumber));
          }
          break;
        }
        case 5:
        {
          int item = reader.ReadInt32();
          value.XpGain = item;
          break;
        }
        case 6:
        {
          int item = reader.ReadInt32();
          value.TrophyGain = item;
          break;
        }
        case 7:
        {
          int item = reader.ReadInt32();
          value.Rank = item;
          break;
        }
        case 8:
        {
          string item = reader.ReadString();
          if (item != null) value.TitleKey = item;
          break;
        }
        case 9:
        {
          // The raw wire int is read first and then mapped member by member. A value such as 7 has
          // no case and goes to ThrowEnumException, so the whole message fails to deserialize
          // instead of keeping the unknown value.
          int wire = reader.ReadInt32();
          switch(wire)
          {
            case 0: value.DisplayItemType = global::Protos.DisplayItemType.DITNONE; break;
            case 1: value.DisplayItemType = global::Protos.DisplayItemType.DITUNIT; break;
            case 2: value.DisplayItemType = global::Protos.DisplayItemType.DITRUNE; break;
            case 3: value.DisplayItemType = global::Protos.DisplayItemType.DITGEAR; break;
            case 4: value.DisplayItemType = global::Protos.DisplayItemType.DITCURRENCY; break;
            default: reader.ThrowEnumException(typeof(global::Protos.DisplayItemType), wire); break;
          }
          break;
        }
        case 10:
        {
          string item = reader.ReadString();
          if (item != null) value.DisplayItemId = item;
          break;
        }
        default:
          reader.AppendExtensionData(value);
          break;
      }
    }
    if (value == null) { value = new global::Protos.PVPEventAward(); global::ProtoBuf.ProtoReader.NoteObject(value, reader); }
    return value;
  }

  /// <summary>
  /// PackCounter pairs a string Id (field 1) with an int counter (field 2). An Id of "" and a
  /// counter of 0 are both omitted.
  /// </summary>
  private static void Write(global::Protos.PackCounter value, global::ProtoBuf.ProtoWriter writer)
  {
    if((object)value.GetType() != typeof(global::Protos.PackCounter))
      ThrowUnexpectedSubtype(typeof(global::Protos.PackCounter), value.GetType());
    {
      string id = value.Id;
      if(id != null && id != "")
      {
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, writer);
        global::ProtoBuf.ProtoWriter.WriteString(id, writer);
      }
    }
    {
      // The local name counterValue holds the Value property. It is written as field 2 with tag
      // 0x10.
      int counterValue = value.Value;
      if(counterValue != default(int))
      {
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Variant, writer);
        global::ProtoBuf.ProtoWriter.WriteInt32(counterValue, writer);
      }
    }
    global::ProtoBuf.ProtoWriter.AppendExtensionData(value, writer);
  }

  /// <summary>
  /// An absent field 2 leaves Value untouched on a passed-in instance rather than resetting it to
  /// 0.
  /// </summary>
  private static global::Protos.PackCounter Read(global::Protos.PackCounter value, global::ProtoBuf.ProtoReader reader)
  {
    int field;
    while ((field = reader.ReadFieldHeader()) > 0)
    {
      if (value == null) { value = new global::Protos.PackCounter(); global::ProtoBuf.ProtoReader.NoteObject(value, reader); }
      switch (field)
      {
        case 1:
        {
          string item = reader.ReadString();
          if (item != null) value.Id = item;
          break;
        }
        case 2:
        {
          int item = reader.ReadInt32();
          value.Value = item;
          break;
        }
        default:
          reader.AppendExtensionData(value);
          break;
      }
    }
    if (value == null) { value = new global::Protos.PackCounter(); global::ProtoBuf.ProtoReader.NoteObject(value, reader); }
    return value;
  }

  /// <summary>
  /// PayToContinueRequest sends MapId as field 1 and EventId as field 2, each skipped when null or
  /// empty. ResetMapProgressRequest below uses the same layout, so the same bytes parse as either
  /// type.
  /// </summary>
  private static void Write(global::Protos.PayToContinueRequest value, global::ProtoBuf.ProtoWriter writer)
  {
    if((object)value.GetType() != typeof(global::Protos.PayToContinueRequest))
      ThrowUnexpectedSubtype(typeof(global::Protos.PayToContinueRequest), value.GetType());
    {
      string mapId = value.MapId;
      if(mapId != null && mapId != "")
      {
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, writer);
        global::ProtoBuf.ProtoWriter.WriteString(mapId, writer);
      }
    }
    {
      string eventId = value.EventId;
      if(eventId != null && eventId != "")
      {
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.String, writer);
        global::ProtoBuf.ProtoWriter.WriteString(eventId, writer);
      }
    }
    global::ProtoBuf.ProtoWriter.AppendExtensionData(value, writer);
  }

  /// <summary>
  /// Both strings are optional on read. A null from ReadString leaves the existing value in place.
  /// </summary>
  private static global::Protos.PayToContinueRequest Read(global::Protos.PayToContinueRequest value, global::ProtoBuf.ProtoReader reader)
  {
    int field;
    while ((field = reader.ReadFieldHeader()) > 0)
    {
      if (value == null) { value = new global::Protos.PayToContinueRequest(); global::ProtoBuf.ProtoReader.NoteObject(value, reader); }
      switch (field)
      {
        case 1:
        {
          string item = reader.ReadString();
          if (item != null) value.MapId = item;
          break;
        }
        case 2:
        {
          string item = reader.ReadString();
          if (item != null) value.EventId = item;
          break;
        }
        default:
          reader.AppendExtensionData(value);
          break;
      }
    }
    if (value == null) { value = new global::Protos.PayToContinueRequest(); global::ProtoBuf.ProtoReader.NoteObject(value, reader); }
    return value;
  }

  /// <summary>
  /// PayToContinueResponse wraps one nested Inventory message in field 1. A null Inventory produces
  /// an empty body apart from any extension data.
  /// </summary>
  private static void Write(global::Protos.PayToContinueResponse value, global::ProtoBuf.ProtoWriter writer)
  {
    if((object)value.GetType() != typeof(global::Protos.PayToContinueResponse))
      ThrowUnexpectedSubtype(typeof(global::Protos.PayToContinueResponse), value.GetType());
    {
      global::Protos.Inventory inventory = value.Inventory;
      if(inventory != null)
      {
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, writer);
        global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoWriter.StartSubItem(inventory, writer);
        Write(inventory, writer);
        global::ProtoBuf.ProtoWriter.EndSubItem(token, writer);
      }
    }
    global::ProtoBuf.ProtoWriter.AppendExtensionData(value, writer);
  }

  private static global::Protos.PayToContinueResponse Read(global::Protos.PayToContinueResponse value, global::ProtoBuf.ProtoReader reader)
  {
    int field;
    while ((field = reader.ReadFieldHeader()) > 0)
    {
      if (value == null) { value = new global::Protos.PayToContinueResponse(); global::ProtoBuf.ProtoReader.NoteObject(value, reader); }
      switch (field)
      {
        case 1:
        {
          global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoReader.StartSubItem(reader);
          // The current Inventory is passed in so that the nested Read updates it in place. The
          // result is assigned back for the case where the property started out null.
          global::Protos.Inventory item = Read(value.Inventory, reader);
          global::ProtoBuf.ProtoReader.EndSubItem(token, reader);
          if (item != null) value.Inventory = item;
          break;
        }
        default:
          reader.AppendExtensionData(value);
          break;
      }
    }
    if (value == null) { value = new global::Protos.PayToContinueResponse(); global::ProtoBuf.ProtoReader.NoteObject(value, reader); }
    return value;
  }

  /// <summary>
  /// PingRequest has no fields of its own. Its output consists solely of retained extension data,
  /// so an instance without any writes zero bytes.
  /// </summary>
  private static void Write(global::Protos.PingRequest value, global::ProtoBuf.ProtoWriter writer)
  {
    if((object)value.GetType() != typeof(global::Protos.PingRequest))
      ThrowUnexpectedSubtype(typeof(global::Protos.PingRequest), value.GetType());
    global::ProtoBuf.ProtoWriter.AppendExtensionData(value, writer);
  }

  /// <summary>
  /// With no known fields, every header read here is stored as extension data. Empty input yields a
  /// new, non-null instance.
  /// </summary>
  private static global::Protos.PingRequest Read(global::Protos.PingRequest value, global::ProtoBuf.ProtoReader reader)
  {
    int field;
    while ((field = reader.ReadFieldHeader()) > 0)
    {
      if (value == null) { value = new global::Protos.PingRequest(); global::ProtoBuf.ProtoReader.NoteObject(value, reader); }
      switch (field)
      {
        default:
          reader.AppendExtensionData(value);
          break;
      }
    }
    if (value == null) { value = new global::Protos.PingRequest(); global::ProtoBuf.ProtoReader.NoteObject(value, reader); }
    return value;
  }

  /// <summary>
  /// PingResponse mirrors PingRequest: only extension data is written.
  /// </summary>
  private static void Write(global::Protos.PingResponse value, global::ProtoBuf.ProtoWriter writer)
  {
    if((object)value.GetType() != typeof(global::Protos.PingResponse))
      ThrowUnexpectedSubtype(typeof(global::Protos.PingResponse), value.GetType());
    global::ProtoBuf.ProtoWriter.AppendExtensionData(value, writer);
  }

  /// <summary>
  /// Every field present is kept as extension data for a later Write to replay.
  /// </summary>
  private static global::Protos.PingResponse Read(global::Protos.PingResponse value, global::ProtoBuf.ProtoReader reader)
  {
    int field;
    while ((field = reader.ReadFieldHeader()) > 0)
    {
      if (value == null) { value = new global::Protos.PingResponse(); global::ProtoBuf.ProtoReader.NoteObject(value, reader); }
      switch (field)
      {
        default:
          reader.AppendExtensionData(value);
          break;
      }
    }
    if (value == null) { value = new global::Protos.PingResponse(); global::ProtoBuf.ProtoReader.NoteObject(value, reader); }
    return value;
  }

  /// <summary>
  /// PlayerUpdateRequest carries one optional string in field 1, omitted when null or empty.
  /// </summary>
  private static void Write(global::Protos.PlayerUpdateRequest value, global::ProtoBuf.ProtoWriter writer)
  {
    if((object)value.GetType() != typeof(global::Protos.PlayerUpdateRequest))
      ThrowUnexpectedSubtype(typeof(global::Protos.PlayerUpdateRequest), value.GetType());
    {
      string synergySellId = value.SynergySellId;
      if(synergySellId != null && synergySellId != "")
      {
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, writer);
        global::ProtoBuf.ProtoWriter.WriteString(synergySellId, writer);
      }
    }
    global::ProtoBuf.ProtoWriter.AppendExtensionData(value, writer);
  }

  /// <summary>
  /// A missing or null field 1 leaves SynergySellId as it was on the passed-in instance.
  /// </summary>
  private static global::Protos.PlayerUpdateRequest Read(global::Protos.PlayerUpdateRequest value, global::ProtoBuf.ProtoReader reader)
  {
    int field;
    while ((field = reader.ReadFieldHeader()) > 0)
    {
      if (value == null) { value = new global::Protos.PlayerUpdateRequest(); global::ProtoBuf.ProtoReader.NoteObject(value, reader); }
      switch (field)
      {
        case 1:
        {
          string item = reader.ReadString();
          if (item != null) value.SynergySellId = item;
          break;
        }
        default:
          reader.AppendExtensionData(value);
          break;
      }
    }
    if (value == null) { value = new global::Protos.PlayerUpdateRequest(); global::ProtoBuf.ProtoReader.NoteObject(value, reader); }
    return value;
  }

  /// <summary>
  /// PlayerUpdateResponse has no fields of its own, only extension data.
  /// </summary>
  private static void Write(global::Protos.PlayerUpdateResponse value, global::ProtoBuf.ProtoWriter writer)
  {
    if((object)value.GetType() != typeof(global::Protos.PlayerUpdateResponse))
      ThrowUnexpectedSubtype(typeof(global::Protos.PlayerUpdateResponse), value.GetType());
    global::ProtoBuf.ProtoWriter.AppendExtensionData(value, writer);
  }

  /// <summary>
  /// All incoming fields are routed to extension data, and empty input still returns an instance.
  /// </summary>
  private static global::Protos.PlayerUpdateResponse Read(global::Protos.PlayerUpdateResponse value, global::ProtoBuf.ProtoReader reader)
  {
    int field;
    while ((field = reader.ReadFieldHeader()) > 0)
    {
      if (value == null) { value = new global::Protos.PlayerUpdateResponse(); global::ProtoBuf.ProtoReader.NoteObject(value, reader); }
      switch (field)
      {
        default:
          reader.AppendExtensionData(value);
          break;
      }
    }
    if (value == null) { value = new global::Protos.PlayerUpdateResponse(); global::ProtoBuf.ProtoReader.NoteObject(value, reader); }
    return value;
  }

  /// <summary>
  /// ProvingGroundsEvent writes an Id, two int64 times, two flags, a nested Rank and a repeated
  /// list of PVPEventAward messages in fields 1 to 7.
  /// </summary>
  private static void Write(global::Protos.ProvingGroundsEvent value, global::ProtoBuf.ProtoWriter writer)
  {
    if((object)value.GetType() != typeof(global::Protos.ProvingGroundsEvent))
      ThrowUnexpectedSubtype(typeof(global::Protos.ProvingGroundsEvent), value.GetType());
    {
      string id = value.Id;
      if(id != null && id != "")
      {
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, writer);
        global::ProtoBuf.ProtoWriter.WriteString(id, writer);
      }
    }
    {
      // StartTime and EndTime are written as plain int64 varints exactly as held. Nothing here
      // relates the two or checks their order.
      long startTime = value.StartTime;
      if(startTime != default(long))
      {
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Variant, writer);
        global::ProtoBuf.ProtoWriter.WriteInt64(startTime, writer);
      }
    }
    {
      long endTime = value.EndTime;
      if(endTime != default(long))
      {
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.Variant, writer);
        global::ProtoBuf.ProtoWriter.WriteInt64(endTime, writer);
      }
    }
    {
      bool completed = value.Completed;
      if(completed != default(bool))
      {
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(4, global::ProtoBuf.WireType.Variant, writer);
        global::ProtoBuf.ProtoWriter.WriteBoolean(completed, writer);
      }
    }
    {
      // PlayerRank is nested with the Rank writer, whose fields use zigzag encoding.
      global::Protos.Rank playerRank = value.PlayerRank;
      if(playerRank != null)
      {
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(5, global::ProtoBuf.WireType.String, writer);
        global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoWriter.StartSubItem(playerRank, writer);
        Write(playerRank, writer);
        global::ProtoBuf.ProtoWriter.EndSubItem(token, writer);
      }
    }
    {
      bool claimedReward = value.ClaimedReward;
      if(claimedReward != default(bool))
      {
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(6, global::ProtoBuf.WireType.Variant, writer);
        global::ProtoBuf.ProtoWriter.WriteBoolean(claimedReward, writer);
      }
    }
    {
      // Each award in RankedAward becomes its own field-7 record in list order. A null list and an
      // empty list both write nothing.
      global::System.Collections.Generic.List<global::Protos.PVPEventAward> list = value.RankedAward;
      if(list != null)
      {
        foreach (global::Protos.PVPEventAward item in list)
        {
          global::ProtoBuf.ProtoWriter.WriteFieldHeader(7, global::ProtoBuf.WireType.String, writer);
          global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoWriter.StartSubItem(item, writer);
          Write(item, writer);
          global::ProtoBuf.ProtoWriter.EndSubItem(token, writer);
        }
      }
    }
    global::ProtoBuf.ProtoWriter.AppendExtensionData(value, writer);
  }

  private static global::Protos.ProvingGroundsEvent Read(global::Protos.ProvingGroundsEvent value, global::ProtoBuf.ProtoReader reader)
  {
    int field;
    while ((field = reader.ReadFieldHeader()) > 0)
    {
      if (value == null) { value = new global::Protos.ProvingGroundsEvent(); global::ProtoBuf.ProtoReader.NoteObject(value, reader); }
      switch (field)
      {
        case 1:
        {
          string item = reader.ReadString();
          if (item != null) value.Id = item;
          break;
        }
        case 2:
        {
          long item = reader.ReadInt64();
          value.StartTime = item;
          break;
        }
        case 3:
        {
          long item = reader.ReadInt64();
          value.EndTime = item;
          break;
        }
        case 4:
        {
          bool item = reader.ReadBoolean();
          value.Completed = item;
          break;
        }
        case 5:
        {
          global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoReader.StartSubItem(reader);
          // PlayerRank merges into the existing Rank through a bounded sub-item, so a partial Rank
          // on the wire updates only the fields it contains.
          global::Protos.Rank item = Read(value.PlayerRank, reader);
          global::ProtoBuf.ProtoReader.EndSubItem(token, reader);
          if (item != null) value.PlayerRank = item;
          break;
        }
        case 6:
        {
          bool item = reader.ReadBoolean();
          value.ClaimedReward = item;
          break;
        }
        case 7:
        {
          // The inner loop keeps reading consecutive field-7 records. If field 7 appears again
          // later, after another field, the outer switch comes back to this case and the list
          // continues to grow.
          int fieldNumber = reader.FieldNumber;
          do
          {
            global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoReader.StartSubItem(reader);
            // Repeated message elements are read with a null seed, so each entry becomes a fresh
            // PVPEventAward that is appended. A merge onto an instance that already holds awards
            // therefore lengthens the list instead of updating its elements.
            global::Protos.PVPEventAward item = Read((global::Protos.PVPEventAward)null, reader);
            global::ProtoBuf.ProtoReader.EndSubItem(token, reader);
            value.RankedAward.Add(item);
          }
          while (reader.TryReadFieldHeader(fieldNumber));
          break;
        }
        default:
          reader.AppendExtensionData(value);
          break;
      }
    }
    if (value == null) { value = new global::Protos.ProvingGroundsEvent(); global::ProtoBuf.ProtoReader.NoteObject(value, reader); }
    return value;
  }

  /// <summary>
  /// PurchaseEvent writes two strings (fields 1 and 4) and two ints (fields 2 and 3), each skipped
  /// at its default. A Price or ItemSellId of 0 therefore never appears on the wire.
  /// </summary>
  private static void Write(global::Protos.PurchaseEvent value, global::ProtoBuf.ProtoWriter writer)
  {
    if((object)value.GetType() != typeof(global::Protos.PurchaseEvent))
      ThrowUnexpectedSubtype(typeof(global::Protos.PurchaseEvent), value.GetType());
    {
      string synergyId = value.SynergyId;
      if(synergyId != null && synergyId != "")
      {
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, writer);
        global::ProtoBuf.ProtoWriter.WriteString(synergyId, writer);
      }
    }
    {
      int price = value.Price;
      if(price != default(int))
      {
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Variant, writer);
        global::ProtoBuf.ProtoWriter.WriteInt32(price, writer);
      }
    }
    {
      int itemSellId = value.ItemSellId;
      if(itemSellId != default(int))
      {
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.Variant, writer);
        global::ProtoBuf.ProtoWriter.WriteInt32(itemSellId, writer);
      }
    }
    {
      // TransactionId is field 4, written after the int fields. Field order here follows the field
      // numbers, not the property type.
      string transactionId = value.TransactionId;
      if(transactionId != null && transactionId != "")
      {
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(4, global::ProtoBuf.WireType.String, writer);
        global::ProtoBuf.ProtoWriter.WriteString(transactionId, writer);
      }
    }
    global::ProtoBuf.ProtoWriter.AppendExtensionData(value, writer);
  }

  /// <summary>
  /// PurchasedItem is an Id and a Quantity. A quantity of 0 is omitted, so it reads back as the
  /// target's existing value.
  /// </summary>
  private static void Write(global::Protos.PurchasedItem value, global::ProtoBuf.ProtoWriter writer)
  {
    if((object)value.GetType() != typeof(global::Protos.PurchasedItem))
      ThrowUnexpectedSubtype(typeof(global::Protos.PurchasedItem), value.GetType());
    {
      string id = value.Id;
      if(id != null && id != "")
      {
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, writer);
        global::ProtoBuf.ProtoWriter.WriteString(id, writer);
      }
    }
    {
      int quantity = value.Quantity;
      if(quantity != default(int))
      {
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Variant, writer);
        global::ProtoBuf.ProtoWriter.WriteInt32(quantity, writer);
      }
    }
    global::ProtoBuf.ProtoWriter.AppendExtensionData(value, writer);
  }

  /// <summary>
  /// The reader follows the usual loop; a null string read leaves Id unchanged.
  /// </summary>
  private static global::Protos.PurchasedItem Read(global::Protos.PurchasedItem value, global::ProtoBuf.ProtoReader reader)
  {
    int field;
    while ((field = reader.ReadFieldHeader()) > 0)
    {
      if (value == null) { value = new global::Protos.PurchasedItem(); global::ProtoBuf.ProtoReader.NoteObject(value, reader); }
      switch (field)
      {
        case 1:
        {
          string item = reader.ReadString();
          if (item != null) value.Id = item;
          break;
        }
        case 2:
        {
          int item = reader.ReadInt32();
          value.Quantity = item;
          break;
        }
        default:
          reader.AppendExtensionData(value);
          break;
      }
    }
    if (value == null) { value = new global::Protos.PurchasedItem(); global::ProtoBuf.ProtoReader.NoteObject(value, reader); }
    return value;
  }

  /// <summary>
  /// Rank writes Place and Size with zigzag encoding instead of plain varints, which keeps small
  /// negative numbers short.
  /// </summary>
  private static void Write(global::Protos.Rank value, global::ProtoBuf.ProtoWriter writer)
  {
    if((object)value.GetType() != typeof(global::Protos.Rank))
      ThrowUnexpectedSubtype(typeof(global::Protos.Rank), value.GetType());
    {
      int place = value.Place;
      if(place != default(int))
      {
        // SignedVariant makes WriteInt32 use zigzag encoding, which maps 0, -1, 1, -2, 2 to 0, 1,
        // 2, 3, 4. A Place of -1 therefore costs one value byte (0x01) instead of ten. The header
        // still carries the varint wire type, 0x08 for field 1.
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.SignedVariant, writer);
        global::ProtoBuf.ProtoWriter.WriteInt32(place, writer);
      }
    }
    {
      int size = value.Size;
      if(size != default(int))
      {
        // Size uses the same zigzag form under tag 0x10. A Size of 100 is written as 10 C8 01,
        // because zigzag doubles non-negative values.
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.SignedVariant, writer);
        global::ProtoBuf.ProtoWriter.WriteInt32(size, writer);
      }
    }
    global::ProtoBuf.ProtoWriter.AppendExtensionData(value, writer);
  }

  private static global::Protos.Rank Read(global::Protos.Rank value, global::ProtoBuf.ProtoReader reader)
  {
    int field;
    while ((field = reader.ReadFieldHeader()) > 0)
    {
      if (value == null) { value = new global::Protos.Rank(); global::ProtoBuf.ProtoReader.NoteObject(value, reader); }
      switch (field)
      {
        case 1:
        {
          // Hint tells the reader that the varint on the wire is zigzag-encoded, so ReadInt32
          // turns 0x01 back into -1. Without the hint the same byte would read as -1's
          // neighbour... more precisely it would read as 1, so Write and Read must agree on
          // SignedVariant for both fields.
          reader.Hint(global::ProtoBuf.WireType.SignedVariant);
          int item = reader.ReadInt32();
          value.Place = item;
          break;
        }
        case 2:
        {
          reader.Hint(global::ProtoBuf.WireType.SignedVariant);
          int item = reader.ReadInt32();
          value.Size = item;
          break;
        }
        default:
          reader.AppendExtensionData(value);
          break;
      }
    }
    if (value == null) { value = new global::Protos.Rank(); global::ProtoBuf.ProtoReader.NoteObject(value, reader); }
    return value;
  }

  /// <summary>
  /// RankChangeRequest writes PlayerId whenever it is non-null, even when empty. TargetRank is
  /// always written, including MEMBER, which is 0.
  /// </summary>
  private static void Write(global::Protos.RankChangeRequest value, global::ProtoBuf.ProtoWriter writer)
  {
    if((object)value.GetType() != typeof(global::Protos.RankChangeRequest))
      ThrowUnexpectedSubtype(typeof(global::Protos.RankChangeRequest), value.GetType());
    {
      string playerId = value.PlayerId;
      if(playerId != null)
      {
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, writer);
        global::ProtoBuf.ProtoWriter.WriteString(playerId, writer);
      }
    }
    {
      global::Protos.GuildRank targetRank = value.TargetRank;
      // There is no default check here. A TargetRank of MEMBER is still written as 10 00, so field
      // 2 is present in every serialized RankChangeRequest.
      global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Variant, writer);
      switch(targetRank)
      {
        case global::Protos.GuildRank.MEMBER: global::ProtoBuf.ProtoWriter.WriteInt32(0, writer); break;
        case global::Protos.GuildRank.OFFICER: global::ProtoBuf.ProtoWriter.WriteInt32(1, writer); break;
        case global::Protos.GuildRank.LEADER: global::ProtoBuf.ProtoWriter.WriteInt32(2, writer); break;
        default: global::ProtoBuf.ProtoWriter.ThrowEnumException(writer, targetRank); break;
      }
    }
    global::ProtoBuf.ProtoWriter.AppendExtensionData(value, writer);
  }

  private static global::Protos.RankChangeRequest Read(global::Protos.RankChangeRequest value, global::ProtoBuf.ProtoReader reader)
  {
    int field;
    while ((field = reader.ReadFieldHeader()) > 0)
    {
      if (value == null) { value = new global::Protos.RankChangeRequest(); global::ProtoBuf.ProtoReader.NoteObject(value, reader); }
      switch (field)
      {
        case 1:
        {
          string item = reader.ReadString();
          if (item != null) value.PlayerId = item;
          break;
        }
        case 2:
        {
          // Wire values 0, 1 and 2 map to MEMBER, OFFICER and LEADER. A value such as 3 reaches
          // ThrowEnumException and aborts the read.
          int wire = reader.ReadInt32();
          switch(wire)
          {
            case 0: value.TargetRank = global::Protos.GuildRank.MEMBER; break;
            case 1: value.TargetRank = global::Protos.GuildRank.OFFICER; break;
            case 2: value.TargetRank = global::Protos.GuildRank.LEADER; break;
            default: reader.ThrowEnumException(typeof(global::Protos.GuildRank), wire); break;
          }
          break;
        }
        default:
          reader.AppendExtensionData(value);
          break;
      }
    }
    if (value == null) { value = new global::Protos.RankChangeRequest(); global::ProtoBuf.ProtoReader.NoteObject(value, reader); }
    return value;
  }

  /// <summary>
  /// RankChangeResponse always writes ResponseCode, SUCCESS included, and then nests GuildData when
  /// it is non-null.
  /// </summary>
  private static void Write(global::Protos.RankChangeResponse value, global::ProtoBuf.ProtoWriter writer)
  {
    if((object)value.GetType() != typeof(global::Protos.RankChangeResponse))
      ThrowUnexpectedSubtype(typeof(global::Protos.RankChangeResponse), value.GetType());
    {
      global::Protos.GuildResponseCode responseCode = value.ResponseCode;
      global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, writer);
      // The 21 members map to wire numbers 0 to 20. For example, GUILDFULL becomes 16 and is
      // written as 08 10. Any value outside the mapped members throws rather than being cast.
      switch(responseCode)
      {
        case global::Protos.GuildResponseCode.SUCCESS: global::ProtoBuf.ProtoWriter.WriteInt32(0, writer); break;
        case global::Protos.GuildResponseCode.ALREADYINGUILD: global::ProtoBuf.ProtoWriter.WriteInt32(1, writer); break;
        case global::Protos.GuildResponseCode.NOTINGUILD: global::ProtoBuf.ProtoWriter.WriteInt32(2, writer); break;
        case global::Protos.GuildResponseCode.INSUFFICIENTFUNDS: global::ProtoBuf.ProtoWriter.WriteInt32(3, writer); break;
        case global::Protos.GuildResponseCode.GUILDNAMENOTUNIQUE: global::ProtoBuf.ProtoWriter.WriteInt32(4, writer); break;
        case global::Protos.GuildResponseCode.AGEALREADYSET: global::ProtoBuf.ProtoWriter.WriteInt32(5, writer); break;
        case global::Protos.GuildResponseCode.NOTFULLMEMBER: global::ProtoBuf.ProtoWriter.WriteInt32(6, writer); break;
        case global::Protos.GuildResponseCode.INSUFFICIENTRANK: global::ProtoBuf.ProtoWriter.WriteInt32(7, writer); break;
        case global::Protos.GuildResponseCode.GUILDNOTFOUND: global::ProtoBuf.ProtoWriter.WriteInt32(8, writer); break;
        case global::Protos.GuildResponseCode.ALREADYREQUESTEDJOIN: global::ProtoBuf.ProtoWriter.WriteInt32(9, writer); break;
        case global::Protos.GuildResponseCode.PLAYERNOTFOUND: global::ProtoBuf.ProtoWriter.WriteInt32(10, writer); break;
        case global::Protos.GuildResponseCode.LEADERCANTLEAVENONEMPTYGUILD: global::ProtoBuf.ProtoWriter.WriteInt32(11, writer); break;
        case global::Protos.GuildResponseCode.LEADERCANTBEDEMOTED: global::ProtoBuf.ProtoWriter.WriteInt32(12, writer); break;
        case global::Protos.GuildResponseCode.GUILDCLOSED: global::ProtoBuf.ProtoWriter.WriteInt32(13, writer); break;
        case global::Protos.GuildResponseCode.INVALIDARGUMENT: global::ProtoBuf.ProtoWriter.WriteInt32(14, writer); break;
        case global::Protos.GuildResponseCode.FAILEDLEVELREQUIREMENT: global::ProtoBuf.ProtoWriter.WriteInt32(15, writer); break;
        case global::Protos.GuildResponseCode.GUILDFULL: global::ProtoBuf.ProtoWriter.WriteInt32(16, writer); break;
        case global::Protos.GuildResponseCode.GUILDAPPLICATIONSFULL: global::ProtoBuf.ProtoWriter.WriteInt32(17, writer); break;
        case global::Protos.GuildResponseCode.GUILDCANNOTCHANGESTATUSWITHPENDINGAPPLICATIONS: global::ProtoBuf.ProtoWriter.WriteInt32(18, writer); break;
        case global::Protos.GuildResponseCode.GUILDNAMECONTAINSPROFANITY: global::ProtoBuf.ProtoWriter.WriteInt32(19, writer); break;
        case global::Protos.GuildResponseCode.CHATMESSAGETOOLONG: global::ProtoBuf.ProtoWriter.WriteInt32(20, writer); break;
        default: global::ProtoBuf.ProtoWriter.ThrowEnumException(writer, responseCode); break;
      }
    }
    {
      global::Protos.GuildData guildData = value.GuildData;
      if(guildData != null)
      {
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.String, writer);
        global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoWriter.StartSubItem(guildData, writer);
        Write(guildData, writer);
        global::ProtoBuf.ProtoWriter.EndSubItem(token, writer);
      }
    }
    global::ProtoBuf.ProtoWriter.AppendExtensionData(value, writer);
  }

  private static global::Protos.RankChangeResponse Read(global::Protos.RankChangeResponse value, global::ProtoBuf.ProtoReader reader)
  {
    int field;
    while ((field = reader.ReadFieldHeader()) > 0)
    {
      if (value == null) { value = new global::Protos.RankChangeResponse(); global::ProtoBuf.ProtoReader.NoteObject(value, reader); }
      switch (field)
      {
        case 1:
        {
          // The read switch must list the same numbers as the write switch. A wire value of 21 or
          // above throws instead of being stored as an out-of-range enum.
          int wire = reader.ReadInt32();
          switch(wire)
          {
            case 0: value.ResponseCode = global::Protos.GuildResponseCode.SUCCESS; break;
            case 1: value.ResponseCode = global::Protos.GuildResponseCode.ALREADYINGUILD; break;
            case 2: value.ResponseCode = global::Protos.GuildResponseCode.NOTINGUILD; break;
            case 3: value.ResponseCode = global::Protos.GuildResponseCode.INSUFFICIENTFUNDS; break;
            case 4: value.ResponseCode = global::Protos.GuildResponseCode.GUILDNAMENOTUNIQUE; break;
            case 5: value.ResponseCode = global::Protos.GuildResponseCode.AGEALREADYSET; break;
            case 6: value.ResponseCode = global::Protos.GuildResponseCode.NOTFULLMEMBER; break;
            case 7: value.ResponseCode = global::Protos.GuildResponseCode.INSUFFICIENTRANK; break;
            case 8: value.ResponseCode = global::Protos.GuildResponseCode.GUILDNOTFOUND; break;
            case 9: value.ResponseCode = global::Protos.GuildResponseCode.ALREADYREQUESTEDJOIN; break;
            case 10: value.ResponseCode = global::Protos.GuildResponseCode.PLAYERNOTFOUND; break;
            case 11: value.ResponseCode = global::Protos.GuildResponseCode.LEADERCANTLEAVENONEMPTYGUILD; break;
            case 12: value.ResponseCode = global::Protos.GuildResponseCode.LEADERCANTBEDEMOTED; break;
            case 13: value.ResponseCode = global::Protos.GuildResponseCode.GUILDCLOSED; break;
            case 14: value.ResponseCode = global::Protos.GuildResponseCode.INVALIDARGUMENT; break;
            case 15: value.ResponseCode = global::Protos.GuildResponseCode.FAILEDLEVELREQUIREMENT; break;
            case 16: value.ResponseCode = global::Protos.GuildResponseCode.GUILDFULL; break;
            case 17: value.ResponseCode = global::Protos.GuildResponseCode.GUILDAPPLICATIONSFULL; break;
            case 18: value.ResponseCode = global::Protos.GuildResponseCode.GUILDCANNOTCHANGESTATUSWITHPENDINGAPPLICATIONS; break;
            case 19: value.ResponseCode = global::Protos.GuildResponseCode.GUILDNAMECONTAINSPROFANITY; break;
            case 20: value.ResponseCode = global::Protos.GuildResponseCode.CHATMESSAGETOOLONG; break;
            default: reader.ThrowEnumException(typeof(global::Protos.GuildResponseCode), wire); break;
          }
          break;
        }
        case 2:
        {
          global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoReader.StartSubItem(reader);
          // GuildData merges into the existing object, or is created if the property was null.
          global::Protos.GuildData item = Read(value.GuildData, reader);
          global::ProtoBuf.ProtoReader.EndSubItem(token, reader);
          if (item != null) value.GuildData = item;
          break;
        }
        default:
          reader.AppendExtensionData(value);
          break;
      }
    }
    if (value == null) { value = new global::Protos.RankChangeResponse(); global::ProtoBuf.ProtoReader.NoteObject(value, reader); }
    return value;
  }

  /// <summary>
  /// RawAssetManifest writes an int Version and then one nested field-2 record per
  /// RawAssetManifestRecord, in list order.
  /// </summary>
  private static void Write(global::Protos.RawAssetManifest value, global::ProtoBuf.ProtoWriter writer)
  {
    if((object)value.GetType() != typeof(global::Protos.RawAssetManifest))
      ThrowUnexpectedSubtype(typeof(global::Protos.RawAssetManifest), value.GetType());
    {
      int version = value.Version;
      if(version != default(int))
      {
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, writer);
        global::ProtoBuf.ProtoWriter.WriteInt32(version, writer);
      }
    }
    {
      global::System.Collections.Generic.List<global::Protos.RawAssetManifestRecord> list = value.Records;
      if(list != null)
      {
        foreach (global::Protos.RawAssetManifestRecord item in list)
        {
          global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.String, writer);
          global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoWriter.StartSubItem(item, writer);
          Write(item, writer);
          global::ProtoBuf.ProtoWriter.EndSubItem(token, writer);
        }
      }
    }
    global::ProtoBuf.ProtoWriter.AppendExtensionData(value, writer);
  }

  private static global::Protos.RawAssetManifest Read(global::Protos.RawAssetManifest value, global::ProtoBuf.ProtoReader reader)
  {
    int field;
    while ((field = reader.ReadFieldHeader()) > 0)
    {
      if (value == null) { value = new global::Protos.RawAssetManifest(); global::ProtoBuf.ProtoReader.NoteObject(value, reader); }
      switch (field)
      {
        case 1:
        {
          int item = reader.ReadInt32();
          value.Version = item;
          break;
        }
        case 2:
        {
          // Consecutive field-2 records are consumed in this inner loop. Records that appear
          // later, after other fields, are still appended when the outer switch returns here.
          int fieldNumber = reader.FieldNumber;
          do
          {
            global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoReader.StartSubItem(reader);
            // Each record is read with a null seed and appended, so reading into a manifest that
            // already has records adds to them.
            global::Protos.RawAssetManifestRecord item = Read((global::Protos.RawAssetManifestRecord)null, reader);
            global::ProtoBuf.ProtoReader.EndSubItem(token, reader);
            value.Records.Add(item);
          }
          while (reader.TryReadFieldHeader(fieldNumber));
          break;
        }
        default:
          reader.AppendExtensionData(value);
          break;
      }
    }
    if (value == null) { value = new global::Protos.RawAssetManifest(); global::ProtoBuf.ProtoReader.NoteObject(value, reader); }
    return value;
  }

  /// <summary>
  /// RawAssetManifestRecord writes Name, Version, Size, Shared and Rank as fields 1 to 5, each
  /// omitted at its default. Size here is a plain varint, not zigzag as in the Rank message.
  /// </summary>
  private static void Write(global::Protos.RawAssetManifestRecord value, global::ProtoBuf.ProtoWriter writer)
  {
    if((object)value.GetType() != typeof(global::Protos.RawAssetManifestRecord))
      ThrowUnexpectedSubtype(typeof(global::Protos.RawAssetManifestRecord), value.GetType());
    {
      string name = value.Name;
      if(name != null && name != "")
      {
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, writer);
        global::ProtoBuf.ProtoWriter.WriteString(name, writer);
      }
    }
    {
      int version = value.Version;
      if(version != default(int))
      {
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Variant, writer);
        global::ProtoBuf.ProtoWriter.WriteInt32(version, writer);
      }
    }
    {
      int size = value.Size;
      if(size != default(int))
      {
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.Variant, writer);
        global::ProtoBuf.ProtoWriter.WriteInt32(size, writer);
      }
    }
    {
      // Shared is written only when true, as tag 0x20 followed by 0x01.
      bool shared = value.Shared;
      if(shared != default(bool))
      {
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(4, global::ProtoBuf.WireType.Variant, writer);
        global::ProtoBuf.ProtoWriter.WriteBoolean(shared, writer);
      }
    }
    {
      int rank = value.Rank;
      if(rank != default(int))
      {
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(5, global::ProtoBuf.WireType.Variant, writer);
        global::ProtoBuf.ProtoWriter.WriteInt32(rank, writer);
      }
    }
    global::ProtoBuf.ProtoWriter.AppendExtensionData(value, writer);
  }

  /// <summary>
  /// RequestEnvelope wraps an opaque byte Payload with a correlation number, an accept-encoding
  /// choice, auth strings, an int state and an int64 startup timestamp.
  /// </summary>
  private static void Write(global::Protos.RequestEnvelope value, global::ProtoBuf.ProtoWriter writer)
  {
    if((object)value.GetType() != typeof(global::Protos.RequestEnvelope))
      ThrowUnexpectedSubtype(typeof(global::Protos.RequestEnvelope), value.GetType());
    {
      byte[] payload = value.Payload;
      // Payload is written whenever it is non-null, including a zero-length array, which becomes
      // 0A 00. This differs from the strings in this message, which skip empty values.
      if(payload != null)
      {
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, writer);
        global::ProtoBuf.ProtoWriter.WriteBytes(payload, writer);
      }
    }
    {
      // CorrelationId 0 is not written, so a reader sees no field 2 and keeps its own value.
      int correlationId = value.CorrelationId;
      if(correlationId != default(int))
      {
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Variant, writer);
        global::ProtoBuf.ProtoWriter.WriteInt32(correlationId, writer);
      }
    }
    {
      global::Protos.AcceptEncoding acceptEncoding = value.AcceptEncoding;
      // DEFAULTACCEPTENCODING is omitted as the default. GZIPACCEPTENCODING is written as 18 01.
      if(acceptEncoding != global::Protos.AcceptEncoding.DEFAULTACCEPTENCODING)
      {
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.Variant, writer);
        switch(acceptEncoding)
        {
          case global::Protos.AcceptEncoding.DEFAULTACCEPTENCODING: global::ProtoBuf.ProtoWriter.WriteInt32(0, writer); break;
          case global::Protos.AcceptEncoding.GZIPACCEPTENCODING: global::ProtoBuf.ProtoWriter.WriteInt32(1, writer); break;
          default: global::ProtoBuf.ProtoWriter.ThrowEnumException(writer, acceptEncoding); break;
        }
      }
    }
    {
      // AuthId and AuthToken are each skipped when null or empty.
      string authId = value.AuthId;
      if(authId != null && authId != "")
      {
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(4, global::ProtoBuf.WireType.String, writer);
        global::ProtoBuf.ProtoWriter.WriteString(authId, writer);
      }
    }
    {
      string authToken = value.AuthToken;
      if(authToken != null && authToken != "")
      {
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(5, global::ProtoBuf.WireType.String, writer);
        global::ProtoBuf.ProtoWriter.WriteString(authToken, writer);
      }
    }
    {
      int ftueState = value.FtueState;
      if(ftueState != default(int))
      {
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(6, global::ProtoBuf.WireType.Variant, writer);
        global::ProtoBuf.ProtoWriter.WriteInt32(ftueState, writer);
      }
    }
    {
      // The int64 timestamp is written as a plain varint only when non-zero.
      long clientStartupTimestamp = value.ClientStartupTimestamp;
      if(clientStartupTimestamp != default(long))
      {
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(7, global::ProtoBuf.WireType.Variant, writer);
        global::ProtoBuf.ProtoWriter.WriteInt64(clientStartupTimestamp, writer);
      }
    }
    global::ProtoBuf.ProtoWriter.AppendExtensionData(value, writer);
  }

  /// <summary>
  /// Reading the envelope restores the raw payload bytes unchanged. Interpreting them is left to
  /// the caller.
  /// </summary>
  private static global::Protos.RequestEnvelope Read(global::Protos.RequestEnvelope value, global::ProtoBuf.ProtoReader reader)
  {
    int field;
    while ((field = reader.ReadFieldHeader()) > 0)
    {
      if (value == null) { value = new global::Protos.RequestEnvelope(); global::ProtoBuf.ProtoReader.NoteObject(value, reader); }
      switch (field)
      {
        case 1:
        {
          // AppendBytes with a null buffer reads the length-delimited value into a new array. The
          // assignment then replaces any previous Payload rather than concatenating with it, so a
          // repeated field 1 keeps the last block.
          byte[] item = global::ProtoBuf.ProtoReader.AppendBytes(null, reader);
          if (item != null) value.Payload = item;
          break;
        }
        case 2:
        {
          int item = reader.ReadInt32();
          value.CorrelationId = item;
          break;
        }
        case 3:
        {
          // Wire values 0 and 1 map to the two encodings. Any other value throws through
          // ThrowEnumException.
          int wire = reader.ReadInt32();
          switch(wire)
          {
            case 0: value.AcceptEncoding = global::Protos.AcceptEncoding.DEFAULTACCEPTENCODING; break;
            case 1: value.AcceptEncoding = global::Protos.AcceptEncoding.GZIPACCEPTENCODING; break;
            default: reader.ThrowEnumException(typeof(global::Protos.AcceptEncoding), wire); break;
          }
          break;
        }
        case 4:
        {
          string item = reader.ReadString();
          if (item != null) value.AuthId = item;
          break;
        }
        case 5:
        {
          string item = reader.ReadString();
          if (item != null) value.AuthToken = item;
          break;
        }
        case 6:
        {
          int item = reader.ReadInt32();
          value.FtueState = item;
          break;
        }
        case 7:
        {
          long item = reader.ReadInt64();
          value.ClientStartupTimestamp = item;
          break;
        }
        default:
          reader.AppendExtensionData(value);
          break;
      }
    }
    if (value == null) { value = new global::Protos.RequestEnvelope(); global::ProtoBuf.ProtoReader.NoteObject(value, reader); }
    return value;
  }

  /// <summary>
  /// ResetMapProgressRequest uses the same two-string layout as PayToContinueRequest: MapId is
  /// field 1 and EventId is field 2, both skipped when empty.
  /// </summary>
  private static void Write(global::Protos.ResetMapProgressRequest value, global::ProtoBuf.ProtoWriter writer)
  {
    if((object)value.GetType() != typeof(global::Protos.ResetMapProgressRequest))
      ThrowUnexpectedSubtype(typeof(global::Protos.ResetMapProgressRequest), value.GetType());
    {
      string mapId = value.MapId;
      if(mapId != null && mapId != "")
      {
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, writer);
        global::ProtoBuf.ProtoWriter.WriteString(mapId, writer);
      }
    }
    {
      string eventId = value.EventId;
      if(eventId != null && eventId != "")
      {
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.String, writer);
        global::ProtoBuf.ProtoWriter.WriteString(eventId, writer);
      }
    }
    global::ProtoBuf.ProtoWriter.AppendExtensionData(value, writer);
  }

  /// <summary>
  /// A missing field leaves the corresponding string on a passed-in instance unchanged.
  /// </summary>
  private static global::Protos.ResetMapProgressRequest Read(global::Protos.ResetMapProgressRequest value, global::ProtoBuf.ProtoReader reader)
  {
    int field;
    while ((field = reader.ReadFieldHeader()) > 0)
    {
      if (value == null) { value = new global::Protos.ResetMapProgressRequest(); global::ProtoBuf.ProtoReader.NoteObject(value, reader); }
      switch (field)
      {
        case 1:
        {
          string item = reader.ReadString();
          if (item != null) value.MapId = item;
          break;
        }
        case 2:
        {
          string item = reader.ReadString();
          if (item != null) value.EventId = item;
          break;
        }
        default:
          reader.AppendExtensionData(value);
          break;
      }
    }
    if (value == null) { value = new global::Protos.ResetMapProgressRequest(); global::ProtoBuf.ProtoReader.NoteObject(value, reader); }
    return value;
  }

  /// <summary>
  /// ResetMapProgressResponse has no fields of its own, only extension data.
  /// </summary>
  private static void Write(global::Protos.ResetMapProgressResponse value, global::ProtoBuf.ProtoWriter writer)
  {
    if((object)value.GetType() != typeof(global::Protos.ResetMapProgressResponse))
      ThrowUnexpectedSubtype(typeof(global::Protos.ResetMapProgressResponse), value.GetType());
    global::ProtoBuf.ProtoWriter.AppendExtensionData(value, writer);
  }

  /// <summary>
  /// Every header goes to extension data, and empty input yields a new instance.
  /// </summary>
  private static global::Protos.ResetMapProgressResponse Read(global::Protos.ResetMapProgressResponse value, global::ProtoBuf.ProtoReader reader)
  {
    int field;
    while ((field = reader.ReadFieldHeader()) > 0)
    {
      if (value == null) { value = new global::Protos.ResetMapProgressResponse(); global::ProtoBuf.ProtoReader.NoteObject(value, reader); }
      switch (field)
      {
        default:
          reader.AppendExtensionData(value);
          break;
      }
    }
    if (value == null) { value = new global::Protos.ResetMapProgressResponse(); global::ProtoBuf.ProtoReader.NoteObject(value, reader); }
    return value;
  }

  /// <summary>
  /// ResetPurchaseCounterRequest carries no fields, so an instance without extension data writes
  /// nothing.
  /// </summary>
  private static void Write(global::Protos.ResetPurchaseCounterRequest value, global::ProtoBuf.ProtoWriter writer)
  {
    if((object)value.GetType() != typeof(global::Protos.ResetPurchaseCounterRequest))
      ThrowUnexpectedSubtype(typeof(global::Protos.ResetPurchaseCounterRequest), value.GetType());
    global::ProtoBuf.ProtoWriter.AppendExtensionData(value, writer);
  }

  /// <summary>
  /// Incoming fields are all kept as extension data.
  /// </summary>
  private static global::Protos.ResetPurchaseCounterRequest Read(global::Protos.ResetPurchaseCounterRequest value, global::ProtoBuf.ProtoReader reader)
  {
    int field;
    while ((field = reader.ReadFieldHeader()) > 0)
    {
      if (value == null) { value = new global::Protos.ResetPurchaseCounterRequest(); global::ProtoBuf.ProtoReader.NoteObject(value, reader); }
      switch (field)
      {
        default:
          reader.AppendExtensionData(value);
          break;
      }
    }
    if (value == null) { value = new global::Protos.ResetPurchaseCounterRequest(); global::ProtoBuf.ProtoReader.NoteObject(value, reader); }
    return value;
  }

  /// <summary>
  /// ResetPurchaseCounterResponse has no fields of its own, only extension data.
  /// </summary>
  private static void Write(global::Protos.ResetPurchaseCounterResponse value, global::ProtoBuf.ProtoWriter writer)
  {
    if((object)value.GetType() != typeof(global::Protos.ResetPurchaseCounterResponse))
      ThrowUnexpectedSubtype(typeof(global::Protos.ResetPurchaseCounterResponse), value.GetType());
    global::ProtoBuf.ProtoWriter.AppendExtensionData(value, writer);
  }

  /// <summary>
  /// As with the other empty messages, any field present is retained for replay by Write.
  /// </summary>
  private static global::Protos.ResetPurchaseCounterResponse Read(global::Protos.ResetPurchaseCounterResponse value, global::ProtoBuf.ProtoReader reader)
  {
    int field;
    while ((field = reader.ReadFieldHeader()) > 0)
    {
      if (value == null) { value = new global::Protos.ResetPurchaseCounterResponse(); global::ProtoBuf.ProtoReader.NoteObject(value, reader); }
      switch (field)
      {
        default:
          reader.AppendExtensionData(value);
          break;
      }
    }
    if (value == null) { value = new global::Protos.ResetPurchaseCounterResponse(); global::ProtoBuf.ProtoReader.NoteObject(value, reader); }
    return value;
  }

  /// <summary>
  /// ResponseEnvelope mirrors RequestEnvelope's Payload and CorrelationId. It adds a content
  /// encoding, a result Code and a Message string.
  /// </summary>
  private static void Write(global::Protos.ResponseEnvelope value, global::ProtoBuf.ProtoWriter writer)
  {
    if((object)value.GetType() != typeof(global::Protos.ResponseEnvelope))
      ThrowUnexpectedSubtype(typeof(global::Protos.ResponseEnvelope), value.GetType());
    {
      byte[] payload = value.Payload;
      if(payload != null)
      {
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, writer);
        global::ProtoBuf.ProtoWriter.WriteBytes(payload, writer);
      }
    }
    {
      int correlationId = value.CorrelationId;
      if(correlationId != default(int))
      {
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Variant, writer);
        global::ProtoBuf.ProtoWriter.WriteInt32(correlationId, writer);
      }
    }
    {
      global::Protos.ContentEncoding contentEncoding = value.ContentEncoding;
      // DEFAULTCONTENTENCODING is omitted. GZIPCONTENTENCODING is written as 18 01, in the same
      // field 3 the request uses for its accept encoding.
      if(contentEncoding != global::Protos.ContentEncoding.DEFAULTCONTENTENCODING)
      {
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.Variant, writer);
        switch(contentEncoding)
        {
          case global::Protos.ContentEncoding.DEFAULTCONTENTENCODING: global::ProtoBuf.ProtoWriter.WriteInt32(0, writer); break;
          case global::Protos.ContentEncoding.GZIPCONTENTENCODING: global::ProtoBuf.ProtoWriter.WriteInt32(1, writer); break;
          default: global::ProtoBuf.ProtoWriter.ThrowEnumException(writer, contentEncoding); break;
        }
      }
    }
    {
      global::Protos.ResponseCode code = value.Code;
      // SUCCESS is the default and is omitted. A successful response therefore carries no field 4,
      // and the reader leaves Code at its prior value. ERROR_CLIENT_UPGRADE is written as 20 04.
      if(code != global::Protos.ResponseCode.SUCCESS)
      {
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(4, global::ProtoBuf.WireType.Variant, writer);
        switch(code)
        {
          case global::Protos.ResponseCode.SUCCESS: global::ProtoBuf.ProtoWriter.WriteInt32(0, writer); break;
          case global::Protos.ResponseCode.ERROR_APPLICATION: global::ProtoBuf.ProtoWriter.WriteInt32(1, writer); break;
          case global::Protos.ResponseCode.ERROR_AUTHENTICATION: global::ProtoBuf.ProtoWriter.WriteInt32(2, writer); break;
          case global::Protos.ResponseCode.ERROR_SERVER_MAINTENANCE: global::ProtoBuf.ProtoWriter.WriteInt32(3, writer); break;
          case global::Protos.ResponseCode.ERROR_CLIENT_UPGRADE: global::ProtoBuf.ProtoWriter.WriteInt32(4, writer); break;
          case global::Protos.ResponseCode.ERROR_CLIENT_RESTART: global::ProtoBuf.ProtoWriter.WriteInt32(5, writer); break;
          default: global::ProtoBuf.ProtoWriter.ThrowEnumException(writer, code); break;
        }
      }
    }
    {
      // Message is skipped when null or empty, so an empty message reads back as whatever the
      // target held.
      string message = value.Message;
      if(message != null && message != "")
      {
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(5, global::ProtoBuf.WireType.String, writer);
        global::ProtoBuf.ProtoWriter.WriteString(message, writer);
      }
    }
    global::ProtoBuf.ProtoWriter.AppendExtensionData(value, writer);
  }

  private static global::Protos.ResponseEnvelope Read(global::Protos.ResponseEnvelope value, global::ProtoBuf.ProtoReader reader)
  {
    int field;
    while ((field = reader.ReadFieldHeader()) > 0)
    {
      if (value == null) { value = new global::Protos.ResponseEnvelope(); global::ProtoBuf.ProtoReader.NoteObject(value, reader); }
      switch (field)
      {
        case 1:
        {
          // The payload bytes are read into a fresh array that replaces any earlier value. The
          // nested content is not decoded here.
          byte[] item = global::ProtoBuf.ProtoReader.AppendBytes(null, reader);
          if (item != null) value.Payload = item;
          break;
        }
        case 2:
        {
          int item = reader.ReadInt32();
          value.CorrelationId = item;
          break;
        }
        case 3:
        {
          int wire = reader.ReadInt32();
          switch(wire)
          {
            case 0: value.ContentEncoding = global::Protos.ContentEncoding.DEFAULTCONTENTENCODING; break;
            case 1: value.ContentEncoding = global::Protos.ContentEncoding.GZIPCONTENTENCODING; break;
            default: reader.ThrowEnumException(typeof(global::Protos.ContentEncoding), wire); break;
          }
          break;
        }
        case 4:
        {
          // Wire numbers 0 to 5 map to the six codes. A value such as 6 reaches
          // ThrowEnumException, so the whole envelope fails to read rather than carrying an
          // unknown code.
          int wire = reader.ReadInt32();
          switch(wire)
          {
            case 0: value.Code = global::Protos.ResponseCode.SUCCESS; break;
            case 1: value.Code = global::Protos.ResponseCode.ERROR_APPLICATION; break;
            case 2: value.Code = global::Protos.ResponseCode.ERROR_AUTHENTICATION; break;
            case 3: value.Code = global::Protos.ResponseCode.ERROR_SERVER_MAINTENANCE; break;
            case 4: value.Code = global::Protos.ResponseCode.ERROR_CLIENT_UPGRADE; break;
            case 5: value.Code = global::Protos.ResponseCode.ERROR_CLIENT_RESTART; break;
            default: reader.ThrowEnumException(typeof(global::Protos.ResponseCode), wire); break;
          }
          break;
        }
        case 5:
        {
          string item = reader.ReadString();
          if (item != null) value.Message = item;
          break;
        }
        default:
          reader.AppendExtensionData(value);
          break;
      }
    }
    if (value == null) { value = new global::Protos.ResponseEnvelope(); global::ProtoBuf.ProtoReader.NoteObject(value, reader); }
    return value;
  }
}
