/*
 * Converts a set of game messages to and from the protobuf wire format as part of a TypeModel
 * subclass, with one static Read and one static Write overload per message type, chosen by the
 * static type of the first argument. Each Read loops over field headers until the reader reports
 * the end of the current message, creates the object lazily, and stores unknown field numbers as
 * extension data. Each Write emits known fields in field-number order, skips default values, then
 * appends that stored extension data, so unknown fields survive a read-then-write round trip.
 * Nested messages recurse into the matching overload between paired StartSubItem and EndSubItem
 * calls.
 */
using System;
using System.Collections.Generic;
using System.CodeDom.Compiler;
using Protos;
using ProtoBuf.Meta;

#pragma warning disable CS1591, CS0612, CS0618, CS3021

public sealed partial class GameSerializer : TypeModel {
    /// <summary>
    /// Reads a Filter. A null instance makes the method build a new object; a non-null one is
    /// merged into, so fields missing from the input keep their earlier values. ReadFieldHeader
    /// returns the next field number, and a value of 0 or less ends the loop, which happens at the
    /// end of the stream or of the enclosing sub-item.
    /// </summary>
    private static  global::Protos.Filter Read(global::Protos.Filter instance, ProtoBuf.ProtoReader source) {
        int num;
        while ((num = source.ReadFieldHeader()) > 0) {
            // The switch chooses only by field number; the wire type from the header stays on the
            // reader and decides how the following Read call decodes the value.
            switch (num) {
                case 1:
                    // Creation sits inside every case, so an input with no fields skips it and
                    // reaches the fallback after the loop instead. NoteObject registers the new
                    // object with the reader before any of its values are read.
                    if (instance == null) {
                        instance = new global::Protos.Filter();
                        ProtoBuf.ProtoReader.NoteObject(instance, source);
                    }
                    // Each scalar case assigns directly, so if field 1 appears twice the later
                    // value wins.
                    instance.MinPlayerLevel = source.ReadInt32();
                    continue;
                case 2:
                    if (instance == null) {
                        instance = new global::Protos.Filter();
                        ProtoBuf.ProtoReader.NoteObject(instance, source);
                    }
                    instance.MaxPlayerLevel = source.ReadInt32();
                    continue;
                case 3:
                    if (instance == null) {
                        instance = new global::Protos.Filter();
                        ProtoBuf.ProtoReader.NoteObject(instance, source);
                    }
                    // Spend limits are doubles, read as 8-byte fixed64 values, unlike the varint
                    // player levels above.
                    instance.MinPlayerSpend = source.ReadDouble();
                    continue;
                case 4:
                    if (instance == null) {
                        instance = new global::Protos.Filter();
                        ProtoBuf.ProtoReader.NoteObject(instance, source);
                    }
                    instance.MaxPlayerSpend = source.ReadDouble();
                    continue;
                case 5:
                    if (instance == null) {
                        instance = new global::Protos.Filter();
                        ProtoBuf.ProtoReader.NoteObject(instance, source);
                    }
                    var minPveMapUnlocked = source.ReadString();
                    // A null result leaves MinPveMapUnlocked as it was; an empty string is
                    // assigned like any other value.
                    if(minPveMapUnlocked != null)
                        instance.MinPveMapUnlocked = minPveMapUnlocked;
                    continue;
                case 6:
                    if (instance == null) {
                        instance = new global::Protos.Filter();
                        ProtoBuf.ProtoReader.NoteObject(instance, source);
                    }
                    instance.MinPveMapNodeUnlocked = source.ReadInt32();
                    continue;
                case 7:
                    if (instance == null) {
                        instance = new global::Protos.Filter();
                        ProtoBuf.ProtoReader.NoteObject(instance, source);
                    }
                    var maxPveMapUnlocked = source.ReadString();
                    if(maxPveMapUnlocked != null)
                        instance.MaxPveMapUnlocked = maxPveMapUnlocked;
                    continue;
                case 8:
                    if (instance == null) {
                        instance = new global::Protos.Filter();
                        ProtoBuf.ProtoReader.NoteObject(instance, source);
                    }
                    instance.MaxPveMapNodeUnlocked = source.ReadInt32();
                    continue;
                default:
                    if (instance == null) {
                        instance = new global::Protos.Filter();
                        ProtoBuf.ProtoReader.NoteObject(instance, source);
                    }
                    // Any field number outside 1 to 8 is kept raw on the instance instead of
                    // dropped, so a matching Write can emit it again.
                    source.AppendExtensionData(instance);
                    continue;
            }
        }
        // Reached when the input held no fields, for example a zero-length sub-item, so the caller
        // still gets a non-null Filter with constructor defaults.
        if (instance == null) {
            instance = new global::Protos.Filter();
            ProtoBuf.ProtoReader.NoteObject(instance, source);
        }
        return instance;
    }
    /// <summary>
    /// FinalizeFacebookAlliancesRequest has no known fields, so writing it emits only stored
    /// extension data. The GetType call needs a non-null instance.
    /// </summary>
    private static void Write(global::Protos.FinalizeFacebookAlliancesRequest instance, ProtoBuf.ProtoWriter dest) {
        // Only the exact declared type is accepted; a derived instance raises
        // ThrowUnexpectedSubtype instead of being written with missing fields.
        if(instance.GetType() != typeof(global::Protos.FinalizeFacebookAlliancesRequest)) TypeModel.ThrowUnexpectedSubtype(typeof(global::Protos.FinalizeFacebookAlliancesRequest), instance.GetType());
        ProtoBuf.ProtoWriter.AppendExtensionData(instance, dest);
    }
    /// <summary>
    /// With no known fields there is no switch: every field, whatever its number, goes into
    /// extension data. An empty input returns a fresh instance from the fallback below.
    /// </summary>
    private static  global::Protos.FinalizeFacebookAlliancesRequest Read(global::Protos.FinalizeFacebookAlliancesRequest instance, ProtoBuf.ProtoReader source) {
        int num;
        while ((num = source.ReadFieldHeader()) > 0) {
            if (instance == null) {
                instance = new global::Protos.FinalizeFacebookAlliancesRequest();
                ProtoBuf.ProtoReader.NoteObject(instance, source);
            }
            source.AppendExtensionData(instance);
        }
        if (instance == null) {
            instance = new global::Protos.FinalizeFacebookAlliancesRequest();
            ProtoBuf.ProtoReader.NoteObject(instance, source);
        }
        return instance;
    }
    /// <summary>
    /// Writes each Ally as its own field 1 entry. The header (1 &lt;&lt; 3) | 2 gives the tag byte
    /// 0x0A, marking a length-delimited sub-message; a list of three allies gives three such
    /// entries.
    /// </summary>
    private static void Write(global::Protos.FinalizeFacebookAlliancesResponse instance, ProtoBuf.ProtoWriter dest) {
        if(instance.GetType() != typeof(global::Protos.FinalizeFacebookAlliancesResponse)) TypeModel.ThrowUnexpectedSubtype(typeof(global::Protos.FinalizeFacebookAlliancesResponse), instance.GetType());
        var ally = instance.Ally;
        // A null list and an empty list both write nothing for field 1, and a reader cannot tell
        // them apart.
        if(ally != null) {
            // Count is taken once before the loop, so the list must not change while it is being
            // written.
            int i = 0, count = ally.Count;
            while(i < count) {
                global::Protos.Ally subValue;
                subValue = ally[i++];
                ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.String, dest);
                // The token from StartSubItem ties this element to the EndSubItem call that closes
                // its length-prefixed body; each Start needs its own End, in nested order.
                var t = ProtoBuf.ProtoWriter.StartSubItem(subValue, dest);
                Write(subValue, dest);
                ProtoBuf.ProtoWriter.EndSubItem(t, dest);
            }
        }
        ProtoBuf.ProtoWriter.AppendExtensionData(instance, dest);
    }
    /// <summary>
    /// Reads a FinalizeFacebookAlliancesResponse, collecting every field 1 sub-message as an Ally
    /// and keeping other fields as extension data.
    /// </summary>
    private static  global::Protos.FinalizeFacebookAlliancesResponse Read(global::Protos.FinalizeFacebookAlliancesResponse instance, ProtoBuf.ProtoReader source) {
        int num;
        while ((num = source.ReadFieldHeader()) > 0) {
            switch (num) {
                case 1:
                    if (instance == null) {
                        instance = new global::Protos.FinalizeFacebookAlliancesResponse();
                        ProtoBuf.ProtoReader.NoteObject(instance, source);
                    }
                    List<global::Protos.Ally> list1 = instance.Ally;
                    if(list1 == null)
                        list1 = new List<global::Protos.Ally>();
                    // field1 holds the current field number so the do-while reads a run of
                    // back-to-back field 1 entries in one pass. TryReadFieldHeader consumes the
                    // next header only if it carries that number; otherwise it leaves it for the
                    // outer loop. For fields in the order 1, 1, 7, 1, this pass adds two allies,
                    // field 7 becomes extension data, and case 1 runs again for the third.
                    int field1 = source.FieldNumber;
                    do {
                        // StartSubItem limits the reader to this element's bytes, Read with a null
                        // instance builds a new Ally inside that limit, and EndSubItem returns to
                        // the parent message's bounds.
                        var t = ProtoBuf.ProtoReader.StartSubItem(source);
                        list1.Add(Read((global::Protos.Ally)null, source));
                        ProtoBuf.ProtoReader.EndSubItem(t, source);
                    } while (source.TryReadFieldHeader(field1));
                    continue;
                default:
                    if (instance == null) {
                        instance = new global::Protos.FinalizeFacebookAlliancesResponse();
                        ProtoBuf.ProtoReader.NoteObject(instance, source);
                    }
                    source.AppendExtensionData(instance);
                    continue;
            }
        }
        if (instance == null) {
            instance = new global::Protos.FinalizeFacebookAlliancesResponse();
            ProtoBuf.ProtoReader.NoteObject(instance, source);
        }
        return instance;
    }
    /// <summary>
    /// FlushSwrveCacheRequest, like the Facebook request, has no known fields; only extension data
    /// is written.
    /// </summary>
    private static void Write(global::Protos.FlushSwrveCacheRequest instance, ProtoBuf.ProtoWriter dest) {
        if(instance.GetType() != typeof(global::Protos.FlushSwrveCacheRequest)) TypeModel.ThrowUnexpectedSubtype(typeof(global::Protos.FlushSwrveCacheRequest), instance.GetType());
        ProtoBuf.ProtoWriter.AppendExtensionData(instance, dest);
    }
    /// <summary>
    /// Every incoming field goes to extension data, and the fallback gives a non-null result for
    /// empty input.
    /// </summary>
    private static  global::Protos.FlushSwrveCacheRequest Read(global::Protos.FlushSwrveCacheRequest instance, ProtoBuf.ProtoReader source) {
        int num;
        while ((num = source.ReadFieldHeader()) > 0) {
            if (instance == null) {
                instance = new global::Protos.FlushSwrveCacheRequest();
                ProtoBuf.ProtoReader.NoteObject(instance, source);
            }
            source.AppendExtensionData(instance);
        }
        if (instance == null) {
            instance = new global::Protos.FlushSwrveCacheRequest();
            ProtoBuf.ProtoReader.NoteObject(instance, source);
        }
        return instance;
    }
    /// <summary>
    /// FlushSwrveCacheResponse also carries no known fields, so its bytes come only from extension
    /// data.
    /// </summary>
    private static void Write(global::Protos.FlushSwrveCacheResponse instance, ProtoBuf.ProtoWriter dest) {
        if(instance.GetType() != typeof(global::Protos.FlushSwrveCacheResponse)) TypeModel.ThrowUnexpectedSubtype(typeof(global::Protos.FlushSwrveCacheResponse), instance.GetType());
        ProtoBuf.ProtoWriter.AppendExtensionData(instance, dest);
    }
    /// <summary>
    /// Same field-free read pattern as the request: no switch, each header is stored as extension
    /// data.
    /// </summary>
    private static  global::Protos.FlushSwrveCacheResponse Read(global::Protos.FlushSwrveCacheResponse instance, ProtoBuf.ProtoReader source) {
        int num;
        while ((num = source.ReadFieldHeader()) > 0) {
            if (instance == null) {
                instance = new global::Protos.FlushSwrveCacheResponse();
                ProtoBuf.ProtoReader.NoteObject(instance, source);
            }
            source.AppendExtensionData(instance);
        }
        if (instance == null) {
            instance = new global::Protos.FlushSwrveCacheResponse();
            ProtoBuf.ProtoReader.NoteObject(instance, source);
        }
        return instance;
    }
    /// <summary>
    /// Writes the RarityLevelBonus list as repeated field 1 sub-messages, each through the
    /// FortifyDataRarity overload, then FactionBonus as field 2.
    /// </summary>
    private static void Write(global::Protos.FortifyData instance, ProtoBuf.ProtoWriter dest) {
        if(instance.GetType() != typeof(global::Protos.FortifyData)) TypeModel.ThrowUnexpectedSubtype(typeof(global::Protos.FortifyData), instance.GetType());
        var rarityLevelBonus = instance.RarityLevelBonus;
        if(rarityLevelBonus != null) {
            int i = 0, count = rarityLevelBonus.Count;
            while(i < count) {
                global::Protos.FortifyDataRarity subValue;
                subValue = rarityLevelBonus[i++];
                ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.String, dest);
                var t = ProtoBuf.ProtoWriter.StartSubItem(subValue, dest);
                Write(subValue, dest);
                ProtoBuf.ProtoWriter.EndSubItem(t, dest);
            }
        }
        Single factionBonus = instance.FactionBonus;
        // Comparing with default(Single) skips 0.0f, and -0.0f too because it compares equal,
        // while NaN is not equal and is written. An absent field 2 leaves FactionBonus at its
        // constructor default on read.
        if(factionBonus != default(Single)) {
            // The header (2 << 3) | 5 gives tag byte 0x15, followed by the four bytes of the float
            // in little-endian order.
            ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.Fixed32, dest);
            ProtoBuf.ProtoWriter.WriteSingle(factionBonus, dest);
        }
        ProtoBuf.ProtoWriter.AppendExtensionData(instance, dest);
    }
    /// <summary>
    /// Reads FortifyData: field 1 collects nested FortifyDataRarity messages in runs, as in the
    /// alliance response, and field 2 sets FactionBonus.
    /// </summary>
    private static  global::Protos.FortifyData Read(global::Protos.FortifyData instance, ProtoBuf.ProtoReader source) {
        int num;
        while ((num = source.ReadFieldHeader()) > 0) {
            switch (num) {
                case 1:
                    if (instance == null) {
                        instance = new global::Protos.FortifyData();
                        ProtoBuf.ProtoReader.NoteObject(instance, source);
                    }
                    List<global::Protos.FortifyDataRarity> list1 = instance.RarityLevelBonus;
                    if(list1 == null)
                        list1 = new List<global::Protos.FortifyDataRarity>();
                    int field1 = source.FieldNumber;
                    do {
                        var t = ProtoBuf.ProtoReader.StartSubItem(source);
                        list1.Add(Read((global::Protos.FortifyDataRarity)null, source));
                        ProtoBuf.ProtoReader.EndSubItem(t, source);
                    } while (source.TryReadFieldHeader(field1));
                    continue;
                case 2:
                    if (instance == null) {
                        instance = new global::Protos.FortifyData();
                        ProtoBuf.ProtoReader.NoteObject(instance, source);
                    }
                    // ReadSingle decodes the 4-byte fixed32 value; a repeated field 2 overwrites
                    // the earlier one.
                    instance.FactionBonus = source.ReadSingle();
                    continue;
                default:
                    if (instance == null) {
                        instance = new global::Protos.FortifyData();
                        ProtoBuf.ProtoReader.NoteObject(instance, source);
                    }
                    source.AppendExtensionData(instance);
                    continue;
            }
        }
        if (instance == null) {
            instance = new global::Protos.FortifyData();
            ProtoBuf.ProtoReader.NoteObject(instance, source);
        }
        return instance;
    }
    /// <summary>
    /// Writes TierLevelBonus unpacked: every float gets its own field 1 header with wire type
    /// Fixed32, so each costs 5 bytes (1 tag byte plus 4) and three values cost 15. Zero values
    /// inside the list are still written; the default check applies only to single fields.
    /// </summary>
    private static void Write(global::Protos.FortifyDataRarity instance, ProtoBuf.ProtoWriter dest) {
        if(instance.GetType() != typeof(global::Protos.FortifyDataRarity)) TypeModel.ThrowUnexpectedSubtype(typeof(global::Protos.FortifyDataRarity), instance.GetType());
        var tierLevelBonus = instance.TierLevelBonus;
        if(tierLevelBonus != null) {
            int i = 0, count = tierLevelBonus.Count;
            while(i < count) {
                float subValue;
                // The element is a value type, so no null check is needed before writing it.
                subValue = tierLevelBonus[i++];
                ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Fixed32, dest);
                ProtoBuf.ProtoWriter.WriteSingle(subValue, dest);
            }
        }
        ProtoBuf.ProtoWriter.AppendExtensionData(instance, dest);
    }
    /// <summary>
    /// Reads FortifyDataRarity. Field 1 is accepted in both the unpacked form this type's Write
    /// produces and the packed form other protobuf writers may send.
    /// </summary>
    private static  global::Protos.FortifyDataRarity Read(global::Protos.FortifyDataRarity instance, ProtoBuf.ProtoReader source) {
        int num;
        while ((num = source.ReadFieldHeader()) > 0) {
            switch (num) {
                case 1:
                    if (instance == null) {
                        instance = new global::Protos.FortifyDataRarity();
                        ProtoBuf.ProtoReader.NoteObject(instance, source);
                    }
                    List<float> list1 = instance.TierLevelBonus;
                    if(list1 == null)
                        list1 = new List<float>();
                    // A wire type other than String means unpacked floats, each with its own
                    // header, read in a run the same way as repeated sub-messages.
                    if (source.WireType != ProtoBuf.WireType.String) {
                        int field1 = source.FieldNumber;
                        do {
                            list1.Add(source.ReadSingle());
                        } while (source.TryReadFieldHeader(field1));
                    }
                    else {
                        // Packed form: one length-delimited block of raw 4-byte floats. A length
                        // prefix of 8 holds two values, and HasSubValue stays true while bytes
                        // remain in that block.
                        var t = ProtoBuf.ProtoReader.StartSubItem(source);
                        while (ProtoBuf.ProtoReader.HasSubValue(ProtoBuf.WireType.Fixed32, source)) {
                            list1.Add(source.ReadSingle());
                        }
                        // Closing the sub-item returns the reader to the message's bounds before
                        // the next header is read.
                        ProtoBuf.ProtoReader.EndSubItem(t, source);
                    }
                    continue;
                default:
                    if (instance == null) {
                        instance = new global::Protos.FortifyDataRarity();
                        ProtoBuf.ProtoReader.NoteObject(instance, source);
                    }
                    source.AppendExtensionData(instance);
                    continue;
            }
        }
        if (instance == null) {
            instance = new global::Protos.FortifyDataRarity();
            ProtoBuf.ProtoReader.NoteObject(instance, source);
        }
        return instance;
    }
    /// <summary>
    /// Writes a FortifySlot. Index 0 and a null or empty UnitDefId are omitted, so the reader
    /// cannot tell them apart from absent fields.
    /// </summary>
    private static void Write(global::Protos.FortifySlot instance, ProtoBuf.ProtoWriter dest) {
        if(instance.GetType() != typeof(global::Protos.FortifySlot)) TypeModel.ThrowUnexpectedSubtype(typeof(global::Protos.FortifySlot), instance.GetType());
        Int32 index = instance.Index;
        if(index != default(Int32)) {
            // Index uses a plain varint; under the protobuf encoding a negative Int32 is
            // sign-extended and takes ten bytes, while small positive values take one.
            ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, dest);
            ProtoBuf.ProtoWriter.WriteInt32(index, dest);
        }
        // xg1 holds UnitDefId, written as field 2 with a length prefix and UTF-8 bytes.
        String xg1 = instance.UnitDefId;
        if(xg1 != null && xg1 != "") {
            ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.String, dest);
            ProtoBuf.ProtoWriter.WriteString(xg1, dest);
        }
        ProtoBuf.ProtoWriter.AppendExtensionData(instance, dest);
    }
    /// <summary>
    /// Reads a FortifySlot: field 1 sets Index, field 2 sets UnitDefId if non-null, and any other
    /// field becomes extension data.
    /// </summary>
    private static  global::Protos.FortifySlot Read(global::Protos.FortifySlot instance, ProtoBuf.ProtoReader source) {
        int num;
        while ((num = source.ReadFieldHeader()) > 0) {
            switch (num) {
                case 1:
                    if (instance == null) {
                        instance = new global::Protos.FortifySlot();
                        ProtoBuf.ProtoReader.NoteObject(instance, source);
                    }
                    instance.Index = source.ReadInt32();
                    continue;
                case 2:
                    if (instance == null) {
                        instance = new global::Protos.FortifySlot();
                        ProtoBuf.ProtoReader.NoteObject(instance, source);
                    }
                    var unitDefId = source.ReadString();
                    if(unitDefId != null)
                        instance.UnitDefId = unitDefId;
                    continue;
                default:
                    if (instance == null) {
                        instance = new global::Protos.FortifySlot();
                        ProtoBuf.ProtoReader.NoteObject(instance, source);
                    }
                    source.AppendExtensionData(instance);
                    continue;
            }
        }
        if (instance == null) {
            instance = new global::Protos.FortifySlot();
            ProtoBuf.ProtoReader.NoteObject(instance, source);
        }
        return instance;
    }
    /// <summary>
    /// Same layout as FortifySlot, but field 2 carries UnitId instead of UnitDefId.
    /// </summary>
    private static void Write(global::Protos.FortifySlotInput instance, ProtoBuf.ProtoWriter dest) {
        if(instance.GetType() != typeof(global::Protos.FortifySlotInput)) TypeModel.ThrowUnexpectedSubtype(typeof(global::Protos.FortifySlotInput), instance.GetType());
        Int32 index = instance.Index;
        if(index != default(Int32)) {
            ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, dest);
            ProtoBuf.ProtoWriter.WriteInt32(index, dest);
        }
        // xg1 holds UnitId; null and "" are both left out.
        String xg1 = instance.UnitId;
        if(xg1 != null && xg1 != "") {
            ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.String, dest);
            ProtoBuf.ProtoWriter.WriteString(xg1, dest);
        }
        ProtoBuf.ProtoWriter.AppendExtensionData(instance, dest);
    }
    /// <summary>
    /// Reads a FortifySlotInput with the same two-field pattern as FortifySlot.
    /// </summary>
    private static  global::Protos.FortifySlotInput Read(global::Protos.FortifySlotInput instance, ProtoBuf.ProtoReader source) {
        int num;
        while ((num = source.ReadFieldHeader()) > 0) {
            switch (num) {
                case 1:
                    if (instance == null) {
                        instance = new global::Protos.FortifySlotInput();
                        ProtoBuf.ProtoReader.NoteObject(instance, source);
                    }
                    instance.Index = source.ReadInt32();
                    continue;
                case 2:
                    if (instance == null) {
                        instance = new global::Protos.FortifySlotInput();
                        ProtoBuf.ProtoReader.NoteObject(instance, source);
                    }
                    var unitId = source.ReadString();
                    if(unitId != null)
                        instance.UnitId = unitId;
                    continue;
                default:
                    if (instance == null) {
                        instance = new global::Protos.FortifySlotInput();
                        ProtoBuf.ProtoReader.NoteObject(instance, source);
                    }
                    source.AppendExtensionData(instance);
                    continue;
            }
        }
        if (instance == null) {
            instance = new global::Protos.FortifySlotInput();
            ProtoBuf.ProtoReader.NoteObject(instance, source);
        }
        return instance;
    }
    /// <summary>
    /// Writes every slot entry as a field 1 sub-message before ParentUnitId as field 2, so on the
    /// wire all slots precede the parent id.
    /// </summary>
    private static void Write(global::Protos.FortifyUnitRequest instance, ProtoBuf.ProtoWriter dest) {
        if(instance.GetType() != typeof(global::Protos.FortifyUnitRequest)) TypeModel.ThrowUnexpectedSubtype(typeof(global::Protos.FortifyUnitRequest), instance.GetType());
        var slot = instance.Slot;
        if(slot != null) {
            int i = 0, count = slot.Count;
            while(i < count) {
                global::Protos.FortifySlotInput subValue;
                subValue = slot[i++];
                ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.String, dest);
                var t = ProtoBuf.ProtoWriter.StartSubItem(subValue, dest);
                Write(subValue, dest);
                ProtoBuf.ProtoWriter.EndSubItem(t, dest);
            }
        }
        String parentUnitId = instance.ParentUnitId;
        // A null or empty ParentUnitId is omitted, leaving the reader's value at its existing
        // state.
        if(parentUnitId != null && parentUnitId != "") {
            ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.String, dest);
            ProtoBuf.ProtoWriter.WriteString(parentUnitId, dest);
        }
        ProtoBuf.ProtoWriter.AppendExtensionData(instance, dest);
    }
    /// <summary>
    /// Reads a FortifyUnitRequest. Because the switch runs per header, field order on input does
    /// not matter: slot entries arriving after field 2 are still added in a later pass of case 1.
    /// </summary>
    private static  global::Protos.FortifyUnitRequest Read(global::Protos.FortifyUnitRequest instance, ProtoBuf.ProtoReader source) {
        int num;
        while ((num = source.ReadFieldHeader()) > 0) {
            switch (num) {
                case 1:
                    if (instance == null) {
                        instance = new global::Protos.FortifyUnitRequest();
                        ProtoBuf.ProtoReader.NoteObject(instance, source);
                    }
                    List<global::Protos.FortifySlotInput> list1 = instance.Slot;
                    if(list1 == null)
                        list1 = new List<global::Protos.FortifySlotInput>();
                    int field1 = source.FieldNumber;
                    do {
                        var t = ProtoBuf.ProtoReader.StartSubItem(source);
                        // Each slot entry is parsed by the FortifySlotInput Read overload with a
                        // null instance, so every entry is a fresh object.
                        list1.Add(Read((global::Protos.FortifySlotInput)null, source));
                        ProtoBuf.ProtoReader.EndSubItem(t, source);
                    } while (source.TryReadFieldHeader(field1));
                    continue;
                case 2:
                    if (instance == null) {
                        instance = new global::Protos.FortifyUnitRequest();
                        ProtoBuf.ProtoReader.NoteObject(instance, source);
                    }
                    var parentUnitId = source.ReadString();
                    if(parentUnitId != null)
                        instance.ParentUnitId = parentUnitId;
                    continue;
                default:
                    if (instance == null) {
                        instance = new global::Protos.FortifyUnitRequest();
                        ProtoBuf.ProtoReader.NoteObject(instance, source);
                    }
                    source.AppendExtensionData(instance);
                    continue;
            }
        }
        if (instance == null) {
            instance = new global::Protos.FortifyUnitRequest();
            ProtoBuf.ProtoReader.NoteObject(instance, source);
        }
        return instance;
    }
    /// <summary>
    /// Mirrors the request writer, but the repeated field 1 elements are FortifySlot messages.
    /// </summary>
    private static void Write(global::Protos.FortifyUnitResponse instance, ProtoBuf.ProtoWriter dest) {
        if(instance.GetType() != typeof(global::Protos.FortifyUnitResponse)) TypeModel.ThrowUnexpectedSubtype(typeof(global::Protos.FortifyUnitResponse), instance.GetType());
        var fortifySlot = instance.FortifySlot;
        if(fortifySlot != null) {
            int i = 0, count = fortifySlot.Count;
            while(i < count) {
                global::Protos.FortifySlot subValue;
                subValue = fortifySlot[i++];
                ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.String, dest);
                var t = ProtoBuf.ProtoWriter.StartSubItem(subValue, dest);
                Write(subValue, dest);
                ProtoBuf.ProtoWriter.EndSubItem(t, dest);
            }
        }
        String parentUnitId = instance.ParentUnitId;
        if(parentUnitId != null && parentUnitId != "") {
            ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.String, dest);
            ProtoBuf.ProtoWriter.WriteString(parentUnitId, dest);
        }
        ProtoBuf.ProtoWriter.AppendExtensionData(instance, dest);
    }
    /// <summary>
    /// Reads a FortifyUnitResponse with the same structure as the request reader, building
    /// FortifySlot objects for field 1.
    /// </summary>
    private static  global::Protos.FortifyUnitResponse Read(global::Protos.FortifyUnitResponse instance, ProtoBuf.ProtoReader source) {
        int num;
        while ((num = source.ReadFieldHeader()) > 0) {
            switch (num) {
                case 1:
                    if (instance == null) {
                        instance = new global::Protos.FortifyUnitResponse();
                        ProtoBuf.ProtoReader.NoteObject(instance, source);
                    }
                    List<global::Protos.FortifySlot> list1 = instance.FortifySlot;
                    if(list1 == null)
                        list1 = new List<global::Protos.FortifySlot>();
                    int field1 = source.FieldNumber;
                    do {
                        var t = ProtoBuf.ProtoReader.StartSubItem(source);
                        list1.Add(Read((global::Protos.FortifySlot)null, source));
                        ProtoBuf.ProtoReader.EndSubItem(t, source);
                    } while (source.TryReadFieldHeader(field1));
                    continue;
                case 2:
                    if (instance == null) {
                        instance = new global::Protos.FortifyUnitResponse();
                        ProtoBuf.ProtoReader.NoteObject(instance, source);
                    }
                    var parentUnitId = source.ReadString();
                    if(parentUnitId != null)
                        instance.ParentUnitId = parentUnitId;
                    continue;
                default:
                    if (instance == null) {
                        instance = new global::Protos.FortifyUnitResponse();
                        ProtoBuf.ProtoReader.NoteObject(instance, source);
                    }
                    source.AppendExtensionData(instance);
                    continue;
            }
        }
        if (instance == null) {
            instance = new global::Protos.FortifyUnitResponse();
            ProtoBuf.ProtoReader.NoteObject(instance, source);
        }
        return instance;
    }
    /// <summary>
    /// Writes a Gallery as repeated field 1 GalleryEntry sub-messages, followed by extension data.
    /// </summary>
    private static void Write(global::Protos.Gallery instance, ProtoBuf.ProtoWriter dest) {
        if(instance.GetType() != typeof(global::Protos.Gallery)) TypeModel.ThrowUnexpectedSubtype(typeof(global::Protos.Gallery), instance.GetType());
        var galleryEntry = instance.GalleryEntry;
        if(galleryEntry != null) {
            int i = 0, count = galleryEntry.Count;
            while(i < count) {
                global::Protos.GalleryEntry subValue;
                subValue = galleryEntry[i++];
                ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.String, dest);
                var t = ProtoBuf.ProtoWriter.StartSubItem(subValue, dest);
                Write(subValue, dest);
                ProtoBuf.ProtoWriter.EndSubItem(t, dest);
            }
        }
        ProtoBuf.ProtoWriter.AppendExtensionData(instance, dest);
    }
    /// <summary>
    /// Reads a Gallery, collecting each field 1 sub-message through the GalleryEntry Read overload.
    /// </summary>
    private static  global::Protos.Gallery Read(global::Protos.Gallery instance, ProtoBuf.ProtoReader source) {
        int num;
        while ((num = source.ReadFieldHeader()) > 0) {
            switch (num) {
                case 1:
                    if (instance == null) {
                        instance = new global::Protos.Gallery();
                        ProtoBuf.ProtoReader.NoteObject(instance, source);
                    }
                    List<global::Protos.GalleryEntry> list1 = instance.GalleryEntry;
                    if(list1 == null)
                        list1 = new List<global::Protos.GalleryEntry>();
                    int field1 = source.FieldNumber;
                    do {
                        var t = ProtoBuf.ProtoReader.StartSubItem(source);
                        list1.Add(Read((global::Protos.GalleryEntry)null, source));
                        ProtoBuf.ProtoReader.EndSubItem(t, source);
                    } while (source.TryReadFieldHeader(field1));
                    continue;
                default:
                    if (instance == null) {
                        instance = new global::Protos.Gallery();
                        ProtoBuf.ProtoReader.NoteObject(instance, source);
                    }
                    source.AppendExtensionData(instance);
                    continue;
            }
        }
        if (instance == null) {
            instance = new global::Protos.Gallery();
            ProtoBuf.ProtoReader.NoteObject(instance, source);
        }
        return instance;
    }
    /// <summary>
    /// Writes a GalleryEntry. Strings are omitted when null or empty and booleans only when false.
    /// For Id "a", Owned true and everything else false, the output is five bytes: 0A 01 61 for the
    /// id, then 10 01 for field 2.
    /// </summary>
    private static void Write(global::Protos.GalleryEntry instance, ProtoBuf.ProtoWriter dest) {
        if(instance.GetType() != typeof(global::Protos.GalleryEntry)) TypeModel.ThrowUnexpectedSubtype(typeof(global::Protos.GalleryEntry), instance.GetType());
        String xg0 = instance.Id;
        if(xg0 != null && xg0 != "") {
            ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.String, dest);
            ProtoBuf.ProtoWriter.WriteString(xg0, dest);
        }
        Boolean owned = instance.Owned;
        // Only true is written, as varint 1 after tag (2 << 3) | 0, which is 0x10; false sends
        // nothing and relies on the reader's default.
        if(owned) {
            ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.Variant, dest);
            ProtoBuf.ProtoWriter.WriteBoolean(owned, dest);
        }
        Boolean fought = instance.Fought;
        if(fought) {
            ProtoBuf.ProtoWriter.WriteFieldHeader(3, ProtoBuf.WireType.Variant, dest);
            ProtoBuf.ProtoWriter.WriteBoolean(fought, dest);
        }
        Boolean defeated = instance.Defeated;
        if(defeated) {
            ProtoBuf.ProtoWriter.WriteFieldHeader(4, ProtoBuf.WireType.Variant, dest);
            ProtoBuf.ProtoWriter.WriteBoolean(defeated, dest);
        }
        // xg4 holds Type, written as field 5 under the same null-or-empty rule as Id.
        String xg4 = instance.Type;
        if(xg4 != null && xg4 != "") {
            ProtoBuf.ProtoWriter.WriteFieldHeader(5, ProtoBuf.WireType.String, dest);
            ProtoBuf.ProtoWriter.WriteString(xg4, dest);
        }
        // Extension data goes last, after fields 1 to 5, so any unknown fields read earlier are
        // emitted again.
        ProtoBuf.ProtoWriter.AppendExtensionData(instance, dest);
    }
}
