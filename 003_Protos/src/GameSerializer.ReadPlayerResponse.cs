/*
 * Rebuilds a Protos.PlayerResponse from protobuf wire data by reading field headers one at a time
 * and routing each field number to a case that fills the matching member. Scalar fields are read
 * directly, strings are assigned only when non-null, and nested messages go to sibling Read
 * overloads inside a StartSubItem/EndSubItem pair. Repeated fields read a run of same-numbered
 * entries into the list taken from the instance. Unrecognised numbers are handed to extension-data
 * handling. The target object is created on first use, or at the end if no field was read, so the
 * caller always gets an instance back.
 */
using System.Collections.Generic;
using ProtoBuf;
using ProtoBuf.Meta;

public sealed partial class GameSerializer : TypeModel {	private static Protos.PlayerResponse Read(Protos.PlayerResponse instance, ProtoReader reader)
	{
		// Holds the field number of the current header; it is read again inside each
		// repeated-field case to capture the number before the run starts.
		int num;
		// A zero or negative header ends the loop, which is how the end of this message or its
		// enclosing sub-item is detected. Each field found is applied to the same instance, so a
		// scalar that occurs twice ends with its last value.
		while ((num = reader.ReadFieldHeader()) > 0)
		{
// Each case label is a wire field number, not a position. Numbers with no case, such as 38, 39,
// 42, 48 and 49, fall through to default.
switch (num)
{
case 1:
{
// When a caller passes an existing object, this block is skipped and the stream's fields are
// merged into it. Members absent from the stream keep their prior values.
if(instance == null)
{
    Protos.PlayerResponse created = new Protos.PlayerResponse();
    // The new object is registered with the reader before any member is filled, so reader-side
    // object tracking sees it from the start. Every case repeats this create-and-register step
    // before its first write.
    ProtoReader.NoteObject(created, reader);
    instance = created;
}
// Strings are length-delimited on the wire; the reader consumes the length prefix and the bytes in
// one call.
string value = reader.ReadString();
// A null result leaves the existing Id untouched instead of clearing it. Fields 2, 18, 19, 30, 34,
// 36, 37, 43 and 44 use the same guard.
if(value != null)
{
    instance.Id = value;
}
break;
}
case 2:
{
if(instance == null)
{
    Protos.PlayerResponse created = new Protos.PlayerResponse();
    ProtoReader.NoteObject(created, reader);
    instance = created;
}
string value = reader.ReadString();
if(value != null)
{
    instance.Name = value;
}
break;
}
case 3:
{
if(instance == null)
{
    Protos.PlayerResponse created = new Protos.PlayerResponse();
    ProtoReader.NoteObject(created, reader);
    instance = created;
}
// Level and the other Int32 members here are read as plain varints. The last occurrence of the
// field wins.
instance.Level = reader.ReadInt32();
break;
}
case 4:
{
if(instance == null)
{
    Protos.PlayerResponse created = new Protos.PlayerResponse();
    ProtoReader.NoteObject(created, reader);
    instance = created;
}
instance.Xp = reader.ReadInt32();
break;
}
case 5:
{
if(instance == null)
{
    Protos.PlayerResponse created = new Protos.PlayerResponse();
    ProtoReader.NoteObject(created, reader);
    instance = created;
}
instance.CurrentLevelXp = reader.ReadInt32();
break;
}
case 6:
{
if(instance == null)
{
    Protos.PlayerResponse created = new Protos.PlayerResponse();
    ProtoReader.NoteObject(created, reader);
    instance = created;
}
instance.NextLevelXp = reader.ReadInt32();
break;
}
case 7:
{
if(instance == null)
{
    Protos.PlayerResponse created = new Protos.PlayerResponse();
    ProtoReader.NoteObject(created, reader);
    instance = created;
}
// Time fields and AllyCode use ReadInt64, so values wider than 32 bits survive without truncation.
instance.CurrentServerTime = reader.ReadInt64();
break;
}
case 8:
{
if(instance == null)
{
    Protos.PlayerResponse created = new Protos.PlayerResponse();
    ProtoReader.NoteObject(created, reader);
    instance = created;
}
instance.StaminaFullTime = reader.ReadInt64();
break;
}
case 9:
{
if(instance == null)
{
    Protos.PlayerResponse created = new Protos.PlayerResponse();
    ProtoReader.NoteObject(created, reader);
    instance = created;
}
instance.EnergyFullTime = reader.ReadInt64();
break;
}
case 10:
{
if(instance == null)
{
    Protos.PlayerResponse created = new Protos.PlayerResponse();
    ProtoReader.NoteObject(created, reader);
    instance = created;
}
// Passing the current Inventory lets the nested Read merge into it. If it is null, that overload
// creates a new one.
Protos.Inventory current = instance.Inventory;
// The token marks the bounds of the length-prefixed sub-message, so the nested Read stops at its
// end and does not consume the parent's later fields.
SubItemToken token = ProtoReader.StartSubItem(reader);
// This resolves to the Inventory overload of Read in the same partial class, chosen by the static
// type of current.
Protos.Inventory result = Read(current, reader);
// EndSubItem must get the same token and reader that StartSubItem returned. Skipping it or
// reordering it would leave the reader positioned inside the sub-message.
ProtoReader.EndSubItem(token, reader);
// The result is written back only when non-null, so a nested Read that yields nothing keeps the
// existing Inventory.
if(result != null)
{
    instance.Inventory = result;
}
break;
}
case 11:
{
if(instance == null)
{
    Protos.PlayerResponse created = new Protos.PlayerResponse();
    ProtoReader.NoteObject(created, reader);
    instance = created;
}
instance.Trophies = reader.ReadInt32();
break;
}
case 12:
{
if(instance == null)
{
    Protos.PlayerResponse created = new Protos.PlayerResponse();
    ProtoReader.NoteObject(created, reader);
    instance = created;
}
instance.FtueState = reader.ReadInt32();
break;
}
case 13:
{
if(instance == null)
{
    Protos.PlayerResponse created = new Protos.PlayerResponse();
    ProtoReader.NoteObject(created, reader);
    instance = created;
}
// Booleans are read as varints. FtueComplete and the other bool members take whatever ReadBoolean
// yields for the field's value.
instance.FtueComplete = reader.ReadBoolean();
break;
}
case 14:
{
if(instance == null)
{
    Protos.PlayerResponse created = new Protos.PlayerResponse();
    ProtoReader.NoteObject(created, reader);
    instance = created;
}
instance.CanSubmitTicket = reader.ReadBoolean();
break;
}
case 15:
{
if(instance == null)
{
    Protos.PlayerResponse created = new Protos.PlayerResponse();
    ProtoReader.NoteObject(created, reader);
    instance = created;
}
// Repeated message entries are appended to the list taken from the instance, so a merge adds to
// the existing items rather than replacing them.
List<Protos.InterstitialMessage> list = instance.InterstitialMessages;
if(list == null)
{
    list = new List<Protos.InterstitialMessage>();
}
int fieldNumber;
// The number of the header just read is saved so the loop below can test whether the next header
// continues the same repeated field.
fieldNumber = reader.FieldNumber;
// Runs at least once, because a header for field 15 has already been read. Example: three adjacent
// field-15 entries give three passes; the third TryReadFieldHeader sees a different number and the
// loop ends.
do {
    List<Protos.InterstitialMessage> items = list;
    SubItemToken token = ProtoReader.StartSubItem(reader);
    // Each element is read with a null target, so every entry becomes a new InterstitialMessage
    // object rather than a merge into an earlier one.
    Protos.InterstitialMessage item = Read((Protos.InterstitialMessage) null, reader);
    ProtoReader.EndSubItem(token, reader);
    // If field 15 reappears later, after other fields, the outer loop enters this case again and
    // the new entries are appended after the earlier ones.
    items.Add(item);
} while (reader.TryReadFieldHeader(fieldNumber));
break;
}
case 16:
{
if(instance == null)
{
    Protos.PlayerResponse created = new Protos.PlayerResponse();
    ProtoReader.NoteObject(created, reader);
    instance = created;
}
instance.PlayerPvemapsCompleted = reader.ReadInt32();
break;
}
case 17:
{
if(instance == null)
{
    Protos.PlayerResponse created = new Protos.PlayerResponse();
    ProtoReader.NoteObject(created, reader);
    instance = created;
}
instance.FtueStep = reader.ReadInt32();
break;
}
case 18:
{
if(instance == null)
{
    Protos.PlayerResponse created = new Protos.PlayerResponse();
    ProtoReader.NoteObject(created, reader);
    instance = created;
}
string value = reader.ReadString();
if(value != null)
{
    instance.SynergyId = value;
}
break;
}
case 19:
{
if(instance == null)
{
    Protos.PlayerResponse created = new Protos.PlayerResponse();
    ProtoReader.NoteObject(created, reader);
    instance = created;
}
string value = reader.ReadString();
if(value != null)
{
    instance.SynergySellId = value;
}
break;
}
case 20:
{
if(instance == null)
{
    Protos.PlayerResponse created = new Protos.PlayerResponse();
    ProtoReader.NoteObject(created, reader);
    instance = created;
}
// ShareIncentive is an InventoryDelta sub-message, merged through its own Read overload in the
// same way as Inventory.
Protos.InventoryDelta current = instance.ShareIncentive;
SubItemToken token = ProtoReader.StartSubItem(reader);
Protos.InventoryDelta result = Read(current, reader);
ProtoReader.EndSubItem(token, reader);
if(result != null)
{
    instance.ShareIncentive = result;
}
break;
}
case 21:
{
if(instance == null)
{
    Protos.PlayerResponse created = new Protos.PlayerResponse();
    ProtoReader.NoteObject(created, reader);
    instance = created;
}
instance.AmountSpent = reader.ReadInt32();
break;
}
case 22:
{
if(instance == null)
{
    Protos.PlayerResponse created = new Protos.PlayerResponse();
    ProtoReader.NoteObject(created, reader);
    instance = created;
}
instance.LeaderboardRank = reader.ReadInt32();
break;
}
case 23:
{
if(instance == null)
{
    Protos.PlayerResponse created = new Protos.PlayerResponse();
    ProtoReader.NoteObject(created, reader);
    instance = created;
}
instance.NameChangeCount = reader.ReadInt32();
break;
}
case 24:
{
if(instance == null)
{
    Protos.PlayerResponse created = new Protos.PlayerResponse();
    ProtoReader.NoteObject(created, reader);
    instance = created;
}
instance.EulaAccepted = reader.ReadBoolean();
break;
}
case 25:
{
if(instance == null)
{
    Protos.PlayerResponse created = new Protos.PlayerResponse();
    ProtoReader.NoteObject(created, reader);
    instance = created;
}
instance.StaminaRegenRate = reader.ReadInt32();
break;
}
case 26:
{
if(instance == null)
{
    Protos.PlayerResponse created = new Protos.PlayerResponse();
    ProtoReader.NoteObject(created, reader);
    instance = created;
}
instance.EnergyRegenRate = reader.ReadInt32();
break;
}
case 27:
{
if(instance == null)
{
    Protos.PlayerResponse created = new Protos.PlayerResponse();
    ProtoReader.NoteObject(created, reader);
    instance = created;
}
instance.StaminaRefreshCost = reader.ReadInt32();
break;
}
case 28:
{
if(instance == null)
{
    Protos.PlayerResponse created = new Protos.PlayerResponse();
    ProtoReader.NoteObject(created, reader);
    instance = created;
}
instance.EnergyRefreshCost = reader.ReadInt32();
break;
}
case 29:
{
if(instance == null)
{
    Protos.PlayerResponse created = new Protos.PlayerResponse();
    ProtoReader.NoteObject(created, reader);
    instance = created;
}
instance.SquadSlotsMax = reader.ReadInt32();
break;
}
case 30:
{
if(instance == null)
{
    Protos.PlayerResponse created = new Protos.PlayerResponse();
    ProtoReader.NoteObject(created, reader);
    instance = created;
}
string value = reader.ReadString();
if(value != null)
{
    instance.SquadSlotsCosts = value;
}
break;
}
case 31:
{
if(instance == null)
{
    Protos.PlayerResponse created = new Protos.PlayerResponse();
    ProtoReader.NoteObject(created, reader);
    instance = created;
}
instance.Banners = reader.ReadInt32();
break;
}
case 32:
{
if(instance == null)
{
    Protos.PlayerResponse created = new Protos.PlayerResponse();
    ProtoReader.NoteObject(created, reader);
    instance = created;
}
instance.MaxBanners = reader.ReadInt32();
break;
}
case 33:
{
if(instance == null)
{
    Protos.PlayerResponse created = new Protos.PlayerResponse();
    ProtoReader.NoteObject(created, reader);
    instance = created;
}
// Field 33 is a repeated string field; entries are gathered in the same run-reading pattern as the
// message lists.
List<string> list = instance.SwrveAbVariants;
if(list == null)
{
    list = new List<string>();
}
int fieldNumber;
fieldNumber = reader.FieldNumber;
do {
    // Unlike the single-string cases, nothing checks these values for null; each read is added to
    // the list as it comes.
    list.Add(reader.ReadString());
} while (reader.TryReadFieldHeader(fieldNumber));
break;
}
case 34:
{
if(instance == null)
{
    Protos.PlayerResponse created = new Protos.PlayerResponse();
    ProtoReader.NoteObject(created, reader);
    instance = created;
}
string value = reader.ReadString();
if(value != null)
{
    instance.SquadSlotsLevels = value;
}
break;
}
case 35:
{
if(instance == null)
{
    Protos.PlayerResponse created = new Protos.PlayerResponse();
    ProtoReader.NoteObject(created, reader);
    instance = created;
}
instance.EnableFortifyAndConsume2 = reader.ReadBoolean();
break;
}
case 36:
{
if(instance == null)
{
    Protos.PlayerResponse created = new Protos.PlayerResponse();
    ProtoReader.NoteObject(created, reader);
    instance = created;
}
string value = reader.ReadString();
if(value != null)
{
    instance.ConsumeXpBaseWorthsStandard = value;
}
break;
}
case 37:
{
if(instance == null)
{
    Protos.PlayerResponse created = new Protos.PlayerResponse();
    ProtoReader.NoteObject(created, reader);
    instance = created;
}
string value = reader.ReadString();
if(value != null)
{
    instance.ConsumeXpBaseWorthsGiant = value;
}
break;
}
case 40:
{
if(instance == null)
{
    Protos.PlayerResponse created = new Protos.PlayerResponse();
    ProtoReader.NoteObject(created, reader);
    instance = created;
}
// AllyCode arrives as a 64-bit varint. Field numbers 38 and 39 before it have no case and go to
// default.
instance.AllyCode = reader.ReadInt64();
break;
}
case 41:
{
if(instance == null)
{
    Protos.PlayerResponse created = new Protos.PlayerResponse();
    ProtoReader.NoteObject(created, reader);
    instance = created;
}
instance.EarlyFeatureAccess = reader.ReadBoolean();
break;
}
case 43:
{
if(instance == null)
{
    Protos.PlayerResponse created = new Protos.PlayerResponse();
    ProtoReader.NoteObject(created, reader);
    instance = created;
}
string value = reader.ReadString();
if(value != null)
{
    instance.ConsumeLevelXpBonusWorthsStandard = value;
}
break;
}
case 44:
{
if(instance == null)
{
    Protos.PlayerResponse created = new Protos.PlayerResponse();
    ProtoReader.NoteObject(created, reader);
    instance = created;
}
string value = reader.ReadString();
if(value != null)
{
    instance.ConsumeLevelXpBonusWorthsGiant = value;
}
break;
}
case 45:
{
if(instance == null)
{
    Protos.PlayerResponse created = new Protos.PlayerResponse();
    ProtoReader.NoteObject(created, reader);
    instance = created;
}
// The three coefficient fields use ReadSingle, the 32-bit float encoding, not varints.
instance.ConsumeSamePromoteGroupBonusCoefficient = reader.ReadSingle();
break;
}
case 46:
{
if(instance == null)
{
    Protos.PlayerResponse created = new Protos.PlayerResponse();
    ProtoReader.NoteObject(created, reader);
    instance = created;
}
instance.ConsumeSameFactionBonusCoefficient = reader.ReadSingle();
break;
}
case 47:
{
if(instance == null)
{
    Protos.PlayerResponse created = new Protos.PlayerResponse();
    ProtoReader.NoteObject(created, reader);
    instance = created;
}
instance.ConsumeSamePromoteLevelBonusCoefficient = reader.ReadSingle();
break;
}
case 50:
{
if(instance == null)
{
    Protos.PlayerResponse created = new Protos.PlayerResponse();
    ProtoReader.NoteObject(created, reader);
    instance = created;
}
// Unit entries are read the same way as InterstitialMessage entries: each element is a fresh
// object, and consecutive field-50 headers are consumed in one run.
List<Protos.Unit> list = instance.Unit;
if(list == null)
{
    list = new List<Protos.Unit>();
}
int fieldNumber;
fieldNumber = reader.FieldNumber;
do {
    List<Protos.Unit> items = list;
    SubItemToken token = ProtoReader.StartSubItem(reader);
    // The cast picks the Unit overload of Read. With a null target, that overload is responsible
    // for creating the element.
    Protos.Unit item = Read((Protos.Unit) null, reader);
    ProtoReader.EndSubItem(token, reader);
    items.Add(item);
} while (reader.TryReadFieldHeader(fieldNumber));
break;
}
case 51:
{
if(instance == null)
{
    Protos.PlayerResponse created = new Protos.PlayerResponse();
    ProtoReader.NoteObject(created, reader);
    instance = created;
}
// Squad entries at field 51 follow the same repeated sub-message pattern as Unit at field 50.
List<Protos.Squad> list = instance.Squad;
if(list == null)
{
    list = new List<Protos.Squad>();
}
int fieldNumber;
fieldNumber = reader.FieldNumber;
do {
    List<Protos.Squad> items = list;
    SubItemToken token = ProtoReader.StartSubItem(reader);
    Protos.Squad item = Read((Protos.Squad) null, reader);
    ProtoReader.EndSubItem(token, reader);
    items.Add(item);
} while (reader.TryReadFieldHeader(fieldNumber));
break;
}
case 52:
{
if(instance == null)
{
    Protos.PlayerResponse created = new Protos.PlayerResponse();
    ProtoReader.NoteObject(created, reader);
    instance = created;
}
instance.SquadSlotsAvailable = reader.ReadInt32();
break;
}
case 53:
{
if(instance == null)
{
    Protos.PlayerResponse created = new Protos.PlayerResponse();
    ProtoReader.NoteObject(created, reader);
    instance = created;
}
// Gallery is a single nested message, merged into the existing value when one is present.
Protos.Gallery current = instance.Gallery;
SubItemToken token = ProtoReader.StartSubItem(reader);
Protos.Gallery result = Read(current, reader);
ProtoReader.EndSubItem(token, reader);
if(result != null)
{
    instance.Gallery = result;
}
break;
}
case 54:
{
if(instance == null)
{
    Protos.PlayerResponse created = new Protos.PlayerResponse();
    ProtoReader.NoteObject(created, reader);
    instance = created;
}
// Field 54 collects PVPEvent entries. Each is bracketed by its own StartSubItem/EndSubItem pair
// inside the loop.
List<Protos.PVPEvent> list = instance.PvpEvent;
if(list == null)
{
    list = new List<Protos.PVPEvent>();
}
int fieldNumber;
fieldNumber = reader.FieldNumber;
do {
    List<Protos.PVPEvent> items = list;
    SubItemToken token = ProtoReader.StartSubItem(reader);
    Protos.PVPEvent item = Read((Protos.PVPEvent) null, reader);
    ProtoReader.EndSubItem(token, reader);
    items.Add(item);
} while (reader.TryReadFieldHeader(fieldNumber));
break;
}
case 55:
{
if(instance == null)
{
    Protos.PlayerResponse created = new Protos.PlayerResponse();
    ProtoReader.NoteObject(created, reader);
    instance = created;
}
List<Protos.Rune> list = instance.Rune;
if(list == null)
{
    list = new List<Protos.Rune>();
}
int fieldNumber;
fieldNumber = reader.FieldNumber;
do {
    List<Protos.Rune> items = list;
    SubItemToken token = ProtoReader.StartSubItem(reader);
    Protos.Rune item = Read((Protos.Rune) null, reader);
    ProtoReader.EndSubItem(token, reader);
    items.Add(item);
} while (reader.TryReadFieldHeader(fieldNumber));
break;
}
case 56:
{
if(instance == null)
{
    Protos.PlayerResponse created = new Protos.PlayerResponse();
    ProtoReader.NoteObject(created, reader);
    instance = created;
}
// PveStatus is a single sub-message; an existing value is passed down so repeated occurrences
// merge into one object.
Protos.PVEStatus current = instance.PveStatus;
SubItemToken token = ProtoReader.StartSubItem(reader);
Protos.PVEStatus result = Read(current, reader);
ProtoReader.EndSubItem(token, reader);
if(result != null)
{
    instance.PveStatus = result;
}
break;
}
case 57:
{
if(instance == null)
{
    Protos.PlayerResponse created = new Protos.PlayerResponse();
    ProtoReader.NoteObject(created, reader);
    instance = created;
}
// Achievement entries and the GalleryEntry entries of field 58 use the same append-in-a-run
// pattern.
List<Protos.Achievement> list = instance.Achievement;
if(list == null)
{
    list = new List<Protos.Achievement>();
}
int fieldNumber;
fieldNumber = reader.FieldNumber;
do {
    List<Protos.Achievement> items = list;
    SubItemToken token = ProtoReader.StartSubItem(reader);
    Protos.Achievement item = Read((Protos.Achievement) null, reader);
    ProtoReader.EndSubItem(token, reader);
    items.Add(item);
} while (reader.TryReadFieldHeader(fieldNumber));
break;
}
case 58:
{
if(instance == null)
{
    Protos.PlayerResponse created = new Protos.PlayerResponse();
    ProtoReader.NoteObject(created, reader);
    instance = created;
}
List<Protos.GalleryEntry> list = instance.AchievementGalleryEntry;
if(list == null)
{
    list = new List<Protos.GalleryEntry>();
}
int fieldNumber;
fieldNumber = reader.FieldNumber;
do {
    List<Protos.GalleryEntry> items = list;
    SubItemToken token = ProtoReader.StartSubItem(reader);
    Protos.GalleryEntry item = Read((Protos.GalleryEntry) null, reader);
    ProtoReader.EndSubItem(token, reader);
    items.Add(item);
} while (reader.TryReadFieldHeader(fieldNumber));
break;
}
case 59:
{
if(instance == null)
{
    Protos.PlayerResponse created = new Protos.PlayerResponse();
    ProtoReader.NoteObject(created, reader);
    instance = created;
}
// Store is a single nested message handled like Inventory: merge into the current value, write
// back only a non-null result.
Protos.Store current = instance.Store;
SubItemToken token = ProtoReader.StartSubItem(reader);
Protos.Store result = Read(current, reader);
ProtoReader.EndSubItem(token, reader);
if(result != null)
{
    instance.Store = result;
}
break;
}
case 60:
{
if(instance == null)
{
    Protos.PlayerResponse created = new Protos.PlayerResponse();
    ProtoReader.NoteObject(created, reader);
    instance = created;
}
instance.FtueCompleteFortify = reader.ReadBoolean();
break;
}
case 61:
{
if(instance == null)
{
    Protos.PlayerResponse created = new Protos.PlayerResponse();
    ProtoReader.NoteObject(created, reader);
    instance = created;
}
instance.FortifyFeatureUnlockLevel = reader.ReadInt32();
break;
}
case 62:
{
if(instance == null)
{
    Protos.PlayerResponse created = new Protos.PlayerResponse();
    ProtoReader.NoteObject(created, reader);
    instance = created;
}
instance.NumberOfAllyIncentiveAwardsAvailable = reader.ReadInt32();
break;
}
case 63:
{
if(instance == null)
{
    Protos.PlayerResponse created = new Protos.PlayerResponse();
    ProtoReader.NoteObject(created, reader);
    instance = created;
}
instance.IsIncentiveForAllyCodeEntryAvailable = reader.ReadBoolean();
break;
}
case 64:
{
if(instance == null)
{
    Protos.PlayerResponse created = new Protos.PlayerResponse();
    ProtoReader.NoteObject(created, reader);
    instance = created;
}
instance.FtueCompleteConsume = reader.ReadBoolean();
break;
}
case 65:
{
if(instance == null)
{
    Protos.PlayerResponse created = new Protos.PlayerResponse();
    ProtoReader.NoteObject(created, reader);
    instance = created;
}
instance.ConsumeFeatureUnlockLevel = reader.ReadInt32();
break;
}
case 66:
{
if(instance == null)
{
    Protos.PlayerResponse created = new Protos.PlayerResponse();
    ProtoReader.NoteObject(created, reader);
    instance = created;
}
// NexusMapEvent entries at field 66 are read in one run of adjacent headers, with a fresh object
// per element.
List<Protos.NexusMapEvent> list = instance.NexusMapEvent;
if(list == null)
{
    list = new List<Protos.NexusMapEvent>();
}
int fieldNumber;
fieldNumber = reader.FieldNumber;
do {
    List<Protos.NexusMapEvent> items = list;
    SubItemToken token = ProtoReader.StartSubItem(reader);
    Protos.NexusMapEvent item = Read((Protos.NexusMapEvent) null, reader);
    ProtoReader.EndSubItem(token, reader);
    items.Add(item);
} while (reader.TryReadFieldHeader(fieldNumber));
break;
}
case 67:
{
if(instance == null)
{
    Protos.PlayerResponse created = new Protos.PlayerResponse();
    ProtoReader.NoteObject(created, reader);
    instance = created;
}
// LastLoginTime is read as a 64-bit integer, like the other time members.
instance.LastLoginTime = reader.ReadInt64();
break;
}
case 68:
{
if(instance == null)
{
    Protos.PlayerResponse created = new Protos.PlayerResponse();
    ProtoReader.NoteObject(created, reader);
    instance = created;
}
// ConnectedPlatforms is merged into its current value through the matching Read overload.
Protos.ConnectedPlatforms current = instance.ConnectedPlatforms;
SubItemToken token = ProtoReader.StartSubItem(reader);
Protos.ConnectedPlatforms result = Read(current, reader);
ProtoReader.EndSubItem(token, reader);
if(result != null)
{
    instance.ConnectedPlatforms = result;
}
break;
}
case 69:
{
if(instance == null)
{
    Protos.PlayerResponse created = new Protos.PlayerResponse();
    ProtoReader.NoteObject(created, reader);
    instance = created;
}
instance.StaminaMax = reader.ReadInt32();
break;
}
case 70:
{
if(instance == null)
{
    Protos.PlayerResponse created = new Protos.PlayerResponse();
    ProtoReader.NoteObject(created, reader);
    instance = created;
}
instance.EnergyMax = reader.ReadInt32();
break;
}
case 71:
{
if(instance == null)
{
    Protos.PlayerResponse created = new Protos.PlayerResponse();
    ProtoReader.NoteObject(created, reader);
    instance = created;
}
instance.ShowPendingPaymentIcon = reader.ReadBoolean();
break;
}
case 72:
{
if(instance == null)
{
    Protos.PlayerResponse created = new Protos.PlayerResponse();
    ProtoReader.NoteObject(created, reader);
    instance = created;
}
// PotionMax, like StaminaMax and EnergyMax just above, is a single Int32.
instance.PotionMax = reader.ReadInt32();
break;
}
case 73:
{
if(instance == null)
{
    Protos.PlayerResponse created = new Protos.PlayerResponse();
    ProtoReader.NoteObject(created, reader);
    instance = created;
}
instance.AgeGateShown = reader.ReadBoolean();
break;
}
case 74:
{
if(instance == null)
{
    Protos.PlayerResponse created = new Protos.PlayerResponse();
    ProtoReader.NoteObject(created, reader);
    instance = created;
}
instance.AgeGatePassed = reader.ReadBoolean();
break;
}
case 75:
{
if(instance == null)
{
    Protos.PlayerResponse created = new Protos.PlayerResponse();
    ProtoReader.NoteObject(created, reader);
    instance = created;
}
// The three age-gate numbers are stored as separate Int32 members. Nothing here checks that they
// form a valid combination.
instance.AgeGateDay = reader.ReadInt32();
break;
}
case 76:
{
if(instance == null)
{
    Protos.PlayerResponse created = new Protos.PlayerResponse();
    ProtoReader.NoteObject(created, reader);
    instance = created;
}
instance.AgeGateMonth = reader.ReadInt32();
break;
}
case 77:
{
if(instance == null)
{
    Protos.PlayerResponse created = new Protos.PlayerResponse();
    ProtoReader.NoteObject(created, reader);
    instance = created;
}
instance.AgeGateYear = reader.ReadInt32();
break;
}
case 78:
{
if(instance == null)
{
    Protos.PlayerResponse created = new Protos.PlayerResponse();
    ProtoReader.NoteObject(created, reader);
    instance = created;
}
instance.GuildFeatureUnlockLevel = reader.ReadInt32();
break;
}
case 79:
{
if(instance == null)
{
    Protos.PlayerResponse created = new Protos.PlayerResponse();
    ProtoReader.NoteObject(created, reader);
    instance = created;
}
// GuildData and the GuildMessagesResponse at field 80 are each one nested message, merged and
// written back only when non-null.
Protos.GuildData current = instance.GuildData;
SubItemToken token = ProtoReader.StartSubItem(reader);
Protos.GuildData result = Read(current, reader);
ProtoReader.EndSubItem(token, reader);
if(result != null)
{
    instance.GuildData = result;
}
break;
}
case 80:
{
if(instance == null)
{
    Protos.PlayerResponse created = new Protos.PlayerResponse();
    ProtoReader.NoteObject(created, reader);
    instance = created;
}
Protos.GuildMessagesResponse current = instance.GuildMessages;
SubItemToken token = ProtoReader.StartSubItem(reader);
Protos.GuildMessagesResponse result = Read(current, reader);
ProtoReader.EndSubItem(token, reader);
if(result != null)
{
    instance.GuildMessages = result;
}
break;
}
case 81:
{
if(instance == null)
{
    Protos.PlayerResponse created = new Protos.PlayerResponse();
    ProtoReader.NoteObject(created, reader);
    instance = created;
}
// ProvingGroundsEvent entries are added to the list taken from the ProvingGroundsWeek member.
List<Protos.ProvingGroundsEvent> list = instance.ProvingGroundsWeek;
if(list == null)
{
    list = new List<Protos.ProvingGroundsEvent>();
}
int fieldNumber;
fieldNumber = reader.FieldNumber;
do {
    List<Protos.ProvingGroundsEvent> items = list;
    SubItemToken token = ProtoReader.StartSubItem(reader);
    Protos.ProvingGroundsEvent item = Read((Protos.ProvingGroundsEvent) null, reader);
    ProtoReader.EndSubItem(token, reader);
    items.Add(item);
} while (reader.TryReadFieldHeader(fieldNumber));
break;
}
case 82:
{
if(instance == null)
{
    Protos.PlayerResponse created = new Protos.PlayerResponse();
    ProtoReader.NoteObject(created, reader);
    instance = created;
}
instance.AllowPushNotifications = reader.ReadBoolean();
break;
}
case 83:
{
if(instance == null)
{
    Protos.PlayerResponse created = new Protos.PlayerResponse();
    ProtoReader.NoteObject(created, reader);
    instance = created;
}
// Gear at field 83 is the highest field number handled here; any larger number goes to default.
List<Protos.Gear> list = instance.Gear;
if(list == null)
{
    list = new List<Protos.Gear>();
}
int fieldNumber;
fieldNumber = reader.FieldNumber;
do {
    List<Protos.Gear> items = list;
    SubItemToken token = ProtoReader.StartSubItem(reader);
    Protos.Gear item = Read((Protos.Gear) null, reader);
    ProtoReader.EndSubItem(token, reader);
    items.Add(item);
} while (reader.TryReadFieldHeader(fieldNumber));
break;
}
// Reached for every field number without a case. The instance is still created first, because
// extension data is attached to it.
default:
{
if(instance == null)
{
    Protos.PlayerResponse created = new Protos.PlayerResponse();
    ProtoReader.NoteObject(created, reader);
    instance = created;
}
// The unrecognised field is handed to the reader's extension-data handling on the instance instead
// of being skipped, so its bytes stay attached to the object.
reader.AppendExtensionData(instance);
break;
}
}
		}
		// This covers an empty payload: the loop never ran, so no case created the object.
		// Example: a zero-length sub-item yields a new, registered PlayerResponse with default
		// members.
		if(instance == null)
		{
		    Protos.PlayerResponse created = new Protos.PlayerResponse();
		    ProtoReader.NoteObject(created, reader);
		    instance = created;
		}
		// Either the caller's object, merged with the stream's fields, or one created during this
		// call; never null.
		return instance;
	}
}
