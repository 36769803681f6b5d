public sealed partial class GameSerializer : global::ProtoBuf.Meta.TypeModel {

    /// <summary>
    /// Reads a BattleReplay from field headers until ReadFieldHeader returns 0, which marks the end
    /// of the current message or sub-item. A caller-supplied instance is merged into rather than
    /// replaced. A null one is created on the first field, or at the end if the payload had no
    /// fields.
    /// </summary>
    private static global::Protos.BattleReplay Read(global::Protos.BattleReplay instance, global::ProtoBuf.ProtoReader reader) {
        // The two enum locals are declared outside the loop and overwritten before each
        // assignment, so a repeated field 6 or 7 replaces the earlier value and the last
        // occurrence wins.
        global::Protos.Outcome outcome = default(global::Protos.Outcome);
        global::Protos.OutcomeReason outcomeReason = default(global::Protos.OutcomeReason);
        int num;
        // Field numbers are handled in whatever order they arrive, so a writer may emit them in
        // any order and this loop still places each value correctly.
        while ((num = reader.ReadFieldHeader()) > 0)
            switch (num) {
                case 1:
                    // Creating the object lazily lets the same code serve both merging into an
                    // existing instance and building a new one. NoteObject registers the new
                    // object with the reader before any nested content is read.
                    if (instance == null) {
                        instance = new global::Protos.BattleReplay();
                        global::ProtoBuf.ProtoReader.NoteObject(instance, reader);
                    }
                    {
                        global::Protos.BattleReplay baseInstance = instance;
                        // Passing the current AllySquad as the seed lets the nested Read merge new
                        // fields into it. When it is null, the nested Read builds a fresh Squad.
                        Protos.Squad aInstance = instance.AllySquad;
                        // StartSubItem limits the reader to the length-prefixed sub-message, so
                        // the nested loop stops at its end. EndSubItem must follow to return to
                        // the outer message's position.
                        global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoReader.StartSubItem(reader);
                        var value = Read(aInstance, reader);
                        global::ProtoBuf.ProtoReader.EndSubItem(token, reader);
                        // The nested Read creates an instance even for an empty sub-message, so
                        // this guard keeps the existing squad only when nothing is returned.
                        if (value != null)
                            baseInstance.AllySquad = value;
                    }
                    continue;
                case 2:
                    if (instance == null) {
                        instance = new global::Protos.BattleReplay();
                        global::ProtoBuf.ProtoReader.NoteObject(instance, reader);
                    }
                    {
                        // Field 2 is a repeated sub-message, and each occurrence on the wire
                        // becomes one list element.
                        global::System.Collections.Generic.List<global::Protos.Unit> list = instance.AllyUnit;
                        if (list == null)
                            list = new global::System.Collections.Generic.List<global::Protos.Unit>();
                        // The current field number is remembered so the do/while keeps consuming
                        // back-to-back entries. For example, three consecutive field-2 headers
                        // give three element reads in one pass of this case. A field-2 entry that
                        // appears later, after another field, re-enters this case.
                        int fieldNumber = reader.FieldNumber;
                        do {
                            global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoReader.StartSubItem(reader);
                            // Each element is seeded with null, so every entry is built as its own
                            // object and never merges into a neighbouring one.
                            global::Protos.Unit item = Read((global::Protos.Unit)null, reader);
                            global::ProtoBuf.ProtoReader.EndSubItem(token, reader);
                            list.Add(item);
                        } while (reader.TryReadFieldHeader(fieldNumber));
                    }
                    continue;
                case 3:
                    if (instance == null) {
                        instance = new global::Protos.BattleReplay();
                        global::ProtoBuf.ProtoReader.NoteObject(instance, reader);
                    }
                    {
                        global::Protos.BattleReplay baseInstance = instance;
                        // This follows the same merge pattern as AllySquad, using field 3 for the
                        // enemy side.
                        Protos.Squad aInstance = instance.EnemySquad;
                        global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoReader.StartSubItem(reader);
                        var value = Read(aInstance, reader);
                        global::ProtoBuf.ProtoReader.EndSubItem(token, reader);
                        if (value != null)
                            baseInstance.EnemySquad = value;
                    }
                    continue;
                case 4:
                    if (instance == null) {
                        instance = new global::Protos.BattleReplay();
                        global::ProtoBuf.ProtoReader.NoteObject(instance, reader);
                    }
                    {
                        // This follows the same repeated-element pattern as field 2, using field
                        // 4.
                        global::System.Collections.Generic.List<global::Protos.Unit> list = instance.EnemyUnit;
                        if (list == null)
                            list = new global::System.Collections.Generic.List<global::Protos.Unit>();
                        int fieldNumber = reader.FieldNumber;
                        do {
                            global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoReader.StartSubItem(reader);
                            global::Protos.Unit item = Read((global::Protos.Unit)null, reader);
                            global::ProtoBuf.ProtoReader.EndSubItem(token, reader);
                            list.Add(item);
                        } while (reader.TryReadFieldHeader(fieldNumber));
                    }
                    continue;
                case 5:
                    if (instance == null) {
                        instance = new global::Protos.BattleReplay();
                        global::ProtoBuf.ProtoReader.NoteObject(instance, reader);
                    }
                    {
                        // Field 5 holds BattleAction entries in wire order. Each is read as its
                        // own sub-message with a null seed.
                        global::System.Collections.Generic.List<global::Protos.BattleAction> list = instance.Action;
                        if (list == null)
                            list = new global::System.Collections.Generic.List<global::Protos.BattleAction>();
                        int fieldNumber = reader.FieldNumber;
                        do {
                            global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoReader.StartSubItem(reader);
                            global::Protos.BattleAction item = Read((global::Protos.BattleAction)null, reader);
                            global::ProtoBuf.ProtoReader.EndSubItem(token, reader);
                            list.Add(item);
                        } while (reader.TryReadFieldHeader(fieldNumber));
                    }
                    continue;
                case 6:
                    if (instance == null) {
                        instance = new global::Protos.BattleReplay();
                        global::ProtoBuf.ProtoReader.NoteObject(instance, reader);
                    }
                    {
                        // The outcome arrives as a varint and is mapped explicitly rather than
                        // cast. Wire 0 gives Win and wire 1 gives Lose. Any other number, such as
                        // 2, is passed to ThrowEnumException.
                        int outcomeValue = reader.ReadInt32();
                        switch (outcomeValue) {
                            case 0:
                                outcome = global::Protos.Outcome.Win;
                                break;
                            case 1:
                                outcome = global::Protos.Outcome.Lose;
                                break;
                            default:
                                reader.ThrowEnumException(typeof(global::Protos.Outcome), outcomeValue);
                                break;
                        }
                    }
                    // The assignment sits after the inner switch, so it uses whichever value the
                    // switch set on this pass.
                    instance.Outcome = outcome;
                    continue;
                case 7:
                    if (instance == null) {
                        instance = new global::Protos.BattleReplay();
                        global::ProtoBuf.ProtoReader.NoteObject(instance, reader);
                    }
                    {
                        // The same explicit mapping applies to the reason. Wire 0 gives Normal and
                        // 1 gives Timeout, while a value such as 5 is passed to
                        // ThrowEnumException.
                        int reasonValue = reader.ReadInt32();
                        switch (reasonValue) {
                            case 0:
                                outcomeReason = global::Protos.OutcomeReason.Normal;
                                break;
                            case 1:
                                outcomeReason = global::Protos.OutcomeReason.Timeout;
                                break;
                            default:
                                reader.ThrowEnumException(typeof(global::Protos.OutcomeReason), reasonValue);
                                break;
                        }
                    }
                    instance.OutcomeReason = outcomeReason;
                    continue;
                case 8:
                    if (instance == null) {
                        instance = new global::Protos.BattleReplay();
                        global::ProtoBuf.ProtoReader.NoteObject(instance, reader);
                    }
                    {
                        // Field 8 and field 9 read Rune entries separately, one per side, with
                        // identical element handling.
                        global::System.Collections.Generic.List<global::Protos.Rune> list = instance.Rune;
                        if (list == null)
                            list = new global::System.Collections.Generic.List<global::Protos.Rune>();
                        int fieldNumber = reader.FieldNumber;
                        do {
                            global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoReader.StartSubItem(reader);
                            global::Protos.Rune item = Read((global::Protos.Rune)null, reader);
                            global::ProtoBuf.ProtoReader.EndSubItem(token, reader);
                            list.Add(item);
                        } while (reader.TryReadFieldHeader(fieldNumber));
                    }
                    continue;
                case 9:
                    if (instance == null) {
                        instance = new global::Protos.BattleReplay();
                        global::ProtoBuf.ProtoReader.NoteObject(instance, reader);
                    }
                    {
                        global::System.Collections.Generic.List<global::Protos.Rune> list = instance.EnemyRune;
                        if (list == null)
                            list = new global::System.Collections.Generic.List<global::Protos.Rune>();
                        int fieldNumber = reader.FieldNumber;
                        do {
                            global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoReader.StartSubItem(reader);
                            global::Protos.Rune item = Read((global::Protos.Rune)null, reader);
                            global::ProtoBuf.ProtoReader.EndSubItem(token, reader);
                            list.Add(item);
                        } while (reader.TryReadFieldHeader(fieldNumber));
                    }
                    continue;
                case 10:
                    if (instance == null) {
                        instance = new global::Protos.BattleReplay();
                        global::ProtoBuf.ProtoReader.NoteObject(instance, reader);
                    }
                    {
                        // Field 10 reads UnitBattleData entries with the same consecutive-header
                        // loop as the other repeated fields.
                        global::System.Collections.Generic.List<global::Protos.UnitBattleData> list = instance.UnitBattleData;
                        if (list == null)
                            list = new global::System.Collections.Generic.List<global::Protos.UnitBattleData>();
                        int fieldNumber = reader.FieldNumber;
                        do {
                            global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoReader.StartSubItem(reader);
                            global::Protos.UnitBattleData item = Read((global::Protos.UnitBattleData)null, reader);
                            global::ProtoBuf.ProtoReader.EndSubItem(token, reader);
                            list.Add(item);
                        } while (reader.TryReadFieldHeader(fieldNumber));
                    }
                    continue;
                // Any field number not listed above, such as 11, lands here instead of failing the
                // read.
                default:
                    if (instance == null) {
                        instance = new global::Protos.BattleReplay();
                        global::ProtoBuf.ProtoReader.NoteObject(instance, reader);
                    }
                    // AppendExtensionData keeps the raw bytes of the unrecognized field on the
                    // instance. The matching writer call can then emit them again, so unknown data
                    // survives a read-then-write round trip.
                    reader.AppendExtensionData(instance);
                    continue;
                }
        // When the payload carries no fields, no case runs, so the default object is created here.
        // The method therefore returns a non-null instance in both paths.
        if (instance == null) {
            instance = new global::Protos.BattleReplay();
            global::ProtoBuf.ProtoReader.NoteObject(instance, reader);
        }
        return instance;
    }

    /// <summary>
    /// Writes a BattleReplayRequest as field 1, BattleId, and field 2, PlayerId, both
    /// length-delimited strings. The matching Read below recognizes exactly these two numbers.
    /// </summary>
    private static void Write(global::Protos.BattleReplayRequest instance, global::ProtoBuf.ProtoWriter writer) {
        // The exact-type comparison rejects subclasses through ThrowUnexpectedSubtype, because
        // this writer only knows the members of BattleReplayRequest itself.
        if (instance.GetType() != (object)typeof(global::Protos.BattleReplayRequest))
            ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::Protos.BattleReplayRequest), instance.GetType());
        string battleId = instance.BattleId;
        // Both null and "" are skipped, so an empty id produces no bytes. On the way back the
        // property keeps whatever a new object starts with, and the wire cannot distinguish null
        // from empty.
        if ((object)battleId != null && battleId != "") {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, writer);
            global::ProtoBuf.ProtoWriter.WriteString(battleId, writer);
        }
        string playerId = instance.PlayerId;
        if ((object)playerId != null && playerId != "") {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.String, writer);
            global::ProtoBuf.ProtoWriter.WriteString(playerId, writer);
        }
        // Extension data collected by an earlier Read is appended after the known fields,
        // completing the round trip of unknown fields.
        global::ProtoBuf.ProtoWriter.AppendExtensionData(instance, writer);
    }

    /// <summary>
    /// Mirrors the Write above: field 1 fills BattleId, field 2 fills PlayerId, and anything else
    /// is kept as extension data.
    /// </summary>
    private static global::Protos.BattleReplayRequest Read(global::Protos.BattleReplayRequest instance, global::ProtoBuf.ProtoReader reader) {
        int num;
        while ((num = reader.ReadFieldHeader()) > 0)
            switch (num) {
                case 1:
                    if (instance == null) {
                        instance = new global::Protos.BattleReplayRequest();
                        global::ProtoBuf.ProtoReader.NoteObject(instance, reader);
                    }
                    {
                        global::Protos.BattleReplayRequest baseInstance = instance;
                        // Only a non-null string overwrites the property, so a merged instance
                        // keeps its earlier value if the reader yields nothing.
                        var value = reader.ReadString();
                        if (value != null)
                            baseInstance.BattleId = value;
                    }
                    continue;
                case 2:
                    if (instance == null) {
                        instance = new global::Protos.BattleReplayRequest();
                        global::ProtoBuf.ProtoReader.NoteObject(instance, reader);
                    }
                    {
                        global::Protos.BattleReplayRequest baseInstance = instance;
                        var value = reader.ReadString();
                        if (value != null)
                            baseInstance.PlayerId = value;
                    }
                    continue;
                default:
                    if (instance == null) {
                        instance = new global::Protos.BattleReplayRequest();
                        global::ProtoBuf.ProtoReader.NoteObject(instance, reader);
                    }
                    reader.AppendExtensionData(instance);
                    continue;
                }
        if (instance == null) {
            instance = new global::Protos.BattleReplayRequest();
            global::ProtoBuf.ProtoReader.NoteObject(instance, reader);
        }
        return instance;
    }

    /// <summary>
    /// Writes a BattleReplayResponse whose only known field is the nested replay at number 1,
    /// followed by any stored extension data.
    /// </summary>
    private static void Write(global::Protos.BattleReplayResponse instance, global::ProtoBuf.ProtoWriter writer) {
        if (instance.GetType() != (object)typeof(global::Protos.BattleReplayResponse))
            ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::Protos.BattleReplayResponse), instance.GetType());
        Protos.BattleReplay battleReplay = instance.BattleReplay;
        // A null replay omits field 1 entirely. Reading that back leaves BattleReplay at the
        // response's initial value.
        if (battleReplay != null) {
            // Sub-messages use WireType.String because they are length-prefixed. StartSubItem
            // opens the prefixed block, and EndSubItem completes it once the nested Write has
            // finished.
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, writer);
            global::ProtoBuf.SubItemToken value = global::ProtoBuf.ProtoWriter.StartSubItem(battleReplay, writer);
            Write(battleReplay, writer);
            global::ProtoBuf.ProtoWriter.EndSubItem(value, writer);
        }
        global::ProtoBuf.ProtoWriter.AppendExtensionData(instance, writer);
    }

    /// <summary>
    /// Reads a BattleReplayResponse. Field 1 is handed to the BattleReplay reader above, bracketed
    /// by StartSubItem and EndSubItem.
    /// </summary>
    private static global::Protos.BattleReplayResponse Read(global::Protos.BattleReplayResponse instance, global::ProtoBuf.ProtoReader reader) {
        int num;
        while ((num = reader.ReadFieldHeader()) > 0)
            switch (num) {
                case 1:
                    if (instance == null) {
                        instance = new global::Protos.BattleReplayResponse();
                        global::ProtoBuf.ProtoReader.NoteObject(instance, reader);
                    }
                    {
                        global::Protos.BattleReplayResponse baseInstance = instance;
                        // Seeding with the existing BattleReplay means a second field-1 block
                        // merges into the first rather than discarding it. For example, squads
                        // from the first block and actions from the second end up in one replay.
                        Protos.BattleReplay aInstance = instance.BattleReplay;
                        global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoReader.StartSubItem(reader);
                        var value = Read(aInstance, reader);
                        global::ProtoBuf.ProtoReader.EndSubItem(token, reader);
                        // The value is assigned only when the nested Read returns one, leaving the
                        // existing replay untouched otherwise.
                        if (value != null)
                            baseInstance.BattleReplay = value;
                    }
                    continue;
                default:
                    if (instance == null) {
                        instance = new global::Protos.BattleReplayResponse();
                        global::ProtoBuf.ProtoReader.NoteObject(instance, reader);
                    }
                    reader.AppendExtensionData(instance);
                    continue;
                }
        if (instance == null) {
            instance = new global::Protos.BattleReplayResponse();
            global::ProtoBuf.ProtoReader.NoteObject(instance, reader);
        }
        return instance;
    }

    /// <summary>
    /// Writes a BattleRequest using field numbers 1, 2, 5 and 6. The Read below recognizes the same
    /// four numbers, and any other number it meets is kept as extension data.
    /// </summary>
    private static void Write(global::Protos.BattleRequest instance, global::ProtoBuf.ProtoWriter writer) {
        if (instance.GetType() != (object)typeof(global::Protos.BattleRequest))
            ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::Protos.BattleRequest), instance.GetType());
        string targetId = instance.TargetId;
        // An empty or null TargetId writes nothing, matching the empty-string rule used for the
        // other string fields in this class.
        if ((object)targetId != null && targetId != "") {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, writer);
            global::ProtoBuf.ProtoWriter.WriteString(targetId, writer);
        }
        int pveNodeStep = instance.PveNodeStep;
        // Zero is skipped as the default. For example, a PveNodeStep of 0 writes no bytes for
        // field 2, while a value of 7 writes a Variant header for field 2 followed by the varint
        // 7.
        if (pveNodeStep != 0) {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Variant, writer);
            global::ProtoBuf.ProtoWriter.WriteInt32(pveNodeStep, writer);
        }
        int squadIndex = instance.SquadIndex;
        // SquadIndex follows the same zero-skipping rule under field 5, so index 0 is sent as an
        // absent field. It reads back as the default of a new object.
        if (squadIndex != 0) {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(5, global::ProtoBuf.WireType.Variant, writer);
            global::ProtoBuf.ProtoWriter.WriteInt32(squadIndex, writer);
        }
        string eventId = instance.EventId;
        // EventId goes out as field 6 under the same null-or-empty check as TargetId.
        if ((object)eventId != null && eventId != "") {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(6, global::ProtoBuf.WireType.String, writer);
            global::ProtoBuf.ProtoWriter.WriteString(eventId, writer);
        }
        global::ProtoBuf.ProtoWriter.AppendExtensionData(instance, writer);
    }

    /// <summary>
    /// Reads a BattleRequest. String fields keep the non-null guard, while the two int fields are
    /// assigned straight from ReadInt32.
    /// </summary>
    private static global::Protos.BattleRequest Read(global::Protos.BattleRequest instance, global::ProtoBuf.ProtoReader reader) {
        int num;
        while ((num = reader.ReadFieldHeader()) > 0)
            switch (num) {
                case 1:
                    if (instance == null) {
                        instance = new global::Protos.BattleRequest();
                        global::ProtoBuf.ProtoReader.NoteObject(instance, reader);
                    }
                    {
                        global::Protos.BattleRequest baseInstance = instance;
                        var value = reader.ReadString();
                        if (value != null)
                            baseInstance.TargetId = value;
                    }
                    continue;
                case 2:
                    if (instance == null) {
                        instance = new global::Protos.BattleRequest();
                        global::ProtoBuf.ProtoReader.NoteObject(instance, reader);
                    }
                    // An int read always yields a value, so no guard is needed. A repeated field 2
                    // simply overwrites, with the last one winning.
                    instance.PveNodeStep = reader.ReadInt32();
                    continue;
                case 5:
                    if (instance == null) {
                        instance = new global::Protos.BattleRequest();
                        global::ProtoBuf.ProtoReader.NoteObject(instance, reader);
                    }
                    // If field 5 is absent, as happens when the writer skipped a zero, SquadIndex
                    // stays at the object's initial value.
                    instance.SquadIndex = reader.ReadInt32();
                    continue;
                case 6:
                    if (instance == null) {
                        instance = new global::Protos.BattleRequest();
                        global::ProtoBuf.ProtoReader.NoteObject(instance, reader);
                    }
                    {
                        global::Protos.BattleRequest baseInstance = instance;
                        var value = reader.ReadString();
                        if (value != null)
                            baseInstance.EventId = value;
                    }
                    continue;
                default:
                    if (instance == null) {
                        instance = new global::Protos.BattleRequest();
                        global::ProtoBuf.ProtoReader.NoteObject(instance, reader);
                    }
                    reader.AppendExtensionData(instance);
                    continue;
                }
        if (instance == null) {
            instance = new global::Protos.BattleRequest();
            global::ProtoBuf.ProtoReader.NoteObject(instance, reader);
        }
        return instance;
    }

    /// <summary>
    /// Writes a BattleResponse whose single known field is the nested BattleResult at number 1. The
    /// layout matches the BattleReplayResponse writer.
    /// </summary>
    private static void Write(global::Protos.BattleResponse instance, global::ProtoBuf.ProtoWriter writer) {
        if (instance.GetType() != (object)typeof(global::Protos.BattleResponse))
            ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::Protos.BattleResponse), instance.GetType());
        Protos.BattleResult result = instance.Result;
        // A null Result omits field 1. Otherwise the result is written as a length-prefixed
        // sub-message between StartSubItem and EndSubItem.
        if (result != null) {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, writer);
            global::ProtoBuf.SubItemToken value = global::ProtoBuf.ProtoWriter.StartSubItem(result, writer);
            Write(result, writer);
            global::ProtoBuf.ProtoWriter.EndSubItem(value, writer);
        }
        global::ProtoBuf.ProtoWriter.AppendExtensionData(instance, writer);
    }

    /// <summary>
    /// Reads a BattleResponse, delegating field 1 to the BattleResult reader. Unknown fields are
    /// stored and the instance is created lazily, as in the readers above.
    /// </summary>
    private static global::Protos.BattleResponse Read(global::Protos.BattleResponse instance, global::ProtoBuf.ProtoReader reader) {
        int num;
        while ((num = reader.ReadFieldHeader()) > 0)
            switch (num) {
                case 1:
                    if (instance == null) {
                        instance = new global::Protos.BattleResponse();
                        global::ProtoBuf.ProtoReader.NoteObject(instance, reader);
                    }
                    {
                        global::Protos.BattleResponse baseInstance = instance;
                        // The existing Result is passed as the seed, so repeated field-1 blocks
                        // merge into one BattleResult instead of replacing it.
                        Protos.BattleResult aInstance = instance.Result;
                        global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoReader.StartSubItem(reader);
                        var value = Read(aInstance, reader);
                        global::ProtoBuf.ProtoReader.EndSubItem(token, reader);
                        if (value != null)
                            baseInstance.Result = value;
                    }
                    continue;
                default:
                    if (instance == null) {
                        instance = new global::Protos.BattleResponse();
                        global::ProtoBuf.ProtoReader.NoteObject(instance, reader);
                    }
                    reader.AppendExtensionData(instance);
                    continue;
                }
        // An empty BattleResponse payload still produces a new instance, so callers receive a
        // non-null object with Result unset.
        if (instance == null) {
            instance = new global::Protos.BattleResponse();
            global::ProtoBuf.ProtoReader.NoteObject(instance, reader);
        }
        return instance;
    }

}
