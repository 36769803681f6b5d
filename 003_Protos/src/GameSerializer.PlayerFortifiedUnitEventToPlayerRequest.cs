/*
 * Serializes and deserializes six player-related message types with protobuf-net, using one static
 * Write and one static Read for each type. Each Write checks the object's exact runtime type and
 * emits its fields in ascending field number. It omits any field still at its default (a null or
 * empty string, zero, false, or the Web platform), then appends any unknown fields it kept. Each
 * Read loops over field headers until the reader reports none left, creating and registering the
 * target object the first time it is needed, so an empty payload still yields a fresh instance.
 * Nested messages are framed as length-delimited sub-items and handed to the matching Write or
 * Read overload elsewhere in GameSerializer.
 */
using System;
using System.Collections.Generic;
using ProtoBuf.Meta;

public sealed partial class GameSerializer : TypeModel
{
    #region Read/write methods
    /// <summary>
    /// Writes PlayerFortifiedUnitEvent as fields 1 to 6. Player and ParentUnit are nested messages,
    /// UnitsRemoved is a repeated string, and the three scalars are skipped when zero or false. obj
    /// must not be null, because its runtime type is read before anything else.
    /// </summary>
    private static void Write(global::Protos.PlayerFortifiedUnitEvent obj, global::ProtoBuf.ProtoWriter writer)
	    {
      // Only the exact type is accepted. A derived type goes to ThrowUnexpectedSubtype, because
      // this method writes only the fields listed here.
      if (obj.GetType() != typeof (global::Protos.PlayerFortifiedUnitEvent))
        TypeModel.ThrowUnexpectedSubtype(typeof (global::Protos.PlayerFortifiedUnitEvent), obj.GetType());
      if (obj.Player != null)
      {
        // WireType.String is protobuf's length-delimited wire type. StartSubItem reserves the
        // length prefix and EndSubItem fills it in once the nested Write has finished, so the
        // three calls must stay in this order and share the same token.
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, writer);
        global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoWriter.StartSubItem(obj.Player, writer);
        GameSerializer.Write(obj.Player, writer);
        global::ProtoBuf.ProtoWriter.EndSubItem(token, writer);
      }
      if (obj.ParentUnit != null)
      {
        // ParentUnit uses the same header, StartSubItem, nested Write and EndSubItem sequence,
        // under field number 2.
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.String, writer);
        global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoWriter.StartSubItem(obj.ParentUnit, writer);
        GameSerializer.Write(obj.ParentUnit, writer);
        global::ProtoBuf.ProtoWriter.EndSubItem(token, writer);
      }
      if (obj.UnitsRemoved != null)
      {
        // Each element gets its own field-3 header, so the repeated field is written unpacked. A
        // list of three names produces three header and string pairs, and an empty list writes
        // nothing.
        List<string>.Enumerator enumerator = obj.UnitsRemoved.GetEnumerator();
        while (enumerator.MoveNext())
        {
          global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.String, writer);
          global::ProtoBuf.ProtoWriter.WriteString(enumerator.Current, writer);
        }
      }
      // Zero is the protobuf default for int64, so a zero timestamp is left off the wire and the
      // reader leaves Timestamp untouched.
      long timestamp = obj.Timestamp;
      if (timestamp != 0L)
      {
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(4, global::ProtoBuf.WireType.Variant, writer);
        global::ProtoBuf.ProtoWriter.WriteInt64(timestamp, writer);
      }
      // false is not written; only true produces field 5.
      bool isUnfortify = obj.IsUnfortify;
      if (isUnfortify)
      {
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(5, global::ProtoBuf.WireType.Variant, writer);
        global::ProtoBuf.ProtoWriter.WriteBoolean(isUnfortify, writer);
      }
      // Cost is written as a plain int32 varint, so a negative cost is still emitted because only
      // the value 0 is skipped.
      int cost = obj.Cost;
      if (cost != 0)
      {
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(6, global::ProtoBuf.WireType.Variant, writer);
        global::ProtoBuf.ProtoWriter.WriteInt32(cost, writer);
      }
      // Unknown fields captured by an earlier Read are written out again after the known ones, so
      // they survive a read-then-write round trip.
      global::ProtoBuf.ProtoWriter.AppendExtensionData(obj, writer);
    }

    /// <summary>
    /// Reads fields until ReadFieldHeader returns 0, which happens at the end of the stream or of
    /// the enclosing sub-item. obj may be null, in which case a fresh object is built, or an
    /// existing instance to merge into. The possibly new object is returned to the caller.
    /// </summary>
    private static global::Protos.PlayerFortifiedUnitEvent Read(global::Protos.PlayerFortifiedUnitEvent obj, global::ProtoBuf.ProtoReader reader)
	    {
      int field;
      while ((field = reader.ReadFieldHeader()) > 0)
      {
        switch (field)
        {
          case 1:
            // The object is built lazily on the first field seen. NoteObject registers the new
            // instance with the reader. Every case repeats this check because any field number may
            // arrive first.
            if (obj == null)
            {
              obj = new global::Protos.PlayerFortifiedUnitEvent();
              global::ProtoBuf.ProtoReader.NoteObject(obj, reader);
            }
            global::Protos.PlayerFortifiedUnitEvent fortifiedUnitEvent1 = obj;
            // The current Player is passed in, so a second occurrence of field 1 merges into the
            // existing EventPlayer instead of replacing it. This matches protobuf's rule for
            // repeated occurrences of a singular message field.
            global::Protos.EventPlayer player1 = obj.Player;
            global::ProtoBuf.SubItemToken token1 = global::ProtoBuf.ProtoReader.StartSubItem(reader);
            global::Protos.EventPlayer eventPlayer1 = GameSerializer.Read(player1, reader);
            global::ProtoBuf.ProtoReader.EndSubItem(token1, reader);
            // Player is assigned only when the nested Read returns a non-null result; otherwise
            // the existing value stays.
            if (eventPlayer1 != null)
            {
              fortifiedUnitEvent1.Player = eventPlayer1;
              continue;
            }
            continue;
          case 2:
            if (obj == null)
            {
              obj = new global::Protos.PlayerFortifiedUnitEvent();
              global::ProtoBuf.ProtoReader.NoteObject(obj, reader);
            }
            global::Protos.PlayerFortifiedUnitEvent fortifiedUnitEvent2 = obj;
            // ParentUnit is read the same way: the existing Unit is passed in for merging and
            // replaced only by a non-null result.
            global::Protos.Unit parentUnit = obj.ParentUnit;
            global::ProtoBuf.SubItemToken token2 = global::ProtoBuf.ProtoReader.StartSubItem(reader);
            global::Protos.Unit unit = GameSerializer.Read(parentUnit, reader);
            global::ProtoBuf.ProtoReader.EndSubItem(token2, reader);
            if (unit != null)
            {
              fortifiedUnitEvent2.ParentUnit = unit;
              continue;
            }
            continue;
          case 3:
            if (obj == null)
            {
              obj = new global::Protos.PlayerFortifiedUnitEvent();
              global::ProtoBuf.ProtoReader.NoteObject(obj, reader);
            }
            // Consecutive entries with the same field number are read in one pass. After each
            // string, TryReadFieldHeader consumes the next header only if it is field 3 again.
            // Otherwise it leaves that header for the outer loop.
            List<string> unitsRemoved = obj.UnitsRemoved;
            if (unitsRemoved == null)
              unitsRemoved = new List<string>();
            int fieldNumber = reader.FieldNumber;
            do
            {
              unitsRemoved.Add(reader.ReadString());
            }
            while (reader.TryReadFieldHeader(fieldNumber));
            continue;
          case 4:
            if (obj == null)
            {
              obj = new global::Protos.PlayerFortifiedUnitEvent();
              global::ProtoBuf.ProtoReader.NoteObject(obj, reader);
            }
            // Each case assigns directly, so if field 4 appears twice the later value wins.
            obj.Timestamp = reader.ReadInt64();
            continue;
          case 5:
            if (obj == null)
            {
              obj = new global::Protos.PlayerFortifiedUnitEvent();
              global::ProtoBuf.ProtoReader.NoteObject(obj, reader);
            }
            // ReadBoolean decodes the varint; this writer only ever emits true for field 5.
            obj.IsUnfortify = reader.ReadBoolean();
            continue;
          case 6:
            if (obj == null)
            {
              obj = new global::Protos.PlayerFortifiedUnitEvent();
              global::ProtoBuf.ProtoReader.NoteObject(obj, reader);
            }
            obj.Cost = reader.ReadInt32();
            continue;
          // Unknown field numbers are not dropped. AppendExtensionData stores their raw bytes on
          // obj so that the matching Write can emit them again.
          default:
            if (obj == null)
            {
              obj = new global::Protos.PlayerFortifiedUnitEvent();
              global::ProtoBuf.ProtoReader.NoteObject(obj, reader);
            }
            reader.AppendExtensionData(obj);
            continue;
        }
      }
      // Reached when the payload had no fields at all, such as a zero-length sub-item. The caller
      // then gets an empty instance rather than null.
      if (obj == null)
      {
        obj = new global::Protos.PlayerFortifiedUnitEvent();
        global::ProtoBuf.ProtoReader.NoteObject(obj, reader);
      }
      return obj;
    }
    /// <summary>
    /// Writes four string fields. Null and empty strings are both omitted, so after a round trip
    /// the reader cannot tell them apart and keeps whatever the property already held.
    /// </summary>
    private static void Write(global::Protos.PlayerGameEvent obj, global::ProtoBuf.ProtoWriter writer)
	    {
      if (obj.GetType() != typeof (global::Protos.PlayerGameEvent))
        TypeModel.ThrowUnexpectedSubtype(typeof (global::Protos.PlayerGameEvent), obj.GetType());
      string playerId = obj.PlayerId;
      // Both conditions are needed: the null test avoids passing null to WriteString, and the
      // empty test keeps the default off the wire.
      if (playerId != null && playerId != "")
      {
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, writer);
        global::ProtoBuf.ProtoWriter.WriteString(playerId, writer);
      }
      string appVersion = obj.AppVersion;
      if (appVersion != null && appVersion != "")
      {
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.String, writer);
        global::ProtoBuf.ProtoWriter.WriteString(appVersion, writer);
      }
      string name = obj.Name;
      if (name != null && name != "")
      {
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.String, writer);
        global::ProtoBuf.ProtoWriter.WriteString(name, writer);
      }
      string originalName = obj.OriginalName;
      if (originalName != null && originalName != "")
      {
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(4, global::ProtoBuf.WireType.String, writer);
        global::ProtoBuf.ProtoWriter.WriteString(originalName, writer);
      }
      global::ProtoBuf.ProtoWriter.AppendExtensionData(obj, writer);
    }

    /// <summary>
    /// Reads the four string fields into their matching properties; any other field number becomes
    /// extension data.
    /// </summary>
    private static global::Protos.PlayerGameEvent Read(global::Protos.PlayerGameEvent obj, global::ProtoBuf.ProtoReader reader)
	    {
      int field;
      while ((field = reader.ReadFieldHeader()) > 0)
      {
        switch (field)
        {
          case 1:
            if (obj == null)
            {
              obj = new global::Protos.PlayerGameEvent();
              global::ProtoBuf.ProtoReader.NoteObject(obj, reader);
            }
            global::Protos.PlayerGameEvent playerGameEvent1 = obj;
            string playerId = reader.ReadString();
            // The null check guards only the assignment. An empty string read from the wire is
            // still assigned, even though Write never emits one.
            if (playerId != null)
            {
              playerGameEvent1.PlayerId = playerId;
              continue;
            }
            continue;
          case 2:
            if (obj == null)
            {
              obj = new global::Protos.PlayerGameEvent();
              global::ProtoBuf.ProtoReader.NoteObject(obj, reader);
            }
            global::Protos.PlayerGameEvent playerGameEvent2 = obj;
            string appVersion = reader.ReadString();
            if (appVersion != null)
            {
              playerGameEvent2.AppVersion = appVersion;
              continue;
            }
            continue;
          case 3:
            if (obj == null)
            {
              obj = new global::Protos.PlayerGameEvent();
              global::ProtoBuf.ProtoReader.NoteObject(obj, reader);
            }
            global::Protos.PlayerGameEvent playerGameEvent3 = obj;
            string name = reader.ReadString();
            if (name != null)
            {
              playerGameEvent3.Name = name;
              continue;
            }
            continue;
          case 4:
            if (obj == null)
            {
              obj = new global::Protos.PlayerGameEvent();
              global::ProtoBuf.ProtoReader.NoteObject(obj, reader);
            }
            global::Protos.PlayerGameEvent playerGameEvent4 = obj;
            string originalName = reader.ReadString();
            if (originalName != null)
            {
              playerGameEvent4.OriginalName = originalName;
              continue;
            }
            continue;
          default:
            if (obj == null)
            {
              obj = new global::Protos.PlayerGameEvent();
              global::ProtoBuf.ProtoReader.NoteObject(obj, reader);
            }
            reader.AppendExtensionData(obj);
            continue;
        }
      }
      if (obj == null)
      {
        obj = new global::Protos.PlayerGameEvent();
        global::ProtoBuf.ProtoReader.NoteObject(obj, reader);
      }
      return obj;
    }
    /// <summary>
    /// With LevelUpNextXp false and Level 3, only field 2 is written. That is the header byte 0x10
    /// (field 2 shifted left 3, wire type 0) followed by the varint 0x03, two bytes in all.
    /// </summary>
    private static void Write(global::Protos.PlayerLevelUpRequest obj, global::ProtoBuf.ProtoWriter writer)
	    {
      if (obj.GetType() != typeof (global::Protos.PlayerLevelUpRequest))
        TypeModel.ThrowUnexpectedSubtype(typeof (global::Protos.PlayerLevelUpRequest), obj.GetType());
      bool levelUpNextXp = obj.LevelUpNextXp;
      if (levelUpNextXp)
      {
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, writer);
        global::ProtoBuf.ProtoWriter.WriteBoolean(levelUpNextXp, writer);
      }
      int level = obj.Level;
      if (level != 0)
      {
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Variant, writer);
        global::ProtoBuf.ProtoWriter.WriteInt32(level, writer);
      }
      global::ProtoBuf.ProtoWriter.AppendExtensionData(obj, writer);
    }

    /// <summary>
    /// A field missing from the payload leaves its property as it was: unchanged on a merged
    /// object, or at its initial value on a fresh one.
    /// </summary>
    private static global::Protos.PlayerLevelUpRequest Read(global::Protos.PlayerLevelUpRequest obj, global::ProtoBuf.ProtoReader reader)
	    {
      int field;
      while ((field = reader.ReadFieldHeader()) > 0)
      {
        switch (field)
        {
          case 1:
            if (obj == null)
            {
              obj = new global::Protos.PlayerLevelUpRequest();
              global::ProtoBuf.ProtoReader.NoteObject(obj, reader);
            }
            obj.LevelUpNextXp = reader.ReadBoolean();
            continue;
          case 2:
            if (obj == null)
            {
              obj = new global::Protos.PlayerLevelUpRequest();
              global::ProtoBuf.ProtoReader.NoteObject(obj, reader);
            }
            obj.Level = reader.ReadInt32();
            continue;
          default:
            if (obj == null)
            {
              obj = new global::Protos.PlayerLevelUpRequest();
              global::ProtoBuf.ProtoReader.NoteObject(obj, reader);
            }
            reader.AppendExtensionData(obj);
            continue;
        }
      }
      if (obj == null)
      {
        obj = new global::Protos.PlayerLevelUpRequest();
        global::ProtoBuf.ProtoReader.NoteObject(obj, reader);
      }
      return obj;
    }
    /// <summary>
    /// Writes six int32 counters as varints, each skipped when zero. A response with every counter
    /// at zero serializes to nothing beyond any extension data.
    /// </summary>
    private static void Write(global::Protos.PlayerLevelUpResponse obj, global::ProtoBuf.ProtoWriter writer)
	    {
      if (obj.GetType() != typeof (global::Protos.PlayerLevelUpResponse))
        TypeModel.ThrowUnexpectedSubtype(typeof (global::Protos.PlayerLevelUpResponse), obj.GetType());
      int playerLevel = obj.PlayerLevel;
      if (playerLevel != 0)
      {
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, writer);
        global::ProtoBuf.ProtoWriter.WriteInt32(playerLevel, writer);
      }
      int playerXp = obj.PlayerXp;
      if (playerXp != 0)
      {
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Variant, writer);
        global::ProtoBuf.ProtoWriter.WriteInt32(playerXp, writer);
      }
      int currentLevelXp = obj.CurrentLevelXp;
      if (currentLevelXp != 0)
      {
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.Variant, writer);
        global::ProtoBuf.ProtoWriter.WriteInt32(currentLevelXp, writer);
      }
      int nextLevelXp = obj.NextLevelXp;
      if (nextLevelXp != 0)
      {
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(4, global::ProtoBuf.WireType.Variant, writer);
        global::ProtoBuf.ProtoWriter.WriteInt32(nextLevelXp, writer);
      }
      int maxStamina = obj.MaxStamina;
      if (maxStamina != 0)
      {
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(5, global::ProtoBuf.WireType.Variant, writer);
        global::ProtoBuf.ProtoWriter.WriteInt32(maxStamina, writer);
      }
      int maxEnergy = obj.MaxEnergy;
      if (maxEnergy != 0)
      {
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(6, global::ProtoBuf.WireType.Variant, writer);
        global::ProtoBuf.ProtoWriter.WriteInt32(maxEnergy, writer);
      }
      global::ProtoBuf.ProtoWriter.AppendExtensionData(obj, writer);
    }

    /// <summary>
    /// Each case overwrites its property, so when a field number repeats in the payload the last
    /// value is kept.
    /// </summary>
    private static global::Protos.PlayerLevelUpResponse Read(global::Protos.PlayerLevelUpResponse obj, global::ProtoBuf.ProtoReader reader)
	    {
      int field;
      while ((field = reader.ReadFieldHeader()) > 0)
      {
        switch (field)
        {
          case 1:
            if (obj == null)
            {
              obj = new global::Protos.PlayerLevelUpResponse();
              global::ProtoBuf.ProtoReader.NoteObject(obj, reader);
            }
            obj.PlayerLevel = reader.ReadInt32();
            continue;
          case 2:
            if (obj == null)
            {
              obj = new global::Protos.PlayerLevelUpResponse();
              global::ProtoBuf.ProtoReader.NoteObject(obj, reader);
            }
            obj.PlayerXp = reader.ReadInt32();
            continue;
          case 3:
            if (obj == null)
            {
              obj = new global::Protos.PlayerLevelUpResponse();
              global::ProtoBuf.ProtoReader.NoteObject(obj, reader);
            }
            obj.CurrentLevelXp = reader.ReadInt32();
            continue;
          case 4:
            if (obj == null)
            {
              obj = new global::Protos.PlayerLevelUpResponse();
              global::ProtoBuf.ProtoReader.NoteObject(obj, reader);
            }
            obj.NextLevelXp = reader.ReadInt32();
            continue;
          case 5:
            if (obj == null)
            {
              obj = new global::Protos.PlayerLevelUpResponse();
              global::ProtoBuf.ProtoReader.NoteObject(obj, reader);
            }
            obj.MaxStamina = reader.ReadInt32();
            continue;
          case 6:
            if (obj == null)
            {
              obj = new global::Protos.PlayerLevelUpResponse();
              global::ProtoBuf.ProtoReader.NoteObject(obj, reader);
            }
            obj.MaxEnergy = reader.ReadInt32();
            continue;
          default:
            if (obj == null)
            {
              obj = new global::Protos.PlayerLevelUpResponse();
              global::ProtoBuf.ProtoReader.NoteObject(obj, reader);
            }
            reader.AppendExtensionData(obj);
            continue;
        }
      }
      if (obj == null)
      {
        obj = new global::Protos.PlayerLevelUpResponse();
        global::ProtoBuf.ProtoReader.NoteObject(obj, reader);
      }
      return obj;
    }
    /// <summary>
    /// Writes PlayerPurchaseEvent as fields 1 to 8. These are a nested Player, two strings, three
    /// int32 values, a repeated nested RewardedItem and an int64 timestamp, each omitted at its
    /// default.
    /// </summary>
    private static void Write(global::Protos.PlayerPurchaseEvent obj, global::ProtoBuf.ProtoWriter writer)
	    {
      if (obj.GetType() != typeof (global::Protos.PlayerPurchaseEvent))
        TypeModel.ThrowUnexpectedSubtype(typeof (global::Protos.PlayerPurchaseEvent), obj.GetType());
      if (obj.Player != null)
      {
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, writer);
        global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoWriter.StartSubItem(obj.Player, writer);
        GameSerializer.Write(obj.Player, writer);
        global::ProtoBuf.ProtoWriter.EndSubItem(token, writer);
      }
      string appVersion = obj.AppVersion;
      if (appVersion != null && appVersion != "")
      {
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.String, writer);
        global::ProtoBuf.ProtoWriter.WriteString(appVersion, writer);
      }
      string itemId = obj.ItemId;
      if (itemId != null && itemId != "")
      {
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.String, writer);
        global::ProtoBuf.ProtoWriter.WriteString(itemId, writer);
      }
      int cost = obj.Cost;
      if (cost != 0)
      {
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(4, global::ProtoBuf.WireType.Variant, writer);
        global::ProtoBuf.ProtoWriter.WriteInt32(cost, writer);
      }
      int quantity = obj.Quantity;
      if (quantity != 0)
      {
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(5, global::ProtoBuf.WireType.Variant, writer);
        global::ProtoBuf.ProtoWriter.WriteInt32(quantity, writer);
      }
      int currency = obj.Currency;
      if (currency != 0)
      {
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(6, global::ProtoBuf.WireType.Variant, writer);
        global::ProtoBuf.ProtoWriter.WriteInt32(currency, writer);
      }
      // Each RewardedItem gets its own field-7 header and its own length-delimited sub-item. Two
      // items produce two framed entries, each written between its own StartSubItem and
      // EndSubItem.
      List<global::Protos.RewardedItem> rewardedItem = obj.RewardedItem;
      if (rewardedItem != null)
      {
        List<global::Protos.RewardedItem>.Enumerator enumerator = rewardedItem.GetEnumerator();
        while (enumerator.MoveNext())
        {
          global::Protos.RewardedItem current = enumerator.Current;
          global::ProtoBuf.ProtoWriter.WriteFieldHeader(7, global::ProtoBuf.WireType.String, writer);
          global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoWriter.StartSubItem(current, writer);
          GameSerializer.Write(current, writer);
          global::ProtoBuf.ProtoWriter.EndSubItem(token, writer);
        }
      }
      // The timestamp is written as a signed int64 varint under field 8 and is skipped when zero.
      long timestamp = obj.Timestamp;
      if (timestamp != 0L)
      {
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(8, global::ProtoBuf.WireType.Variant, writer);
        global::ProtoBuf.ProtoWriter.WriteInt64(timestamp, writer);
      }
      global::ProtoBuf.ProtoWriter.AppendExtensionData(obj, writer);
    }

    /// <summary>
    /// Mirrors the writer above. Scalars and strings are assigned directly, Player merges into any
    /// existing instance, and RewardedItem entries are read one sub-item at a time.
    /// </summary>
    private static global::Protos.PlayerPurchaseEvent Read(global::Protos.PlayerPurchaseEvent obj, global::ProtoBuf.ProtoReader reader)
	    {
      int field;
      while ((field = reader.ReadFieldHeader()) > 0)
      {
        switch (field)
        {
          case 1:
            if (obj == null)
            {
              obj = new global::Protos.PlayerPurchaseEvent();
              global::ProtoBuf.ProtoReader.NoteObject(obj, reader);
            }
            global::Protos.PlayerPurchaseEvent playerPurchaseEvent1 = obj;
            // As with the other event types, the current Player is passed in so that repeated
            // field-1 data merges rather than replaces.
            global::Protos.EventPlayer player1 = obj.Player;
            global::ProtoBuf.SubItemToken token1 = global::ProtoBuf.ProtoReader.StartSubItem(reader);
            global::Protos.EventPlayer eventPlayer1 = GameSerializer.Read(player1, reader);
            global::ProtoBuf.ProtoReader.EndSubItem(token1, reader);
            if (eventPlayer1 != null)
            {
              playerPurchaseEvent1.Player = eventPlayer1;
              continue;
            }
            continue;
          case 2:
            if (obj == null)
            {
              obj = new global::Protos.PlayerPurchaseEvent();
              global::ProtoBuf.ProtoReader.NoteObject(obj, reader);
            }
            global::Protos.PlayerPurchaseEvent playerPurchaseEvent2 = obj;
            string appVersion = reader.ReadString();
            if (appVersion != null)
            {
              playerPurchaseEvent2.AppVersion = appVersion;
              continue;
            }
            continue;
          case 3:
            if (obj == null)
            {
              obj = new global::Protos.PlayerPurchaseEvent();
              global::ProtoBuf.ProtoReader.NoteObject(obj, reader);
            }
            global::Protos.PlayerPurchaseEvent playerPurchaseEvent3 = obj;
            string itemId = reader.ReadString();
            if (itemId != null)
            {
              playerPurchaseEvent3.ItemId = itemId;
              continue;
            }
            continue;
          case 4:
            if (obj == null)
            {
              obj = new global::Protos.PlayerPurchaseEvent();
              global::ProtoBuf.ProtoReader.NoteObject(obj, reader);
            }
            obj.Cost = reader.ReadInt32();
            continue;
          case 5:
            if (obj == null)
            {
              obj = new global::Protos.PlayerPurchaseEvent();
              global::ProtoBuf.ProtoReader.NoteObject(obj, reader);
            }
            obj.Quantity = reader.ReadInt32();
            continue;
          case 6:
            if (obj == null)
            {
              obj = new global::Protos.PlayerPurchaseEvent();
              global::ProtoBuf.ProtoReader.NoteObject(obj, reader);
            }
            obj.Currency = reader.ReadInt32();
            continue;
          case 7:
            if (obj == null)
            {
              obj = new global::Protos.PlayerPurchaseEvent();
              global::ProtoBuf.ProtoReader.NoteObject(obj, reader);
            }
            // Runs of consecutive field-7 entries are consumed in one pass through
            // TryReadFieldHeader, the same way the repeated string field is read above.
            List<global::Protos.RewardedItem> rewardedItem = obj.RewardedItem;
            if (rewardedItem == null)
              rewardedItem = new List<global::Protos.RewardedItem>();
            int fieldNumber = reader.FieldNumber;
            do
            {
              List<global::Protos.RewardedItem> rewardedItemList = rewardedItem;
              global::ProtoBuf.SubItemToken token2 = global::ProtoBuf.ProtoReader.StartSubItem(reader);
              // A null target is passed, so each RewardedItem is read into a fresh object and
              // added as a new element. This differs from Player, which merges into the existing
              // instance.
              global::Protos.RewardedItem rewardedItem1 = GameSerializer.Read((global::Protos.RewardedItem) null, reader);
              // EndSubItem must run before the next TryReadFieldHeader, so that the reader is
              // positioned after this item's bytes.
              global::ProtoBuf.ProtoReader.EndSubItem(token2, reader);
              rewardedItemList.Add(rewardedItem1);
            }
            while (reader.TryReadFieldHeader(fieldNumber));
            continue;
          case 8:
            if (obj == null)
            {
              obj = new global::Protos.PlayerPurchaseEvent();
              global::ProtoBuf.ProtoReader.NoteObject(obj, reader);
            }
            obj.Timestamp = reader.ReadInt64();
            continue;
          default:
            if (obj == null)
            {
              obj = new global::Protos.PlayerPurchaseEvent();
              global::ProtoBuf.ProtoReader.NoteObject(obj, reader);
            }
            reader.AppendExtensionData(obj);
            continue;
        }
      }
      if (obj == null)
      {
        obj = new global::Protos.PlayerPurchaseEvent();
        global::ProtoBuf.ProtoReader.NoteObject(obj, reader);
      }
      return obj;
    }
    /// <summary>
    /// PlayerRequest uses field numbers 1, 2, 4, 6 and 7. Numbers 3 and 5 are not read here, so the
    /// reader's default case keeps them as extension data.
    /// </summary>
    private static void Write(global::Protos.PlayerRequest obj, global::ProtoBuf.ProtoWriter writer)
	    {
      if (obj.GetType() != typeof (global::Protos.PlayerRequest))
        TypeModel.ThrowUnexpectedSubtype(typeof (global::Protos.PlayerRequest), obj.GetType());
      bool supportPveGrind = obj.SupportPveGrind;
      if (supportPveGrind)
      {
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, writer);
        global::ProtoBuf.ProtoWriter.WriteBoolean(supportPveGrind, writer);
      }
      bool hardReset = obj.HardReset;
      if (hardReset)
      {
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Variant, writer);
        global::ProtoBuf.ProtoWriter.WriteBoolean(hardReset, writer);
      }
      string unitDefList = obj.UnitDefList;
      if (unitDefList != null && unitDefList != "")
      {
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(4, global::ProtoBuf.WireType.String, writer);
        global::ProtoBuf.ProtoWriter.WriteString(unitDefList, writer);
      }
      // A Web value is left off the wire like other defaults. A reader that sees no field 6 keeps
      // whatever StorePlatform the object already has.
      global::Protos.StorePlatform storePlatform = obj.StorePlatform;
      if (storePlatform != global::Protos.StorePlatform.Web)
      {
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(6, global::ProtoBuf.WireType.Variant, writer);
        // Enum members are mapped explicitly to wire integers 1 to 6 rather than through their
        // underlying values. For example, Ios is written as the varint 2, and a value outside the
        // listed members goes to ThrowEnumException.
        switch (storePlatform)
        {
          case global::Protos.StorePlatform.Android:
            global::ProtoBuf.ProtoWriter.WriteInt32(1, writer);
            break;
          case global::Protos.StorePlatform.Ios:
            global::ProtoBuf.ProtoWriter.WriteInt32(2, writer);
            break;
          case global::Protos.StorePlatform.Windows:
            global::ProtoBuf.ProtoWriter.WriteInt32(3, writer);
            break;
          case global::Protos.StorePlatform.Mac:
            global::ProtoBuf.ProtoWriter.WriteInt32(4, writer);
            break;
          case global::Protos.StorePlatform.Web:
            global::ProtoBuf.ProtoWriter.WriteInt32(5, writer);
            break;
          case global::Protos.StorePlatform.Sensibill:
            global::ProtoBuf.ProtoWriter.WriteInt32(6, writer);
            break;
          default:
            global::ProtoBuf.ProtoWriter.ThrowEnumException(writer, storePlatform);
            break;
        }
      }
      // Combined is written as field 7 only when true, after the field-6 platform so that field
      // numbers stay in ascending order.
      bool combined = obj.Combined;
      if (combined)
      {
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(7, global::ProtoBuf.WireType.Variant, writer);
        global::ProtoBuf.ProtoWriter.WriteBoolean(combined, writer);
      }
      global::ProtoBuf.ProtoWriter.AppendExtensionData(obj, writer);
    }

    /// <summary>
    /// Reads the PlayerRequest fields, maps the platform integer back to its enum member, and sends
    /// field numbers without a case to extension data.
    /// </summary>
    private static global::Protos.PlayerRequest Read(global::Protos.PlayerRequest obj, global::ProtoBuf.ProtoReader reader)
	    {
      int field;
      while ((field = reader.ReadFieldHeader()) > 0)
      {
        switch (field)
        {
          case 1:
            if (obj == null)
            {
              obj = new global::Protos.PlayerRequest();
              global::ProtoBuf.ProtoReader.NoteObject(obj, reader);
            }
            obj.SupportPveGrind = reader.ReadBoolean();
            continue;
          case 2:
            if (obj == null)
            {
              obj = new global::Protos.PlayerRequest();
              global::ProtoBuf.ProtoReader.NoteObject(obj, reader);
            }
            obj.HardReset = reader.ReadBoolean();
            continue;
          case 4:
            if (obj == null)
            {
              obj = new global::Protos.PlayerRequest();
              global::ProtoBuf.ProtoReader.NoteObject(obj, reader);
            }
            // The string is assigned only when non-null, the same pattern the other string fields
            // use.
            global::Protos.PlayerRequest playerRequest1 = obj;
            string unitDefList = reader.ReadString();
            if (unitDefList != null)
            {
              playerRequest1.UnitDefList = unitDefList;
              continue;
            }
            continue;
          case 6:
            if (obj == null)
            {
              obj = new global::Protos.PlayerRequest();
              global::ProtoBuf.ProtoReader.NoteObject(obj, reader);
            }
            global::Protos.PlayerRequest playerRequest2 = obj;
            // The integer is mapped back through the same 1 to 6 table the writer uses. Any other
            // number, including 0, is passed to ThrowEnumException instead of being assigned.
            int storePlatformValue = reader.ReadInt32();
            switch (storePlatformValue)
            {
              case 1:
                playerRequest2.StorePlatform = global::Protos.StorePlatform.Android;
                // A switch does not capture continue, so this continue targets the outer while
                // loop and reading moves on to the next field header.
                continue;
              case 2:
                playerRequest2.StorePlatform = global::Protos.StorePlatform.Ios;
                continue;
              case 3:
                playerRequest2.StorePlatform = global::Protos.StorePlatform.Windows;
                continue;
              case 4:
                playerRequest2.StorePlatform = global::Protos.StorePlatform.Mac;
                continue;
              case 5:
                playerRequest2.StorePlatform = global::Protos.StorePlatform.Web;
                continue;
              case 6:
                playerRequest2.StorePlatform = global::Protos.StorePlatform.Sensibill;
                continue;
              default:
                // The default arm also ends in continue, so the outer loop resumes after
                // ThrowEnumException if that call returns.
                reader.ThrowEnumException(typeof (global::Protos.StorePlatform), storePlatformValue);
                continue;
            }
          case 7:
            if (obj == null)
            {
              obj = new global::Protos.PlayerRequest();
              global::ProtoBuf.ProtoReader.NoteObject(obj, reader);
            }
            // Combined is set from the decoded varint, so a later occurrence of field 7 overwrites
            // an earlier one.
            obj.Combined = reader.ReadBoolean();
            continue;
          default:
            if (obj == null)
            {
              obj = new global::Protos.PlayerRequest();
              global::ProtoBuf.ProtoReader.NoteObject(obj, reader);
            }
            reader.AppendExtensionData(obj);
            continue;
        }
      }
      // This final null check means the method returns a usable PlayerRequest even when the
      // payload contained no fields.
      if (obj == null)
      {
        obj = new global::Protos.PlayerRequest();
        global::ProtoBuf.ProtoReader.NoteObject(obj, reader);
      }
      return obj;
    }
    #endregion
}
