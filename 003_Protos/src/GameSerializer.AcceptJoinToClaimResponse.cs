public sealed partial class GameSerializer : global::ProtoBuf.Meta.TypeModel
{
  /// <summary>
  /// Encodes an AcceptJoinRequest into the writer: field 1 holds PlayerId, then come any unknown
  /// fields kept from an earlier read. The Read overload below must use the same field numbers, or
  /// bytes written by one would be misread by the other.
  /// </summary>
  private static void Write(global::Protos.AcceptJoinRequest value, global::ProtoBuf.ProtoWriter writer)
  {
    // A subclass instance throws through ThrowUnexpectedSubtype instead of being written as its
    // base. value must be non-null, because GetType is called on it before anything is written.
    if((object)value.GetType() != typeof(global::Protos.AcceptJoinRequest))
      ThrowUnexpectedSubtype(typeof(global::Protos.AcceptJoinRequest), value.GetType());
    {
      string playerId = value.PlayerId;
      // Null and empty strings both leave the field out, so a reader cannot tell them apart. Both
      // come back as whatever the new object holds.
      if(playerId != null && playerId != "")
      {
        // Field 1 with wire type String gives the tag byte 0x0A, followed by the byte length and
        // the UTF-8 bytes. PlayerId "ab" becomes 0A 02 61 62.
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, writer);
        global::ProtoBuf.ProtoWriter.WriteString(playerId, writer);
      }
    }
    // Writes back the unknown fields that Read stored on the object. A message passed through this
    // code therefore keeps fields it has no case for.
    global::ProtoBuf.ProtoWriter.AppendExtensionData(value, writer);
  }

  /// <summary>
  /// Decodes an AcceptJoinRequest. It fills the passed value if there is one, creates one
  /// otherwise, and returns it. Fields may come in any order and may repeat; a later field 1
  /// overwrites an earlier one.
  /// </summary>
  private static global::Protos.AcceptJoinRequest Read(global::Protos.AcceptJoinRequest value, global::ProtoBuf.ProtoReader reader)
  {
    int field;
    // ReadFieldHeader yields 0 at the end of the message, or of the sub-message being read, and
    // that ends the loop.
    while ((field = reader.ReadFieldHeader()) > 0)
    {
      // The object is made on the first field. It is registered with the reader through NoteObject
      // before any property is set.
      if (value == null) { value = new global::Protos.AcceptJoinRequest(); global::ProtoBuf.ProtoReader.NoteObject(value, reader); }
      switch (field)
      {
        case 1:
        {
          string item = reader.ReadString();
          if (item != null) value.PlayerId = item;
          break;
        }
        default:
          // A field number with no case is kept on the object as extension data, not dropped and
          // not treated as an error.
          reader.AppendExtensionData(value);
          break;
      }
    }
    // An empty message reads no headers, yet this line still supplies a new object, so the method
    // never returns null.
    if (value == null) { value = new global::Protos.AcceptJoinRequest(); global::ProtoBuf.ProtoReader.NoteObject(value, reader); }
    return value;
  }

  /// <summary>
  /// Encodes an AcceptJoinResponse. Field 1 holds the GuildResponseCode as an explicit wire number,
  /// and field 2 holds the GuildData as a length-prefixed sub-message.
  /// </summary>
  private static void Write(global::Protos.AcceptJoinResponse value, global::ProtoBuf.ProtoWriter writer)
  {
    if((object)value.GetType() != typeof(global::Protos.AcceptJoinResponse))
      ThrowUnexpectedSubtype(typeof(global::Protos.AcceptJoinResponse), value.GetType());
    {
      global::Protos.GuildResponseCode responseCode = value.ResponseCode;
      // Unlike the numeric fields elsewhere, the code is written even when it is SUCCESS, so every
      // encoded response carries field 1. SUCCESS comes out as 08 00.
      global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, writer);
      // Each enum member maps to a fixed wire number here rather than to its underlying value, so
      // renumbering the C# enum leaves the bytes unchanged. Adding a member needs a case both here
      // and in Read.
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
        // An enum value with no case throws instead of writing a number that Read would refuse.
        default: global::ProtoBuf.ProtoWriter.ThrowEnumException(writer, responseCode); break;
      }
    }
    {
      global::Protos.GuildData guildData = value.GuildData;
      // A null GuildData leaves field 2 out entirely.
      if(guildData != null)
      {
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.String, writer);
        // StartSubItem and EndSubItem wrap the nested Write so that the GuildData bytes are
        // preceded by their length. The tag before them is 0x12 (field 2, wire type String).
        global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoWriter.StartSubItem(guildData, writer);
        Write(guildData, writer);
        global::ProtoBuf.ProtoWriter.EndSubItem(token, writer);
      }
    }
    global::ProtoBuf.ProtoWriter.AppendExtensionData(value, writer);
  }

  /// <summary>
  /// Decodes an AcceptJoinResponse. The response code is read through a wire-number table, and
  /// field 2 is read as a nested GuildData.
  /// </summary>
  private static global::Protos.AcceptJoinResponse Read(global::Protos.AcceptJoinResponse value, global::ProtoBuf.ProtoReader reader)
  {
    int field;
    while ((field = reader.ReadFieldHeader()) > 0)
    {
      if (value == null) { value = new global::Protos.AcceptJoinResponse(); global::ProtoBuf.ProtoReader.NoteObject(value, reader); }
      switch (field)
      {
        case 1:
        {
          int wire = reader.ReadInt32();
          // This is the reverse of the writer's table, so wire 16 becomes GUILDFULL and wire 20
          // becomes CHATMESSAGETOOLONG. Any number outside 0 to 20 throws through
          // ThrowEnumException and fails the whole read.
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
          // The existing GuildData is passed in. A second field 2 in one message therefore merges
          // into the object from the first instead of replacing it. The property is set only when
          // the result is non-null.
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
    // A response with no bytes still returns a new object, with ResponseCode and GuildData as the
    // constructor leaves them.
    if (value == null) { value = new global::Protos.AcceptJoinResponse(); global::ProtoBuf.ProtoReader.NoteObject(value, reader); }
    return value;
  }

  /// <summary>
  /// Encodes an Achievement: ten fields, each left out when it holds its type's default, followed
  /// by the stored unknown fields.
  /// </summary>
  private static void Write(global::Protos.Achievement value, global::ProtoBuf.ProtoWriter writer)
  {
    if((object)value.GetType() != typeof(global::Protos.Achievement))
      ThrowUnexpectedSubtype(typeof(global::Protos.Achievement), value.GetType());
    {
      string id = value.Id;
      if(id != null && id != "")
      {
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, writer);
        global::ProtoBuf.ProtoWriter.WriteString(id, writer);
      }
    }
    {
      long progress = value.Progress;
      // Zero is the default and is not written, so a reader leaves Progress as the new object has
      // it. Negative longs are still written, each as a ten-byte varint.
      if(progress != default(long))
      {
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Variant, writer);
        global::ProtoBuf.ProtoWriter.WriteInt64(progress, writer);
      }
    }
    {
      long progressDelta = value.ProgressDelta;
      if(progressDelta != default(long))
      {
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.Variant, writer);
        global::ProtoBuf.ProtoWriter.WriteInt64(progressDelta, writer);
      }
    }
    {
      bool achieved = value.Achieved;
      // Only true is written, as the bytes 20 01 (tag for field 4 as a varint, then 1).
      if(achieved != default(bool))
      {
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(4, global::ProtoBuf.WireType.Variant, writer);
        global::ProtoBuf.ProtoWriter.WriteBoolean(achieved, writer);
      }
    }
    {
      // The Award InventoryDelta goes under field 5 (tag 0x2A) as a length-prefixed sub-message.
      // Null leaves it out.
      global::Protos.InventoryDelta award = value.Award;
      if(award != null)
      {
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(5, global::ProtoBuf.WireType.String, writer);
        global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoWriter.StartSubItem(award, writer);
        Write(award, writer);
        global::ProtoBuf.ProtoWriter.EndSubItem(token, writer);
      }
    }
    {
      long completionQuantity = value.CompletionQuantity;
      if(completionQuantity != default(long))
      {
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(6, global::ProtoBuf.WireType.Variant, writer);
        global::ProtoBuf.ProtoWriter.WriteInt64(completionQuantity, writer);
      }
    }
    {
      bool claimed = value.Claimed;
      if(claimed != default(bool))
      {
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(7, global::ProtoBuf.WireType.Variant, writer);
        global::ProtoBuf.ProtoWriter.WriteBoolean(claimed, writer);
      }
    }
    {
      int order = value.Order;
      // An Order of 300 encodes as 40 AC 02: the tag for field 8, then the varint 300 in two
      // bytes, since 300 needs nine bits.
      if(order != default(int))
      {
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(8, global::ProtoBuf.WireType.Variant, writer);
        global::ProtoBuf.ProtoWriter.WriteInt32(order, writer);
      }
    }
    {
      int missionOrder = value.MissionOrder;
      if(missionOrder != default(int))
      {
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(9, global::ProtoBuf.WireType.Variant, writer);
        global::ProtoBuf.ProtoWriter.WriteInt32(missionOrder, writer);
      }
    }
    {
      string platformAchievementId = value.PlatformAchievementId;
      // Field 10's tag is 0x52. Field numbers 1 to 15 all fit in a one-byte tag, so none of these
      // ten needs two.
      if(platformAchievementId != null && platformAchievementId != "")
      {
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(10, global::ProtoBuf.WireType.String, writer);
        global::ProtoBuf.ProtoWriter.WriteString(platformAchievementId, writer);
      }
    }
    global::ProtoBuf.ProtoWriter.AppendExtensionData(value, writer);
  }

  /// <summary>
  /// Decodes an Achievement. Numeric and bool fields are set straight from the reader; strings and
  /// the Award are set only when the result is non-null.
  /// </summary>
  private static global::Protos.Achievement Read(global::Protos.Achievement value, global::ProtoBuf.ProtoReader reader)
  {
    int field;
    while ((field = reader.ReadFieldHeader()) > 0)
    {
      if (value == null) { value = new global::Protos.Achievement(); global::ProtoBuf.ProtoReader.NoteObject(value, reader); }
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
          // ReadInt64 takes the full ten-byte form of a negative value, so a negative Progress or
          // ProgressDelta comes back unchanged.
          long item = reader.ReadInt64();
          value.Progress = item;
          break;
        }
        case 3:
        {
          long item = reader.ReadInt64();
          value.ProgressDelta = item;
          break;
        }
        case 4:
        {
          bool item = reader.ReadBoolean();
          value.Achieved = item;
          break;
        }
        case 5:
        {
          global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoReader.StartSubItem(reader);
          // Award is merged like GuildData above: a repeated field 5 adds to the InventoryDelta
          // already on the object.
          global::Protos.InventoryDelta item = Read(value.Award, reader);
          global::ProtoBuf.ProtoReader.EndSubItem(token, reader);
          if (item != null) value.Award = item;
          break;
        }
        case 6:
        {
          long item = reader.ReadInt64();
          value.CompletionQuantity = item;
          break;
        }
        case 7:
        {
          bool item = reader.ReadBoolean();
          value.Claimed = item;
          break;
        }
        case 8:
        {
          int item = reader.ReadInt32();
          value.Order = item;
          break;
        }
        case 9:
        {
          int item = reader.ReadInt32();
          value.MissionOrder = item;
          break;
        }
        case 10:
        {
          string item = reader.ReadString();
          if (item != null) value.PlatformAchievementId = item;
          break;
        }
        default:
          reader.AppendExtensionData(value);
          break;
      }
    }
    if (value == null) { value = new global::Protos.Achievement(); global::ProtoBuf.ProtoReader.NoteObject(value, reader); }
    return value;
  }

  /// <summary>
  /// Encodes an AchievementResponse as two repeated sub-message fields: each Achievement under
  /// field 1 and each GalleryEntry under field 2.
  /// </summary>
  private static void Write(global::Protos.AchievementResponse value, global::ProtoBuf.ProtoWriter writer)
  {
    if((object)value.GetType() != typeof(global::Protos.AchievementResponse))
      ThrowUnexpectedSubtype(typeof(global::Protos.AchievementResponse), value.GetType());
    {
      // The list is read once into a local, so the property getter runs only once per Write.
      global::System.Collections.Generic.List<global::Protos.Achievement> list = value.Achievement;
      if(list != null)
      {
        // Every element gets its own tag and length prefix, so three achievements make three
        // field-1 records in a row. A null list and an empty list both write nothing.
        foreach (global::Protos.Achievement item in list)
        {
          global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, writer);
          global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoWriter.StartSubItem(item, writer);
          // The element type picks the Achievement overload of Write at compile time, so a list of
          // a different element type would need its own overload.
          Write(item, writer);
          global::ProtoBuf.ProtoWriter.EndSubItem(token, writer);
        }
      }
    }
    {
      global::System.Collections.Generic.List<global::Protos.GalleryEntry> list = value.GalleryEntry;
      if(list != null)
      {
        foreach (global::Protos.GalleryEntry item in list)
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

  /// <summary>
  /// Decodes an AchievementResponse, appending each element of the two repeated fields to the lists
  /// already on the object.
  /// </summary>
  private static global::Protos.AchievementResponse Read(global::Protos.AchievementResponse value, global::ProtoBuf.ProtoReader reader)
  {
    int field;
    while ((field = reader.ReadFieldHeader()) > 0)
    {
      if (value == null) { value = new global::Protos.AchievementResponse(); global::ProtoBuf.ProtoReader.NoteObject(value, reader); }
      switch (field)
      {
        case 1:
        {
          // FieldNumber is the field just read. It is kept so that TryReadFieldHeader can take
          // further elements of the same field without another trip through the outer switch.
          int fieldNumber = reader.FieldNumber;
          do
          {
            global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoReader.StartSubItem(reader);
            // Null is passed, so each element is a new Achievement and is never merged into a
            // previous one.
            global::Protos.Achievement item = Read((global::Protos.Achievement)null, reader);
            global::ProtoBuf.ProtoReader.EndSubItem(token, reader);
            // Elements are appended, so reading into an object that already holds achievements
            // keeps them. Fields 1 and 2 may also interleave, with each run adding to its own
            // list.
            value.Achievement.Add(item);
          }
          while (reader.TryReadFieldHeader(fieldNumber));
          break;
        }
        case 2:
        {
          int fieldNumber = reader.FieldNumber;
          do
          {
            global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoReader.StartSubItem(reader);
            global::Protos.GalleryEntry item = Read((global::Protos.GalleryEntry)null, reader);
            global::ProtoBuf.ProtoReader.EndSubItem(token, reader);
            value.GalleryEntry.Add(item);
          }
          while (reader.TryReadFieldHeader(fieldNumber));
          break;
        }
        default:
          reader.AppendExtensionData(value);
          break;
      }
    }
    if (value == null) { value = new global::Protos.AchievementResponse(); global::ProtoBuf.ProtoReader.NoteObject(value, reader); }
    return value;
  }

  /// <summary>
  /// Encodes an Ally: Id, AllyCode, Name, Level, Trophies and Status under fields 1 to 6. Each
  /// field is left out when it holds its default.
  /// </summary>
  private static void Write(global::Protos.Ally value, global::ProtoBuf.ProtoWriter writer)
  {
    if((object)value.GetType() != typeof(global::Protos.Ally))
      ThrowUnexpectedSubtype(typeof(global::Protos.Ally), value.GetType());
    {
      string id = value.Id;
      if(id != null && id != "")
      {
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, writer);
        global::ProtoBuf.ProtoWriter.WriteString(id, writer);
      }
    }
    {
      // AllyCode is a long varint. A code of 1,000,000 takes three bytes after the tag 0x10.
      long allyCode = value.AllyCode;
      if(allyCode != default(long))
      {
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Variant, writer);
        global::ProtoBuf.ProtoWriter.WriteInt64(allyCode, writer);
      }
    }
    {
      string name = value.Name;
      if(name != null && name != "")
      {
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.String, writer);
        global::ProtoBuf.ProtoWriter.WriteString(name, writer);
      }
    }
    {
      int level = value.Level;
      if(level != default(int))
      {
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(4, global::ProtoBuf.WireType.Variant, writer);
        global::ProtoBuf.ProtoWriter.WriteInt32(level, writer);
      }
    }
    {
      int trophies = value.Trophies;
      if(trophies != default(int))
      {
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(5, global::ProtoBuf.WireType.Variant, writer);
        global::ProtoBuf.ProtoWriter.WriteInt32(trophies, writer);
      }
    }
    {
      global::Protos.AllyStatus status = value.Status;
      // ALLIED is the value left out here, the way zero is left out for the numbers. Every other
      // status is written with its wire number.
      if(status != global::Protos.AllyStatus.ALLIED)
      {
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(6, global::ProtoBuf.WireType.Variant, writer);
        // REQUESTEXPIRED goes out as 30 03: the field 6 varint tag, then wire number 3.
        switch(status)
        {
          case global::Protos.AllyStatus.ALLIED: global::ProtoBuf.ProtoWriter.WriteInt32(0, writer); break;
          case global::Protos.AllyStatus.REQUESTSENT: global::ProtoBuf.ProtoWriter.WriteInt32(1, writer); break;
          case global::Protos.AllyStatus.REQUESTRECEIVED: global::ProtoBuf.ProtoWriter.WriteInt32(2, writer); break;
          case global::Protos.AllyStatus.REQUESTEXPIRED: global::ProtoBuf.ProtoWriter.WriteInt32(3, writer); break;
          default: global::ProtoBuf.ProtoWriter.ThrowEnumException(writer, status); break;
        }
      }
    }
    global::ProtoBuf.ProtoWriter.AppendExtensionData(value, writer);
  }

  /// <summary>
  /// Decodes an Ally. Field 6 maps wire numbers 0 to 3 back to AllyStatus and throws on any other
  /// number.
  /// </summary>
  private static global::Protos.Ally Read(global::Protos.Ally value, global::ProtoBuf.ProtoReader reader)
  {
    int field;
    while ((field = reader.ReadFieldHeader()) > 0)
    {
      if (value == null) { value = new global::Protos.Ally(); global::ProtoBuf.ProtoReader.NoteObject(value, reader); }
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
          value.AllyCode = item;
          break;
        }
        case 3:
        {
          string item = reader.ReadString();
          if (item != null) value.Name = item;
          break;
        }
        case 4:
        {
          int item = reader.ReadInt32();
          value.Level = item;
          break;
        }
        case 5:
        {
          int item = reader.ReadInt32();
          value.Trophies = item;
          break;
        }
        case 6:
        {
          // If field 6 is absent, as it is for an ally written with ALLIED, Status keeps whatever
          // the new object holds.
          int wire = reader.ReadInt32();
          switch(wire)
          {
            case 0: value.Status = global::Protos.AllyStatus.ALLIED; break;
            case 1: value.Status = global::Protos.AllyStatus.REQUESTSENT; break;
            case 2: value.Status = global::Protos.AllyStatus.REQUESTRECEIVED; break;
            case 3: value.Status = global::Protos.AllyStatus.REQUESTEXPIRED; break;
            default: reader.ThrowEnumException(typeof(global::Protos.AllyStatus), wire); break;
          }
          break;
        }
        default:
          reader.AppendExtensionData(value);
          break;
      }
    }
    if (value == null) { value = new global::Protos.Ally(); global::ProtoBuf.ProtoReader.NoteObject(value, reader); }
    return value;
  }

  /// <summary>
  /// Encodes an AllyChangeRequest with its AllyId under field 1. An empty or null id writes no
  /// field 1 at all.
  /// </summary>
  private static void Write(global::Protos.AllyChangeRequest value, global::ProtoBuf.ProtoWriter writer)
  {
    if((object)value.GetType() != typeof(global::Protos.AllyChangeRequest))
      ThrowUnexpectedSubtype(typeof(global::Protos.AllyChangeRequest), value.GetType());
    {
      string allyId = value.AllyId;
      if(allyId != null && allyId != "")
      {
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, writer);
        global::ProtoBuf.ProtoWriter.WriteString(allyId, writer);
      }
    }
    global::ProtoBuf.ProtoWriter.AppendExtensionData(value, writer);
  }

  /// <summary>
  /// Decodes an AllyChangeRequest. Any field other than 1 is kept as extension data.
  /// </summary>
  private static global::Protos.AllyChangeRequest Read(global::Protos.AllyChangeRequest value, global::ProtoBuf.ProtoReader reader)
  {
    int field;
    while ((field = reader.ReadFieldHeader()) > 0)
    {
      if (value == null) { value = new global::Protos.AllyChangeRequest(); global::ProtoBuf.ProtoReader.NoteObject(value, reader); }
      switch (field)
      {
        case 1:
        {
          string item = reader.ReadString();
          if (item != null) value.AllyId = item;
          break;
        }
        default:
          reader.AppendExtensionData(value);
          break;
      }
    }
    if (value == null) { value = new global::Protos.AllyChangeRequest(); global::ProtoBuf.ProtoReader.NoteObject(value, reader); }
    return value;
  }

  /// <summary>
  /// Encodes an AllyChangeResponse. The Ally and the Award are single sub-messages under fields 1
  /// and 2, followed by each GalleryEntry under field 3.
  /// </summary>
  private static void Write(global::Protos.AllyChangeResponse value, global::ProtoBuf.ProtoWriter writer)
  {
    if((object)value.GetType() != typeof(global::Protos.AllyChangeResponse))
      ThrowUnexpectedSubtype(typeof(global::Protos.AllyChangeResponse), value.GetType());
    {
      global::Protos.Ally ally = value.Ally;
      if(ally != null)
      {
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, writer);
        global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoWriter.StartSubItem(ally, writer);
        Write(ally, writer);
        global::ProtoBuf.ProtoWriter.EndSubItem(token, writer);
      }
    }
    {
      global::Protos.InventoryDelta award = value.Award;
      if(award != null)
      {
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.String, writer);
        global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoWriter.StartSubItem(award, writer);
        Write(award, writer);
        global::ProtoBuf.ProtoWriter.EndSubItem(token, writer);
      }
    }
    {
      global::System.Collections.Generic.List<global::Protos.GalleryEntry> list = value.GalleryEntry;
      if(list != null)
      {
        foreach (global::Protos.GalleryEntry item in list)
        {
          global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.String, writer);
          global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoWriter.StartSubItem(item, writer);
          Write(item, writer);
          global::ProtoBuf.ProtoWriter.EndSubItem(token, writer);
        }
      }
    }
    global::ProtoBuf.ProtoWriter.AppendExtensionData(value, writer);
  }

  private static global::Protos.AllyChangeResponse Read(global::Protos.AllyChangeResponse value, global::ProtoBuf.ProtoReader reader)
  {
    int field;
    while ((field = reader.ReadFieldHeader()) > 0)
    {
      if (value == null) { value = new global::Protos.AllyChangeResponse(); global::ProtoBuf.ProtoReader.NoteObject(value, reader); }
      switch (field)
      {
        case 1:
        {
          global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoReader.StartSubItem(reader);
          // Passing value.Ally merges a repeated field 1 into the same Ally. A later Name replaces
          // an earlier one, while fields that the later copy lacks stay as they were.
          global::Protos.Ally item = Read(value.Ally, reader);
          global::ProtoBuf.ProtoReader.EndSubItem(token, reader);
          if (item != null) value.Ally = item;
          break;
        }
        case 2:
        {
          global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoReader.StartSubItem(reader);
          global::Protos.InventoryDelta item = Read(value.Award, reader);
          global::ProtoBuf.ProtoReader.EndSubItem(token, reader);
          if (item != null) value.Award = item;
          break;
        }
        case 3:
        {
          int fieldNumber = reader.FieldNumber;
          do
          {
            global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoReader.StartSubItem(reader);
            global::Protos.GalleryEntry item = Read((global::Protos.GalleryEntry)null, reader);
            global::ProtoBuf.ProtoReader.EndSubItem(token, reader);
            // Unlike fields 1 and 2, each field-3 record becomes a new list element.
            value.GalleryEntry.Add(item);
          }
          while (reader.TryReadFieldHeader(fieldNumber));
          break;
        }
        default:
          reader.AppendExtensionData(value);
          break;
      }
    }
    if (value == null) { value = new global::Protos.AllyChangeResponse(); global::ProtoBuf.ProtoReader.NoteObject(value, reader); }
    return value;
  }

  /// <summary>
  /// Encodes an AllyList: each Ally under field 1, then MaxSize under field 2 when it is not zero.
  /// </summary>
  private static void Write(global::Protos.AllyList value, global::ProtoBuf.ProtoWriter writer)
  {
    if((object)value.GetType() != typeof(global::Protos.AllyList))
      ThrowUnexpectedSubtype(typeof(global::Protos.AllyList), value.GetType());
    {
      global::System.Collections.Generic.List<global::Protos.Ally> list = value.Ally;
      if(list != null)
      {
        foreach (global::Protos.Ally item in list)
        {
          global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, writer);
          global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoWriter.StartSubItem(item, writer);
          Write(item, writer);
          global::ProtoBuf.ProtoWriter.EndSubItem(token, writer);
        }
      }
    }
    {
      int maxSize = value.MaxSize;
      if(maxSize != default(int))
      {
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Variant, writer);
        // A MaxSize of 50 goes out as 10 32 (field 2 varint tag, then 50).
        global::ProtoBuf.ProtoWriter.WriteInt32(maxSize, writer);
      }
    }
    global::ProtoBuf.ProtoWriter.AppendExtensionData(value, writer);
  }

  /// <summary>
  /// Decodes an AllyList. Ally entries are appended, and MaxSize takes the value of the last field
  /// 2 read.
  /// </summary>
  private static global::Protos.AllyList Read(global::Protos.AllyList value, global::ProtoBuf.ProtoReader reader)
  {
    int field;
    while ((field = reader.ReadFieldHeader()) > 0)
    {
      if (value == null) { value = new global::Protos.AllyList(); global::ProtoBuf.ProtoReader.NoteObject(value, reader); }
      switch (field)
      {
        case 1:
        {
          int fieldNumber = reader.FieldNumber;
          do
          {
            global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoReader.StartSubItem(reader);
            global::Protos.Ally item = Read((global::Protos.Ally)null, reader);
            global::ProtoBuf.ProtoReader.EndSubItem(token, reader);
            value.Ally.Add(item);
          }
          while (reader.TryReadFieldHeader(fieldNumber));
          break;
        }
        case 2:
        {
          int item = reader.ReadInt32();
          value.MaxSize = item;
          break;
        }
        default:
          reader.AppendExtensionData(value);
          break;
      }
    }
    if (value == null) { value = new global::Protos.AllyList(); global::ProtoBuf.ProtoReader.NoteObject(value, reader); }
    return value;
  }

  /// <summary>
  /// AllyListRequest has no fields of its own. Only the type check and any stored unknown fields
  /// run, so a request with no extension data encodes to zero bytes.
  /// </summary>
  private static void Write(global::Protos.AllyListRequest value, global::ProtoBuf.ProtoWriter writer)
  {
    if((object)value.GetType() != typeof(global::Protos.AllyListRequest))
      ThrowUnexpectedSubtype(typeof(global::Protos.AllyListRequest), value.GetType());
    global::ProtoBuf.ProtoWriter.AppendExtensionData(value, writer);
  }

  /// <summary>
  /// Decodes an AllyListRequest. Whatever fields it carries are all kept as extension data, and a
  /// new object is returned even for empty input.
  /// </summary>
  private static global::Protos.AllyListRequest Read(global::Protos.AllyListRequest value, global::ProtoBuf.ProtoReader reader)
  {
    int field;
    while ((field = reader.ReadFieldHeader()) > 0)
    {
      if (value == null) { value = new global::Protos.AllyListRequest(); global::ProtoBuf.ProtoReader.NoteObject(value, reader); }
      switch (field)
      {
        // With no cases, every field lands here.
        default:
          reader.AppendExtensionData(value);
          break;
      }
    }
    if (value == null) { value = new global::Protos.AllyListRequest(); global::ProtoBuf.ProtoReader.NoteObject(value, reader); }
    return value;
  }

  /// <summary>
  /// Encodes an AllyListResponse holding one AllyList sub-message under field 1. The list nests
  /// again inside it, so each Ally is a sub-message within a sub-message.
  /// </summary>
  private static void Write(global::Protos.AllyListResponse value, global::ProtoBuf.ProtoWriter writer)
  {
    if((object)value.GetType() != typeof(global::Protos.AllyListResponse))
      ThrowUnexpectedSubtype(typeof(global::Protos.AllyListResponse), value.GetType());
    {
      global::Protos.AllyList allyList = value.AllyList;
      if(allyList != null)
      {
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, writer);
        global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoWriter.StartSubItem(allyList, writer);
        Write(allyList, writer);
        global::ProtoBuf.ProtoWriter.EndSubItem(token, writer);
      }
    }
    global::ProtoBuf.ProtoWriter.AppendExtensionData(value, writer);
  }

  private static global::Protos.AllyListResponse Read(global::Protos.AllyListResponse value, global::ProtoBuf.ProtoReader reader)
  {
    int field;
    while ((field = reader.ReadFieldHeader()) > 0)
    {
      if (value == null) { value = new global::Protos.AllyListResponse(); global::ProtoBuf.ProtoReader.NoteObject(value, reader); }
      switch (field)
      {
        case 1:
        {
          global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoReader.StartSubItem(reader);
          global::Protos.AllyList item = Read(value.AllyList, reader);
          global::ProtoBuf.ProtoReader.EndSubItem(token, reader);
          // A repeated field 1 merges into the AllyList already read, so its Ally entries are
          // appended to the first list's entries.
          if (item != null) value.AllyList = item;
          break;
        }
        default:
          reader.AppendExtensionData(value);
          break;
      }
    }
    if (value == null) { value = new global::Protos.AllyListResponse(); global::ProtoBuf.ProtoReader.NoteObject(value, reader); }
    return value;
  }

  /// <summary>
  /// Encodes an ApplyRunesRequest: Rune entries under field 1, RuneToDelete entries under field 2,
  /// and SquadIndex under field 3. The two lists hold the same type and are told apart only by
  /// field number.
  /// </summary>
  private static void Write(global::Protos.ApplyRunesRequest value, global::ProtoBuf.ProtoWriter writer)
  {
    if((object)value.GetType() != typeof(global::Protos.ApplyRunesRequest))
      ThrowUnexpectedSubtype(typeof(global::Protos.ApplyRunesRequest), value.GetType());
    {
      global::System.Collections.Generic.List<global::Protos.Rune> list = value.Rune;
      if(list != null)
      {
        foreach (global::Protos.Rune item in list)
        {
          global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, writer);
          global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoWriter.StartSubItem(item, writer);
          Write(item, writer);
          global::ProtoBuf.ProtoWriter.EndSubItem(token, writer);
        }
      }
    }
    {
      global::System.Collections.Generic.List<global::Protos.Rune> list = value.RuneToDelete;
      if(list != null)
      {
        foreach (global::Protos.Rune item in list)
        {
          global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.String, writer);
          global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoWriter.StartSubItem(item, writer);
          Write(item, writer);
          global::ProtoBuf.ProtoWriter.EndSubItem(token, writer);
        }
      }
    }
    {
      int squadIndex = value.SquadIndex;
      // Squad index 0 is not written, so a reader cannot tell index 0 from an index never set.
      // Both come back as the new object's initial value.
      if(squadIndex != default(int))
      {
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.Variant, writer);
        global::ProtoBuf.ProtoWriter.WriteInt32(squadIndex, writer);
      }
    }
    global::ProtoBuf.ProtoWriter.AppendExtensionData(value, writer);
  }

  /// <summary>
  /// Decodes an ApplyRunesRequest. A Rune under field 1 goes to Rune and one under field 2 goes to
  /// RuneToDelete, so swapping the case numbers would swap the lists.
  /// </summary>
  private static global::Protos.ApplyRunesRequest Read(global::Protos.ApplyRunesRequest value, global::ProtoBuf.ProtoReader reader)
  {
    int field;
    while ((field = reader.ReadFieldHeader()) > 0)
    {
      if (value == null) { value = new global::Protos.ApplyRunesRequest(); global::ProtoBuf.ProtoReader.NoteObject(value, reader); }
      switch (field)
      {
        case 1:
        {
          int fieldNumber = reader.FieldNumber;
          do
          {
            global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoReader.StartSubItem(reader);
            global::Protos.Rune item = Read((global::Protos.Rune)null, reader);
            global::ProtoBuf.ProtoReader.EndSubItem(token, reader);
            value.Rune.Add(item);
          }
          while (reader.TryReadFieldHeader(fieldNumber));
          break;
        }
        case 2:
        {
          int fieldNumber = reader.FieldNumber;
          do
          {
            global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoReader.StartSubItem(reader);
            global::Protos.Rune item = Read((global::Protos.Rune)null, reader);
            global::ProtoBuf.ProtoReader.EndSubItem(token, reader);
            value.RuneToDelete.Add(item);
          }
          while (reader.TryReadFieldHeader(fieldNumber));
          break;
        }
        case 3:
        {
          int item = reader.ReadInt32();
          value.SquadIndex = item;
          break;
        }
        default:
          reader.AppendExtensionData(value);
          break;
      }
    }
    if (value == null) { value = new global::Protos.ApplyRunesRequest(); global::ProtoBuf.ProtoReader.NoteObject(value, reader); }
    return value;
  }

  /// <summary>
  /// Encodes an ApplyRunesResponse: each Rune under field 1 and each Achievement under field 2, in
  /// list order.
  /// </summary>
  private static void Write(global::Protos.ApplyRunesResponse value, global::ProtoBuf.ProtoWriter writer)
  {
    if((object)value.GetType() != typeof(global::Protos.ApplyRunesResponse))
      ThrowUnexpectedSubtype(typeof(global::Protos.ApplyRunesResponse), value.GetType());
    {
      global::System.Collections.Generic.List<global::Protos.Rune> list = value.Rune;
      if(list != null)
      {
        foreach (global::Protos.Rune item in list)
        {
          global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, writer);
          global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoWriter.StartSubItem(item, writer);
          Write(item, writer);
          global::ProtoBuf.ProtoWriter.EndSubItem(token, writer);
        }
      }
    }
    {
      global::System.Collections.Generic.List<global::Protos.Achievement> list = value.Achievement;
      if(list != null)
      {
        foreach (global::Protos.Achievement item in list)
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

  /// <summary>
  /// Decodes an ApplyRunesResponse, appending to the Rune and Achievement lists in the order the
  /// records arrive.
  /// </summary>
  private static global::Protos.ApplyRunesResponse Read(global::Protos.ApplyRunesResponse value, global::ProtoBuf.ProtoReader reader)
  {
    int field;
    while ((field = reader.ReadFieldHeader()) > 0)
    {
      if (value == null) { value = new global::Protos.ApplyRunesResponse(); global::ProtoBuf.ProtoReader.NoteObject(value, reader); }
      switch (field)
      {
        case 1:
        {
          int fieldNumber = reader.FieldNumber;
          do
          {
            global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoReader.StartSubItem(reader);
            global::Protos.Rune item = Read((global::Protos.Rune)null, reader);
            global::ProtoBuf.ProtoReader.EndSubItem(token, reader);
            value.Rune.Add(item);
          }
          while (reader.TryReadFieldHeader(fieldNumber));
          break;
        }
        case 2:
        {
          int fieldNumber = reader.FieldNumber;
          do
          {
            global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoReader.StartSubItem(reader);
            global::Protos.Achievement item = Read((global::Protos.Achievement)null, reader);
            global::ProtoBuf.ProtoReader.EndSubItem(token, reader);
            value.Achievement.Add(item);
          }
          while (reader.TryReadFieldHeader(fieldNumber));
          break;
        }
        default:
          reader.AppendExtensionData(value);
          break;
      }
    }
    if (value == null) { value = new global::Protos.ApplyRunesResponse(); global::ProtoBuf.ProtoReader.NoteObject(value, reader); }
    return value;
  }

  /// <summary>
  /// Encodes an ArchetypeDef: its Id under field 1 and each ArchetypeSlot under field 2 as a
  /// sub-message.
  /// </summary>
  private static void Write(global::Protos.ArchetypeDef value, global::ProtoBuf.ProtoWriter writer)
  {
    if((object)value.GetType() != typeof(global::Protos.ArchetypeDef))
      ThrowUnexpectedSubtype(typeof(global::Protos.ArchetypeDef), value.GetType());
    {
      string id = value.Id;
      if(id != null && id != "")
      {
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, writer);
        global::ProtoBuf.ProtoWriter.WriteString(id, writer);
      }
    }
    {
      global::System.Collections.Generic.List<global::Protos.ArchetypeSlot> list = value.Slot;
      if(list != null)
      {
        foreach (global::Protos.ArchetypeSlot item in list)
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

  /// <summary>
  /// Decodes an ArchetypeDef. Slots are appended in arrival order, which is the list order that
  /// Write gives them, so slot positions survive a round trip.
  /// </summary>
  private static global::Protos.ArchetypeDef Read(global::Protos.ArchetypeDef value, global::ProtoBuf.ProtoReader reader)
  {
    int field;
    while ((field = reader.ReadFieldHeader()) > 0)
    {
      if (value == null) { value = new global::Protos.ArchetypeDef(); global::ProtoBuf.ProtoReader.NoteObject(value, reader); }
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
          int fieldNumber = reader.FieldNumber;
          do
          {
            global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoReader.StartSubItem(reader);
            global::Protos.ArchetypeSlot item = Read((global::Protos.ArchetypeSlot)null, reader);
            global::ProtoBuf.ProtoReader.EndSubItem(token, reader);
            value.Slot.Add(item);
          }
          while (reader.TryReadFieldHeader(fieldNumber));
          break;
        }
        default:
          reader.AppendExtensionData(value);
          break;
      }
    }
    if (value == null) { value = new global::Protos.ArchetypeDef(); global::ProtoBuf.ProtoReader.NoteObject(value, reader); }
    return value;
  }

  /// <summary>
  /// Encodes an ArchetypeSlot: TargetAttribute as a varint under field 1 and Value as a four-byte
  /// float under field 2.
  /// </summary>
  private static void Write(global::Protos.ArchetypeSlot value, global::ProtoBuf.ProtoWriter writer)
  {
    if((object)value.GetType() != typeof(global::Protos.ArchetypeSlot))
      ThrowUnexpectedSubtype(typeof(global::Protos.ArchetypeSlot), value.GetType());
    {
      int targetAttribute = value.TargetAttribute;
      if(targetAttribute != default(int))
      {
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, writer);
        global::ProtoBuf.ProtoWriter.WriteInt32(targetAttribute, writer);
      }
    }
    {
      float slotValue = value.Value;
      // 0f and -0f both equal the default and are left out. NaN is unequal to everything and is
      // therefore written.
      if(slotValue != default(float))
      {
        // Fixed32 makes the tag 0x15, followed by the float's four bytes in little-endian order. A
        // Value of 1.0 writes 15 00 00 80 3F.
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Fixed32, writer);
        global::ProtoBuf.ProtoWriter.WriteSingle(slotValue, writer);
      }
    }
    global::ProtoBuf.ProtoWriter.AppendExtensionData(value, writer);
  }

  /// <summary>
  /// Decodes an ArchetypeSlot, setting TargetAttribute and Value straight from the reader; a
  /// repeated field keeps its last value.
  /// </summary>
  private static global::Protos.ArchetypeSlot Read(global::Protos.ArchetypeSlot value, global::ProtoBuf.ProtoReader reader)
  {
    int field;
    while ((field = reader.ReadFieldHeader()) > 0)
    {
      if (value == null) { value = new global::Protos.ArchetypeSlot(); global::ProtoBuf.ProtoReader.NoteObject(value, reader); }
      switch (field)
      {
        case 1:
        {
          int item = reader.ReadInt32();
          value.TargetAttribute = item;
          break;
        }
        case 2:
        {
          float item = reader.ReadSingle();
          value.Value = item;
          break;
        }
        default:
          reader.AppendExtensionData(value);
          break;
      }
    }
    if (value == null) { value = new global::Protos.ArchetypeSlot(); global::ProtoBuf.ProtoReader.NoteObject(value, reader); }
    return value;
  }

  /// <summary>
  /// Encodes an AssignGearRequest: UnitId under field 1 and GearId under field 2, each left out
  /// when null or empty.
  /// </summary>
  private static void Write(global::Protos.AssignGearRequest value, global::ProtoBuf.ProtoWriter writer)
  {
    if((object)value.GetType() != typeof(global::Protos.AssignGearRequest))
      ThrowUnexpectedSubtype(typeof(global::Protos.AssignGearRequest), value.GetType());
    {
      string unitId = value.UnitId;
      if(unitId != null && unitId != "")
      {
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, writer);
        global::ProtoBuf.ProtoWriter.WriteString(unitId, writer);
      }
    }
    {
      string gearId = value.GearId;
      if(gearId != null && gearId != "")
      {
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.String, writer);
        global::ProtoBuf.ProtoWriter.WriteString(gearId, writer);
      }
    }
    global::ProtoBuf.ProtoWriter.AppendExtensionData(value, writer);
  }

  /// <summary>
  /// Decodes an AssignGearRequest. Either id may be missing, and a missing id leaves that property
  /// as the new object holds it.
  /// </summary>
  private static global::Protos.AssignGearRequest Read(global::Protos.AssignGearRequest value, global::ProtoBuf.ProtoReader reader)
  {
    int field;
    while ((field = reader.ReadFieldHeader()) > 0)
    {
      if (value == null) { value = new global::Protos.AssignGearRequest(); global::ProtoBuf.ProtoReader.NoteObject(value, reader); }
      switch (field)
      {
        case 1:
        {
          string item = reader.ReadString();
          if (item != null) value.UnitId = item;
          break;
        }
        case 2:
        {
          string item = reader.ReadString();
          if (item != null) value.GearId = item;
          break;
        }
        default:
          reader.AppendExtensionData(value);
          break;
      }
    }
    if (value == null) { value = new global::Protos.AssignGearRequest(); global::ProtoBuf.ProtoReader.NoteObject(value, reader); }
    return value;
  }

  /// <summary>
  /// Encodes an AssignGearResponse: the GearResponseCode, always written, under field 1; the Unit
  /// under field 2; and GearUsed under field 3.
  /// </summary>
  private static void Write(global::Protos.AssignGearResponse value, global::ProtoBuf.ProtoWriter writer)
  {
    if((object)value.GetType() != typeof(global::Protos.AssignGearResponse))
      ThrowUnexpectedSubtype(typeof(global::Protos.AssignGearResponse), value.GetType());
    {
      global::Protos.GearResponseCode responseCode = value.ResponseCode;
      // As with the guild codes, field 1 is written even for GRCSUCCESS, as 08 00.
      // GRCDEFENDERAURASCANNOTSTACK is written as 08 07.
      global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, writer);
      switch(responseCode)
      {
        case global::Protos.GearResponseCode.GRCSUCCESS: global::ProtoBuf.ProtoWriter.WriteInt32(0, writer); break;
        case global::Protos.GearResponseCode.GRCGEARDEFINITIONNOTFOUND: global::ProtoBuf.ProtoWriter.WriteInt32(1, writer); break;
        case global::Protos.GearResponseCode.GRCGEARIDMISSING: global::ProtoBuf.ProtoWriter.WriteInt32(2, writer); break;
        case global::Protos.GearResponseCode.GRCINVALIDUNITID: global::ProtoBuf.ProtoWriter.WriteInt32(3, writer); break;
        case global::Protos.GearResponseCode.GRCINVALIDGEARSLOT: global::ProtoBuf.ProtoWriter.WriteInt32(4, writer); break;
        case global::Protos.GearResponseCode.GRCGEARCATEGORYEXCLUSION: global::ProtoBuf.ProtoWriter.WriteInt32(5, writer); break;
        case global::Protos.GearResponseCode.GRCDUPLICATEGEARNOTALLOWED: global::ProtoBuf.ProtoWriter.WriteInt32(6, writer); break;
        case global::Protos.GearResponseCode.GRCDEFENDERAURASCANNOTSTACK: global::ProtoBuf.ProtoWriter.WriteInt32(7, writer); break;
        default: global::ProtoBuf.ProtoWriter.ThrowEnumException(writer, responseCode); break;
      }
    }
    {
      global::Protos.Unit unit = value.Unit;
      if(unit != null)
      {
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.String, writer);
        global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoWriter.StartSubItem(unit, writer);
        Write(unit, writer);
        global::ProtoBuf.ProtoWriter.EndSubItem(token, writer);
      }
    }
    {
      string gearUsed = value.GearUsed;
      if(gearUsed != null && gearUsed != "")
      {
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.String, writer);
        global::ProtoBuf.ProtoWriter.WriteString(gearUsed, writer);
      }
    }
    global::ProtoBuf.ProtoWriter.AppendExtensionData(value, writer);
  }

  /// <summary>
  /// Decodes an AssignGearResponse. Wire numbers 0 to 7 map to GearResponseCode, and any other
  /// number throws.
  /// </summary>
  private static global::Protos.AssignGearResponse Read(global::Protos.AssignGearResponse value, global::ProtoBuf.ProtoReader reader)
  {
    int field;
    while ((field = reader.ReadFieldHeader()) > 0)
    {
      if (value == null) { value = new global::Protos.AssignGearResponse(); global::ProtoBuf.ProtoReader.NoteObject(value, reader); }
      switch (field)
      {
        case 1:
        {
          int wire = reader.ReadInt32();
          switch(wire)
          {
            case 0: value.ResponseCode = global::Protos.GearResponseCode.GRCSUCCESS; break;
            case 1: value.ResponseCode = global::Protos.GearResponseCode.GRCGEARDEFINITIONNOTFOUND; break;
            case 2: value.ResponseCode = global::Protos.GearResponseCode.GRCGEARIDMISSING; break;
            case 3: value.ResponseCode = global::Protos.GearResponseCode.GRCINVALIDUNITID; break;
            case 4: value.ResponseCode = global::Protos.GearResponseCode.GRCINVALIDGEARSLOT; break;
            case 5: value.ResponseCode = global::Protos.GearResponseCode.GRCGEARCATEGORYEXCLUSION; break;
            case 6: value.ResponseCode = global::Protos.GearResponseCode.GRCDUPLICATEGEARNOTALLOWED; break;
            case 7: value.ResponseCode = global::Protos.GearResponseCode.GRCDEFENDERAURASCANNOTSTACK; break;
            default: reader.ThrowEnumException(typeof(global::Protos.GearResponseCode), wire); break;
          }
          break;
        }
        case 2:
        {
          global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoReader.StartSubItem(reader);
          // A second field 2 merges into the Unit read from the first.
          global::Protos.Unit item = Read(value.Unit, reader);
          global::ProtoBuf.ProtoReader.EndSubItem(token, reader);
          if (item != null) value.Unit = item;
          break;
        }
        case 3:
        {
          string item = reader.ReadString();
          if (item != null) value.GearUsed = item;
          break;
        }
        default:
          reader.AppendExtensionData(value);
          break;
      }
    }
    if (value == null) { value = new global::Protos.AssignGearResponse(); global::ProtoBuf.ProtoReader.NoteObject(value, reader); }
    return value;
  }

  /// <summary>
  /// Encodes an AttackRange: StartInclusive, EndInclusive, AbsoluteRange and RelativeRange as
  /// varints under fields 1 to 4, each left out when zero.
  /// </summary>
  private static void Write(global::Protos.AttackRange value, global::ProtoBuf.ProtoWriter writer)
  {
    if((object)value.GetType() != typeof(global::Protos.AttackRange))
      ThrowUnexpectedSubtype(typeof(global::Protos.AttackRange), value.GetType());
    {
      int startInclusive = value.StartInclusive;
      // A range starting at 0 has no field 1 at all. A range from 2 to 5 writes 08 02 10 05.
      if(startInclusive != default(int))
      {
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, writer);
        global::ProtoBuf.ProtoWriter.WriteInt32(startInclusive, writer);
      }
    }
    {
      int endInclusive = value.EndInclusive;
      // Negative bounds are sign-extended to 64 bits by WriteInt32, so each takes a ten-byte
      // varint.
      if(endInclusive != default(int))
      {
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Variant, writer);
        global::ProtoBuf.ProtoWriter.WriteInt32(endInclusive, writer);
      }
    }
    {
      int absoluteRange = value.AbsoluteRange;
      if(absoluteRange != default(int))
      {
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.Variant, writer);
        global::ProtoBuf.ProtoWriter.WriteInt32(absoluteRange, writer);
      }
    }
    {
      int relativeRange = value.RelativeRange;
      if(relativeRange != default(int))
      {
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(4, global::ProtoBuf.WireType.Variant, writer);
        global::ProtoBuf.ProtoWriter.WriteInt32(relativeRange, writer);
      }
    }
    global::ProtoBuf.ProtoWriter.AppendExtensionData(value, writer);
  }

  /// <summary>
  /// Decodes an AttackRange. Each of the four fields is set directly, and a field read twice keeps
  /// its last value.
  /// </summary>
  private static global::Protos.AttackRange Read(global::Protos.AttackRange value, global::ProtoBuf.ProtoReader reader)
  {
    int field;
    while ((field = reader.ReadFieldHeader()) > 0)
    {
      if (value == null) { value = new global::Protos.AttackRange(); global::ProtoBuf.ProtoReader.NoteObject(value, reader); }
      switch (field)
      {
        case 1:
        {
          int item = reader.ReadInt32();
          value.StartInclusive = item;
          break;
        }
        case 2:
        {
          int item = reader.ReadInt32();
          value.EndInclusive = item;
          break;
        }
        case 3:
        {
          int item = reader.ReadInt32();
          value.AbsoluteRange = item;
          break;
        }
        case 4:
        {
          int item = reader.ReadInt32();
          value.RelativeRange = item;
          break;
        }
        default:
          reader.AppendExtensionData(value);
          break;
      }
    }
    if (value == null) { value = new global::Protos.AttackRange(); global::ProtoBuf.ProtoReader.NoteObject(value, reader); }
    return value;
  }

  /// <summary>
  /// Encodes an AuthFacebookRequest: strings under fields 1 to 3 and 5 to 9, and the BindOption
  /// enum under field 4.
  /// </summary>
  private static void Write(global::Protos.AuthFacebookRequest value, global::ProtoBuf.ProtoWriter writer)
  {
    if((object)value.GetType() != typeof(global::Protos.AuthFacebookRequest))
      ThrowUnexpectedSubtype(typeof(global::Protos.AuthFacebookRequest), value.GetType());
    {
      string oauthToken = value.OauthToken;
      if(oauthToken != null && oauthToken != "")
      {
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, writer);
        global::ProtoBuf.ProtoWriter.WriteString(oauthToken, writer);
      }
    }
    {
      string devicePlatform = value.DevicePlatform;
      if(devicePlatform != null && devicePlatform != "")
      {
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.String, writer);
        global::ProtoBuf.ProtoWriter.WriteString(devicePlatform, writer);
      }
    }
    {
      string language = value.Language;
      if(language != null && language != "")
      {
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.String, writer);
        global::ProtoBuf.ProtoWriter.WriteString(language, writer);
      }
    }
    {
      global::Protos.BindOption bindOption = value.BindOption;
      // BINDOPTIONNULL is the value left out here, even though its wire number is 2. BIND, with
      // wire number 0, is still written, as 20 00.
      if(bindOption != global::Protos.BindOption.BINDOPTIONNULL)
      {
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(4, global::ProtoBuf.WireType.Variant, writer);
        // DONTBIND writes 20 01: the field 4 varint tag, then its wire number.
        switch(bindOption)
        {
          case global::Protos.BindOption.BIND: global::ProtoBuf.ProtoWriter.WriteInt32(0, writer); break;
          case global::Protos.BindOption.DONTBIND: global::ProtoBuf.ProtoWriter.WriteInt32(1, writer); break;
          case global::Protos.BindOption.BINDOPTIONNULL: global::ProtoBuf.ProtoWriter.WriteInt32(2, writer); break;
          default: global::ProtoBuf.ProtoWriter.ThrowEnumException(writer, bindOption); break;
        }
      }
    }
    {
      string bundleId = value.BundleId;
      if(bundleId != null && bundleId != "")
      {
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(5, global::ProtoBuf.WireType.String, writer);
        global::ProtoBuf.ProtoWriter.WriteString(bundleId, writer);
      }
    }
    {
      string playerName = value.PlayerName;
      if(playerName != null && playerName != "")
      {
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(6, global::ProtoBuf.WireType.String, writer);
        global::ProtoBuf.ProtoWriter.WriteString(playerName, writer);
      }
    }
    {
      string guestId = value.GuestId;
      if(guestId != null && guestId != "")
      {
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(7, global::ProtoBuf.WireType.String, writer);
        global::ProtoBuf.ProtoWriter.WriteString(guestId, writer);
      }
    }
    {
      string region = value.Region;
      if(region != null && region != "")
      {
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(8, global::ProtoBuf.WireType.String, writer);
        global::ProtoBuf.ProtoWriter.WriteString(region, writer);
      }
    }
    {
      string synergyId = value.SynergyId;
      if(synergyId != null && synergyId != "")
      {
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(9, global::ProtoBuf.WireType.String, writer);
        global::ProtoBuf.ProtoWriter.WriteString(synergyId, writer);
      }
    }
    // Extension data from an earlier read follows field 9.
    global::ProtoBuf.ProtoWriter.AppendExtensionData(value, writer);
  }

  /// <summary>
  /// Decodes an AuthGoogleRequest with eleven known fields: strings under 1 to 3 and 5 to 11, and
  /// the BindOption enum under 4.
  /// </summary>
  private static global::Protos.AuthGoogleRequest Read(global::Protos.AuthGoogleRequest value, global::ProtoBuf.ProtoReader reader)
  {
    int field;
    while ((field = reader.ReadFieldHeader()) > 0)
    {
      if (value == null) { value = new global::Protos.AuthGoogleRequest(); global::ProtoBuf.ProtoReader.NoteObject(value, reader); }
      switch (field)
      {
        case 1:
        {
          string item = reader.ReadString();
          if (item != null) value.OauthToken = item;
          break;
        }
        case 2:
        {
          string item = reader.ReadString();
          if (item != null) value.DevicePlatform = item;
          break;
        }
        case 3:
        {
          string item = reader.ReadString();
          if (item != null) value.Language = item;
          break;
        }
        case 4:
        {
          // Maps wire numbers 0, 1 and 2 to BIND, DONTBIND and BINDOPTIONNULL. A message that
          // carries 20 02 therefore sets BINDOPTIONNULL explicitly, and any other number throws.
          int wire = reader.ReadInt32();
          switch(wire)
          {
            case 0: value.BindOption = global::Protos.BindOption.BIND; break;
            case 1: value.BindOption = global::Protos.BindOption.DONTBIND; break;
            case 2: value.BindOption = global::Protos.BindOption.BINDOPTIONNULL; break;
            default: reader.ThrowEnumException(typeof(global::Protos.BindOption), wire); break;
          }
          break;
        }
        case 5:
        {
          string item = reader.ReadString();
          if (item != null) value.BundleId = item;
          break;
        }
        case 6:
        {
          string item = reader.ReadString();
          if (item != null) value.PlayerName = item;
          break;
        }
        case 7:
        {
          string item = reader.ReadString();
          if (item != null) value.GuestId = item;
          break;
        }
        case 8:
        {
          string item = reader.ReadString();
          if (item != null) value.Region = item;
          break;
        }
        case 9:
        {
          string item = reader.ReadString();
          // On this type, field 9 sets FacebookAccessToken, field 10 carries SynergyId and field
          // 11 carries AuthCode.
          if (item != null) value.FacebookAccessToken = item;
          break;
        }
        case 10:
        {
          string item = reader.ReadString();
          if (item != null) value.SynergyId = item;
          break;
        }
        case 11:
        {
          string item = reader.ReadString();
          if (item != null) value.AuthCode = item;
          break;
        }
        default:
          reader.AppendExtensionData(value);
          break;
      }
    }
    if (value == null) { value = new global::Protos.AuthGoogleRequest(); global::ProtoBuf.ProtoReader.NoteObject(value, reader); }
    return value;
  }

  /// <summary>
  /// Encodes an AuthGoogleResponse under fields 1 to 5: the AuthId and AuthToken strings, the
  /// BindChallenge flag, each ConflictingPlayer as a PlayerResponse sub-message, and the
  /// IsFirstFacebookLogin flag.
  /// </summary>
  private static void Write(global::Protos.AuthGoogleResponse value, global::ProtoBuf.ProtoWriter writer)
  {
    if((object)value.GetType() != typeof(global::Protos.AuthGoogleResponse))
      ThrowUnexpectedSubtype(typeof(global::Protos.AuthGoogleResponse), value.GetType());
    {
      string authId = value.AuthId;
      if(authId != null && authId != "")
      {
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, writer);
        global::ProtoBuf.ProtoWriter.WriteString(authId, writer);
      }
    }
    {
      string authToken = value.AuthToken;
      if(authToken != null && authToken != "")
      {
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.String, writer);
        global::ProtoBuf.ProtoWriter.WriteString(authToken, writer);
      }
    }
    {
      bool bindChallenge = value.BindChallenge;
      if(bindChallenge != default(bool))
      {
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.Variant, writer);
        global::ProtoBuf.ProtoWriter.WriteBoolean(bindChallenge, writer);
      }
    }
    {
      // Each conflicting player is a separate field-4 record with tag 0x22. A null or empty list
      // writes none.
      global::System.Collections.Generic.List<global::Protos.PlayerResponse> list = value.ConflictingPlayer;
      if(list != null)
      {
        foreach (global::Protos.PlayerResponse item in list)
        {
          global::ProtoBuf.ProtoWriter.WriteFieldHeader(4, global::ProtoBuf.WireType.String, writer);
          global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoWriter.StartSubItem(item, writer);
          Write(item, writer);
          global::ProtoBuf.ProtoWriter.EndSubItem(token, writer);
        }
      }
    }
    {
      bool isFirstFacebookLogin = value.IsFirstFacebookLogin;
      if(isFirstFacebookLogin != default(bool))
      {
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(5, global::ProtoBuf.WireType.Variant, writer);
        global::ProtoBuf.ProtoWriter.WriteBoolean(isFirstFacebookLogin, writer);
      }
    }
    global::ProtoBuf.ProtoWriter.AppendExtensionData(value, writer);
  }

  /// <summary>
  /// Decodes an AuthGoogleResponse. Conflicting players are appended, and the two flags are set
  /// straight from the reader.
  /// </summary>
  private static global::Protos.AuthGoogleResponse Read(global::Protos.AuthGoogleResponse value, global::ProtoBuf.ProtoReader reader)
  {
    int field;
    while ((field = reader.ReadFieldHeader()) > 0)
    {
      if (value == null) { value = new global::Protos.AuthGoogleResponse(); global::ProtoBuf.ProtoReader.NoteObject(value, reader); }
      switch (field)
      {
        case 1:
        {
          string item = reader.ReadString();
          if (item != null) value.AuthId = item;
          break;
        }
        case 2:
        {
          string item = reader.ReadString();
          if (item != null) value.AuthToken = item;
          break;
        }
        case 3:
        {
          bool item = reader.ReadBoolean();
          value.BindChallenge = item;
          break;
        }
        case 4:
        {
          int fieldNumber = reader.FieldNumber;
          do
          {
            global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoReader.StartSubItem(reader);
            global::Protos.PlayerResponse item = Read((global::Protos.PlayerResponse)null, reader);
            global::ProtoBuf.ProtoReader.EndSubItem(token, reader);
            // Because players are appended, decoding into an object that already lists players
            // adds to them.
            value.ConflictingPlayer.Add(item);
          }
          while (reader.TryReadFieldHeader(fieldNumber));
          break;
        }
        case 5:
        {
          bool item = reader.ReadBoolean();
          value.IsFirstFacebookLogin = item;
          break;
        }
        default:
          reader.AppendExtensionData(value);
          break;
      }
    }
    if (value == null) { value = new global::Protos.AuthGoogleResponse(); global::ProtoBuf.ProtoReader.NoteObject(value, reader); }
    return value;
  }

  /// <summary>
  /// Encodes an AuthGuestRequest: seven strings under fields 1 to 7, each left out when null or
  /// empty.
  /// </summary>
  private static void Write(global::Protos.AuthGuestRequest value, global::ProtoBuf.ProtoWriter writer)
  {
    if((object)value.GetType() != typeof(global::Protos.AuthGuestRequest))
      ThrowUnexpectedSubtype(typeof(global::Protos.AuthGuestRequest), value.GetType());
    {
      string uid = value.Uid;
      if(uid != null && uid != "")
      {
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, writer);
        global::ProtoBuf.ProtoWriter.WriteString(uid, writer);
      }
    }
    {
      string devicePlatform = value.DevicePlatform;
      if(devicePlatform != null && devicePlatform != "")
      {
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.String, writer);
        global::ProtoBuf.ProtoWriter.WriteString(devicePlatform, writer);
      }
    }
    {
      string language = value.Language;
      if(language != null && language != "")
      {
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.String, writer);
        global::ProtoBuf.ProtoWriter.WriteString(language, writer);
      }
    }
    {
      string bundleId = value.BundleId;
      if(bundleId != null && bundleId != "")
      {
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(4, global::ProtoBuf.WireType.String, writer);
        global::ProtoBuf.ProtoWriter.WriteString(bundleId, writer);
      }
    }
    {
      string playerName = value.PlayerName;
      if(playerName != null && playerName != "")
      {
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(5, global::ProtoBuf.WireType.String, writer);
        global::ProtoBuf.ProtoWriter.WriteString(playerName, writer);
      }
    }
    {
      string region = value.Region;
      if(region != null && region != "")
      {
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(6, global::ProtoBuf.WireType.String, writer);
        global::ProtoBuf.ProtoWriter.WriteString(region, writer);
      }
    }
    {
      string synergyId = value.SynergyId;
      if(synergyId != null && synergyId != "")
      {
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(7, global::ProtoBuf.WireType.String, writer);
        global::ProtoBuf.ProtoWriter.WriteString(synergyId, writer);
      }
    }
    global::ProtoBuf.ProtoWriter.AppendExtensionData(value, writer);
  }

  /// <summary>
  /// Decodes an AuthGuestRequest. Field n here sets the same property that Write puts under field
  /// n, for fields 1 to 7.
  /// </summary>
  private static global::Protos.AuthGuestRequest Read(global::Protos.AuthGuestRequest value, global::ProtoBuf.ProtoReader reader)
  {
    int field;
    while ((field = reader.ReadFieldHeader()) > 0)
    {
      if (value == null) { value = new global::Protos.AuthGuestRequest(); global::ProtoBuf.ProtoReader.NoteObject(value, reader); }
      switch (field)
      {
        case 1:
        {
          string item = reader.ReadString();
          if (item != null) value.Uid = item;
          break;
        }
        case 2:
        {
          string item = reader.ReadString();
          if (item != null) value.DevicePlatform = item;
          break;
        }
        case 3:
        {
          string item = reader.ReadString();
          if (item != null) value.Language = item;
          break;
        }
        case 4:
        {
          string item = reader.ReadString();
          if (item != null) value.BundleId = item;
          break;
        }
        case 5:
        {
          string item = reader.ReadString();
          if (item != null) value.PlayerName = item;
          break;
        }
        case 6:
        {
          string item = reader.ReadString();
          if (item != null) value.Region = item;
          break;
        }
        case 7:
        {
          string item = reader.ReadString();
          if (item != null) value.SynergyId = item;
          break;
        }
        default:
          reader.AppendExtensionData(value);
          break;
      }
    }
    if (value == null) { value = new global::Protos.AuthGuestRequest(); global::ProtoBuf.ProtoReader.NoteObject(value, reader); }
    return value;
  }

  /// <summary>
  /// Encodes an AuthGuestResponse: AuthId under field 1 and AuthToken under field 2.
  /// </summary>
  private static void Write(global::Protos.AuthGuestResponse value, global::ProtoBuf.ProtoWriter writer)
  {
    if((object)value.GetType() != typeof(global::Protos.AuthGuestResponse))
      ThrowUnexpectedSubtype(typeof(global::Protos.AuthGuestResponse), value.GetType());
    {
      string authId = value.AuthId;
      if(authId != null && authId != "")
      {
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, writer);
        global::ProtoBuf.ProtoWriter.WriteString(authId, writer);
      }
    }
    {
      string authToken = value.AuthToken;
      if(authToken != null && authToken != "")
      {
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.String, writer);
        global::ProtoBuf.ProtoWriter.WriteString(authToken, writer);
      }
    }
    global::ProtoBuf.ProtoWriter.AppendExtensionData(value, writer);
  }

  /// <summary>
  /// Decodes an AuthGuestResponse. A response carrying neither field decodes to a new object with
  /// both properties as the object starts them.
  /// </summary>
  private static global::Protos.AuthGuestResponse Read(global::Protos.AuthGuestResponse value, global::ProtoBuf.ProtoReader reader)
  {
    int field;
    while ((field = reader.ReadFieldHeader()) > 0)
    {
      if (value == null) { value = new global::Protos.AuthGuestResponse(); global::ProtoBuf.ProtoReader.NoteObject(value, reader); }
      switch (field)
      {
        case 1:
        {
          string item = reader.ReadString();
          if (item != null) value.AuthId = item;
          break;
        }
        case 2:
        {
          string item = reader.ReadString();
          if (item != null) value.AuthToken = item;
          break;
        }
        default:
          reader.AppendExtensionData(value);
          break;
      }
    }
    if (value == null) { value = new global::Protos.AuthGuestResponse(); global::ProtoBuf.ProtoReader.NoteObject(value, reader); }
    return value;
  }

  /// <summary>
  /// AuthLogoutRequest has no fields, so only its stored unknown fields are written, and nothing at
  /// all when none are stored.
  /// </summary>
  private static void Write(global::Protos.AuthLogoutRequest value, global::ProtoBuf.ProtoWriter writer)
  {
    if((object)value.GetType() != typeof(global::Protos.AuthLogoutRequest))
      ThrowUnexpectedSubtype(typeof(global::Protos.AuthLogoutRequest), value.GetType());
    global::ProtoBuf.ProtoWriter.AppendExtensionData(value, writer);
  }

  /// <summary>
  /// Decodes an AuthLogoutRequest. Any fields in it are kept as extension data.
  /// </summary>
  private static global::Protos.AuthLogoutRequest Read(global::Protos.AuthLogoutRequest value, global::ProtoBuf.ProtoReader reader)
  {
    int field;
    while ((field = reader.ReadFieldHeader()) > 0)
    {
      if (value == null) { value = new global::Protos.AuthLogoutRequest(); global::ProtoBuf.ProtoReader.NoteObject(value, reader); }
      switch (field)
      {
        default:
          reader.AppendExtensionData(value);
          break;
      }
    }
    if (value == null) { value = new global::Protos.AuthLogoutRequest(); global::ProtoBuf.ProtoReader.NoteObject(value, reader); }
    return value;
  }

  /// <summary>
  /// AuthLogoutResponse is encoded the same way, as its stored unknown fields alone.
  /// </summary>
  private static void Write(global::Protos.AuthLogoutResponse value, global::ProtoBuf.ProtoWriter writer)
  {
    if((object)value.GetType() != typeof(global::Protos.AuthLogoutResponse))
      ThrowUnexpectedSubtype(typeof(global::Protos.AuthLogoutResponse), value.GetType());
    global::ProtoBuf.ProtoWriter.AppendExtensionData(value, writer);
  }

  /// <summary>
  /// Decodes an AuthLogoutResponse and returns a new object when the input is empty.
  /// </summary>
  private static global::Protos.AuthLogoutResponse Read(global::Protos.AuthLogoutResponse value, global::ProtoBuf.ProtoReader reader)
  {
    int field;
    while ((field = reader.ReadFieldHeader()) > 0)
    {
      if (value == null) { value = new global::Protos.AuthLogoutResponse(); global::ProtoBuf.ProtoReader.NoteObject(value, reader); }
      switch (field)
      {
        default:
          reader.AppendExtensionData(value);
          break;
      }
    }
    if (value == null) { value = new global::Protos.AuthLogoutResponse(); global::ProtoBuf.ProtoReader.NoteObject(value, reader); }
    return value;
  }

  /// <summary>
  /// Encodes a BattleAction under fields 1 to 7: the UnitId and AbilityId strings, the Ailment list
  /// of StatusAilments, each Target sub-message, the Crit flag, ActionId, and the ReplayAttack
  /// flag.
  /// </summary>
  private static void Write(global::Protos.BattleAction value, global::ProtoBuf.ProtoWriter writer)
  {
    if((object)value.GetType() != typeof(global::Protos.BattleAction))
      ThrowUnexpectedSubtype(typeof(global::Protos.BattleAction), value.GetType());
    {
      string unitId = value.UnitId;
      if(unitId != null && unitId != "")
      {
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, writer);
        global::ProtoBuf.ProtoWriter.WriteString(unitId, writer);
      }
    }
    {
      string abilityId = value.AbilityId;
      if(abilityId != null && abilityId != "")
      {
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.String, writer);
        global::ProtoBuf.ProtoWriter.WriteString(abilityId, writer);
      }
    }
    {
      // Ailments are written unpacked, each with its own field 3 tag 0x18. POISONED followed by
      // STUNNED therefore writes 18 01 18 03.
      global::System.Collections.Generic.List<global::Protos.StatusAilments> list = value.Ailment;
      if(list != null)
      {
        foreach (global::Protos.StatusAilments item in list)
        {
          global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.Variant, writer);
          switch(item)
          {
            // Here the wire numbers run from 1 to 6, with no member at 0.
            case global::Protos.StatusAilments.POISONED: global::ProtoBuf.ProtoWriter.WriteInt32(1, writer); break;
            case global::Protos.StatusAilments.UNPOISONED: global::ProtoBuf.ProtoWriter.WriteInt32(2, writer); break;
            case global::Protos.StatusAilments.STUNNED: global::ProtoBuf.ProtoWriter.WriteInt32(3, writer); break;
            case global::Protos.StatusAilments.UNSTUNNED: global::ProtoBuf.ProtoWriter.WriteInt32(4, writer); break;
            case global::Protos.StatusAilments.BURNING: global::ProtoBuf.ProtoWriter.WriteInt32(5, writer); break;
            case global::Protos.StatusAilments.UNBURNING: global::ProtoBuf.ProtoWriter.WriteInt32(6, writer); break;
            // Any other value, including one cast from an undefined number, throws and stops the
            // write.
            default: global::ProtoBuf.ProtoWriter.ThrowEnumException(writer, item); break;
          }
        }
      }
    }
    {
      global::System.Collections.Generic.List<global::Protos.Target> list = value.Target;
      if(list != null)
      {
        foreach (global::Protos.Target item in list)
        {
          // Each target is a length-prefixed sub-message under tag 0x22.
          global::ProtoBuf.ProtoWriter.WriteFieldHeader(4, global::ProtoBuf.WireType.String, writer);
          global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoWriter.StartSubItem(item, writer);
          Write(item, writer);
          global::ProtoBuf.ProtoWriter.EndSubItem(token, writer);
        }
      }
    }
    {
      bool crit = value.Crit;
      if(crit != default(bool))
      {
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(5, global::ProtoBuf.WireType.Variant, writer);
        global::ProtoBuf.ProtoWriter.WriteBoolean(crit, writer);
      }
    }
    {
      string actionId = value.ActionId;
      if(actionId != null && actionId != "")
      {
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(6, global::ProtoBuf.WireType.String, writer);
        global::ProtoBuf.ProtoWriter.WriteString(actionId, writer);
      }
    }
    {
      bool replayAttack = value.ReplayAttack;
      // ReplayAttack false is left out; true writes 38 01.
      if(replayAttack != default(bool))
      {
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(7, global::ProtoBuf.WireType.Variant, writer);
        global::ProtoBuf.ProtoWriter.WriteBoolean(replayAttack, writer);
      }
    }
    global::ProtoBuf.ProtoWriter.AppendExtensionData(value, writer);
  }

  /// <summary>
  /// Encodes a ClaimGuildEventRewardResponse as three repeated sub-message fields: each
  /// InventoryDelta award under field 1, each Achievement under field 2 and each GalleryEntry under
  /// field 3.
  /// </summary>
  private static void Write(global::Protos.ClaimGuildEventRewardResponse value, global::ProtoBuf.ProtoWriter writer)
  {
    if((object)value.GetType() != typeof(global::Protos.ClaimGuildEventRewardResponse))
      ThrowUnexpectedSubtype(typeof(global::Protos.ClaimGuildEventRewardResponse), value.GetType());
    {
      global::System.Collections.Generic.List<global::Protos.InventoryDelta> list = value.Award;
      if(list != null)
      {
        foreach (global::Protos.InventoryDelta item in list)
        {
          global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, writer);
          global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoWriter.StartSubItem(item, writer);
          // Awards are written in list order and Read appends them in arrival order, so the order
          // survives a round trip.
          Write(item, writer);
          global::ProtoBuf.ProtoWriter.EndSubItem(token, writer);
        }
      }
    }
    {
      global::System.Collections.Generic.List<global::Protos.Achievement> list = value.Achievement;
      if(list != null)
      {
        foreach (global::Protos.Achievement item in list)
        {
          global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.String, writer);
          global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoWriter.StartSubItem(item, writer);
          Write(item, writer);
          global::ProtoBuf.ProtoWriter.EndSubItem(token, writer);
        }
      }
    }
    {
      global::System.Collections.Generic.List<global::Protos.GalleryEntry> list = value.GalleryEntry;
      if(list != null)
      {
        foreach (global::Protos.GalleryEntry item in list)
        {
          global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.String, writer);
          global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoWriter.StartSubItem(item, writer);
          Write(item, writer);
          global::ProtoBuf.ProtoWriter.EndSubItem(token, writer);
        }
      }
    }
    global::ProtoBuf.ProtoWriter.AppendExtensionData(value, writer);
  }

  /// <summary>
  /// Decodes a ClaimGuildEventRewardResponse. Each of the three fields appends a new element to its
  /// own list.
  /// </summary>
  private static global::Protos.ClaimGuildEventRewardResponse Read(global::Protos.ClaimGuildEventRewardResponse value, global::ProtoBuf.ProtoReader reader)
  {
    int field;
    while ((field = reader.ReadFieldHeader()) > 0)
    {
      if (value == null) { value = new global::Protos.ClaimGuildEventRewardResponse(); global::ProtoBuf.ProtoReader.NoteObject(value, reader); }
      switch (field)
      {
        case 1:
        {
          int fieldNumber = reader.FieldNumber;
          do
          {
            global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoReader.StartSubItem(reader);
            // Null is passed rather than an existing element, so each award is decoded into a new
            // InventoryDelta.
            global::Protos.InventoryDelta item = Read((global::Protos.InventoryDelta)null, reader);
            global::ProtoBuf.ProtoReader.EndSubItem(token, reader);
            value.Award.Add(item);
          }
          while (reader.TryReadFieldHeader(fieldNumber));
          break;
        }
        case 2:
        {
          int fieldNumber = reader.FieldNumber;
          do
          {
            global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoReader.StartSubItem(reader);
            global::Protos.Achievement item = Read((global::Protos.Achievement)null, reader);
            global::ProtoBuf.ProtoReader.EndSubItem(token, reader);
            value.Achievement.Add(item);
          }
          while (reader.TryReadFieldHeader(fieldNumber));
          break;
        }
        case 3:
        {
          int fieldNumber = reader.FieldNumber;
          do
          {
            global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoReader.StartSubItem(reader);
            global::Protos.GalleryEntry item = Read((global::Protos.GalleryEntry)null, reader);
            global::ProtoBuf.ProtoReader.EndSubItem(token, reader);
            value.GalleryEntry.Add(item);
          }
          while (reader.TryReadFieldHeader(fieldNumber));
          break;
        }
        default:
          reader.AppendExtensionData(value);
          break;
      }
    }
    if (value == null) { value = new global::Protos.ClaimGuildEventRewardResponse(); global::ProtoBuf.ProtoReader.NoteObject(value, reader); }
    return value;
  }

  /// <summary>
  /// Encodes a ClaimProvingGroundsRewardRequest with its EventId under field 1.
  /// </summary>
  private static void Write(global::Protos.ClaimProvingGroundsRewardRequest value, global::ProtoBuf.ProtoWriter writer)
  {
    if((object)value.GetType() != typeof(global::Protos.ClaimProvingGroundsRewardRequest))
      ThrowUnexpectedSubtype(typeof(global::Protos.ClaimProvingGroundsRewardRequest), value.GetType());
    {
      string eventId = value.EventId;
      if(eventId != null && eventId != "")
      {
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, writer);
        global::ProtoBuf.ProtoWriter.WriteString(eventId, writer);
      }
    }
    global::ProtoBuf.ProtoWriter.AppendExtensionData(value, writer);
  }

  /// <summary>
  /// Decodes a ClaimProvingGroundsRewardRequest. An absent field 1 leaves EventId as the new object
  /// holds it, and a repeated one keeps the last id.
  /// </summary>
  private static global::Protos.ClaimProvingGroundsRewardRequest Read(global::Protos.ClaimProvingGroundsRewardRequest value, global::ProtoBuf.ProtoReader reader)
  {
    int field;
    while ((field = reader.ReadFieldHeader()) > 0)
    {
      if (value == null) { value = new global::Protos.ClaimProvingGroundsRewardRequest(); global::ProtoBuf.ProtoReader.NoteObject(value, reader); }
      switch (field)
      {
        case 1:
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
    if (value == null) { value = new global::Protos.ClaimProvingGroundsRewardRequest(); global::ProtoBuf.ProtoReader.NoteObject(value, reader); }
    return value;
  }

  /// <summary>
  /// Encodes a ClaimProvingGroundsRewardResponse with the same three repeated fields, in the same
  /// numbering, as ClaimGuildEventRewardResponse.
  /// </summary>
  private static void Write(global::Protos.ClaimProvingGroundsRewardResponse value, global::ProtoBuf.ProtoWriter writer)
  {
    if((object)value.GetType() != typeof(global::Protos.ClaimProvingGroundsRewardResponse))
      ThrowUnexpectedSubtype(typeof(global::Protos.ClaimProvingGroundsRewardResponse), value.GetType());
    {
      global::System.Collections.Generic.List<global::Protos.InventoryDelta> list = value.Award;
      if(list != null)
      {
        foreach (global::Protos.InventoryDelta item in list)
        {
          global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, writer);
          global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoWriter.StartSubItem(item, writer);
          Write(item, writer);
          global::ProtoBuf.ProtoWriter.EndSubItem(token, writer);
        }
      }
    }
    {
      global::System.Collections.Generic.List<global::Protos.Achievement> list = value.Achievement;
      if(list != null)
      {
        foreach (global::Protos.Achievement item in list)
        {
          global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.String, writer);
          global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoWriter.StartSubItem(item, writer);
          Write(item, writer);
          global::ProtoBuf.ProtoWriter.EndSubItem(token, writer);
        }
      }
    }
    {
      global::System.Collections.Generic.List<global::Protos.GalleryEntry> list = value.GalleryEntry;
      if(list != null)
      {
        foreach (global::Protos.GalleryEntry item in list)
        {
          global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.String, writer);
          global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoWriter.StartSubItem(item, writer);
          Write(item, writer);
          global::ProtoBuf.ProtoWriter.EndSubItem(token, writer);
        }
      }
    }
    global::ProtoBuf.ProtoWriter.AppendExtensionData(value, writer);
  }

  /// <summary>
  /// Decodes a ClaimProvingGroundsRewardResponse into its Award, Achievement and GalleryEntry
  /// lists, appending in arrival order.
  /// </summary>
  private static global::Protos.ClaimProvingGroundsRewardResponse Read(global::Protos.ClaimProvingGroundsRewardResponse value, global::ProtoBuf.ProtoReader reader)
  {
    int field;
    while ((field = reader.ReadFieldHeader()) > 0)
    {
      if (value == null) { value = new global::Protos.ClaimProvingGroundsRewardResponse(); global::ProtoBuf.ProtoReader.NoteObject(value, reader); }
      switch (field)
      {
        case 1:
        {
          int fieldNumber = reader.FieldNumber;
          do
          {
            global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoReader.StartSubItem(reader);
            global::Protos.InventoryDelta item = Read((global::Protos.InventoryDelta)null, reader);
            global::ProtoBuf.ProtoReader.EndSubItem(token, reader);
            value.Award.Add(item);
          }
          while (reader.TryReadFieldHeader(fieldNumber));
          break;
        }
        case 2:
        {
          int fieldNumber = reader.FieldNumber;
          do
          {
            global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoReader.StartSubItem(reader);
            global::Protos.Achievement item = Read((global::Protos.Achievement)null, reader);
            global::ProtoBuf.ProtoReader.EndSubItem(token, reader);
            value.Achievement.Add(item);
          }
          while (reader.TryReadFieldHeader(fieldNumber));
          break;
        }
        case 3:
        {
          int fieldNumber = reader.FieldNumber;
          do
          {
            global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoReader.StartSubItem(reader);
            global::Protos.GalleryEntry item = Read((global::Protos.GalleryEntry)null, reader);
            global::ProtoBuf.ProtoReader.EndSubItem(token, reader);
            value.GalleryEntry.Add(item);
          }
          while (reader.TryReadFieldHeader(fieldNumber));
          break;
        }
        default:
          reader.AppendExtensionData(value);
          break;
      }
    }
    if (value == null) { value = new global::Protos.ClaimProvingGroundsRewardResponse(); global::ProtoBuf.ProtoReader.NoteObject(value, reader); }
    return value;
  }

  /// <summary>
  /// Encodes a ClaimRequest, whose only field is Id under field 1.
  /// </summary>
  private static void Write(global::Protos.ClaimRequest value, global::ProtoBuf.ProtoWriter writer)
  {
    if((object)value.GetType() != typeof(global::Protos.ClaimRequest))
      ThrowUnexpectedSubtype(typeof(global::Protos.ClaimRequest), value.GetType());
    {
      string id = value.Id;
      if(id != null && id != "")
      {
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, writer);
        global::ProtoBuf.ProtoWriter.WriteString(id, writer);
      }
    }
    global::ProtoBuf.ProtoWriter.AppendExtensionData(value, writer);
  }

  /// <summary>
  /// Decodes a ClaimRequest. Fields other than 1 go to extension data.
  /// </summary>
  private static global::Protos.ClaimRequest Read(global::Protos.ClaimRequest value, global::ProtoBuf.ProtoReader reader)
  {
    int field;
    while ((field = reader.ReadFieldHeader()) > 0)
    {
      if (value == null) { value = new global::Protos.ClaimRequest(); global::ProtoBuf.ProtoReader.NoteObject(value, reader); }
      switch (field)
      {
        case 1:
        {
          string item = reader.ReadString();
          if (item != null) value.Id = item;
          break;
        }
        default:
          reader.AppendExtensionData(value);
          break;
      }
    }
    if (value == null) { value = new global::Protos.ClaimRequest(); global::ProtoBuf.ProtoReader.NoteObject(value, reader); }
    return value;
  }

  /// <summary>
  /// Encodes a ClaimResponse under fields 1 to 5: the Id, the InventoryDelta sub-message, and three
  /// longs (CurrentServerTime, StaminaFullTime and EnergyFullTime).
  /// </summary>
  private static void Write(global::Protos.ClaimResponse value, global::ProtoBuf.ProtoWriter writer)
  {
    if((object)value.GetType() != typeof(global::Protos.ClaimResponse))
      ThrowUnexpectedSubtype(typeof(global::Protos.ClaimResponse), value.GetType());
    {
      string id = value.Id;
      if(id != null && id != "")
      {
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, writer);
        global::ProtoBuf.ProtoWriter.WriteString(id, writer);
      }
    }
    {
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
      long currentServerTime = value.CurrentServerTime;
      // Each of these longs is a plain varint, and zero is not written. A value of 1,000,000,000
      // takes five bytes, and 1,000,000,000,000 takes six.
      if(currentServerTime != default(long))
      {
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.Variant, writer);
        global::ProtoBuf.ProtoWriter.WriteInt64(currentServerTime, writer);
      }
    }
    {
      long staminaFullTime = value.StaminaFullTime;
      if(staminaFullTime != default(long))
      {
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(4, global::ProtoBuf.WireType.Variant, writer);
        global::ProtoBuf.ProtoWriter.WriteInt64(staminaFullTime, writer);
      }
    }
    {
      long energyFullTime = value.EnergyFullTime;
      if(energyFullTime != default(long))
      {
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(5, global::ProtoBuf.WireType.Variant, writer);
        global::ProtoBuf.ProtoWriter.WriteInt64(energyFullTime, writer);
      }
    }
    global::ProtoBuf.ProtoWriter.AppendExtensionData(value, writer);
  }

  /// <summary>
  /// Decodes a ClaimResponse. The three longs are set straight from the reader, and field 2 merges
  /// into an existing InventoryDelta.
  /// </summary>
  private static global::Protos.ClaimResponse Read(global::Protos.ClaimResponse value, global::ProtoBuf.ProtoReader reader)
  {
    int field;
    while ((field = reader.ReadFieldHeader()) > 0)
    {
      if (value == null) { value = new global::Protos.ClaimResponse(); global::ProtoBuf.ProtoReader.NoteObject(value, reader); }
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
          global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoReader.StartSubItem(reader);
          global::Protos.InventoryDelta item = Read(value.InventoryDelta, reader);
          global::ProtoBuf.ProtoReader.EndSubItem(token, reader);
          if (item != null) value.InventoryDelta = item;
          break;
        }
        case 3:
        {
          long item = reader.ReadInt64();
          value.CurrentServerTime = item;
          break;
        }
        case 4:
        {
          long item = reader.ReadInt64();
          value.StaminaFullTime = item;
          break;
        }
        case 5:
        {
          long item = reader.ReadInt64();
          value.EnergyFullTime = item;
          break;
        }
        default:
          reader.AppendExtensionData(value);
          break;
      }
    }
    // As in every Read here, empty input still yields a new object, so callers never get null
    // back.
    if (value == null) { value = new global::Protos.ClaimResponse(); global::ProtoBuf.ProtoReader.NoteObject(value, reader); }
    return value;
  }
}
