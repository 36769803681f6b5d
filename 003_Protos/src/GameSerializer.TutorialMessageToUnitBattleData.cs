/*
 * Converts three protobuf message types to and from the protobuf wire format as overloads on the
 * serializer model: a reader for tutorial messages, and a writer and reader pair each for units
 * and per-battle unit data. Each Write emits fields in ascending field-number order and skips any
 * field that holds its default (a null or empty string, zero, or false), then appends any unknown
 * fields kept on the instance. Each Read loops over field headers until the reader reports the end
 * of the current message. It creates the target object lazily, registers it with the reader the
 * first time one is needed, and routes unknown field numbers into the instance's extension data so
 * they can be written out again. The unit overloads nest fortify-slot and gear entries as
 * length-delimited sub-messages through the Write and Read overloads for those types.
 */
using System;
using ProtoBuf;
using ProtoBuf.Meta;
using System.Collections.Generic;

public sealed partial class GameSerializer : TypeModel {
/// <summary>
/// Fills instance, or a new object when instance is null, from fields 1 to 5, all read as strings.
/// Fields absent from the stream leave the instance's existing values untouched, so passing a
/// populated object merges into it.
/// </summary>
private static Protos.TutorialMessage Read(Protos.TutorialMessage instance, ProtoReader reader) {
	int fieldNumber;
	// ReadFieldHeader returns the next field number, or zero at the end of the current message or
	// sub-item, which ends the loop. A repeated scalar field number simply overwrites the earlier
	// value.
	while ((fieldNumber = reader.ReadFieldHeader()) > 0) {
		switch (fieldNumber) {
			case 1: {
				// The object is made on the first field seen rather than up front, so a
				// caller-supplied instance is reused as is. NoteObject registers the new object
				// with the reader right after construction, before any field is read into it.
				if (instance == null) {
					Protos.TutorialMessage newInstance = new Protos.TutorialMessage();
					ProtoReader.NoteObject(newInstance, reader);
					instance = newInstance;
				}
				Protos.TutorialMessage x = instance;
				string fieldValue = reader.ReadString();
				// Only a non-null string replaces the current Id.
				if (fieldValue != null) x.Id = fieldValue;
				break;
			}
			case 2: {
				if (instance == null) {
					Protos.TutorialMessage newInstance = new Protos.TutorialMessage();
					ProtoReader.NoteObject(newInstance, reader);
					instance = newInstance;
				}
				Protos.TutorialMessage x = instance;
				string fieldValue = reader.ReadString();
				if (fieldValue != null) x.Title = fieldValue;
				break;
			}
			case 3: {
				if (instance == null) {
					Protos.TutorialMessage newInstance = new Protos.TutorialMessage();
					ProtoReader.NoteObject(newInstance, reader);
					instance = newInstance;
				}
				Protos.TutorialMessage x = instance;
				string fieldValue = reader.ReadString();
				if (fieldValue != null) x.Message = fieldValue;
				break;
			}
			case 4: {
				if (instance == null) {
					Protos.TutorialMessage newInstance = new Protos.TutorialMessage();
					ProtoReader.NoteObject(newInstance, reader);
					instance = newInstance;
				}
				Protos.TutorialMessage x = instance;
				string fieldValue = reader.ReadString();
				if (fieldValue != null) x.Submessage = fieldValue;
				break;
			}
			case 5: {
				if (instance == null) {
					Protos.TutorialMessage newInstance = new Protos.TutorialMessage();
					ProtoReader.NoteObject(newInstance, reader);
					instance = newInstance;
				}
				Protos.TutorialMessage x = instance;
				string fieldValue = reader.ReadString();
				if (fieldValue != null) x.Icon = fieldValue;
				break;
			}
			// Any other field number is copied raw into the instance's extension data instead of
			// being dropped, so it can be written back out later through AppendExtensionData.
			default:
				if (instance == null) {
					Protos.TutorialMessage newInstance = new Protos.TutorialMessage();
					ProtoReader.NoteObject(newInstance, reader);
					instance = newInstance;
				}
				reader.AppendExtensionData(instance);
				break;
		}
	}
	// A stream with no fields at all still yields a fresh, registered object, so this method never
	// returns null.
	if (instance == null) {
		Protos.TutorialMessage newInstance = new Protos.TutorialMessage();
		ProtoReader.NoteObject(newInstance, reader);
		instance = newInstance;
	}
	return instance;
}
// Serialization code for Protos.Unit
private static void Write(Protos.Unit instance, ProtoWriter writer) {
	// Only the exact Unit type is written, and a subclass instance throws. A null instance fails
	// with NullReferenceException at GetType, so callers must pass a non-null object.
	if (instance.GetType() != typeof(Protos.Unit)) {
		TypeModel.ThrowUnexpectedSubtype(typeof(Protos.Unit), instance.GetType());
	}
	{
		// Simple value.
		string x = instance.Id;
		// Both a null and an empty Id are omitted, so a reader sees no field 1 and keeps whatever
		// Id its target already has. When written, the header is tag byte 0x0A (1 << 3 | 2),
		// followed by the length-prefixed text.
		if (x != null && x != "") {
			ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
			ProtoWriter.WriteString(x, writer);
		}
	}
	{
		// Simple value.
		int x = instance.DefinitionId;
		// Zero-valued ints are skipped as protobuf defaults. For example, DefinitionId 7 is
		// written as tag byte 0x10 (2 << 3 | 0) and then varint 0x07, while DefinitionId 0 writes
		// nothing.
		if (x != 0) {
			ProtoWriter.WriteFieldHeader(2, WireType.Variant, writer);
			ProtoWriter.WriteInt32(x, writer);
		}
	}
	{
		// Simple value.
		int x = instance.Xp;
		if (x != 0) {
			ProtoWriter.WriteFieldHeader(3, WireType.Variant, writer);
			ProtoWriter.WriteInt32(x, writer);
		}
	}
	{
		// Simple value.
		int x = instance.Level;
		if (x != 0) {
			ProtoWriter.WriteFieldHeader(4, WireType.Variant, writer);
			ProtoWriter.WriteInt32(x, writer);
		}
	}
	{
		// Simple value.
		int x = instance.Power;
		if (x != 0) {
			ProtoWriter.WriteFieldHeader(5, WireType.Variant, writer);
			ProtoWriter.WriteInt32(x, writer);
		}
	}
	{
		// Simple value.
		int x = instance.Health;
		if (x != 0) {
			ProtoWriter.WriteFieldHeader(6, WireType.Variant, writer);
			ProtoWriter.WriteInt32(x, writer);
		}
	}
	{
		// Simple value.
		int x = instance.CurrentLevelXp;
		if (x != 0) {
			ProtoWriter.WriteFieldHeader(7, WireType.Variant, writer);
			ProtoWriter.WriteInt32(x, writer);
		}
	}
	{
		// Simple value.
		int x = instance.NextLevelXp;
		if (x != 0) {
			ProtoWriter.WriteFieldHeader(8, WireType.Variant, writer);
			ProtoWriter.WriteInt32(x, writer);
		}
	}
	{
		// Simple value.
		int x = instance.TrainingXp;
		if (x != 0) {
			ProtoWriter.WriteFieldHeader(9, WireType.Variant, writer);
			ProtoWriter.WriteInt32(x, writer);
		}
	}
	{
		// Simple value.
		int x = instance.TrainingLevel;
		if (x != 0) {
			ProtoWriter.WriteFieldHeader(10, WireType.Variant, writer);
			ProtoWriter.WriteInt32(x, writer);
		}
	}
	{
		// Simple value.
		int x = instance.TrainingCurrentLevelXp;
		if (x != 0) {
			ProtoWriter.WriteFieldHeader(11, WireType.Variant, writer);
			ProtoWriter.WriteInt32(x, writer);
		}
	}
	{
		// Simple value.
		int x = instance.TrainingNextLevelXp;
		if (x != 0) {
			ProtoWriter.WriteFieldHeader(12, WireType.Variant, writer);
			ProtoWriter.WriteInt32(x, writer);
		}
	}
	{
		// Simple value.
		int x = instance.BattleMaxHealth;
		if (x != 0) {
			ProtoWriter.WriteFieldHeader(13, WireType.Variant, writer);
			ProtoWriter.WriteInt32(x, writer);
		}
	}
	{
		// Simple value.
		bool x = instance.IsBoss;
		// IsBoss is written only when true, as tag 0x70 (14 << 3 | 0) followed by the varint 1.
		if (x != false) {
			ProtoWriter.WriteFieldHeader(14, WireType.Variant, writer);
			ProtoWriter.WriteBoolean(x, writer);
		}
	}
	{
		// Simple value.
		int x = instance.PreBonusXp;
		if (x != 0) {
			ProtoWriter.WriteFieldHeader(15, WireType.Variant, writer);
			ProtoWriter.WriteInt32(x, writer);
		}
	}
	{
		// Simple value.
		int x = instance.PreBonusLevel;
		if (x != 0) {
			ProtoWriter.WriteFieldHeader(16, WireType.Variant, writer);
			ProtoWriter.WriteInt32(x, writer);
		}
	}
	{
		// Simple value.
		int x = instance.PreBonusCurrentLevelXp;
		if (x != 0) {
			ProtoWriter.WriteFieldHeader(17, WireType.Variant, writer);
			ProtoWriter.WriteInt32(x, writer);
		}
	}
	{
		// Simple value.
		int x = instance.PreBonusNextLevelXp;
		if (x != 0) {
			ProtoWriter.WriteFieldHeader(18, WireType.Variant, writer);
			ProtoWriter.WriteInt32(x, writer);
		}
	}
	{
		// Simple value.
		long x = instance.CreatedTimeUtc;
		// CreatedTimeUtc is the only 64-bit field here. Field 19 needs a two-byte tag, 152,
		// encoded as varint 0x98 0x01, and large values take up to ten varint bytes.
		if (x != 0L) {
			ProtoWriter.WriteFieldHeader(19, WireType.Variant, writer);
			ProtoWriter.WriteInt64(x, writer);
		}
	}
	{
		// Simple value.
		int x = instance.ConsumeXp;
		if (x != 0) {
			ProtoWriter.WriteFieldHeader(20, WireType.Variant, writer);
			ProtoWriter.WriteInt32(x, writer);
		}
	}
	{
		// Simple value.
		int x = instance.ConsumeLevel;
		if (x != 0) {
			ProtoWriter.WriteFieldHeader(21, WireType.Variant, writer);
			ProtoWriter.WriteInt32(x, writer);
		}
	}
	{
		// Simple value.
		int x = instance.CritChance;
		if (x != 0) {
			ProtoWriter.WriteFieldHeader(22, WireType.Variant, writer);
			ProtoWriter.WriteInt32(x, writer);
		}
	}
	{
		// Simple value.
		int x = instance.FortificationSlotsUnlocked;
		if (x != 0) {
			ProtoWriter.WriteFieldHeader(23, WireType.Variant, writer);
			ProtoWriter.WriteInt32(x, writer);
		}
	}
	{
		// FortifySlot[] is an aliased list type.
		List<Protos.FortifySlot> valueList;
		// A null list writes nothing. Otherwise each slot becomes its own field-24 record, so
		// three slots produce three headers rather than one packed block, and the reader's
		// do/while loop gathers consecutive ones back.
		if ((valueList = instance.FortifySlot) != null)
		foreach (Protos.FortifySlot value in valueList) {
			ProtoWriter.WriteFieldHeader(24, WireType.String, writer);
			// StartSubItem and EndSubItem must bracket the nested Write so the writer can produce
			// the length prefix for the sub-message. The tag for field 24 with wire type 2 is 194,
			// encoded as 0xC2 0x01.
			SubItemToken token_ = ProtoWriter.StartSubItem(value, writer);
			Write(value, writer);
			ProtoWriter.EndSubItem(token_, writer);
		}
	}
	{
		// Gear[] is an aliased list type.
		List<Protos.Gear> valueList = instance.Gear;
		// Gear entries follow the same one-record-per-item scheme under field 25 (tag 202, bytes
		// 0xCA 0x01), written after all fortify slots.
		if (valueList != null)
		foreach (Protos.Gear value in valueList) {
			ProtoWriter.WriteFieldHeader(25, WireType.String, writer);
			SubItemToken token_ = ProtoWriter.StartSubItem(value, writer);
			Write(value, writer);
			ProtoWriter.EndSubItem(token_, writer);
		}
	}
	// Unknown fields captured by the Read overload's default branch are appended after every known
	// field, so a round trip keeps data from field numbers this code does not handle.
	ProtoWriter.AppendExtensionData(instance, writer);
}
/// <summary>
/// Scalar cases assign straight from the reader, so a zero or false that is present on the wire
/// does overwrite the current value. A field that Write skipped because it was zero leaves a
/// merged-into instance's old value as it was.
/// </summary>
private static Protos.Unit Read(Protos.Unit instance, ProtoReader reader) {
	int fieldNumber;
	while ((fieldNumber = reader.ReadFieldHeader()) > 0) {
		switch (fieldNumber) {
			case 1: {
				if (instance == null) {
					Protos.Unit newInstance = new Protos.Unit();
					ProtoReader.NoteObject(newInstance, reader);
					instance = newInstance;
				}
				Protos.Unit x = instance;
				string fieldValue = reader.ReadString();
				if (fieldValue != null) x.Id = fieldValue;
				break;
			}
			case 2: {
				if (instance == null) {
					Protos.Unit newInstance = new Protos.Unit();
					ProtoReader.NoteObject(newInstance, reader);
					instance = newInstance;
				}
				instance.DefinitionId = reader.ReadInt32();
				break;
			}
			case 3: {
				if (instance == null) {
					Protos.Unit newInstance = new Protos.Unit();
					ProtoReader.NoteObject(newInstance, reader);
					instance = newInstance;
				}
				instance.Xp = reader.ReadInt32();
				break;
			}
			case 4: {
				if (instance == null) {
					Protos.Unit newInstance = new Protos.Unit();
					ProtoReader.NoteObject(newInstance, reader);
					instance = newInstance;
				}
				instance.Level = reader.ReadInt32();
				break;
			}
			case 5: {
				if (instance == null) {
					Protos.Unit newInstance = new Protos.Unit();
					ProtoReader.NoteObject(newInstance, reader);
					instance = newInstance;
				}
				instance.Power = reader.ReadInt32();
				break;
			}
			case 6: {
				if (instance == null) {
					Protos.Unit newInstance = new Protos.Unit();
					ProtoReader.NoteObject(newInstance, reader);
					instance = newInstance;
				}
				instance.Health = reader.ReadInt32();
				break;
			}
			case 7: {
				if (instance == null) {
					Protos.Unit newInstance = new Protos.Unit();
					ProtoReader.NoteObject(newInstance, reader);
					instance = newInstance;
				}
				instance.CurrentLevelXp = reader.ReadInt32();
				break;
			}
			case 8: {
				if (instance == null) {
					Protos.Unit newInstance = new Protos.Unit();
					ProtoReader.NoteObject(newInstance, reader);
					instance = newInstance;
				}
				instance.NextLevelXp = reader.ReadInt32();
				break;
			}
			case 9: {
				if (instance == null) {
					Protos.Unit newInstance = new Protos.Unit();
					ProtoReader.NoteObject(newInstance, reader);
					instance = newInstance;
				}
				instance.TrainingXp = reader.ReadInt32();
				break;
			}
			case 10: {
				if (instance == null) {
					Protos.Unit newInstance = new Protos.Unit();
					ProtoReader.NoteObject(newInstance, reader);
					instance = newInstance;
				}
				instance.TrainingLevel = reader.ReadInt32();
				break;
			}
			case 11: {
				if (instance == null) {
					Protos.Unit newInstance = new Protos.Unit();
					ProtoReader.NoteObject(newInstance, reader);
					instance = newInstance;
				}
				instance.TrainingCurrentLevelXp = reader.ReadInt32();
				break;
			}
			case 12: {
				if (instance == null) {
					Protos.Unit newInstance = new Protos.Unit();
					ProtoReader.NoteObject(newInstance, reader);
					instance = newInstance;
				}
				instance.TrainingNextLevelXp = reader.ReadInt32();
				break;
			}
			case 13: {
				if (instance == null) {
					Protos.Unit newInstance = new Protos.Unit();
					ProtoReader.NoteObject(newInstance, reader);
					instance = newInstance;
				}
				instance.BattleMaxHealth = reader.ReadInt32();
				break;
			}
			case 14: {
				if (instance == null) {
					Protos.Unit newInstance = new Protos.Unit();
					ProtoReader.NoteObject(newInstance, reader);
					instance = newInstance;
				}
				// ReadBoolean turns the varint back into a bool, while Write only ever sends the
				// true case.
				instance.IsBoss = reader.ReadBoolean();
				break;
			}
			case 15: {
				if (instance == null) {
					Protos.Unit newInstance = new Protos.Unit();
					ProtoReader.NoteObject(newInstance, reader);
					instance = newInstance;
				}
				instance.PreBonusXp = reader.ReadInt32();
				break;
			}
			case 16: {
				if (instance == null) {
					Protos.Unit newInstance = new Protos.Unit();
					ProtoReader.NoteObject(newInstance, reader);
					instance = newInstance;
				}
				instance.PreBonusLevel = reader.ReadInt32();
				break;
			}
			case 17: {
				if (instance == null) {
					Protos.Unit newInstance = new Protos.Unit();
					ProtoReader.NoteObject(newInstance, reader);
					instance = newInstance;
				}
				instance.PreBonusCurrentLevelXp = reader.ReadInt32();
				break;
			}
			case 18: {
				if (instance == null) {
					Protos.Unit newInstance = new Protos.Unit();
					ProtoReader.NoteObject(newInstance, reader);
					instance = newInstance;
				}
				instance.PreBonusNextLevelXp = reader.ReadInt32();
				break;
			}
			case 19: {
				if (instance == null) {
					Protos.Unit newInstance = new Protos.Unit();
					ProtoReader.NoteObject(newInstance, reader);
					instance = newInstance;
				}
				// Read as 64-bit to match the WriteInt64 call in Write, so timestamps beyond the
				// int range survive the round trip.
				instance.CreatedTimeUtc = reader.ReadInt64();
				break;
			}
			case 20: {
				if (instance == null) {
					Protos.Unit newInstance = new Protos.Unit();
					ProtoReader.NoteObject(newInstance, reader);
					instance = newInstance;
				}
				instance.ConsumeXp = reader.ReadInt32();
				break;
			}
			case 21: {
				if (instance == null) {
					Protos.Unit newInstance = new Protos.Unit();
					ProtoReader.NoteObject(newInstance, reader);
					instance = newInstance;
				}
				instance.ConsumeLevel = reader.ReadInt32();
				break;
			}
			case 22: {
				if (instance == null) {
					Protos.Unit newInstance = new Protos.Unit();
					ProtoReader.NoteObject(newInstance, reader);
					instance = newInstance;
				}
				instance.CritChance = reader.ReadInt32();
				break;
			}
			case 23: {
				if (instance == null) {
					Protos.Unit newInstance = new Protos.Unit();
					ProtoReader.NoteObject(newInstance, reader);
					instance = newInstance;
				}
				instance.FortificationSlotsUnlocked = reader.ReadInt32();
				break;
			}
			case 24: {
				if (instance == null) {
					Protos.Unit newInstance = new Protos.Unit();
					ProtoReader.NoteObject(newInstance, reader);
					instance = newInstance;
				}
				List<Protos.FortifySlot> fieldValue = instance.FortifySlot;
				if (fieldValue == null) {
					fieldValue = new List<Protos.FortifySlot>();
				}
				// The current field number is kept so the loop below consumes further headers only
				// while they repeat this same number.
				int field_ = reader.FieldNumber;
				// Each pass reads one length-delimited FortifySlot. StartSubItem limits the reader
				// to that item's bytes, the FortifySlot Read overload builds a new object from
				// null, and EndSubItem moves past it. TryReadFieldHeader consumes the next header
				// only if it is another field 24, so a run of slots is read in one case and any
				// other header is left for the outer loop.
				do {
					List<Protos.FortifySlot> addTo = fieldValue;
					SubItemToken token_ = ProtoReader.StartSubItem(reader);
				Protos.FortifySlot newItem = Read((Protos.FortifySlot) null, reader);
				ProtoReader.EndSubItem(token_, reader);
				addTo.Add(newItem);
				} while (reader.TryReadFieldHeader(field_));
				break;
			}
			case 25: {
				if (instance == null) {
					Protos.Unit newInstance = new Protos.Unit();
					ProtoReader.NoteObject(newInstance, reader);
					instance = newInstance;
				}
				List<Protos.Gear> fieldValue = instance.Gear;
				if (fieldValue == null) {
					fieldValue = new List<Protos.Gear>();
				}
				// Gear entries use the same repeated-record loop as field 24, keyed on field 25.
				int field_ = reader.FieldNumber;
				do {
					List<Protos.Gear> addTo = fieldValue;
					SubItemToken token_ = ProtoReader.StartSubItem(reader);
				Protos.Gear newItem = Read((Protos.Gear) null, reader);
				ProtoReader.EndSubItem(token_, reader);
				addTo.Add(newItem);
				} while (reader.TryReadFieldHeader(field_));
				break;
			}
			default:
				if (instance == null) {
					Protos.Unit newInstance = new Protos.Unit();
					ProtoReader.NoteObject(newInstance, reader);
					instance = newInstance;
				}
				reader.AppendExtensionData(instance);
				break;
		}
	}
	if (instance == null) {
		Protos.Unit newInstance = new Protos.Unit();
		ProtoReader.NoteObject(newInstance, reader);
		instance = newInstance;
	}
	return instance;
}
// Serialization code for Protos.UnitBattleData
private static void Write(Protos.UnitBattleData instance, ProtoWriter writer) {
	// Uses the same exact-type check as for Unit. UnitBattleData has six scalar fields and no
	// nested lists, so no sub-items are written.
	if (instance.GetType() != typeof(Protos.UnitBattleData)) {
		TypeModel.ThrowUnexpectedSubtype(typeof(Protos.UnitBattleData), instance.GetType());
	}
	{
		// Simple value.
		string x = instance.Id;
		if (x != null && x != "") {
			ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
			ProtoWriter.WriteString(x, writer);
		}
	}
	{
		// Simple value.
		bool x = instance.Enemy;
		// Enemy, like IsBoss, is sent only when true: tag 0x10 (2 << 3 | 0), then 0x01.
		if (x != false) {
			ProtoWriter.WriteFieldHeader(2, WireType.Variant, writer);
			ProtoWriter.WriteBoolean(x, writer);
		}
	}
	{
		// Simple value.
		int x = instance.Squad;
		if (x != 0) {
			ProtoWriter.WriteFieldHeader(3, WireType.Variant, writer);
			// Squad uses a plain varint Int32, so a negative value is sign-extended and takes ten
			// bytes on the wire.
			ProtoWriter.WriteInt32(x, writer);
		}
	}
	{
		// Simple value.
		int x = instance.Power;
		if (x != 0) {
			ProtoWriter.WriteFieldHeader(4, WireType.Variant, writer);
			ProtoWriter.WriteInt32(x, writer);
		}
	}
	{
		// Simple value.
		int x = instance.Health;
		if (x != 0) {
			ProtoWriter.WriteFieldHeader(5, WireType.Variant, writer);
			ProtoWriter.WriteInt32(x, writer);
		}
	}
	{
		// Simple value.
		int x = instance.MaxHealth;
		if (x != 0) {
			ProtoWriter.WriteFieldHeader(6, WireType.Variant, writer);
			ProtoWriter.WriteInt32(x, writer);
		}
	}
	// Unknown fields go last, after MaxHealth.
	ProtoWriter.AppendExtensionData(instance, writer);
}
/// <summary>
/// Mirrors the Unit reader for fields 1 to 6. Id is replaced only by a non-null string, the other
/// fields are assigned directly, and absent fields keep the instance's prior values.
/// </summary>
private static Protos.UnitBattleData Read(Protos.UnitBattleData instance, ProtoReader reader) {
	int fieldNumber;
	while ((fieldNumber = reader.ReadFieldHeader()) > 0) {
		switch (fieldNumber) {
			case 1: {
				if (instance == null) {
					Protos.UnitBattleData newInstance = new Protos.UnitBattleData();
					ProtoReader.NoteObject(newInstance, reader);
					instance = newInstance;
				}
				Protos.UnitBattleData x = instance;
				string fieldValue = reader.ReadString();
				if (fieldValue != null) x.Id = fieldValue;
				break;
			}
			case 2: {
				if (instance == null) {
					Protos.UnitBattleData newInstance = new Protos.UnitBattleData();
					ProtoReader.NoteObject(newInstance, reader);
					instance = newInstance;
				}
				// Enemy is false unless field 2 arrives, because Write omits it when false.
				instance.Enemy = reader.ReadBoolean();
				break;
			}
			case 3: {
				if (instance == null) {
					Protos.UnitBattleData newInstance = new Protos.UnitBattleData();
					ProtoReader.NoteObject(newInstance, reader);
					instance = newInstance;
				}
				instance.Squad = reader.ReadInt32();
				break;
			}
			case 4: {
				if (instance == null) {
					Protos.UnitBattleData newInstance = new Protos.UnitBattleData();
					ProtoReader.NoteObject(newInstance, reader);
					instance = newInstance;
				}
				instance.Power = reader.ReadInt32();
				break;
			}
			case 5: {
				if (instance == null) {
					Protos.UnitBattleData newInstance = new Protos.UnitBattleData();
					ProtoReader.NoteObject(newInstance, reader);
					instance = newInstance;
				}
				instance.Health = reader.ReadInt32();
				break;
			}
			case 6: {
				if (instance == null) {
					Protos.UnitBattleData newInstance = new Protos.UnitBattleData();
					ProtoReader.NoteObject(newInstance, reader);
					instance = newInstance;
				}
				instance.MaxHealth = reader.ReadInt32();
				break;
			}
			default:
				if (instance == null) {
					Protos.UnitBattleData newInstance = new Protos.UnitBattleData();
					ProtoReader.NoteObject(newInstance, reader);
					instance = newInstance;
				}
				// An unknown field here is kept as extension data and re-emitted by the Write
				// overload for this type.
				reader.AppendExtensionData(instance);
				break;
		}
	}
	// Reached when the stream ends before any field, for example an all-default UnitBattleData for
	// which Write emitted zero bytes. The result is then a new object with default values rather
	// than null.
	if (instance == null) {
		Protos.UnitBattleData newInstance = new Protos.UnitBattleData();
		ProtoReader.NoteObject(newInstance, reader);
		instance = newInstance;
	}
	return instance;
}

}
