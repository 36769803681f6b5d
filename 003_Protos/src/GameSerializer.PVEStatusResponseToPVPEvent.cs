/*
 * Serializes and deserializes two protobuf messages, a PVE status response and a PVP event, by
 * calling the protobuf-net writer and reader directly. Each Write first checks the exact runtime
 * type. It then emits fields in ascending field-number order, skips zero, false, null and empty
 * values, and writes nested messages as length-prefixed sub-items through the matching Write
 * overload. It finishes with any retained unknown fields. Each Read loops over field headers until
 * the reader reports the end of the current message, creates the target object only when needed,
 * and dispatches on field number. Unrecognised numbers go into extension data, so a later Write
 * emits them again.
 */
using ProtoBuf;
using ProtoBuf.Meta;
using System;
using System.Runtime.CompilerServices;
using System.Collections.Generic;


public sealed partial class GameSerializer : ProtoBuf.Meta.TypeModel
{
    /// <summary>
    /// Writes a PVE status response. Each map status becomes its own field-1 sub-message, the
    /// current map step is written as field 2 only when non-zero, and any extension data comes
    /// last. The value must be non-null, since GetType is called on it before anything else.
    /// </summary>
    private static void Write(Protos.PVEStatusResponse value, ProtoBuf.ProtoWriter writer) {
        // Rejects derived types, because this method writes only the fields declared for the exact
        // PVEStatusResponse type and would not write anything a subclass adds.
        if((object)(value.GetType())!= typeof(Protos.PVEStatusResponse))ThrowUnexpectedSubtype(typeof(Protos.PVEStatusResponse),value.GetType());
        global::System.Collections.Generic.List<Protos.MapStatus> mapStatuses = value.MapStatus;
        // A null list writes nothing, giving the same bytes as an empty one. Each element becomes
        // a separate field-1 record rather than one packed block, because nested messages cannot
        // be packed.
        if(mapStatuses == null){}else{
            global::System.Collections.Generic.List<Protos.MapStatus> mapStatusList = mapStatuses;
            global::System.Collections.Generic.List<Protos.MapStatus>.Enumerator mapStatusEnumerator;
            for(mapStatusEnumerator = mapStatusList.GetEnumerator(); mapStatusEnumerator.MoveNext();){
                Protos.MapStatus mapStatus = mapStatusEnumerator.Current;
                // The tag for field 1 with wire type 2 is (1 << 3) | 2 = 10, the single byte 0x0A,
                // and a length prefix follows it.
                ProtoWriter.WriteFieldHeader(1,global::ProtoBuf.WireType.String,writer);
                // StartSubItem reserves the length prefix and EndSubItem fills it in once the
                // nested Write has finished. The two calls must stay paired around exactly one
                // nested message, or the prefix covers the wrong bytes.
                global::ProtoBuf.SubItemToken mapStatusToken = ProtoWriter.StartSubItem(mapStatus,writer);
                Write(mapStatus,writer);
                ProtoWriter.EndSubItem(mapStatusToken,writer);
            }
        }
        int currentMapStep = value.CurrentMapStep;
        // Zero is omitted, and a reader that sees no field 2 leaves CurrentMapStep at its default
        // of 0. A step of 5 is written as the bytes 0x10 (field 2, varint) and then 0x05.
        if(currentMapStep != 0){
            ProtoWriter.WriteFieldHeader(2,global::ProtoBuf.WireType.Variant,writer);
            ProtoWriter.WriteInt32(currentMapStep,writer);
        }else{}
        // Unknown fields captured by an earlier Read are written after every known field.
        ProtoWriter.AppendExtensionData(value,writer);
    }
    /// <summary>
    /// Reads fields until ReadFieldHeader returns 0 at the end of the message or sub-item. When
    /// value is non-null the stream merges into it: CurrentMapStep is overwritten and map statuses
    /// are added to the existing list. The object is created when the first field arrives, or at
    /// the end, so an empty message still returns an instance.
    /// </summary>
    private static Protos.PVEStatusResponse Read(Protos.PVEStatusResponse value, ProtoBuf.ProtoReader reader) {
        int fieldNumber;
        while(((fieldNumber = reader.ReadFieldHeader()))> 0){
            if(fieldNumber == 1){
                // NoteObject registers the newly created instance with the reader as soon as it
                // exists, before any of its contents are read.
                if(value== null)ProtoReader.NoteObject(value = new Protos.PVEStatusResponse(),reader);
                global::System.Collections.Generic.List<Protos.MapStatus> mapStatuses = (value).MapStatus;
                if(mapStatuses == null)mapStatuses = new global::System.Collections.Generic.List<Protos.MapStatus>();
                // Keeps the current field number so the loop below can consume consecutive records
                // of the same field without returning to the outer dispatch.
                int listField = reader.FieldNumber;
                do{
                    global::System.Collections.Generic.List<Protos.MapStatus> list = mapStatuses;
                    global::ProtoBuf.SubItemToken token = ProtoReader.StartSubItem(reader);
                    // Each element is read into a new MapStatus, starting from null, and is never
                    // merged into an existing item.
                    Protos.MapStatus item = Read(((Protos.MapStatus)null),reader);
                    ProtoReader.EndSubItem(token,reader);
                    list.Add(item);
                }while(reader.TryReadFieldHeader(listField));
                continue;
            }
            // ReadInt32 decodes the varint. If field 2 appears twice in the stream, the later
            // value overwrites the earlier one.
            if(fieldNumber == 2){
                if(value== null)ProtoReader.NoteObject(value = new Protos.PVEStatusResponse(),reader);
                (value).CurrentMapStep = reader.ReadInt32();
                continue;
            }
            // Any other field number is stored as extension data on the object instead of being
            // discarded, and Write emits it again through AppendExtensionData.
            if(value== null)ProtoReader.NoteObject(value = new Protos.PVEStatusResponse(),reader);
            reader.AppendExtensionData(value);
        }
        // Reached with value still null when the message had no fields at all, for example a
        // zero-length sub-item. That case yields a new response with CurrentMapStep 0.
        if(value== null)ProtoReader.NoteObject(value = new Protos.PVEStatusResponse(),reader);
        return value;
    }

    /// <summary>
    /// Writes a PVP event as fields 1 to 32 in ascending order. Strings are omitted when null or
    /// empty, integers and times when zero, booleans when false, and the two single ranks when
    /// null. Each element of a repeated nested list becomes its own length-prefixed record. The
    /// value must be non-null.
    /// </summary>
    private static void Write(Protos.PVPEvent value, ProtoBuf.ProtoWriter writer) {
        // Only the exact PVPEvent type is accepted, because the field list below covers only its
        // declared properties.
        if((object)(value.GetType())!= typeof(Protos.PVPEvent))ThrowUnexpectedSubtype(typeof(Protos.PVPEvent),value.GetType());
        global::System.String id = value.Id;
        // Null and the empty string are both skipped, so an event with an empty Id and one with a
        // null Id produce identical bytes.
        if(id == null){}else if(((id)!= (""))){
            // WriteString emits the UTF-8 byte count as a varint prefix, followed by the bytes.
            ProtoWriter.WriteFieldHeader(1,global::ProtoBuf.WireType.String,writer);
            ProtoWriter.WriteString((id),writer);
        }else{}
        global::System.String titleKey = value.TitleKey;
        if(titleKey == null){}else if(((titleKey)!= (""))){
            ProtoWriter.WriteFieldHeader(2,global::ProtoBuf.WireType.String,writer);
            ProtoWriter.WriteString((titleKey),writer);
        }else{}
        global::System.String descriptionKey = value.DescriptionKey;
        if(descriptionKey == null){}else if(((descriptionKey)!= (""))){
            ProtoWriter.WriteFieldHeader(3,global::ProtoBuf.WireType.String,writer);
            ProtoWriter.WriteString((descriptionKey),writer);
        }else{}
        global::System.String textureKey = value.TextureKey;
        if(textureKey == null){}else if(((textureKey)!= (""))){
            ProtoWriter.WriteFieldHeader(4,global::ProtoBuf.WireType.String,writer);
            ProtoWriter.WriteString((textureKey),writer);
        }else{}
        long startTime = value.StartTime;
        // Start and end times are written as 64-bit varints, and zero is omitted entirely. A
        // negative time would be encoded as ten bytes.
        if(startTime != 0L){
            ProtoWriter.WriteFieldHeader(5,global::ProtoBuf.WireType.Variant,writer);
            ProtoWriter.WriteInt64(startTime,writer);
        }else{}
        long endTime = value.EndTime;
        if(endTime != 0L){
            ProtoWriter.WriteFieldHeader(6,global::ProtoBuf.WireType.Variant,writer);
            ProtoWriter.WriteInt64(endTime,writer);
        }else{}
        global::System.Collections.Generic.List<Protos.PVPEventAward> eventAwards = value.EventAward;
        // Each award in EventAward becomes a field-7 sub-message. The same award writer is also
        // used for fields 17 and 29, so only the field number tells a reader which of the three
        // lists an award belongs to.
        global::System.Collections.Generic.List<Protos.PVPEventAward>.Enumerator eventAwardEnumerator;{if(eventAwards == null){}else{
            global::System.Collections.Generic.List<Protos.PVPEventAward> eventAwardList = eventAwards;
            for(eventAwardEnumerator = eventAwardList.GetEnumerator(); eventAwardEnumerator.MoveNext();){
                Protos.PVPEventAward eventAward = eventAwardEnumerator.Current;
                ProtoWriter.WriteFieldHeader(7,global::ProtoBuf.WireType.String,writer);
                global::ProtoBuf.SubItemToken eventAwardToken = ProtoWriter.StartSubItem(eventAward,writer);
                Write(eventAward,writer);
                ProtoWriter.EndSubItem(eventAwardToken,writer);
            }
        }}
        // Battle environments use field 8 with one sub-message per element. List order is the
        // order on the wire and the order Read rebuilds.
        global::System.Collections.Generic.List<Protos.BattleEnvironment> battleEnvironments = value.BattleEnvironment;
        if(battleEnvironments == null){}else{
            global::System.Collections.Generic.List<Protos.BattleEnvironment> battleEnvironmentList = battleEnvironments;
            global::System.Collections.Generic.List<Protos.BattleEnvironment>.Enumerator battleEnvironmentEnumerator;
            for(battleEnvironmentEnumerator = battleEnvironmentList.GetEnumerator(); battleEnvironmentEnumerator.MoveNext();){
                Protos.BattleEnvironment battleEnvironment = battleEnvironmentEnumerator.Current;
                ProtoWriter.WriteFieldHeader(8,global::ProtoBuf.WireType.String,writer);
                global::ProtoBuf.SubItemToken battleEnvironmentToken = ProtoWriter.StartSubItem(battleEnvironment,writer);
                Write(battleEnvironment,writer);
                ProtoWriter.EndSubItem(battleEnvironmentToken,writer);
            }
        }
        // Loading screens use field 9, with one record per element, written the same way.
        global::System.Collections.Generic.List<Protos.LoadingScreen> loadingScreens = value.LoadingScreen;
        if(loadingScreens == null){}else{
            global::System.Collections.Generic.List<Protos.LoadingScreen> loadingScreenList = loadingScreens;
            global::System.Collections.Generic.List<Protos.LoadingScreen>.Enumerator loadingScreenEnumerator;
            for(loadingScreenEnumerator = loadingScreenList.GetEnumerator(); loadingScreenEnumerator.MoveNext();){
                Protos.LoadingScreen loadingScreen = loadingScreenEnumerator.Current;
                ProtoWriter.WriteFieldHeader(9,global::ProtoBuf.WireType.String,writer);
                global::ProtoBuf.SubItemToken loadingScreenToken = ProtoWriter.StartSubItem(loadingScreen,writer);
                Write(loadingScreen,writer);
                ProtoWriter.EndSubItem(loadingScreenToken,writer);
            }
        }
        // Fields 10 and 11 carry a game changer type and value as a plain int32 and string. These
        // are separate from the repeated GameChanger messages written under field 27.
        int gameChangerType = value.GameChangerType;
        if(gameChangerType != 0){
            ProtoWriter.WriteFieldHeader(10,global::ProtoBuf.WireType.Variant,writer);
            ProtoWriter.WriteInt32(gameChangerType,writer);
        }else{}
        global::System.String gameChangerValue = value.GameChangerValue;
        if(gameChangerValue == null){}else if(((gameChangerValue)!= (""))){
            ProtoWriter.WriteFieldHeader(11,global::ProtoBuf.WireType.String,writer);
            ProtoWriter.WriteString((gameChangerValue),writer);
        }else{}
        // Banner counts, final rank and leaderboard size are int32 varints and are omitted when
        // zero. A negative value such as -1 is sign-extended and takes ten bytes on the wire.
        int banners = value.Banners;
        if(banners != 0){
            ProtoWriter.WriteFieldHeader(12,global::ProtoBuf.WireType.Variant,writer);
            ProtoWriter.WriteInt32(banners,writer);
        }else{}
        int maxBanners = value.MaxBanners;
        if(maxBanners != 0){
            ProtoWriter.WriteFieldHeader(13,global::ProtoBuf.WireType.Variant,writer);
            ProtoWriter.WriteInt32(maxBanners,writer);
        }else{}
        int finalRank = value.FinalRank;
        if(finalRank != 0){
            ProtoWriter.WriteFieldHeader(14,global::ProtoBuf.WireType.Variant,writer);
            ProtoWriter.WriteInt32(finalRank,writer);
        }else{}
        int finalLeaderboardSize = value.FinalLeaderboardSize;
        if(finalLeaderboardSize != 0){
            ProtoWriter.WriteFieldHeader(15,global::ProtoBuf.WireType.Variant,writer);
            ProtoWriter.WriteInt32(finalLeaderboardSize,writer);
        }else{}
        var claimedReward = value.ClaimedReward;
        // Booleans are written only when true, as the single varint byte 1. From field 16 onward
        // the tag takes two bytes: field 16 with varint type is 128, encoded as 0x80 0x01.
        if((claimedReward != false)){
            ProtoWriter.WriteFieldHeader(16,global::ProtoBuf.WireType.Variant,writer);
            ProtoWriter.WriteBoolean((claimedReward),writer);
        }else{}
        // Ranked awards use field 17 and reuse the same PVPEventAward writer as field 7.
        global::System.Collections.Generic.List<Protos.PVPEventAward> rankedEventAwards = value.RankedEventAward;
        if(rankedEventAwards == null){}else{
            global::System.Collections.Generic.List<Protos.PVPEventAward> rankedEventAwardList = rankedEventAwards;
            global::System.Collections.Generic.List<Protos.PVPEventAward>.Enumerator rankedEventAwardEnumerator;
            for(rankedEventAwardEnumerator = rankedEventAwardList.GetEnumerator(); rankedEventAwardEnumerator.MoveNext();){
                Protos.PVPEventAward rankedEventAward = rankedEventAwardEnumerator.Current;
                ProtoWriter.WriteFieldHeader(17,global::ProtoBuf.WireType.String,writer);
                global::ProtoBuf.SubItemToken rankedEventAwardToken = ProtoWriter.StartSubItem(rankedEventAward,writer);
                Write(rankedEventAward,writer);
                ProtoWriter.EndSubItem(rankedEventAwardToken,writer);
            }
        }
        global::System.String eventInstructionsKey = value.EventInstructionsKey;
        if(eventInstructionsKey == null){}else if(((eventInstructionsKey)!= (""))){
            ProtoWriter.WriteFieldHeader(18,global::ProtoBuf.WireType.String,writer);
            ProtoWriter.WriteString((eventInstructionsKey),writer);
        }else{}
        // The player rank is a single nested message, written only when present. Unlike the lists,
        // this method writes at most one field-19 record per event.
        Protos.Rank playerRank = value.PlayerRank;
        if(playerRank == null){}else{
            ProtoWriter.WriteFieldHeader(19,global::ProtoBuf.WireType.String,writer);
            global::ProtoBuf.SubItemToken playerRankToken = ProtoWriter.StartSubItem(playerRank,writer);
            Write(playerRank,writer);
            ProtoWriter.EndSubItem(playerRankToken,writer);
        }
        var completed = value.Completed;
        if((completed != false)){
            ProtoWriter.WriteFieldHeader(20,global::ProtoBuf.WireType.Variant,writer);
            ProtoWriter.WriteBoolean((completed),writer);
        }else{}
        int rewardColumnsToDisplay = value.RewardColumnsToDisplay;
        if(rewardColumnsToDisplay != 0){
            ProtoWriter.WriteFieldHeader(21,global::ProtoBuf.WireType.Variant,writer);
            ProtoWriter.WriteInt32(rewardColumnsToDisplay,writer);
        }else{}
        // Event type and leaderboard name follow the same rule as the other strings: nothing is
        // written for null or empty.
        global::System.String eventType = value.EventType;
        if(eventType == null){}else if(((eventType)!= (""))){
            ProtoWriter.WriteFieldHeader(22,global::ProtoBuf.WireType.String,writer);
            ProtoWriter.WriteString((eventType),writer);
        }else{}
        var multileaderboardEvent = value.MultileaderboardEvent;
        if((multileaderboardEvent != false)){
            ProtoWriter.WriteFieldHeader(23,global::ProtoBuf.WireType.Variant,writer);
            ProtoWriter.WriteBoolean((multileaderboardEvent),writer);
        }else{}
        global::System.String leaderboardName = value.LeaderboardName;
        if(leaderboardName == null){}else if(((leaderboardName)!= (""))){
            ProtoWriter.WriteFieldHeader(24,global::ProtoBuf.WireType.String,writer);
            ProtoWriter.WriteString((leaderboardName),writer);
        }else{}
        int playersDisplayedAbove = value.PlayersDisplayedAbove;
        if(playersDisplayedAbove != 0){
            ProtoWriter.WriteFieldHeader(25,global::ProtoBuf.WireType.Variant,writer);
            ProtoWriter.WriteInt32(playersDisplayedAbove,writer);
        }else{}
        // Attack ranges use field 26, with one length-prefixed sub-message per element.
        global::System.Collections.Generic.List<Protos.AttackRange> attackRanges = value.AttackRanges;
        if(attackRanges == null){}else{
            global::System.Collections.Generic.List<Protos.AttackRange> attackRangeList = attackRanges;
            global::System.Collections.Generic.List<Protos.AttackRange>.Enumerator attackRangeEnumerator;
            for(attackRangeEnumerator = attackRangeList.GetEnumerator(); attackRangeEnumerator.MoveNext();){
                Protos.AttackRange attackRange = attackRangeEnumerator.Current;
                ProtoWriter.WriteFieldHeader(26,global::ProtoBuf.WireType.String,writer);
                global::ProtoBuf.SubItemToken attackRangeToken = ProtoWriter.StartSubItem(attackRange,writer);
                Write(attackRange,writer);
                ProtoWriter.EndSubItem(attackRangeToken,writer);
            }
        }
        // GameChanger messages use field 27 and are written one record per element, separately
        // from the scalar fields 10 and 11.
        global::System.Collections.Generic.List<Protos.GameChanger> gameChangers = value.GameChanger;
        if(gameChangers == null){}else{
            global::System.Collections.Generic.List<Protos.GameChanger> gameChangerList = gameChangers;
            global::System.Collections.Generic.List<Protos.GameChanger>.Enumerator gameChangerEnumerator;
            for(gameChangerEnumerator = gameChangerList.GetEnumerator(); gameChangerEnumerator.MoveNext();){
                Protos.GameChanger gameChanger = gameChangerEnumerator.Current;
                ProtoWriter.WriteFieldHeader(27,global::ProtoBuf.WireType.String,writer);
                global::ProtoBuf.SubItemToken gameChangerToken = ProtoWriter.StartSubItem(gameChanger,writer);
                Write(gameChanger,writer);
                ProtoWriter.EndSubItem(gameChangerToken,writer);
            }
        }
        var guildEvent = value.GuildEvent;
        if((guildEvent != false)){
            ProtoWriter.WriteFieldHeader(28,global::ProtoBuf.WireType.Variant,writer);
            ProtoWriter.WriteBoolean((guildEvent),writer);
        }else{}
        // Guild awards under field 29 reuse the PVPEventAward writer a third time.
        global::System.Collections.Generic.List<Protos.PVPEventAward> guildAwards = value.GuildAward;
        if(guildAwards == null){}else{
            global::System.Collections.Generic.List<Protos.PVPEventAward> guildAwardList = guildAwards;
            global::System.Collections.Generic.List<Protos.PVPEventAward>.Enumerator guildAwardEnumerator;
            for(guildAwardEnumerator = guildAwardList.GetEnumerator(); guildAwardEnumerator.MoveNext();){
                Protos.PVPEventAward guildAward = guildAwardEnumerator.Current;
                ProtoWriter.WriteFieldHeader(29,global::ProtoBuf.WireType.String,writer);
                global::ProtoBuf.SubItemToken guildAwardToken = ProtoWriter.StartSubItem(guildAward,writer);
                Write(guildAward,writer);
                ProtoWriter.EndSubItem(guildAwardToken,writer);
            }
        }
        // The guild rank uses field 30 and is handled exactly like the player rank in field 19.
        Protos.Rank guildRank = value.GuildRank;
        if(guildRank == null){}else{
            ProtoWriter.WriteFieldHeader(30,global::ProtoBuf.WireType.String,writer);
            global::ProtoBuf.SubItemToken guildRankToken = ProtoWriter.StartSubItem(guildRank,writer);
            Write(guildRank,writer);
            ProtoWriter.EndSubItem(guildRankToken,writer);
        }
        var claimedGuildReward = value.ClaimedGuildReward;
        if((claimedGuildReward != false)){
            ProtoWriter.WriteFieldHeader(31,global::ProtoBuf.WireType.Variant,writer);
            ProtoWriter.WriteBoolean((claimedGuildReward),writer);
        }else{}
        // Field 32 is the highest number written here. Its varint tag is 32 << 3 = 256, which is
        // encoded as the two bytes 0x80 0x02.
        int guildEventMinimumBanners = value.GuildEventMinimumBanners;
        if(guildEventMinimumBanners != 0){
            ProtoWriter.WriteFieldHeader(32,global::ProtoBuf.WireType.Variant,writer);
            ProtoWriter.WriteInt32(guildEventMinimumBanners,writer);
        }else{}
        // Retained unknown fields are written after field 32. On a round trip they therefore move
        // to the end of the message, wherever they first appeared.
        ProtoWriter.AppendExtensionData(value,writer);
    }
    /// <summary>
    /// Reads a PVP event field by field: each recognised number sets one property or extends one
    /// list, and the loop ends when ReadFieldHeader returns 0. When an existing event is passed in,
    /// the stream merges into it. Scalars and strings are replaced, the two ranks are passed to the
    /// nested Read, and repeated fields gain items.
    /// </summary>
    private static Protos.PVPEvent Read(Protos.PVPEvent value, ProtoBuf.ProtoReader reader) {
        int fieldNumber;
        while(((fieldNumber = reader.ReadFieldHeader()))> 0){
            if(fieldNumber == 1){
                if(value== null)ProtoReader.NoteObject(value = new Protos.PVPEvent(),reader);
                global::System.String id = reader.ReadString();
                // The null check on ReadString means a null result never clears a value set
                // earlier. An empty string read from the wire does replace the earlier value.
                if(id != null)value.Id = id;
                continue;
            }
            if(fieldNumber == 2){
                if(value== null)ProtoReader.NoteObject(value = new Protos.PVPEvent(),reader);
                global::System.String titleKey = reader.ReadString();
                if(titleKey != null)value.TitleKey = titleKey;
                continue;
            }
            if(fieldNumber == 3){
                if(value== null)ProtoReader.NoteObject(value = new Protos.PVPEvent(),reader);
                global::System.String descriptionKey = reader.ReadString();
                if(descriptionKey != null)value.DescriptionKey = descriptionKey;
                continue;
            }
            if(fieldNumber == 4){
                if(value== null)ProtoReader.NoteObject(value = new Protos.PVPEvent(),reader);
                global::System.String textureKey = reader.ReadString();
                if(textureKey != null)value.TextureKey = textureKey;
                continue;
            }
            if(fieldNumber == 5){
                if(value== null)ProtoReader.NoteObject(value = new Protos.PVPEvent(),reader);
                // Start and end times are read as int64, matching the 64-bit write. If field 5 or
                // 6 appears more than once, the last value wins.
                value.StartTime = reader.ReadInt64();
                continue;
            }
            if(fieldNumber == 6){
                if(value== null)ProtoReader.NoteObject(value = new Protos.PVPEvent(),reader);
                value.EndTime = reader.ReadInt64();
                continue;
            }
            if(fieldNumber == 7){
                if(value== null)ProtoReader.NoteObject(value = new Protos.PVPEvent(),reader);
                // Repeated awards are read in the tight loop below, each into a new PVPEventAward,
                // and added to the list that EventAward returns.
                global::System.Collections.Generic.List<Protos.PVPEventAward> eventAwards = (value).EventAward;
                if(eventAwards == null)eventAwards = new global::System.Collections.Generic.List<Protos.PVPEventAward>();
                int listField = reader.FieldNumber;
                do{
                    global::System.Collections.Generic.List<Protos.PVPEventAward> list = eventAwards;
                    global::ProtoBuf.SubItemToken token = ProtoReader.StartSubItem(reader);
                    Protos.PVPEventAward item = Read(((Protos.PVPEventAward)null),reader);
                    ProtoReader.EndSubItem(token,reader);
                    list.Add(item);
                }while(reader.TryReadFieldHeader(listField));
                continue;
            }
            if(fieldNumber == 8){
                if(value== null)ProtoReader.NoteObject(value = new Protos.PVPEvent(),reader);
                // Battle environments are collected in the same loop pattern: consecutive field-8
                // records are read without returning to the outer dispatch.
                global::System.Collections.Generic.List<Protos.BattleEnvironment> battleEnvironments = (value).BattleEnvironment;
                if(battleEnvironments == null)battleEnvironments = new global::System.Collections.Generic.List<Protos.BattleEnvironment>();
                int listField = reader.FieldNumber;
                do{
                    global::System.Collections.Generic.List<Protos.BattleEnvironment> list = battleEnvironments;
                    global::ProtoBuf.SubItemToken token = ProtoReader.StartSubItem(reader);
                    Protos.BattleEnvironment item = Read(((Protos.BattleEnvironment)null),reader);
                    ProtoReader.EndSubItem(token,reader);
                    list.Add(item);
                }while(reader.TryReadFieldHeader(listField));
                continue;
            }
            if(fieldNumber == 9){
                if(value== null)ProtoReader.NoteObject(value = new Protos.PVPEvent(),reader);
                global::System.Collections.Generic.List<Protos.LoadingScreen> loadingScreens = (value).LoadingScreen;
                if(loadingScreens == null)loadingScreens = new global::System.Collections.Generic.List<Protos.LoadingScreen>();
                int listField = reader.FieldNumber;
                do{
                    global::System.Collections.Generic.List<Protos.LoadingScreen> list = loadingScreens;
                    global::ProtoBuf.SubItemToken token = ProtoReader.StartSubItem(reader);
                    Protos.LoadingScreen item = Read(((Protos.LoadingScreen)null),reader);
                    ProtoReader.EndSubItem(token,reader);
                    list.Add(item);
                }while(reader.TryReadFieldHeader(listField));
                continue;
            }
            if(fieldNumber == 10){
                if(value== null)ProtoReader.NoteObject(value = new Protos.PVPEvent(),reader);
                value.GameChangerType = reader.ReadInt32();
                continue;
            }
            if(fieldNumber == 11){
                if(value== null)ProtoReader.NoteObject(value = new Protos.PVPEvent(),reader);
                global::System.String gameChangerValue = reader.ReadString();
                if(gameChangerValue != null)value.GameChangerValue = gameChangerValue;
                continue;
            }
            if(fieldNumber == 12){
                if(value== null)ProtoReader.NoteObject(value = new Protos.PVPEvent(),reader);
                value.Banners = reader.ReadInt32();
                continue;
            }
            if(fieldNumber == 13){
                if(value== null)ProtoReader.NoteObject(value = new Protos.PVPEvent(),reader);
                value.MaxBanners = reader.ReadInt32();
                continue;
            }
            if(fieldNumber == 14){
                if(value== null)ProtoReader.NoteObject(value = new Protos.PVPEvent(),reader);
                value.FinalRank = reader.ReadInt32();
                continue;
            }
            if(fieldNumber == 15){
                if(value== null)ProtoReader.NoteObject(value = new Protos.PVPEvent(),reader);
                value.FinalLeaderboardSize = reader.ReadInt32();
                continue;
            }
            if(fieldNumber == 16){
                if(value== null)ProtoReader.NoteObject(value = new Protos.PVPEvent(),reader);
                // Write emits booleans only when true, so a missing field 16 leaves ClaimedReward
                // at its default.
                value.ClaimedReward = reader.ReadBoolean();
                continue;
            }
            if(fieldNumber == 17){
                if(value== null)ProtoReader.NoteObject(value = new Protos.PVPEvent(),reader);
                // Ranked awards are read into the list that RankedEventAward returns. They stay
                // distinct from field-7 awards even though both lists hold the same type.
                global::System.Collections.Generic.List<Protos.PVPEventAward> rankedEventAwards = (value).RankedEventAward;
                if(rankedEventAwards == null)rankedEventAwards = new global::System.Collections.Generic.List<Protos.PVPEventAward>();
                int listField = reader.FieldNumber;
                do{
                    global::System.Collections.Generic.List<Protos.PVPEventAward> list = rankedEventAwards;
                    global::ProtoBuf.SubItemToken token = ProtoReader.StartSubItem(reader);
                    Protos.PVPEventAward item = Read(((Protos.PVPEventAward)null),reader);
                    ProtoReader.EndSubItem(token,reader);
                    list.Add(item);
                }while(reader.TryReadFieldHeader(listField));
                continue;
            }
            if(fieldNumber == 18){
                if(value== null)ProtoReader.NoteObject(value = new Protos.PVPEvent(),reader);
                global::System.String eventInstructionsKey = reader.ReadString();
                if(eventInstructionsKey != null)value.EventInstructionsKey = eventInstructionsKey;
                continue;
            }
            if(fieldNumber == 19){
                if(value== null)ProtoReader.NoteObject(value = new Protos.PVPEvent(),reader);
                // The current PlayerRank is passed to Read so the nested reader can merge into the
                // rank already on the event. A second field-19 record therefore builds on the
                // first instead of starting over.
                Protos.PVPEvent target = (value);
                global::ProtoBuf.SubItemToken token = ProtoReader.StartSubItem(reader);
                Protos.Rank playerRank = Read(target.PlayerRank,reader);
                ProtoReader.EndSubItem(token,reader);
                // The result is assigned back only when non-null, which covers the case where the
                // nested Read created a new Rank because the property was empty.
                if(playerRank!= null)target.PlayerRank = playerRank;
                continue;
            }
            if(fieldNumber == 20){
                if(value== null)ProtoReader.NoteObject(value = new Protos.PVPEvent(),reader);
                value.Completed = reader.ReadBoolean();
                continue;
            }
            if(fieldNumber == 21){
                if(value== null)ProtoReader.NoteObject(value = new Protos.PVPEvent(),reader);
                value.RewardColumnsToDisplay = reader.ReadInt32();
                continue;
            }
            if(fieldNumber == 22){
                if(value== null)ProtoReader.NoteObject(value = new Protos.PVPEvent(),reader);
                global::System.String eventType = reader.ReadString();
                if(eventType != null)value.EventType = eventType;
                continue;
            }
            if(fieldNumber == 23){
                if(value== null)ProtoReader.NoteObject(value = new Protos.PVPEvent(),reader);
                value.MultileaderboardEvent = reader.ReadBoolean();
                continue;
            }
            if(fieldNumber == 24){
                if(value== null)ProtoReader.NoteObject(value = new Protos.PVPEvent(),reader);
                global::System.String leaderboardName = reader.ReadString();
                if(leaderboardName != null)value.LeaderboardName = leaderboardName;
                continue;
            }
            if(fieldNumber == 25){
                if(value== null)ProtoReader.NoteObject(value = new Protos.PVPEvent(),reader);
                value.PlayersDisplayedAbove = reader.ReadInt32();
                continue;
            }
            if(fieldNumber == 26){
                if(value== null)ProtoReader.NoteObject(value = new Protos.PVPEvent(),reader);
                // Attack ranges are read with the same per-field tight loop, one new AttackRange
                // per record.
                global::System.Collections.Generic.List<Protos.AttackRange> attackRanges = (value).AttackRanges;
                if(attackRanges == null)attackRanges = new global::System.Collections.Generic.List<Protos.AttackRange>();
                int listField = reader.FieldNumber;
                do{
                    global::System.Collections.Generic.List<Protos.AttackRange> list = attackRanges;
                    global::ProtoBuf.SubItemToken token = ProtoReader.StartSubItem(reader);
                    Protos.AttackRange item = Read(((Protos.AttackRange)null),reader);
                    ProtoReader.EndSubItem(token,reader);
                    list.Add(item);
                }while(reader.TryReadFieldHeader(listField));
                continue;
            }
            if(fieldNumber == 27){
                if(value== null)ProtoReader.NoteObject(value = new Protos.PVPEvent(),reader);
                // GameChanger messages from field 27 are read into the list that GameChanger
                // returns. They never interact with the scalar fields 10 and 11.
                global::System.Collections.Generic.List<Protos.GameChanger> gameChangers = (value).GameChanger;
                if(gameChangers == null)gameChangers = new global::System.Collections.Generic.List<Protos.GameChanger>();
                int listField = reader.FieldNumber;
                do{
                    global::System.Collections.Generic.List<Protos.GameChanger> list = gameChangers;
                    global::ProtoBuf.SubItemToken token = ProtoReader.StartSubItem(reader);
                    Protos.GameChanger item = Read(((Protos.GameChanger)null),reader);
                    ProtoReader.EndSubItem(token,reader);
                    list.Add(item);
                }while(reader.TryReadFieldHeader(listField));
                continue;
            }
            if(fieldNumber == 28){
                if(value== null)ProtoReader.NoteObject(value = new Protos.PVPEvent(),reader);
                value.GuildEvent = reader.ReadBoolean();
                continue;
            }
            if(fieldNumber == 29){
                if(value== null)ProtoReader.NoteObject(value = new Protos.PVPEvent(),reader);
                // Guild awards from field 29 are read into the GuildAward list, one new
                // PVPEventAward per record.
                global::System.Collections.Generic.List<Protos.PVPEventAward> guildAwards = (value).GuildAward;
                if(guildAwards == null)guildAwards = new global::System.Collections.Generic.List<Protos.PVPEventAward>();
                int listField = reader.FieldNumber;
                do{
                    global::System.Collections.Generic.List<Protos.PVPEventAward> list = guildAwards;
                    global::ProtoBuf.SubItemToken token = ProtoReader.StartSubItem(reader);
                    Protos.PVPEventAward item = Read(((Protos.PVPEventAward)null),reader);
                    ProtoReader.EndSubItem(token,reader);
                    list.Add(item);
                }while(reader.TryReadFieldHeader(listField));
                continue;
            }
            if(fieldNumber == 30){
                if(value== null)ProtoReader.NoteObject(value = new Protos.PVPEvent(),reader);
                Protos.PVPEvent target = (value);
                global::ProtoBuf.SubItemToken token = ProtoReader.StartSubItem(reader);
                // The guild rank is read the same way as the player rank: Read receives the
                // existing GuildRank and the result is assigned back only when non-null.
                Protos.Rank guildRank = Read(target.GuildRank,reader);
                ProtoReader.EndSubItem(token,reader);
                if(guildRank!= null)target.GuildRank = guildRank;
                continue;
            }
            if(fieldNumber == 31){
                if(value== null)ProtoReader.NoteObject(value = new Protos.PVPEvent(),reader);
                value.ClaimedGuildReward = reader.ReadBoolean();
                continue;
            }
            if(fieldNumber == 32){
                if(value== null)ProtoReader.NoteObject(value = new Protos.PVPEvent(),reader);
                value.GuildEventMinimumBanners = reader.ReadInt32();
                continue;
            }
            // Unrecognised fields, including any number above 32, are kept as extension data
            // rather than skipped.
            if(value== null)ProtoReader.NoteObject(value = new Protos.PVPEvent(),reader);
            reader.AppendExtensionData(value);
        }
        // An event with no fields at all still returns a new instance holding only default values.
        if(value== null)ProtoReader.NoteObject(value = new Protos.PVPEvent(),reader);
        return value;
    }
}
