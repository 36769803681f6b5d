/*
 * Converts three message types to and from the protobuf wire format with protobuf-net's reader and
 * writer: MetadataResponse is read only, while NexusMapEvent and NexusMapStatus are both written
 * and read. Each Read loops over field headers and switches on the field number. It creates the
 * target object the first time any field arrives and reads nested messages between StartSubItem
 * and EndSubItem. Field numbers it does not recognise are kept as extension data. Each Write first
 * rejects subclasses, then emits only the fields that hold non-default values, in ascending
 * field-number order, and finally appends the stored extension data. Unknown fields therefore
 * survive a read-then-write round trip. Nested and repeated messages are handled by calling the
 * Read or Write overload that matches the member's static type, so a NexusMapEvent carries a list
 * of NexusMapStatus records on field 6.
 */
using global::System;
using global::System.Collections.Generic;
using global::System.Reflection;
using global::Protos;
#pragma warning disable CS1591, CS0612, CS3021

    public sealed partial class GameSerializer : ProtoBuf.Meta.TypeModel {
        #region Read methods

        /// <summary>
        /// Decodes a MetadataResponse from the reader's current position. When obj is null, a fresh
        /// instance is built. When obj is non-null, the incoming fields are merged into it: scalars
        /// and strings present on the wire overwrite the old values, and absent fields keep them.
        /// The loop stops when ReadFieldHeader returns 0, which happens at the end of the stream or
        /// at the limit set by an enclosing StartSubItem.
        /// </summary>
        private static global::Protos.MetadataResponse Read(global::Protos.MetadataResponse obj, ProtoBuf.ProtoReader reader)
        {
            int num;
                // Each header yields the field number; the wire type is kept inside the reader, so
                // the matching ReadString, ReadInt32 and similar calls must follow before the next
                // header is read.
                while ((num = reader.ReadFieldHeader()) > 0) {

                        switch(num) {
                            case 1:
                            {
                                // Every case repeats this lazy creation, so whichever field
                                // arrives first creates the object, and it is registered with the
                                // reader exactly once.
                                if(obj == null) { obj = new global::Protos.MetadataResponse(); ProtoBuf.ProtoReader.NoteObject(obj, reader); }
                                // If Config already holds a list, new entries are appended to it
                                // rather than replacing it, so a merge accumulates entries from
                                // both sources.
                                var tmp = obj.Config ?? new List<global::Protos.ConfigEntry>();
                                // Holds the field number that has just been read (1 here), so the
                                // do-while below can keep consuming headers for this same repeated
                                // field.
                                int fieldTracking = reader.FieldNumber;
                                {
                                    // The first element's header was already consumed by the outer
                                    // loop, hence do-while. TryReadFieldHeader consumes the next
                                    // header only when it matches fieldTracking. For example,
                                    // headers 1,1,1,2 produce three entries, and header 2 is left
                                    // for the outer ReadFieldHeader.
                                    do {
                                        // StartSubItem reads the length prefix and limits the
                                        // reader to that many bytes, so the nested Read stops at
                                        // the element's end. EndSubItem must follow in the same
                                        // order to restore the outer limit and check that the
                                        // element was fully consumed.
                                        var token = ProtoBuf.ProtoReader.StartSubItem(reader);
                                        // Passing null makes every element a new ConfigEntry
                                        // instead of merging into an earlier one.
                                        var item = Read((global::Protos.ConfigEntry)null, reader);
                                        ProtoBuf.ProtoReader.EndSubItem(token, reader);
                                        tmp.Add(item);
                                    } while(reader.TryReadFieldHeader(fieldTracking));
                                }
                            }
                            break;
                            case 2:
                            {
                                if(obj == null) { obj = new global::Protos.MetadataResponse(); ProtoBuf.ProtoReader.NoteObject(obj, reader); }
                                var tmp = reader.ReadString();
        // A null string leaves the existing value untouched. This matters when obj is being merged
        // into, because a prior value is kept.
        if(tmp != null) obj.LatestStoreCatalogVersion = tmp;
                            }
                            break;
                            case 3:
                            {
                                if(obj == null) { obj = new global::Protos.MetadataResponse(); ProtoBuf.ProtoReader.NoteObject(obj, reader); }
                                var tmp = reader.ReadString();
        if(tmp != null) obj.LatestUnitDefinitionVersion = tmp;
                            }
                            break;
                            case 4:
                            {
                                if(obj == null) { obj = new global::Protos.MetadataResponse(); ProtoBuf.ProtoReader.NoteObject(obj, reader); }
                                // Stored straight from the varint; a repeated field 4 simply
                                // overwrites, so the last value on the wire wins.
                                obj.AssetVersion = reader.ReadInt32();
                            }
                            break;
                            case 5:
                            {
                                if(obj == null) { obj = new global::Protos.MetadataResponse(); ProtoBuf.ProtoReader.NoteObject(obj, reader); }
                                var tmp = reader.ReadString();
        if(tmp != null) obj.AssetSubpath = tmp;
                            }
                            break;
                            case 6:
                            {
                                if(obj == null) { obj = new global::Protos.MetadataResponse(); ProtoBuf.ProtoReader.NoteObject(obj, reader); }
                                var tmp = reader.ReadString();
        if(tmp != null) obj.TexFormat = tmp;
                            }
                            break;
                            case 7:
                            {
                                if(obj == null) { obj = new global::Protos.MetadataResponse(); ProtoBuf.ProtoReader.NoteObject(obj, reader); }
                                // ServerTimestamp is read as a 64-bit varint, unlike the 32-bit
                                // AssetVersion, so values beyond the int range are kept.
                                obj.ServerTimestamp = reader.ReadInt64();
                            }
                            break;
                            case 8:
                            {
                                if(obj == null) { obj = new global::Protos.MetadataResponse(); ProtoBuf.ProtoReader.NoteObject(obj, reader); }
                                // A boolean varint; any later occurrence of field 8 replaces the
                                // earlier one.
                                obj.DebugMode = reader.ReadBoolean();
                            }
                            break;
                            case 9:
                            {
                                if(obj == null) { obj = new global::Protos.MetadataResponse(); ProtoBuf.ProtoReader.NoteObject(obj, reader); }
                                var tmp = reader.ReadString();
        if(tmp != null) obj.LatestLocalizationBundleVersion = tmp;
                            }
                            break;
                    
                            default: 
                            {
                                if(obj == null) { obj = new global::Protos.MetadataResponse(); ProtoBuf.ProtoReader.NoteObject(obj, reader); }
                                // Any field number not listed above, for example 10, is copied
                                // into obj's extension store instead of being dropped. That data
                                // is what AppendExtensionData writes back out on serialisation.
                                reader.AppendExtensionData(obj);
                            break;
                            }
                        }

                }

            // A message with no fields at all (zero-length sub-item or empty stream) still returns
            // a new, registered instance, so callers never receive null from this method.
            if(obj == null) { obj = new global::Protos.MetadataResponse(); ProtoBuf.ProtoReader.NoteObject(obj, reader); }
            return obj;
        }


        #endregion


        #region Write methods
        /// <summary>
        /// Encodes a NexusMapEvent. The exact-type check throws for any subclass, because this
        /// method only knows the base type's fields. Every field is skipped when it equals its
        /// default: null or empty strings, 0 numbers and null lists. Reading such output therefore
        /// leaves those members at whatever the target already held, or at the defaults for a new
        /// object. Field 9 is never written.
        /// </summary>
        private static void Write(global::Protos.NexusMapEvent obj, ProtoBuf.ProtoWriter writer)
        {if((object)obj.GetType()!= typeof(global::Protos.NexusMapEvent)) ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::Protos.NexusMapEvent), obj.GetType());
{var tmp = obj.Id;
// Null and empty strings are treated alike and omitted, so an Id of "" cannot be distinguished
// from an unset Id after a round trip.
if(tmp != null && tmp != "") { ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.String, writer); ProtoBuf.ProtoWriter.WriteString(tmp, writer); }
}
{var tmp = obj.TitleKey;
if(tmp != null && tmp != "") { ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.String, writer); ProtoBuf.ProtoWriter.WriteString(tmp, writer); }
}
{var tmp = obj.DescriptionKey;
if(tmp != null && tmp != "") { ProtoBuf.ProtoWriter.WriteFieldHeader(3, ProtoBuf.WireType.String, writer); ProtoBuf.ProtoWriter.WriteString(tmp, writer); }
}
{var tmp = obj.StartTime;
// StartTime of 0 is omitted. Any other value, negative ones included, goes out as a Variant
// field-4 int64.
if(tmp != default(long)) { ProtoBuf.ProtoWriter.WriteFieldHeader(4, ProtoBuf.WireType.Variant, writer); ProtoBuf.ProtoWriter.WriteInt64(tmp, writer); }
}
{var tmp = obj.EndTime;
if(tmp != default(long)) { ProtoBuf.ProtoWriter.WriteFieldHeader(5, ProtoBuf.WireType.Variant, writer); ProtoBuf.ProtoWriter.WriteInt64(tmp, writer); }
}
{var tmp = obj.NexusMapStatus;
  // Each list element is written as its own length-delimited field-6 record, not as one packed
  // block. This matches the reader's do-while loop over consecutive field-6 headers. A null or
  // empty list writes nothing.
  if(tmp != null) {var tmp2 = tmp.GetEnumerator();
  try {
        while(tmp2.MoveNext()) { var listItem = tmp2.Current;
             { ProtoBuf.ProtoWriter.WriteFieldHeader(6, ProtoBuf.WireType.String, writer); var token = ProtoBuf.ProtoWriter.StartSubItem(listItem, writer); Write(listItem, writer); ProtoBuf.ProtoWriter.EndSubItem(token, writer); }
        }
  } finally {
       // Disposing in finally releases the enumerator even if a nested Write throws partway
       // through the list.
       tmp2.Dispose();
  }
}
}
{var tmp = obj.DescriptionLongKey;
if(tmp != null && tmp != "") { ProtoBuf.ProtoWriter.WriteFieldHeader(7, ProtoBuf.WireType.String, writer); ProtoBuf.ProtoWriter.WriteString(tmp, writer); }
}
{var tmp = obj.DescriptionImage;
if(tmp != null && tmp != "") { ProtoBuf.ProtoWriter.WriteFieldHeader(8, ProtoBuf.WireType.String, writer); ProtoBuf.ProtoWriter.WriteString(tmp, writer); }
}
{var tmp = obj.Priority;
// Priority uses field 10; number 9 is skipped here and in the reader, so an incoming field 9 lands
// in extension data.
if(tmp != default(int)) { ProtoBuf.ProtoWriter.WriteFieldHeader(10, ProtoBuf.WireType.Variant, writer); ProtoBuf.ProtoWriter.WriteInt32(tmp, writer); }
}
{var tmp = obj.EventType;
if(tmp != null && tmp != "") { ProtoBuf.ProtoWriter.WriteFieldHeader(11, ProtoBuf.WireType.String, writer); ProtoBuf.ProtoWriter.WriteString(tmp, writer); }
}
{//HighlightColor
var tmp = obj.HighlightColor;
// The nested message is wrapped in StartSubItem/EndSubItem so its length prefix is filled in after
// its body is written. The Write overload is chosen from the declared type of HighlightColor.
if(tmp != null) { ProtoBuf.ProtoWriter.WriteFieldHeader(12, ProtoBuf.WireType.String, writer); var token = ProtoBuf.ProtoWriter.StartSubItem(tmp, writer); Write(tmp, writer); ProtoBuf.ProtoWriter.EndSubItem(token, writer); }
}
{var tmp = obj.EventSubtitle;
if(tmp != null && tmp != "") { ProtoBuf.ProtoWriter.WriteFieldHeader(13, ProtoBuf.WireType.String, writer); ProtoBuf.ProtoWriter.WriteString(tmp, writer); }
}
{var tmp = obj.TutorialMessageId;
if(tmp != null && tmp != "") { ProtoBuf.ProtoWriter.WriteFieldHeader(14, ProtoBuf.WireType.String, writer); ProtoBuf.ProtoWriter.WriteString(tmp, writer); }
}
{var tmp = obj.UnlockInvItemId;
if(tmp != default(int)) { ProtoBuf.ProtoWriter.WriteFieldHeader(15, ProtoBuf.WireType.Variant, writer); ProtoBuf.ProtoWriter.WriteInt32(tmp, writer); }
}
{var tmp = obj.UnlockInvItemQty;
if(tmp != default(int)) { ProtoBuf.ProtoWriter.WriteFieldHeader(16, ProtoBuf.WireType.Variant, writer); ProtoBuf.ProtoWriter.WriteInt32(tmp, writer); }
}
{var tmp = obj.MaximumRuns;
if(tmp != default(int)) { ProtoBuf.ProtoWriter.WriteFieldHeader(17, ProtoBuf.WireType.Variant, writer); ProtoBuf.ProtoWriter.WriteInt32(tmp, writer); }
}
{var tmp = obj.TimeLimit;
if(tmp != default(int)) { ProtoBuf.ProtoWriter.WriteFieldHeader(18, ProtoBuf.WireType.Variant, writer); ProtoBuf.ProtoWriter.WriteInt32(tmp, writer); }
}
{var tmp = obj.LastUnlockedUnixTimestamp;
if(tmp != default(long)) { ProtoBuf.ProtoWriter.WriteFieldHeader(19, ProtoBuf.WireType.Variant, writer); ProtoBuf.ProtoWriter.WriteInt64(tmp, writer); }
}
{var tmp = obj.RemainingAvailableRuns;
if(tmp != default(int)) { ProtoBuf.ProtoWriter.WriteFieldHeader(20, ProtoBuf.WireType.Variant, writer); ProtoBuf.ProtoWriter.WriteInt32(tmp, writer); }
}
// Extension data captured by Read goes last, after all known fields. A message read with, say, an
// unknown field 9 and written back keeps that field.
ProtoBuf.ProtoWriter.AppendExtensionData(obj, writer);}        
        #endregion

        #region Read methods

        /// <summary>
        /// Decodes a NexusMapEvent with the same merge rules as the MetadataResponse reader. Field
        /// numbers match those used by the Write above, so the two must change together when a
        /// field is added or renumbered.
        /// </summary>
        private static global::Protos.NexusMapEvent Read(global::Protos.NexusMapEvent obj, ProtoBuf.ProtoReader reader)
        {
            int num;
                while ((num = reader.ReadFieldHeader()) > 0) {

                        switch(num) {
                            case 1:
                            {
                                if(obj == null) { obj = new global::Protos.NexusMapEvent(); ProtoBuf.ProtoReader.NoteObject(obj, reader); }
                                var tmp = reader.ReadString();
        if(tmp != null) obj.Id = tmp;
                            }
                            break;
                            case 2:
                            {
                                if(obj == null) { obj = new global::Protos.NexusMapEvent(); ProtoBuf.ProtoReader.NoteObject(obj, reader); }
                                var tmp = reader.ReadString();
        if(tmp != null) obj.TitleKey = tmp;
                            }
                            break;
                            case 3:
                            {
                                if(obj == null) { obj = new global::Protos.NexusMapEvent(); ProtoBuf.ProtoReader.NoteObject(obj, reader); }
                                var tmp = reader.ReadString();
        if(tmp != null) obj.DescriptionKey = tmp;
                            }
                            break;
                            case 4:
                            {
                                if(obj == null) { obj = new global::Protos.NexusMapEvent(); ProtoBuf.ProtoReader.NoteObject(obj, reader); }
                                obj.StartTime = reader.ReadInt64();
                            }
                            break;
                            case 5:
                            {
                                if(obj == null) { obj = new global::Protos.NexusMapEvent(); ProtoBuf.ProtoReader.NoteObject(obj, reader); }
                                obj.EndTime = reader.ReadInt64();
                            }
                            break;
                            case 6:
                            {
                                if(obj == null) { obj = new global::Protos.NexusMapEvent(); ProtoBuf.ProtoReader.NoteObject(obj, reader); }
                                // Repeated NexusMapStatus entries are appended to any existing
                                // list. Each one is read into a fresh object because null is
                                // passed below.
                                var tmp = obj.NexusMapStatus ?? new List<global::Protos.NexusMapStatus>();
                                // The number captured here is 6; it keeps the do-while below
                                // collecting consecutive field-6 entries.
                                int fieldTracking = reader.FieldNumber;
                                {
                                    do {
                                        var token = ProtoBuf.ProtoReader.StartSubItem(reader);
                                        var item = Read((global::Protos.NexusMapStatus)null, reader);
                                        ProtoBuf.ProtoReader.EndSubItem(token, reader);
                                        tmp.Add(item);
                                    } while(reader.TryReadFieldHeader(fieldTracking));
                                }
                            }
                            break;
                            case 7:
                            {
                                if(obj == null) { obj = new global::Protos.NexusMapEvent(); ProtoBuf.ProtoReader.NoteObject(obj, reader); }
                                var tmp = reader.ReadString();
        if(tmp != null) obj.DescriptionLongKey = tmp;
                            }
                            break;
                            case 8:
                            {
                                if(obj == null) { obj = new global::Protos.NexusMapEvent(); ProtoBuf.ProtoReader.NoteObject(obj, reader); }
                                var tmp = reader.ReadString();
        if(tmp != null) obj.DescriptionImage = tmp;
                            }
                            break;
                            case 10:
                            {
                                if(obj == null) { obj = new global::Protos.NexusMapEvent(); ProtoBuf.ProtoReader.NoteObject(obj, reader); }
                                obj.Priority = reader.ReadInt32();
                            }
                            break;
                            case 11:
                            {
                                if(obj == null) { obj = new global::Protos.NexusMapEvent(); ProtoBuf.ProtoReader.NoteObject(obj, reader); }
                                var tmp = reader.ReadString();
        if(tmp != null) obj.EventType = tmp;
                            }
                            break;
                            case 12:
                            {
                                if(obj == null) { obj = new global::Protos.NexusMapEvent(); ProtoBuf.ProtoReader.NoteObject(obj, reader); }
                                // The current HighlightColor, which may be null, is passed into
                                // the nested Read. Its fields are updated in place when it exists;
                                // otherwise a new one is built.
                                var tmp = obj.HighlightColor;
                                var token = ProtoBuf.ProtoReader.StartSubItem(reader);
                                var val = Read(tmp, reader);
                                ProtoBuf.ProtoReader.EndSubItem(token, reader);
                                // The null check only guards the assignment; in the shown Read
                                // overloads the result is always non-null.
                                if(val != null) obj.HighlightColor = val;
                            }
                            break;
                            case 13:
                            {
                                if(obj == null) { obj = new global::Protos.NexusMapEvent(); ProtoBuf.ProtoReader.NoteObject(obj, reader); }
                                var tmp = reader.ReadString();
        if(tmp != null) obj.EventSubtitle = tmp;
                            }
                            break;
                            case 14:
                            {
                                if(obj == null) { obj = new global::Protos.NexusMapEvent(); ProtoBuf.ProtoReader.NoteObject(obj, reader); }
                                var tmp = reader.ReadString();
        if(tmp != null) obj.TutorialMessageId = tmp;
                            }
                            break;
                            case 15:
                            {
                                if(obj == null) { obj = new global::Protos.NexusMapEvent(); ProtoBuf.ProtoReader.NoteObject(obj, reader); }
                                obj.UnlockInvItemId = reader.ReadInt32();
                            }
                            break;
                            case 16:
                            {
                                if(obj == null) { obj = new global::Protos.NexusMapEvent(); ProtoBuf.ProtoReader.NoteObject(obj, reader); }
                                obj.UnlockInvItemQty = reader.ReadInt32();
                            }
                            break;
                            case 17:
                            {
                                if(obj == null) { obj = new global::Protos.NexusMapEvent(); ProtoBuf.ProtoReader.NoteObject(obj, reader); }
                                obj.MaximumRuns = reader.ReadInt32();
                            }
                            break;
                            case 18:
                            {
                                if(obj == null) { obj = new global::Protos.NexusMapEvent(); ProtoBuf.ProtoReader.NoteObject(obj, reader); }
                                obj.TimeLimit = reader.ReadInt32();
                            }
                            break;
                            case 19:
                            {
                                if(obj == null) { obj = new global::Protos.NexusMapEvent(); ProtoBuf.ProtoReader.NoteObject(obj, reader); }
                                obj.LastUnlockedUnixTimestamp = reader.ReadInt64();
                            }
                            break;
                            case 20:
                            {
                                if(obj == null) { obj = new global::Protos.NexusMapEvent(); ProtoBuf.ProtoReader.NoteObject(obj, reader); }
                                obj.RemainingAvailableRuns = reader.ReadInt32();
                            }
                            break;
                    
                            default: 
                            {
                                if(obj == null) { obj = new global::Protos.NexusMapEvent(); ProtoBuf.ProtoReader.NoteObject(obj, reader); }
                                // Covers field 9 and any number above 20, keeping them for the
                                // next Write.
                                reader.AppendExtensionData(obj);
                            break;
                            }
                        }

                }

            // An empty message yields a new NexusMapEvent rather than null.
            if(obj == null) { obj = new global::Protos.NexusMapEvent(); ProtoBuf.ProtoReader.NoteObject(obj, reader); }
            return obj;
        }


        #endregion
        #region Write methods
        /// <summary>
        /// Encodes one NexusMapStatus, either as a top-level message or as one field-6 element
        /// inside a NexusMapEvent. The same subclass check and default-skipping rules apply: for
        /// instance, MapStep 0 and Completions 0 are both absent from the output.
        /// </summary>
        private static void Write(global::Protos.NexusMapStatus obj, ProtoBuf.ProtoWriter writer)
        {if((object)obj.GetType()!= typeof(global::Protos.NexusMapStatus)) ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::Protos.NexusMapStatus), obj.GetType());
{var tmp = obj.MapId;
if(tmp != null && tmp != "") { ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.String, writer); ProtoBuf.ProtoWriter.WriteString(tmp, writer); }
}
{var tmp = obj.MapDescKey;
if(tmp != null && tmp != "") { ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.String, writer); ProtoBuf.ProtoWriter.WriteString(tmp, writer); }
}
{var tmp = obj.MapStep;
if(tmp != default(int)) { ProtoBuf.ProtoWriter.WriteFieldHeader(3, ProtoBuf.WireType.Variant, writer); ProtoBuf.ProtoWriter.WriteInt32(tmp, writer); }
}
{var tmp = obj.Completions;
if(tmp != default(int)) { ProtoBuf.ProtoWriter.WriteFieldHeader(4, ProtoBuf.WireType.Variant, writer); ProtoBuf.ProtoWriter.WriteInt32(tmp, writer); }
}
{var tmp = obj.MapTitleKey;
if(tmp != null && tmp != "") { ProtoBuf.ProtoWriter.WriteFieldHeader(5, ProtoBuf.WireType.String, writer); ProtoBuf.ProtoWriter.WriteString(tmp, writer); }
}
{var tmp = obj.SortOrder;
if(tmp != default(int)) { ProtoBuf.ProtoWriter.WriteFieldHeader(6, ProtoBuf.WireType.Variant, writer); ProtoBuf.ProtoWriter.WriteInt32(tmp, writer); }
}
{var tmp = obj.Committed;
// A bool is written only when true, so false and unset read back the same.
if(tmp != default(bool)) { ProtoBuf.ProtoWriter.WriteFieldHeader(7, ProtoBuf.WireType.Variant, writer); ProtoBuf.ProtoWriter.WriteBoolean(tmp, writer); }
}
{//DelayedRewards
var tmp = obj.DelayedRewards;
// DelayedRewards is emitted as a length-delimited field 8 only when non-null. Its body is produced
// by the Write overload for its declared type.
if(tmp != null) { ProtoBuf.ProtoWriter.WriteFieldHeader(8, ProtoBuf.WireType.String, writer); var token = ProtoBuf.ProtoWriter.StartSubItem(tmp, writer); Write(tmp, writer); ProtoBuf.ProtoWriter.EndSubItem(token, writer); }
}
{var tmp = obj.Reset;
// Reset follows the same true-only rule as Committed.
if(tmp != default(bool)) { ProtoBuf.ProtoWriter.WriteFieldHeader(9, ProtoBuf.WireType.Variant, writer); ProtoBuf.ProtoWriter.WriteBoolean(tmp, writer); }
}
{var tmp = obj.ChaserUnit;
if(tmp != null && tmp != "") { ProtoBuf.ProtoWriter.WriteFieldHeader(10, ProtoBuf.WireType.String, writer); ProtoBuf.ProtoWriter.WriteString(tmp, writer); }
}
{var tmp = obj.GameChangerDescKey;
if(tmp != null && tmp != "") { ProtoBuf.ProtoWriter.WriteFieldHeader(11, ProtoBuf.WireType.String, writer); ProtoBuf.ProtoWriter.WriteString(tmp, writer); }
}
{var tmp = obj.GameChangerTextureKey;
if(tmp != null && tmp != "") { ProtoBuf.ProtoWriter.WriteFieldHeader(12, ProtoBuf.WireType.String, writer); ProtoBuf.ProtoWriter.WriteString(tmp, writer); }
}
{var tmp = obj.NexusNodeStatus;
  // NexusNodeStatus entries each get a separate field-13 header, matching the reader's loop over
  // consecutive field-13 headers.
  if(tmp != null) {var tmp2 = tmp.GetEnumerator();
  try {
        while(tmp2.MoveNext()) { var listItem = tmp2.Current;
             { ProtoBuf.ProtoWriter.WriteFieldHeader(13, ProtoBuf.WireType.String, writer); var token = ProtoBuf.ProtoWriter.StartSubItem(listItem, writer); Write(listItem, writer); ProtoBuf.ProtoWriter.EndSubItem(token, writer); }
        }
  } finally {
       // Disposing here releases the enumerator even if writing a node throws partway through the
       // list.
       tmp2.Dispose();
  }
}
}
{var tmp = obj.ChaserUnitNotAcquired;
if(tmp != null && tmp != "") { ProtoBuf.ProtoWriter.WriteFieldHeader(14, ProtoBuf.WireType.String, writer); ProtoBuf.ProtoWriter.WriteString(tmp, writer); }
}
{var tmp = obj.ChaserUnitAcquired;
if(tmp != null && tmp != "") { ProtoBuf.ProtoWriter.WriteFieldHeader(15, ProtoBuf.WireType.String, writer); ProtoBuf.ProtoWriter.WriteString(tmp, writer); }
}
// Unknown fields read earlier are re-emitted after field 15.
ProtoBuf.ProtoWriter.AppendExtensionData(obj, writer);}        
        #endregion

        #region Read methods

        /// <summary>
        /// Decodes a NexusMapStatus, and is the method the NexusMapEvent reader calls once for
        /// every field-6 element. Nested reads run inside the element's sub-item limit, so
        /// ReadFieldHeader returns 0 at the element's end rather than at the end of the stream.
        /// </summary>
        private static global::Protos.NexusMapStatus Read(global::Protos.NexusMapStatus obj, ProtoBuf.ProtoReader reader)
        {
            int num;
                while ((num = reader.ReadFieldHeader()) > 0) {

                        switch(num) {
                            case 1:
                            {
                                if(obj == null) { obj = new global::Protos.NexusMapStatus(); ProtoBuf.ProtoReader.NoteObject(obj, reader); }
                                var tmp = reader.ReadString();
        if(tmp != null) obj.MapId = tmp;
                            }
                            break;
                            case 2:
                            {
                                if(obj == null) { obj = new global::Protos.NexusMapStatus(); ProtoBuf.ProtoReader.NoteObject(obj, reader); }
                                var tmp = reader.ReadString();
        if(tmp != null) obj.MapDescKey = tmp;
                            }
                            break;
                            case 3:
                            {
                                if(obj == null) { obj = new global::Protos.NexusMapStatus(); ProtoBuf.ProtoReader.NoteObject(obj, reader); }
                                obj.MapStep = reader.ReadInt32();
                            }
                            break;
                            case 4:
                            {
                                if(obj == null) { obj = new global::Protos.NexusMapStatus(); ProtoBuf.ProtoReader.NoteObject(obj, reader); }
                                obj.Completions = reader.ReadInt32();
                            }
                            break;
                            case 5:
                            {
                                if(obj == null) { obj = new global::Protos.NexusMapStatus(); ProtoBuf.ProtoReader.NoteObject(obj, reader); }
                                var tmp = reader.ReadString();
        if(tmp != null) obj.MapTitleKey = tmp;
                            }
                            break;
                            case 6:
                            {
                                if(obj == null) { obj = new global::Protos.NexusMapStatus(); ProtoBuf.ProtoReader.NoteObject(obj, reader); }
                                obj.SortOrder = reader.ReadInt32();
                            }
                            break;
                            case 7:
                            {
                                if(obj == null) { obj = new global::Protos.NexusMapStatus(); ProtoBuf.ProtoReader.NoteObject(obj, reader); }
                                obj.Committed = reader.ReadBoolean();
                            }
                            break;
                            case 8:
                            {
                                if(obj == null) { obj = new global::Protos.NexusMapStatus(); ProtoBuf.ProtoReader.NoteObject(obj, reader); }
                                // Merges into the existing DelayedRewards when there is one;
                                // otherwise the nested Read creates a new object.
                                var tmp = obj.DelayedRewards;
                                var token = ProtoBuf.ProtoReader.StartSubItem(reader);
                                var val = Read(tmp, reader);
                                ProtoBuf.ProtoReader.EndSubItem(token, reader);
                                // The value read always replaces the old reference. When the
                                // nested Read returned the same object it merged into, the
                                // reference is simply unchanged.
                                if(val != null) obj.DelayedRewards = val;
                            }
                            break;
                            case 9:
                            {
                                if(obj == null) { obj = new global::Protos.NexusMapStatus(); ProtoBuf.ProtoReader.NoteObject(obj, reader); }
                                obj.Reset = reader.ReadBoolean();
                            }
                            break;
                            case 10:
                            {
                                if(obj == null) { obj = new global::Protos.NexusMapStatus(); ProtoBuf.ProtoReader.NoteObject(obj, reader); }
                                var tmp = reader.ReadString();
        if(tmp != null) obj.ChaserUnit = tmp;
                            }
                            break;
                            case 11:
                            {
                                if(obj == null) { obj = new global::Protos.NexusMapStatus(); ProtoBuf.ProtoReader.NoteObject(obj, reader); }
                                var tmp = reader.ReadString();
        if(tmp != null) obj.GameChangerDescKey = tmp;
                            }
                            break;
                            case 12:
                            {
                                if(obj == null) { obj = new global::Protos.NexusMapStatus(); ProtoBuf.ProtoReader.NoteObject(obj, reader); }
                                var tmp = reader.ReadString();
        if(tmp != null) obj.GameChangerTextureKey = tmp;
                            }
                            break;
                            case 13:
                            {
                                if(obj == null) { obj = new global::Protos.NexusMapStatus(); ProtoBuf.ProtoReader.NoteObject(obj, reader); }
                                // Existing node lists are extended, not replaced, so the nodes
                                // from a merged message are appended after the current ones.
                                var tmp = obj.NexusNodeStatus ?? new List<global::Protos.NexusNodeStatus>();
                                // Holds 13, the field number just read, so the do-while below
                                // keeps consuming consecutive field-13 headers.
                                int fieldTracking = reader.FieldNumber;
                                {
                                    do {
                                        var token = ProtoBuf.ProtoReader.StartSubItem(reader);
                                        // A null argument makes every node a separate new
                                        // instance.
                                        var item = Read((global::Protos.NexusNodeStatus)null, reader);
                                        ProtoBuf.ProtoReader.EndSubItem(token, reader);
                                        tmp.Add(item);
                                    } while(reader.TryReadFieldHeader(fieldTracking));
                                }
                            }
                            break;
                            case 14:
                            {
                                if(obj == null) { obj = new global::Protos.NexusMapStatus(); ProtoBuf.ProtoReader.NoteObject(obj, reader); }
                                var tmp = reader.ReadString();
        if(tmp != null) obj.ChaserUnitNotAcquired = tmp;
                            }
                            break;
                            case 15:
                            {
                                if(obj == null) { obj = new global::Protos.NexusMapStatus(); ProtoBuf.ProtoReader.NoteObject(obj, reader); }
                                var tmp = reader.ReadString();
        if(tmp != null) obj.ChaserUnitAcquired = tmp;
                            }
                            break;
                    
                            default: 
                            {
                                if(obj == null) { obj = new global::Protos.NexusMapStatus(); ProtoBuf.ProtoReader.NoteObject(obj, reader); }
                                // Unrecognised field numbers, anything above 15, are saved as
                                // extension data.
                                reader.AppendExtensionData(obj);
                            break;
                            }
                        }

                }

            // Guarantees a non-null result, so the caller in the NexusMapEvent reader always adds
            // a real object to its list.
            if(obj == null) { obj = new global::Protos.NexusMapStatus(); ProtoBuf.ProtoReader.NoteObject(obj, reader); }
            return obj;
        }

        #endregion
    }

#pragma warning restore CS1591, CS0612, CS3021
