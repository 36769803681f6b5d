/*
 * Reads and writes protocol-buffer messages with protobuf-net's ProtoReader and ProtoWriter, for a
 * game-data response, a game-event request and response, gear, gear definitions and a gear
 * response code enum. Each Read loops over field headers until the reader returns zero and creates
 * the message lazily, either on the first field or at the end. It dispatches on field number and
 * keeps unknown numbers as extension data. Each Write first rejects subclasses, then emits fields
 * in ascending number order, skipping most default values, and ends by appending stored extension
 * data. Nested messages are framed by StartSubItem/EndSubItem token pairs and decoded or encoded
 * by the matching overload in this class.
 */
using System.Collections.Generic;

public sealed partial class GameSerializer : global::ProtoBuf.Meta.TypeModel
{
	/// <summary>
	/// Decodes a GameDataResponse, merging into message when one is passed in. Each repeated field
	/// is read as a run of same-numbered entries, and field 8 is merged into the existing
	/// FortifyData. Field 2 has no case of its own, so it takes the default branch like any unknown
	/// number.
	/// </summary>
	private static global::Protos.GameDataResponse Read(global::Protos.GameDataResponse message, global::ProtoBuf.ProtoReader reader)
	{
		int field;
		// ReadFieldHeader returns 0 at the end of the current message, which ends the loop. Inside
		// a nested call it stops at the length bound set by StartSubItem.
		while ((field = reader.ReadFieldHeader()) > 0)
		{
			switch (field)
			{
			case 1:
			{
				// The message is created only once a field is actually seen and is registered with
				// NoteObject so the reader knows which instance it is filling. The same block
				// repeats in every case.
				if (message == null)
				{
					global::Protos.GameDataResponse created = new global::Protos.GameDataResponse();
					ProtoBuf.ProtoReader.NoteObject(created, reader);
					message = created;
				}
				// Field 1 holds repeated UnitDef entries. When the message has no list yet, a
				// fresh local list is made here.
				List<global::Protos.UnitDef> Units = message.Units;
				if (Units == null)
				{
					Units = new global::System.Collections.Generic.List<Protos.UnitDef>();
				}
				// The field number is saved so the do/while below can keep consuming consecutive
				// entries of this field without going back through the switch.
				int fieldNumber = reader.FieldNumber;
				do
				{
					List<global::Protos.UnitDef> target = Units;
					// StartSubItem reads the length prefix of the embedded UnitDef and limits the
					// nested Read to those bytes. The token must be handed back to EndSubItem,
					// which moves the reader past that element.
					global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoReader.StartSubItem(reader);
					// A null instance is passed, so each element is a new UnitDef rather than a
					// merge into an earlier one.
					global::Protos.UnitDef item = Read((global::Protos.UnitDef)null, reader);
					global::ProtoBuf.ProtoReader.EndSubItem(token, reader);
					target.Add(item);
				}
				while (reader.TryReadFieldHeader(fieldNumber));
				break;
			}
			case 3:
			{
				if (message == null)
				{
					global::Protos.GameDataResponse created = new global::Protos.GameDataResponse();
					ProtoBuf.ProtoReader.NoteObject(created, reader);
					message = created;
				}
				// Field 3, repeated RuneDef entries, follows the same run-reading pattern as field
				// 1.
				List<global::Protos.RuneDef> Runes = message.Runes;
				if (Runes == null)
				{
					Runes = new global::System.Collections.Generic.List<Protos.RuneDef>();
				}
				int fieldNumber = reader.FieldNumber;
				do
				{
					List<global::Protos.RuneDef> target = Runes;
					global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoReader.StartSubItem(reader);
					global::Protos.RuneDef item = Read((global::Protos.RuneDef)null, reader);
					global::ProtoBuf.ProtoReader.EndSubItem(token, reader);
					target.Add(item);
				}
				while (reader.TryReadFieldHeader(fieldNumber));
				break;
			}
			case 4:
			{
				if (message == null)
				{
					global::Protos.GameDataResponse created = new global::Protos.GameDataResponse();
					ProtoBuf.ProtoReader.NoteObject(created, reader);
					message = created;
				}
				// Field 4 reads BattleEnvironment elements the same way, one length-delimited
				// sub-item per entry.
				List<global::Protos.BattleEnvironment> BattleEnvironments = message.BattleEnvironments;
				if (BattleEnvironments == null)
				{
					BattleEnvironments = new global::System.Collections.Generic.List<Protos.BattleEnvironment>();
				}
				int fieldNumber = reader.FieldNumber;
				do
				{
					List<global::Protos.BattleEnvironment> target = BattleEnvironments;
					global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoReader.StartSubItem(reader);
					global::Protos.BattleEnvironment item = Read((global::Protos.BattleEnvironment)null, reader);
					global::ProtoBuf.ProtoReader.EndSubItem(token, reader);
					target.Add(item);
				}
				while (reader.TryReadFieldHeader(fieldNumber));
				break;
			}
			case 5:
			{
				if (message == null)
				{
					global::Protos.GameDataResponse created = new global::Protos.GameDataResponse();
					ProtoBuf.ProtoReader.NoteObject(created, reader);
					message = created;
				}
				// Field 5 collects XpTable elements. Each is a separate sub-message, decoded by
				// the XpTable overload with a null starting instance.
				List<global::Protos.XpTable> XpTable = message.XpTable;
				if (XpTable == null)
				{
					XpTable = new global::System.Collections.Generic.List<Protos.XpTable>();
				}
				int fieldNumber = reader.FieldNumber;
				do
				{
					List<global::Protos.XpTable> target = XpTable;
					global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoReader.StartSubItem(reader);
					global::Protos.XpTable item = Read((global::Protos.XpTable)null, reader);
					global::ProtoBuf.ProtoReader.EndSubItem(token, reader);
					target.Add(item);
				}
				while (reader.TryReadFieldHeader(fieldNumber));
				break;
			}
			case 6:
			{
				if (message == null)
				{
					global::Protos.GameDataResponse created = new global::Protos.GameDataResponse();
					ProtoBuf.ProtoReader.NoteObject(created, reader);
					message = created;
				}
				// Field 6 collects ConsumeProgressionTable elements in the same run-reading loop.
				List<global::Protos.ConsumeProgressionTable> ConsumeProgressionTable = message.ConsumeProgressionTable;
				if (ConsumeProgressionTable == null)
				{
					ConsumeProgressionTable = new global::System.Collections.Generic.List<Protos.ConsumeProgressionTable>();
				}
				int fieldNumber = reader.FieldNumber;
				do
				{
					List<global::Protos.ConsumeProgressionTable> target = ConsumeProgressionTable;
					global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoReader.StartSubItem(reader);
					global::Protos.ConsumeProgressionTable item = Read((global::Protos.ConsumeProgressionTable)null, reader);
					global::ProtoBuf.ProtoReader.EndSubItem(token, reader);
					target.Add(item);
				}
				while (reader.TryReadFieldHeader(fieldNumber));
				break;
			}
			case 7:
			{
				if (message == null)
				{
					global::Protos.GameDataResponse created = new global::Protos.GameDataResponse();
					ProtoBuf.ProtoReader.NoteObject(created, reader);
					message = created;
				}
				// Field 7 collects ArchetypeDef elements in the same loop.
				List<global::Protos.ArchetypeDef> Archetype = message.Archetype;
				if (Archetype == null)
				{
					Archetype = new global::System.Collections.Generic.List<Protos.ArchetypeDef>();
				}
				int fieldNumber = reader.FieldNumber;
				do
				{
					List<global::Protos.ArchetypeDef> target = Archetype;
					global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoReader.StartSubItem(reader);
					global::Protos.ArchetypeDef item = Read((global::Protos.ArchetypeDef)null, reader);
					global::ProtoBuf.ProtoReader.EndSubItem(token, reader);
					target.Add(item);
				}
				while (reader.TryReadFieldHeader(fieldNumber));
				break;
			}
			case 8:
			{
				if (message == null)
				{
					global::Protos.GameDataResponse created = new global::Protos.GameDataResponse();
					ProtoBuf.ProtoReader.NoteObject(created, reader);
					message = created;
				}
				// Field 8 is a single embedded FortifyData rather than a list.
				global::Protos.GameDataResponse target = message;
				global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoReader.StartSubItem(reader);
				// The current FortifyData is passed in, so if field 8 appears more than once, the
				// later occurrence is merged into the instance read earlier instead of replacing
				// it.
				global::Protos.FortifyData fortifyData = Read(message.FortifyData, reader);
				global::ProtoBuf.ProtoReader.EndSubItem(token, reader);
				// The field is assigned only for a non-null result, so an existing FortifyData is
				// never cleared here.
				if (fortifyData != null)
				{
					target.FortifyData = fortifyData;
				}
				break;
			}
			case 9:
			{
				if (message == null)
				{
					global::Protos.GameDataResponse created = new global::Protos.GameDataResponse();
					ProtoBuf.ProtoReader.NoteObject(created, reader);
					message = created;
				}
				// Field 9 collects PveMap elements read from the wire into the NexusMap list.
				List<global::Protos.PveMap> NexusMap = message.NexusMap;
				if (NexusMap == null)
				{
					NexusMap = new global::System.Collections.Generic.List<Protos.PveMap>();
				}
				int fieldNumber = reader.FieldNumber;
				do
				{
					List<global::Protos.PveMap> target = NexusMap;
					global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoReader.StartSubItem(reader);
					global::Protos.PveMap item = Read((global::Protos.PveMap)null, reader);
					global::ProtoBuf.ProtoReader.EndSubItem(token, reader);
					target.Add(item);
				}
				while (reader.TryReadFieldHeader(fieldNumber));
				break;
			}
			case 10:
			{
				if (message == null)
				{
					global::Protos.GameDataResponse created = new global::Protos.GameDataResponse();
					ProtoBuf.ProtoReader.NoteObject(created, reader);
					message = created;
				}
				// Field 10 collects TutorialMessage elements.
				List<global::Protos.TutorialMessage> TutorialMessage = message.TutorialMessage;
				if (TutorialMessage == null)
				{
					TutorialMessage = new global::System.Collections.Generic.List<Protos.TutorialMessage>();
				}
				int fieldNumber = reader.FieldNumber;
				do
				{
					List<global::Protos.TutorialMessage> target = TutorialMessage;
					global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoReader.StartSubItem(reader);
					global::Protos.TutorialMessage item = Read((global::Protos.TutorialMessage)null, reader);
					global::ProtoBuf.ProtoReader.EndSubItem(token, reader);
					target.Add(item);
				}
				while (reader.TryReadFieldHeader(fieldNumber));
				break;
			}
			case 11:
			{
				if (message == null)
				{
					global::Protos.GameDataResponse created = new global::Protos.GameDataResponse();
					ProtoBuf.ProtoReader.NoteObject(created, reader);
					message = created;
				}
				// Field 11 collects Voucher elements into the VoucherDef list.
				List<global::Protos.Voucher> VoucherDef = message.VoucherDef;
				if (VoucherDef == null)
				{
					VoucherDef = new global::System.Collections.Generic.List<Protos.Voucher>();
				}
				int fieldNumber = reader.FieldNumber;
				do
				{
					List<global::Protos.Voucher> target = VoucherDef;
					global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoReader.StartSubItem(reader);
					global::Protos.Voucher item = Read((global::Protos.Voucher)null, reader);
					global::ProtoBuf.ProtoReader.EndSubItem(token, reader);
					target.Add(item);
				}
				while (reader.TryReadFieldHeader(fieldNumber));
				break;
			}
			case 12:
			{
				if (message == null)
				{
					global::Protos.GameDataResponse created = new global::Protos.GameDataResponse();
					ProtoBuf.ProtoReader.NoteObject(created, reader);
					message = created;
				}
				// Field 12 collects Key elements into the KeyDef list.
				List<global::Protos.Key> KeyDef = message.KeyDef;
				if (KeyDef == null)
				{
					KeyDef = new global::System.Collections.Generic.List<Protos.Key>();
				}
				int fieldNumber = reader.FieldNumber;
				do
				{
					List<global::Protos.Key> target = KeyDef;
					global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoReader.StartSubItem(reader);
					global::Protos.Key item = Read((global::Protos.Key)null, reader);
					global::ProtoBuf.ProtoReader.EndSubItem(token, reader);
					target.Add(item);
				}
				while (reader.TryReadFieldHeader(fieldNumber));
				break;
			}
			case 13:
			{
				if (message == null)
				{
					global::Protos.GameDataResponse created = new global::Protos.GameDataResponse();
					ProtoBuf.ProtoReader.NoteObject(created, reader);
					message = created;
				}
				// Field 13 collects GuildIcon elements.
				List<global::Protos.GuildIcon> GuildIcon = message.GuildIcon;
				if (GuildIcon == null)
				{
					GuildIcon = new global::System.Collections.Generic.List<Protos.GuildIcon>();
				}
				int fieldNumber = reader.FieldNumber;
				do
				{
					List<global::Protos.GuildIcon> target = GuildIcon;
					global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoReader.StartSubItem(reader);
					global::Protos.GuildIcon item = Read((global::Protos.GuildIcon)null, reader);
					global::ProtoBuf.ProtoReader.EndSubItem(token, reader);
					target.Add(item);
				}
				while (reader.TryReadFieldHeader(fieldNumber));
				break;
			}
			case 14:
			{
				if (message == null)
				{
					global::Protos.GameDataResponse created = new global::Protos.GameDataResponse();
					ProtoBuf.ProtoReader.NoteObject(created, reader);
					message = created;
				}
				// Field 14 collects GearDef elements, each decoded by the GearDef Read overload
				// further down.
				List<global::Protos.GearDef> Gear = message.Gear;
				if (Gear == null)
				{
					Gear = new global::System.Collections.Generic.List<Protos.GearDef>();
				}
				int fieldNumber = reader.FieldNumber;
				do
				{
					List<global::Protos.GearDef> target = Gear;
					global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoReader.StartSubItem(reader);
					global::Protos.GearDef item = Read((global::Protos.GearDef)null, reader);
					global::ProtoBuf.ProtoReader.EndSubItem(token, reader);
					target.Add(item);
				}
				while (reader.TryReadFieldHeader(fieldNumber));
				break;
			}
			case 15:
			{
				if (message == null)
				{
					global::Protos.GameDataResponse created = new global::Protos.GameDataResponse();
					ProtoBuf.ProtoReader.NoteObject(created, reader);
					message = created;
				}
				// Field 15 is a repeated int32 that may arrive in either packed or unpacked form,
				// and both are accepted.
				List<int> GearRarityGoldValue = message.GearRarityGoldValue;
				if (GearRarityGoldValue == null)
				{
					GearRarityGoldValue = new global::System.Collections.Generic.List<int>();
				}
				// Any wire type other than String means unpacked form: each value carries its own
				// header, and the loop reads one Int32 per field-15 header.
				if (reader.WireType != global::ProtoBuf.WireType.String)
				{
					int fieldNumber = reader.FieldNumber;
					do
					{
						GearRarityGoldValue.Add(reader.ReadInt32());
					}
					while (reader.TryReadFieldHeader(fieldNumber));
				}
				else
				{
					// In packed form, one length-delimited block holds back-to-back varints.
					// HasSubValue is true while bytes remain in that block, so a block holding
					// three varints yields three Add calls.
					global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoReader.StartSubItem(reader);
					while (global::ProtoBuf.ProtoReader.HasSubValue(global::ProtoBuf.WireType.Variant, reader))
					{
						GearRarityGoldValue.Add(reader.ReadInt32());
					}
					global::ProtoBuf.ProtoReader.EndSubItem(token, reader);
				}
				break;
			}
			// Unknown field numbers, including 2 here, are stored as extension data on the message
			// so a later Write can emit them again.
			default:
				if (message == null)
				{
					global::Protos.GameDataResponse created = new global::Protos.GameDataResponse();
					ProtoBuf.ProtoReader.NoteObject(created, reader);
					message = created;
				}
				reader.AppendExtensionData(message);
				break;
			}
		}
		// This is reached when the input had no fields and no message was passed in, so an empty
		// payload still returns a new GameDataResponse rather than null.
		if (message == null)
		{
			global::Protos.GameDataResponse created = new global::Protos.GameDataResponse();
			ProtoBuf.ProtoReader.NoteObject(created, reader);
			message = created;
		}
		return message;
	}

	/// <summary>
	/// GameEventRequest has no declared fields, so writing it emits only the extension data the
	/// message carries.
	/// </summary>
	private static void Write(global::Protos.GameEventRequest message, global::ProtoBuf.ProtoWriter writer)
	{
		// Exact type check: for any runtime type other than GameEventRequest itself,
		// ThrowUnexpectedSubtype is called, because this writer only knows the base type's layout.
		if (message.GetType() != typeof(global::Protos.GameEventRequest))
		{
			global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::Protos.GameEventRequest), message.GetType());
		}
		global::ProtoBuf.ProtoWriter.AppendExtensionData(message, writer);
	}

	/// <summary>
	/// Because no field numbers are declared, every field read is kept as extension data. The
	/// returned message is never null, even for empty input.
	/// </summary>
	private static global::Protos.GameEventRequest Read(global::Protos.GameEventRequest message, global::ProtoBuf.ProtoReader reader)
	{
		int field;
		// Each header, whatever its number, goes to AppendExtensionData, which reads the field's
		// payload so the loop can advance to the next header.
		while ((field = reader.ReadFieldHeader()) > 0)
		{
			if (message == null)
			{
				global::Protos.GameEventRequest created = new global::Protos.GameEventRequest();
				ProtoBuf.ProtoReader.NoteObject(created, reader);
				message = created;
			}
			reader.AppendExtensionData(message);
		}
		if (message == null)
		{
			global::Protos.GameEventRequest created = new global::Protos.GameEventRequest();
			ProtoBuf.ProtoReader.NoteObject(created, reader);
			message = created;
		}
		return message;
	}

	/// <summary>
	/// Writes PvpEvent entries as field 1 and NexusMapEvent entries as field 2, each as its own
	/// length-delimited sub-message, followed by extension data.
	/// </summary>
	private static void Write(global::Protos.GameEventResponse message, global::ProtoBuf.ProtoWriter writer)
	{
		if (message.GetType() != typeof(global::Protos.GameEventResponse))
		{
			global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::Protos.GameEventResponse), message.GetType());
		}
		// A null list writes nothing, and an empty list also writes nothing because the loop has
		// no iterations.
		List<global::Protos.PVPEvent> PvpEvent = message.PvpEvent;
		if (PvpEvent != null)
		{
			foreach (global::Protos.PVPEvent pvpEvent in PvpEvent)
			{
				// Each element gets its own field header with wire type String, because embedded
				// messages are length-delimited.
				global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, writer);
				// StartSubItem opens the length-prefixed frame for this element and EndSubItem
				// closes it after the nested Write, so the two calls must stay paired around it.
				global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoWriter.StartSubItem(pvpEvent, writer);
				Write(pvpEvent, writer);
				global::ProtoBuf.ProtoWriter.EndSubItem(token, writer);
			}
		}
		List<global::Protos.NexusMapEvent> nexusMapEvent = message.NexusMapEvent;
		if (nexusMapEvent != null)
		{
			foreach (global::Protos.NexusMapEvent mapEvent in nexusMapEvent)
			{
				global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.String, writer);
				global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoWriter.StartSubItem(mapEvent, writer);
				Write(mapEvent, writer);
				global::ProtoBuf.ProtoWriter.EndSubItem(token, writer);
			}
		}
		global::ProtoBuf.ProtoWriter.AppendExtensionData(message, writer);
	}

	/// <summary>
	/// Mirrors the Write above: field 1 fills the PvpEvent list, field 2 fills the NexusMapEvent
	/// list, and any other number goes to extension data.
	/// </summary>
	private static global::Protos.GameEventResponse Read(global::Protos.GameEventResponse message, global::ProtoBuf.ProtoReader reader)
	{
		int field;
		while ((field = reader.ReadFieldHeader()) > 0)
		{
			switch (field)
			{
			case 1:
			{
				if (message == null)
				{
					global::Protos.GameEventResponse created = new global::Protos.GameEventResponse();
					ProtoBuf.ProtoReader.NoteObject(created, reader);
					message = created;
				}
				List<global::Protos.PVPEvent> PvpEvent = message.PvpEvent;
				if (PvpEvent == null)
				{
					PvpEvent = new global::System.Collections.Generic.List<Protos.PVPEvent>();
				}
				// Consecutive field-1 entries are consumed here in one run. A field-1 entry that
				// appears again after another field re-enters this case through the outer loop.
				int fieldNumber = reader.FieldNumber;
				do
				{
					List<global::Protos.PVPEvent> target = PvpEvent;
					global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoReader.StartSubItem(reader);
					global::Protos.PVPEvent item = Read((global::Protos.PVPEvent)null, reader);
					global::ProtoBuf.ProtoReader.EndSubItem(token, reader);
					target.Add(item);
				}
				while (reader.TryReadFieldHeader(fieldNumber));
				break;
			}
			case 2:
			{
				if (message == null)
				{
					global::Protos.GameEventResponse created = new global::Protos.GameEventResponse();
					ProtoBuf.ProtoReader.NoteObject(created, reader);
					message = created;
				}
				List<global::Protos.NexusMapEvent> NexusMapEvent = message.NexusMapEvent;
				if (NexusMapEvent == null)
				{
					NexusMapEvent = new global::System.Collections.Generic.List<Protos.NexusMapEvent>();
				}
				int fieldNumber = reader.FieldNumber;
				do
				{
					List<global::Protos.NexusMapEvent> target = NexusMapEvent;
					global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoReader.StartSubItem(reader);
					global::Protos.NexusMapEvent item = Read((global::Protos.NexusMapEvent)null, reader);
					global::ProtoBuf.ProtoReader.EndSubItem(token, reader);
					target.Add(item);
				}
				while (reader.TryReadFieldHeader(fieldNumber));
				break;
			}
			default:
				if (message == null)
				{
					global::Protos.GameEventResponse created = new global::Protos.GameEventResponse();
					ProtoBuf.ProtoReader.NoteObject(created, reader);
					message = created;
				}
				reader.AppendExtensionData(message);
				break;
			}
		}
		if (message == null)
		{
			global::Protos.GameEventResponse created = new global::Protos.GameEventResponse();
			ProtoBuf.ProtoReader.NoteObject(created, reader);
			message = created;
		}
		return message;
	}

	/// <summary>
	/// Gear carries two string identifiers: GearId as field 1 and GearDefId as field 2.
	/// </summary>
	private static void Write(global::Protos.Gear message, global::ProtoBuf.ProtoWriter writer)
	{
		if (message.GetType() != typeof(global::Protos.Gear))
		{
			global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::Protos.Gear), message.GetType());
		}
		if (message.GearId != null)
		{
			string gearId = message.GearId;
			// Null and empty strings are both skipped, so an empty GearId is not written and reads
			// back as whatever the Gear constructor sets.
			if (gearId != "")
			{
				global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, writer);
				global::ProtoBuf.ProtoWriter.WriteString(gearId, writer);
			}
		}
		if (message.GearDefId != null)
		{
			string gearDefId = message.GearDefId;
			if (gearDefId != "")
			{
				global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.String, writer);
				global::ProtoBuf.ProtoWriter.WriteString(gearDefId, writer);
			}
		}
		global::ProtoBuf.ProtoWriter.AppendExtensionData(message, writer);
	}

	/// <summary>
	/// Decodes Gear. Scalar fields are last-wins, so if field 1 appears twice, the second string
	/// overwrites the first.
	/// </summary>
	private static global::Protos.Gear Read(global::Protos.Gear message, global::ProtoBuf.ProtoReader reader)
	{
		int field;
		while ((field = reader.ReadFieldHeader()) > 0)
		{
			switch (field)
			{
			case 1:
			{
				if (message == null)
				{
					global::Protos.Gear created = new global::Protos.Gear();
					ProtoBuf.ProtoReader.NoteObject(created, reader);
					message = created;
				}
				global::Protos.Gear gear = message;
				string text = reader.ReadString();
				// Only a non-null result is assigned. A zero-length string on the wire is still
				// stored as an empty string.
				if (text != null)
				{
					gear.GearId = text;
				}
				break;
			}
			case 2:
			{
				if (message == null)
				{
					global::Protos.Gear created = new global::Protos.Gear();
					ProtoBuf.ProtoReader.NoteObject(created, reader);
					message = created;
				}
				global::Protos.Gear gear = message;
				string text = reader.ReadString();
				if (text != null)
				{
					gear.GearDefId = text;
				}
				break;
			}
			default:
				if (message == null)
				{
					global::Protos.Gear created = new global::Protos.Gear();
					ProtoBuf.ProtoReader.NoteObject(created, reader);
					message = created;
				}
				reader.AppendExtensionData(message);
				break;
			}
		}
		if (message == null)
		{
			global::Protos.Gear created = new global::Protos.Gear();
			ProtoBuf.ProtoReader.NoteObject(created, reader);
			message = created;
		}
		return message;
	}

	/// <summary>
	/// Writes GearDef fields 1 through 10 in number order. These mix plain strings, a repeated
	/// string list, a boolean flag, a nested CategoryFilter list and an int rarity.
	/// </summary>
	private static void Write(global::Protos.GearDef message, global::ProtoBuf.ProtoWriter writer)
	{
		if (message.GetType() != typeof(global::Protos.GearDef))
		{
			global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::Protos.GearDef), message.GetType());
		}
		// Unlike the other string fields, Id is written whenever it is non-null, so an empty Id
		// still produces a zero-length field-1 entry.
		if (message.Id != null)
		{
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, writer);
			global::ProtoBuf.ProtoWriter.WriteString(message.Id, writer);
		}
		if (message.Title != null)
		{
			string title = message.Title;
			if (title != "")
			{
				global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.String, writer);
				global::ProtoBuf.ProtoWriter.WriteString(title, writer);
			}
		}
		if (message.Description != null)
		{
			string description = message.Description;
			if (description != "")
			{
				global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.String, writer);
				global::ProtoBuf.ProtoWriter.WriteString(description, writer);
			}
		}
		List<string> RuneLocKeys = message.RuneLocKeys;
		if (RuneLocKeys != null)
		{
			// Repeated strings cannot use packed encoding, so each key gets its own field-4 header
			// in list order.
			foreach (string key in RuneLocKeys)
			{
				global::ProtoBuf.ProtoWriter.WriteFieldHeader(4, global::ProtoBuf.WireType.String, writer);
				global::ProtoBuf.ProtoWriter.WriteString(key, writer);
			}
		}
		if (message.RuneLocOverride != null)
		{
			string runeLocOverride = message.RuneLocOverride;
			if (runeLocOverride != "")
			{
				global::ProtoBuf.ProtoWriter.WriteFieldHeader(5, global::ProtoBuf.WireType.String, writer);
				global::ProtoBuf.ProtoWriter.WriteString(runeLocOverride, writer);
			}
		}
		// The flag is written only when true, since false is the default and is left off the wire.
		bool catgeoriesSemanticAnd = message.CatgeoriesSemanticAnd;
		if (catgeoriesSemanticAnd)
		{
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(6, global::ProtoBuf.WireType.Variant, writer);
			global::ProtoBuf.ProtoWriter.WriteBoolean(catgeoriesSemanticAnd, writer);
		}
		List<global::Protos.CategoryFilter> Categories = message.Categories;
		if (Categories != null)
		{
			// Each CategoryFilter is framed as its own field-7 sub-item and encoded by the
			// CategoryFilter Write overload.
			foreach (global::Protos.CategoryFilter category in Categories)
			{
				global::ProtoBuf.ProtoWriter.WriteFieldHeader(7, global::ProtoBuf.WireType.String, writer);
				global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoWriter.StartSubItem(category, writer);
				Write(category, writer);
				global::ProtoBuf.ProtoWriter.EndSubItem(token, writer);
			}
		}
		if (message.CategoryLocOverride != null)
		{
			string categoryLocOverride = message.CategoryLocOverride;
			if (categoryLocOverride != "")
			{
				global::ProtoBuf.ProtoWriter.WriteFieldHeader(8, global::ProtoBuf.WireType.String, writer);
				global::ProtoBuf.ProtoWriter.WriteString(categoryLocOverride, writer);
			}
		}
		// A zero rarity is omitted. A rarity of 3, for example, is written as field 9 carrying
		// varint 3.
		int rarity = message.Rarity;
		if (rarity != 0)
		{
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(9, global::ProtoBuf.WireType.Variant, writer);
			global::ProtoBuf.ProtoWriter.WriteInt32(rarity, writer);
		}
		if (message.GearIcon != null)
		{
			string gearIcon = message.GearIcon;
			if (gearIcon != "")
			{
				global::ProtoBuf.ProtoWriter.WriteFieldHeader(10, global::ProtoBuf.WireType.String, writer);
				global::ProtoBuf.ProtoWriter.WriteString(gearIcon, writer);
			}
		}
		global::ProtoBuf.ProtoWriter.AppendExtensionData(message, writer);
	}

	/// <summary>
	/// Decodes GearDef. Scalar fields 1–3, 5, 6 and 8–10 are last-wins, while fields 4 and 7 add
	/// every entry in a run to a list.
	/// </summary>
	private static global::Protos.GearDef Read(global::Protos.GearDef message, global::ProtoBuf.ProtoReader reader)
	{
		int field;
		while ((field = reader.ReadFieldHeader()) > 0)
		{
			switch (field)
			{
			case 1:
			{
				if (message == null)
				{
					global::Protos.GearDef created = new global::Protos.GearDef();
					ProtoBuf.ProtoReader.NoteObject(created, reader);
					message = created;
				}
				global::Protos.GearDef gearDef = message;
				string text = reader.ReadString();
				if (text != null)
				{
					gearDef.Id = text;
				}
				break;
			}
			case 2:
			{
				if (message == null)
				{
					global::Protos.GearDef created = new global::Protos.GearDef();
					ProtoBuf.ProtoReader.NoteObject(created, reader);
					message = created;
				}
				global::Protos.GearDef gearDef = message;
				string text = reader.ReadString();
				if (text != null)
				{
					gearDef.Title = text;
				}
				break;
			}
			case 3:
			{
				if (message == null)
				{
					global::Protos.GearDef created = new global::Protos.GearDef();
					ProtoBuf.ProtoReader.NoteObject(created, reader);
					message = created;
				}
				global::Protos.GearDef gearDef = message;
				string text = reader.ReadString();
				if (text != null)
				{
					gearDef.Description = text;
				}
				break;
			}
			case 4:
			{
				if (message == null)
				{
					global::Protos.GearDef created = new global::Protos.GearDef();
					ProtoBuf.ProtoReader.NoteObject(created, reader);
					message = created;
				}
				List<string> RuneLocKeys = message.RuneLocKeys;
				if (RuneLocKeys == null)
				{
					RuneLocKeys = new global::System.Collections.Generic.List<string>();
				}
				int fieldNumber = reader.FieldNumber;
				do
				{
					// Each string in the run is added exactly as ReadString returns it, with no
					// null or empty check, so duplicates are kept.
					RuneLocKeys.Add(reader.ReadString());
				}
				while (reader.TryReadFieldHeader(fieldNumber));
				break;
			}
			case 5:
			{
				if (message == null)
				{
					global::Protos.GearDef created = new global::Protos.GearDef();
					ProtoBuf.ProtoReader.NoteObject(created, reader);
					message = created;
				}
				global::Protos.GearDef gearDef = message;
				string text = reader.ReadString();
				if (text != null)
				{
					gearDef.RuneLocOverride = text;
				}
				break;
			}
			case 6:
			{
				if (message == null)
				{
					global::Protos.GearDef created = new global::Protos.GearDef();
					ProtoBuf.ProtoReader.NoteObject(created, reader);
					message = created;
				}
				// The flag comes from a varint, where zero reads as false and any other value as
				// true.
				message.CatgeoriesSemanticAnd = reader.ReadBoolean();
				break;
			}
			case 7:
			{
				if (message == null)
				{
					global::Protos.GearDef created = new global::Protos.GearDef();
					ProtoBuf.ProtoReader.NoteObject(created, reader);
					message = created;
				}
				List<global::Protos.CategoryFilter> Categories = message.Categories;
				if (Categories == null)
				{
					Categories = new global::System.Collections.Generic.List<Protos.CategoryFilter>();
				}
				int fieldNumber = reader.FieldNumber;
				do
				{
					List<global::Protos.CategoryFilter> target = Categories;
					global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoReader.StartSubItem(reader);
					// Each CategoryFilter is decoded from its own bounded sub-item, starting from
					// a null instance.
					global::Protos.CategoryFilter item = Read((global::Protos.CategoryFilter)null, reader);
					global::ProtoBuf.ProtoReader.EndSubItem(token, reader);
					target.Add(item);
				}
				while (reader.TryReadFieldHeader(fieldNumber));
				break;
			}
			case 8:
			{
				if (message == null)
				{
					global::Protos.GearDef created = new global::Protos.GearDef();
					ProtoBuf.ProtoReader.NoteObject(created, reader);
					message = created;
				}
				global::Protos.GearDef gearDef = message;
				string text = reader.ReadString();
				if (text != null)
				{
					gearDef.CategoryLocOverride = text;
				}
				break;
			}
			case 9:
			{
				if (message == null)
				{
					global::Protos.GearDef created = new global::Protos.GearDef();
					ProtoBuf.ProtoReader.NoteObject(created, reader);
					message = created;
				}
				// Rarity is stored exactly as read, with no range check.
				message.Rarity = reader.ReadInt32();
				break;
			}
			case 10:
			{
				if (message == null)
				{
					global::Protos.GearDef created = new global::Protos.GearDef();
					ProtoBuf.ProtoReader.NoteObject(created, reader);
					message = created;
				}
				global::Protos.GearDef gearDef = message;
				string text = reader.ReadString();
				if (text != null)
				{
					gearDef.GearIcon = text;
				}
				break;
			}
			default:
				if (message == null)
				{
					global::Protos.GearDef created = new global::Protos.GearDef();
					ProtoBuf.ProtoReader.NoteObject(created, reader);
					message = created;
				}
				reader.AppendExtensionData(message);
				break;
			}
		}
		if (message == null)
		{
			global::Protos.GearDef created = new global::Protos.GearDef();
			ProtoBuf.ProtoReader.NoteObject(created, reader);
			message = created;
		}
		return message;
	}

	/// <summary>
	/// Writes the enum as field 1 with a varint value, and only 0 through 7 pass. For example,
	/// value 5 calls WriteInt32(5), while 9 or -1 goes to ThrowEnumException.
	/// </summary>
	private static void Write(global::Protos.GearResponseCode value, global::ProtoBuf.ProtoWriter writer)
	{
		// The header is written before the range check, so an out-of-range value reaches
		// ThrowEnumException after field 1's header has already been emitted.
		global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, writer);
		int number = (int)value;
		if (number >= 0 && number <= 7)
		{
			global::ProtoBuf.ProtoWriter.WriteInt32(number, writer);
		}
		else
		{
			global::ProtoBuf.ProtoWriter.ThrowEnumException(writer, value);
		}
	}

	/// <summary>
	/// The value parameter is not read: the result comes only from the varint in the stream.
	/// </summary>
	private static global::Protos.GearResponseCode Read(global::Protos.GearResponseCode value, global::ProtoBuf.ProtoReader reader)
	{
		global::Protos.GearResponseCode result = default(global::Protos.GearResponseCode);
		int number = reader.ReadInt32();
		// The accepted range matches the Write above, 0 through 7. For example, 2 is cast to
		// (GearResponseCode)2, while 8 is passed with its number to ThrowEnumException.
		if (number >= 0 && number <= 7)
		{
			result = (global::Protos.GearResponseCode)number;
		}
		else
		{
			reader.ThrowEnumException(typeof(global::Protos.GearResponseCode), number);
		}
		return result;
	}
}
