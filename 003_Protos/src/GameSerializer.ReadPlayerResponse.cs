using System.Collections.Generic;
using ProtoBuf;
using ProtoBuf.Meta;

public sealed partial class GameSerializer : TypeModel {	private static Protos.PlayerResponse Read(Protos.PlayerResponse object_, ProtoReader reader_)
	{
		int num;
		// The loop ends when ReadFieldHeader returns zero, which marks the end of this message or
		// of the enclosing length-limited sub-item. Fields may arrive in any order, and a field
		// that repeats is applied again, so the last scalar value wins.
		while ((num = reader_.ReadFieldHeader()) > 0)
		{
switch (num)
{
case 1:
{
// The target is created lazily on the first field. An empty stream therefore only gets an object
// at the end of the method, never inside the loop.
if(object_ == null)
{
    Protos.PlayerResponse created = new Protos.PlayerResponse();
    // NoteObject records the new instance with the reader before any of its fields are read. This
    // lets reference-tracked data that points back to this object resolve to the same instance.
    ProtoReader.NoteObject(created, reader_);
    object_ = created;
}
Protos.PlayerResponse target = object_;
string value = reader_.ReadString();
// A null string leaves any previous Id untouched instead of overwriting it. An empty string is
// still assigned.
if(value != null)
{
    target.Id = value;
}
break;
}
case 2:
{
if(object_ == null)
{
    Protos.PlayerResponse created = new Protos.PlayerResponse();
    ProtoReader.NoteObject(created, reader_);
    object_ = created;
}
Protos.PlayerResponse target = object_;
string value = reader_.ReadString();
if(value != null)
{
    target.Name = value;
}
break;
}
case 3:
{
if(object_ == null)
{
    Protos.PlayerResponse created = new Protos.PlayerResponse();
    ProtoReader.NoteObject(created, reader_);
    object_ = created;
}
object_.Level = reader_.ReadInt32();
break;
}
case 4:
{
if(object_ == null)
{
    Protos.PlayerResponse created = new Protos.PlayerResponse();
    ProtoReader.NoteObject(created, reader_);
    object_ = created;
}
object_.Xp = reader_.ReadInt32();
break;
}
case 5:
{
if(object_ == null)
{
    Protos.PlayerResponse created = new Protos.PlayerResponse();
    ProtoReader.NoteObject(created, reader_);
    object_ = created;
}
object_.CurrentLevelXp = reader_.ReadInt32();
break;
}
case 6:
{
if(object_ == null)
{
    Protos.PlayerResponse created = new Protos.PlayerResponse();
    ProtoReader.NoteObject(created, reader_);
    object_ = created;
}
object_.NextLevelXp = reader_.ReadInt32();
break;
}
case 7:
{
if(object_ == null)
{
    Protos.PlayerResponse created = new Protos.PlayerResponse();
    ProtoReader.NoteObject(created, reader_);
    object_ = created;
}
// Time fields use 64-bit reads. Values beyond the Int32 range, like millisecond timestamps, would
// not fit the 32-bit reads used for the counters.
object_.CurrentServerTime = reader_.ReadInt64();
break;
}
case 8:
{
if(object_ == null)
{
    Protos.PlayerResponse created = new Protos.PlayerResponse();
    ProtoReader.NoteObject(created, reader_);
    object_ = created;
}
object_.StaminaFullTime = reader_.ReadInt64();
break;
}
case 9:
{
if(object_ == null)
{
    Protos.PlayerResponse created = new Protos.PlayerResponse();
    ProtoReader.NoteObject(created, reader_);
    object_ = created;
}
object_.EnergyFullTime = reader_.ReadInt64();
break;
}
case 10:
{
if(object_ == null)
{
    Protos.PlayerResponse created = new Protos.PlayerResponse();
    ProtoReader.NoteObject(created, reader_);
    object_ = created;
}
Protos.PlayerResponse target = object_;
Protos.Inventory current = object_.Inventory;
SubItemToken token = ProtoReader.StartSubItem(reader_);
// The existing Inventory is passed in, so a second occurrence of field 10 merges into the same
// object instead of replacing it. This follows the protobuf rule that repeated embedded messages
// are merged.
Protos.Inventory result = Read(current, reader_);
ProtoReader.EndSubItem(token, reader_);
// The nested Read returns a non-null object whenever it is handed a non-null one or builds one
// itself. The check only guards the assignment, so an existing value is never cleared here.
if(result != null)
{
    target.Inventory = result;
}
break;
}
case 11:
{
if(object_ == null)
{
    Protos.PlayerResponse created = new Protos.PlayerResponse();
    ProtoReader.NoteObject(created, reader_);
    object_ = created;
}
object_.Trophies = reader_.ReadInt32();
break;
}
case 12:
{
if(object_ == null)
{
    Protos.PlayerResponse created = new Protos.PlayerResponse();
    ProtoReader.NoteObject(created, reader_);
    object_ = created;
}
object_.FtueState = reader_.ReadInt32();
break;
}
case 13:
{
if(object_ == null)
{
    Protos.PlayerResponse created = new Protos.PlayerResponse();
    ProtoReader.NoteObject(created, reader_);
    object_ = created;
}
// Booleans are read as varints, and any non-zero value reads as true.
object_.FtueComplete = reader_.ReadBoolean();
break;
}
case 14:
{
if(object_ == null)
{
    Protos.PlayerResponse created = new Protos.PlayerResponse();
    ProtoReader.NoteObject(created, reader_);
    object_ = created;
}
object_.CanSubmitTicket = reader_.ReadBoolean();
break;
}
case 15:
{
if(object_ == null)
{
    Protos.PlayerResponse created = new Protos.PlayerResponse();
    ProtoReader.NoteObject(created, reader_);
    object_ = created;
}
List<Protos.InterstitialMessage> list = object_.InterstitialMessages;
if(list == null)
{
    list = new List<Protos.InterstitialMessage>();
}
int fieldNumber;
fieldNumber = reader_.FieldNumber;
// A repeated field arrives as one field header per element, all with the same number. The first
// header was already consumed by the outer loop, so the body runs once before checking for
// another.
do {
    List<Protos.InterstitialMessage> items = list;
    // StartSubItem limits reading to the element's length prefix. EndSubItem then checks that
    // exactly that span was consumed, so a nested reader cannot run into the parent's next field.
    SubItemToken token = ProtoReader.StartSubItem(reader_);
    // Each element starts from null, so every entry is a fresh object. Elements are never merged
    // into earlier ones in the list.
    Protos.InterstitialMessage item = Read((Protos.InterstitialMessage) null, reader_);
    ProtoReader.EndSubItem(token, reader_);
    items.Add(item);
} while (reader_.TryReadFieldHeader(fieldNumber));
break;
}
case 16:
{
if(object_ == null)
{
    Protos.PlayerResponse created = new Protos.PlayerResponse();
    ProtoReader.NoteObject(created, reader_);
    object_ = created;
}
object_.PlayerPvemapsCompleted = reader_.ReadInt32();
break;
}
case 17:
{
if(object_ == null)
{
    Protos.PlayerResponse created = new Protos.PlayerResponse();
    ProtoReader.NoteObject(created, reader_);
    object_ = created;
}
object_.FtueStep = reader_.ReadInt32();
break;
}
case 18:
{
if(object_ == null)
{
    Protos.PlayerResponse created = new Protos.PlayerResponse();
    ProtoReader.NoteObject(created, reader_);
    object_ = created;
}
Protos.PlayerResponse target = object_;
string value = reader_.ReadString();
if(value != null)
{
    target.SynergyId = value;
}
break;
}
case 19:
{
if(object_ == null)
{
    Protos.PlayerResponse created = new Protos.PlayerResponse();
    ProtoReader.NoteObject(created, reader_);
    object_ = created;
}
Protos.PlayerResponse target = object_;
string value = reader_.ReadString();
if(value != null)
{
    target.SynergySellId = value;
}
break;
}
case 20:
{
if(object_ == null)
{
    Protos.PlayerResponse created = new Protos.PlayerResponse();
    ProtoReader.NoteObject(created, reader_);
    object_ = created;
}
Protos.PlayerResponse target = object_;
// ShareIncentive merges into its existing InventoryDelta in the same way as Inventory, so partial
// repeats add to it rather than replacing it.
Protos.InventoryDelta current = object_.ShareIncentive;
SubItemToken token = ProtoReader.StartSubItem(reader_);
Protos.InventoryDelta result = Read(current, reader_);
ProtoReader.EndSubItem(token, reader_);
if(result != null)
{
    target.ShareIncentive = result;
}
break;
}
case 21:
{
if(object_ == null)
{
    Protos.PlayerResponse created = new Protos.PlayerResponse();
    ProtoReader.NoteObject(created, reader_);
    object_ = created;
}
object_.AmountSpent = reader_.ReadInt32();
break;
}
case 22:
{
if(object_ == null)
{
    Protos.PlayerResponse created = new Protos.PlayerResponse();
    ProtoReader.NoteObject(created, reader_);
    object_ = created;
}
object_.LeaderboardRank = reader_.ReadInt32();
break;
}
case 23:
{
if(object_ == null)
{
    Protos.PlayerResponse created = new Protos.PlayerResponse();
    ProtoReader.NoteObject(created, reader_);
    object_ = created;
}
object_.NameChangeCount = reader_.ReadInt32();
break;
}
case 24:
{
if(object_ == null)
{
    Protos.PlayerResponse created = new Protos.PlayerResponse();
    ProtoReader.NoteObject(created, reader_);
    object_ = created;
}
object_.EulaAccepted = reader_.ReadBoolean();
break;
}
case 25:
{
if(object_ == null)
{
    Protos.PlayerResponse created = new Protos.PlayerResponse();
    ProtoReader.NoteObject(created, reader_);
    object_ = created;
}
object_.StaminaRegenRate = reader_.ReadInt32();
break;
}
case 26:
{
if(object_ == null)
{
    Protos.PlayerResponse created = new Protos.PlayerResponse();
    ProtoReader.NoteObject(created, reader_);
    object_ = created;
}
object_.EnergyRegenRate = reader_.ReadInt32();
break;
}
case 27:
{
if(object_ == null)
{
    Protos.PlayerResponse created = new Protos.PlayerResponse();
    ProtoReader.NoteObject(created, reader_);
    object_ = created;
}
object_.StaminaRefreshCost = reader_.ReadInt32();
break;
}
case 28:
{
if(object_ == null)
{
    Protos.PlayerResponse created = new Protos.PlayerResponse();
    ProtoReader.NoteObject(created, reader_);
    object_ = created;
}
object_.EnergyRefreshCost = reader_.ReadInt32();
break;
}
case 29:
{
if(object_ == null)
{
    Protos.PlayerResponse created = new Protos.PlayerResponse();
    ProtoReader.NoteObject(created, reader_);
    object_ = created;
}
object_.SquadSlotsMax = reader_.ReadInt32();
break;
}
case 30:
{
if(object_ == null)
{
    Protos.PlayerResponse created = new Protos.PlayerResponse();
    ProtoReader.NoteObject(created, reader_);
    object_ = created;
}
Protos.PlayerResponse target = object_;
string value = reader_.ReadString();
if(value != null)
{
    // The squad slot costs and levels arrive as raw strings and are stored without parsing. Any
    // format inside them is left to the code that reads these fields.
    target.SquadSlotsCosts = value;
}
break;
}
case 31:
{
if(object_ == null)
{
    Protos.PlayerResponse created = new Protos.PlayerResponse();
    ProtoReader.NoteObject(created, reader_);
    object_ = created;
}
object_.Banners = reader_.ReadInt32();
break;
}
case 32:
{
if(object_ == null)
{
    Protos.PlayerResponse created = new Protos.PlayerResponse();
    ProtoReader.NoteObject(created, reader_);
    object_ = created;
}
object_.MaxBanners = reader_.ReadInt32();
break;
}
case 33:
{
if(object_ == null)
{
    Protos.PlayerResponse created = new Protos.PlayerResponse();
    ProtoReader.NoteObject(created, reader_);
    object_ = created;
}
List<string> list = object_.SwrveAbVariants;
if(list == null)
{
    list = new List<string>();
}
int fieldNumber;
fieldNumber = reader_.FieldNumber;
do {
    // Each element's ReadString result is added as is, so the list keeps duplicates and the order
    // in which they arrived.
    list.Add(reader_.ReadString());
} while (reader_.TryReadFieldHeader(fieldNumber));
break;
}
case 34:
{
if(object_ == null)
{
    Protos.PlayerResponse created = new Protos.PlayerResponse();
    ProtoReader.NoteObject(created, reader_);
    object_ = created;
}
Protos.PlayerResponse target = object_;
string value = reader_.ReadString();
if(value != null)
{
    target.SquadSlotsLevels = value;
}
break;
}
case 35:
{
if(object_ == null)
{
    Protos.PlayerResponse created = new Protos.PlayerResponse();
    ProtoReader.NoteObject(created, reader_);
    object_ = created;
}
object_.EnableFortifyAndConsume2 = reader_.ReadBoolean();
break;
}
case 36:
{
if(object_ == null)
{
    Protos.PlayerResponse created = new Protos.PlayerResponse();
    ProtoReader.NoteObject(created, reader_);
    object_ = created;
}
Protos.PlayerResponse target = object_;
string value = reader_.ReadString();
if(value != null)
{
    // The consume worth tables for standard and giant units, here and in fields 37, 43 and 44, are
    // likewise kept as unparsed strings.
    target.ConsumeXpBaseWorthsStandard = value;
}
break;
}
case 37:
{
if(object_ == null)
{
    Protos.PlayerResponse created = new Protos.PlayerResponse();
    ProtoReader.NoteObject(created, reader_);
    object_ = created;
}
Protos.PlayerResponse target = object_;
string value = reader_.ReadString();
if(value != null)
{
    target.ConsumeXpBaseWorthsGiant = value;
}
break;
}
case 40:
{
if(object_ == null)
{
    Protos.PlayerResponse created = new Protos.PlayerResponse();
    ProtoReader.NoteObject(created, reader_);
    object_ = created;
}
// AllyCode is read as a 64-bit integer, so codes longer than nine or ten digits still fit.
object_.AllyCode = reader_.ReadInt64();
break;
}
case 41:
{
if(object_ == null)
{
    Protos.PlayerResponse created = new Protos.PlayerResponse();
    ProtoReader.NoteObject(created, reader_);
    object_ = created;
}
object_.EarlyFeatureAccess = reader_.ReadBoolean();
break;
}
case 43:
{
if(object_ == null)
{
    Protos.PlayerResponse created = new Protos.PlayerResponse();
    ProtoReader.NoteObject(created, reader_);
    object_ = created;
}
Protos.PlayerResponse target = object_;
string value = reader_.ReadString();
if(value != null)
{
    target.ConsumeLevelXpBonusWorthsStandard = value;
}
break;
}
case 44:
{
if(object_ == null)
{
    Protos.PlayerResponse created = new Protos.PlayerResponse();
    ProtoReader.NoteObject(created, reader_);
    object_ = created;
}
Protos.PlayerResponse target = object_;
string value = reader_.ReadString();
if(value != null)
{
    target.ConsumeLevelXpBonusWorthsGiant = value;
}
break;
}
case 45:
{
if(object_ == null)
{
    Protos.PlayerResponse created = new Protos.PlayerResponse();
    ProtoReader.NoteObject(created, reader_);
    object_ = created;
}
// ReadSingle reads a fixed 32-bit float. A value sent with a different wire type here would fail
// to read, instead of being converted.
object_.ConsumeSamePromoteGroupBonusCoefficient = reader_.ReadSingle();
break;
}
case 46:
{
if(object_ == null)
{
    Protos.PlayerResponse created = new Protos.PlayerResponse();
    ProtoReader.NoteObject(created, reader_);
    object_ = created;
}
object_.ConsumeSameFactionBonusCoefficient = reader_.ReadSingle();
break;
}
case 47:
{
if(object_ == null)
{
    Protos.PlayerResponse created = new Protos.PlayerResponse();
    ProtoReader.NoteObject(created, reader_);
    object_ = created;
}
object_.ConsumeSamePromoteLevelBonusCoefficient = reader_.ReadSingle();
break;
}
case 50:
{
if(object_ == null)
{
    Protos.PlayerResponse created = new Protos.PlayerResponse();
    ProtoReader.NoteObject(created, reader_);
    object_ = created;
}
List<Protos.Unit> list = object_.Unit;
if(list == null)
{
    list = new List<Protos.Unit>();
}
int fieldNumber;
fieldNumber = reader_.FieldNumber;
do {
    List<Protos.Unit> items = list;
    SubItemToken token = ProtoReader.StartSubItem(reader_);
    Protos.Unit item = Read((Protos.Unit) null, reader_);
    ProtoReader.EndSubItem(token, reader_);
    items.Add(item);
} while (reader_.TryReadFieldHeader(fieldNumber));
break;
}
case 51:
{
if(object_ == null)
{
    Protos.PlayerResponse created = new Protos.PlayerResponse();
    ProtoReader.NoteObject(created, reader_);
    object_ = created;
}
List<Protos.Squad> list = object_.Squad;
if(list == null)
{
    list = new List<Protos.Squad>();
}
int fieldNumber;
fieldNumber = reader_.FieldNumber;
do {
    List<Protos.Squad> items = list;
    SubItemToken token = ProtoReader.StartSubItem(reader_);
    Protos.Squad item = Read((Protos.Squad) null, reader_);
    ProtoReader.EndSubItem(token, reader_);
    items.Add(item);
} while (reader_.TryReadFieldHeader(fieldNumber));
break;
}
case 52:
{
if(object_ == null)
{
    Protos.PlayerResponse created = new Protos.PlayerResponse();
    ProtoReader.NoteObject(created, reader_);
    object_ = created;
}
object_.SquadSlotsAvailable = reader_.ReadInt32();
break;
}
case 53:
{
if(object_ == null)
{
    Protos.PlayerResponse created = new Protos.PlayerResponse();
    ProtoReader.NoteObject(created, reader_);
    object_ = created;
}
Protos.PlayerResponse target = object_;
// Gallery, PveStatus, Store, ConnectedPlatforms, GuildData and GuildMessages follow the same merge
// rule as Inventory. The current value is reused and updated in place.
Protos.Gallery current = object_.Gallery;
SubItemToken token = ProtoReader.StartSubItem(reader_);
Protos.Gallery result = Read(current, reader_);
ProtoReader.EndSubItem(token, reader_);
if(result != null)
{
    target.Gallery = result;
}
break;
}
case 54:
{
if(object_ == null)
{
    Protos.PlayerResponse created = new Protos.PlayerResponse();
    ProtoReader.NoteObject(created, reader_);
    object_ = created;
}
List<Protos.PVPEvent> list = object_.PvpEvent;
if(list == null)
{
    list = new List<Protos.PVPEvent>();
}
int fieldNumber;
fieldNumber = reader_.FieldNumber;
do {
    List<Protos.PVPEvent> items = list;
    SubItemToken token = ProtoReader.StartSubItem(reader_);
    Protos.PVPEvent item = Read((Protos.PVPEvent) null, reader_);
    ProtoReader.EndSubItem(token, reader_);
    items.Add(item);
} while (reader_.TryReadFieldHeader(fieldNumber));
break;
}
case 55:
{
if(object_ == null)
{
    Protos.PlayerResponse created = new Protos.PlayerResponse();
    ProtoReader.NoteObject(created, reader_);
    object_ = created;
}
List<Protos.Rune> list = object_.Rune;
if(list == null)
{
    list = new List<Protos.Rune>();
}
int fieldNumber;
fieldNumber = reader_.FieldNumber;
do {
    List<Protos.Rune> items = list;
    SubItemToken token = ProtoReader.StartSubItem(reader_);
    Protos.Rune item = Read((Protos.Rune) null, reader_);
    ProtoReader.EndSubItem(token, reader_);
    items.Add(item);
} while (reader_.TryReadFieldHeader(fieldNumber));
break;
}
case 56:
{
if(object_ == null)
{
    Protos.PlayerResponse created = new Protos.PlayerResponse();
    ProtoReader.NoteObject(created, reader_);
    object_ = created;
}
Protos.PlayerResponse target = object_;
Protos.PVEStatus current = object_.PveStatus;
SubItemToken token = ProtoReader.StartSubItem(reader_);
Protos.PVEStatus result = Read(current, reader_);
ProtoReader.EndSubItem(token, reader_);
if(result != null)
{
    target.PveStatus = result;
}
break;
}
case 57:
{
if(object_ == null)
{
    Protos.PlayerResponse created = new Protos.PlayerResponse();
    ProtoReader.NoteObject(created, reader_);
    object_ = created;
}
List<Protos.Achievement> list = object_.Achievement;
if(list == null)
{
    list = new List<Protos.Achievement>();
}
int fieldNumber;
fieldNumber = reader_.FieldNumber;
do {
    List<Protos.Achievement> items = list;
    SubItemToken token = ProtoReader.StartSubItem(reader_);
    Protos.Achievement item = Read((Protos.Achievement) null, reader_);
    ProtoReader.EndSubItem(token, reader_);
    items.Add(item);
} while (reader_.TryReadFieldHeader(fieldNumber));
break;
}
case 58:
{
if(object_ == null)
{
    Protos.PlayerResponse created = new Protos.PlayerResponse();
    ProtoReader.NoteObject(created, reader_);
    object_ = created;
}
List<Protos.GalleryEntry> list = object_.AchievementGalleryEntry;
if(list == null)
{
    list = new List<Protos.GalleryEntry>();
}
int fieldNumber;
fieldNumber = reader_.FieldNumber;
do {
    List<Protos.GalleryEntry> items = list;
    SubItemToken token = ProtoReader.StartSubItem(reader_);
    Protos.GalleryEntry item = Read((Protos.GalleryEntry) null, reader_);
    ProtoReader.EndSubItem(token, reader_);
    items.Add(item);
} while (reader_.TryReadFieldHeader(fieldNumber));
break;
}
case 59:
{
if(object_ == null)
{
    Protos.PlayerResponse created = new Protos.PlayerResponse();
    ProtoReader.NoteObject(created, reader_);
    object_ = created;
}
Protos.PlayerResponse target = object_;
Protos.Store current = object_.Store;
SubItemToken token = ProtoReader.StartSubItem(reader_);
Protos.Store result = Read(current, reader_);
ProtoReader.EndSubItem(token, reader_);
if(result != null)
{
    target.Store = result;
}
break;
}
case 60:
{
if(object_ == null)
{
    Protos.PlayerResponse created = new Protos.PlayerResponse();
    ProtoReader.NoteObject(created, reader_);
    object_ = created;
}
object_.FtueCompleteFortify = reader_.ReadBoolean();
break;
}
case 61:
{
if(object_ == null)
{
    Protos.PlayerResponse created = new Protos.PlayerResponse();
    ProtoReader.NoteObject(created, reader_);
    object_ = created;
}
object_.FortifyFeatureUnlockLevel = reader_.ReadInt32();
break;
}
case 62:
{
if(object_ == null)
{
    Protos.PlayerResponse created = new Protos.PlayerResponse();
    ProtoReader.NoteObject(created, reader_);
    object_ = created;
}
object_.NumberOfAllyIncentiveAwardsAvailable = reader_.ReadInt32();
break;
}
case 63:
{
if(object_ == null)
{
    Protos.PlayerResponse created = new Protos.PlayerResponse();
    ProtoReader.NoteObject(created, reader_);
    object_ = created;
}
object_.IsIncentiveForAllyCodeEntryAvailable = reader_.ReadBoolean();
break;
}
case 64:
{
if(object_ == null)
{
    Protos.PlayerResponse created = new Protos.PlayerResponse();
    ProtoReader.NoteObject(created, reader_);
    object_ = created;
}
object_.FtueCompleteConsume = reader_.ReadBoolean();
break;
}
case 65:
{
if(object_ == null)
{
    Protos.PlayerResponse created = new Protos.PlayerResponse();
    ProtoReader.NoteObject(created, reader_);
    object_ = created;
}
object_.ConsumeFeatureUnlockLevel = reader_.ReadInt32();
break;
}
case 66:
{
if(object_ == null)
{
    Protos.PlayerResponse created = new Protos.PlayerResponse();
    ProtoReader.NoteObject(created, reader_);
    object_ = created;
}
List<Protos.NexusMapEvent> list = object_.NexusMapEvent;
if(list == null)
{
    list = new List<Protos.NexusMapEvent>();
}
int fieldNumber;
fieldNumber = reader_.FieldNumber;
do {
    List<Protos.NexusMapEvent> items = list;
    SubItemToken token = ProtoReader.StartSubItem(reader_);
    Protos.NexusMapEvent item = Read((Protos.NexusMapEvent) null, reader_);
    ProtoReader.EndSubItem(token, reader_);
    items.Add(item);
} while (reader_.TryReadFieldHeader(fieldNumber));
break;
}
case 67:
{
if(object_ == null)
{
    Protos.PlayerResponse created = new Protos.PlayerResponse();
    ProtoReader.NoteObject(created, reader_);
    object_ = created;
}
object_.LastLoginTime = reader_.ReadInt64();
break;
}
case 68:
{
if(object_ == null)
{
    Protos.PlayerResponse created = new Protos.PlayerResponse();
    ProtoReader.NoteObject(created, reader_);
    object_ = created;
}
Protos.PlayerResponse target = object_;
Protos.ConnectedPlatforms current = object_.ConnectedPlatforms;
SubItemToken token = ProtoReader.StartSubItem(reader_);
Protos.ConnectedPlatforms result = Read(current, reader_);
ProtoReader.EndSubItem(token, reader_);
if(result != null)
{
    target.ConnectedPlatforms = result;
}
break;
}
case 69:
{
if(object_ == null)
{
    Protos.PlayerResponse created = new Protos.PlayerResponse();
    ProtoReader.NoteObject(created, reader_);
    object_ = created;
}
object_.StaminaMax = reader_.ReadInt32();
break;
}
case 70:
{
if(object_ == null)
{
    Protos.PlayerResponse created = new Protos.PlayerResponse();
    ProtoReader.NoteObject(created, reader_);
    object_ = created;
}
object_.EnergyMax = reader_.ReadInt32();
break;
}
case 71:
{
if(object_ == null)
{
    Protos.PlayerResponse created = new Protos.PlayerResponse();
    ProtoReader.NoteObject(created, reader_);
    object_ = created;
}
object_.ShowPendingPaymentIcon = reader_.ReadBoolean();
break;
}
case 72:
{
if(object_ == null)
{
    Protos.PlayerResponse created = new Protos.PlayerResponse();
    ProtoReader.NoteObject(created, reader_);
    object_ = created;
}
object_.PotionMax = reader_.ReadInt32();
break;
}
case 73:
{
if(object_ == null)
{
    Protos.PlayerResponse created = new Protos.PlayerResponse();
    ProtoReader.NoteObject(created, reader_);
    object_ = created;
}
object_.AgeGateShown = reader_.ReadBoolean();
break;
}
case 74:
{
if(object_ == null)
{
    Protos.PlayerResponse created = new Protos.PlayerResponse();
    ProtoReader.NoteObject(created, reader_);
    object_ = created;
}
object_.AgeGatePassed = reader_.ReadBoolean();
break;
}
case 75:
{
if(object_ == null)
{
    Protos.PlayerResponse created = new Protos.PlayerResponse();
    ProtoReader.NoteObject(created, reader_);
    object_ = created;
}
object_.AgeGateDay = reader_.ReadInt32();
break;
}
case 76:
{
if(object_ == null)
{
    Protos.PlayerResponse created = new Protos.PlayerResponse();
    ProtoReader.NoteObject(created, reader_);
    object_ = created;
}
object_.AgeGateMonth = reader_.ReadInt32();
break;
}
case 77:
{
if(object_ == null)
{
    Protos.PlayerResponse created = new Protos.PlayerResponse();
    ProtoReader.NoteObject(created, reader_);
    object_ = created;
}
object_.AgeGateYear = reader_.ReadInt32();
break;
}
case 78:
{
if(object_ == null)
{
    Protos.PlayerResponse created = new Protos.PlayerResponse();
    ProtoReader.NoteObject(created, reader_);
    object_ = created;
}
object_.GuildFeatureUnlockLevel = reader_.ReadInt32();
break;
}
case 79:
{
if(object_ == null)
{
    Protos.PlayerResponse created = new Protos.PlayerResponse();
    ProtoReader.NoteObject(created, reader_);
    object_ = created;
}
Protos.PlayerResponse target = object_;
Protos.GuildData current = object_.GuildData;
SubItemToken token = ProtoReader.StartSubItem(reader_);
Protos.GuildData result = Read(current, reader_);
ProtoReader.EndSubItem(token, reader_);
if(result != null)
{
    target.GuildData = result;
}
break;
}
case 80:
{
if(object_ == null)
{
    Protos.PlayerResponse created = new Protos.PlayerResponse();
    ProtoReader.NoteObject(created, reader_);
    object_ = created;
}
Protos.PlayerResponse target = object_;
// GuildMessages is stored as a whole GuildMessagesResponse nested inside this reply, and it is
// read with that type's own Read overload.
Protos.GuildMessagesResponse current = object_.GuildMessages;
SubItemToken token = ProtoReader.StartSubItem(reader_);
Protos.GuildMessagesResponse result = Read(current, reader_);
ProtoReader.EndSubItem(token, reader_);
if(result != null)
{
    target.GuildMessages = result;
}
break;
}
case 81:
{
if(object_ == null)
{
    Protos.PlayerResponse created = new Protos.PlayerResponse();
    ProtoReader.NoteObject(created, reader_);
    object_ = created;
}
List<Protos.ProvingGroundsEvent> list = object_.ProvingGroundsWeek;
if(list == null)
{
    list = new List<Protos.ProvingGroundsEvent>();
}
int fieldNumber;
fieldNumber = reader_.FieldNumber;
do {
    List<Protos.ProvingGroundsEvent> items = list;
    SubItemToken token = ProtoReader.StartSubItem(reader_);
    Protos.ProvingGroundsEvent item = Read((Protos.ProvingGroundsEvent) null, reader_);
    ProtoReader.EndSubItem(token, reader_);
    items.Add(item);
} while (reader_.TryReadFieldHeader(fieldNumber));
break;
}
case 82:
{
if(object_ == null)
{
    Protos.PlayerResponse created = new Protos.PlayerResponse();
    ProtoReader.NoteObject(created, reader_);
    object_ = created;
}
object_.AllowPushNotifications = reader_.ReadBoolean();
break;
}
case 83:
{
if(object_ == null)
{
    Protos.PlayerResponse created = new Protos.PlayerResponse();
    ProtoReader.NoteObject(created, reader_);
    object_ = created;
}
List<Protos.Gear> list = object_.Gear;
if(list == null)
{
    list = new List<Protos.Gear>();
}
int fieldNumber;
fieldNumber = reader_.FieldNumber;
do {
    List<Protos.Gear> items = list;
    SubItemToken token = ProtoReader.StartSubItem(reader_);
    Protos.Gear item = Read((Protos.Gear) null, reader_);
    ProtoReader.EndSubItem(token, reader_);
    items.Add(item);
} while (reader_.TryReadFieldHeader(fieldNumber));
break;
}
default:
{
// The object must exist before extension data is appended, because the data is stored on the
// instance.
if(object_ == null)
{
    Protos.PlayerResponse created = new Protos.PlayerResponse();
    ProtoReader.NoteObject(created, reader_);
    object_ = created;
}
// Unknown field numbers, including the gaps 38, 39, 42, 48 and 49, are kept as extension data on
// the object rather than dropped. Writing the object back out can then reproduce them.
reader_.AppendExtensionData(object_);
break;
}
}
		}
		// With zero fields, such as an empty message, the caller still receives a new
		// PlayerResponse rather than null.
		if(object_ == null)
		{
		    Protos.PlayerResponse created = new Protos.PlayerResponse();
		    ProtoReader.NoteObject(created, reader_);
		    object_ = created;
		}
		return object_;
	}
}
