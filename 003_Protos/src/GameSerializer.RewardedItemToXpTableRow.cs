public sealed partial class GameSerializer : global::ProtoBuf.Meta.TypeModel
{
  /// <summary>
  /// Writes a RewardedItem, which has no known fields, so its only output is whatever unknown-field
  /// data was kept on the instance from an earlier read.
  /// </summary>
  private static void Write(global::Protos.RewardedItem value, global::ProtoBuf.ProtoWriter writer)
  {
    // Compares exact runtime types, so a derived instance is rejected through
    // ThrowUnexpectedSubtype instead of being written with only the base type's fields. Every
    // Write in this class starts with the same check.
    if((object)value.GetType() != typeof(global::Protos.RewardedItem))
      ThrowUnexpectedSubtype(typeof(global::Protos.RewardedItem), value.GetType());
    // Re-emits unknown fields captured when the object was read, after any known fields. A round
    // trip therefore keeps fields that this serializer has no case for. Every Write in this class
    // ends with this call.
    global::ProtoBuf.ProtoWriter.AppendExtensionData(value, writer);
  }

  /// <summary>
  /// Reads a RewardedItem. Every field number falls to the default branch, so all incoming data
  /// lands in extension storage. Passing null asks for a new instance, and a non-null instance has
  /// data added to it.
  /// </summary>
  private static global::Protos.RewardedItem Read(global::Protos.RewardedItem value, global::ProtoBuf.ProtoReader reader)
  {
    int field;
    // ReadFieldHeader returns zero at the end of the current message or sub-item, which ends the
    // loop. Each iteration handles exactly one field.
    while ((field = reader.ReadFieldHeader()) > 0)
    {
      // The instance is created only once a field actually arrives. NoteObject registers it with
      // the reader right away, before any nested reads, so reference tracking sees it before its
      // children.
      if (value == null) { value = new global::Protos.RewardedItem(); global::ProtoBuf.ProtoReader.NoteObject(value, reader); }
      switch (field)
      {
        // Unknown field numbers are kept rather than skipped and lost, so Write can later emit
        // them again unchanged.
        default:
          reader.AppendExtensionData(value);
          break;
      }
    }
    // Covers an empty body with no fields at all. Because of this line, Read never returns null,
    // even for a zero-length sub-item.
    if (value == null) { value = new global::Protos.RewardedItem(); global::ProtoBuf.ProtoReader.NoteObject(value, reader); }
    return value;
  }

  /// <summary>
  /// Writes a Store as repeated field 1, holding nested StoreItem messages, and then field 2, a
  /// version string. A null StoreItem list writes nothing, and so does an empty one.
  /// </summary>
  private static void Write(global::Protos.Store value, global::ProtoBuf.ProtoWriter writer)
  {
    if((object)value.GetType() != typeof(global::Protos.Store))
      ThrowUnexpectedSubtype(typeof(global::Protos.Store), value.GetType());
    {
      global::System.Collections.Generic.List<global::Protos.StoreItem> list = value.StoreItem;
      if(list != null)
      {
        // Repeated messages are not packed. Each element gets its own field-1 header, so three
        // items produce three separate length-delimited entries in list order.
        foreach (global::Protos.StoreItem item in list)
        {
          // The String wire type marks the entry as length-delimited. The header byte is (1 << 3)
          // | 2 = 0x0A.
          global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, writer);
          // The StartSubItem and EndSubItem pair frames the nested body, so its length prefix
          // matches the bytes that Write(item) emits between them. Each token must be ended in the
          // order it was started.
          global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoWriter.StartSubItem(item, writer);
          Write(item, writer);
          global::ProtoBuf.ProtoWriter.EndSubItem(token, writer);
        }
      }
    }
    {
      string storeVersion = value.StoreVersion;
      // Null and empty strings are both omitted. A reader therefore cannot tell an empty version
      // from an absent one; either way it sees no field 2.
      if(storeVersion != null && storeVersion != "")
      {
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.String, writer);
        global::ProtoBuf.ProtoWriter.WriteString(storeVersion, writer);
      }
    }
    global::ProtoBuf.ProtoWriter.AppendExtensionData(value, writer);
  }

  /// <summary>
  /// Reads a Store. Several StoreItem entries appear as consecutive field-1 records, and all of
  /// them are appended to the existing StoreItem list.
  /// </summary>
  private static global::Protos.Store Read(global::Protos.Store value, global::ProtoBuf.ProtoReader reader)
  {
    int field;
    while ((field = reader.ReadFieldHeader()) > 0)
    {
      if (value == null) { value = new global::Protos.Store(); global::ProtoBuf.ProtoReader.NoteObject(value, reader); }
      switch (field)
      {
        case 1:
        {
          // Remembers the field number so that the loop below can pull in further entries with the
          // same number without going back through the outer switch.
          int fieldNumber = reader.FieldNumber;
          // The first entry's header was already consumed by the outer loop, so the body runs once
          // before any test. That is why this is a do-while.
          do
          {
            global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoReader.StartSubItem(reader);
            // Passing null makes each element a fresh StoreItem. Elements are never merged into
            // one another.
            global::Protos.StoreItem item = Read((global::Protos.StoreItem)null, reader);
            global::ProtoBuf.ProtoReader.EndSubItem(token, reader);
            value.StoreItem.Add(item);
          }
          while (reader.TryReadFieldHeader(fieldNumber));
          break;
        }
        case 2:
        {
          string item = reader.ReadString();
          // A null result leaves the existing StoreVersion in place. When the field repeats, the
          // last non-null value wins.
          if (item != null) value.StoreVersion = item;
          break;
        }
        default:
          // Field numbers other than 1 and 2 are stored as extension data on the Store.
          reader.AppendExtensionData(value);
          break;
      }
    }
    if (value == null) { value = new global::Protos.Store(); global::ProtoBuf.ProtoReader.NoteObject(value, reader); }
    return value;
  }

  /// <summary>
  /// Writes a StoreItem field by field, from 1 through 24. Field numbers 1 to 15 fit a one-byte
  /// header, and 16 and above need two bytes. For example, field 16 as a Variant is (16 &lt;&lt; 3)
  /// | 0 = 128, written as 0x80 0x01.
  /// </summary>
  private static void Write(global::Protos.StoreItem value, global::ProtoBuf.ProtoWriter writer)
  {
    if((object)value.GetType() != typeof(global::Protos.StoreItem))
      ThrowUnexpectedSubtype(typeof(global::Protos.StoreItem), value.GetType());
    {
      string id = value.Id;
      if(id != null && id != "")
      {
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, writer);
        global::ProtoBuf.ProtoWriter.WriteString(id, writer);
      }
    }
    {
      int order = value.Order;
      // Zero is never written. An Order of 0 reaches the reader as an absent field, and the
      // property then keeps whatever the reader's new instance starts with.
      if(order != default(int))
      {
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Variant, writer);
        // The int is written as a plain varint, not zigzag, so a negative value such as -1 is
        // sign-extended and takes ten bytes. A small positive value like 5 takes one byte.
        global::ProtoBuf.ProtoWriter.WriteInt32(order, writer);
      }
    }
    {
      bool hidden = value.Hidden;
      // Only true is written, as a one-byte varint 1. False is the default and is skipped.
      if(hidden != default(bool))
      {
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.Variant, writer);
        global::ProtoBuf.ProtoWriter.WriteBoolean(hidden, writer);
      }
    }
    {
      // ItemType travels as a raw int on the wire. No range or enum check happens here, so any int
      // value round-trips.
      int itemType = value.ItemType;
      if(itemType != default(int))
      {
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(4, global::ProtoBuf.WireType.Variant, writer);
        global::ProtoBuf.ProtoWriter.WriteInt32(itemType, writer);
      }
    }
    {
      int quantity = value.Quantity;
      if(quantity != default(int))
      {
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(5, global::ProtoBuf.WireType.Variant, writer);
        global::ProtoBuf.ProtoWriter.WriteInt32(quantity, writer);
      }
    }
    {
      int purchaseLimit = value.PurchaseLimit;
      if(purchaseLimit != default(int))
      {
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(6, global::ProtoBuf.WireType.Variant, writer);
        global::ProtoBuf.ProtoWriter.WriteInt32(purchaseLimit, writer);
      }
    }
    {
      string uiHeaderbg = value.UiHeaderbg;
      // Each of the three UI strings follows the same rule as the other strings: a null or empty
      // value is not written.
      if(uiHeaderbg != null && uiHeaderbg != "")
      {
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(7, global::ProtoBuf.WireType.String, writer);
        global::ProtoBuf.ProtoWriter.WriteString(uiHeaderbg, writer);
      }
    }
    {
      string uiMainbg = value.UiMainbg;
      if(uiMainbg != null && uiMainbg != "")
      {
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(8, global::ProtoBuf.WireType.String, writer);
        global::ProtoBuf.ProtoWriter.WriteString(uiMainbg, writer);
      }
    }
    {
      string uiIcon = value.UiIcon;
      if(uiIcon != null && uiIcon != "")
      {
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(9, global::ProtoBuf.WireType.String, writer);
        global::ProtoBuf.ProtoWriter.WriteString(uiIcon, writer);
      }
    }
    {
      int minRosterSpace = value.MinRosterSpace;
      if(minRosterSpace != default(int))
      {
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(10, global::ProtoBuf.WireType.Variant, writer);
        global::ProtoBuf.ProtoWriter.WriteInt32(minRosterSpace, writer);
      }
    }
    {
      // StartTime and EndTime use 64-bit varints. As with the ints, zero is skipped and a negative
      // value takes ten bytes.
      long startTime = value.StartTime;
      if(startTime != default(long))
      {
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(11, global::ProtoBuf.WireType.Variant, writer);
        global::ProtoBuf.ProtoWriter.WriteInt64(startTime, writer);
      }
    }
    {
      long endTime = value.EndTime;
      if(endTime != default(long))
      {
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(12, global::ProtoBuf.WireType.Variant, writer);
        global::ProtoBuf.ProtoWriter.WriteInt64(endTime, writer);
      }
    }
    {
      string category = value.Category;
      if(category != null && category != "")
      {
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(13, global::ProtoBuf.WireType.String, writer);
        global::ProtoBuf.ProtoWriter.WriteString(category, writer);
      }
    }
    {
      bool showBanner = value.ShowBanner;
      if(showBanner != default(bool))
      {
        // ShowBanner is field 14, the last boolean here with a one-byte header (0x70). Featured
        // and HideUnaffordable, at fields 16 and 18, each need a two-byte header.
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(14, global::ProtoBuf.WireType.Variant, writer);
        global::ProtoBuf.ProtoWriter.WriteBoolean(showBanner, writer);
      }
    }
    {
      string bannerTextLocKey = value.BannerTextLocKey;
      if(bannerTextLocKey != null && bannerTextLocKey != "")
      {
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(15, global::ProtoBuf.WireType.String, writer);
        global::ProtoBuf.ProtoWriter.WriteString(bannerTextLocKey, writer);
      }
    }
    {
      bool featured = value.Featured;
      if(featured != default(bool))
      {
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(16, global::ProtoBuf.WireType.Variant, writer);
        global::ProtoBuf.ProtoWriter.WriteBoolean(featured, writer);
      }
    }
    {
      string featuredImage = value.FeaturedImage;
      if(featuredImage != null && featuredImage != "")
      {
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(17, global::ProtoBuf.WireType.String, writer);
        global::ProtoBuf.ProtoWriter.WriteString(featuredImage, writer);
      }
    }
    {
      bool hideUnaffordable = value.HideUnaffordable;
      if(hideUnaffordable != default(bool))
      {
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(18, global::ProtoBuf.WireType.Variant, writer);
        global::ProtoBuf.ProtoWriter.WriteBoolean(hideUnaffordable, writer);
      }
    }
    {
      int minGearSpace = value.MinGearSpace;
      if(minGearSpace != default(int))
      {
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(19, global::ProtoBuf.WireType.Variant, writer);
        global::ProtoBuf.ProtoWriter.WriteInt32(minGearSpace, writer);
      }
    }
    {
      string lootBoxInfo = value.LootBoxInfo;
      if(lootBoxInfo != null && lootBoxInfo != "")
      {
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(20, global::ProtoBuf.WireType.String, writer);
        global::ProtoBuf.ProtoWriter.WriteString(lootBoxInfo, writer);
      }
    }
    {
      // Filter is a single nested message, written only when non-null. A non-null Filter with
      // all-default fields still writes its header and a zero-length body.
      global::Protos.Filter filter = value.Filter;
      if(filter != null)
      {
        // The header for field 21 with the String wire type is (21 << 3) | 2 = 170, which needs
        // two varint bytes, 0xAA 0x01.
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(21, global::ProtoBuf.WireType.String, writer);
        global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoWriter.StartSubItem(filter, writer);
        Write(filter, writer);
        global::ProtoBuf.ProtoWriter.EndSubItem(token, writer);
      }
    }
    {
      // Offer, PackCounter and BulletPoint (fields 22 to 24) are repeated messages written the
      // same way as Store's items: one header and one framed body per element, in list order, with
      // null lists skipped.
      global::System.Collections.Generic.List<global::Protos.Offer> list = value.Offer;
      if(list != null)
      {
        foreach (global::Protos.Offer item in list)
        {
          global::ProtoBuf.ProtoWriter.WriteFieldHeader(22, global::ProtoBuf.WireType.String, writer);
          global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoWriter.StartSubItem(item, writer);
          Write(item, writer);
          global::ProtoBuf.ProtoWriter.EndSubItem(token, writer);
        }
      }
    }
    {
      global::System.Collections.Generic.List<global::Protos.PackCounter> list = value.PackCounter;
      if(list != null)
      {
        foreach (global::Protos.PackCounter item in list)
        {
          global::ProtoBuf.ProtoWriter.WriteFieldHeader(23, global::ProtoBuf.WireType.String, writer);
          global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoWriter.StartSubItem(item, writer);
          Write(item, writer);
          global::ProtoBuf.ProtoWriter.EndSubItem(token, writer);
        }
      }
    }
    {
      global::System.Collections.Generic.List<global::Protos.BulletPoint> list = value.BulletPoint;
      if(list != null)
      {
        foreach (global::Protos.BulletPoint item in list)
        {
          global::ProtoBuf.ProtoWriter.WriteFieldHeader(24, global::ProtoBuf.WireType.String, writer);
          global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoWriter.StartSubItem(item, writer);
          Write(item, writer);
          global::ProtoBuf.ProtoWriter.EndSubItem(token, writer);
        }
      }
    }
    // Unknown fields go after field 24. A later re-read simply passes them back through the
    // default branch.
    global::ProtoBuf.ProtoWriter.AppendExtensionData(value, writer);
  }

  /// <summary>
  /// Reads a StoreItem, accepting fields in any order. Repeated scalars overwrite earlier values,
  /// and repeated lists are appended to.
  /// </summary>
  private static global::Protos.StoreItem Read(global::Protos.StoreItem value, global::ProtoBuf.ProtoReader reader)
  {
    int field;
    while ((field = reader.ReadFieldHeader()) > 0)
    {
      if (value == null) { value = new global::Protos.StoreItem(); global::ProtoBuf.ProtoReader.NoteObject(value, reader); }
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
          // An int field that occurs more than once keeps the last value read. This holds for
          // every scalar case below.
          int item = reader.ReadInt32();
          value.Order = item;
          break;
        }
        case 3:
        {
          // Any nonzero varint that ReadBoolean accepts becomes true. The value is stored
          // unconditionally, so a later occurrence replaces an earlier one.
          bool item = reader.ReadBoolean();
          value.Hidden = item;
          break;
        }
        case 4:
        {
          int item = reader.ReadInt32();
          value.ItemType = item;
          break;
        }
        case 5:
        {
          int item = reader.ReadInt32();
          value.Quantity = item;
          break;
        }
        case 6:
        {
          int item = reader.ReadInt32();
          value.PurchaseLimit = item;
          break;
        }
        case 7:
        {
          string item = reader.ReadString();
          if (item != null) value.UiHeaderbg = item;
          break;
        }
        case 8:
        {
          string item = reader.ReadString();
          if (item != null) value.UiMainbg = item;
          break;
        }
        case 9:
        {
          string item = reader.ReadString();
          if (item != null) value.UiIcon = item;
          break;
        }
        case 10:
        {
          int item = reader.ReadInt32();
          value.MinRosterSpace = item;
          break;
        }
        case 11:
        {
          // StartTime and EndTime read 64-bit values, matching the WriteInt64 calls in Write.
          long item = reader.ReadInt64();
          value.StartTime = item;
          break;
        }
        case 12:
        {
          long item = reader.ReadInt64();
          value.EndTime = item;
          break;
        }
        case 13:
        {
          string item = reader.ReadString();
          if (item != null) value.Category = item;
          break;
        }
        case 14:
        {
          bool item = reader.ReadBoolean();
          value.ShowBanner = item;
          break;
        }
        case 15:
        {
          string item = reader.ReadString();
          if (item != null) value.BannerTextLocKey = item;
          break;
        }
        case 16:
        {
          bool item = reader.ReadBoolean();
          value.Featured = item;
          break;
        }
        case 17:
        {
          string item = reader.ReadString();
          if (item != null) value.FeaturedImage = item;
          break;
        }
        case 18:
        {
          bool item = reader.ReadBoolean();
          value.HideUnaffordable = item;
          break;
        }
        case 19:
        {
          int item = reader.ReadInt32();
          value.MinGearSpace = item;
          break;
        }
        case 20:
        {
          string item = reader.ReadString();
          if (item != null) value.LootBoxInfo = item;
          break;
        }
        case 21:
        {
          // The sub-item token must be ended after the nested Read, so the reader resumes at the
          // byte just past Filter's body.
          global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoReader.StartSubItem(reader);
          // Passes the current Filter instead of null. If field 21 appears twice, the second
          // body's fields are merged into the same Filter object rather than replacing it.
          global::Protos.Filter item = Read(value.Filter, reader);
          global::ProtoBuf.ProtoReader.EndSubItem(token, reader);
          // Read never returns null, so this assignment happens whenever field 21 is present.
          if (item != null) value.Filter = item;
          break;
        }
        case 22:
        {
          // Offer entries are collected with the same do-while-and-TryReadFieldHeader pattern as
          // the other repeated fields. Each element starts from null, so each is a separate Offer.
          int fieldNumber = reader.FieldNumber;
          do
          {
            global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoReader.StartSubItem(reader);
            global::Protos.Offer item = Read((global::Protos.Offer)null, reader);
            global::ProtoBuf.ProtoReader.EndSubItem(token, reader);
            value.Offer.Add(item);
          }
          while (reader.TryReadFieldHeader(fieldNumber));
          break;
        }
        case 23:
        {
          int fieldNumber = reader.FieldNumber;
          do
          {
            global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoReader.StartSubItem(reader);
            global::Protos.PackCounter item = Read((global::Protos.PackCounter)null, reader);
            global::ProtoBuf.ProtoReader.EndSubItem(token, reader);
            // PackCounter entries are appended to whatever the list already holds. Reading into a
            // non-null StoreItem therefore adds to the existing counters rather than replacing
            // them.
            value.PackCounter.Add(item);
          }
          while (reader.TryReadFieldHeader(fieldNumber));
          break;
        }
        case 24:
        {
          int fieldNumber = reader.FieldNumber;
          do
          {
            global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoReader.StartSubItem(reader);
            global::Protos.BulletPoint item = Read((global::Protos.BulletPoint)null, reader);
            global::ProtoBuf.ProtoReader.EndSubItem(token, reader);
            // BulletPoint entries are appended in wire order, which preserves the order Write
            // emitted them in.
            value.BulletPoint.Add(item);
          }
          while (reader.TryReadFieldHeader(fieldNumber));
          break;
        }
        default:
          // Any field outside 1 to 24 becomes extension data on the StoreItem.
          reader.AppendExtensionData(value);
          break;
      }
    }
    // An empty StoreItem body still produces an instance with no fields set.
    if (value == null) { value = new global::Protos.StoreItem(); global::ProtoBuf.ProtoReader.NoteObject(value, reader); }
    return value;
  }

  /// <summary>
  /// Writes a UnitEquippedRune: BuffType as field 1, BuffValue as field 2, then two icon strings as
  /// fields 3 and 4. Null or empty strings and a zero BuffValue are omitted.
  /// </summary>
  private static void Write(global::Protos.UnitEquippedRune value, global::ProtoBuf.ProtoWriter writer)
  {
    if((object)value.GetType() != typeof(global::Protos.UnitEquippedRune))
      ThrowUnexpectedSubtype(typeof(global::Protos.UnitEquippedRune), value.GetType());
    {
      string buffType = value.BuffType;
      if(buffType != null && buffType != "")
      {
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, writer);
        global::ProtoBuf.ProtoWriter.WriteString(buffType, writer);
      }
    }
    {
      int buffValue = value.BuffValue;
      if(buffValue != default(int))
      {
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Variant, writer);
        global::ProtoBuf.ProtoWriter.WriteInt32(buffValue, writer);
      }
    }
    {
      string icon = value.Icon;
      if(icon != null && icon != "")
      {
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.String, writer);
        global::ProtoBuf.ProtoWriter.WriteString(icon, writer);
      }
    }
    {
      string buffTypeIcon = value.BuffTypeIcon;
      if(buffTypeIcon != null && buffTypeIcon != "")
      {
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(4, global::ProtoBuf.WireType.String, writer);
        global::ProtoBuf.ProtoWriter.WriteString(buffTypeIcon, writer);
      }
    }
    global::ProtoBuf.ProtoWriter.AppendExtensionData(value, writer);
  }

  /// <summary>
  /// Reads a UnitEquippedRune. Fields may arrive in any order, and a repeated field keeps its last
  /// non-null value.
  /// </summary>
  private static global::Protos.UnitEquippedRune Read(global::Protos.UnitEquippedRune value, global::ProtoBuf.ProtoReader reader)
  {
    int field;
    while ((field = reader.ReadFieldHeader()) > 0)
    {
      if (value == null) { value = new global::Protos.UnitEquippedRune(); global::ProtoBuf.ProtoReader.NoteObject(value, reader); }
      switch (field)
      {
        case 1:
        {
          string item = reader.ReadString();
          if (item != null) value.BuffType = item;
          break;
        }
        case 2:
        {
          int item = reader.ReadInt32();
          value.BuffValue = item;
          break;
        }
        case 3:
        {
          string item = reader.ReadString();
          if (item != null) value.Icon = item;
          break;
        }
        case 4:
        {
          string item = reader.ReadString();
          if (item != null) value.BuffTypeIcon = item;
          break;
        }
        default:
          reader.AppendExtensionData(value);
          break;
      }
    }
    if (value == null) { value = new global::Protos.UnitEquippedRune(); global::ProtoBuf.ProtoReader.NoteObject(value, reader); }
    return value;
  }

  /// <summary>
  /// UnlockFullCodexRequest has no known fields. Its encoded body is empty unless extension data
  /// was kept from an earlier read.
  /// </summary>
  private static void Write(global::Protos.UnlockFullCodexRequest value, global::ProtoBuf.ProtoWriter writer)
  {
    if((object)value.GetType() != typeof(global::Protos.UnlockFullCodexRequest))
      ThrowUnexpectedSubtype(typeof(global::Protos.UnlockFullCodexRequest), value.GetType());
    global::ProtoBuf.ProtoWriter.AppendExtensionData(value, writer);
  }

  /// <summary>
  /// Every field of an UnlockFullCodexRequest goes to extension storage. An empty body still yields
  /// a non-null instance.
  /// </summary>
  private static global::Protos.UnlockFullCodexRequest Read(global::Protos.UnlockFullCodexRequest value, global::ProtoBuf.ProtoReader reader)
  {
    int field;
    while ((field = reader.ReadFieldHeader()) > 0)
    {
      if (value == null) { value = new global::Protos.UnlockFullCodexRequest(); global::ProtoBuf.ProtoReader.NoteObject(value, reader); }
      switch (field)
      {
        default:
          reader.AppendExtensionData(value);
          break;
      }
    }
    if (value == null) { value = new global::Protos.UnlockFullCodexRequest(); global::ProtoBuf.ProtoReader.NoteObject(value, reader); }
    return value;
  }

  /// <summary>
  /// UnlockFullCodexResponse is written exactly like the request: only preserved extension data.
  /// </summary>
  private static void Write(global::Protos.UnlockFullCodexResponse value, global::ProtoBuf.ProtoWriter writer)
  {
    if((object)value.GetType() != typeof(global::Protos.UnlockFullCodexResponse))
      ThrowUnexpectedSubtype(typeof(global::Protos.UnlockFullCodexResponse), value.GetType());
    global::ProtoBuf.ProtoWriter.AppendExtensionData(value, writer);
  }

  /// <summary>
  /// Reads an UnlockFullCodexResponse. Like the request, it has no switch cases besides the
  /// default.
  /// </summary>
  private static global::Protos.UnlockFullCodexResponse Read(global::Protos.UnlockFullCodexResponse value, global::ProtoBuf.ProtoReader reader)
  {
    int field;
    while ((field = reader.ReadFieldHeader()) > 0)
    {
      if (value == null) { value = new global::Protos.UnlockFullCodexResponse(); global::ProtoBuf.ProtoReader.NoteObject(value, reader); }
      switch (field)
      {
        default:
          reader.AppendExtensionData(value);
          break;
      }
    }
    if (value == null) { value = new global::Protos.UnlockFullCodexResponse(); global::ProtoBuf.ProtoReader.NoteObject(value, reader); }
    return value;
  }

  /// <summary>
  /// Writes an UnlockNexusEventRequest with the id as field 1, InvItemId as field 2 and InvItemQty
  /// as field 3. A zero id or quantity is left off the wire.
  /// </summary>
  private static void Write(global::Protos.UnlockNexusEventRequest value, global::ProtoBuf.ProtoWriter writer)
  {
    if((object)value.GetType() != typeof(global::Protos.UnlockNexusEventRequest))
      ThrowUnexpectedSubtype(typeof(global::Protos.UnlockNexusEventRequest), value.GetType());
    {
      string nexusEventId = value.NexusEventId;
      if(nexusEventId != null && nexusEventId != "")
      {
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, writer);
        global::ProtoBuf.ProtoWriter.WriteString(nexusEventId, writer);
      }
    }
    {
      int invItemId = value.InvItemId;
      if(invItemId != default(int))
      {
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Variant, writer);
        global::ProtoBuf.ProtoWriter.WriteInt32(invItemId, writer);
      }
    }
    {
      int invItemQty = value.InvItemQty;
      if(invItemQty != default(int))
      {
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.Variant, writer);
        global::ProtoBuf.ProtoWriter.WriteInt32(invItemQty, writer);
      }
    }
    global::ProtoBuf.ProtoWriter.AppendExtensionData(value, writer);
  }

  /// <summary>
  /// Reads an UnlockNexusEventRequest. The field numbers match those its Write uses.
  /// </summary>
  private static global::Protos.UnlockNexusEventRequest Read(global::Protos.UnlockNexusEventRequest value, global::ProtoBuf.ProtoReader reader)
  {
    int field;
    while ((field = reader.ReadFieldHeader()) > 0)
    {
      if (value == null) { value = new global::Protos.UnlockNexusEventRequest(); global::ProtoBuf.ProtoReader.NoteObject(value, reader); }
      switch (field)
      {
        case 1:
        {
          string item = reader.ReadString();
          if (item != null) value.NexusEventId = item;
          break;
        }
        case 2:
        {
          int item = reader.ReadInt32();
          value.InvItemId = item;
          break;
        }
        case 3:
        {
          int item = reader.ReadInt32();
          value.InvItemQty = item;
          break;
        }
        default:
          reader.AppendExtensionData(value);
          break;
      }
    }
    if (value == null) { value = new global::Protos.UnlockNexusEventRequest(); global::ProtoBuf.ProtoReader.NoteObject(value, reader); }
    return value;
  }

  /// <summary>
  /// The response numbers its fields differently from the request. InvItemId is field 3 here and
  /// field 2 there, and field 2 holds the 64-bit unlock time. Bytes from one type read as the other
  /// would put values into the wrong properties.
  /// </summary>
  private static void Write(global::Protos.UnlockNexusEventResponse value, global::ProtoBuf.ProtoWriter writer)
  {
    if((object)value.GetType() != typeof(global::Protos.UnlockNexusEventResponse))
      ThrowUnexpectedSubtype(typeof(global::Protos.UnlockNexusEventResponse), value.GetType());
    {
      string nexusEventId = value.NexusEventId;
      if(nexusEventId != null && nexusEventId != "")
      {
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, writer);
        global::ProtoBuf.ProtoWriter.WriteString(nexusEventId, writer);
      }
    }
    {
      long timeUnlockedUnixTime = value.TimeUnlockedUnixTime;
      if(timeUnlockedUnixTime != default(long))
      {
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Variant, writer);
        global::ProtoBuf.ProtoWriter.WriteInt64(timeUnlockedUnixTime, writer);
      }
    }
    {
      int invItemId = value.InvItemId;
      if(invItemId != default(int))
      {
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.Variant, writer);
        global::ProtoBuf.ProtoWriter.WriteInt32(invItemId, writer);
      }
    }
    {
      int invItemQty = value.InvItemQty;
      if(invItemQty != default(int))
      {
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(4, global::ProtoBuf.WireType.Variant, writer);
        global::ProtoBuf.ProtoWriter.WriteInt32(invItemQty, writer);
      }
    }
    global::ProtoBuf.ProtoWriter.AppendExtensionData(value, writer);
  }

  /// <summary>
  /// Reads an UnlockNexusEventResponse. Case 2 reads 64 bits, while cases 3 and 4 read 32-bit ints,
  /// matching the response's Write.
  /// </summary>
  private static global::Protos.UnlockNexusEventResponse Read(global::Protos.UnlockNexusEventResponse value, global::ProtoBuf.ProtoReader reader)
  {
    int field;
    while ((field = reader.ReadFieldHeader()) > 0)
    {
      if (value == null) { value = new global::Protos.UnlockNexusEventResponse(); global::ProtoBuf.ProtoReader.NoteObject(value, reader); }
      switch (field)
      {
        case 1:
        {
          string item = reader.ReadString();
          if (item != null) value.NexusEventId = item;
          break;
        }
        case 2:
        {
          long item = reader.ReadInt64();
          value.TimeUnlockedUnixTime = item;
          break;
        }
        case 3:
        {
          int item = reader.ReadInt32();
          value.InvItemId = item;
          break;
        }
        case 4:
        {
          int item = reader.ReadInt32();
          value.InvItemQty = item;
          break;
        }
        default:
          reader.AppendExtensionData(value);
          break;
      }
    }
    if (value == null) { value = new global::Protos.UnlockNexusEventResponse(); global::ProtoBuf.ProtoReader.NoteObject(value, reader); }
    return value;
  }

  /// <summary>
  /// Writes an UpdateFtueStateRequest: an int state as field 1 and three booleans as fields 2 to 4.
  /// A state of 0 with all flags false encodes as an empty body.
  /// </summary>
  private static void Write(global::Protos.UpdateFtueStateRequest value, global::ProtoBuf.ProtoWriter writer)
  {
    if((object)value.GetType() != typeof(global::Protos.UpdateFtueStateRequest))
      ThrowUnexpectedSubtype(typeof(global::Protos.UpdateFtueStateRequest), value.GetType());
    {
      int ftueState = value.FtueState;
      if(ftueState != default(int))
      {
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, writer);
        global::ProtoBuf.ProtoWriter.WriteInt32(ftueState, writer);
      }
    }
    {
      bool ftueComplete = value.FtueComplete;
      if(ftueComplete != default(bool))
      {
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Variant, writer);
        global::ProtoBuf.ProtoWriter.WriteBoolean(ftueComplete, writer);
      }
    }
    {
      bool ftueCompleteFortify = value.FtueCompleteFortify;
      if(ftueCompleteFortify != default(bool))
      {
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.Variant, writer);
        global::ProtoBuf.ProtoWriter.WriteBoolean(ftueCompleteFortify, writer);
      }
    }
    {
      bool ftueCompleteConsume = value.FtueCompleteConsume;
      if(ftueCompleteConsume != default(bool))
      {
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(4, global::ProtoBuf.WireType.Variant, writer);
        global::ProtoBuf.ProtoWriter.WriteBoolean(ftueCompleteConsume, writer);
      }
    }
    global::ProtoBuf.ProtoWriter.AppendExtensionData(value, writer);
  }

  /// <summary>
  /// Reads an UpdateFtueStateRequest. Absent flags stay at the instance's starting values, because
  /// nothing is assigned for them.
  /// </summary>
  private static global::Protos.UpdateFtueStateRequest Read(global::Protos.UpdateFtueStateRequest value, global::ProtoBuf.ProtoReader reader)
  {
    int field;
    while ((field = reader.ReadFieldHeader()) > 0)
    {
      if (value == null) { value = new global::Protos.UpdateFtueStateRequest(); global::ProtoBuf.ProtoReader.NoteObject(value, reader); }
      switch (field)
      {
        case 1:
        {
          int item = reader.ReadInt32();
          value.FtueState = item;
          break;
        }
        case 2:
        {
          bool item = reader.ReadBoolean();
          value.FtueComplete = item;
          break;
        }
        case 3:
        {
          bool item = reader.ReadBoolean();
          value.FtueCompleteFortify = item;
          break;
        }
        case 4:
        {
          bool item = reader.ReadBoolean();
          value.FtueCompleteConsume = item;
          break;
        }
        default:
          reader.AppendExtensionData(value);
          break;
      }
    }
    if (value == null) { value = new global::Protos.UpdateFtueStateRequest(); global::ProtoBuf.ProtoReader.NoteObject(value, reader); }
    return value;
  }

  /// <summary>
  /// Writes an UpdateFtueStateResponse: repeated Achievement messages as field 1, an optional
  /// InventoryDelta as field 2, and repeated GalleryEntry messages as field 3.
  /// </summary>
  private static void Write(global::Protos.UpdateFtueStateResponse value, global::ProtoBuf.ProtoWriter writer)
  {
    if((object)value.GetType() != typeof(global::Protos.UpdateFtueStateResponse))
      ThrowUnexpectedSubtype(typeof(global::Protos.UpdateFtueStateResponse), value.GetType());
    {
      global::System.Collections.Generic.List<global::Protos.Achievement> list = value.Achievement;
      if(list != null)
      {
        foreach (global::Protos.Achievement item in list)
        {
          global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, writer);
          global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoWriter.StartSubItem(item, writer);
          Write(item, writer);
          global::ProtoBuf.ProtoWriter.EndSubItem(token, writer);
        }
      }
    }
    {
      // The reward message is written only when non-null, so a null reward and an absent field
      // look the same to the reader.
      global::Protos.InventoryDelta ftueCompleteReward = value.FtueCompleteReward;
      if(ftueCompleteReward != null)
      {
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.String, writer);
        global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoWriter.StartSubItem(ftueCompleteReward, writer);
        Write(ftueCompleteReward, writer);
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

  /// <summary>
  /// Reads an UpdateFtueStateResponse. Achievements and gallery entries are appended to their
  /// lists, and the reward is merged.
  /// </summary>
  private static global::Protos.UpdateFtueStateResponse Read(global::Protos.UpdateFtueStateResponse value, global::ProtoBuf.ProtoReader reader)
  {
    int field;
    while ((field = reader.ReadFieldHeader()) > 0)
    {
      if (value == null) { value = new global::Protos.UpdateFtueStateResponse(); global::ProtoBuf.ProtoReader.NoteObject(value, reader); }
      switch (field)
      {
        case 1:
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
        case 2:
        {
          global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoReader.StartSubItem(reader);
          // The existing reward instance is passed in, so a repeated field 2 merges into one
          // InventoryDelta instead of keeping only the last one.
          global::Protos.InventoryDelta item = Read(value.FtueCompleteReward, reader);
          global::ProtoBuf.ProtoReader.EndSubItem(token, reader);
          if (item != null) value.FtueCompleteReward = item;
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
            // Gallery entries are appended, so a field-3 run that is split by other fields still
            // ends up as one list in wire order.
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
    if (value == null) { value = new global::Protos.UpdateFtueStateResponse(); global::ProtoBuf.ProtoReader.NoteObject(value, reader); }
    return value;
  }

  /// <summary>
  /// Writes an UpdateSquadRequest: each Squad in the list becomes its own field-1 sub-message.
  /// </summary>
  private static void Write(global::Protos.UpdateSquadRequest value, global::ProtoBuf.ProtoWriter writer)
  {
    if((object)value.GetType() != typeof(global::Protos.UpdateSquadRequest))
      ThrowUnexpectedSubtype(typeof(global::Protos.UpdateSquadRequest), value.GetType());
    {
      global::System.Collections.Generic.List<global::Protos.Squad> list = value.Squad;
      if(list != null)
      {
        foreach (global::Protos.Squad item in list)
        {
          global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, writer);
          global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoWriter.StartSubItem(item, writer);
          Write(item, writer);
          global::ProtoBuf.ProtoWriter.EndSubItem(token, writer);
        }
      }
    }
    global::ProtoBuf.ProtoWriter.AppendExtensionData(value, writer);
  }

  /// <summary>
  /// Reads an UpdateSquadRequest, appending one new Squad for each field-1 entry.
  /// </summary>
  private static global::Protos.UpdateSquadRequest Read(global::Protos.UpdateSquadRequest value, global::ProtoBuf.ProtoReader reader)
  {
    int field;
    while ((field = reader.ReadFieldHeader()) > 0)
    {
      if (value == null) { value = new global::Protos.UpdateSquadRequest(); global::ProtoBuf.ProtoReader.NoteObject(value, reader); }
      switch (field)
      {
        case 1:
        {
          int fieldNumber = reader.FieldNumber;
          do
          {
            global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoReader.StartSubItem(reader);
            global::Protos.Squad item = Read((global::Protos.Squad)null, reader);
            global::ProtoBuf.ProtoReader.EndSubItem(token, reader);
            value.Squad.Add(item);
          }
          while (reader.TryReadFieldHeader(fieldNumber));
          break;
        }
        default:
          reader.AppendExtensionData(value);
          break;
      }
    }
    if (value == null) { value = new global::Protos.UpdateSquadRequest(); global::ProtoBuf.ProtoReader.NoteObject(value, reader); }
    return value;
  }

  /// <summary>
  /// Writes an UpdateSquadResponse. Its field 1 carries Achievement messages, laid out like field 1
  /// of UpdateFtueStateResponse.
  /// </summary>
  private static void Write(global::Protos.UpdateSquadResponse value, global::ProtoBuf.ProtoWriter writer)
  {
    if((object)value.GetType() != typeof(global::Protos.UpdateSquadResponse))
      ThrowUnexpectedSubtype(typeof(global::Protos.UpdateSquadResponse), value.GetType());
    {
      global::System.Collections.Generic.List<global::Protos.Achievement> list = value.Achievement;
      if(list != null)
      {
        foreach (global::Protos.Achievement item in list)
        {
          global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, writer);
          global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoWriter.StartSubItem(item, writer);
          Write(item, writer);
          global::ProtoBuf.ProtoWriter.EndSubItem(token, writer);
        }
      }
    }
    global::ProtoBuf.ProtoWriter.AppendExtensionData(value, writer);
  }

  /// <summary>
  /// Reads an UpdateSquadResponse, appending achievements in wire order.
  /// </summary>
  private static global::Protos.UpdateSquadResponse Read(global::Protos.UpdateSquadResponse value, global::ProtoBuf.ProtoReader reader)
  {
    int field;
    while ((field = reader.ReadFieldHeader()) > 0)
    {
      if (value == null) { value = new global::Protos.UpdateSquadResponse(); global::ProtoBuf.ProtoReader.NoteObject(value, reader); }
      switch (field)
      {
        case 1:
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
    if (value == null) { value = new global::Protos.UpdateSquadResponse(); global::ProtoBuf.ProtoReader.NoteObject(value, reader); }
    return value;
  }

  /// <summary>
  /// Writes a Voucher: InventoryId as field 1 (skipped when zero), then five strings as fields 2 to
  /// 6 (each skipped when null or empty).
  /// </summary>
  private static void Write(global::Protos.Voucher value, global::ProtoBuf.ProtoWriter writer)
  {
    if((object)value.GetType() != typeof(global::Protos.Voucher))
      ThrowUnexpectedSubtype(typeof(global::Protos.Voucher), value.GetType());
    {
      int inventoryId = value.InventoryId;
      if(inventoryId != default(int))
      {
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, writer);
        global::ProtoBuf.ProtoWriter.WriteInt32(inventoryId, writer);
      }
    }
    {
      string largeIcon = value.LargeIcon;
      if(largeIcon != null && largeIcon != "")
      {
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.String, writer);
        global::ProtoBuf.ProtoWriter.WriteString(largeIcon, writer);
      }
    }
    {
      string smallIcon = value.SmallIcon;
      if(smallIcon != null && smallIcon != "")
      {
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.String, writer);
        global::ProtoBuf.ProtoWriter.WriteString(smallIcon, writer);
      }
    }
    {
      string name = value.Name;
      if(name != null && name != "")
      {
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(4, global::ProtoBuf.WireType.String, writer);
        global::ProtoBuf.ProtoWriter.WriteString(name, writer);
      }
    }
    {
      string unaffordableTitleKey = value.UnaffordableTitleKey;
      if(unaffordableTitleKey != null && unaffordableTitleKey != "")
      {
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(5, global::ProtoBuf.WireType.String, writer);
        global::ProtoBuf.ProtoWriter.WriteString(unaffordableTitleKey, writer);
      }
    }
    {
      string unaffordableMessageKey = value.UnaffordableMessageKey;
      if(unaffordableMessageKey != null && unaffordableMessageKey != "")
      {
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(6, global::ProtoBuf.WireType.String, writer);
        global::ProtoBuf.ProtoWriter.WriteString(unaffordableMessageKey, writer);
      }
    }
    global::ProtoBuf.ProtoWriter.AppendExtensionData(value, writer);
  }

  /// <summary>
  /// Reads a Voucher. For each string field, only a non-null value replaces the current one.
  /// </summary>
  private static global::Protos.Voucher Read(global::Protos.Voucher value, global::ProtoBuf.ProtoReader reader)
  {
    int field;
    while ((field = reader.ReadFieldHeader()) > 0)
    {
      if (value == null) { value = new global::Protos.Voucher(); global::ProtoBuf.ProtoReader.NoteObject(value, reader); }
      switch (field)
      {
        case 1:
        {
          int item = reader.ReadInt32();
          value.InventoryId = item;
          break;
        }
        case 2:
        {
          string item = reader.ReadString();
          if (item != null) value.LargeIcon = item;
          break;
        }
        case 3:
        {
          string item = reader.ReadString();
          if (item != null) value.SmallIcon = item;
          break;
        }
        case 4:
        {
          string item = reader.ReadString();
          if (item != null) value.Name = item;
          break;
        }
        case 5:
        {
          string item = reader.ReadString();
          if (item != null) value.UnaffordableTitleKey = item;
          break;
        }
        case 6:
        {
          string item = reader.ReadString();
          if (item != null) value.UnaffordableMessageKey = item;
          break;
        }
        default:
          reader.AppendExtensionData(value);
          break;
      }
    }
    if (value == null) { value = new global::Protos.Voucher(); global::ProtoBuf.ProtoReader.NoteObject(value, reader); }
    return value;
  }

  /// <summary>
  /// Writes an XpTable as a name followed by its rows. Rows are written in list order, so their
  /// order on the wire is the order of the list.
  /// </summary>
  private static void Write(global::Protos.XpTable value, global::ProtoBuf.ProtoWriter writer)
  {
    if((object)value.GetType() != typeof(global::Protos.XpTable))
      ThrowUnexpectedSubtype(typeof(global::Protos.XpTable), value.GetType());
    {
      string name = value.Name;
      if(name != null && name != "")
      {
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, writer);
        global::ProtoBuf.ProtoWriter.WriteString(name, writer);
      }
    }
    {
      global::System.Collections.Generic.List<global::Protos.XpTableRow> list = value.Row;
      if(list != null)
      {
        foreach (global::Protos.XpTableRow item in list)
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
  /// Reads an XpTable. Rows are appended to Row in wire order, and no sorting is done by Index.
  /// </summary>
  private static global::Protos.XpTable Read(global::Protos.XpTable value, global::ProtoBuf.ProtoReader reader)
  {
    int field;
    while ((field = reader.ReadFieldHeader()) > 0)
    {
      if (value == null) { value = new global::Protos.XpTable(); global::ProtoBuf.ProtoReader.NoteObject(value, reader); }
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
          int fieldNumber = reader.FieldNumber;
          do
          {
            global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoReader.StartSubItem(reader);
            // Each row starts from null, so every field-2 entry becomes a distinct XpTableRow,
            // even when two entries have identical bytes.
            global::Protos.XpTableRow item = Read((global::Protos.XpTableRow)null, reader);
            global::ProtoBuf.ProtoReader.EndSubItem(token, reader);
            value.Row.Add(item);
          }
          while (reader.TryReadFieldHeader(fieldNumber));
          break;
        }
        default:
          reader.AppendExtensionData(value);
          break;
      }
    }
    if (value == null) { value = new global::Protos.XpTable(); global::ProtoBuf.ProtoReader.NoteObject(value, reader); }
    return value;
  }

  /// <summary>
  /// Writes an XpTableRow as Index in field 1 and Xp in field 2. A row with Index 0 and Xp 0 writes
  /// no fields, and its parent frames it as a zero-length body.
  /// </summary>
  private static void Write(global::Protos.XpTableRow value, global::ProtoBuf.ProtoWriter writer)
  {
    if((object)value.GetType() != typeof(global::Protos.XpTableRow))
      ThrowUnexpectedSubtype(typeof(global::Protos.XpTableRow), value.GetType());
    {
      int index = value.Index;
      if(index != default(int))
      {
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, writer);
        global::ProtoBuf.ProtoWriter.WriteInt32(index, writer);
      }
    }
    {
      int xp = value.Xp;
      if(xp != default(int))
      {
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Variant, writer);
        global::ProtoBuf.ProtoWriter.WriteInt32(xp, writer);
      }
    }
    global::ProtoBuf.ProtoWriter.AppendExtensionData(value, writer);
  }

  /// <summary>
  /// Reads an XpTableRow. A zero-length body skips the loop and falls through to the creation
  /// below.
  /// </summary>
  private static global::Protos.XpTableRow Read(global::Protos.XpTableRow value, global::ProtoBuf.ProtoReader reader)
  {
    int field;
    while ((field = reader.ReadFieldHeader()) > 0)
    {
      if (value == null) { value = new global::Protos.XpTableRow(); global::ProtoBuf.ProtoReader.NoteObject(value, reader); }
      switch (field)
      {
        case 1:
        {
          int item = reader.ReadInt32();
          value.Index = item;
          break;
        }
        case 2:
        {
          int item = reader.ReadInt32();
          value.Xp = item;
          break;
        }
        default:
          reader.AppendExtensionData(value);
          break;
      }
    }
    // For a zero-length row, this creates the instance. An Index 0, Xp 0 row therefore comes back
    // as a real object and is still added to the table's Row list.
    if (value == null) { value = new global::Protos.XpTableRow(); global::ProtoBuf.ProtoReader.NoteObject(value, reader); }
    return value;
  }
}
