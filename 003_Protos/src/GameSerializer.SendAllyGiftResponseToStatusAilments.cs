/*
 * Converts a group of message classes and two enums to and from the protocol buffer wire format,
 * using protobuf-net's ProtoWriter and ProtoReader. Each message has a Write that emits its
 * non-default fields by number and wire type, then writes back any unknown fields the object
 * carried. Its matching Read loops over field headers until the reader reports 0, creating the
 * target object lazily and sending unmatched field numbers to extension data. Nested messages and
 * list elements are written between StartSubItem and EndSubItem so they are length-prefixed, and
 * they are read by the Read overload for their declared type inside the same bracket. Enums map
 * each named member to a fixed integer, and any other value raises an error in either direction.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;
using ProtoBuf.Meta;

public sealed partial class GameSerializer : TypeModel{
/// <summary>
/// NextEligibleGiftTime is written as field 1 (varint) only when it is nonzero. A zero value adds
/// no bytes, and Read then leaves the property as the new instance has it.
/// </summary>
private static void Write(Protos.SendAllyGiftResponse obj, ProtoWriter writer)
{
// Only the exact type is accepted, because this method writes only this type's own fields. A
// derived instance makes ThrowUnexpectedSubtype raise an error before anything is written.
if (obj.GetType() != typeof(Protos.SendAllyGiftResponse)){TypeModel.ThrowUnexpectedSubtype(typeof(Protos.SendAllyGiftResponse), obj.GetType());}
{ long field = obj.NextEligibleGiftTime; if(field != default(long)) { ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer); ProtoWriter.WriteInt64(field, writer); }}
// Writes back the fields that an earlier Read stored as extension data. Field numbers this code
// does not recognise therefore survive a read-then-write round trip.
ProtoWriter.AppendExtensionData(obj, writer);
}
/// <summary>
/// obj is either null or an existing instance to merge into. Each field found in the stream
/// overwrites the matching property, and fields that are absent leave it untouched.
/// </summary>
private static Protos.SendAllyGiftResponse Read(Protos.SendAllyGiftResponse obj, ProtoReader reader)
{
int num;
// ReadFieldHeader gives the next field number, and 0 once the current message or sub-item is used
// up, which ends the loop.
while((num = reader.ReadFieldHeader()) > 0) { switch(num)
{
case 1: {
// The instance is created only when the first field arrives. NoteObject registers it with the
// reader before any of its properties are set.
if(obj == null) {Protos.SendAllyGiftResponse created = new Protos.SendAllyGiftResponse(); ProtoReader.NoteObject(created, reader); obj = created;}
// If field 1 appears more than once, each later value overwrites the earlier one, so the last one
// wins.
obj.NextEligibleGiftTime = reader.ReadInt64(); break;
}
default: {
// Unrecognised field numbers are kept on obj as extension data rather than dropped.
// AppendExtensionData in Write emits them again.
if(obj == null) {Protos.SendAllyGiftResponse created = new Protos.SendAllyGiftResponse(); ProtoReader.NoteObject(created, reader); obj = created;}
reader.AppendExtensionData(obj); break;
}
}}
// If the message has no fields at all, the loop never runs. This creates the instance here, so a
// caller that passed null still gets an object back.
if(obj == null) {Protos.SendAllyGiftResponse created = new Protos.SendAllyGiftResponse(); ProtoReader.NoteObject(created, reader); obj = created;}
return obj;
}
/// <summary>
/// Unlike the other scalar fields here, AllowPushNotifications is written every time. A false value
/// goes on the wire as field 1 with value 0 instead of being left out.
/// </summary>
private static void Write(Protos.SetAllowPushNotificationsRequest obj, ProtoWriter writer)
{
if (obj.GetType() != typeof(Protos.SetAllowPushNotificationsRequest)){TypeModel.ThrowUnexpectedSubtype(typeof(Protos.SetAllowPushNotificationsRequest), obj.GetType());}
{ bool field = obj.AllowPushNotifications; ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer); ProtoWriter.WriteBoolean(field, writer); }
ProtoWriter.AppendExtensionData(obj, writer);
}
private static Protos.SetAllowPushNotificationsRequest Read(Protos.SetAllowPushNotificationsRequest obj, ProtoReader reader)
{
int num;
while((num = reader.ReadFieldHeader()) > 0) { switch(num)
{
case 1: {
if(obj == null) {Protos.SetAllowPushNotificationsRequest created = new Protos.SetAllowPushNotificationsRequest(); ProtoReader.NoteObject(created, reader); obj = created;}
// Any varint on field 1 is turned into a bool by ReadBoolean. The last occurrence sets the
// property.
obj.AllowPushNotifications = reader.ReadBoolean(); break;
}
default: {
if(obj == null) {Protos.SetAllowPushNotificationsRequest created = new Protos.SetAllowPushNotificationsRequest(); ProtoReader.NoteObject(created, reader); obj = created;}
reader.AppendExtensionData(obj); break;
}
}}
if(obj == null) {Protos.SetAllowPushNotificationsRequest created = new Protos.SetAllowPushNotificationsRequest(); ProtoReader.NoteObject(created, reader); obj = created;}
return obj;
}
/// <summary>
/// This message has no known fields. Write only checks the type and echoes extension data, so an
/// instance with none produces zero bytes.
/// </summary>
private static void Write(Protos.SetAllowPushNotificationsResponse obj, ProtoWriter writer)
{
if (obj.GetType() != typeof(Protos.SetAllowPushNotificationsResponse)){TypeModel.ThrowUnexpectedSubtype(typeof(Protos.SetAllowPushNotificationsResponse), obj.GetType());}
ProtoWriter.AppendExtensionData(obj, writer);
}
private static Protos.SetAllowPushNotificationsResponse Read(Protos.SetAllowPushNotificationsResponse obj, ProtoReader reader)
{
int num;
// With no case labels, every field number goes to the default branch and ends up as extension
// data.
while((num = reader.ReadFieldHeader()) > 0) { switch(num)
{
default: {
if(obj == null) {Protos.SetAllowPushNotificationsResponse created = new Protos.SetAllowPushNotificationsResponse(); ProtoReader.NoteObject(created, reader); obj = created;}
reader.AppendExtensionData(obj); break;
}
}}
if(obj == null) {Protos.SetAllowPushNotificationsResponse created = new Protos.SetAllowPushNotificationsResponse(); ProtoReader.NoteObject(created, reader); obj = created;}
return obj;
}
/// <summary>
/// EarlyFeatureAccess is written only when true. A false value is left out, so on the wire false
/// and a missing field look the same.
/// </summary>
private static void Write(Protos.SetEarlyFeatureAccessRequest obj, ProtoWriter writer)
{
if (obj.GetType() != typeof(Protos.SetEarlyFeatureAccessRequest)){TypeModel.ThrowUnexpectedSubtype(typeof(Protos.SetEarlyFeatureAccessRequest), obj.GetType());}
{ bool field = obj.EarlyFeatureAccess; if(field) { ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer); ProtoWriter.WriteBoolean(field, writer); }}
ProtoWriter.AppendExtensionData(obj, writer);
}
private static Protos.SetEarlyFeatureAccessRequest Read(Protos.SetEarlyFeatureAccessRequest obj, ProtoReader reader)
{
int num;
while((num = reader.ReadFieldHeader()) > 0) { switch(num)
{
case 1: {
if(obj == null) {Protos.SetEarlyFeatureAccessRequest created = new Protos.SetEarlyFeatureAccessRequest(); ProtoReader.NoteObject(created, reader); obj = created;}
obj.EarlyFeatureAccess = reader.ReadBoolean(); break;
}
default: {
if(obj == null) {Protos.SetEarlyFeatureAccessRequest created = new Protos.SetEarlyFeatureAccessRequest(); ProtoReader.NoteObject(created, reader); obj = created;}
reader.AppendExtensionData(obj); break;
}
}}
if(obj == null) {Protos.SetEarlyFeatureAccessRequest created = new Protos.SetEarlyFeatureAccessRequest(); ProtoReader.NoteObject(created, reader); obj = created;}
return obj;
}
/// <summary>
/// Like SetAllowPushNotificationsResponse, this has no known fields, and its output is only the
/// type check plus any extension data.
/// </summary>
private static void Write(Protos.SetEarlyFeatureAccessResponse obj, ProtoWriter writer)
{
if (obj.GetType() != typeof(Protos.SetEarlyFeatureAccessResponse)){TypeModel.ThrowUnexpectedSubtype(typeof(Protos.SetEarlyFeatureAccessResponse), obj.GetType());}
ProtoWriter.AppendExtensionData(obj, writer);
}
private static Protos.SetEarlyFeatureAccessResponse Read(Protos.SetEarlyFeatureAccessResponse obj, ProtoReader reader)
{
int num;
while((num = reader.ReadFieldHeader()) > 0) { switch(num)
{
default: {
if(obj == null) {Protos.SetEarlyFeatureAccessResponse created = new Protos.SetEarlyFeatureAccessResponse(); ProtoReader.NoteObject(created, reader); obj = created;}
reader.AppendExtensionData(obj); break;
}
}}
if(obj == null) {Protos.SetEarlyFeatureAccessResponse created = new Protos.SetEarlyFeatureAccessResponse(); ProtoReader.NoteObject(created, reader); obj = created;}
return obj;
}
/// <summary>
/// Field 1 is skipped when ShareType is TWITTER. Any other member writes a field 1 header and its
/// mapped integer, so EMAIL gives a Variant header followed by 3. A value that matches none of the
/// four members reaches the default branch and raises an error.
/// </summary>
private static void Write(Protos.ShareIncentiveRequest obj, ProtoWriter writer)
{
if (obj.GetType() != typeof(Protos.ShareIncentiveRequest)){TypeModel.ThrowUnexpectedSubtype(typeof(Protos.ShareIncentiveRequest), obj.GetType());}
{ Protos.ShareType field = obj.ShareType; if(field != Protos.ShareType.TWITTER) { ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
switch(field)
{
case Protos.ShareType.LINE: {
ProtoWriter.WriteInt32(1, writer); break;
}
case Protos.ShareType.COMMUNITY: {
ProtoWriter.WriteInt32(2, writer); break;
}
case Protos.ShareType.EMAIL: {
ProtoWriter.WriteInt32(3, writer); break;
}
case Protos.ShareType.TWITTER: {
ProtoWriter.WriteInt32(4, writer); break;
}
default: {
ProtoWriter.ThrowEnumException(writer, field); break;
}}}}
{ string field = obj.ShareDestination; if(field != null && field.Length != 0) { ProtoWriter.WriteFieldHeader(2, WireType.String, writer); ProtoWriter.WriteString(field, writer); }}
ProtoWriter.AppendExtensionData(obj, writer);
}
private static Protos.ShareIncentiveRequest Read(Protos.ShareIncentiveRequest obj, ProtoReader reader)
{
// shareType is declared outside the loop and is overwritten each time field 1 is read. If field 1
// never appears, ShareType stays as the constructor leaves it.
Protos.ShareType shareType = default(Protos.ShareType);
int num;
while((num = reader.ReadFieldHeader()) > 0) { switch(num)
{
case 1: {
if(obj == null) {Protos.ShareIncentiveRequest created = new Protos.ShareIncentiveRequest(); ProtoReader.NoteObject(created, reader); obj = created;}
// The raw varint is read as an int32 and mapped back to a member. Only 1 to 4 are valid, so a raw
// 5 makes ThrowEnumException raise an error before the assignment below.
Protos.ShareIncentiveRequest target = obj; int raw = reader.ReadInt32(); 
switch(raw)
{
case 1: { shareType = Protos.ShareType.LINE; break;}
case 2: { shareType = Protos.ShareType.COMMUNITY; break;}
case 3: { shareType = Protos.ShareType.EMAIL; break;}
case 4: { shareType = Protos.ShareType.TWITTER; break;}
default: { reader.ThrowEnumException(typeof(Protos.ShareType), raw); break;}}
target.ShareType = shareType; break;
}
case 2: {
if(obj == null) {Protos.ShareIncentiveRequest created = new Protos.ShareIncentiveRequest(); ProtoReader.NoteObject(created, reader); obj = created;}
Protos.ShareIncentiveRequest target = obj;
// A null string from the reader is not assigned, so an existing ShareDestination is kept in that
// case.
string text = reader.ReadString(); if(text != null) target.ShareDestination = text; break;
}
default: {
if(obj == null) {Protos.ShareIncentiveRequest created = new Protos.ShareIncentiveRequest(); ProtoReader.NoteObject(created, reader); obj = created;}
reader.AppendExtensionData(obj); break;
}
}}
if(obj == null) {Protos.ShareIncentiveRequest created = new Protos.ShareIncentiveRequest(); ProtoReader.NoteObject(created, reader); obj = created;}
return obj;
}
/// <summary>
/// ShareIncentive goes out as field 20, and each Achievement as its own field 21 entry. Each one is
/// a length-delimited sub-message. A list of two achievements writes two field 21 headers, each
/// with its own length prefix. A null list or a null ShareIncentive writes nothing.
/// </summary>
private static void Write(Protos.ShareIncentiveResponse obj, ProtoWriter writer)
{
if (obj.GetType() != typeof(Protos.ShareIncentiveResponse)){TypeModel.ThrowUnexpectedSubtype(typeof(Protos.ShareIncentiveResponse), obj.GetType());}
{ Protos.InventoryDelta field = obj.ShareIncentive; if(field != null) { ProtoWriter.WriteFieldHeader(20, WireType.String, writer); var __typesubtoken = ProtoWriter.StartSubItem(field, writer);  Write(field, writer); ProtoWriter.EndSubItem(__typesubtoken, writer); }}
{ List<Protos.Achievement> field = obj.Achievement; if(field != null) { foreach(Protos.Achievement item in field) { ProtoWriter.WriteFieldHeader(21, WireType.String, writer); var __typesubtoken = ProtoWriter.StartSubItem(item, writer);  Write(item, writer); ProtoWriter.EndSubItem(__typesubtoken, writer); }}}
ProtoWriter.AppendExtensionData(obj, writer);
}
private static Protos.ShareIncentiveResponse Read(Protos.ShareIncentiveResponse obj, ProtoReader reader)
{
int num;
while((num = reader.ReadFieldHeader()) > 0) { switch(num)
{
case 20: {
if(obj == null) {Protos.ShareIncentiveResponse created = new Protos.ShareIncentiveResponse(); ProtoReader.NoteObject(created, reader); obj = created;}
// The current obj.ShareIncentive is passed into Read, so a repeated field 20 merges into the
// existing instance instead of replacing it. The result is stored only when it is non-null.
Protos.ShareIncentiveResponse target = obj; { SubItemToken __typesubtoken = ProtoReader.StartSubItem(reader); Protos.InventoryDelta delta = Read(obj.ShareIncentive, reader); ProtoReader.EndSubItem(__typesubtoken, reader); if(delta != null) target.ShareIncentive = delta; }
break;
}
case 21: {
if(obj == null) {Protos.ShareIncentiveResponse created = new Protos.ShareIncentiveResponse(); ProtoReader.NoteObject(created, reader); obj = created;}
// Reads a run of consecutive field 21 entries in one pass. After each element, TryReadFieldHeader
// looks at the next header and continues only if it has the same number. Each element is read from
// null, so each one is a new Achievement.
List<Protos.Achievement> list = obj.Achievement; if(list == null) list = new List<Protos.Achievement>(); { int field = reader.FieldNumber; do { List<Protos.Achievement> items = list; SubItemToken __typesubtoken = ProtoReader.StartSubItem(reader); Protos.Achievement item = Read((Protos.Achievement)null, reader); ProtoReader.EndSubItem(__typesubtoken, reader); items.Add(item); } while (reader.TryReadFieldHeader(field)); }
break;
}
default: {
if(obj == null) {Protos.ShareIncentiveResponse created = new Protos.ShareIncentiveResponse(); ProtoReader.NoteObject(created, reader); obj = created;}
reader.AppendExtensionData(obj); break;
}
}}
if(obj == null) {Protos.ShareIncentiveResponse created = new Protos.ShareIncentiveResponse(); ProtoReader.NoteObject(created, reader); obj = created;}
return obj;
}
/// <summary>
/// This standalone form writes its own field 1 header, then the same 1 to 4 mapping. Unlike the
/// member encoding in ShareIncentiveRequest, TWITTER is always written here, as 4.
/// </summary>
private static void Write(Protos.ShareType value, ProtoWriter writer)
{ ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
switch(value)
{
case Protos.ShareType.LINE: {
ProtoWriter.WriteInt32(1, writer); break;
}
case Protos.ShareType.COMMUNITY: {
ProtoWriter.WriteInt32(2, writer); break;
}
case Protos.ShareType.EMAIL: {
ProtoWriter.WriteInt32(3, writer); break;
}
case Protos.ShareType.TWITTER: {
ProtoWriter.WriteInt32(4, writer); break;
}
default: {
ProtoWriter.ThrowEnumException(writer, value); break;
}}}
/// <summary>
/// The value parameter is never read. The result comes only from the next int32, where 1 to 4 map
/// to LINE, COMMUNITY, EMAIL and TWITTER, and any other number raises an error.
/// </summary>
private static Protos.ShareType Read(Protos.ShareType value, ProtoReader reader)
{
Protos.ShareType result = default(Protos.ShareType); 
int raw;
raw = reader.ReadInt32();
switch(raw)
{
case 1: { result = Protos.ShareType.LINE; break;}
case 2: { result = Protos.ShareType.COMMUNITY; break;}
case 3: { result = Protos.ShareType.EMAIL; break;}
case 4: { result = Protos.ShareType.TWITTER; break;}
default: { reader.ThrowEnumException(typeof(Protos.ShareType), raw); break;}}
return result;
}
/// <summary>
/// The only field is a string Id on field 1. An instance with a null or empty Id writes just its
/// extension data.
/// </summary>
private static void Write(Protos.ShowroomItem obj, ProtoWriter writer)
{
if (obj.GetType() != typeof(Protos.ShowroomItem)){TypeModel.ThrowUnexpectedSubtype(typeof(Protos.ShowroomItem), obj.GetType());}
{ string field = obj.Id; if(field != null && field.Length != 0) { ProtoWriter.WriteFieldHeader(1, WireType.String, writer); ProtoWriter.WriteString(field, writer); }}
ProtoWriter.AppendExtensionData(obj, writer);
}
private static Protos.ShowroomItem Read(Protos.ShowroomItem obj, ProtoReader reader)
{
int num;
while((num = reader.ReadFieldHeader()) > 0) { switch(num)
{
case 1: {
if(obj == null) {Protos.ShowroomItem created = new Protos.ShowroomItem(); ProtoReader.NoteObject(created, reader); obj = created;}
Protos.ShowroomItem target = obj;
string text = reader.ReadString(); if(text != null) target.Id = text; break;
}
default: {
if(obj == null) {Protos.ShowroomItem created = new Protos.ShowroomItem(); ProtoReader.NoteObject(created, reader); obj = created;}
reader.AppendExtensionData(obj); break;
}
}}
if(obj == null) {Protos.ShowroomItem created = new Protos.ShowroomItem(); ProtoReader.NoteObject(created, reader); obj = created;}
return obj;
}
/// <summary>
/// Cell entries are field 1 sub-messages, each with its own header and length. GiantUnitId is field
/// 2 and is skipped when null or empty. SquadIndex is field 3 and is written only when nonzero, so
/// a value of 3 gives tag byte 0x18 followed by 0x03. RuneId entries are written one header per
/// string on field 4, not packed.
/// </summary>
private static void Write(Protos.Squad obj, ProtoWriter writer)
{
if (obj.GetType() != typeof(Protos.Squad)){TypeModel.ThrowUnexpectedSubtype(typeof(Protos.Squad), obj.GetType());}
{ List<Protos.SquadCell> field = obj.Cell; if(field != null) { foreach(Protos.SquadCell item in field) { ProtoWriter.WriteFieldHeader(1, WireType.String, writer); var __typesubtoken = ProtoWriter.StartSubItem(item, writer);  Write(item, writer); ProtoWriter.EndSubItem(__typesubtoken, writer); }}}
{ string field = obj.GiantUnitId; if(field != null && field.Length != 0) { ProtoWriter.WriteFieldHeader(2, WireType.String, writer); ProtoWriter.WriteString(field, writer); }}
{ int field = obj.SquadIndex; if(field != 0) { ProtoWriter.WriteFieldHeader(3, WireType.Variant, writer); ProtoWriter.WriteInt32(field, writer); }}
{ List<string> field = obj.RuneId; if(field != null) { foreach(string item in field) { ProtoWriter.WriteFieldHeader(4, WireType.String, writer); ProtoWriter.WriteString(item, writer); }}}
ProtoWriter.AppendExtensionData(obj, writer);
}
private static Protos.Squad Read(Protos.Squad obj, ProtoReader reader)
{
int num;
while((num = reader.ReadFieldHeader()) > 0) { switch(num)
{
case 1: {
if(obj == null) {Protos.Squad created = new Protos.Squad(); ProtoReader.NoteObject(created, reader); obj = created;}
// Follows the same run-reading pattern as the achievement list. Consecutive field 1 entries are
// read as fresh SquadCell objects and added to the list.
List<Protos.SquadCell> list = obj.Cell; if(list == null) list = new List<Protos.SquadCell>(); { int field = reader.FieldNumber; do { List<Protos.SquadCell> items = list; SubItemToken __typesubtoken = ProtoReader.StartSubItem(reader); Protos.SquadCell item = Read((Protos.SquadCell)null, reader); ProtoReader.EndSubItem(__typesubtoken, reader); items.Add(item); } while (reader.TryReadFieldHeader(field)); }
break;
}
case 2: {
if(obj == null) {Protos.Squad created = new Protos.Squad(); ProtoReader.NoteObject(created, reader); obj = created;}
Protos.Squad target = obj;
string text = reader.ReadString(); if(text != null) target.GiantUnitId = text; break;
}
case 3: {
if(obj == null) {Protos.Squad created = new Protos.Squad(); ProtoReader.NoteObject(created, reader); obj = created;}
obj.SquadIndex = reader.ReadInt32(); break;
}
case 4: {
if(obj == null) {Protos.Squad created = new Protos.Squad(); ProtoReader.NoteObject(created, reader); obj = created;}
// Each consecutive field 4 entry is read as a plain string and added to the list. No sub-item
// bracket is needed for strings.
List<string> list = obj.RuneId; if(list == null) list = new List<string>(); { int field = reader.FieldNumber; do { list.Add(reader.ReadString()); } while (reader.TryReadFieldHeader(field)); }
break;
}
default: {
if(obj == null) {Protos.Squad created = new Protos.Squad(); ProtoReader.NoteObject(created, reader); obj = created;}
reader.AppendExtensionData(obj); break;
}
}}
if(obj == null) {Protos.Squad created = new Protos.Squad(); ProtoReader.NoteObject(created, reader); obj = created;}
return obj;
}
/// <summary>
/// X and Y are each written only when nonzero. A cell at (0, 0) with an empty UnitId therefore
/// produces nothing beyond extension data, and reading that back leaves X, Y and UnitId as a new
/// SquadCell has them.
/// </summary>
private static void Write(Protos.SquadCell obj, ProtoWriter writer)
{
if (obj.GetType() != typeof(Protos.SquadCell)){TypeModel.ThrowUnexpectedSubtype(typeof(Protos.SquadCell), obj.GetType());}
{ string field = obj.UnitId; if(field != null && field.Length != 0) { ProtoWriter.WriteFieldHeader(1, WireType.String, writer); ProtoWriter.WriteString(field, writer); }}
{ int field = obj.X; if(field != 0) { ProtoWriter.WriteFieldHeader(2, WireType.Variant, writer); ProtoWriter.WriteInt32(field, writer); }}
{ int field = obj.Y; if(field != 0) { ProtoWriter.WriteFieldHeader(3, WireType.Variant, writer); ProtoWriter.WriteInt32(field, writer); }}
ProtoWriter.AppendExtensionData(obj, writer);
}
private static Protos.SquadCell Read(Protos.SquadCell obj, ProtoReader reader)
{
int num;
while((num = reader.ReadFieldHeader()) > 0) { switch(num)
{
case 1: {
if(obj == null) {Protos.SquadCell created = new Protos.SquadCell(); ProtoReader.NoteObject(created, reader); obj = created;}
Protos.SquadCell target = obj;
string text = reader.ReadString(); if(text != null) target.UnitId = text; break;
}
case 2: {
if(obj == null) {Protos.SquadCell created = new Protos.SquadCell(); ProtoReader.NoteObject(created, reader); obj = created;}
// X and Y are plain int32 varints. A repeated field number overwrites the earlier value.
obj.X = reader.ReadInt32(); break;
}
case 3: {
if(obj == null) {Protos.SquadCell created = new Protos.SquadCell(); ProtoReader.NoteObject(created, reader); obj = created;}
obj.Y = reader.ReadInt32(); break;
}
default: {
if(obj == null) {Protos.SquadCell created = new Protos.SquadCell(); ProtoReader.NoteObject(created, reader); obj = created;}
reader.AppendExtensionData(obj); break;
}
}}
if(obj == null) {Protos.SquadCell created = new Protos.SquadCell(); ProtoReader.NoteObject(created, reader); obj = created;}
return obj;
}
/// <summary>
/// SquadIndex is field 1 and is written only when nonzero. Index 0 is therefore sent as an empty
/// message, and Read treats it the same as a missing field.
/// </summary>
private static void Write(Protos.SquadMaxLevelUpRequest obj, ProtoWriter writer)
{
if (obj.GetType() != typeof(Protos.SquadMaxLevelUpRequest)){TypeModel.ThrowUnexpectedSubtype(typeof(Protos.SquadMaxLevelUpRequest), obj.GetType());}
{ int field = obj.SquadIndex; if(field != 0) { ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer); ProtoWriter.WriteInt32(field, writer); }}
ProtoWriter.AppendExtensionData(obj, writer);
}
private static Protos.SquadMaxLevelUpRequest Read(Protos.SquadMaxLevelUpRequest obj, ProtoReader reader)
{
int num;
while((num = reader.ReadFieldHeader()) > 0) { switch(num)
{
case 1: {
if(obj == null) {Protos.SquadMaxLevelUpRequest created = new Protos.SquadMaxLevelUpRequest(); ProtoReader.NoteObject(created, reader); obj = created;}
obj.SquadIndex = reader.ReadInt32(); break;
}
default: {
if(obj == null) {Protos.SquadMaxLevelUpRequest created = new Protos.SquadMaxLevelUpRequest(); ProtoReader.NoteObject(created, reader); obj = created;}
reader.AppendExtensionData(obj); break;
}
}}
if(obj == null) {Protos.SquadMaxLevelUpRequest created = new Protos.SquadMaxLevelUpRequest(); ProtoReader.NoteObject(created, reader); obj = created;}
return obj;
}
/// <summary>
/// Roster is a nested GetRosterResponse on field 1, written length-prefixed. A null Roster produces
/// no field 1.
/// </summary>
private static void Write(Protos.SquadMaxLevelUpResponse obj, ProtoWriter writer)
{
if (obj.GetType() != typeof(Protos.SquadMaxLevelUpResponse)){TypeModel.ThrowUnexpectedSubtype(typeof(Protos.SquadMaxLevelUpResponse), obj.GetType());}
{ Protos.GetRosterResponse field = obj.Roster; if(field != null) { ProtoWriter.WriteFieldHeader(1, WireType.String, writer); var __typesubtoken = ProtoWriter.StartSubItem(field, writer);  Write(field, writer); ProtoWriter.EndSubItem(__typesubtoken, writer); }}
ProtoWriter.AppendExtensionData(obj, writer);
}
private static Protos.SquadMaxLevelUpResponse Read(Protos.SquadMaxLevelUpResponse obj, ProtoReader reader)
{
int num;
while((num = reader.ReadFieldHeader()) > 0) { switch(num)
{
case 1: {
if(obj == null) {Protos.SquadMaxLevelUpResponse created = new Protos.SquadMaxLevelUpResponse(); ProtoReader.NoteObject(created, reader); obj = created;}
// The existing obj.Roster is passed into Read, so a repeated field 1 merges into the same roster.
// The result is stored only when it is non-null.
Protos.SquadMaxLevelUpResponse target = obj; { SubItemToken __typesubtoken = ProtoReader.StartSubItem(reader); Protos.GetRosterResponse roster = Read(obj.Roster, reader); ProtoReader.EndSubItem(__typesubtoken, reader); if(roster != null) target.Roster = roster; }
break;
}
default: {
if(obj == null) {Protos.SquadMaxLevelUpResponse created = new Protos.SquadMaxLevelUpResponse(); ProtoReader.NoteObject(created, reader); obj = created;}
reader.AppendExtensionData(obj); break;
}
}}
if(obj == null) {Protos.SquadMaxLevelUpResponse created = new Protos.SquadMaxLevelUpResponse(); ProtoReader.NoteObject(created, reader); obj = created;}
return obj;
}
/// <summary>
/// Writes a field 1 header, then the fixed number for the member. GROGGY is 1 and SPORE_OVERDOSE is
/// 6, and AFFECTION_LOW, for example, writes 5. Any other value, such as an integer cast that
/// matches none of the six members, raises an error.
/// </summary>
private static void Write(Protos.StatusAilments value, ProtoWriter writer)
{ ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
switch(value)
{
case Protos.StatusAilments.GROGGY: {
ProtoWriter.WriteInt32(1, writer); break;
}
case Protos.StatusAilments.EXHAUSTED: {
ProtoWriter.WriteInt32(2, writer); break;
}
case Protos.StatusAilments.SLUMBER: {
ProtoWriter.WriteInt32(3, writer); break;
}
case Protos.StatusAilments.AFFECTION_HIGH: {
ProtoWriter.WriteInt32(4, writer); break;
}
case Protos.StatusAilments.AFFECTION_LOW: {
ProtoWriter.WriteInt32(5, writer); break;
}
case Protos.StatusAilments.SPORE_OVERDOSE: {
ProtoWriter.WriteInt32(6, writer); break;
}
default: {
ProtoWriter.ThrowEnumException(writer, value); break;
}}}
}
