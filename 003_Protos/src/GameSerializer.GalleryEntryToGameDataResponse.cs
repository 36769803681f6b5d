/*
 * Rebuilds GalleryEntry, GameChanger, GameChangerEffect and GameDataRequest from a protobuf-net
 * ProtoReader, and writes GameChanger, GameChangerEffect, GameDataRequest and GameDataResponse to
 * a ProtoWriter. Each Read loops over field headers until ReadFieldHeader returns zero or less. It
 * creates its target on the first field it sees, and returns an empty instance when the stream
 * holds no fields. Each Write first checks the exact runtime type, then emits known fields in
 * ascending number order, skipping zero numbers and null or empty strings. It finishes with any
 * stored extension data. GameDataResponse hands each nested message to the Write overload for that
 * type, wrapped in a length-delimited sub-item.
 */
using System.Collections.Generic;
using ProtoBuf;
using ProtoBuf.Meta;

public sealed partial class GameSerializer : TypeModel
{
    /// <summary>
    /// Fills entry from the reader, or a new GalleryEntry when entry is null. With an existing
    /// instance, only the fields present in the stream are overwritten and the others keep their
    /// values. Fields 1 and 5 are strings, and fields 2 to 4 are booleans.
    /// </summary>
    private static Protos.GalleryEntry Read(Protos.GalleryEntry entry, ProtoReader reader)
    {
        int field;
        while ((field = reader.ReadFieldHeader()) > 0)
        {
            // The instance is created on the first field header, so NoteObject registers it with
            // the reader before any of its fields are assigned.
            if (entry == null)
            {
                entry = new Protos.GalleryEntry();
                ProtoReader.NoteObject(entry, reader);
            }
            switch (field)
            {
                case 1:
                {
                    string id = reader.ReadString();
                    // A null string leaves the current Id as it was instead of clearing it.
                    if (id != null)
                        entry.Id = id;
                    break;
                }
                case 2:
                    entry.Owned = reader.ReadBoolean();
                    break;
                case 3:
                    entry.Fought = reader.ReadBoolean();
                    break;
                case 4:
                    entry.Defeated = reader.ReadBoolean();
                    break;
                case 5:
                {
                    string type = reader.ReadString();
                    if (type != null)
                        entry.Type = type;
                    break;
                }
                // Unknown field numbers are kept as extension data on the object, so a later Write
                // can emit them again through AppendExtensionData.
                default:
                    reader.AppendExtensionData(entry);
                    break;
            }
        }
        // No field header was read, as with an empty sub-message. The caller still gets a non-null
        // instance with every field unset.
        if (entry == null)
        {
            entry = new Protos.GalleryEntry();
            ProtoReader.NoteObject(entry, reader);
        }
        return entry;
    }

    /// <summary>
    /// Writes Type as a field 1 varint and Value as a field 2 string. A Type of 0 or an empty Value
    /// is not written, so after a round trip it reads back as unset: an explicitly stored Type of 0
    /// gives TypeSpecified false on the copy.
    /// </summary>
    private static void Write(Protos.GameChanger changer, ProtoWriter writer)
    {
        // Only the exact class is handled here. An instance of a derived class goes to
        // ThrowUnexpectedSubtype, because this method writes only GameChanger's own fields.
        if (changer.GetType() != typeof(Protos.GameChanger))
            ThrowUnexpectedSubtype(typeof(Protos.GameChanger), changer.GetType());

        int type = changer.Type;
        if (type != 0)
        {
            ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
            ProtoWriter.WriteInt32(type, writer);
        }
        string value = changer.Value;
        if (!string.IsNullOrEmpty(value))
        {
            ProtoWriter.WriteFieldHeader(2, WireType.String, writer);
            ProtoWriter.WriteString(value, writer);
        }
        // Emits the unknown fields that Read stored on this object, after the known ones.
        ProtoWriter.AppendExtensionData(changer, writer);
    }

    /// <summary>
    /// Same pattern as the GalleryEntry reader: field 1 is an int32 read into Type, field 2 is a
    /// string read into Value, and any other number is kept as extension data.
    /// </summary>
    private static Protos.GameChanger Read(Protos.GameChanger changer, ProtoReader reader)
    {
        int field;
        while ((field = reader.ReadFieldHeader()) > 0)
        {
            if (changer == null)
            {
                changer = new Protos.GameChanger();
                ProtoReader.NoteObject(changer, reader);
            }
            switch (field)
            {
                case 1:
                    changer.Type = reader.ReadInt32();
                    break;
                case 2:
                {
                    string value = reader.ReadString();
                    if (value != null)
                        changer.Value = value;
                    break;
                }
                default:
                    reader.AppendExtensionData(changer);
                    break;
            }
        }
        if (changer == null)
        {
            changer = new Protos.GameChanger();
            ProtoReader.NoteObject(changer, reader);
        }
        return changer;
    }

    /// <summary>
    /// Both target lists are written unpacked, one field header per string: field 2 for player
    /// targets and field 3 for enemy targets. An empty list writes nothing. A Type or description
    /// that is empty, and an EffectValue of 0, are left out.
    /// </summary>
    private static void Write(Protos.GameChangerEffect effect, ProtoWriter writer)
    {
        if (effect.GetType() != typeof(Protos.GameChangerEffect))
            ThrowUnexpectedSubtype(typeof(Protos.GameChangerEffect), effect.GetType());

        string type = effect.Type;
        if (!string.IsNullOrEmpty(type))
        {
            ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
            ProtoWriter.WriteString(type, writer);
        }
        List<string> playerTargets = effect.PlayerItemTargetId;
        if (playerTargets != null)
        {
            foreach (string target in playerTargets)
            {
                ProtoWriter.WriteFieldHeader(2, WireType.String, writer);
                ProtoWriter.WriteString(target, writer);
            }
        }
        List<string> enemyTargets = effect.EnemyItemTargetId;
        if (enemyTargets != null)
        {
            foreach (string target in enemyTargets)
            {
                ProtoWriter.WriteFieldHeader(3, WireType.String, writer);
                ProtoWriter.WriteString(target, writer);
            }
        }
        int effectValue = effect.EffectValue;
        if (effectValue != 0)
        {
            ProtoWriter.WriteFieldHeader(4, WireType.Variant, writer);
            ProtoWriter.WriteInt32(effectValue, writer);
        }
        string description = effect.EffectValueDescription;
        if (!string.IsNullOrEmpty(description))
        {
            ProtoWriter.WriteFieldHeader(5, WireType.String, writer);
            ProtoWriter.WriteString(description, writer);
        }
        ProtoWriter.AppendExtensionData(effect, writer);
    }

    /// <summary>
    /// When an existing effect is passed in, the target strings read here are appended to its lists
    /// instead of replacing them, while scalar fields are overwritten.
    /// </summary>
    private static Protos.GameChangerEffect Read(Protos.GameChangerEffect effect, ProtoReader reader)
    {
        int field;
        while ((field = reader.ReadFieldHeader()) > 0)
        {
            if (effect == null)
            {
                effect = new Protos.GameChangerEffect();
                ProtoReader.NoteObject(effect, reader);
            }
            switch (field)
            {
                case 1:
                {
                    string type = reader.ReadString();
                    if (type != null)
                        effect.Type = type;
                    break;
                }
                case 2:
                case 3:
                {
                    // Chooses the list that matches the current field number. The loop below then
                    // reads every consecutive entry with that number into it.
                    List<string> targets = (field == 2 ? effect.PlayerItemTargetId : effect.EnemyItemTargetId)
                        ?? new List<string>();
                    // The field number is captured once, so TryReadFieldHeader keeps pulling
                    // entries only while the same number repeats. Example: headers 2, 2, 3, 2 add
                    // two player targets in one pass, then one enemy target, then re-enter this
                    // case and append a third player target.
                    int fieldNumber = reader.FieldNumber;
                    do
                    {
                        targets.Add(reader.ReadString());
                    } while (reader.TryReadFieldHeader(fieldNumber));
                    break;
                }
                case 4:
                    effect.EffectValue = reader.ReadInt32();
                    break;
                case 5:
                {
                    string description = reader.ReadString();
                    if (description != null)
                        effect.EffectValueDescription = description;
                    break;
                }
                default:
                    reader.AppendExtensionData(effect);
                    break;
            }
        }
        if (effect == null)
        {
            effect = new Protos.GameChangerEffect();
            ProtoReader.NoteObject(effect, reader);
        }
        return effect;
    }

    /// <summary>
    /// Writes Version as field 1 and DevicePlatform as field 2, each only when non-empty. A
    /// property explicitly set to an empty string is therefore not sent, even though its Specified
    /// flag is true.
    /// </summary>
    private static void Write(Protos.GameDataRequest request, ProtoWriter writer)
    {
        if (request.GetType() != typeof(Protos.GameDataRequest))
            ThrowUnexpectedSubtype(typeof(Protos.GameDataRequest), request.GetType());

        string version = request.Version;
        if (!string.IsNullOrEmpty(version))
        {
            ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
            ProtoWriter.WriteString(version, writer);
        }
        string platform = request.DevicePlatform;
        if (!string.IsNullOrEmpty(platform))
        {
            ProtoWriter.WriteFieldHeader(2, WireType.String, writer);
            ProtoWriter.WriteString(platform, writer);
        }
        ProtoWriter.AppendExtensionData(request, writer);
    }

    /// <summary>
    /// Each occurrence of a field overwrites the property, so a field that appears twice keeps the
    /// later value.
    /// </summary>
    private static Protos.GameDataRequest Read(Protos.GameDataRequest request, ProtoReader reader)
    {
        int field;
        while ((field = reader.ReadFieldHeader()) > 0)
        {
            if (request == null)
            {
                request = new Protos.GameDataRequest();
                ProtoReader.NoteObject(request, reader);
            }
            switch (field)
            {
                case 1:
                {
                    string version = reader.ReadString();
                    if (version != null)
                        request.Version = version;
                    break;
                }
                case 2:
                {
                    string platform = reader.ReadString();
                    if (platform != null)
                        request.DevicePlatform = platform;
                    break;
                }
                default:
                    reader.AppendExtensionData(request);
                    break;
            }
        }
        if (request == null)
        {
            request = new Protos.GameDataRequest();
            ProtoReader.NoteObject(request, reader);
        }
        return request;
    }

    /// <summary>
    /// Each list element becomes its own length-delimited field, and its content is written by the
    /// Write overload for its type between StartSubItem and EndSubItem. Field numbers match the
    /// ProtoMember attributes on GameDataResponse, which go from 1 straight to 3, so no field 2 is
    /// written.
    /// </summary>
    private static void Write(Protos.GameDataResponse response, ProtoWriter writer)
    {
        if (response.GetType() != typeof(Protos.GameDataResponse))
            ThrowUnexpectedSubtype(typeof(Protos.GameDataResponse), response.GetType());

        // One token variable is reused, because each StartSubItem is closed by its EndSubItem
        // before the next sub-item opens, which keeps the nesting balanced.
        SubItemToken token;
        if (response.Units != null)
        {
            foreach (Protos.UnitDef unit in response.Units)
            {
                ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
                token = ProtoWriter.StartSubItem(unit, writer);
                Write(unit, writer);
                ProtoWriter.EndSubItem(token, writer);
            }
        }
        if (response.Runes != null)
        {
            foreach (Protos.RuneDef rune in response.Runes)
            {
                ProtoWriter.WriteFieldHeader(3, WireType.String, writer);
                token = ProtoWriter.StartSubItem(rune, writer);
                Write(rune, writer);
                ProtoWriter.EndSubItem(token, writer);
            }
        }
        if (response.BattleEnvironments != null)
        {
            foreach (Protos.BattleEnvironment environment in response.BattleEnvironments)
            {
                ProtoWriter.WriteFieldHeader(4, WireType.String, writer);
                token = ProtoWriter.StartSubItem(environment, writer);
                Write(environment, writer);
                ProtoWriter.EndSubItem(token, writer);
            }
        }
        if (response.XpTable != null)
        {
            foreach (Protos.XpTable row in response.XpTable)
            {
                ProtoWriter.WriteFieldHeader(5, WireType.String, writer);
                token = ProtoWriter.StartSubItem(row, writer);
                Write(row, writer);
                ProtoWriter.EndSubItem(token, writer);
            }
        }
        if (response.ConsumeProgressionTable != null)
        {
            foreach (Protos.ConsumeProgressionTable row in response.ConsumeProgressionTable)
            {
                ProtoWriter.WriteFieldHeader(6, WireType.String, writer);
                token = ProtoWriter.StartSubItem(row, writer);
                Write(row, writer);
                ProtoWriter.EndSubItem(token, writer);
            }
        }
        if (response.Archetype != null)
        {
            foreach (Protos.ArchetypeDef archetype in response.Archetype)
            {
                ProtoWriter.WriteFieldHeader(7, WireType.String, writer);
                token = ProtoWriter.StartSubItem(archetype, writer);
                Write(archetype, writer);
                ProtoWriter.EndSubItem(token, writer);
            }
        }
        // FortifyData is the only single nested message. It is written once, and only when
        // non-null.
        Protos.FortifyData fortify = response.FortifyData;
        if (fortify != null)
        {
            ProtoWriter.WriteFieldHeader(8, WireType.String, writer);
            token = ProtoWriter.StartSubItem(fortify, writer);
            Write(fortify, writer);
            ProtoWriter.EndSubItem(token, writer);
        }
        if (response.NexusMap != null)
        {
            foreach (Protos.PveMap map in response.NexusMap)
            {
                ProtoWriter.WriteFieldHeader(9, WireType.String, writer);
                token = ProtoWriter.StartSubItem(map, writer);
                Write(map, writer);
                ProtoWriter.EndSubItem(token, writer);
            }
        }
        if (response.TutorialMessage != null)
        {
            foreach (Protos.TutorialMessage message in response.TutorialMessage)
            {
                ProtoWriter.WriteFieldHeader(10, WireType.String, writer);
                token = ProtoWriter.StartSubItem(message, writer);
                Write(message, writer);
                ProtoWriter.EndSubItem(token, writer);
            }
        }
        if (response.VoucherDef != null)
        {
            foreach (Protos.Voucher voucher in response.VoucherDef)
            {
                ProtoWriter.WriteFieldHeader(11, WireType.String, writer);
                token = ProtoWriter.StartSubItem(voucher, writer);
                Write(voucher, writer);
                ProtoWriter.EndSubItem(token, writer);
            }
        }
        if (response.KeyDef != null)
        {
            foreach (Protos.Key key in response.KeyDef)
            {
                ProtoWriter.WriteFieldHeader(12, WireType.String, writer);
                token = ProtoWriter.StartSubItem(key, writer);
                Write(key, writer);
                ProtoWriter.EndSubItem(token, writer);
            }
        }
        if (response.GuildIcon != null)
        {
            foreach (Protos.GuildIcon icon in response.GuildIcon)
            {
                ProtoWriter.WriteFieldHeader(13, WireType.String, writer);
                token = ProtoWriter.StartSubItem(icon, writer);
                Write(icon, writer);
                ProtoWriter.EndSubItem(token, writer);
            }
        }
        if (response.Gear != null)
        {
            foreach (Protos.GearDef gear in response.Gear)
            {
                ProtoWriter.WriteFieldHeader(14, WireType.String, writer);
                token = ProtoWriter.StartSubItem(gear, writer);
                Write(gear, writer);
                ProtoWriter.EndSubItem(token, writer);
            }
        }
        // Gold values are written unpacked as plain varints, one field 15 header per value. Zero
        // values are written too, unlike the scalar fields above. A negative int32 takes ten bytes
        // in this encoding.
        if (response.GearRarityGoldValue != null)
        {
            foreach (int goldValue in response.GearRarityGoldValue)
            {
                ProtoWriter.WriteFieldHeader(15, WireType.Variant, writer);
                ProtoWriter.WriteInt32(goldValue, writer);
            }
        }
        // Unknown fields captured on read are appended last, after field 15.
        ProtoWriter.AppendExtensionData(response, writer);
    }
}
