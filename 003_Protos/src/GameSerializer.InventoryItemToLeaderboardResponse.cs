/*
 * Hand-written protobuf-net serialization routines inside GameSerializer, a TypeModel, for
 * InventoryItem, JoinGuildRequest, JoinGuildResponse, Key, the Leaderboard enum,
 * LeaderboardPlayer, LeaderboardRequest, and the writing side of LeaderboardResponse. Each message
 * Write checks the exact runtime type, emits fields in ascending field-number order, skips a field
 * that holds its default, and finishes by appending stored extension data. Each message Read loops
 * over field headers, creates the message lazily on the first field, dispatches by field number,
 * and keeps unknown fields as extension data. Nested messages are written between StartSubItem and
 * EndSubItem and read back through the matching Read overload.
 */
using System.Collections.Generic;
using ProtoBuf;
using ProtoBuf.Meta;

public sealed partial class GameSerializer : TypeModel
{
    /// <summary>
    /// Serializes an InventoryItem as two varint fields and skips any value of 0. For example, Id 5
    /// with Quantity 0 produces only field 1, and reading that back leaves Quantity at its default
    /// of 0.
    /// </summary>
    private static void Write(Protos.InventoryItem message, ProtoWriter writer)
    {
        // Any subclass is handed to ThrowUnexpectedSubtype, because the code below writes only the
        // fields declared on InventoryItem itself.
        if (message.GetType() != typeof(Protos.InventoryItem))
        {
            ThrowUnexpectedSubtype(typeof(Protos.InventoryItem), message.GetType());
        }
        // Only 0 is skipped. A negative Id is still written, and WriteInt32 encodes it as a
        // ten-byte varint.
        if (message.Id != 0)
        {
            ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
            ProtoWriter.WriteInt32(message.Id, writer);
        }
        if (message.Quantity != 0)
        {
            ProtoWriter.WriteFieldHeader(2, WireType.Variant, writer);
            ProtoWriter.WriteInt32(message.Quantity, writer);
        }
        // Re-emits fields that AppendExtensionData captured during Read, so unknown fields survive
        // a read-then-write round trip.
        ProtoWriter.AppendExtensionData(message, writer);
    }

    /// <summary>
    /// Merges fields into message, or into a new instance when message is null. The loop stops when
    /// ReadFieldHeader returns 0 at the end of the message or sub-item. An input with no fields
    /// still returns a fresh default instance, never null.
    /// </summary>
    private static Protos.InventoryItem Read(Protos.InventoryItem message, ProtoReader reader)
    {
        int field;
        while ((field = reader.ReadFieldHeader()) > 0)
        {
            // Creation waits until a field is present so that a supplied instance is reused.
            // NoteObject registers the newly created instance with the reader.
            if (message == null)
            {
                message = new Protos.InventoryItem();
                ProtoReader.NoteObject(message, reader);
            }
            switch (field)
            {
                case 1:
                    // A repeated occurrence of the same field overwrites the earlier one, so
                    // duplicate field 1 entries leave the last value.
                    message.Id = reader.ReadInt32();
                    break;
                case 2:
                    message.Quantity = reader.ReadInt32();
                    break;
                // Any field number other than 1 or 2 is stored on the message's extension object
                // instead of being dropped.
                default:
                    reader.AppendExtensionData(message);
                    break;
            }
        }
        // Reached only when the input held no fields and no instance was passed in.
        if (message == null)
        {
            message = new Protos.InventoryItem();
            ProtoReader.NoteObject(message, reader);
        }
        return message;
    }

    /// <summary>
    /// GuildId is written whenever it is non-null, even when empty, which matches its IsRequired
    /// contract. ApplicationText is skipped when it is either null or empty.
    /// </summary>
    private static void Write(Protos.JoinGuildRequest message, ProtoWriter writer)
    {
        if (message.GetType() != typeof(Protos.JoinGuildRequest))
        {
            ThrowUnexpectedSubtype(typeof(Protos.JoinGuildRequest), message.GetType());
        }
        string guildId = message.GuildId;
        // Unlike the other string fields in this class, an empty GuildId is still written, as a
        // zero-length field 1.
        if (guildId != null)
        {
            ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
            ProtoWriter.WriteString(guildId, writer);
        }
        string applicationText = message.ApplicationText;
        if (!string.IsNullOrEmpty(applicationText))
        {
            ProtoWriter.WriteFieldHeader(2, WireType.String, writer);
            ProtoWriter.WriteString(applicationText, writer);
        }
        ProtoWriter.AppendExtensionData(message, writer);
    }

    private static Protos.JoinGuildRequest Read(Protos.JoinGuildRequest message, ProtoReader reader)
    {
        int field;
        while ((field = reader.ReadFieldHeader()) > 0)
        {
            if (message == null)
            {
                message = new Protos.JoinGuildRequest();
                ProtoReader.NoteObject(message, reader);
            }
            switch (field)
            {
                case 1:
                {
                    // A null result is ignored so the property keeps its existing value. An empty
                    // string is stored as it is.
                    string guildId = reader.ReadString();
                    if (guildId != null)
                    {
                        message.GuildId = guildId;
                    }
                    break;
                }
                case 2:
                {
                    string applicationText = reader.ReadString();
                    if (applicationText != null)
                    {
                        message.ApplicationText = applicationText;
                    }
                    break;
                }
                default:
                    reader.AppendExtensionData(message);
                    break;
            }
        }
        if (message == null)
        {
            message = new Protos.JoinGuildRequest();
            ProtoReader.NoteObject(message, reader);
        }
        return message;
    }

    /// <summary>
    /// ResponseCode is always emitted because it is required. Only the numeric range 0 to 20 is
    /// accepted, so a cast value such as 21 or -1 reaches ThrowEnumException after the field header
    /// is already written.
    /// </summary>
    private static void Write(Protos.JoinGuildResponse message, ProtoWriter writer)
    {
        if (message.GetType() != typeof(Protos.JoinGuildResponse))
        {
            ThrowUnexpectedSubtype(typeof(Protos.JoinGuildResponse), message.GetType());
        }
        Protos.GuildResponseCode responseCode = message.ResponseCode;
        ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
        int code = (int)responseCode;
        if (code >= 0 && code <= 20)
        {
            ProtoWriter.WriteInt32(code, writer);
        }
        else
        {
            ProtoWriter.ThrowEnumException(writer, responseCode);
        }
        // A null GuildData writes nothing. Otherwise the nested message is length-delimited:
        // StartSubItem and EndSubItem bracket the nested Write so its length prefix is produced,
        // and these three calls must stay in this order.
        Protos.GuildData guildData = message.GuildData;
        if (guildData != null)
        {
            ProtoWriter.WriteFieldHeader(2, WireType.String, writer);
            SubItemToken token = ProtoWriter.StartSubItem(guildData, writer);
            Write(guildData, writer);
            ProtoWriter.EndSubItem(token, writer);
        }
        ProtoWriter.AppendExtensionData(message, writer);
    }

    private static Protos.JoinGuildResponse Read(Protos.JoinGuildResponse message, ProtoReader reader)
    {
        int field;
        while ((field = reader.ReadFieldHeader()) > 0)
        {
            if (message == null)
            {
                message = new Protos.JoinGuildResponse();
                ProtoReader.NoteObject(message, reader);
            }
            switch (field)
            {
                case 1:
                {
                    // Values outside 0 to 20 are passed to ThrowEnumException before the cast, so
                    // an unknown code such as 25 is not stored.
                    int code = reader.ReadInt32();
                    if (code < 0 || code > 20)
                    {
                        reader.ThrowEnumException(typeof(Protos.GuildResponseCode), code);
                    }
                    message.ResponseCode = (Protos.GuildResponseCode)code;
                    break;
                }
                case 2:
                {
                    // The current GuildData, possibly null, is handed to the nested Read, and the
                    // property is replaced only by a non-null result. EndSubItem must follow so
                    // the reader resumes after the nested bytes.
                    SubItemToken token = ProtoReader.StartSubItem(reader);
                    Protos.GuildData guildData = Read(message.GuildData, reader);
                    ProtoReader.EndSubItem(token, reader);
                    if (guildData != null)
                    {
                        message.GuildData = guildData;
                    }
                    break;
                }
                default:
                    reader.AppendExtensionData(message);
                    break;
            }
        }
        if (message == null)
        {
            message = new Protos.JoinGuildResponse();
            ProtoReader.NoteObject(message, reader);
        }
        return message;
    }

    /// <summary>
    /// Writes InventoryId and MaxQuantity as varints when non-zero, the three strings when
    /// non-empty, and HighlightColor as a nested length-delimited message when non-null, in field
    /// order 1 to 6.
    /// </summary>
    private static void Write(Protos.Key message, ProtoWriter writer)
    {
        if (message.GetType() != typeof(Protos.Key))
        {
            ThrowUnexpectedSubtype(typeof(Protos.Key), message.GetType());
        }
        if (message.InventoryId != 0)
        {
            ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
            ProtoWriter.WriteInt32(message.InventoryId, writer);
        }
        string largeIcon = message.LargeIcon;
        if (!string.IsNullOrEmpty(largeIcon))
        {
            ProtoWriter.WriteFieldHeader(2, WireType.String, writer);
            ProtoWriter.WriteString(largeIcon, writer);
        }
        string smallIcon = message.SmallIcon;
        if (!string.IsNullOrEmpty(smallIcon))
        {
            ProtoWriter.WriteFieldHeader(3, WireType.String, writer);
            ProtoWriter.WriteString(smallIcon, writer);
        }
        string name = message.Name;
        if (!string.IsNullOrEmpty(name))
        {
            ProtoWriter.WriteFieldHeader(4, WireType.String, writer);
            ProtoWriter.WriteString(name, writer);
        }
        // Uses the same sub-item bracketing as GuildData. Skipping null keeps field 5 absent, and
        // the reader then leaves the property null.
        Protos.HighlightColor highlightColor = message.HighlightColor;
        if (highlightColor != null)
        {
            ProtoWriter.WriteFieldHeader(5, WireType.String, writer);
            SubItemToken token = ProtoWriter.StartSubItem(highlightColor, writer);
            Write(highlightColor, writer);
            ProtoWriter.EndSubItem(token, writer);
        }
        if (message.MaxQuantity != 0)
        {
            ProtoWriter.WriteFieldHeader(6, WireType.Variant, writer);
            ProtoWriter.WriteInt32(message.MaxQuantity, writer);
        }
        ProtoWriter.AppendExtensionData(message, writer);
    }

    /// <summary>
    /// Uses the same lazy-creation loop as the other readers. Fields 1 and 6 are plain int
    /// assignments, and fields 2 to 4 assign only non-null strings.
    /// </summary>
    private static Protos.Key Read(Protos.Key message, ProtoReader reader)
    {
        int field;
        while ((field = reader.ReadFieldHeader()) > 0)
        {
            if (message == null)
            {
                message = new Protos.Key();
                ProtoReader.NoteObject(message, reader);
            }
            switch (field)
            {
                case 1:
                    message.InventoryId = reader.ReadInt32();
                    break;
                case 2:
                {
                    string largeIcon = reader.ReadString();
                    if (largeIcon != null)
                    {
                        message.LargeIcon = largeIcon;
                    }
                    break;
                }
                case 3:
                {
                    string smallIcon = reader.ReadString();
                    if (smallIcon != null)
                    {
                        message.SmallIcon = smallIcon;
                    }
                    break;
                }
                case 4:
                {
                    string name = reader.ReadString();
                    if (name != null)
                    {
                        message.Name = name;
                    }
                    break;
                }
                case 5:
                {
                    // Same sub-item pattern as JoinGuildResponse: the existing HighlightColor is
                    // passed in and is replaced only by a non-null result.
                    SubItemToken token = ProtoReader.StartSubItem(reader);
                    Protos.HighlightColor highlightColor = Read(message.HighlightColor, reader);
                    ProtoReader.EndSubItem(token, reader);
                    if (highlightColor != null)
                    {
                        message.HighlightColor = highlightColor;
                    }
                    break;
                }
                case 6:
                    message.MaxQuantity = reader.ReadInt32();
                    break;
                default:
                    reader.AppendExtensionData(message);
                    break;
            }
        }
        if (message == null)
        {
            message = new Protos.Key();
            ProtoReader.NoteObject(message, reader);
        }
        return message;
    }

    /// <summary>
    /// Writes a bare Leaderboard value under field 1. LTD, with value 0, is the only defined
    /// member, so any other value cast to the enum reaches ThrowEnumException after the header.
    /// </summary>
    private static void Write(Protos.Leaderboard value, ProtoWriter writer)
    {
        ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
        if (value == Protos.Leaderboard.LTD)
        {
            ProtoWriter.WriteInt32((int)Protos.Leaderboard.LTD, writer);
        }
        else
        {
            ProtoWriter.ThrowEnumException(writer, value);
        }
    }

    /// <summary>
    /// Reads one varint and maps it to LTD when it equals 0. Any other number, such as 3, is passed
    /// to ThrowEnumException.
    /// </summary>
    private static Protos.Leaderboard Read(Protos.Leaderboard value, ProtoReader reader)
    {
        Protos.Leaderboard result = default(Protos.Leaderboard);
        int raw = reader.ReadInt32();
        if (raw == (int)Protos.Leaderboard.LTD)
        {
            result = Protos.Leaderboard.LTD;
        }
        else
        {
            reader.ThrowEnumException(typeof(Protos.Leaderboard), raw);
        }
        return result;
    }

    /// <summary>
    /// Id and FullName are written when non-empty and the seven int stats as varints when non-zero.
    /// A player with every stat at 0 therefore serializes to its non-empty strings alone.
    /// </summary>
    private static void Write(Protos.LeaderboardPlayer message, ProtoWriter writer)
    {
        if (message.GetType() != typeof(Protos.LeaderboardPlayer))
        {
            ThrowUnexpectedSubtype(typeof(Protos.LeaderboardPlayer), message.GetType());
        }
        string id = message.Id;
        if (!string.IsNullOrEmpty(id))
        {
            ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
            ProtoWriter.WriteString(id, writer);
        }
        string fullName = message.FullName;
        if (!string.IsNullOrEmpty(fullName))
        {
            ProtoWriter.WriteFieldHeader(2, WireType.String, writer);
            ProtoWriter.WriteString(fullName, writer);
        }
        // Only 0 is skipped. A negative stat such as -1 is still written, as a ten-byte varint.
        if (message.PlayerXp != 0)
        {
            ProtoWriter.WriteFieldHeader(3, WireType.Variant, writer);
            ProtoWriter.WriteInt32(message.PlayerXp, writer);
        }
        if (message.SquadXp != 0)
        {
            ProtoWriter.WriteFieldHeader(4, WireType.Variant, writer);
            ProtoWriter.WriteInt32(message.SquadXp, writer);
        }
        if (message.Level != 0)
        {
            ProtoWriter.WriteFieldHeader(5, WireType.Variant, writer);
            ProtoWriter.WriteInt32(message.Level, writer);
        }
        if (message.Rank != 0)
        {
            ProtoWriter.WriteFieldHeader(6, WireType.Variant, writer);
            ProtoWriter.WriteInt32(message.Rank, writer);
        }
        if (message.Wins != 0)
        {
            ProtoWriter.WriteFieldHeader(7, WireType.Variant, writer);
            ProtoWriter.WriteInt32(message.Wins, writer);
        }
        if (message.Losses != 0)
        {
            ProtoWriter.WriteFieldHeader(8, WireType.Variant, writer);
            ProtoWriter.WriteInt32(message.Losses, writer);
        }
        if (message.GuildIcon != 0)
        {
            ProtoWriter.WriteFieldHeader(9, WireType.Variant, writer);
            ProtoWriter.WriteInt32(message.GuildIcon, writer);
        }
        ProtoWriter.AppendExtensionData(message, writer);
    }

    /// <summary>
    /// A stat absent from the input keeps whatever value the passed-in message already had, or 0 on
    /// a newly created one.
    /// </summary>
    private static Protos.LeaderboardPlayer Read(Protos.LeaderboardPlayer message, ProtoReader reader)
    {
        int field;
        while ((field = reader.ReadFieldHeader()) > 0)
        {
            if (message == null)
            {
                message = new Protos.LeaderboardPlayer();
                ProtoReader.NoteObject(message, reader);
            }
            switch (field)
            {
                case 1:
                {
                    string id = reader.ReadString();
                    if (id != null)
                    {
                        message.Id = id;
                    }
                    break;
                }
                case 2:
                {
                    string fullName = reader.ReadString();
                    if (fullName != null)
                    {
                        message.FullName = fullName;
                    }
                    break;
                }
                case 3:
                    message.PlayerXp = reader.ReadInt32();
                    break;
                case 4:
                    message.SquadXp = reader.ReadInt32();
                    break;
                case 5:
                    message.Level = reader.ReadInt32();
                    break;
                case 6:
                    message.Rank = reader.ReadInt32();
                    break;
                case 7:
                    message.Wins = reader.ReadInt32();
                    break;
                case 8:
                    message.Losses = reader.ReadInt32();
                    break;
                case 9:
                    message.GuildIcon = reader.ReadInt32();
                    break;
                default:
                    reader.AppendExtensionData(message);
                    break;
            }
        }
        if (message == null)
        {
            message = new Protos.LeaderboardPlayer();
            ProtoReader.NoteObject(message, reader);
        }
        return message;
    }

    /// <summary>
    /// Start is skipped at 0 and Limit at 50, which matches the field initializers, so an omitted
    /// value reads back unchanged. A Limit of 0 is therefore written explicitly.
    /// </summary>
    private static void Write(Protos.LeaderboardRequest message, ProtoWriter writer)
    {
        if (message.GetType() != typeof(Protos.LeaderboardRequest))
        {
            ThrowUnexpectedSubtype(typeof(Protos.LeaderboardRequest), message.GetType());
        }
        if (message.Start != 0)
        {
            ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
            ProtoWriter.WriteInt32(message.Start, writer);
        }
        // The comparison is against 50, not 0, so this is the one int field here whose omission
        // value differs from the type default.
        if (message.Limit != 50)
        {
            ProtoWriter.WriteFieldHeader(2, WireType.Variant, writer);
            ProtoWriter.WriteInt32(message.Limit, writer);
        }
        // LTD is the default and is never written. Any other value writes the field 3 header and
        // then goes to ThrowEnumException.
        Protos.Leaderboard leaderboard = message.Leaderboard;
        if (leaderboard != Protos.Leaderboard.LTD)
        {
            ProtoWriter.WriteFieldHeader(3, WireType.Variant, writer);
            ProtoWriter.ThrowEnumException(writer, leaderboard);
        }
        string eventId = message.EventId;
        if (!string.IsNullOrEmpty(eventId))
        {
            ProtoWriter.WriteFieldHeader(4, WireType.String, writer);
            ProtoWriter.WriteString(eventId, writer);
        }
        ProtoWriter.AppendExtensionData(message, writer);
    }

    private static Protos.LeaderboardRequest Read(Protos.LeaderboardRequest message, ProtoReader reader)
    {
        int field;
        while ((field = reader.ReadFieldHeader()) > 0)
        {
            if (message == null)
            {
                message = new Protos.LeaderboardRequest();
                ProtoReader.NoteObject(message, reader);
            }
            switch (field)
            {
                case 1:
                    message.Start = reader.ReadInt32();
                    break;
                case 2:
                    message.Limit = reader.ReadInt32();
                    break;
                // Only 0 is accepted for field 3. Since 0 equals LTD, the property is set to LTD
                // directly rather than cast from raw.
                case 3:
                {
                    int raw = reader.ReadInt32();
                    if (raw != (int)Protos.Leaderboard.LTD)
                    {
                        reader.ThrowEnumException(typeof(Protos.Leaderboard), raw);
                    }
                    message.Leaderboard = Protos.Leaderboard.LTD;
                    break;
                }
                case 4:
                {
                    string eventId = reader.ReadString();
                    if (eventId != null)
                    {
                        message.EventId = eventId;
                    }
                    break;
                }
                default:
                    reader.AppendExtensionData(message);
                    break;
            }
        }
        if (message == null)
        {
            message = new Protos.LeaderboardRequest();
            ProtoReader.NoteObject(message, reader);
        }
        return message;
    }

    /// <summary>
    /// Each element of Player and GuildMembers is written as its own field 1 or field 3 entry, not
    /// as a packed block, so list order is preserved and an empty list writes nothing. TotalCount
    /// is written only when non-zero.
    /// </summary>
    private static void Write(Protos.LeaderboardResponse message, ProtoWriter writer)
    {
        if (message.GetType() != typeof(Protos.LeaderboardResponse))
        {
            ThrowUnexpectedSubtype(typeof(Protos.LeaderboardResponse), message.GetType());
        }
        List<Protos.LeaderboardPlayer> players = message.Player;
        if (players != null)
        {
            foreach (Protos.LeaderboardPlayer player in players)
            {
                // The header is repeated for every element. The nested player is framed with the
                // same StartSubItem, Write, EndSubItem order used for single sub-messages.
                ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
                SubItemToken token = ProtoWriter.StartSubItem(player, writer);
                Write(player, writer);
                ProtoWriter.EndSubItem(token, writer);
            }
        }
        if (message.TotalCount != 0)
        {
            ProtoWriter.WriteFieldHeader(2, WireType.Variant, writer);
            ProtoWriter.WriteInt32(message.TotalCount, writer);
        }
        // GuildMembers uses the same per-element, length-delimited encoding as Player, under field
        // 3.
        List<Protos.LeaderboardPlayer> guildMembers = message.GuildMembers;
        if (guildMembers != null)
        {
            foreach (Protos.LeaderboardPlayer member in guildMembers)
            {
                ProtoWriter.WriteFieldHeader(3, WireType.String, writer);
                SubItemToken token = ProtoWriter.StartSubItem(member, writer);
                Write(member, writer);
                ProtoWriter.EndSubItem(token, writer);
            }
        }
        // Extension data goes last, after both lists and TotalCount.
        ProtoWriter.AppendExtensionData(message, writer);
    }
}
