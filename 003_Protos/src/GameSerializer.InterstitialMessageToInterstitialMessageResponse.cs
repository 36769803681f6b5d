/*
 * Converts three interstitial message types to and from the protobuf wire format, as one part of
 * GameSerializer, a hand-written protobuf-net TypeModel. Each Write method emits fields in
 * ascending field-number order and skips any field whose value is null, empty or the default the
 * writer checks for. Each Read method loops over field headers until the reader reports none,
 * creates the target object only when needed, and sends unrecognized field numbers to extension
 * data. Nested messages go through the other Write and Read overloads of this partial class, each
 * framed by a start and end sub-item call. Writer and reader must agree on field numbers, wire
 * types and enum numbers.
 */
using ProtoBuf;
using ProtoBuf.Meta;
using System;
using System.Collections.Generic;

public sealed partial class GameSerializer : TypeModel
{
    /// <summary>
    /// Writes one InterstitialMessage field by field, and the writer's current position decides
    /// where the bytes land. The caller must already have opened a sub-item or top-level message.
    /// Scalar fields are left out when they hold their default, so a reader rebuilds them from
    /// whatever a new InterstitialMessage starts with.
    /// </summary>
    private static void Write(Protos.InterstitialMessage instance, ProtoWriter writer)
    {
        // Only the exact type is accepted. A derived instance throws here, because this method
        // knows only the base fields and a subtype's extra data would be lost without warning.
        if(instance.GetType() != typeof(Protos.InterstitialMessage)) TypeModel.ThrowUnexpectedSubtype(typeof(Protos.InterstitialMessage), instance.GetType());
        // One temporary is reused for every string field and one token for every sub-item, since
        // each value is written completely before the next is fetched.
        string strTemp;
        SubItemToken token;
        // Null and the empty string are treated the same, and neither is written. After a round
        // trip, an empty TitleKey comes back as whatever a new instance holds, not as "".
        switch(strTemp = instance.TitleKey)
        {
            case null:
            case "":
                break;
            default:
            {
                // Field 1 is length-delimited, so the header uses WireType.String, and WriteString
                // then writes the length prefix and the UTF-8 bytes.
                ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
                ProtoWriter.WriteString(strTemp, writer);
                break;
            }
        }
        switch(strTemp = instance.MessageKey)
        {
            case null:
            case "":
                break;
            default:
            {
                ProtoWriter.WriteFieldHeader(2, WireType.String, writer);
                ProtoWriter.WriteString(strTemp, writer);
                break;
            }
        }
        // Repeated string fields are written unpacked: one header and one value for each element,
        // in list order. A null list writes nothing, and so does an empty list.
        List<string> listTemp;
        if((listTemp = instance.TextureKey) != null)
            foreach(var i in listTemp)
            {
                ProtoWriter.WriteFieldHeader(3, WireType.String, writer);
                ProtoWriter.WriteString(i, writer);
            }
        Protos.InterstitialLinkTyped valInterstitialLinkTypedTemp;
        // NoLink counts as the default and is not written, so the reader has to start LinkTyped at
        // NoLink for NoLink to survive a round trip.
        if((valInterstitialLinkTypedTemp = instance.LinkTyped) != Protos.InterstitialLinkTyped.NoLink)
        {
            // The enum goes on the wire as a varint using the explicit numbers below, not the C#
            // enum's own integer values. Renumbering the C# enum therefore leaves the wire format
            // unchanged, but the Read mapping under field 4 has to be kept in step with this
            // table.
            ProtoWriter.WriteFieldHeader(4, WireType.Variant, writer);
            switch(valInterstitialLinkTypedTemp)
            {
                // Wire numbers: Shop is 0, Event is 1, NoLink is 2 and LoadingScreen is 3. For
                // example, LinkTyped = Event writes header 4 followed by varint 1.
                case Protos.InterstitialLinkTyped.Shop:
                    ProtoWriter.WriteInt32(0, writer);
                    break;
                case Protos.InterstitialLinkTyped.Event:
                    ProtoWriter.WriteInt32(1, writer);
                    break;
                case Protos.InterstitialLinkTyped.NoLink:
                    ProtoWriter.WriteInt32(2, writer);
                    break;
                case Protos.InterstitialLinkTyped.LoadingScreen:
                    ProtoWriter.WriteInt32(3, writer);
                    break;
                default:
                    // An enum value outside the four named members is rejected here instead of
                    // being written as a raw number.
                    ProtoWriter.ThrowEnumException(writer, valInterstitialLinkTypedTemp);
                    break;
            }
        }
        List<Protos.InterstitialParam> listInterstitialParamTemp;
        if((listInterstitialParamTemp = instance.Param) != null)
            foreach(var i in listInterstitialParamTemp)
            {
                // Each InterstitialParam is a length-delimited nested message, so it gets its own
                // field-5 header before the sub-item is opened.
                ProtoWriter.WriteFieldHeader(5, WireType.String, writer);
                // StartSubItem reserves room for the length prefix and returns a token. The
                // matching EndSubItem has to receive this same token, after the nested Write, so
                // the length can be filled in.
                token = ProtoWriter.StartSubItem(i, writer);
                // Overload resolution on the element type sends this call to the InterstitialParam
                // Write method in this partial class, not back into this method.
                Write(i, writer);
                ProtoWriter.EndSubItem(token, writer);
            }
        long valInt64Temp;
        // Zero counts as unset, so ExpireTime 0 produces no bytes. Int64 values go out as plain
        // varints, so a negative value would take ten bytes.
        if((valInt64Temp = instance.ExpireTime) != 0)
        {
            ProtoWriter.WriteFieldHeader(6, WireType.Variant, writer);
            ProtoWriter.WriteInt64(valInt64Temp, writer);
        }
        // Data reuses the list temporary from TextureKey. Each element becomes its own field-7
        // entry, just as TextureKey's elements do.
        if((listTemp = instance.Data) != null)
            foreach(var i in listTemp)
            {
                ProtoWriter.WriteFieldHeader(7, WireType.String, writer);
                ProtoWriter.WriteString(i, writer);
            }
        // Id goes under field 10, and the string fields after it continue from field 11 up to
        // field 33.
        switch(strTemp = instance.Id)
        {
            case null:
            case "":
                break;
            default:
            {
                ProtoWriter.WriteFieldHeader(10, WireType.String, writer);
                ProtoWriter.WriteString(strTemp, writer);
                break;
            }
        }
        int valInt32Temp;
        // The default MaxViewCount is 1, not 0. A value of 1 is left out and 0 is written, so a
        // round trip of 1 depends on a new InterstitialMessage already holding MaxViewCount 1.
        if((valInt32Temp = instance.MaxViewCount) != 1)
        {
            ProtoWriter.WriteFieldHeader(11, WireType.Variant, writer);
            ProtoWriter.WriteInt32(valInt32Temp, writer);
        }
        switch(strTemp = instance.Link)
        {
            case null:
            case "":
                break;
            default:
            {
                ProtoWriter.WriteFieldHeader(12, WireType.String, writer);
                ProtoWriter.WriteString(strTemp, writer);
                break;
            }
        }
        switch(strTemp = instance.SummaryKey)
        {
            case null:
            case "":
                break;
            default:
            {
                ProtoWriter.WriteFieldHeader(13, WireType.String, writer);
                ProtoWriter.WriteString(strTemp, writer);
                break;
            }
        }
        switch(strTemp = instance.SummaryThumb)
        {
            case null:
            case "":
                break;
            default:
            {
                ProtoWriter.WriteFieldHeader(14, WireType.String, writer);
                ProtoWriter.WriteString(strTemp, writer);
                break;
            }
        }
        switch(strTemp = instance.PackId)
        {
            case null:
            case "":
                break;
            default:
            {
                ProtoWriter.WriteFieldHeader(15, WireType.String, writer);
                ProtoWriter.WriteString(strTemp, writer);
                break;
            }
        }
        // LoadingScreenWeight follows the usual zero-means-absent rule. A weight of 0 is not
        // written, and a reader leaves the field at its initial value.
        if((valInt32Temp = instance.LoadingScreenWeight) != 0)
        {
            ProtoWriter.WriteFieldHeader(16, WireType.Variant, writer);
            ProtoWriter.WriteInt32(valInt32Temp, writer);
        }
        // StartTime, like ExpireTime, HiddenUntil and HiddenAfter, is a 64-bit varint and is
        // skipped when it is 0.
        if((valInt64Temp = instance.StartTime) != 0)
        {
            ProtoWriter.WriteFieldHeader(17, WireType.Variant, writer);
            ProtoWriter.WriteInt64(valInt64Temp, writer);
        }
        switch(strTemp = instance.LoadingScreenTextKey)
        {
            case null:
            case "":
                break;
            default:
            {
                ProtoWriter.WriteFieldHeader(18, WireType.String, writer);
                ProtoWriter.WriteString(strTemp, writer);
                break;
            }
        }
        switch(strTemp = instance.LoadingScreenSubtextKey)
        {
            case null:
            case "":
                break;
            default:
            {
                ProtoWriter.WriteFieldHeader(19, WireType.String, writer);
                ProtoWriter.WriteString(strTemp, writer);
                break;
            }
        }
        switch(strTemp = instance.MessageType)
        {
            case null:
            case "":
                break;
            default:
            {
                ProtoWriter.WriteFieldHeader(20, WireType.String, writer);
                ProtoWriter.WriteString(strTemp, writer);
                break;
            }
        }
        switch(strTemp = instance.SubtitleKey)
        {
            case null:
            case "":
                break;
            default:
            {
                ProtoWriter.WriteFieldHeader(21, WireType.String, writer);
                ProtoWriter.WriteString(strTemp, writer);
                break;
            }
        }
        List<Protos.GuaranteeMessage> listGuaranteeMessageTemp;
        if((listGuaranteeMessageTemp = instance.GuaranteeMessage) != null)
            foreach(var i in listGuaranteeMessageTemp)
            {
                // Each GuaranteeMessage is framed as its own field-22 sub-message, and the
                // element's Write call is bracketed by the token as with Param.
                ProtoWriter.WriteFieldHeader(22, WireType.String, writer);
                token = ProtoWriter.StartSubItem(i, writer);
                Write(i, writer);
                ProtoWriter.EndSubItem(token, writer);
            }
        switch(strTemp = instance.BulkPackId)
        {
            case null:
            case "":
                break;
            default:
            {
                ProtoWriter.WriteFieldHeader(23, WireType.String, writer);
                ProtoWriter.WriteString(strTemp, writer);
                break;
            }
        }
        Protos.InventoryDelta valInventoryDeltaTemp;
        // Award is a single optional nested message. A null Award writes nothing, while a non-null
        // Award is framed even when it has no fields, which puts an empty length-delimited field
        // 24 on the wire.
        if((valInventoryDeltaTemp = instance.Award) != null)
        {
            ProtoWriter.WriteFieldHeader(24, WireType.String, writer);
            token = ProtoWriter.StartSubItem(valInventoryDeltaTemp, writer);
            Write(valInventoryDeltaTemp, writer);
            ProtoWriter.EndSubItem(token, writer);
        }
        List<int> listInt32;
        // These ints are written unpacked, one Variant header per element. The reader under field
        // 25 accepts this form and the packed form as well.
        if((listInt32 = instance.InterstitialType) != null)
            foreach(var i in listInt32)
            {
                ProtoWriter.WriteFieldHeader(25, WireType.Variant, writer);
                ProtoWriter.WriteInt32(i, writer);
            }
        switch(strTemp = instance.UrlLink)
        {
            case null:
            case "":
                break;
            default:
            {
                ProtoWriter.WriteFieldHeader(26, WireType.String, writer);
                ProtoWriter.WriteString(strTemp, writer);
                break;
            }
        }
        bool valBooleanTemp;
        // Only true is written, as field 27 with varint 1. false is left out.
        if((valBooleanTemp = instance.Featured) != false)
        {
            ProtoWriter.WriteFieldHeader(27, WireType.Variant, writer);
            ProtoWriter.WriteBoolean(valBooleanTemp, writer);
        }
        // Announcement contents follow the same repeated-sub-message pattern as Param, under field
        // 28.
        List<Protos.InterstitialAnnouncementContent> listInterstitialAnnouncementContentTemp;
        if((listInterstitialAnnouncementContentTemp = instance.AnnouncementContent) != null)
            foreach(var i in listInterstitialAnnouncementContentTemp)
            {
                ProtoWriter.WriteFieldHeader(28, WireType.String, writer);
                token = ProtoWriter.StartSubItem(i, writer);
                Write(i, writer);
                ProtoWriter.EndSubItem(token, writer);
            }
        switch(strTemp = instance.AnnouncementButtonText)
        {
            case null:
            case "":
                break;
            default:
            {
                ProtoWriter.WriteFieldHeader(29, WireType.String, writer);
                ProtoWriter.WriteString(strTemp, writer);
                break;
            }
        }
        switch(strTemp = instance.AnnouncementFooterText)
        {
            case null:
            case "":
                break;
            default:
            {
                ProtoWriter.WriteFieldHeader(30, WireType.String, writer);
                ProtoWriter.WriteString(strTemp, writer);
                break;
            }
        }
        // HiddenUntil and HiddenAfter, fields 31 and 32, are written only when they are nonzero.
        if((valInt64Temp = instance.HiddenUntil) != 0)
        {
            ProtoWriter.WriteFieldHeader(31, WireType.Variant, writer);
            ProtoWriter.WriteInt64(valInt64Temp, writer);
        }
        if((valInt64Temp = instance.HiddenAfter) != 0)
        {
            ProtoWriter.WriteFieldHeader(32, WireType.Variant, writer);
            ProtoWriter.WriteInt64(valInt64Temp, writer);
        }
        // Claim, field 33, is the last known field. Each claim is a nested message written through
        // the Claim overload.
        List<Protos.Claim> listClaimTemp;
        if((listClaimTemp = instance.Claim) != null)
            foreach(var i in listClaimTemp)
            {
                ProtoWriter.WriteFieldHeader(33, WireType.String, writer);
                token = ProtoWriter.StartSubItem(i, writer);
                Write(i, writer);
                ProtoWriter.EndSubItem(token, writer);
            }
        // Unknown fields that an earlier Read stored on this instance are written back after all
        // the known fields, which is how data from field numbers this code does not handle
        // survives a read-write round trip.
        ProtoWriter.AppendExtensionData(instance, writer);
    }
    /// <summary>
    /// Reads fields until ReadFieldHeader returns 0 at the end of the current message or sub-item.
    /// When instance is null, a new object is made at the first field, or at the end if there are
    /// no fields. When instance is given, the values read are merged into it. Fields may arrive in
    /// any order, and a scalar that appears twice keeps its last value.
    /// </summary>
    private static Protos.InterstitialMessage Read(Protos.InterstitialMessage instance, ProtoReader reader)
    {
        int num;
        while((num = reader.ReadFieldHeader()) > 0)
        {
            switch(num)
            {
                case 1:
                {
                    // The object is created lazily and recorded with the reader through NoteObject
                    // as soon as it exists. This check is repeated in every case because any field
                    // may come first.
                    if(instance == null) ProtoReader.NoteObject(instance = new Protos.InterstitialMessage(), reader);
                    string titleKey;
                    // When ReadString returns null, the current TitleKey is kept instead of being
                    // replaced.
                    if((titleKey = reader.ReadString()) != null)
                    {
                        instance.TitleKey = titleKey;
                    }
                    break;
                }
                case 2:
                {
                    if(instance == null) ProtoReader.NoteObject(instance = new Protos.InterstitialMessage(), reader);
                    string messageKey;
                    if((messageKey = reader.ReadString()) != null)
                    {
                        instance.MessageKey = messageKey;
                    }
                    break;
                }
                case 3:
                {
                    if(instance == null) ProtoReader.NoteObject(instance = new Protos.InterstitialMessage(), reader);
                    // The list comes from the instance, or is created when the instance has none,
                    // and the values read below are added to this local.
                    var textureKey = instance.TextureKey;
                    if(textureKey == null) textureKey = new List<string>();
                    // The field number is saved so the loop can keep reading while the following
                    // headers repeat it. Consecutive field-3 entries are read in one pass, and any
                    // later field-3 entries come back through this case again.
                    int fieldNumber = reader.FieldNumber;
                    do
                    {
                        // Each string is added in wire order. The do-while guarantees at least one
                        // element, because a header for this field has already been consumed.
                        textureKey.Add(reader.ReadString());
                    }
                    while(reader.TryReadFieldHeader(fieldNumber));
                    break;
                }
                case 4:
                {
                    if(instance == null) ProtoReader.NoteObject(instance = new Protos.InterstitialMessage(), reader);
                    // The varint is mapped back through the same table the writer uses: 0 is Shop,
                    // 1 is Event, 2 is NoLink and 3 is LoadingScreen.
                    int wire = reader.ReadInt32();
                    switch(wire)
                    {
                        case 0:
                            instance.LinkTyped = Protos.InterstitialLinkTyped.Shop;
                            break;
                        case 1:
                            instance.LinkTyped = Protos.InterstitialLinkTyped.Event;
                            break;
                        case 2:
                            instance.LinkTyped = Protos.InterstitialLinkTyped.NoLink;
                            break;
                        case 3:
                            instance.LinkTyped = Protos.InterstitialLinkTyped.LoadingScreen;
                            break;
                        default:
                            // An enum number outside 0 to 3 throws here instead of storing an
                            // undefined enum value.
                            reader.ThrowEnumException(typeof(Protos.InterstitialLinkTyped), wire);
                            break;
                    }
                    break;
                }
                case 5:
                {
                    if(instance == null) ProtoReader.NoteObject(instance = new Protos.InterstitialMessage(), reader);
                    var param = instance.Param;
                    if(param == null) param = new List<Protos.InterstitialParam>();
                    int fieldNumber = reader.FieldNumber;
                    do
                    {
                        SubItemToken token = ProtoReader.StartSubItem(reader);
                        // Passing a typed null makes the nested Read create a fresh
                        // InterstitialParam for each element, so elements never merge into one
                        // another.
                        var item = Read((Protos.InterstitialParam)null, reader);
                        // EndSubItem has to close the frame that StartSubItem opened, so the outer
                        // reader continues after this element's bytes.
                        ProtoReader.EndSubItem(token, reader);
                        param.Add(item);
                    }
                    while(reader.TryReadFieldHeader(fieldNumber));
                    break;
                }
                case 6:
                {
                    if(instance == null) ProtoReader.NoteObject(instance = new Protos.InterstitialMessage(), reader);
                    // A repeated field 6 overwrites the value, so the last occurrence wins.
                    instance.ExpireTime = reader.ReadInt64();
                    break;
                }
                case 7:
                {
                    if(instance == null) ProtoReader.NoteObject(instance = new Protos.InterstitialMessage(), reader);
                    var data = instance.Data;
                    if(data == null) data = new List<string>();
                    int fieldNumber = reader.FieldNumber;
                    do
                    {
                        data.Add(reader.ReadString());
                    }
                    while(reader.TryReadFieldHeader(fieldNumber));
                    break;
                }
                case 10:
                {
                    if(instance == null) ProtoReader.NoteObject(instance = new Protos.InterstitialMessage(), reader);
                    string id;
                    if((id = reader.ReadString()) != null)
                    {
                        instance.Id = id;
                    }
                    break;
                }
                case 11:
                {
                    if(instance == null) ProtoReader.NoteObject(instance = new Protos.InterstitialMessage(), reader);
                    // A MaxViewCount of 0 that is present on the wire is stored here. If the field
                    // is absent, the new instance's own starting value is kept.
                    instance.MaxViewCount = reader.ReadInt32();
                    break;
                }
                case 12:
                {
                    if(instance == null) ProtoReader.NoteObject(instance = new Protos.InterstitialMessage(), reader);
                    string link;
                    if((link = reader.ReadString()) != null)
                    {
                        instance.Link = link;
                    }
                    break;
                }
                case 13:
                {
                    if(instance == null) ProtoReader.NoteObject(instance = new Protos.InterstitialMessage(), reader);
                    string summaryKey;
                    if((summaryKey = reader.ReadString()) != null)
                    {
                        instance.SummaryKey = summaryKey;
                    }
                    break;
                }
                case 14:
                {
                    if(instance == null) ProtoReader.NoteObject(instance = new Protos.InterstitialMessage(), reader);
                    string summaryThumb;
                    if((summaryThumb = reader.ReadString()) != null)
                    {
                        instance.SummaryThumb = summaryThumb;
                    }
                    break;
                }
                case 15:
                {
                    if(instance == null) ProtoReader.NoteObject(instance = new Protos.InterstitialMessage(), reader);
                    string packId;
                    if((packId = reader.ReadString()) != null)
                    {
                        instance.PackId = packId;
                    }
                    break;
                }
                case 16:
                {
                    if(instance == null) ProtoReader.NoteObject(instance = new Protos.InterstitialMessage(), reader);
                    instance.LoadingScreenWeight = reader.ReadInt32();
                    break;
                }
                case 17:
                {
                    if(instance == null) ProtoReader.NoteObject(instance = new Protos.InterstitialMessage(), reader);
                    instance.StartTime = reader.ReadInt64();
                    break;
                }
                case 18:
                {
                    if(instance == null) ProtoReader.NoteObject(instance = new Protos.InterstitialMessage(), reader);
                    string loadingScreenTextKey;
                    if((loadingScreenTextKey = reader.ReadString()) != null)
                    {
                        instance.LoadingScreenTextKey = loadingScreenTextKey;
                    }
                    break;
                }
                case 19:
                {
                    if(instance == null) ProtoReader.NoteObject(instance = new Protos.InterstitialMessage(), reader);
                    string loadingScreenSubtextKey;
                    if((loadingScreenSubtextKey = reader.ReadString()) != null)
                    {
                        instance.LoadingScreenSubtextKey = loadingScreenSubtextKey;
                    }
                    break;
                }
                case 20:
                {
                    if(instance == null) ProtoReader.NoteObject(instance = new Protos.InterstitialMessage(), reader);
                    string messageType;
                    if((messageType = reader.ReadString()) != null)
                    {
                        instance.MessageType = messageType;
                    }
                    break;
                }
                case 21:
                {
                    if(instance == null) ProtoReader.NoteObject(instance = new Protos.InterstitialMessage(), reader);
                    string subtitleKey;
                    if((subtitleKey = reader.ReadString()) != null)
                    {
                        instance.SubtitleKey = subtitleKey;
                    }
                    break;
                }
                case 22:
                {
                    if(instance == null) ProtoReader.NoteObject(instance = new Protos.InterstitialMessage(), reader);
                    var guaranteeMessage = instance.GuaranteeMessage;
                    if(guaranteeMessage == null) guaranteeMessage = new List<Protos.GuaranteeMessage>();
                    int fieldNumber = reader.FieldNumber;
                    do
                    {
                        SubItemToken token = ProtoReader.StartSubItem(reader);
                        // Each GuaranteeMessage is read into a new object between its start and
                        // end sub-item calls, and then added to the local list.
                        var item = Read((Protos.GuaranteeMessage)null, reader);
                        ProtoReader.EndSubItem(token, reader);
                        guaranteeMessage.Add(item);
                    }
                    while(reader.TryReadFieldHeader(fieldNumber));
                    break;
                }
                case 23:
                {
                    if(instance == null) ProtoReader.NoteObject(instance = new Protos.InterstitialMessage(), reader);
                    string bulkPackId;
                    if((bulkPackId = reader.ReadString()) != null)
                    {
                        instance.BulkPackId = bulkPackId;
                    }
                    break;
                }
                case 24:
                {
                    if(instance == null) ProtoReader.NoteObject(instance = new Protos.InterstitialMessage(), reader);
                    // Unlike the repeated message fields, Award is merged. The existing object, if
                    // there is one, is passed to the nested Read so that a second field-24 entry
                    // adds to the first instead of replacing it.
                    var existingAward = instance.Award;
                    SubItemToken token = ProtoReader.StartSubItem(reader);
                    var award = Read(existingAward, reader);
                    ProtoReader.EndSubItem(token, reader);
                    // The nested Read returns an object even for an empty sub-message, so Award is
                    // set here whenever field 24 appears.
                    if(award != null)
                    {
                        instance.Award = award;
                    }
                    break;
                }
                case 25:
                {
                    if(instance == null) ProtoReader.NoteObject(instance = new Protos.InterstitialMessage(), reader);
                    var interstitialType = instance.InterstitialType;
                    if(interstitialType == null) interstitialType = new List<int>();
                    // Field 25 may come unpacked, as one varint per header, or packed, as a single
                    // length-delimited block of varints. The wire type of the current header
                    // decides which path runs.
                    if(reader.WireType != WireType.String)
                    {
                        int fieldNumber = reader.FieldNumber;
                        // In the unpacked form, consecutive field-25 headers are read in one loop,
                        // the same way the repeated string fields are.
                        do
                        {
                            interstitialType.Add(reader.ReadInt32());
                        }
                        while(reader.TryReadFieldHeader(fieldNumber));
                    }
                    else
                    {
                        // In the packed form, the block is opened as a sub-item, and HasSubValue
                        // reports whether any varints are left before the closing EndSubItem. For
                        // example, a block of length 3 holding 1, 2 and 3 yields three elements.
                        SubItemToken token = ProtoReader.StartSubItem(reader);
                        while(ProtoReader.HasSubValue(WireType.Variant, reader))
                            interstitialType.Add(reader.ReadInt32());
                        ProtoReader.EndSubItem(token, reader);
                    }
                    break;
                }
                case 26:
                {
                    if(instance == null) ProtoReader.NoteObject(instance = new Protos.InterstitialMessage(), reader);
                    string urlLink;
                    if((urlLink = reader.ReadString()) != null)
                    {
                        instance.UrlLink = urlLink;
                    }
                    break;
                }
                case 27:
                {
                    if(instance == null) ProtoReader.NoteObject(instance = new Protos.InterstitialMessage(), reader);
                    // Any nonzero varint reads as true. Because the writer leaves false out, an
                    // absent field 27 leaves Featured at its initial value.
                    instance.Featured = reader.ReadBoolean();
                    break;
                }
                case 28:
                {
                    if(instance == null) ProtoReader.NoteObject(instance = new Protos.InterstitialMessage(), reader);
                    var announcementContent = instance.AnnouncementContent;
                    if(announcementContent == null) announcementContent = new List<Protos.InterstitialAnnouncementContent>();
                    int fieldNumber = reader.FieldNumber;
                    do
                    {
                        SubItemToken token = ProtoReader.StartSubItem(reader);
                        // Announcement contents are read one element at a time into new objects,
                        // just as GuaranteeMessage and Claim are.
                        var item = Read((Protos.InterstitialAnnouncementContent)null, reader);
                        ProtoReader.EndSubItem(token, reader);
                        announcementContent.Add(item);
                    }
                    while(reader.TryReadFieldHeader(fieldNumber));
                    break;
                }
                case 29:
                {
                    if(instance == null) ProtoReader.NoteObject(instance = new Protos.InterstitialMessage(), reader);
                    string announcementButtonText;
                    if((announcementButtonText = reader.ReadString()) != null)
                    {
                        instance.AnnouncementButtonText = announcementButtonText;
                    }
                    break;
                }
                case 30:
                {
                    if(instance == null) ProtoReader.NoteObject(instance = new Protos.InterstitialMessage(), reader);
                    string announcementFooterText;
                    if((announcementFooterText = reader.ReadString()) != null)
                    {
                        instance.AnnouncementFooterText = announcementFooterText;
                    }
                    break;
                }
                case 31:
                {
                    if(instance == null) ProtoReader.NoteObject(instance = new Protos.InterstitialMessage(), reader);
                    instance.HiddenUntil = reader.ReadInt64();
                    break;
                }
                case 32:
                {
                    if(instance == null) ProtoReader.NoteObject(instance = new Protos.InterstitialMessage(), reader);
                    instance.HiddenAfter = reader.ReadInt64();
                    break;
                }
                case 33:
                {
                    if(instance == null) ProtoReader.NoteObject(instance = new Protos.InterstitialMessage(), reader);
                    var claim = instance.Claim;
                    if(claim == null) claim = new List<Protos.Claim>();
                    int fieldNumber = reader.FieldNumber;
                    do
                    {
                        SubItemToken token = ProtoReader.StartSubItem(reader);
                        // Each Claim is read into a new object through the Claim overload before
                        // it is added.
                        var item = Read((Protos.Claim)null, reader);
                        ProtoReader.EndSubItem(token, reader);
                        claim.Add(item);
                    }
                    while(reader.TryReadFieldHeader(fieldNumber));
                    break;
                }
                default:
                {
                    // Field numbers this method does not handle are still read, so the stream
                    // stays aligned. Their raw bytes are stored as extension data, which the
                    // writer's AppendExtensionData call emits again.
                    if(instance == null) ProtoReader.NoteObject(instance = new Protos.InterstitialMessage(), reader);
                    reader.AppendExtensionData(instance);
                    break;
                }
            }
        }
        // A message with no fields at all still produces a non-null object, so callers always
        // receive an InterstitialMessage.
        if(instance == null) ProtoReader.NoteObject(instance = new Protos.InterstitialMessage(), reader);
        return instance;
    }
    /// <summary>
    /// The request type has no known fields. Writing it produces only the extension data captured
    /// from an earlier read, if there is any.
    /// </summary>
    private static void Write(Protos.InterstitialMessageRequest instance, ProtoWriter writer)
    {
        // As with InterstitialMessage, only the exact type is accepted, and a subtype throws.
        if(instance.GetType() != typeof(Protos.InterstitialMessageRequest)) TypeModel.ThrowUnexpectedSubtype(typeof(Protos.InterstitialMessageRequest), instance.GetType());
        ProtoWriter.AppendExtensionData(instance, writer);
    }
    /// <summary>
    /// Every field of a request is unknown to this code, so each header the loop sees goes to
    /// extension data. An empty input yields a new, empty request.
    /// </summary>
    private static Protos.InterstitialMessageRequest Read(Protos.InterstitialMessageRequest instance, ProtoReader reader)
    {
        int num;
        while((num = reader.ReadFieldHeader()) > 0)
        {
            switch(num)
            {
                // The switch has only a default branch, so every field number is captured in
                // extension data.
                default:
                {
                    if(instance == null) ProtoReader.NoteObject(instance = new Protos.InterstitialMessageRequest(), reader);
                    reader.AppendExtensionData(instance);
                    break;
                }
            }
        }
        // A zero-length request still produces an object instead of null.
        if(instance == null) ProtoReader.NoteObject(instance = new Protos.InterstitialMessageRequest(), reader);
        return instance;
    }
    /// <summary>
    /// Writes a response as a list of InterstitialMessage entries, each under field 1, followed by
    /// any extension data.
    /// </summary>
    private static void Write(Protos.InterstitialMessageResponse instance, ProtoWriter writer)
    {
        // Subtypes are rejected here for the same reason as in the other two Write methods.
        if(instance.GetType() != typeof(Protos.InterstitialMessageResponse)) TypeModel.ThrowUnexpectedSubtype(typeof(Protos.InterstitialMessageResponse), instance.GetType());
        List<Protos.InterstitialMessage> listInterstitialMessageTemp;
        // A null Messages list and an empty one both write nothing. For example, two messages give
        // two separate field-1 entries, each one length-prefixed.
        if((listInterstitialMessageTemp = instance.Messages) != null)
            foreach(var i in listInterstitialMessageTemp)
            {
                ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
                // Each message is framed as a sub-item, and the call inside the frame goes to the
                // InterstitialMessage Write method above, which emits all of that message's fields
                // and its own extension data.
                SubItemToken token = ProtoWriter.StartSubItem(i, writer);
                Write(i, writer);
                ProtoWriter.EndSubItem(token, writer);
            }
        // Unknown fields held on the response are written after the message list, so they survive
        // a round trip.
        ProtoWriter.AppendExtensionData(instance, writer);
    }
}
