/*
 * Converts several Protos message types (purchase, roster purge, PVE award, map, squad and status
 * messages) to and from the protobuf wire format, as one part of the partial GameSerializer type
 * model. Each Write emits the message's non-default fields in field-number order, then any
 * extension data. Each Read loops over field headers, dispatches on the field number, and routes
 * unrecognised fields into the instance's extension data. Nested messages and message lists are
 * framed with StartSubItem/EndSubItem and handed to the Read or Write overload picked by static
 * type, so these overloads call one another recursively. Read builds its result lazily and always
 * returns a non-null instance.
 */
using global::System;
using Protos;
using global::ProtoBuf;
using global::ProtoBuf.Meta;
using global::System.Collections.Generic;
using global::System.ComponentModel;

public sealed partial class GameSerializer : TypeModel
{
    /// <summary>
    /// Fills a PurchaseEvent from the reader, reusing the passed instance when it is not null. A
    /// null instance is created when the first field header arrives or, for an empty message, after
    /// the loop, so the caller never gets null back.
    /// </summary>
    private static Protos.PurchaseEvent Read(Protos.PurchaseEvent instance, ProtoReader source)
    {
        int fieldNumber;
        // ReadFieldHeader returns 0 at the end of the current message or sub-item, which ends the
        // loop; each pass consumes exactly one field.
        while ((fieldNumber = source.ReadFieldHeader()) > 0)
		{
			WireType wireType = source.WireType;

			switch (fieldNumber)
			{
                case 1:
                    // Each case creates the instance before touching it and registers it with the
                    // reader through NoteObject. A message whose first field is 1 and one whose
                    // first field is 4 therefore both end up with a live object.
                    if(instance==null){instance = new Protos.PurchaseEvent();ProtoReader.NoteObject(instance, source);}
                    var synergyId = source.ReadString();
                    // A null read leaves the existing SynergyId untouched instead of overwriting
                    // it.
                    if(synergyId != null){instance.SynergyId = synergyId;}
                    continue;
                case 2:
                    if(instance==null){instance = new Protos.PurchaseEvent();ProtoReader.NoteObject(instance, source);}
                    // Price and ItemSellId are plain varint int32 values; a later occurrence of
                    // the same field replaces the earlier one.
                    instance.Price = source.ReadInt32();
                    continue;
                case 3:
                    if(instance==null){instance = new Protos.PurchaseEvent();ProtoReader.NoteObject(instance, source);}
                    instance.ItemSellId = source.ReadInt32();
                    continue;
                case 4:
                    if(instance==null){instance = new Protos.PurchaseEvent();ProtoReader.NoteObject(instance, source);}
                    var transactionId = source.ReadString();
                    if(transactionId != null){instance.TransactionId = transactionId;}
                    continue;

            }

            // Only field numbers without a case reach here. AppendExtensionData keeps the raw
            // field on the instance so the matching Write can emit it again through
            // ProtoWriter.AppendExtensionData; a field 9 in the input, for example, is preserved
            // rather than dropped.
            if (instance==null){instance = new Protos.PurchaseEvent();ProtoReader.NoteObject(instance, source);}
            source.AppendExtensionData(instance);
       }
       // An empty message (first header 0) skips the loop entirely, so this still produces a
       // fresh, registered instance.
       if (instance == null) {
            instance = new Protos.PurchaseEvent();
       ProtoReader.NoteObject(instance, source);
        }
        return instance;
   }

    /// <summary>
    /// PurgeRosterRequest has no declared fields, so only the extension data collected by its Read
    /// is written back.
    /// </summary>
    private static void Write(Protos.PurgeRosterRequest instance, ProtoWriter dest)
    {
        #pragma warning disable CS0252 // possible unintended reference comparison; left hand side needs cast
        // The check compares exact runtime types, so an instance of any class derived from
        // PurgeRosterRequest throws rather than being written with the base layout.
        if(instance.GetType() != typeof(Protos.PurgeRosterRequest)) TypeModel.ThrowUnexpectedSubtype(typeof(Protos.PurgeRosterRequest), instance.GetType());
        #pragma warning restore CS0252
        ProtoWriter.AppendExtensionData(instance, dest);
        return;
    }

    /// <summary>
    /// With no switch, every field in the input is treated as unknown and stored as extension data,
    /// and the result is never null.
    /// </summary>
    private static Protos.PurgeRosterRequest Read(Protos.PurgeRosterRequest instance, ProtoReader source)
    {
        int fieldNumber;
        while ((fieldNumber = source.ReadFieldHeader()) > 0)
		{
			WireType wireType = source.WireType;

            if (instance==null){instance = new Protos.PurgeRosterRequest();ProtoReader.NoteObject(instance, source);}
            source.AppendExtensionData(instance);
       }
       if (instance == null) {
            instance = new Protos.PurgeRosterRequest();
       ProtoReader.NoteObject(instance, source);
        }
        return instance;
   }

    /// <summary>
    /// Writes the nested roster as field 1 and each rune as a repeated field 2, then the extension
    /// data.
    /// </summary>
    private static void Write(Protos.PurgeRosterResponse instance, ProtoWriter dest)
    {
        #pragma warning disable CS0252 // possible unintended reference comparison; left hand side needs cast
        if(instance.GetType() != typeof(Protos.PurgeRosterResponse)) TypeModel.ThrowUnexpectedSubtype(typeof(Protos.PurgeRosterResponse), instance.GetType());
        #pragma warning restore CS0252
        // A null Roster is omitted entirely; on reading, Roster is then left as it was on the
        // instance.
        if (instance.Roster != null)
        {
            ProtoWriter.WriteFieldHeader(1, WireType.String, dest);
            // StartSubItem and EndSubItem must be paired with the same token, since together they
            // produce the length prefix that frames the nested message. The inner Write overload
            // is chosen by the static type of Roster.
            SubItemToken token = ProtoWriter.StartSubItem(instance.Roster, dest);
            Write(instance.Roster, dest);
            ProtoWriter.EndSubItem(token, dest);
        }

        List<Protos.Rune> rune = instance.Rune;
        if (rune != null)
        {
            // Each list element gets its own header, so three runes are written as three
            // consecutive field-2 entries; an empty list writes nothing, the same as null.
            foreach (Protos.Rune item in rune)
            {
                ProtoWriter.WriteFieldHeader(2, WireType.String, dest);
                SubItemToken token = ProtoWriter.StartSubItem(item, dest);
                Write(item, dest);
                ProtoWriter.EndSubItem(token, dest);
            }
        }
        
        ProtoWriter.AppendExtensionData(instance, dest);
        return;
    }

    /// <summary>
    /// Field 1 is decoded with the Read overload for GetRosterResponse, the type of Roster, and
    /// field 2 with the Rune overload.
    /// </summary>
    private static Protos.PurgeRosterResponse Read(Protos.PurgeRosterResponse instance, ProtoReader source)
    {
        int fieldNumber;
        while ((fieldNumber = source.ReadFieldHeader()) > 0)
		{
			WireType wireType = source.WireType;

			switch (fieldNumber)
			{
                case 1:
                    if(instance==null){instance = new Protos.PurgeRosterResponse();ProtoReader.NoteObject(instance, source);}
                    // StartSubItem confines the reader to the nested message's length, so the
                    // inner Read loop stops at its boundary instead of consuming the outer fields.
                    SubItemToken token = ProtoReader.StartSubItem(source);
                    // The current Roster is passed in, so when field 1 occurs twice the second
                    // payload is read into the same object rather than replacing it.
                    Protos.GetRosterResponse roster = Read(instance.Roster, source);
                    ProtoReader.EndSubItem(token, source);
                    // The property is set only if the inner Read returned something, keeping any
                    // existing value otherwise.
                    if(roster!=null)instance.Roster = roster;
                    continue;
                case 2:
                    if(instance==null){instance = new Protos.PurgeRosterResponse();ProtoReader.NoteObject(instance, source);}
                    // Items go into the list held by the Rune property; a new list is made locally
                    // when that property is null.
                    List<Protos.Rune> rune = instance.Rune;
                    if (rune == null)
                    {
                        rune = new List<Protos.Rune>();
                    }
                    // Remembers the field number so the loop can keep taking consecutive field-2
                    // entries without going back through the outer switch.
                    int runeFieldNumber = source.FieldNumber;
                    do
                    {
                        SubItemToken itemToken = ProtoReader.StartSubItem(source);
                        // Each element is read into a fresh object by passing a typed null, which
                        // also selects the Rune overload.
                        Protos.Rune item = Read((Protos.Rune)null, source);
                        ProtoReader.EndSubItem(itemToken, source);
                        rune.Add(item);
                    } while (source.TryReadFieldHeader(runeFieldNumber));
                    continue;

            }

            if (instance==null){instance = new Protos.PurgeRosterResponse();ProtoReader.NoteObject(instance, source);}
            source.AppendExtensionData(instance);
       }
       if (instance == null) {
            instance = new Protos.PurgeRosterResponse();
       ProtoReader.NoteObject(instance, source);
        }
        return instance;
   }

    /// <summary>
    /// Emits the inventory delta (field 1), XP gain (2) and the two int lists (3 and 4) as unpacked
    /// varints, omitting defaults.
    /// </summary>
    private static void Write(Protos.PVEAward instance, ProtoWriter dest)
    {
        #pragma warning disable CS0252 // possible unintended reference comparison; left hand side needs cast
        if(instance.GetType() != typeof(Protos.PVEAward)) TypeModel.ThrowUnexpectedSubtype(typeof(Protos.PVEAward), instance.GetType());
        #pragma warning restore CS0252
        if (instance.InventoryDelta != null)
        {
            ProtoWriter.WriteFieldHeader(1, WireType.String, dest);
            SubItemToken token = ProtoWriter.StartSubItem(instance.InventoryDelta, dest);
            Write(instance.InventoryDelta, dest);
            ProtoWriter.EndSubItem(token, dest);
        }

        int xpGain = instance.XpGain;
        // Zero is the default and is not written. An XP gain of 0 produces no bytes, and reading
        // such a message leaves XpGain as the instance already held it.
        if (xpGain != 0)
        {
            ProtoWriter.WriteFieldHeader(2, WireType.Variant, dest);
            ProtoWriter.WriteInt32(xpGain, dest);
        }

        List<int> unitRarityPreview = instance.UnitRarityPreview;
        if (unitRarityPreview != null)
        {
            // Lists are written unpacked: a preview of [3, 5] becomes a field-3 varint 3 followed
            // by a field-3 varint 5.
            foreach (int item in unitRarityPreview)
            {
                ProtoWriter.WriteFieldHeader(3, WireType.Variant, dest);
                ProtoWriter.WriteInt32(item, dest);
            }
        }

        List<int> runeRarityPreview = instance.RuneRarityPreview;
        if (runeRarityPreview != null)
        {
            foreach (int item in runeRarityPreview)
            {
                ProtoWriter.WriteFieldHeader(4, WireType.Variant, dest);
                ProtoWriter.WriteInt32(item, dest);
            }
        }
        
        ProtoWriter.AppendExtensionData(instance, dest);
        return;
    }

    /// <summary>
    /// Read accepts both encodings for the repeated int fields, so data written packed by another
    /// encoder still decodes.
    /// </summary>
    private static Protos.PVEAward Read(Protos.PVEAward instance, ProtoReader source)
    {
        int fieldNumber;
        while ((fieldNumber = source.ReadFieldHeader()) > 0)
		{
			WireType wireType = source.WireType;

			switch (fieldNumber)
			{
                case 1:
                    if(instance==null){instance = new Protos.PVEAward();ProtoReader.NoteObject(instance, source);}
                    SubItemToken token = ProtoReader.StartSubItem(source);
                    Protos.InventoryDelta inventoryDelta = Read(instance.InventoryDelta, source);
                    ProtoReader.EndSubItem(token, source);
                    if(inventoryDelta!=null)instance.InventoryDelta = inventoryDelta;
                    continue;
                case 2:
                    if(instance==null){instance = new Protos.PVEAward();ProtoReader.NoteObject(instance, source);}
                    instance.XpGain = source.ReadInt32();
                    continue;
                case 3:
                    if(instance==null){instance = new Protos.PVEAward();ProtoReader.NoteObject(instance, source);}
                    List<int> unitRarityPreview = instance.UnitRarityPreview;
                    if (unitRarityPreview == null)
                    {
                        unitRarityPreview = new List<int>();
                    }
                    // A wire type other than String means unpacked form: one varint per header,
                    // gathered while consecutive headers keep field 3.
                    if (wireType != WireType.String)
                    {
                        int unitRarityPreviewFieldNumber = source.FieldNumber;
                        do
                        {
                            unitRarityPreview.Add(source.ReadInt32());
                        } while (source.TryReadFieldHeader(unitRarityPreviewFieldNumber));
                    }
                    else
                    {
                        // String wire type signals packed form: one length-delimited block of
                        // varints, read until HasSubValue reports the block is exhausted. For
                        // example, a two-byte block 03 05 yields 3 and then 5.
                        SubItemToken packedToken = ProtoReader.StartSubItem(source);
                        while (ProtoReader.HasSubValue(WireType.Variant, source))
                        {
                            unitRarityPreview.Add(source.ReadInt32());
                        }
                        // Ending the sub-item moves the reader past the packed block and back into
                        // the outer message.
                        ProtoReader.EndSubItem(packedToken, source);
                    }
                    continue;
                case 4:
                    if(instance==null){instance = new Protos.PVEAward();ProtoReader.NoteObject(instance, source);}
                    List<int> runeRarityPreview = instance.RuneRarityPreview;
                    if (runeRarityPreview == null)
                    {
                        runeRarityPreview = new List<int>();
                    }
                    // The same two encodings as field 3 apply to the rune rarity list.
                    if (wireType != WireType.String)
                    {
                        int runeRarityPreviewFieldNumber = source.FieldNumber;
                        do
                        {
                            runeRarityPreview.Add(source.ReadInt32());
                        } while (source.TryReadFieldHeader(runeRarityPreviewFieldNumber));
                    }
                    else
                    {
                        SubItemToken packedToken = ProtoReader.StartSubItem(source);
                        while (ProtoReader.HasSubValue(WireType.Variant, source))
                        {
                            runeRarityPreview.Add(source.ReadInt32());
                        }
                        ProtoReader.EndSubItem(packedToken, source);
                    }
                    continue;

            }

            if (instance==null){instance = new Protos.PVEAward();ProtoReader.NoteObject(instance, source);}
            source.AppendExtensionData(instance);
       }
       if (instance == null) {
            instance = new Protos.PVEAward();
       ProtoReader.NoteObject(instance, source);
        }
        return instance;
   }

    /// <summary>
    /// Writes the map's id and prefab as strings and its nodes as repeated nested messages.
    /// </summary>
    private static void Write(Protos.PveMap instance, ProtoWriter dest)
    {
        #pragma warning disable CS0252 // possible unintended reference comparison; left hand side needs cast
        if(instance.GetType() != typeof(Protos.PveMap)) TypeModel.ThrowUnexpectedSubtype(typeof(Protos.PveMap), instance.GetType());
        #pragma warning restore CS0252
        string id = instance.Id;
        // Both null and empty strings count as default and are skipped, so an empty Id is not
        // written and reads back as whatever a new instance holds.
        if (id != null && id != "")
        {
            ProtoWriter.WriteFieldHeader(1, WireType.String, dest);
            ProtoWriter.WriteString(id, dest);
        }

        string prefab = instance.Prefab;
        if (prefab != null && prefab != "")
        {
            ProtoWriter.WriteFieldHeader(2, WireType.String, dest);
            ProtoWriter.WriteString(prefab, dest);
        }

        List<Protos.Node> node = instance.Node;
        if (node != null)
        {
            foreach (Protos.Node item in node)
            {
                ProtoWriter.WriteFieldHeader(3, WireType.String, dest);
                SubItemToken token = ProtoWriter.StartSubItem(item, dest);
                Write(item, dest);
                ProtoWriter.EndSubItem(token, dest);
            }
        }
        
        ProtoWriter.AppendExtensionData(instance, dest);
        return;
    }

    /// <summary>
    /// The string fields replace earlier values; node entries are appended to the Node list, each
    /// framed as its own sub-item.
    /// </summary>
    private static Protos.PveMap Read(Protos.PveMap instance, ProtoReader source)
    {
        int fieldNumber;
        while ((fieldNumber = source.ReadFieldHeader()) > 0)
		{
			WireType wireType = source.WireType;

			switch (fieldNumber)
			{
                case 1:
                    if(instance==null){instance = new Protos.PveMap();ProtoReader.NoteObject(instance, source);}
                    var id = source.ReadString();
                    if(id != null){instance.Id = id;}
                    continue;
                case 2:
                    if(instance==null){instance = new Protos.PveMap();ProtoReader.NoteObject(instance, source);}
                    var prefab = source.ReadString();
                    if(prefab != null){instance.Prefab = prefab;}
                    continue;
                case 3:
                    if(instance==null){instance = new Protos.PveMap();ProtoReader.NoteObject(instance, source);}
                    List<Protos.Node> node = instance.Node;
                    if (node == null)
                    {
                        node = new List<Protos.Node>();
                    }
                    int nodeFieldNumber = source.FieldNumber;
                    do
                    {
                        SubItemToken itemToken = ProtoReader.StartSubItem(source);
                        Protos.Node item = Read((Protos.Node)null, source);
                        ProtoReader.EndSubItem(itemToken, source);
                        node.Add(item);
                    } while (source.TryReadFieldHeader(nodeFieldNumber));
                    continue;

            }

            if (instance==null){instance = new Protos.PveMap();ProtoReader.NoteObject(instance, source);}
            source.AppendExtensionData(instance);
       }
       if (instance == null) {
            instance = new Protos.PveMap();
       ProtoReader.NoteObject(instance, source);
        }
        return instance;
   }

    /// <summary>
    /// Sends the map id (field 1), step (2) and event id (3); each is omitted when null, empty or
    /// zero.
    /// </summary>
    private static void Write(Protos.PVESquadRequest instance, ProtoWriter dest)
    {
        #pragma warning disable CS0252 // possible unintended reference comparison; left hand side needs cast
        if(instance.GetType() != typeof(Protos.PVESquadRequest)) TypeModel.ThrowUnexpectedSubtype(typeof(Protos.PVESquadRequest), instance.GetType());
        #pragma warning restore CS0252
        string mapId = instance.MapId;
        if (mapId != null && mapId != "")
        {
            ProtoWriter.WriteFieldHeader(1, WireType.String, dest);
            ProtoWriter.WriteString(mapId, dest);
        }

        int step = instance.Step;
        if (step != 0)
        {
            ProtoWriter.WriteFieldHeader(2, WireType.Variant, dest);
            ProtoWriter.WriteInt32(step, dest);
        }

        string eventId = instance.EventId;
        if (eventId != null && eventId != "")
        {
            ProtoWriter.WriteFieldHeader(3, WireType.String, dest);
            ProtoWriter.WriteString(eventId, dest);
        }
        
        ProtoWriter.AppendExtensionData(instance, dest);
        return;
    }

    /// <summary>
    /// Mirrors the matching Write: the three fields map one to one, and anything else becomes
    /// extension data.
    /// </summary>
    private static Protos.PVESquadRequest Read(Protos.PVESquadRequest instance, ProtoReader source)
    {
        int fieldNumber;
        while ((fieldNumber = source.ReadFieldHeader()) > 0)
		{
			WireType wireType = source.WireType;

			switch (fieldNumber)
			{
                case 1:
                    if(instance==null){instance = new Protos.PVESquadRequest();ProtoReader.NoteObject(instance, source);}
                    var mapId = source.ReadString();
                    if(mapId != null){instance.MapId = mapId;}
                    continue;
                case 2:
                    if(instance==null){instance = new Protos.PVESquadRequest();ProtoReader.NoteObject(instance, source);}
                    // Step is read as a varint int32; a missing field 2 leaves the instance's Step
                    // unchanged.
                    instance.Step = source.ReadInt32();
                    continue;
                case 3:
                    if(instance==null){instance = new Protos.PVESquadRequest();ProtoReader.NoteObject(instance, source);}
                    var eventId = source.ReadString();
                    if(eventId != null){instance.EventId = eventId;}
                    continue;

            }

            if (instance==null){instance = new Protos.PVESquadRequest();ProtoReader.NoteObject(instance, source);}
            source.AppendExtensionData(instance);
       }
       if (instance == null) {
            instance = new Protos.PVESquadRequest();
       ProtoReader.NoteObject(instance, source);
        }
        return instance;
   }

    /// <summary>
    /// The squad is written as field 2, and field 1 is never produced here.
    /// </summary>
    private static void Write(Protos.PVESquadResponse instance, ProtoWriter dest)
    {
        #pragma warning disable CS0252 // possible unintended reference comparison; left hand side needs cast
        if(instance.GetType() != typeof(Protos.PVESquadResponse)) TypeModel.ThrowUnexpectedSubtype(typeof(Protos.PVESquadResponse), instance.GetType());
        #pragma warning restore CS0252
        if (instance.Squad != null)
        {
            ProtoWriter.WriteFieldHeader(2, WireType.String, dest);
            SubItemToken token = ProtoWriter.StartSubItem(instance.Squad, dest);
            Write(instance.Squad, dest);
            ProtoWriter.EndSubItem(token, dest);
        }

        List<Protos.Unit> unit = instance.Unit;
        if (unit != null)
        {
            foreach (Protos.Unit item in unit)
            {
                ProtoWriter.WriteFieldHeader(3, WireType.String, dest);
                SubItemToken token = ProtoWriter.StartSubItem(item, dest);
                Write(item, dest);
                ProtoWriter.EndSubItem(token, dest);
            }
        }

        List<Protos.Difficulty> relativeDifficulty = instance.RelativeDifficulty;
        if (relativeDifficulty != null)
        {
            foreach (Protos.Difficulty item in relativeDifficulty)
            {
                // The header is written before the switch, so every element, valid or not, begins
                // with a field-4 varint header.
                ProtoWriter.WriteFieldHeader(4, WireType.Variant, dest);
                #pragma warning disable CS0618, CS0612
                // Enum members are mapped to explicit wire numbers: EASY to 0, MEDIUM to 1, HARD
                // to 2. Any other value, such as an integer 5 cast to Difficulty, reaches
                // ThrowEnumException.
                switch (item)
                {
                    case Protos.Difficulty.EASY:
                        ProtoWriter.WriteInt32(0, dest); continue;
                    case Protos.Difficulty.MEDIUM:
                        ProtoWriter.WriteInt32(1, dest); continue;
                    case Protos.Difficulty.HARD:
                        ProtoWriter.WriteInt32(2, dest); continue;
                    default:
                        ProtoWriter.ThrowEnumException(dest, item); continue;
                }
                #pragma warning restore
            }
        }

        List<Protos.UnitBattleData> unitBattleData = instance.UnitBattleData;
        if (unitBattleData != null)
        {
            foreach (Protos.UnitBattleData item in unitBattleData)
            {
                ProtoWriter.WriteFieldHeader(5, WireType.String, dest);
                SubItemToken token = ProtoWriter.StartSubItem(item, dest);
                Write(item, dest);
                ProtoWriter.EndSubItem(token, dest);
            }
        }
        
        ProtoWriter.AppendExtensionData(instance, dest);
        return;
    }

    /// <summary>
    /// Field numbering starts at 2, so a field 1 in the input falls through to extension data.
    /// </summary>
    private static Protos.PVESquadResponse Read(Protos.PVESquadResponse instance, ProtoReader source)
    {
        int fieldNumber;
        while ((fieldNumber = source.ReadFieldHeader()) > 0)
		{
			WireType wireType = source.WireType;

			switch (fieldNumber)
			{
                case 2:
                    if(instance==null){instance = new Protos.PVESquadResponse();ProtoReader.NoteObject(instance, source);}
                    SubItemToken token = ProtoReader.StartSubItem(source);
                    Protos.Squad squad = Read(instance.Squad, source);
                    ProtoReader.EndSubItem(token, source);
                    if(squad!=null)instance.Squad = squad;
                    continue;
                case 3:
                    if(instance==null){instance = new Protos.PVESquadResponse();ProtoReader.NoteObject(instance, source);}
                    List<Protos.Unit> unit = instance.Unit;
                    if (unit == null)
                    {
                        unit = new List<Protos.Unit>();
                    }
                    int unitFieldNumber = source.FieldNumber;
                    do
                    {
                        SubItemToken itemToken = ProtoReader.StartSubItem(source);
                        Protos.Unit item = Read((Protos.Unit)null, source);
                        ProtoReader.EndSubItem(itemToken, source);
                        unit.Add(item);
                    } while (source.TryReadFieldHeader(unitFieldNumber));
                    continue;
                case 4:
                    if(instance==null){instance = new Protos.PVESquadResponse();ProtoReader.NoteObject(instance, source);}
                    List<Protos.Difficulty> relativeDifficulty = instance.RelativeDifficulty;
                    if (relativeDifficulty == null)
                    {
                        relativeDifficulty = new List<Protos.Difficulty>();
                    }
                    // Difficulties can arrive unpacked (one header per value) or packed (one
                    // length-delimited block); both paths apply the same value mapping.
                    if (wireType != WireType.String)
                    {
                        int relativeDifficultyFieldNumber = source.FieldNumber;
                        do
                        {
                            #pragma warning disable CS0612, CS0618
                            int wire = source.ReadInt32();
                            // Wire value 1 yields MEDIUM; a value outside 0 to 2, such as 3,
                            // throws instead of adding an undefined enum member.
                            switch (wire)
                            {
                                case 0: relativeDifficulty.Add(Protos.Difficulty.EASY); break;
                                case 1: relativeDifficulty.Add(Protos.Difficulty.MEDIUM); break;
                                case 2: relativeDifficulty.Add(Protos.Difficulty.HARD); break;
                                default: source.ThrowEnumException(typeof(Protos.Difficulty), wire); break;
                            }
                            #pragma warning restore
                        } while (source.TryReadFieldHeader(relativeDifficultyFieldNumber));
                    }
                    else
                    {
                        // Consumes a packed block of varint difficulties until the block ends.
                        SubItemToken packedToken = ProtoReader.StartSubItem(source);
                        while (ProtoReader.HasSubValue(WireType.Variant, source))
                        {
                            #pragma warning disable CS0612, CS0618
                            int wire = source.ReadInt32();
                            switch (wire)
                            {
                                case 0: relativeDifficulty.Add(Protos.Difficulty.EASY); break;
                                case 1: relativeDifficulty.Add(Protos.Difficulty.MEDIUM); break;
                                case 2: relativeDifficulty.Add(Protos.Difficulty.HARD); break;
                                default: source.ThrowEnumException(typeof(Protos.Difficulty), wire); break;
                            }
                            #pragma warning restore
                        }
                        ProtoReader.EndSubItem(packedToken, source);
                    }
                    continue;
                case 5:
                    if(instance==null){instance = new Protos.PVESquadResponse();ProtoReader.NoteObject(instance, source);}
                    List<Protos.UnitBattleData> unitBattleData = instance.UnitBattleData;
                    if (unitBattleData == null)
                    {
                        unitBattleData = new List<Protos.UnitBattleData>();
                    }
                    int unitBattleDataFieldNumber = source.FieldNumber;
                    do
                    {
                        SubItemToken itemToken = ProtoReader.StartSubItem(source);
                        Protos.UnitBattleData item = Read((Protos.UnitBattleData)null, source);
                        ProtoReader.EndSubItem(itemToken, source);
                        unitBattleData.Add(item);
                    } while (source.TryReadFieldHeader(unitBattleDataFieldNumber));
                    continue;

            }

            if (instance==null){instance = new Protos.PVESquadResponse();ProtoReader.NoteObject(instance, source);}
            source.AppendExtensionData(instance);
       }
       if (instance == null) {
            instance = new Protos.PVESquadResponse();
       ProtoReader.NoteObject(instance, source);
        }
        return instance;
   }

    /// <summary>
    /// Writes each map status as a repeated field 1, then the current map step as field 2.
    /// </summary>
    private static void Write(Protos.PVEStatus instance, ProtoWriter dest)
    {
        #pragma warning disable CS0252 // possible unintended reference comparison; left hand side needs cast
        if(instance.GetType() != typeof(Protos.PVEStatus)) TypeModel.ThrowUnexpectedSubtype(typeof(Protos.PVEStatus), instance.GetType());
        #pragma warning restore CS0252
        List<Protos.MapStatus> mapStatus = instance.MapStatus;
        if (mapStatus != null)
        {
            foreach (Protos.MapStatus item in mapStatus)
            {
                ProtoWriter.WriteFieldHeader(1, WireType.String, dest);
                SubItemToken token = ProtoWriter.StartSubItem(item, dest);
                Write(item, dest);
                ProtoWriter.EndSubItem(token, dest);
            }
        }

        int currentMapStep = instance.CurrentMapStep;
        // A current step of 0 is skipped, like the other int defaults.
        if (currentMapStep != 0)
        {
            ProtoWriter.WriteFieldHeader(2, WireType.Variant, dest);
            ProtoWriter.WriteInt32(currentMapStep, dest);
        }
        
        ProtoWriter.AppendExtensionData(instance, dest);
        return;
    }

    /// <summary>
    /// Map statuses are appended as sub-items, while CurrentMapStep takes the last value read.
    /// </summary>
    private static Protos.PVEStatus Read(Protos.PVEStatus instance, ProtoReader source)
    {
        int fieldNumber;
        while ((fieldNumber = source.ReadFieldHeader()) > 0)
		{
			WireType wireType = source.WireType;

			switch (fieldNumber)
			{
                case 1:
                    if(instance==null){instance = new Protos.PVEStatus();ProtoReader.NoteObject(instance, source);}
                    List<Protos.MapStatus> mapStatus = instance.MapStatus;
                    if (mapStatus == null)
                    {
                        mapStatus = new List<Protos.MapStatus>();
                    }
                    int mapStatusFieldNumber = source.FieldNumber;
                    do
                    {
                        SubItemToken itemToken = ProtoReader.StartSubItem(source);
                        Protos.MapStatus item = Read((Protos.MapStatus)null, source);
                        ProtoReader.EndSubItem(itemToken, source);
                        mapStatus.Add(item);
                    } while (source.TryReadFieldHeader(mapStatusFieldNumber));
                    continue;
                case 2:
                    if(instance==null){instance = new Protos.PVEStatus();ProtoReader.NoteObject(instance, source);}
                    instance.CurrentMapStep = source.ReadInt32();
                    continue;

            }

            if (instance==null){instance = new Protos.PVEStatus();ProtoReader.NoteObject(instance, source);}
            source.AppendExtensionData(instance);
       }
       if (instance == null) {
            instance = new Protos.PVEStatus();
       ProtoReader.NoteObject(instance, source);
        }
        return instance;
   }

    /// <summary>
    /// PVEStatusRequest carries no declared fields, only extension data.
    /// </summary>
    private static void Write(Protos.PVEStatusRequest instance, ProtoWriter dest)
    {
        #pragma warning disable CS0252 // possible unintended reference comparison; left hand side needs cast
        if(instance.GetType() != typeof(Protos.PVEStatusRequest)) TypeModel.ThrowUnexpectedSubtype(typeof(Protos.PVEStatusRequest), instance.GetType());
        #pragma warning restore CS0252
        ProtoWriter.AppendExtensionData(instance, dest);
        return;
    }

    /// <summary>
    /// Every input field becomes extension data, and an empty input still yields a new registered
    /// instance.
    /// </summary>
    private static Protos.PVEStatusRequest Read(Protos.PVEStatusRequest instance, ProtoReader source)
    {
        int fieldNumber;
        while ((fieldNumber = source.ReadFieldHeader()) > 0)
		{
			WireType wireType = source.WireType;

            if (instance==null){instance = new Protos.PVEStatusRequest();ProtoReader.NoteObject(instance, source);}
            source.AppendExtensionData(instance);
       }
       if (instance == null) {
            instance = new Protos.PVEStatusRequest();
       ProtoReader.NoteObject(instance, source);
        }
        return instance;
   }


}
