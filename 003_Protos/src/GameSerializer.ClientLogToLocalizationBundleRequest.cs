public sealed partial class GameSerializer : global::ProtoBuf.Meta.TypeModel
{
  /// <summary>
  /// Serializes a ClientLog as protobuf fields 1 to 3, each a length-delimited string. The
  /// ClientLogRequest writer also calls it, after opening a sub-item for each entry. So it writes
  /// only the inner fields and never a length prefix or outer header of its own.
  /// </summary>
  private static void Write(global::Protos.ClientLog value, global::ProtoBuf.ProtoWriter writer)
  {
    // Only an exact ClientLog gets past this check; any derived type goes to
    // ThrowUnexpectedSubtype before a single byte is written. Each Write in the class opens with
    // the same guard for its own type.
    if((object)value.GetType() != typeof(global::Protos.ClientLog))
      ThrowUnexpectedSubtype(typeof(global::Protos.ClientLog), value.GetType());
    {
      // Each field sits in its own brace block, so locals such as level, list and token can reuse
      // names in later blocks without clashing.
      string level = value.Level;
      // A null and an empty Level are both left off the wire. A reader therefore cannot tell them
      // apart and keeps whatever Level its object already had. For example, Level "" produces no
      // bytes for field 1, while Level "Error" produces a header, a length byte of 5 and the five
      // characters.
      if(level != null && level != "")
      {
        // WireType.String is protobuf's length-delimited type. The header byte is (1 << 3) | 2 =
        // 0x0A, and WriteString then adds the UTF-8 length and bytes.
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, writer);
        global::ProtoBuf.ProtoWriter.WriteString(level, writer);
      }
    }
    {
      string message = value.Message;
      if(message != null && message != "")
      {
        // Field 2 uses the same length-delimited layout, so its header byte is (2 << 3) | 2 =
        // 0x12.
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.String, writer);
        global::ProtoBuf.ProtoWriter.WriteString(message, writer);
      }
    }
    {
      string stackTrace = value.StackTrace;
      if(stackTrace != null && stackTrace != "")
      {
        // For field 3 the header byte is (3 << 3) | 2 = 0x1A. Fields go out in ascending number
        // order, but the reader below accepts them in any order.
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.String, writer);
        global::ProtoBuf.ProtoWriter.WriteString(stackTrace, writer);
      }
    }
    // Re-emits any unknown fields that the matching Read stored through AppendExtensionData. A
    // message read from a newer peer can then be written back without losing fields this code does
    // not know. It runs last, so the known fields come first in the output.
    global::ProtoBuf.ProtoWriter.AppendExtensionData(value, writer);
  }

  /// <summary>
  /// Fills a ClientLog from the reader and returns it. If value is non-null, fields are merged into
  /// that existing object; otherwise a new one is created. The loop runs until ReadFieldHeader
  /// reports no more fields. Inside a sub-item that happens at the end of the enclosing length,
  /// which is why the caller's StartSubItem and EndSubItem calls bound the read.
  /// </summary>
  private static global::Protos.ClientLog Read(global::Protos.ClientLog value, global::ProtoBuf.ProtoReader reader)
  {
    int field;
    // ReadFieldHeader returns the next field number, or 0 when the stream or current sub-item is
    // exhausted. The > 0 test is the only exit from the loop.
    while ((field = reader.ReadFieldHeader()) > 0)
    {
      // The object is created lazily, on the first field header, and registered with NoteObject
      // before any of its fields are read. This keeps the reader's object tracking consistent with
      // the order in which objects appear.
      if (value == null) { value = new global::Protos.ClientLog(); global::ProtoBuf.ProtoReader.NoteObject(value, reader); }
      switch (field)
      {
        case 1:
        {
          string item = reader.ReadString();
          // The null check keeps a missing read from clearing a Level that an existing object
          // already holds. A present empty string is still assigned.
          if (item != null) value.Level = item;
          break;
        }
        case 2:
        {
          string item = reader.ReadString();
          if (item != null) value.Message = item;
          break;
        }
        case 3:
        {
          string item = reader.ReadString();
          if (item != null) value.StackTrace = item;
          break;
        }
        // Any field number other than 1 to 3 is not skipped silently. It is stored on the object
        // as extension data, so the Write above can re-emit it.
        default:
          reader.AppendExtensionData(value);
          break;
      }
    }
    // A message with no fields at all never enters the loop, so this line still creates and
    // registers an empty object. Read therefore never returns null, even for zero bytes of input.
    if (value == null) { value = new global::Protos.ClientLog(); global::ProtoBuf.ProtoReader.NoteObject(value, reader); }
    return value;
  }

  /// <summary>
  /// Writes ClientLogRequest as a single repeated field 1. Each element is a nested ClientLog
  /// message, written through the ClientLog overload above.
  /// </summary>
  private static void Write(global::Protos.ClientLogRequest value, global::ProtoBuf.ProtoWriter writer)
  {
    if((object)value.GetType() != typeof(global::Protos.ClientLogRequest))
      ThrowUnexpectedSubtype(typeof(global::Protos.ClientLogRequest), value.GetType());
    {
      global::System.Collections.Generic.List<global::Protos.ClientLog> list = value.Log;
      // A null list and an empty list both produce no field-1 records. The reader then sees
      // nothing and appends nothing.
      if(list != null)
      {
        foreach (global::Protos.ClientLog item in list)
        {
          // Each log entry becomes its own field-1 record. Three entries yield three headers of
          // 0x0A, each followed by a length and that entry's bytes; they are not packed.
          global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, writer);
          // StartSubItem reserves space for the length prefix, and EndSubItem fills it in once the
          // nested Write has finished. The three calls must stay in this order and stay paired, or
          // the length of the entry and everything after it in the stream will be wrong.
          global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoWriter.StartSubItem(item, writer);
          Write(item, writer);
          global::ProtoBuf.ProtoWriter.EndSubItem(token, writer);
        }
      }
    }
    global::ProtoBuf.ProtoWriter.AppendExtensionData(value, writer);
  }

  /// <summary>
  /// Reads a ClientLogRequest by appending every field-1 sub-message to value.Log in arrival order.
  /// Read never assigns Log itself, so it needs Log to be non-null on a newly constructed object.
  /// On an existing object, entries are added after those already present.
  /// </summary>
  private static global::Protos.ClientLogRequest Read(global::Protos.ClientLogRequest value, global::ProtoBuf.ProtoReader reader)
  {
    int field;
    while ((field = reader.ReadFieldHeader()) > 0)
    {
      if (value == null) { value = new global::Protos.ClientLogRequest(); global::ProtoBuf.ProtoReader.NoteObject(value, reader); }
      switch (field)
      {
        case 1:
        {
          // The current field number is saved so TryReadFieldHeader can check whether the next
          // header repeats it. If it does, the header is consumed and the loop reads another
          // element without going back to the outer switch. If it does not, the header is left for
          // the outer loop. Entries split by other fields still end up appended, only across
          // separate passes.
          int fieldNumber = reader.FieldNumber;
          do
          {
            // The token limits the nested Read to this entry's bytes. Without it, the inner
            // ReadFieldHeader would run on into the next entry.
            global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoReader.StartSubItem(reader);
            // Passing null forces a fresh ClientLog per element. Passing an existing one would
            // merge consecutive entries into a single object.
            global::Protos.ClientLog item = Read((global::Protos.ClientLog)null, reader);
            global::ProtoBuf.ProtoReader.EndSubItem(token, reader);
            value.Log.Add(item);
          }
          while (reader.TryReadFieldHeader(fieldNumber));
          break;
        }
        default:
          reader.AppendExtensionData(value);
          break;
      }
    }
    if (value == null) { value = new global::Protos.ClientLogRequest(); global::ProtoBuf.ProtoReader.NoteObject(value, reader); }
    return value;
  }

  /// <summary>
  /// ClientLogResponse has no known fields. Writing it emits only the extension data carried over
  /// from an earlier read, which is nothing for a newly built object.
  /// </summary>
  private static void Write(global::Protos.ClientLogResponse value, global::ProtoBuf.ProtoWriter writer)
  {
    if((object)value.GetType() != typeof(global::Protos.ClientLogResponse))
      ThrowUnexpectedSubtype(typeof(global::Protos.ClientLogResponse), value.GetType());
    global::ProtoBuf.ProtoWriter.AppendExtensionData(value, writer);
  }

  /// <summary>
  /// With no known fields, every header falls to the default branch and is kept as extension data.
  /// An empty input still returns a new, registered object.
  /// </summary>
  private static global::Protos.ClientLogResponse Read(global::Protos.ClientLogResponse value, global::ProtoBuf.ProtoReader reader)
  {
    int field;
    while ((field = reader.ReadFieldHeader()) > 0)
    {
      if (value == null) { value = new global::Protos.ClientLogResponse(); global::ProtoBuf.ProtoReader.NoteObject(value, reader); }
      switch (field)
      {
        default:
          reader.AppendExtensionData(value);
          break;
      }
    }
    if (value == null) { value = new global::Protos.ClientLogResponse(); global::ProtoBuf.ProtoReader.NoteObject(value, reader); }
    return value;
  }

  /// <summary>
  /// ClientSpecs likewise carries no known fields, so writing it only re-emits extension data.
  /// </summary>
  private static void Write(global::Protos.ClientSpecs value, global::ProtoBuf.ProtoWriter writer)
  {
    if((object)value.GetType() != typeof(global::Protos.ClientSpecs))
      ThrowUnexpectedSubtype(typeof(global::Protos.ClientSpecs), value.GetType());
    global::ProtoBuf.ProtoWriter.AppendExtensionData(value, writer);
  }

  /// <summary>
  /// Every field of ClientSpecs is stored as extension data. For an empty input the object is
  /// created after the loop.
  /// </summary>
  private static global::Protos.ClientSpecs Read(global::Protos.ClientSpecs value, global::ProtoBuf.ProtoReader reader)
  {
    int field;
    while ((field = reader.ReadFieldHeader()) > 0)
    {
      if (value == null) { value = new global::Protos.ClientSpecs(); global::ProtoBuf.ProtoReader.NoteObject(value, reader); }
      switch (field)
      {
        default:
          reader.AppendExtensionData(value);
          break;
      }
    }
    if (value == null) { value = new global::Protos.ClientSpecs(); global::ProtoBuf.ProtoReader.NoteObject(value, reader); }
    return value;
  }

  /// <summary>
  /// Writes a ConfigEntry as a key/value pair of strings in fields 1 and 2. Empty strings are
  /// dropped like null, so an entry with an empty Value looks identical on the wire to one with no
  /// Value.
  /// </summary>
  private static void Write(global::Protos.ConfigEntry value, global::ProtoBuf.ProtoWriter writer)
  {
    if((object)value.GetType() != typeof(global::Protos.ConfigEntry))
      ThrowUnexpectedSubtype(typeof(global::Protos.ConfigEntry), value.GetType());
    {
      string key = value.Key;
      if(key != null && key != "")
      {
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, writer);
        global::ProtoBuf.ProtoWriter.WriteString(key, writer);
      }
    }
    {
      // The local is named entryValue only because value is already taken by the parameter. It
      // holds the Value property, written as field 2.
      string entryValue = value.Value;
      if(entryValue != null && entryValue != "")
      {
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.String, writer);
        global::ProtoBuf.ProtoWriter.WriteString(entryValue, writer);
      }
    }
    global::ProtoBuf.ProtoWriter.AppendExtensionData(value, writer);
  }

  /// <summary>
  /// Reads a ConfigEntry. A repeated field 1 or 2 overwrites the earlier string, because the last
  /// value read wins.
  /// </summary>
  private static global::Protos.ConfigEntry Read(global::Protos.ConfigEntry value, global::ProtoBuf.ProtoReader reader)
  {
    int field;
    while ((field = reader.ReadFieldHeader()) > 0)
    {
      if (value == null) { value = new global::Protos.ConfigEntry(); global::ProtoBuf.ProtoReader.NoteObject(value, reader); }
      switch (field)
      {
        case 1:
        {
          string item = reader.ReadString();
          if (item != null) value.Key = item;
          break;
        }
        case 2:
        {
          string item = reader.ReadString();
          if (item != null) value.Value = item;
          break;
        }
        default:
          reader.AppendExtensionData(value);
          break;
      }
    }
    if (value == null) { value = new global::Protos.ConfigEntry(); global::ProtoBuf.ProtoReader.NoteObject(value, reader); }
    return value;
  }

  /// <summary>
  /// ConnectedPlatforms has no known fields, so only extension data is written.
  /// </summary>
  private static void Write(global::Protos.ConnectedPlatforms value, global::ProtoBuf.ProtoWriter writer)
  {
    if((object)value.GetType() != typeof(global::Protos.ConnectedPlatforms))
      ThrowUnexpectedSubtype(typeof(global::Protos.ConnectedPlatforms), value.GetType());
    global::ProtoBuf.ProtoWriter.AppendExtensionData(value, writer);
  }

  /// <summary>
  /// Every field of ConnectedPlatforms is kept as extension data, and an empty input yields a new
  /// object.
  /// </summary>
  private static global::Protos.ConnectedPlatforms Read(global::Protos.ConnectedPlatforms value, global::ProtoBuf.ProtoReader reader)
  {
    int field;
    while ((field = reader.ReadFieldHeader()) > 0)
    {
      if (value == null) { value = new global::Protos.ConnectedPlatforms(); global::ProtoBuf.ProtoReader.NoteObject(value, reader); }
      switch (field)
      {
        default:
          reader.AppendExtensionData(value);
          break;
      }
    }
    if (value == null) { value = new global::Protos.ConnectedPlatforms(); global::ProtoBuf.ProtoReader.NoteObject(value, reader); }
    return value;
  }

  /// <summary>
  /// Writes ConsumeProgressionTable. Its three ints are gated by *Specified flags rather than by a
  /// zero test, and its Description string uses the usual null-or-empty test.
  /// </summary>
  private static void Write(global::Protos.ConsumeProgressionTable value, global::ProtoBuf.ProtoWriter writer)
  {
    if((object)value.GetType() != typeof(global::Protos.ConsumeProgressionTable))
      ThrowUnexpectedSubtype(typeof(global::Protos.ConsumeProgressionTable), value.GetType());
    {
      int index = value.Index;
      // The flag, not the number, decides whether field 1 is written. Index 0 with IndexSpecified
      // true writes 0x08 0x00. Index 5 with IndexSpecified false writes nothing, and the reader
      // then keeps its own Index.
      if(value.IndexSpecified)
      {
        // Variant is the varint wire type. WriteInt32 writes a negative Int32 sign-extended to 64
        // bits, so a value such as -1 takes ten bytes, while 0 to 127 take one.
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, writer);
        global::ProtoBuf.ProtoWriter.WriteInt32(index, writer);
      }
    }
    {
      int min = value.Min;
      // Min follows the same rule as Index. A header of (2 << 3) | 0 = 0x10 goes out only when
      // MinSpecified is true.
      if(value.MinSpecified)
      {
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Variant, writer);
        global::ProtoBuf.ProtoWriter.WriteInt32(min, writer);
      }
    }
    {
      int max = value.Max;
      // Max uses header 0x18 under the same MinSpecified-style rule, with MaxSpecified as the
      // gate.
      if(value.MaxSpecified)
      {
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.Variant, writer);
        global::ProtoBuf.ProtoWriter.WriteInt32(max, writer);
      }
    }
    {
      string description = value.Description;
      if(description != null && description != "")
      {
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(4, global::ProtoBuf.WireType.String, writer);
        global::ProtoBuf.ProtoWriter.WriteString(description, writer);
      }
    }
    global::ProtoBuf.ProtoWriter.AppendExtensionData(value, writer);
  }

  /// <summary>
  /// Reads ConsumeProgressionTable, assigning each int through its property as it arrives. Whether
  /// an assignment also sets the matching *Specified flag depends on the property, not on this
  /// method.
  /// </summary>
  private static global::Protos.ConsumeProgressionTable Read(global::Protos.ConsumeProgressionTable value, global::ProtoBuf.ProtoReader reader)
  {
    int field;
    while ((field = reader.ReadFieldHeader()) > 0)
    {
      if (value == null) { value = new global::Protos.ConsumeProgressionTable(); global::ProtoBuf.ProtoReader.NoteObject(value, reader); }
      switch (field)
      {
        case 1:
        {
          int item = reader.ReadInt32();
          // Ints need no null guard. The last occurrence of field 1 in the stream is the value
          // that remains.
          value.Index = item;
          break;
        }
        case 2:
        {
          int item = reader.ReadInt32();
          value.Min = item;
          break;
        }
        case 3:
        {
          int item = reader.ReadInt32();
          value.Max = item;
          break;
        }
        case 4:
        {
          string item = reader.ReadString();
          if (item != null) value.Description = item;
          break;
        }
        default:
          reader.AppendExtensionData(value);
          break;
      }
    }
    if (value == null) { value = new global::Protos.ConsumeProgressionTable(); global::ProtoBuf.ProtoReader.NoteObject(value, reader); }
    return value;
  }

  /// <summary>
  /// Writes ConsumeUnitsRequest. TargetId goes out as field 1, followed by one field-2 record per
  /// entry in the SeedId list.
  /// </summary>
  private static void Write(global::Protos.ConsumeUnitsRequest value, global::ProtoBuf.ProtoWriter writer)
  {
    if((object)value.GetType() != typeof(global::Protos.ConsumeUnitsRequest))
      ThrowUnexpectedSubtype(typeof(global::Protos.ConsumeUnitsRequest), value.GetType());
    {
      string targetId = value.TargetId;
      if(targetId != null && targetId != "")
      {
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, writer);
        global::ProtoBuf.ProtoWriter.WriteString(targetId, writer);
      }
    }
    {
      // Repeated strings cannot be packed in protobuf, so each SeedId gets its own header of 0x12.
      // A list of two ids becomes two complete field-2 records.
      global::System.Collections.Generic.List<string> list = value.SeedId;
      if(list != null)
      {
        foreach (string item in list)
        {
          global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.String, writer);
          global::ProtoBuf.ProtoWriter.WriteString(item, writer);
        }
      }
    }
    global::ProtoBuf.ProtoWriter.AppendExtensionData(value, writer);
  }

  /// <summary>
  /// Reads ConsumeUnitsRequest. It sets TargetId and appends each field-2 string to SeedId, which
  /// must already be non-null on a new object.
  /// </summary>
  private static global::Protos.ConsumeUnitsRequest Read(global::Protos.ConsumeUnitsRequest value, global::ProtoBuf.ProtoReader reader)
  {
    int field;
    while ((field = reader.ReadFieldHeader()) > 0)
    {
      if (value == null) { value = new global::Protos.ConsumeUnitsRequest(); global::ProtoBuf.ProtoReader.NoteObject(value, reader); }
      switch (field)
      {
        case 1:
        {
          string item = reader.ReadString();
          if (item != null) value.TargetId = item;
          break;
        }
        case 2:
        {
          // Consecutive field-2 records are consumed in one pass through TryReadFieldHeader. The
          // ids are added in wire order, unlike the single-string TargetId, which is overwritten
          // on repeat.
          int fieldNumber = reader.FieldNumber;
          do
          {
            string item = reader.ReadString();
            value.SeedId.Add(item);
          }
          while (reader.TryReadFieldHeader(fieldNumber));
          break;
        }
        default:
          reader.AppendExtensionData(value);
          break;
      }
    }
    if (value == null) { value = new global::Protos.ConsumeUnitsRequest(); global::ProtoBuf.ProtoReader.NoteObject(value, reader); }
    return value;
  }

  /// <summary>
  /// Writes ConsumeUnitsResponse: an optional nested Unit as field 1, then lists of Achievement
  /// (field 2) and GalleryEntry (field 3) as nested messages. Each nested value is written through
  /// its own type's Write overload between StartSubItem and EndSubItem.
  /// </summary>
  private static void Write(global::Protos.ConsumeUnitsResponse value, global::ProtoBuf.ProtoWriter writer)
  {
    if((object)value.GetType() != typeof(global::Protos.ConsumeUnitsResponse))
      ThrowUnexpectedSubtype(typeof(global::Protos.ConsumeUnitsResponse), value.GetType());
    {
      global::Protos.Unit unit = value.Unit;
      // A null Unit is omitted entirely. A non-null Unit is written even if all its own fields are
      // default, so a reader can tell an empty Unit from a missing one only by whether field 1
      // appears.
      if(unit != null)
      {
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, writer);
        global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoWriter.StartSubItem(unit, writer);
        Write(unit, writer);
        global::ProtoBuf.ProtoWriter.EndSubItem(token, writer);
      }
    }
    {
      // Each Achievement is written as a separate field-2 record with header 0x12, followed by its
      // length and bytes.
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
      // GalleryEntry items follow as field 3 with header 0x1A. Writing in field order is not
      // required for reading, since the reader switches on the field number.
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
  /// Reads ConsumeUnitsResponse. The single Unit field is merged, while the two lists are appended
  /// to.
  /// </summary>
  private static global::Protos.ConsumeUnitsResponse Read(global::Protos.ConsumeUnitsResponse value, global::ProtoBuf.ProtoReader reader)
  {
    int field;
    while ((field = reader.ReadFieldHeader()) > 0)
    {
      if (value == null) { value = new global::Protos.ConsumeUnitsResponse(); global::ProtoBuf.ProtoReader.NoteObject(value, reader); }
      switch (field)
      {
        case 1:
        {
          // For field 1 the existing value.Unit, if any, is handed to the Unit reader, so its
          // fields are merged rather than replaced. If field 1 appears twice, the second
          // occurrence updates the object built from the first.
          global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoReader.StartSubItem(reader);
          global::Protos.Unit item = Read(value.Unit, reader);
          global::ProtoBuf.ProtoReader.EndSubItem(token, reader);
          // Because the Unit reader returns the object it filled, this assignment is only needed
          // when value.Unit was null and a new Unit was created.
          if (item != null) value.Unit = item;
          break;
        }
        case 2:
        {
          int fieldNumber = reader.FieldNumber;
          do
          {
            global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoReader.StartSubItem(reader);
            // List elements always start from null, so each Achievement record becomes a distinct
            // object.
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
            // Same per-element pattern for GalleryEntry records in field 3, appended in wire
            // order.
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
    if (value == null) { value = new global::Protos.ConsumeUnitsResponse(); global::ProtoBuf.ProtoReader.NoteObject(value, reader); }
    return value;
  }

  /// <summary>
  /// Writes CraftRunesRequest: an enum CraftingMode as field 1 and a list of Rune messages as field
  /// 2. The enum is translated to fixed wire numbers (SINGLE 1, TYPE 2, RARITY 3) rather than
  /// written as its raw C# value.
  /// </summary>
  private static void Write(global::Protos.CraftRunesRequest value, global::ProtoBuf.ProtoWriter writer)
  {
    if((object)value.GetType() != typeof(global::Protos.CraftRunesRequest))
      ThrowUnexpectedSubtype(typeof(global::Protos.CraftRunesRequest), value.GetType());
    {
      global::Protos.RuneCraftingMode craftingMode = value.CraftingMode;
      // SINGLE is never written. A reader that finds no field 1 keeps whatever CraftingMode its
      // object started with. For example, TYPE produces 0x08 0x02, RARITY produces 0x08 0x03, and
      // SINGLE produces no bytes.
      if(craftingMode != global::Protos.RuneCraftingMode.SINGLE)
      {
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, writer);
        // The switch maps each named member to its wire number, so changing the C# numeric values
        // of the enum does not change the bytes.
        switch(craftingMode)
        {
          case global::Protos.RuneCraftingMode.SINGLE: global::ProtoBuf.ProtoWriter.WriteInt32(1, writer); break;
          case global::Protos.RuneCraftingMode.TYPE: global::ProtoBuf.ProtoWriter.WriteInt32(2, writer); break;
          case global::Protos.RuneCraftingMode.RARITY: global::ProtoBuf.ProtoWriter.WriteInt32(3, writer); break;
          // Any value outside the named members, such as a cast integer, reaches
          // ThrowEnumException after the field header has already been written.
          default: global::ProtoBuf.ProtoWriter.ThrowEnumException(writer, craftingMode); break;
        }
      }
    }
    {
      // Input runes are written one field-2 sub-message each, through the Rune overload of Write.
      global::System.Collections.Generic.List<global::Protos.Rune> list = value.InputRunes;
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
    global::ProtoBuf.ProtoWriter.AppendExtensionData(value, writer);
  }

  /// <summary>
  /// Reads CraftRunesRequest, turning the field-1 wire number back into a RuneCraftingMode and
  /// appending each field-2 Rune to InputRunes.
  /// </summary>
  private static global::Protos.CraftRunesRequest Read(global::Protos.CraftRunesRequest value, global::ProtoBuf.ProtoReader reader)
  {
    int field;
    while ((field = reader.ReadFieldHeader()) > 0)
    {
      if (value == null) { value = new global::Protos.CraftRunesRequest(); global::ProtoBuf.ProtoReader.NoteObject(value, reader); }
      switch (field)
      {
        case 1:
        {
          // Wire values 1 to 3 map back to SINGLE, TYPE and RARITY. A 0 or any other number is
          // passed to ThrowEnumException rather than kept as an unnamed enum value.
          int wire = reader.ReadInt32();
          switch(wire)
          {
            case 1: value.CraftingMode = global::Protos.RuneCraftingMode.SINGLE; break;
            case 2: value.CraftingMode = global::Protos.RuneCraftingMode.TYPE; break;
            case 3: value.CraftingMode = global::Protos.RuneCraftingMode.RARITY; break;
            default: reader.ThrowEnumException(typeof(global::Protos.RuneCraftingMode), wire); break;
          }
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
            value.InputRunes.Add(item);
          }
          while (reader.TryReadFieldHeader(fieldNumber));
          break;
        }
        default:
          reader.AppendExtensionData(value);
          break;
      }
    }
    if (value == null) { value = new global::Protos.CraftRunesRequest(); global::ProtoBuf.ProtoReader.NoteObject(value, reader); }
    return value;
  }

  /// <summary>
  /// Writes CraftRunesResponse. ResponseCode is field 1, CraftedRuneCount field 2 and the resulting
  /// rune inventory field 3.
  /// </summary>
  private static void Write(global::Protos.CraftRunesResponse value, global::ProtoBuf.ProtoWriter writer)
  {
    if((object)value.GetType() != typeof(global::Protos.CraftRunesResponse))
      ThrowUnexpectedSubtype(typeof(global::Protos.CraftRunesResponse), value.GetType());
    {
      global::Protos.RuneCraftingResponseCode responseCode = value.ResponseCode;
      // The response code has no default test and is written every time. RCRCSUCCESS still
      // produces 0x08 0x00, so a reader always receives an explicit code.
      global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, writer);
      // Codes map to wire numbers 0 to 5 in declaration order. A numeric value outside the named
      // members throws after the header is written.
      switch(responseCode)
      {
        case global::Protos.RuneCraftingResponseCode.RCRCSUCCESS: global::ProtoBuf.ProtoWriter.WriteInt32(0, writer); break;
        case global::Protos.RuneCraftingResponseCode.RCRCEXPIRED: global::ProtoBuf.ProtoWriter.WriteInt32(1, writer); break;
        case global::Protos.RuneCraftingResponseCode.RCRCRUNESNOTFOUND: global::ProtoBuf.ProtoWriter.WriteInt32(2, writer); break;
        case global::Protos.RuneCraftingResponseCode.RCRCRUNEMISMATCH: global::ProtoBuf.ProtoWriter.WriteInt32(3, writer); break;
        case global::Protos.RuneCraftingResponseCode.RCRCNOUPGRADE: global::ProtoBuf.ProtoWriter.WriteInt32(4, writer); break;
        case global::Protos.RuneCraftingResponseCode.RCRCRUNEALREADYASSIGNED: global::ProtoBuf.ProtoWriter.WriteInt32(5, writer); break;
        default: global::ProtoBuf.ProtoWriter.ThrowEnumException(writer, responseCode); break;
      }
    }
    {
      int craftedRuneCount = value.CraftedRuneCount;
      // A count of 0 is omitted, so a reader keeps its own CraftedRuneCount in that case. A count
      // of 3 writes 0x10 0x03.
      if(craftedRuneCount != default(int))
      {
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Variant, writer);
        global::ProtoBuf.ProtoWriter.WriteInt32(craftedRuneCount, writer);
      }
    }
    {
      // Every rune in RuneInventory is written as its own field-3 sub-message, in list order.
      global::System.Collections.Generic.List<global::Protos.Rune> list = value.RuneInventory;
      if(list != null)
      {
        foreach (global::Protos.Rune item in list)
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
  /// Reads CraftRunesResponse. The enum is decoded from the wire number, the count is assigned
  /// directly and runes are appended to RuneInventory.
  /// </summary>
  private static global::Protos.CraftRunesResponse Read(global::Protos.CraftRunesResponse value, global::ProtoBuf.ProtoReader reader)
  {
    int field;
    while ((field = reader.ReadFieldHeader()) > 0)
    {
      if (value == null) { value = new global::Protos.CraftRunesResponse(); global::ProtoBuf.ProtoReader.NoteObject(value, reader); }
      switch (field)
      {
        case 1:
        {
          // Wire numbers 0 to 5 are the only accepted codes. A higher number, for example 6, goes
          // to ThrowEnumException instead of producing an unnamed enum value.
          int wire = reader.ReadInt32();
          switch(wire)
          {
            case 0: value.ResponseCode = global::Protos.RuneCraftingResponseCode.RCRCSUCCESS; break;
            case 1: value.ResponseCode = global::Protos.RuneCraftingResponseCode.RCRCEXPIRED; break;
            case 2: value.ResponseCode = global::Protos.RuneCraftingResponseCode.RCRCRUNESNOTFOUND; break;
            case 3: value.ResponseCode = global::Protos.RuneCraftingResponseCode.RCRCRUNEMISMATCH; break;
            case 4: value.ResponseCode = global::Protos.RuneCraftingResponseCode.RCRCNOUPGRADE; break;
            case 5: value.ResponseCode = global::Protos.RuneCraftingResponseCode.RCRCRUNEALREADYASSIGNED; break;
            default: reader.ThrowEnumException(typeof(global::Protos.RuneCraftingResponseCode), wire); break;
          }
          break;
        }
        case 2:
        {
          // The last field-2 value in the stream wins if the count appears more than once.
          int item = reader.ReadInt32();
          value.CraftedRuneCount = item;
          break;
        }
        case 3:
        {
          int fieldNumber = reader.FieldNumber;
          do
          {
            global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoReader.StartSubItem(reader);
            global::Protos.Rune item = Read((global::Protos.Rune)null, reader);
            global::ProtoBuf.ProtoReader.EndSubItem(token, reader);
            value.RuneInventory.Add(item);
          }
          while (reader.TryReadFieldHeader(fieldNumber));
          break;
        }
        default:
          reader.AppendExtensionData(value);
          break;
      }
    }
    if (value == null) { value = new global::Protos.CraftRunesResponse(); global::ProtoBuf.ProtoReader.NoteObject(value, reader); }
    return value;
  }

  /// <summary>
  /// Writes CreateGuildRequest: four strings in fields 1 to 4, two ints in fields 5 and 6, and the
  /// GuildStatus enum in field 7. Every field uses a default test, so a request with all defaults
  /// writes only extension data.
  /// </summary>
  private static void Write(global::Protos.CreateGuildRequest value, global::ProtoBuf.ProtoWriter writer)
  {
    if((object)value.GetType() != typeof(global::Protos.CreateGuildRequest))
      ThrowUnexpectedSubtype(typeof(global::Protos.CreateGuildRequest), value.GetType());
    {
      string name = value.Name;
      if(name != null && name != "")
      {
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, writer);
        global::ProtoBuf.ProtoWriter.WriteString(name, writer);
      }
    }
    {
      string description = value.Description;
      if(description != null && description != "")
      {
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.String, writer);
        global::ProtoBuf.ProtoWriter.WriteString(description, writer);
      }
    }
    {
      string messageOfTheDay = value.MessageOfTheDay;
      if(messageOfTheDay != null && messageOfTheDay != "")
      {
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.String, writer);
        global::ProtoBuf.ProtoWriter.WriteString(messageOfTheDay, writer);
      }
    }
    {
      string language = value.Language;
      if(language != null && language != "")
      {
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(4, global::ProtoBuf.WireType.String, writer);
        global::ProtoBuf.ProtoWriter.WriteString(language, writer);
      }
    }
    {
      // An Icon of 0 is treated as unset and omitted. A reader cannot tell icon 0 from a missing
      // icon.
      int icon = value.Icon;
      if(icon != default(int))
      {
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(5, global::ProtoBuf.WireType.Variant, writer);
        global::ProtoBuf.ProtoWriter.WriteInt32(icon, writer);
      }
    }
    {
      // RequiredLevel 0 is likewise omitted. A level of 10 writes header (6 << 3) | 0 = 0x30 and
      // then 0x0A.
      int requiredLevel = value.RequiredLevel;
      if(requiredLevel != default(int))
      {
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(6, global::ProtoBuf.WireType.Variant, writer);
        global::ProtoBuf.ProtoWriter.WriteInt32(requiredLevel, writer);
      }
    }
    {
      global::Protos.GuildStatus status = value.Status;
      // OPEN is wire number 0 and is the value left off. CLOSED writes header (7 << 3) | 0 = 0x38
      // followed by 0x02.
      if(status != global::Protos.GuildStatus.OPEN)
      {
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(7, global::ProtoBuf.WireType.Variant, writer);
        // The status switch covers OPEN through INVALID as wire numbers 0 to 3. Any other numeric
        // value throws after the header.
        switch(status)
        {
          case global::Protos.GuildStatus.OPEN: global::ProtoBuf.ProtoWriter.WriteInt32(0, writer); break;
          case global::Protos.GuildStatus.APPLICATIONONLY: global::ProtoBuf.ProtoWriter.WriteInt32(1, writer); break;
          case global::Protos.GuildStatus.CLOSED: global::ProtoBuf.ProtoWriter.WriteInt32(2, writer); break;
          case global::Protos.GuildStatus.INVALID: global::ProtoBuf.ProtoWriter.WriteInt32(3, writer); break;
          default: global::ProtoBuf.ProtoWriter.ThrowEnumException(writer, status); break;
        }
      }
    }
    global::ProtoBuf.ProtoWriter.AppendExtensionData(value, writer);
  }

  /// <summary>
  /// Reads CreateGuildRequest field by field. Strings are assigned when non-null, ints directly,
  /// and the status through its wire-number mapping.
  /// </summary>
  private static global::Protos.CreateGuildRequest Read(global::Protos.CreateGuildRequest value, global::ProtoBuf.ProtoReader reader)
  {
    int field;
    while ((field = reader.ReadFieldHeader()) > 0)
    {
      if (value == null) { value = new global::Protos.CreateGuildRequest(); global::ProtoBuf.ProtoReader.NoteObject(value, reader); }
      switch (field)
      {
        case 1:
        {
          string item = reader.ReadString();
          if (item != null) value.Name = item;
          break;
        }
        case 2:
        {
          string item = reader.ReadString();
          if (item != null) value.Description = item;
          break;
        }
        case 3:
        {
          string item = reader.ReadString();
          if (item != null) value.MessageOfTheDay = item;
          break;
        }
        case 4:
        {
          string item = reader.ReadString();
          if (item != null) value.Language = item;
          break;
        }
        case 5:
        {
          int item = reader.ReadInt32();
          value.Icon = item;
          break;
        }
        case 6:
        {
          int item = reader.ReadInt32();
          value.RequiredLevel = item;
          break;
        }
        case 7:
        {
          // Status wire numbers 0 to 3 map back to OPEN, APPLICATIONONLY, CLOSED and INVALID. An
          // explicit 0 in the stream sets OPEN even though the writer never emits it.
          int wire = reader.ReadInt32();
          switch(wire)
          {
            case 0: value.Status = global::Protos.GuildStatus.OPEN; break;
            case 1: value.Status = global::Protos.GuildStatus.APPLICATIONONLY; break;
            case 2: value.Status = global::Protos.GuildStatus.CLOSED; break;
            case 3: value.Status = global::Protos.GuildStatus.INVALID; break;
            default: reader.ThrowEnumException(typeof(global::Protos.GuildStatus), wire); break;
          }
          break;
        }
        default:
          reader.AppendExtensionData(value);
          break;
      }
    }
    if (value == null) { value = new global::Protos.CreateGuildRequest(); global::ProtoBuf.ProtoReader.NoteObject(value, reader); }
    return value;
  }

  /// <summary>
  /// Writes CreateGuildResponse: the GuildResponseCode as field 1, optional GuildData as a nested
  /// field 2 and the player's remaining gold as field 3.
  /// </summary>
  private static void Write(global::Protos.CreateGuildResponse value, global::ProtoBuf.ProtoWriter writer)
  {
    if((object)value.GetType() != typeof(global::Protos.CreateGuildResponse))
      ThrowUnexpectedSubtype(typeof(global::Protos.CreateGuildResponse), value.GetType());
    {
      global::Protos.GuildResponseCode responseCode = value.ResponseCode;
      // As with the rune response, the code has no default test. SUCCESS is written explicitly as
      // 0x08 0x00, and any unnamed numeric value throws after the header.
      global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, writer);
      // The mapping runs from SUCCESS at 0 to CHATMESSAGETOOLONG at 20, in declaration order.
      // Reordering the enum in C# does not change these numbers, but adding a member without a
      // case here makes writing it throw.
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
      // GuildData is written only when non-null, as a length-delimited sub-message with header
      // 0x12.
      if(guildData != null)
      {
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.String, writer);
        global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoWriter.StartSubItem(guildData, writer);
        Write(guildData, writer);
        global::ProtoBuf.ProtoWriter.EndSubItem(token, writer);
      }
    }
    {
      int playerRemainingGold = value.PlayerRemainingGold;
      // Remaining gold of 0 is omitted. A reader therefore keeps its own PlayerRemainingGold when
      // the player has none left.
      if(playerRemainingGold != default(int))
      {
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.Variant, writer);
        global::ProtoBuf.ProtoWriter.WriteInt32(playerRemainingGold, writer);
      }
    }
    global::ProtoBuf.ProtoWriter.AppendExtensionData(value, writer);
  }

  /// <summary>
  /// Reads CreateGuildResponse. The code is decoded through the same 0-to-20 table, GuildData is
  /// merged and gold is assigned directly.
  /// </summary>
  private static global::Protos.CreateGuildResponse Read(global::Protos.CreateGuildResponse value, global::ProtoBuf.ProtoReader reader)
  {
    int field;
    while ((field = reader.ReadFieldHeader()) > 0)
    {
      if (value == null) { value = new global::Protos.CreateGuildResponse(); global::ProtoBuf.ProtoReader.NoteObject(value, reader); }
      switch (field)
      {
        case 1:
        {
          // Wire numbers 0 to 20 are accepted. Anything else, such as 21 from a peer with a longer
          // enum, goes to ThrowEnumException rather than being stored.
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
          // The existing GuildData is passed in so a second field-2 record merges into the first
          // rather than replacing it.
          global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoReader.StartSubItem(reader);
          global::Protos.GuildData item = Read(value.GuildData, reader);
          global::ProtoBuf.ProtoReader.EndSubItem(token, reader);
          if (item != null) value.GuildData = item;
          break;
        }
        case 3:
        {
          int item = reader.ReadInt32();
          value.PlayerRemainingGold = item;
          break;
        }
        default:
          reader.AppendExtensionData(value);
          break;
      }
    }
    if (value == null) { value = new global::Protos.CreateGuildResponse(); global::ProtoBuf.ProtoReader.NoteObject(value, reader); }
    return value;
  }

  /// <summary>
  /// EventPlayer has no known fields, so writing it only re-emits extension data.
  /// </summary>
  private static void Write(global::Protos.EventPlayer value, global::ProtoBuf.ProtoWriter writer)
  {
    if((object)value.GetType() != typeof(global::Protos.EventPlayer))
      ThrowUnexpectedSubtype(typeof(global::Protos.EventPlayer), value.GetType());
    global::ProtoBuf.ProtoWriter.AppendExtensionData(value, writer);
  }

  /// <summary>
  /// All fields of EventPlayer go to extension data. Empty input returns a new, registered object.
  /// </summary>
  private static global::Protos.EventPlayer Read(global::Protos.EventPlayer value, global::ProtoBuf.ProtoReader reader)
  {
    int field;
    while ((field = reader.ReadFieldHeader()) > 0)
    {
      if (value == null) { value = new global::Protos.EventPlayer(); global::ProtoBuf.ProtoReader.NoteObject(value, reader); }
      switch (field)
      {
        default:
          reader.AppendExtensionData(value);
          break;
      }
    }
    if (value == null) { value = new global::Protos.EventPlayer(); global::ProtoBuf.ProtoReader.NoteObject(value, reader); }
    return value;
  }

  /// <summary>
  /// Writes EvoUpgradeUnitRequest as a single optional string field 1 holding UnitId.
  /// </summary>
  private static void Write(global::Protos.EvoUpgradeUnitRequest value, global::ProtoBuf.ProtoWriter writer)
  {
    if((object)value.GetType() != typeof(global::Protos.EvoUpgradeUnitRequest))
      ThrowUnexpectedSubtype(typeof(global::Protos.EvoUpgradeUnitRequest), value.GetType());
    {
      string unitId = value.UnitId;
      if(unitId != null && unitId != "")
      {
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, writer);
        global::ProtoBuf.ProtoWriter.WriteString(unitId, writer);
      }
    }
    global::ProtoBuf.ProtoWriter.AppendExtensionData(value, writer);
  }

  /// <summary>
  /// Reads EvoUpgradeUnitRequest. Any other field number is kept as extension data.
  /// </summary>
  private static global::Protos.EvoUpgradeUnitRequest Read(global::Protos.EvoUpgradeUnitRequest value, global::ProtoBuf.ProtoReader reader)
  {
    int field;
    while ((field = reader.ReadFieldHeader()) > 0)
    {
      if (value == null) { value = new global::Protos.EvoUpgradeUnitRequest(); global::ProtoBuf.ProtoReader.NoteObject(value, reader); }
      switch (field)
      {
        case 1:
        {
          string item = reader.ReadString();
          if (item != null) value.UnitId = item;
          break;
        }
        default:
          reader.AppendExtensionData(value);
          break;
      }
    }
    if (value == null) { value = new global::Protos.EvoUpgradeUnitRequest(); global::ProtoBuf.ProtoReader.NoteObject(value, reader); }
    return value;
  }

  /// <summary>
  /// Writes EvoUpgradeUnitResponse with the same field numbers and wire types as
  /// ConsumeUnitsResponse: Unit 1, Achievement list 2 and GalleryEntry list 3. Their encoded bytes
  /// share one layout.
  /// </summary>
  private static void Write(global::Protos.EvoUpgradeUnitResponse value, global::ProtoBuf.ProtoWriter writer)
  {
    if((object)value.GetType() != typeof(global::Protos.EvoUpgradeUnitResponse))
      ThrowUnexpectedSubtype(typeof(global::Protos.EvoUpgradeUnitResponse), value.GetType());
    {
      global::Protos.Unit unit = value.Unit;
      // A null Unit writes nothing. A present Unit is always wrapped in a field-1 sub-item, even
      // if it is empty.
      if(unit != null)
      {
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, writer);
        global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoWriter.StartSubItem(unit, writer);
        Write(unit, writer);
        global::ProtoBuf.ProtoWriter.EndSubItem(token, writer);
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
  /// Reads EvoUpgradeUnitResponse. It merges into any existing Unit and appends to the two lists,
  /// which must be non-null on a new object.
  /// </summary>
  private static global::Protos.EvoUpgradeUnitResponse Read(global::Protos.EvoUpgradeUnitResponse value, global::ProtoBuf.ProtoReader reader)
  {
    int field;
    while ((field = reader.ReadFieldHeader()) > 0)
    {
      if (value == null) { value = new global::Protos.EvoUpgradeUnitResponse(); global::ProtoBuf.ProtoReader.NoteObject(value, reader); }
      switch (field)
      {
        case 1:
        {
          global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoReader.StartSubItem(reader);
          // Passing value.Unit lets repeated field-1 records combine into one Unit instead of
          // keeping only the last.
          global::Protos.Unit item = Read(value.Unit, reader);
          global::ProtoBuf.ProtoReader.EndSubItem(token, reader);
          if (item != null) value.Unit = item;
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
    if (value == null) { value = new global::Protos.EvoUpgradeUnitResponse(); global::ProtoBuf.ProtoReader.NoteObject(value, reader); }
    return value;
  }

  /// <summary>
  /// FacebookAllyRequest has no known fields; only extension data is written.
  /// </summary>
  private static void Write(global::Protos.FacebookAllyRequest value, global::ProtoBuf.ProtoWriter writer)
  {
    if((object)value.GetType() != typeof(global::Protos.FacebookAllyRequest))
      ThrowUnexpectedSubtype(typeof(global::Protos.FacebookAllyRequest), value.GetType());
    global::ProtoBuf.ProtoWriter.AppendExtensionData(value, writer);
  }

  /// <summary>
  /// Every field of FacebookAllyRequest is kept as extension data.
  /// </summary>
  private static global::Protos.FacebookAllyRequest Read(global::Protos.FacebookAllyRequest value, global::ProtoBuf.ProtoReader reader)
  {
    int field;
    while ((field = reader.ReadFieldHeader()) > 0)
    {
      if (value == null) { value = new global::Protos.FacebookAllyRequest(); global::ProtoBuf.ProtoReader.NoteObject(value, reader); }
      switch (field)
      {
        default:
          reader.AppendExtensionData(value);
          break;
      }
    }
    if (value == null) { value = new global::Protos.FacebookAllyRequest(); global::ProtoBuf.ProtoReader.NoteObject(value, reader); }
    return value;
  }

  /// <summary>
  /// FacebookAllyResponse has no known fields; writing it re-emits extension data only.
  /// </summary>
  private static void Write(global::Protos.FacebookAllyResponse value, global::ProtoBuf.ProtoWriter writer)
  {
    if((object)value.GetType() != typeof(global::Protos.FacebookAllyResponse))
      ThrowUnexpectedSubtype(typeof(global::Protos.FacebookAllyResponse), value.GetType());
    global::ProtoBuf.ProtoWriter.AppendExtensionData(value, writer);
  }

  /// <summary>
  /// Every field of FacebookAllyResponse goes to extension data. Empty input still yields an
  /// object.
  /// </summary>
  private static global::Protos.FacebookAllyResponse Read(global::Protos.FacebookAllyResponse value, global::ProtoBuf.ProtoReader reader)
  {
    int field;
    while ((field = reader.ReadFieldHeader()) > 0)
    {
      if (value == null) { value = new global::Protos.FacebookAllyResponse(); global::ProtoBuf.ProtoReader.NoteObject(value, reader); }
      switch (field)
      {
        default:
          reader.AppendExtensionData(value);
          break;
      }
    }
    if (value == null) { value = new global::Protos.FacebookAllyResponse(); global::ProtoBuf.ProtoReader.NoteObject(value, reader); }
    return value;
  }

  /// <summary>
  /// Writes a Filter of level, spend and map bounds in fields 1 to 8. Ints use varints, doubles use
  /// 8-byte Fixed64 and map ids are strings. Each bound is omitted when it holds its type's
  /// default, so a bound of exactly 0 cannot be sent.
  /// </summary>
  private static void Write(global::Protos.Filter value, global::ProtoBuf.ProtoWriter writer)
  {
    if((object)value.GetType() != typeof(global::Protos.Filter))
      ThrowUnexpectedSubtype(typeof(global::Protos.Filter), value.GetType());
    {
      int minPlayerLevel = value.MinPlayerLevel;
      if(minPlayerLevel != default(int))
      {
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, writer);
        global::ProtoBuf.ProtoWriter.WriteInt32(minPlayerLevel, writer);
      }
    }
    {
      int maxPlayerLevel = value.MaxPlayerLevel;
      if(maxPlayerLevel != default(int))
      {
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Variant, writer);
        global::ProtoBuf.ProtoWriter.WriteInt32(maxPlayerLevel, writer);
      }
    }
    {
      double minPlayerSpend = value.MinPlayerSpend;
      // The test compares against 0.0, so -0.0 is also omitted because it equals 0.0. NaN is
      // written, because NaN compares unequal to everything.
      if(minPlayerSpend != default(double))
      {
        // Fixed64 writes the double as eight little-endian bytes after header (3 << 3) | 1 = 0x19,
        // whatever the magnitude.
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.Fixed64, writer);
        global::ProtoBuf.ProtoWriter.WriteDouble(minPlayerSpend, writer);
      }
    }
    {
      double maxPlayerSpend = value.MaxPlayerSpend;
      if(maxPlayerSpend != default(double))
      {
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(4, global::ProtoBuf.WireType.Fixed64, writer);
        global::ProtoBuf.ProtoWriter.WriteDouble(maxPlayerSpend, writer);
      }
    }
    {
      string minPveMapUnlocked = value.MinPveMapUnlocked;
      // The PvE map ids are strings and follow the null-or-empty rule. Node numbers in fields 6
      // and 8 are ints and follow the zero rule.
      if(minPveMapUnlocked != null && minPveMapUnlocked != "")
      {
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(5, global::ProtoBuf.WireType.String, writer);
        global::ProtoBuf.ProtoWriter.WriteString(minPveMapUnlocked, writer);
      }
    }
    {
      int minPveMapNodeUnlocked = value.MinPveMapNodeUnlocked;
      if(minPveMapNodeUnlocked != default(int))
      {
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(6, global::ProtoBuf.WireType.Variant, writer);
        global::ProtoBuf.ProtoWriter.WriteInt32(minPveMapNodeUnlocked, writer);
      }
    }
    {
      string maxPveMapUnlocked = value.MaxPveMapUnlocked;
      if(maxPveMapUnlocked != null && maxPveMapUnlocked != "")
      {
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(7, global::ProtoBuf.WireType.String, writer);
        global::ProtoBuf.ProtoWriter.WriteString(maxPveMapUnlocked, writer);
      }
    }
    {
      int maxPveMapNodeUnlocked = value.MaxPveMapNodeUnlocked;
      if(maxPveMapNodeUnlocked != default(int))
      {
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(8, global::ProtoBuf.WireType.Variant, writer);
        global::ProtoBuf.ProtoWriter.WriteInt32(maxPveMapNodeUnlocked, writer);
      }
    }
    global::ProtoBuf.ProtoWriter.AppendExtensionData(value, writer);
  }

  /// <summary>
  /// Reads InterstitialMessageResponse by appending each field-1 sub-message to Messages, through
  /// the InterstitialMessage overload of Read.
  /// </summary>
  private static global::Protos.InterstitialMessageResponse Read(global::Protos.InterstitialMessageResponse value, global::ProtoBuf.ProtoReader reader)
  {
    int field;
    while ((field = reader.ReadFieldHeader()) > 0)
    {
      if (value == null) { value = new global::Protos.InterstitialMessageResponse(); global::ProtoBuf.ProtoReader.NoteObject(value, reader); }
      switch (field)
      {
        case 1:
        {
          // Consecutive field-1 records are drained in one pass. Messages keep their wire order in
          // the list.
          int fieldNumber = reader.FieldNumber;
          do
          {
            global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoReader.StartSubItem(reader);
            global::Protos.InterstitialMessage item = Read((global::Protos.InterstitialMessage)null, reader);
            global::ProtoBuf.ProtoReader.EndSubItem(token, reader);
            value.Messages.Add(item);
          }
          while (reader.TryReadFieldHeader(fieldNumber));
          break;
        }
        default:
          reader.AppendExtensionData(value);
          break;
      }
    }
    if (value == null) { value = new global::Protos.InterstitialMessageResponse(); global::ProtoBuf.ProtoReader.NoteObject(value, reader); }
    return value;
  }

  /// <summary>
  /// Writes an InterstitialParam. Field 1 is a typed key enum, field 2 the Value string and field 3
  /// a Key string. The writes follow field number, not the order of the properties.
  /// </summary>
  private static void Write(global::Protos.InterstitialParam value, global::ProtoBuf.ProtoWriter writer)
  {
    if((object)value.GetType() != typeof(global::Protos.InterstitialParam))
      ThrowUnexpectedSubtype(typeof(global::Protos.InterstitialParam), value.GetType());
    {
      global::Protos.InterstitialParamKeyTyped keyTyped = value.KeyTyped;
      // PVEMAPID is wire number 0 and is omitted. PVEMAPNODEID writes 0x08 0x01, and any other
      // numeric value throws after the header.
      if(keyTyped != global::Protos.InterstitialParamKeyTyped.PVEMAPID)
      {
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, writer);
        switch(keyTyped)
        {
          case global::Protos.InterstitialParamKeyTyped.PVEMAPID: global::ProtoBuf.ProtoWriter.WriteInt32(0, writer); break;
          case global::Protos.InterstitialParamKeyTyped.PVEMAPNODEID: global::ProtoBuf.ProtoWriter.WriteInt32(1, writer); break;
          default: global::ProtoBuf.ProtoWriter.ThrowEnumException(writer, keyTyped); break;
        }
      }
    }
    {
      string paramValue = value.Value;
      if(paramValue != null && paramValue != "")
      {
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.String, writer);
        global::ProtoBuf.ProtoWriter.WriteString(paramValue, writer);
      }
    }
    {
      string key = value.Key;
      if(key != null && key != "")
      {
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.String, writer);
        global::ProtoBuf.ProtoWriter.WriteString(key, writer);
      }
    }
    global::ProtoBuf.ProtoWriter.AppendExtensionData(value, writer);
  }

  /// <summary>
  /// Reads InterstitialParam. KeyTyped is decoded from wire numbers 0 and 1 only; anything else
  /// goes to ThrowEnumException.
  /// </summary>
  private static global::Protos.InterstitialParam Read(global::Protos.InterstitialParam value, global::ProtoBuf.ProtoReader reader)
  {
    int field;
    while ((field = reader.ReadFieldHeader()) > 0)
    {
      if (value == null) { value = new global::Protos.InterstitialParam(); global::ProtoBuf.ProtoReader.NoteObject(value, reader); }
      switch (field)
      {
        case 1:
        {
          int wire = reader.ReadInt32();
          switch(wire)
          {
            case 0: value.KeyTyped = global::Protos.InterstitialParamKeyTyped.PVEMAPID; break;
            case 1: value.KeyTyped = global::Protos.InterstitialParamKeyTyped.PVEMAPNODEID; break;
            default: reader.ThrowEnumException(typeof(global::Protos.InterstitialParamKeyTyped), wire); break;
          }
          break;
        }
        case 2:
        {
          string item = reader.ReadString();
          if (item != null) value.Value = item;
          break;
        }
        case 3:
        {
          string item = reader.ReadString();
          if (item != null) value.Key = item;
          break;
        }
        default:
          reader.AppendExtensionData(value);
          break;
      }
    }
    if (value == null) { value = new global::Protos.InterstitialParam(); global::ProtoBuf.ProtoReader.NoteObject(value, reader); }
    return value;
  }

  /// <summary>
  /// Writes an Inventory: lists of InventoryItem (field 1) and PurchasedItem (field 2), then three
  /// pairs of a long end value and an int days-to-claim count in fields 3 to 8. Each scalar is
  /// omitted when it is zero.
  /// </summary>
  private static void Write(global::Protos.Inventory value, global::ProtoBuf.ProtoWriter writer)
  {
    if((object)value.GetType() != typeof(global::Protos.Inventory))
      ThrowUnexpectedSubtype(typeof(global::Protos.Inventory), value.GetType());
    {
      global::System.Collections.Generic.List<global::Protos.InventoryItem> list = value.Item;
      if(list != null)
      {
        foreach (global::Protos.InventoryItem item in list)
        {
          global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, writer);
          global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoWriter.StartSubItem(item, writer);
          Write(item, writer);
          global::ProtoBuf.ProtoWriter.EndSubItem(token, writer);
        }
      }
    }
    {
      // Purchased entries are nested messages with header 0x12, one record per element.
      global::System.Collections.Generic.List<global::Protos.PurchasedItem> list = value.Purchased;
      if(list != null)
      {
        foreach (global::Protos.PurchasedItem item in list)
        {
          global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.String, writer);
          global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoWriter.StartSubItem(item, writer);
          Write(item, writer);
          global::ProtoBuf.ProtoWriter.EndSubItem(token, writer);
        }
      }
    }
    {
      long vipBronzeEnd = value.VipBronzeEnd;
      // A zero end value is omitted. A reader that sees no field 3 keeps its own VipBronzeEnd.
      if(vipBronzeEnd != default(long))
      {
        // WriteInt64 emits a varint. Values up to 127 take one byte, and a negative long takes
        // ten.
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.Variant, writer);
        global::ProtoBuf.ProtoWriter.WriteInt64(vipBronzeEnd, writer);
      }
    }
    {
      int vipBronzeDaysToClaim = value.VipBronzeDaysToClaim;
      if(vipBronzeDaysToClaim != default(int))
      {
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(4, global::ProtoBuf.WireType.Variant, writer);
        global::ProtoBuf.ProtoWriter.WriteInt32(vipBronzeDaysToClaim, writer);
      }
    }
    {
      long vipSilverEnd = value.VipSilverEnd;
      if(vipSilverEnd != default(long))
      {
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(5, global::ProtoBuf.WireType.Variant, writer);
        global::ProtoBuf.ProtoWriter.WriteInt64(vipSilverEnd, writer);
      }
    }
    {
      int vipSilverDaysToClaim = value.VipSilverDaysToClaim;
      if(vipSilverDaysToClaim != default(int))
      {
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(6, global::ProtoBuf.WireType.Variant, writer);
        global::ProtoBuf.ProtoWriter.WriteInt32(vipSilverDaysToClaim, writer);
      }
    }
    {
      // The gold pair uses fields 7 and 8 with headers 0x38 and 0x40, under the same zero-omitting
      // rule as bronze and silver.
      long vipGoldEnd = value.VipGoldEnd;
      if(vipGoldEnd != default(long))
      {
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(7, global::ProtoBuf.WireType.Variant, writer);
        global::ProtoBuf.ProtoWriter.WriteInt64(vipGoldEnd, writer);
      }
    }
    {
      int vipGoldDaysToClaim = value.VipGoldDaysToClaim;
      if(vipGoldDaysToClaim != default(int))
      {
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(8, global::ProtoBuf.WireType.Variant, writer);
        global::ProtoBuf.ProtoWriter.WriteInt32(vipGoldDaysToClaim, writer);
      }
    }
    global::ProtoBuf.ProtoWriter.AppendExtensionData(value, writer);
  }

  /// <summary>
  /// Reads Inventory. Both lists are appended to, and the six scalars are assigned directly, so a
  /// repeated scalar keeps its last value.
  /// </summary>
  private static global::Protos.Inventory Read(global::Protos.Inventory value, global::ProtoBuf.ProtoReader reader)
  {
    int field;
    while ((field = reader.ReadFieldHeader()) > 0)
    {
      if (value == null) { value = new global::Protos.Inventory(); global::ProtoBuf.ProtoReader.NoteObject(value, reader); }
      switch (field)
      {
        case 1:
        {
          int fieldNumber = reader.FieldNumber;
          do
          {
            global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoReader.StartSubItem(reader);
            global::Protos.InventoryItem item = Read((global::Protos.InventoryItem)null, reader);
            global::ProtoBuf.ProtoReader.EndSubItem(token, reader);
            value.Item.Add(item);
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
            global::Protos.PurchasedItem item = Read((global::Protos.PurchasedItem)null, reader);
            global::ProtoBuf.ProtoReader.EndSubItem(token, reader);
            value.Purchased.Add(item);
          }
          while (reader.TryReadFieldHeader(fieldNumber));
          break;
        }
        case 3:
        {
          // ReadInt64 matches the writer's WriteInt64. Reading this field as Int32 would fail or
          // truncate for values beyond the int range.
          long item = reader.ReadInt64();
          value.VipBronzeEnd = item;
          break;
        }
        case 4:
        {
          int item = reader.ReadInt32();
          value.VipBronzeDaysToClaim = item;
          break;
        }
        case 5:
        {
          long item = reader.ReadInt64();
          value.VipSilverEnd = item;
          break;
        }
        case 6:
        {
          int item = reader.ReadInt32();
          value.VipSilverDaysToClaim = item;
          break;
        }
        case 7:
        {
          long item = reader.ReadInt64();
          value.VipGoldEnd = item;
          break;
        }
        case 8:
        {
          int item = reader.ReadInt32();
          value.VipGoldDaysToClaim = item;
          break;
        }
        default:
          reader.AppendExtensionData(value);
          break;
      }
    }
    if (value == null) { value = new global::Protos.Inventory(); global::ProtoBuf.ProtoReader.NoteObject(value, reader); }
    return value;
  }

  /// <summary>
  /// Writes an InventoryDelta: four lists of nested messages (items, units, runes, gear) in fields
  /// 1 to 4, two int lists in fields 5 and 6, and two strings in fields 7 and 8.
  /// </summary>
  private static void Write(global::Protos.InventoryDelta value, global::ProtoBuf.ProtoWriter writer)
  {
    if((object)value.GetType() != typeof(global::Protos.InventoryDelta))
      ThrowUnexpectedSubtype(typeof(global::Protos.InventoryDelta), value.GetType());
    {
      global::System.Collections.Generic.List<global::Protos.InventoryItem> list = value.Item;
      if(list != null)
      {
        foreach (global::Protos.InventoryItem item in list)
        {
          global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, writer);
          global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoWriter.StartSubItem(item, writer);
          Write(item, writer);
          global::ProtoBuf.ProtoWriter.EndSubItem(token, writer);
        }
      }
    }
    {
      // Units are written with the Unit overload, one field-2 sub-message each, in list order.
      global::System.Collections.Generic.List<global::Protos.Unit> list = value.Unit;
      if(list != null)
      {
        foreach (global::Protos.Unit item in list)
        {
          global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.String, writer);
          global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoWriter.StartSubItem(item, writer);
          Write(item, writer);
          global::ProtoBuf.ProtoWriter.EndSubItem(token, writer);
        }
      }
    }
    {
      global::System.Collections.Generic.List<global::Protos.Rune> list = value.Rune;
      if(list != null)
      {
        foreach (global::Protos.Rune item in list)
        {
          global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.String, writer);
          global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoWriter.StartSubItem(item, writer);
          Write(item, writer);
          global::ProtoBuf.ProtoWriter.EndSubItem(token, writer);
        }
      }
    }
    {
      // Gear entries follow as field 4 with header 0x22.
      global::System.Collections.Generic.List<global::Protos.Gear> list = value.Gear;
      if(list != null)
      {
        foreach (global::Protos.Gear item in list)
        {
          global::ProtoBuf.ProtoWriter.WriteFieldHeader(4, global::ProtoBuf.WireType.String, writer);
          global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoWriter.StartSubItem(item, writer);
          Write(item, writer);
          global::ProtoBuf.ProtoWriter.EndSubItem(token, writer);
        }
      }
    }
    {
      // The int lists are written unpacked: each value gets its own varint header. A
      // UnitRarityPreview of [3, 5] becomes 0x28 0x03 0x28 0x05.
      global::System.Collections.Generic.List<int> list = value.UnitRarityPreview;
      if(list != null)
      {
        foreach (int item in list)
        {
          global::ProtoBuf.ProtoWriter.WriteFieldHeader(5, global::ProtoBuf.WireType.Variant, writer);
          global::ProtoBuf.ProtoWriter.WriteInt32(item, writer);
        }
      }
    }
    {
      // RuneRarityPreview is written the same way under header 0x30.
      global::System.Collections.Generic.List<int> list = value.RuneRarityPreview;
      if(list != null)
      {
        foreach (int item in list)
        {
          global::ProtoBuf.ProtoWriter.WriteFieldHeader(6, global::ProtoBuf.WireType.Variant, writer);
          global::ProtoBuf.ProtoWriter.WriteInt32(item, writer);
        }
      }
    }
    {
      // Reason and UnitId are plain optional strings in fields 7 and 8, dropped when null or
      // empty.
      string reason = value.Reason;
      if(reason != null && reason != "")
      {
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(7, global::ProtoBuf.WireType.String, writer);
        global::ProtoBuf.ProtoWriter.WriteString(reason, writer);
      }
    }
    {
      string unitId = value.UnitId;
      if(unitId != null && unitId != "")
      {
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(8, global::ProtoBuf.WireType.String, writer);
        global::ProtoBuf.ProtoWriter.WriteString(unitId, writer);
      }
    }
    global::ProtoBuf.ProtoWriter.AppendExtensionData(value, writer);
  }

  /// <summary>
  /// Reads InventoryDelta. Message lists use the sub-item loop, while the two int lists accept both
  /// packed and unpacked encodings.
  /// </summary>
  private static global::Protos.InventoryDelta Read(global::Protos.InventoryDelta value, global::ProtoBuf.ProtoReader reader)
  {
    int field;
    while ((field = reader.ReadFieldHeader()) > 0)
    {
      if (value == null) { value = new global::Protos.InventoryDelta(); global::ProtoBuf.ProtoReader.NoteObject(value, reader); }
      switch (field)
      {
        case 1:
        {
          int fieldNumber = reader.FieldNumber;
          do
          {
            global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoReader.StartSubItem(reader);
            global::Protos.InventoryItem item = Read((global::Protos.InventoryItem)null, reader);
            global::ProtoBuf.ProtoReader.EndSubItem(token, reader);
            value.Item.Add(item);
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
            global::Protos.Unit item = Read((global::Protos.Unit)null, reader);
            global::ProtoBuf.ProtoReader.EndSubItem(token, reader);
            value.Unit.Add(item);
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
            global::Protos.Rune item = Read((global::Protos.Rune)null, reader);
            global::ProtoBuf.ProtoReader.EndSubItem(token, reader);
            value.Rune.Add(item);
          }
          while (reader.TryReadFieldHeader(fieldNumber));
          break;
        }
        case 4:
        {
          int fieldNumber = reader.FieldNumber;
          do
          {
            global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoReader.StartSubItem(reader);
            global::Protos.Gear item = Read((global::Protos.Gear)null, reader);
            global::ProtoBuf.ProtoReader.EndSubItem(token, reader);
            value.Gear.Add(item);
          }
          while (reader.TryReadFieldHeader(fieldNumber));
          break;
        }
        case 5:
        {
          // A length-delimited wire type here means the packed form. [3, 5] packed arrives as 0x2A
          // 0x02 0x03 0x05: one header, a length of 2, then the raw varints.
          if (reader.WireType == global::ProtoBuf.WireType.String)
          {
            global::ProtoBuf.SubItemToken packed = global::ProtoBuf.ProtoReader.StartSubItem(reader);
            // HasSubValue stays true while bytes remain inside the packed length. The loop reads
            // as many varints as fit and then EndSubItem checks the boundary.
            while (global::ProtoBuf.ProtoReader.HasSubValue(global::ProtoBuf.WireType.Variant, reader))
            {
              int item = reader.ReadInt32();
              value.UnitRarityPreview.Add(item);
            }
            global::ProtoBuf.ProtoReader.EndSubItem(packed, reader);
          }
          else
          {
            // The unpacked form, as produced by the writer above, repeats the field header before
            // every value. The TryReadFieldHeader loop drains consecutive ones.
            int fieldNumber = reader.FieldNumber;
            do
            {
              int item = reader.ReadInt32();
              value.UnitRarityPreview.Add(item);
            }
            while (reader.TryReadFieldHeader(fieldNumber));
          }
          break;
        }
        case 6:
        {
          // Field 6 gets the same dual handling. Packed input uses header 0x32 and unpacked uses
          // 0x30.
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
        case 7:
        {
          string item = reader.ReadString();
          if (item != null) value.Reason = item;
          break;
        }
        case 8:
        {
          string item = reader.ReadString();
          if (item != null) value.UnitId = item;
          break;
        }
        default:
          reader.AppendExtensionData(value);
          break;
      }
    }
    if (value == null) { value = new global::Protos.InventoryDelta(); global::ProtoBuf.ProtoReader.NoteObject(value, reader); }
    return value;
  }

  /// <summary>
  /// Reads a LeaderboardResponse: Player list in field 1, TotalCount in field 2 and GuildMembers in
  /// field 3. Both lists hold LeaderboardPlayer messages decoded by the same overload.
  /// </summary>
  private static global::Protos.LeaderboardResponse Read(global::Protos.LeaderboardResponse value, global::ProtoBuf.ProtoReader reader)
  {
    int field;
    while ((field = reader.ReadFieldHeader()) > 0)
    {
      if (value == null) { value = new global::Protos.LeaderboardResponse(); global::ProtoBuf.ProtoReader.NoteObject(value, reader); }
      switch (field)
      {
        case 1:
        {
          int fieldNumber = reader.FieldNumber;
          do
          {
            global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoReader.StartSubItem(reader);
            global::Protos.LeaderboardPlayer item = Read((global::Protos.LeaderboardPlayer)null, reader);
            global::ProtoBuf.ProtoReader.EndSubItem(token, reader);
            value.Player.Add(item);
          }
          while (reader.TryReadFieldHeader(fieldNumber));
          break;
        }
        case 2:
        {
          // TotalCount is assigned directly, so it need not match the number of Player entries
          // read.
          int item = reader.ReadInt32();
          value.TotalCount = item;
          break;
        }
        case 3:
        {
          int fieldNumber = reader.FieldNumber;
          do
          {
            global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoReader.StartSubItem(reader);
            global::Protos.LeaderboardPlayer item = Read((global::Protos.LeaderboardPlayer)null, reader);
            global::ProtoBuf.ProtoReader.EndSubItem(token, reader);
            value.GuildMembers.Add(item);
          }
          while (reader.TryReadFieldHeader(fieldNumber));
          break;
        }
        default:
          reader.AppendExtensionData(value);
          break;
      }
    }
    if (value == null) { value = new global::Protos.LeaderboardResponse(); global::ProtoBuf.ProtoReader.NoteObject(value, reader); }
    return value;
  }

  /// <summary>
  /// LeaveGuildRequest has no known fields; only extension data is written.
  /// </summary>
  private static void Write(global::Protos.LeaveGuildRequest value, global::ProtoBuf.ProtoWriter writer)
  {
    if((object)value.GetType() != typeof(global::Protos.LeaveGuildRequest))
      ThrowUnexpectedSubtype(typeof(global::Protos.LeaveGuildRequest), value.GetType());
    global::ProtoBuf.ProtoWriter.AppendExtensionData(value, writer);
  }

  /// <summary>
  /// Every field of LeaveGuildRequest is kept as extension data.
  /// </summary>
  private static global::Protos.LeaveGuildRequest Read(global::Protos.LeaveGuildRequest value, global::ProtoBuf.ProtoReader reader)
  {
    int field;
    while ((field = reader.ReadFieldHeader()) > 0)
    {
      if (value == null) { value = new global::Protos.LeaveGuildRequest(); global::ProtoBuf.ProtoReader.NoteObject(value, reader); }
      switch (field)
      {
        default:
          reader.AppendExtensionData(value);
          break;
      }
    }
    if (value == null) { value = new global::Protos.LeaveGuildRequest(); global::ProtoBuf.ProtoReader.NoteObject(value, reader); }
    return value;
  }

  /// <summary>
  /// Writes LeaveGuildResponse as the GuildResponseCode alone, with the same 0-to-20 table as
  /// CreateGuildResponse. The code is always written, so a success response is 0x08 0x00 plus any
  /// extension data.
  /// </summary>
  private static void Write(global::Protos.LeaveGuildResponse value, global::ProtoBuf.ProtoWriter writer)
  {
    if((object)value.GetType() != typeof(global::Protos.LeaveGuildResponse))
      ThrowUnexpectedSubtype(typeof(global::Protos.LeaveGuildResponse), value.GetType());
    {
      global::Protos.GuildResponseCode responseCode = value.ResponseCode;
      global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, writer);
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
    global::ProtoBuf.ProtoWriter.AppendExtensionData(value, writer);
  }

  /// <summary>
  /// Reads LeaveGuildResponse. The field-1 number is decoded through the guild code table, and
  /// values outside 0 to 20 throw.
  /// </summary>
  private static global::Protos.LeaveGuildResponse Read(global::Protos.LeaveGuildResponse value, global::ProtoBuf.ProtoReader reader)
  {
    int field;
    while ((field = reader.ReadFieldHeader()) > 0)
    {
      if (value == null) { value = new global::Protos.LeaveGuildResponse(); global::ProtoBuf.ProtoReader.NoteObject(value, reader); }
      switch (field)
      {
        case 1:
        {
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
        default:
          reader.AppendExtensionData(value);
          break;
      }
    }
    if (value == null) { value = new global::Protos.LeaveGuildResponse(); global::ProtoBuf.ProtoReader.NoteObject(value, reader); }
    return value;
  }

  /// <summary>
  /// LinkFacebookRequest has no known fields; writing it re-emits extension data only.
  /// </summary>
  private static void Write(global::Protos.LinkFacebookRequest value, global::ProtoBuf.ProtoWriter writer)
  {
    if((object)value.GetType() != typeof(global::Protos.LinkFacebookRequest))
      ThrowUnexpectedSubtype(typeof(global::Protos.LinkFacebookRequest), value.GetType());
    global::ProtoBuf.ProtoWriter.AppendExtensionData(value, writer);
  }

  /// <summary>
  /// Every field of LinkFacebookRequest is kept as extension data.
  /// </summary>
  private static global::Protos.LinkFacebookRequest Read(global::Protos.LinkFacebookRequest value, global::ProtoBuf.ProtoReader reader)
  {
    int field;
    while ((field = reader.ReadFieldHeader()) > 0)
    {
      if (value == null) { value = new global::Protos.LinkFacebookRequest(); global::ProtoBuf.ProtoReader.NoteObject(value, reader); }
      switch (field)
      {
        default:
          reader.AppendExtensionData(value);
          break;
      }
    }
    if (value == null) { value = new global::Protos.LinkFacebookRequest(); global::ProtoBuf.ProtoReader.NoteObject(value, reader); }
    return value;
  }

  /// <summary>
  /// Writes LinkFacebookResponse as two optional strings, AuthId in field 1 and AuthToken in field
  /// 2.
  /// </summary>
  private static void Write(global::Protos.LinkFacebookResponse value, global::ProtoBuf.ProtoWriter writer)
  {
    if((object)value.GetType() != typeof(global::Protos.LinkFacebookResponse))
      ThrowUnexpectedSubtype(typeof(global::Protos.LinkFacebookResponse), value.GetType());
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
  /// Reads LinkFacebookResponse. A repeated field overwrites the earlier string.
  /// </summary>
  private static global::Protos.LinkFacebookResponse Read(global::Protos.LinkFacebookResponse value, global::ProtoBuf.ProtoReader reader)
  {
    int field;
    while ((field = reader.ReadFieldHeader()) > 0)
    {
      if (value == null) { value = new global::Protos.LinkFacebookResponse(); global::ProtoBuf.ProtoReader.NoteObject(value, reader); }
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
    if (value == null) { value = new global::Protos.LinkFacebookResponse(); global::ProtoBuf.ProtoReader.NoteObject(value, reader); }
    return value;
  }

  /// <summary>
  /// LoadingScreen has no known fields, so only extension data is written.
  /// </summary>
  private static void Write(global::Protos.LoadingScreen value, global::ProtoBuf.ProtoWriter writer)
  {
    if((object)value.GetType() != typeof(global::Protos.LoadingScreen))
      ThrowUnexpectedSubtype(typeof(global::Protos.LoadingScreen), value.GetType());
    global::ProtoBuf.ProtoWriter.AppendExtensionData(value, writer);
  }

  /// <summary>
  /// Every field of LoadingScreen goes to extension data.
  /// </summary>
  private static global::Protos.LoadingScreen Read(global::Protos.LoadingScreen value, global::ProtoBuf.ProtoReader reader)
  {
    int field;
    while ((field = reader.ReadFieldHeader()) > 0)
    {
      if (value == null) { value = new global::Protos.LoadingScreen(); global::ProtoBuf.ProtoReader.NoteObject(value, reader); }
      switch (field)
      {
        default:
          reader.AppendExtensionData(value);
          break;
      }
    }
    if (value == null) { value = new global::Protos.LoadingScreen(); global::ProtoBuf.ProtoReader.NoteObject(value, reader); }
    return value;
  }

  /// <summary>
  /// LocalizationBundleRequest has no known fields; writing it re-emits extension data only.
  /// </summary>
  private static void Write(global::Protos.LocalizationBundleRequest value, global::ProtoBuf.ProtoWriter writer)
  {
    if((object)value.GetType() != typeof(global::Protos.LocalizationBundleRequest))
      ThrowUnexpectedSubtype(typeof(global::Protos.LocalizationBundleRequest), value.GetType());
    global::ProtoBuf.ProtoWriter.AppendExtensionData(value, writer);
  }

  /// <summary>
  /// Every field of LocalizationBundleRequest is stored as extension data, and empty input returns
  /// a new object.
  /// </summary>
  private static global::Protos.LocalizationBundleRequest Read(global::Protos.LocalizationBundleRequest value, global::ProtoBuf.ProtoReader reader)
  {
    int field;
    while ((field = reader.ReadFieldHeader()) > 0)
    {
      if (value == null) { value = new global::Protos.LocalizationBundleRequest(); global::ProtoBuf.ProtoReader.NoteObject(value, reader); }
      switch (field)
      {
        default:
          reader.AppendExtensionData(value);
          break;
      }
    }
    if (value == null) { value = new global::Protos.LocalizationBundleRequest(); global::ProtoBuf.ProtoReader.NoteObject(value, reader); }
    return value;
  }
}
