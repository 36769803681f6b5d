/*
 * Converts several message types to and from the protobuf wire format using protobuf-net's
 * ProtoReader and ProtoWriter: BattleResult, BattleTip, BulletPoint and BuySquadSlotRequest
 * messages, plus the BattleTipLink and BindOption enums. Each message Read loops over field
 * headers, dispatches on the field number, creates the target object only once the first field
 * arrives, and hands unmatched fields to extension data so the Write methods can emit them again.
 * Nested messages are read by recursing into the overloaded Read for their type between
 * StartSubItem and EndSubItem. Enums go through explicit switches that raise an enum exception for
 * numbers outside the known set. Message writes check the exact runtime type first, skip null or
 * empty strings and default enums, and append stored extension data last.
 */
using System;
using System.Collections.Generic;
#pragma warning disable 1591

public sealed partial class GameSerializer : global::ProtoBuf.Meta.TypeModel
{
  /// <summary>
  /// Decodes one BattleResult from the reader's current position. The caller may pass an existing
  /// instance to receive the fields, or null to have one created. The loop ends when
  /// ReadFieldHeader returns zero or less, which marks the end of the message or of the enclosing
  /// sub-item. The method returns the passed or created object, so it never returns null.
  /// </summary>
  private static global::Protos.BattleResult Read(global::Protos.BattleResult value, global::ProtoBuf.ProtoReader reader)
  {
    int key;
    // ReadFieldHeader returns the field number and positions the reader on that field's payload.
    // Each case must therefore consume exactly one value, or one run of list entries, before the
    // next header is read.
    while ((key = reader.ReadFieldHeader()) > 0)
    switch (key)
    {
      case 1:
        {
          // The object is created and registered with the reader through NoteObject only when the
          // first field is seen. The same guard is repeated in every case because fields may
          // arrive in any order, so any one of them can be first.
          if (value == null) { value = new global::Protos.BattleResult(); global::ProtoBuf.ProtoReader.NoteObject(value, reader); }
          var __typed = value;
          {
            string val = reader.ReadString();
            // A null result from ReadString leaves Id as it was instead of clearing it.
            if (val != default(string)) __typed.Id = val;
          }
        } break;
      case 2:
        {
          if (value == null) { value = new global::Protos.BattleResult(); global::ProtoBuf.ProtoReader.NoteObject(value, reader); }
          var __typed = value;
          // Read as a plain 64-bit varint with no signed hint, unlike field 17.
          __typed.UnixTime = reader.ReadInt64();
        } break;
      case 3:
        {
          if (value == null) { value = new global::Protos.BattleResult(); global::ProtoBuf.ProtoReader.NoteObject(value, reader); }
          var __typed = value;
          {
            // StartSubItem opens the length-prefixed nested Squad message and returns a token.
            // EndSubItem uses that token to close the sub-item and return the reader to the outer
            // message, so skipping either call would misread every field that follows.
            var token = global::ProtoBuf.ProtoReader.StartSubItem(reader);
            // Passing the EnemySquad already held lets a second occurrence of field 3 be read into
            // that object instead of always starting from null.
            var obj = Read(__typed.EnemySquad, reader);
            global::ProtoBuf.ProtoReader.EndSubItem(token, reader);
            // Only a non-null result is stored, so an existing EnemySquad is kept if the nested
            // read gives null.
            if (obj != default(global::Protos.Squad)) __typed.EnemySquad = obj;
          }
        } break;
      case 4:
        {
          if (value == null) { value = new global::Protos.BattleResult(); global::ProtoBuf.ProtoReader.NoteObject(value, reader); }
          var __typed = value;
          var list = __typed.EnemyUnit;
          if (list == null) list = new List<global::Protos.Unit>();
          // The field number is captured so the loop below keeps reading entries while the next
          // header carries the same number. Example: three consecutive tag-4 entries are read in
          // one pass. A following tag-5 header fails TryReadFieldHeader and is left for the outer
          // loop, which then dispatches it to case 5.
          int __fieldNumber = reader.FieldNumber;
          do
          {
            var token = global::ProtoBuf.ProtoReader.StartSubItem(reader);
            // Each entry is read with a null target, so every Unit is a fresh object rather than a
            // merge into an earlier entry.
            var obj = Read((global::Protos.Unit)null, reader);
            global::ProtoBuf.ProtoReader.EndSubItem(token, reader);
            // Entries are added in the order they appear on the wire.
            list.Add(obj);
          } while (reader.TryReadFieldHeader(__fieldNumber));
        } break;
      case 5:
        {
          if (value == null) { value = new global::Protos.BattleResult(); global::ProtoBuf.ProtoReader.NoteObject(value, reader); }
          var __typed = value;
          var list = __typed.Action;
          if (list == null) list = new List<global::Protos.BattleAction>();
          // Same run-reading pattern as field 4, here for BattleAction entries.
          int __fieldNumber = reader.FieldNumber;
          do
          {
            var token = global::ProtoBuf.ProtoReader.StartSubItem(reader);
            var obj = Read((global::Protos.BattleAction)null, reader);
            global::ProtoBuf.ProtoReader.EndSubItem(token, reader);
            list.Add(obj);
          } while (reader.TryReadFieldHeader(__fieldNumber));
        } break;
      case 6:
        {
          if (value == null) { value = new global::Protos.BattleResult(); global::ProtoBuf.ProtoReader.NoteObject(value, reader); }
          var __typed = value;
          {
            string val = reader.ReadString();
            if (val != default(string)) __typed.DebugLog = val;
          }
        } break;
      case 7:
        {
          if (value == null) { value = new global::Protos.BattleResult(); global::ProtoBuf.ProtoReader.NoteObject(value, reader); }
          var __typed = value;
          // The raw varint is range-checked before it becomes an Outcome. The values 0 and 1 are
          // cast directly, and any other number, for example 5, goes to ThrowEnumException instead
          // of yielding an undefined enum value.
          int enumValue = reader.ReadInt32();
          global::Protos.Outcome outcome = default(global::Protos.Outcome);
          switch (enumValue)
          {
            case 0:
            case 1: outcome = (global::Protos.Outcome)enumValue; break;
            default: reader.ThrowEnumException(typeof(global::Protos.Outcome), enumValue); break;
          }
          __typed.Outcome = outcome;
        } break;
      case 8:
        {
          if (value == null) { value = new global::Protos.BattleResult(); global::ProtoBuf.ProtoReader.NoteObject(value, reader); }
          var __typed = value;
          // OutcomeReason follows the same rule as field 7: only 0 and 1 are accepted.
          int enumValue = reader.ReadInt32();
          global::Protos.OutcomeReason outcomeReason = default(global::Protos.OutcomeReason);
          switch (enumValue)
          {
            case 0:
            case 1: outcomeReason = (global::Protos.OutcomeReason)enumValue; break;
            default: reader.ThrowEnumException(typeof(global::Protos.OutcomeReason), enumValue); break;
          }
          __typed.OutcomeReason = outcomeReason;
        } break;
      case 9:
        {
          if (value == null) { value = new global::Protos.BattleResult(); global::ProtoBuf.ProtoReader.NoteObject(value, reader); }
          var __typed = value;
          {
            var token = global::ProtoBuf.ProtoReader.StartSubItem(reader);
            // Reads into the PlayerInventory already held, if any, and stores the result only when
            // it is non-null.
            var obj = Read(__typed.PlayerInventory, reader);
            global::ProtoBuf.ProtoReader.EndSubItem(token, reader);
            if (obj != default(global::Protos.Inventory)) __typed.PlayerInventory = obj;
          }
        } break;
      case 10:
        {
          if (value == null) { value = new global::Protos.BattleResult(); global::ProtoBuf.ProtoReader.NoteObject(value, reader); }
          var __typed = value;
          var list = __typed.BattleAward;
          // The BattleAward entries are InventoryDelta messages, read one after another while the
          // field number stays 10.
          if (list == null) list = new List<global::Protos.InventoryDelta>();
          int __fieldNumber = reader.FieldNumber;
          do
          {
            var token = global::ProtoBuf.ProtoReader.StartSubItem(reader);
            var obj = Read((global::Protos.InventoryDelta)null, reader);
            global::ProtoBuf.ProtoReader.EndSubItem(token, reader);
            list.Add(obj);
          } while (reader.TryReadFieldHeader(__fieldNumber));
        } break;
      case 11:
        {
          if (value == null) { value = new global::Protos.BattleResult(); global::ProtoBuf.ProtoReader.NoteObject(value, reader); }
          var __typed = value;
          var list = __typed.Unit;
          if (list == null) list = new List<global::Protos.Unit>();
          int __fieldNumber = reader.FieldNumber;
          do
          {
            var token = global::ProtoBuf.ProtoReader.StartSubItem(reader);
            var obj = Read((global::Protos.Unit)null, reader);
            global::ProtoBuf.ProtoReader.EndSubItem(token, reader);
            list.Add(obj);
          } while (reader.TryReadFieldHeader(__fieldNumber));
        } break;
      case 12:
        {
          if (value == null) { value = new global::Protos.BattleResult(); global::ProtoBuf.ProtoReader.NoteObject(value, reader); }
          // Fields 12 through 16 are plain unsigned-style varints. A negative value on the wire
          // would need the ten-byte varint form, unlike field 17, which is read with the signed
          // hint.
          var __typed = value;__typed.PlayerLevel = reader.ReadInt32();
        } break;
      case 13:
        {
          if (value == null) { value = new global::Protos.BattleResult(); global::ProtoBuf.ProtoReader.NoteObject(value, reader); }
          var __typed = value;__typed.PlayerXp = reader.ReadInt32();
        } break;
      case 14:
        {
          if (value == null) { value = new global::Protos.BattleResult(); global::ProtoBuf.ProtoReader.NoteObject(value, reader); }
          var __typed = value;__typed.PlayerCurrentLevelXp = reader.ReadInt32();
        } break;
      case 15:
        {
          if (value == null) { value = new global::Protos.BattleResult(); global::ProtoBuf.ProtoReader.NoteObject(value, reader); }
          var __typed = value;__typed.PlayerNextLevelXp = reader.ReadInt32();
        } break;
      case 16:
        {
          if (value == null) { value = new global::Protos.BattleResult(); global::ProtoBuf.ProtoReader.NoteObject(value, reader); }
          var __typed = value;__typed.PlayerTrophies = reader.ReadInt32();
        } break;
      case 17:
        {
          if (value == null) { value = new global::Protos.BattleResult(); global::ProtoBuf.ProtoReader.NoteObject(value, reader); }
          // Hint(SignedVariant) tells the reader that this varint uses zigzag encoding, so
          // negative deltas decode correctly. A wire value of 3 becomes -2 and 4 becomes 2,
          // whereas without the hint 3 would be read as 3.
          var __typed = value;reader.Hint(global::ProtoBuf.WireType.SignedVariant);__typed.TrophiesDelta = reader.ReadInt32();
        } break;
      case 18:
        {
          if (value == null) { value = new global::Protos.BattleResult(); global::ProtoBuf.ProtoReader.NoteObject(value, reader); }
          // Fields 18 to 20 are read as 64-bit varints without any conversion, so their units are
          // whatever the sender used.
          var __typed = value;__typed.CurrentServerTime = reader.ReadInt64();
        } break;
      case 19:
        {
          if (value == null) { value = new global::Protos.BattleResult(); global::ProtoBuf.ProtoReader.NoteObject(value, reader); }
          var __typed = value;__typed.StaminaFullTime = reader.ReadInt64();
        } break;
      case 20:
        {
          if (value == null) { value = new global::Protos.BattleResult(); global::ProtoBuf.ProtoReader.NoteObject(value, reader); }
          var __typed = value;__typed.EnergyFullTime = reader.ReadInt64();
        } break;
      case 21:
        {
          if (value == null) { value = new global::Protos.BattleResult(); global::ProtoBuf.ProtoReader.NoteObject(value, reader); }
          var __typed = value;
          {
            var token = global::ProtoBuf.ProtoReader.StartSubItem(reader);
            // ReplayAward is a single InventoryDelta, read into the existing object if one is
            // present. Field 10 uses the same message type, but as a list.
            var obj = Read(__typed.ReplayAward, reader);
            global::ProtoBuf.ProtoReader.EndSubItem(token, reader);
            if (obj != default(global::Protos.InventoryDelta)) __typed.ReplayAward = obj;
          }
        } break;
      case 22:
        {
          if (value == null) { value = new global::Protos.BattleResult(); global::ProtoBuf.ProtoReader.NoteObject(value, reader); }
          var __typed = value;__typed.ReplayTrophiesGain = reader.ReadInt32();
        } break;
      case 23:
        {
          if (value == null) { value = new global::Protos.BattleResult(); global::ProtoBuf.ProtoReader.NoteObject(value, reader); }
          var __typed = value;__typed.ReplayTrophiesLoss = reader.ReadInt32();
        } break;
      case 26:
        {
          if (value == null) { value = new global::Protos.BattleResult(); global::ProtoBuf.ProtoReader.NoteObject(value, reader); }
          // ReadBoolean reads a varint in which any non-zero value counts as true.
          var __typed = value;__typed.RateThisApp = reader.ReadBoolean();
        } break;
      case 27:
        {
          if (value == null) { value = new global::Protos.BattleResult(); global::ProtoBuf.ProtoReader.NoteObject(value, reader); }
          var __typed = value;
          var list = __typed.BattleTip;
          if (list == null) list = new List<global::Protos.BattleTip>();
          int __fieldNumber = reader.FieldNumber;
          do
          {
            var token = global::ProtoBuf.ProtoReader.StartSubItem(reader);
            var obj = Read((global::Protos.BattleTip)null, reader);
            global::ProtoBuf.ProtoReader.EndSubItem(token, reader);
            list.Add(obj);
          } while (reader.TryReadFieldHeader(__fieldNumber));
        } break;
      case 28:
        {
          if (value == null) { value = new global::Protos.BattleResult(); global::ProtoBuf.ProtoReader.NoteObject(value, reader); }
          var __typed = value;
          // Fields 28 and 29 both hold Rune lists and differ only in the property they target.
          var list = __typed.Rune;
          if (list == null) list = new List<global::Protos.Rune>();
          int __fieldNumber = reader.FieldNumber;
          do
          {
            var token = global::ProtoBuf.ProtoReader.StartSubItem(reader);
            var obj = Read((global::Protos.Rune)null, reader);
            global::ProtoBuf.ProtoReader.EndSubItem(token, reader);
            list.Add(obj);
          } while (reader.TryReadFieldHeader(__fieldNumber));
        } break;
      case 29:
        {
          if (value == null) { value = new global::Protos.BattleResult(); global::ProtoBuf.ProtoReader.NoteObject(value, reader); }
          var __typed = value;
          var list = __typed.EnemyRune;
          if (list == null) list = new List<global::Protos.Rune>();
          int __fieldNumber = reader.FieldNumber;
          do
          {
            var token = global::ProtoBuf.ProtoReader.StartSubItem(reader);
            var obj = Read((global::Protos.Rune)null, reader);
            global::ProtoBuf.ProtoReader.EndSubItem(token, reader);
            list.Add(obj);
          } while (reader.TryReadFieldHeader(__fieldNumber));
        } break;
      case 30:
        {
          if (value == null) { value = new global::Protos.BattleResult(); global::ProtoBuf.ProtoReader.NoteObject(value, reader); }
          var __typed = value;__typed.WinStreak = reader.ReadInt32();
        } break;
      case 31:
        {
          if (value == null) { value = new global::Protos.BattleResult(); global::ProtoBuf.ProtoReader.NoteObject(value, reader); }
          var __typed = value;__typed.CanRequestAlly = reader.ReadBoolean();
        } break;
      case 32:
        {
          if (value == null) { value = new global::Protos.BattleResult(); global::ProtoBuf.ProtoReader.NoteObject(value, reader); }
          var __typed = value;__typed.XpRuneBonus = reader.ReadInt32();
        } break;
      case 35:
        {
          if (value == null) { value = new global::Protos.BattleResult(); global::ProtoBuf.ProtoReader.NoteObject(value, reader); }
          var __typed = value;
          var list = __typed.Achievement;
          if (list == null) list = new List<global::Protos.Achievement>();
          int __fieldNumber = reader.FieldNumber;
          do
          {
            var token = global::ProtoBuf.ProtoReader.StartSubItem(reader);
            var obj = Read((global::Protos.Achievement)null, reader);
            global::ProtoBuf.ProtoReader.EndSubItem(token, reader);
            list.Add(obj);
          } while (reader.TryReadFieldHeader(__fieldNumber));
        } break;
      case 36:
        {
          if (value == null) { value = new global::Protos.BattleResult(); global::ProtoBuf.ProtoReader.NoteObject(value, reader); }
          var __typed = value;
          var list = __typed.GalleryEntry;
          if (list == null) list = new List<global::Protos.GalleryEntry>();
          int __fieldNumber = reader.FieldNumber;
          do
          {
            var token = global::ProtoBuf.ProtoReader.StartSubItem(reader);
            var obj = Read((global::Protos.GalleryEntry)null, reader);
            global::ProtoBuf.ProtoReader.EndSubItem(token, reader);
            list.Add(obj);
          } while (reader.TryReadFieldHeader(__fieldNumber));
        } break;
      case 37:
        {
          if (value == null) { value = new global::Protos.BattleResult(); global::ProtoBuf.ProtoReader.NoteObject(value, reader); }
          var __typed = value;__typed.PlayerMaxBanners = reader.ReadInt32();
        } break;
      case 38:
        {
          if (value == null) { value = new global::Protos.BattleResult(); global::ProtoBuf.ProtoReader.NoteObject(value, reader); }
          var __typed = value;
          var list = __typed.GameChangerEffect;
          if (list == null) list = new List<global::Protos.GameChangerEffect>();
          int __fieldNumber = reader.FieldNumber;
          do
          {
            var token = global::ProtoBuf.ProtoReader.StartSubItem(reader);
            var obj = Read((global::Protos.GameChangerEffect)null, reader);
            global::ProtoBuf.ProtoReader.EndSubItem(token, reader);
            list.Add(obj);
          } while (reader.TryReadFieldHeader(__fieldNumber));
        } break;
      case 39:
        {
          if (value == null) { value = new global::Protos.BattleResult(); global::ProtoBuf.ProtoReader.NoteObject(value, reader); }
          var __typed = value;__typed.XpBannerAwardBonus = reader.ReadInt32();
        } break;
      case 40:
        {
          if (value == null) { value = new global::Protos.BattleResult(); global::ProtoBuf.ProtoReader.NoteObject(value, reader); }
          var __typed = value;__typed.TrophyBannerAwardBonus = reader.ReadInt32();
        } break;
      case 41:
        {
          if (value == null) { value = new global::Protos.BattleResult(); global::ProtoBuf.ProtoReader.NoteObject(value, reader); }
          var __typed = value;
          // Fields 41 and 42 both hold UnitEquippedRune lists, one for the player's units and one
          // for the enemy's.
          var list = __typed.UnitEquippedRune;
          if (list == null) list = new List<global::Protos.UnitEquippedRune>();
          int __fieldNumber = reader.FieldNumber;
          do
          {
            var token = global::ProtoBuf.ProtoReader.StartSubItem(reader);
            var obj = Read((global::Protos.UnitEquippedRune)null, reader);
            global::ProtoBuf.ProtoReader.EndSubItem(token, reader);
            list.Add(obj);
          } while (reader.TryReadFieldHeader(__fieldNumber));
        } break;
      case 42:
        {
          if (value == null) { value = new global::Protos.BattleResult(); global::ProtoBuf.ProtoReader.NoteObject(value, reader); }
          var __typed = value;
          var list = __typed.EnemyUnitEquippedRune;
          if (list == null) list = new List<global::Protos.UnitEquippedRune>();
          int __fieldNumber = reader.FieldNumber;
          do
          {
            var token = global::ProtoBuf.ProtoReader.StartSubItem(reader);
            var obj = Read((global::Protos.UnitEquippedRune)null, reader);
            global::ProtoBuf.ProtoReader.EndSubItem(token, reader);
            list.Add(obj);
          } while (reader.TryReadFieldHeader(__fieldNumber));
        } break;
      case 43:
        {
          if (value == null) { value = new global::Protos.BattleResult(); global::ProtoBuf.ProtoReader.NoteObject(value, reader); }
          var __typed = value;
          {
            var token = global::ProtoBuf.ProtoReader.StartSubItem(reader);
            var obj = Read(__typed.PlayerRank, reader);
            global::ProtoBuf.ProtoReader.EndSubItem(token, reader);
            // PlayerRank is stored only when the nested read yields a non-null Rank, like the
            // other single sub-messages.
            if (obj != default(global::Protos.Rank)) __typed.PlayerRank = obj;
          }
        } break;
      case 44:
        {
          if (value == null) { value = new global::Protos.BattleResult(); global::ProtoBuf.ProtoReader.NoteObject(value, reader); }
          var __typed = value;
          {
            var token = global::ProtoBuf.ProtoReader.StartSubItem(reader);
            var obj = Read(__typed.LossOffer, reader);
            global::ProtoBuf.ProtoReader.EndSubItem(token, reader);
            if (obj != default(global::Protos.LossOffer)) __typed.LossOffer = obj;
          }
        } break;
      case 45:
        {
          if (value == null) { value = new global::Protos.BattleResult(); global::ProtoBuf.ProtoReader.NoteObject(value, reader); }
          var __typed = value;__typed.AwardDelayedLoot = reader.ReadBoolean();
        } break;
      case 46:
        {
          if (value == null) { value = new global::Protos.BattleResult(); global::ProtoBuf.ProtoReader.NoteObject(value, reader); }
          var __typed = value;
          var list = __typed.UnitBattleData;
          if (list == null) list = new List<global::Protos.UnitBattleData>();
          int __fieldNumber = reader.FieldNumber;
          do
          {
            var token = global::ProtoBuf.ProtoReader.StartSubItem(reader);
            var obj = Read((global::Protos.UnitBattleData)null, reader);
            global::ProtoBuf.ProtoReader.EndSubItem(token, reader);
            list.Add(obj);
          } while (reader.TryReadFieldHeader(__fieldNumber));
        } break;
      // Any field number without a case, such as 24, 25, 33 or 34 here, is not thrown away.
      // AppendExtensionData copies its raw bytes into the object's extension storage, where a
      // Write method can emit them again through ProtoWriter.AppendExtensionData.
      default:
        // Extension data needs a target object, so the lazy creation is repeated here for messages
        // whose first field is unknown.
        if(value == null)
        {
          value = new global::Protos.BattleResult();
          global::ProtoBuf.ProtoReader.NoteObject(value, reader);
        }
        reader.AppendExtensionData(value);
        break;
    }
    // Reached when the message had no fields at all, such as a zero-length nested message. An
    // empty BattleResult is returned in that case, so the method never returns null.
    if(value == null)
    {
      value = new global::Protos.BattleResult();
      global::ProtoBuf.ProtoReader.NoteObject(value, reader);
    }
    return value;
  }

  /// <summary>
  /// Writes a BattleTip as field 1 (Key) and field 2 (Link), then any extension data. The
  /// exact-type check sends subclasses to ThrowUnexpectedSubtype, because only BattleTip's own
  /// fields would reach the output.
  /// </summary>
  private static void Write(global::Protos.BattleTip value, global::ProtoBuf.ProtoWriter writer)
  {
    if((object)value.GetType() != typeof(global::Protos.BattleTip))
      ThrowUnexpectedSubtype(typeof(global::Protos.BattleTip), value.GetType());
    {
      // Null and empty strings are both omitted, so Key is written only when it has content. A
      // reader that sees no field 1 leaves Key as the new object holds it.
      string tmp2 = value.Key;if(tmp2 != default(string) && tmp2 != "")
      {
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, writer);
        global::ProtoBuf.ProtoWriter.WriteString(tmp2, writer);
      }
    }
    {
      var enumVal = value.Link;
      // A Link equal to the enum's default is omitted entirely.
      if(enumVal != default(global::Protos.BattleTipLink))
      {
        // The header is written before the switch, so a Link value outside the listed members
        // raises the enum exception after its header has already gone to the writer.
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Variant, writer);switch(enumVal)
        {
          case global::Protos.BattleTipLink.LINK_NONE: global::ProtoBuf.ProtoWriter.WriteInt32((int)enumVal, writer); break;
          default: global::ProtoBuf.ProtoWriter.ThrowEnumException(writer, enumVal); break;
        }
      }
    }
    // Extension data collected by Read is appended after the known fields, so unknown fields
    // survive a read-then-write round trip.
    global::ProtoBuf.ProtoWriter.AppendExtensionData(value, writer);
  }

  /// <summary>
  /// Decodes a BattleTip using the same lazy-creation and extension-data pattern as the
  /// BattleResult reader. An empty message still returns a new instance.
  /// </summary>
  private static global::Protos.BattleTip Read(global::Protos.BattleTip value, global::ProtoBuf.ProtoReader reader)
  {
    int key;
    while ((key = reader.ReadFieldHeader()) > 0)
    switch (key)
    {
      case 1:
        {
          if (value == null) { value = new global::Protos.BattleTip(); global::ProtoBuf.ProtoReader.NoteObject(value, reader); }
          var __typed = value;
          {
            string val = reader.ReadString();
            if (val != default(string)) __typed.Key = val;
          }
        } break;
      case 2:
        {
          if (value == null) { value = new global::Protos.BattleTip(); global::ProtoBuf.ProtoReader.NoteObject(value, reader); }
          var __typed = value;
          // Only 0 is accepted for Link, and it maps to LINK_NONE. Any other number raises the
          // enum exception, so Link is never set to an unchecked value.
          int val = reader.ReadInt32();
          switch(val)
          {
            case 0: __typed.Link = global::Protos.BattleTipLink.LINK_NONE; break;
            default: reader.ThrowEnumException(typeof(global::Protos.BattleTipLink), val); break;
          }
        } break;
      default:
        if(value == null)
        {
          value = new global::Protos.BattleTip();
          global::ProtoBuf.ProtoReader.NoteObject(value, reader);
        }
        reader.AppendExtensionData(value);
        break;
    }
    if(value == null)
    {
      value = new global::Protos.BattleTip();
      global::ProtoBuf.ProtoReader.NoteObject(value, reader);
    }
    return value;
  }

  /// <summary>
  /// Writes a standalone BattleTipLink as field 1 with variant wire type. Only LINK_NONE is
  /// written; every other value raises the enum exception after the header.
  /// </summary>
  private static void Write(global::Protos.BattleTipLink value, global::ProtoBuf.ProtoWriter writer)
  {
    global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, writer);switch(value)
    {
      case global::Protos.BattleTipLink.LINK_NONE: global::ProtoBuf.ProtoWriter.WriteInt32((int)value, writer); break;
      default: global::ProtoBuf.ProtoWriter.ThrowEnumException(writer, value); break;
    }
  }

  /// <summary>
  /// The value argument is not used; the result depends only on the integer read from the wire. 0
  /// gives LINK_NONE, and any other number raises the enum exception.
  /// </summary>
  private static global::Protos.BattleTipLink Read(global::Protos.BattleTipLink value, global::ProtoBuf.ProtoReader reader)
  {
    global::Protos.BattleTipLink result = default(global::Protos.BattleTipLink);
    int val = reader.ReadInt32();
    switch(val)
    {
      case 0: result = global::Protos.BattleTipLink.LINK_NONE; break;
      default: reader.ThrowEnumException(typeof(global::Protos.BattleTipLink), val); break;
    }
    return result;
  }

  /// <summary>
  /// Writes a BindOption as field 1 using literal numbers 0, 1 and 2 rather than casting, so the
  /// wire numbers do not depend on the enum's underlying values. Any other value raises the enum
  /// exception.
  /// </summary>
  private static void Write(global::Protos.BindOption value, global::ProtoBuf.ProtoWriter writer)
  {
    global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, writer);switch(value)
    {
      case global::Protos.BindOption.USE_NO_BIND: global::ProtoBuf.ProtoWriter.WriteInt32(0, writer); break;
      case global::Protos.BindOption.USE_BIND_IOS: global::ProtoBuf.ProtoWriter.WriteInt32(1, writer); break;
      case global::Protos.BindOption.USE_BIND_ANDROID: global::ProtoBuf.ProtoWriter.WriteInt32(2, writer); break;
      default: global::ProtoBuf.ProtoWriter.ThrowEnumException(writer, value); break;
    }
  }

  /// <summary>
  /// Mirrors the BindOption Write mapping: 0, 1 and 2 map back to the three options, and any other
  /// number, for example 3, raises the enum exception. The value argument is ignored.
  /// </summary>
  private static global::Protos.BindOption Read(global::Protos.BindOption value, global::ProtoBuf.ProtoReader reader)
  {
    global::Protos.BindOption result = default(global::Protos.BindOption);
    int val = reader.ReadInt32();
    switch(val)
    {
      case 0: result = global::Protos.BindOption.USE_NO_BIND; break;
      case 1: result = global::Protos.BindOption.USE_BIND_IOS; break;
      case 2: result = global::Protos.BindOption.USE_BIND_ANDROID; break;
      default: reader.ThrowEnumException(typeof(global::Protos.BindOption), val); break;
    }
    return result;
  }

  /// <summary>
  /// Writes a BulletPoint after the same exact-type check used for BattleTip: IconKey as field 1,
  /// TextKey as field 2, then extension data.
  /// </summary>
  private static void Write(global::Protos.BulletPoint value, global::ProtoBuf.ProtoWriter writer)
  {
    if((object)value.GetType() != typeof(global::Protos.BulletPoint))
      ThrowUnexpectedSubtype(typeof(global::Protos.BulletPoint), value.GetType());
    {
      // Both keys are skipped when null or empty, so a BulletPoint with neither set writes only
      // its extension data.
      string tmp = value.IconKey;if(tmp != default(string) && tmp != "")
      {
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, writer);
        global::ProtoBuf.ProtoWriter.WriteString(tmp, writer);
      }
    }
    {
      string tmp3 = value.TextKey;if(tmp3 != default(string) && tmp3 != "")
      {
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.String, writer);
        global::ProtoBuf.ProtoWriter.WriteString(tmp3, writer);
      }
    }
    global::ProtoBuf.ProtoWriter.AppendExtensionData(value, writer);
  }

  /// <summary>
  /// Reads IconKey and TextKey from fields 1 and 2. A null string from the reader leaves the
  /// property unchanged, and every other field number is kept as extension data.
  /// </summary>
  private static global::Protos.BulletPoint Read(global::Protos.BulletPoint value, global::ProtoBuf.ProtoReader reader)
  {
    int key;
    while ((key = reader.ReadFieldHeader()) > 0)
    switch (key)
    {
      case 1:
        {
          if (value == null) { value = new global::Protos.BulletPoint(); global::ProtoBuf.ProtoReader.NoteObject(value, reader); }
          var __typed = value;
          {
            string val = reader.ReadString();
            if (val != default(string)) __typed.IconKey = val;
          }
        } break;
      case 2:
        {
          if (value == null) { value = new global::Protos.BulletPoint(); global::ProtoBuf.ProtoReader.NoteObject(value, reader); }
          var __typed = value;
          {
            string val = reader.ReadString();
            if (val != default(string)) __typed.TextKey = val;
          }
        } break;
      default:
        if(value == null)
        {
          value = new global::Protos.BulletPoint();
          global::ProtoBuf.ProtoReader.NoteObject(value, reader);
        }
        reader.AppendExtensionData(value);
        break;
    }
    if(value == null)
    {
      value = new global::Protos.BulletPoint();
      global::ProtoBuf.ProtoReader.NoteObject(value, reader);
    }
    return value;
  }

  /// <summary>
  /// BuySquadSlotRequest has no known fields here, so after the type check only extension data is
  /// written. An instance holding none contributes no bytes.
  /// </summary>
  private static void Write(global::Protos.BuySquadSlotRequest value, global::ProtoBuf.ProtoWriter writer)
  {
    if((object)value.GetType() != typeof(global::Protos.BuySquadSlotRequest))
      ThrowUnexpectedSubtype(typeof(global::Protos.BuySquadSlotRequest), value.GetType());
    global::ProtoBuf.ProtoWriter.AppendExtensionData(value, writer);
  }

  /// <summary>
  /// The switch has only a default branch, so every field in the payload is kept as extension data.
  /// An empty payload still yields a new, registered instance.
  /// </summary>
  private static global::Protos.BuySquadSlotRequest Read(global::Protos.BuySquadSlotRequest value, global::ProtoBuf.ProtoReader reader)
  {
    int key;
    while ((key = reader.ReadFieldHeader()) > 0)
    switch (key)
    {
      default:
        if(value == null)
        {
          value = new global::Protos.BuySquadSlotRequest();
          global::ProtoBuf.ProtoReader.NoteObject(value, reader);
        }
        reader.AppendExtensionData(value);
        break;
    }
    if(value == null)
    {
      value = new global::Protos.BuySquadSlotRequest();
      global::ProtoBuf.ProtoReader.NoteObject(value, reader);
    }
    return value;
  }
}
