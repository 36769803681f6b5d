using global::System;
using Protos;
using global::ProtoBuf;
using global::ProtoBuf.Meta;
using global::System.Collections.Generic;
using global::System.ComponentModel;

public sealed partial class GameSerializer : TypeModel
{
    /// <summary>
    /// Builds a PurchaseEvent from the reader. The object is created only when the first field
    /// arrives, or at the end if none arrive, so an empty message still yields a non-null instance.
    /// Field numbers 1 to 4 must match the ones the writer uses for this type.
    /// </summary>
    private static Protos.PurchaseEvent Read(Protos.PurchaseEvent instance, ProtoReader source)
    {
        int fieldNumber;
        // ReadFieldHeader returns 0 at the end of the message or sub-item, which is what ends the
        // loop. A field number that appears twice overwrites the earlier value, so the last
        // occurrence wins.
        while ((fieldNumber = source.ReadFieldHeader()) > 0)
		{
			WireType wireType = source.WireType;

			switch (fieldNumber)
			{
                case 1:
                    // NoteObject registers the new object with the reader before any field is
                    // stored into it. This repeats in every case because any field may come first
                    // on the wire.
                    if(instance==null){instance = new Protos.PurchaseEvent();ProtoReader.NoteObject(instance, source);}
                    var tmp1 = source.ReadString();
                    // A null read leaves the current value in place rather than clearing it.
                    if(tmp1 != null){instance.SynergyId = tmp1;}
                    continue;
                case 2:
                    if(instance==null){instance = new Protos.PurchaseEvent();ProtoReader.NoteObject(instance, source);}
                    var tmp2 = source.ReadInt32();
                    instance.Price = tmp2;
                    continue;
                case 3:
                    if(instance==null){instance = new Protos.PurchaseEvent();ProtoReader.NoteObject(instance, source);}
                    var tmp3 = source.ReadInt32();
                    instance.ItemSellId = tmp3;
                    continue;
                case 4:
                    if(instance==null){instance = new Protos.PurchaseEvent();ProtoReader.NoteObject(instance, source);}
                    var tmp4 = source.ReadString();
                    if(tmp4 != null){instance.TransactionId = tmp4;}
                    continue;

            }

            // This is reached for any field number the switch does not handle. Its bytes are kept
            // as extension data so a later Write can send them back out rather than dropping them.
            if (instance==null){instance = new Protos.PurchaseEvent();ProtoReader.NoteObject(instance, source);}
            source.AppendExtensionData((IExtensible)instance);
       }
       // This handles a message with no fields at all. It still returns a new, registered
       // instance, so callers never get null back.
       if (instance == null) {
            instance = new Protos.PurchaseEvent();
       ProtoReader.NoteObject(instance, source);
        }
        return instance;
   }

    /// <summary>
    /// The request has no known fields of its own. Only extension data kept from an earlier read is
    /// written.
    /// </summary>
    private static void Write(Protos.PurgeRosterRequest instance, ProtoWriter dest)
    {
        #pragma warning disable CS0252 // possible unintended reference comparison; left hand side needs cast
        // Serialization is keyed to this exact type. A derived instance is refused here rather
        // than written with this type's layout and losing its extra members.
        if(instance.GetType() != typeof(Protos.PurgeRosterRequest)) TypeModel.ThrowUnexpectedSubtype(typeof(Protos.PurgeRosterRequest), instance.GetType());
        #pragma warning restore CS0252
        ProtoWriter.AppendExtensionData(instance, dest);
        return;
    }

    /// <summary>
    /// Every field is unknown to this type, so each one goes straight into extension data.
    /// </summary>
    private static Protos.PurgeRosterRequest Read(Protos.PurgeRosterRequest instance, ProtoReader source)
    {
        int fieldNumber;
        while ((fieldNumber = source.ReadFieldHeader()) > 0)
		{
			WireType wireType = source.WireType;

            if (instance==null){instance = new Protos.PurgeRosterRequest();ProtoReader.NoteObject(instance, source);}
            source.AppendExtensionData((IExtensible)instance);
       }
       if (instance == null) {
            instance = new Protos.PurgeRosterRequest();
       ProtoReader.NoteObject(instance, source);
        }
        return instance;
   }

    /// <summary>
    /// The roster is written as field 1 and each rune as a repeated field 2. Each rune is its own
    /// length-prefixed item, not a packed block.
    /// </summary>
    private static void Write(Protos.PurgeRosterResponse instance, ProtoWriter dest)
    {
        #pragma warning disable CS0252 // possible unintended reference comparison; left hand side needs cast
        if(instance.GetType() != typeof(Protos.PurgeRosterResponse)) TypeModel.ThrowUnexpectedSubtype(typeof(Protos.PurgeRosterResponse), instance.GetType());
        #pragma warning restore CS0252
        if (instance.Roster != null)
        {
            ProtoWriter.WriteFieldHeader(1, WireType.String, dest);
            // StartSubItem and EndSubItem bracket a length-prefixed nested message. The token from
            // one must be passed to its matching end, and the two calls must nest in order.
            SubItemToken token = ProtoWriter.StartSubItem(instance.Roster, dest);
            Write(instance.Roster, dest);
            ProtoWriter.EndSubItem(token, dest);
        }

        List<Protos.Rune> __key1 = instance.Rune;
        if (__key1 != null)
        {
            List<Protos.Rune> _sequence1 = __key1;
            // An empty list writes nothing, so the reader cannot tell an empty list from a null
            // one.
            foreach (Protos.Rune group in _sequence1)
            {
                ProtoWriter.WriteFieldHeader(2, WireType.String, dest);
                SubItemToken token0 = ProtoWriter.StartSubItem(group, dest);
                Write(group, dest);
                ProtoWriter.EndSubItem(token0, dest);
            }
        }
        
        // Unknown fields kept from a previous read go after the known fields.
        ProtoWriter.AppendExtensionData(instance, dest);
        return;
    }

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
                    SubItemToken token0 = ProtoReader.StartSubItem(source);
                    // The existing Roster is passed in, so a repeated field 1 merges into it
                    // rather than replacing it.
                    Protos.GetRosterResponse tmp0 = Read(instance.Roster, source);
                    ProtoReader.EndSubItem(token0, source);
                    if(tmp0!=null)instance.Roster = tmp0;
                    continue;
                case 2:
                    if(instance==null){instance = new Protos.PurgeRosterResponse();ProtoReader.NoteObject(instance, source);}
                    List<Protos.Rune> _tmp1 = instance.Rune;
                    if (_tmp1 == null)
                    {
                        _tmp1 = new List<Protos.Rune>();
                    }
                    // The field number is recorded so TryReadFieldHeader consumes only the next
                    // headers with this same number. Consecutive runes are read in one pass, and
                    // any other field falls back to the outer loop.
                    int _fieldNumber00 = source.FieldNumber;
                    do
                    {
                        SubItemToken token00 = ProtoReader.StartSubItem(source);
                        // A null is passed so every element starts as a fresh object and nothing
                        // is merged into an earlier one.
                        Protos.Rune tmp00 = Read((Protos.Rune)null, source);
                        ProtoReader.EndSubItem(token00, source);
                        _tmp1.Add(tmp00);
                    } while (source.TryReadFieldHeader(_fieldNumber00));
                    continue;

            }

            if (instance==null){instance = new Protos.PurgeRosterResponse();ProtoReader.NoteObject(instance, source);}
            source.AppendExtensionData((IExtensible)instance);
       }
       if (instance == null) {
            instance = new Protos.PurgeRosterResponse();
       ProtoReader.NoteObject(instance, source);
        }
        return instance;
   }

    private static void Write(Protos.PVEAward instance, ProtoWriter dest)
    {
        #pragma warning disable CS0252 // possible unintended reference comparison; left hand side needs cast
        if(instance.GetType() != typeof(Protos.PVEAward)) TypeModel.ThrowUnexpectedSubtype(typeof(Protos.PVEAward), instance.GetType());
        #pragma warning restore CS0252
        // Scalar fields equal to 0 and empty strings are skipped, as in proto3. A reader that sees
        // nothing leaves the default value in place.
        if (instance.InventoryDelta != null)
        {
            ProtoWriter.WriteFieldHeader(1, WireType.String, dest);
            SubItemToken token = ProtoWriter.StartSubItem(instance.InventoryDelta, dest);
            Write(instance.InventoryDelta, dest);
            ProtoWriter.EndSubItem(token, dest);
        }

        int xpGain = instance.XpGain;
        if (xpGain != 0)
        {
            ProtoWriter.WriteFieldHeader(2, WireType.Variant, dest);
            // A negative value is written as a ten-byte varint. For example, -1 takes 10 bytes,
            // while 1 takes 1 byte.
            ProtoWriter.WriteInt32(xpGain, dest);
        }

        List<int> __key0 = instance.UnitRarityPreview;
        if (__key0 != null)
        {
            List<int> _sequence0 = __key0;
            foreach (int group in _sequence0)
            {
                // Repeated ints are written unpacked, with one header per value. For example, [3,
                // 5] becomes two field-3 entries.
                ProtoWriter.WriteFieldHeader(3, WireType.Variant, dest);
                ProtoWriter.WriteInt32(group, dest);
            }
        }

        List<int> __key1 = instance.RuneRarityPreview;
        if (__key1 != null)
        {
            List<int> _sequence1 = __key1;
            foreach (int group0 in _sequence1)
            {
                ProtoWriter.WriteFieldHeader(4, WireType.Variant, dest);
                ProtoWriter.WriteInt32(group0, dest);
            }
        }
        
        ProtoWriter.AppendExtensionData(instance, dest);
        return;
    }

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
                    SubItemToken token00 = ProtoReader.StartSubItem(source);
                    Protos.InventoryDelta tmp00 = Read(instance.InventoryDelta, source);
                    ProtoReader.EndSubItem(token00, source);
                    if(tmp00!=null)instance.InventoryDelta = tmp00;
                    continue;
                case 2:
                    if(instance==null){instance = new Protos.PVEAward();ProtoReader.NoteObject(instance, source);}
                    int tmp0 = source.ReadInt32();
                    instance.XpGain = tmp0;
                    continue;
                case 3:
                    if(instance==null){instance = new Protos.PVEAward();ProtoReader.NoteObject(instance, source);}
                    List<int> _tmp1 = instance.UnitRarityPreview;
                    if (_tmp1 == null)
                    {
                        _tmp1 = new List<int>();
                    }
                    // The reader accepts both layouts for repeated ints. A non-String wire type
                    // means one varint per header. The String type means a packed, length-prefixed
                    // run of varints, read until the sub-item ends.
                    if (wireType != WireType.String)
                    {
                        int _fieldNumber10 = source.FieldNumber;
                        do
                        {
                            int tmp1 = source.ReadInt32();
                            _tmp1.Add(tmp1);
                        } while (source.TryReadFieldHeader(_fieldNumber10));
                    }
                    else
                    {
                        SubItemToken token10 = ProtoReader.StartSubItem(source);
                        // HasSubValue returns false at the end of the packed block. An empty block
                        // adds no items.
                        while (ProtoReader.HasSubValue(WireType.Variant, source))
                        {
                            int tmp10 = source.ReadInt32();
                            _tmp1.Add(tmp10);
                        }
                        ProtoReader.EndSubItem(token10, source);
                    }
                    continue;
                case 4:
                    if(instance==null){instance = new Protos.PVEAward();ProtoReader.NoteObject(instance, source);}
                    List<int> _tmp2 = instance.RuneRarityPreview;
                    if (_tmp2 == null)
                    {
                        _tmp2 = new List<int>();
                    }
                    // The same dual layout applies as for field 3, packed or unpacked.
                    if (wireType != WireType.String)
                    {
                        int _fieldNumber20 = source.FieldNumber;
                        do
                        {
                            int tmp2 = source.ReadInt32();
                            _tmp2.Add(tmp2);
                        } while (source.TryReadFieldHeader(_fieldNumber20));
                    }
                    else
                    {
                        SubItemToken token20 = ProtoReader.StartSubItem(source);
                        while (ProtoReader.HasSubValue(WireType.Variant, source))
                        {
                            int tmp20 = source.ReadInt32();
                            _tmp2.Add(tmp20);
                        }
                        ProtoReader.EndSubItem(token20, source);
                    }
                    continue;

            }

            if (instance==null){instance = new Protos.PVEAward();ProtoReader.NoteObject(instance, source);}
            source.AppendExtensionData((IExtensible)instance);
       }
       if (instance == null) {
            instance = new Protos.PVEAward();
       ProtoReader.NoteObject(instance, source);
        }
        return instance;
   }

    private static void Write(Protos.PveMap instance, ProtoWriter dest)
    {
        #pragma warning disable CS0252 // possible unintended reference comparison; left hand side needs cast
        if(instance.GetType() != typeof(Protos.PveMap)) TypeModel.ThrowUnexpectedSubtype(typeof(Protos.PveMap), instance.GetType());
        #pragma warning restore CS0252
        string id = instance.Id;
        // A null and an empty string are both omitted, so both come back on read as the type's
        // default.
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

        // Each map node is written as its own nested message under field 3, in list order. The
        // reader appends them in the order they arrive.
        List<Protos.Node> __key2 = instance.Node;
        if (__key2 != null)
        {
            List<Protos.Node> _sequence2 = __key2;
            foreach (Protos.Node group in _sequence2)
            {
                ProtoWriter.WriteFieldHeader(3, WireType.String, dest);
                SubItemToken token = ProtoWriter.StartSubItem(group, dest);
                Write(group, dest);
                ProtoWriter.EndSubItem(token, dest);
            }
        }
        
        ProtoWriter.AppendExtensionData(instance, dest);
        return;
    }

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
                    var tmp00 = source.ReadString();
                    if(tmp00 != null){instance.Id = tmp00;}
                    continue;
                case 2:
                    if(instance==null){instance = new Protos.PveMap();ProtoReader.NoteObject(instance, source);}
                    var tmp01 = source.ReadString();
                    if(tmp01 != null){instance.Prefab = tmp01;}
                    continue;
                case 3:
                    if(instance==null){instance = new Protos.PveMap();ProtoReader.NoteObject(instance, source);}
                    List<Protos.Node> _tmp2 = instance.Node;
                    if (_tmp2 == null)
                    {
                        _tmp2 = new List<Protos.Node>();
                    }
                    // Consecutive field-3 nodes are read in one loop. A node that arrives after
                    // another field still gets appended through a later case hit.
                    int _fieldNumber30 = source.FieldNumber;
                    do
                    {
                        SubItemToken token30 = ProtoReader.StartSubItem(source);
                        Protos.Node tmp30 = Read((Protos.Node)null, source);
                        ProtoReader.EndSubItem(token30, source);
                        _tmp2.Add(tmp30);
                    } while (source.TryReadFieldHeader(_fieldNumber30));
                    continue;

            }

            if (instance==null){instance = new Protos.PveMap();ProtoReader.NoteObject(instance, source);}
            source.AppendExtensionData((IExtensible)instance);
       }
       if (instance == null) {
            instance = new Protos.PveMap();
       ProtoReader.NoteObject(instance, source);
        }
        return instance;
   }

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

        // A zero step is not written, so a step of 0 and a missing step read back the same.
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
                    var tmp00 = source.ReadString();
                    if(tmp00 != null){instance.MapId = tmp00;}
                    continue;
                case 2:
                    if(instance==null){instance = new Protos.PVESquadRequest();ProtoReader.NoteObject(instance, source);}
                    int tmp1 = source.ReadInt32();
                    instance.Step = tmp1;
                    continue;
                case 3:
                    if(instance==null){instance = new Protos.PVESquadRequest();ProtoReader.NoteObject(instance, source);}
                    var tmp20 = source.ReadString();
                    if(tmp20 != null){instance.EventId = tmp20;}
                    continue;

            }

            if (instance==null){instance = new Protos.PVESquadRequest();ProtoReader.NoteObject(instance, source);}
            source.AppendExtensionData((IExtensible)instance);
       }
       if (instance == null) {
            instance = new Protos.PVESquadRequest();
       ProtoReader.NoteObject(instance, source);
        }
        return instance;
   }

    private static void Write(Protos.PVESquadResponse instance, ProtoWriter dest)
    {
        #pragma warning disable CS0252 // possible unintended reference comparison; left hand side needs cast
        // Field numbering for this type starts at 2. A field 1 arriving on read goes to extension
        // data.
        if(instance.GetType() != typeof(Protos.PVESquadResponse)) TypeModel.ThrowUnexpectedSubtype(typeof(Protos.PVESquadResponse), instance.GetType());
        #pragma warning restore CS0252
        if (instance.Squad != null)
        {
            ProtoWriter.WriteFieldHeader(2, WireType.String, dest);
            SubItemToken token = ProtoWriter.StartSubItem(instance.Squad, dest);
            Write(instance.Squad, dest);
            ProtoWriter.EndSubItem(token, dest);
        }

        List<Protos.Unit> __key3 = instance.Unit;
        if (__key3 != null)
        {
            List<Protos.Unit> _sequence3 = __key3;
            foreach (Protos.Unit group in _sequence3)
            {
                ProtoWriter.WriteFieldHeader(3, WireType.String, dest);
                SubItemToken token0 = ProtoWriter.StartSubItem(group, dest);
                Write(group, dest);
                ProtoWriter.EndSubItem(token0, dest);
            }
        }

        List<Protos.Difficulty> __key4 = instance.RelativeDifficulty;
        if (__key4 != null)
        {
            List<Protos.Difficulty> _sequence4 = __key4;
            foreach (Protos.Difficulty group0 in _sequence4)
            {
                // Each difficulty is written unpacked, one varint per value.
                ProtoWriter.WriteFieldHeader(4, WireType.Variant, dest);
                Protos.Difficulty value = group0;
                #pragma warning disable CS0618, CS0612
                // The enum is mapped explicitly to its wire numbers: EASY is 0, MEDIUM is 1 and
                // HARD is 2. Any other value throws instead of writing an unmapped number. These
                // numbers must stay in step with the switch in Read.
                switch (value)
                {
                    case Protos.Difficulty.EASY:
                        ProtoWriter.WriteInt32(0, dest); continue;
                    case Protos.Difficulty.MEDIUM:
                        ProtoWriter.WriteInt32(1, dest); continue;
                    case Protos.Difficulty.HARD:
                        ProtoWriter.WriteInt32(2, dest); continue;
                    default:
                        ProtoWriter.ThrowEnumException(dest, (object)value); continue;
                }
                #pragma warning restore
            }
        }

        List<Protos.UnitBattleData> __key5 = instance.UnitBattleData;
        if (__key5 != null)
        {
            List<Protos.UnitBattleData> _sequence5 = __key5;
            foreach (Protos.UnitBattleData group1 in _sequence5)
            {
                ProtoWriter.WriteFieldHeader(5, WireType.String, dest);
                SubItemToken token2 = ProtoWriter.StartSubItem(group1, dest);
                Write(group1, dest);
                ProtoWriter.EndSubItem(token2, dest);
            }
        }
        
        ProtoWriter.AppendExtensionData(instance, dest);
        return;
    }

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
                    SubItemToken token00 = ProtoReader.StartSubItem(source);
                    Protos.Squad tmp00 = Read(instance.Squad, source);
                    ProtoReader.EndSubItem(token00, source);
                    if(tmp00!=null)instance.Squad = tmp00;
                    continue;
                case 3:
                    if(instance==null){instance = new Protos.PVESquadResponse();ProtoReader.NoteObject(instance, source);}
                    List<Protos.Unit> _tmp30 = instance.Unit;
                    if (_tmp30 == null)
                    {
                        _tmp30 = new List<Protos.Unit>();
                    }
                    int _fieldNumber30 = source.FieldNumber;
                    do
                    {
                        SubItemToken token30 = ProtoReader.StartSubItem(source);
                        Protos.Unit tmp30 = Read((Protos.Unit)null, source);
                        ProtoReader.EndSubItem(token30, source);
                        _tmp30.Add(tmp30);
                    } while (source.TryReadFieldHeader(_fieldNumber30));
                    continue;
                case 4:
                    if(instance==null){instance = new Protos.PVESquadResponse();ProtoReader.NoteObject(instance, source);}
                    List<Protos.Difficulty> _tmp40 = instance.RelativeDifficulty;
                    if (_tmp40 == null)
                    {
                        _tmp40 = new List<Protos.Difficulty>();
                    }
                    if (wireType != WireType.String)
                    {
                        int _fieldNumber40 = source.FieldNumber;
                        do
                        {
                            #pragma warning disable CS0612, CS0618
                            int valueToken = source.ReadInt32();
                            // This is the reverse of the mapping in Write. An unknown number
                            // throws rather than being kept as an unnamed enum value.
                            switch (valueToken)
                            {
                                case 0: _tmp40.Add(Protos.Difficulty.EASY); break;
                                case 1: _tmp40.Add(Protos.Difficulty.MEDIUM); break;
                                case 2: _tmp40.Add(Protos.Difficulty.HARD); break;
                                default: source.ThrowEnumException(typeof(Protos.Difficulty), valueToken); break;
                            }
                            #pragma warning restore
                        } while (source.TryReadFieldHeader(_fieldNumber40));
                    }
                    else
                    {
                        SubItemToken token40 = ProtoReader.StartSubItem(source);
                        while (ProtoReader.HasSubValue(WireType.Variant, source))
                        {
                            #pragma warning disable CS0612, CS0618
                            int valueToken0 = source.ReadInt32();
                            // The packed form uses the same mapping and the same throw on an
                            // unknown number.
                            switch (valueToken0)
                            {
                                case 0: _tmp40.Add(Protos.Difficulty.EASY); break;
                                case 1: _tmp40.Add(Protos.Difficulty.MEDIUM); break;
                                case 2: _tmp40.Add(Protos.Difficulty.HARD); break;
                                default: source.ThrowEnumException(typeof(Protos.Difficulty), valueToken0); break;
                            }
                            #pragma warning restore
                        }
                        ProtoReader.EndSubItem(token40, source);
                    }
                    continue;
                case 5:
                    if(instance==null){instance = new Protos.PVESquadResponse();ProtoReader.NoteObject(instance, source);}
                    List<Protos.UnitBattleData> _tmp50 = instance.UnitBattleData;
                    if (_tmp50 == null)
                    {
                        _tmp50 = new List<Protos.UnitBattleData>();
                    }
                    int _fieldNumber50 = source.FieldNumber;
                    do
                    {
                        SubItemToken token50 = ProtoReader.StartSubItem(source);
                        Protos.UnitBattleData tmp50 = Read((Protos.UnitBattleData)null, source);
                        ProtoReader.EndSubItem(token50, source);
                        _tmp50.Add(tmp50);
                    } while (source.TryReadFieldHeader(_fieldNumber50));
                    continue;

            }

            if (instance==null){instance = new Protos.PVESquadResponse();ProtoReader.NoteObject(instance, source);}
            source.AppendExtensionData((IExtensible)instance);
       }
       if (instance == null) {
            instance = new Protos.PVESquadResponse();
       ProtoReader.NoteObject(instance, source);
        }
        return instance;
   }

    private static void Write(Protos.PVEStatus instance, ProtoWriter dest)
    {
        #pragma warning disable CS0252 // possible unintended reference comparison; left hand side needs cast
        if(instance.GetType() != typeof(Protos.PVEStatus)) TypeModel.ThrowUnexpectedSubtype(typeof(Protos.PVEStatus), instance.GetType());
        #pragma warning restore CS0252
        // Map statuses are written before the current step. The reader does not depend on this
        // order.
        List<Protos.MapStatus> __key1 = instance.MapStatus;
        if (__key1 != null)
        {
            List<Protos.MapStatus> _sequence1 = __key1;
            foreach (Protos.MapStatus group in _sequence1)
            {
                ProtoWriter.WriteFieldHeader(1, WireType.String, dest);
                SubItemToken token = ProtoWriter.StartSubItem(group, dest);
                Write(group, dest);
                ProtoWriter.EndSubItem(token, dest);
            }
        }

        // A current step of 0 is omitted.
        int currentMapStep = instance.CurrentMapStep;
        if (currentMapStep != 0)
        {
            ProtoWriter.WriteFieldHeader(2, WireType.Variant, dest);
            ProtoWriter.WriteInt32(currentMapStep, dest);
        }
        
        ProtoWriter.AppendExtensionData(instance, dest);
        return;
    }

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
                    List<Protos.MapStatus> _tmp0 = instance.MapStatus;
                    if (_tmp0 == null)
                    {
                        _tmp0 = new List<Protos.MapStatus>();
                    }
                    int _fieldNumber00 = source.FieldNumber;
                    do
                    {
                        SubItemToken token00 = ProtoReader.StartSubItem(source);
                        Protos.MapStatus tmp00 = Read((Protos.MapStatus)null, source);
                        ProtoReader.EndSubItem(token00, source);
                        _tmp0.Add(tmp00);
                    } while (source.TryReadFieldHeader(_fieldNumber00));
                    continue;
                case 2:
                    if(instance==null){instance = new Protos.PVEStatus();ProtoReader.NoteObject(instance, source);}
                    int tmp1 = source.ReadInt32();
                    instance.CurrentMapStep = tmp1;
                    continue;

            }

            if (instance==null){instance = new Protos.PVEStatus();ProtoReader.NoteObject(instance, source);}
            source.AppendExtensionData((IExtensible)instance);
       }
       if (instance == null) {
            instance = new Protos.PVEStatus();
       ProtoReader.NoteObject(instance, source);
        }
        return instance;
   }

    /// <summary>
    /// This type has no known fields. Only extension data round-trips.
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
    /// Every incoming field is kept as extension data. An empty message still yields a new
    /// instance.
    /// </summary>
    private static Protos.PVEStatusRequest Read(Protos.PVEStatusRequest instance, ProtoReader source)
    {
        int fieldNumber;
        while ((fieldNumber = source.ReadFieldHeader()) > 0)
		{
			WireType wireType = source.WireType;

            if (instance==null){instance = new Protos.PVEStatusRequest();ProtoReader.NoteObject(instance, source);}
            source.AppendExtensionData((IExtensible)instance);
       }
       if (instance == null) {
            instance = new Protos.PVEStatusRequest();
       ProtoReader.NoteObject(instance, source);
        }
        return instance;
   }


}
