/*
 * Converts Protos.UnitDef objects to and from the protobuf wire format through protobuf-net's
 * ProtoWriter and ProtoReader, as part of the GameSerializer type model. Write emits each known
 * field in ascending field-number order and skips values equal to their default, so absent fields
 * on the wire mean "leave as is". Read loops over incoming field headers, dispatches on the field
 * number, and sets the matching property, creating the target object on first need. Fields it does
 * not recognise are kept as extension data on the object, and Write re-emits them at its end, so
 * they survive a read-then-write round trip. Both methods must agree on field numbers, wire types
 * and the Initiative wire mapping.
 */
using ProtoBuf;

public sealed partial class GameSerializer : ProtoBuf.Meta.TypeModel
{
	/// <summary>
	/// Serializes one UnitDef into dest as a sequence of tagged fields; each tag is the varint
	/// (fieldNumber &lt;&lt; 3) | wireType, so a non-zero Id of 5 becomes the bytes 8 then 5.
	/// </summary>
	private static void Write(Protos.UnitDef obj, ProtoBuf.ProtoWriter dest)
{
// Only the exact UnitDef type is accepted, because this writer knows only UnitDef's own field
// layout; a subclass would throw instead of having its extra members silently dropped.
if(obj.GetType()!=typeof(Protos.UnitDef)){ThrowUnexpectedSubtype(typeof(Protos.UnitDef),obj.GetType());}
int id = obj.Id;
// Zero is treated as the default and is not written, so a reader sees no field 1 and leaves Id at
// whatever the target object already holds.
if(id!=0)
{
ProtoWriter.WriteFieldHeader(1,WireType.Variant,dest);
// For a negative int32 the protobuf varint encoding sign-extends to 64 bits, so such a value costs
// ten bytes on the wire.
ProtoWriter.WriteInt32(id,dest);
}
string name = obj.Name;
// Null and empty strings are both skipped, so after a round trip the two cannot be told apart; the
// reader simply never receives the field.
if(name == null || name == "") {}
else
{
// String wire type is length-delimited: the tag for field 2 is (2 << 3) | 2 = 18, followed by the
// UTF-8 byte length and the bytes.
ProtoWriter.WriteFieldHeader(2,WireType.String,dest);
ProtoWriter.WriteString(name,dest);
}
int rarity = obj.Rarity;
if(rarity!=0)
{
ProtoWriter.WriteFieldHeader(3,WireType.Variant,dest);
ProtoWriter.WriteInt32(rarity,dest);
}
string thumbImage = obj.ThumbImage;
if(thumbImage == null || thumbImage == "") {}
else
{
ProtoWriter.WriteFieldHeader(4,WireType.String,dest);
ProtoWriter.WriteString(thumbImage,dest);
}
string unitPrefab = obj.UnitPrefab;
if(unitPrefab == null || unitPrefab == "") {}
else
{
ProtoWriter.WriteFieldHeader(5,WireType.String,dest);
ProtoWriter.WriteString(unitPrefab,dest);
}
int promotionLevel = obj.PromotionLevel;
if(promotionLevel!=0)
{
ProtoWriter.WriteFieldHeader(6,WireType.Variant,dest);
ProtoWriter.WriteInt32(promotionLevel,dest);
}
int maxPromotionLevel = obj.MaxPromotionLevel;
if(maxPromotionLevel!=0)
{
ProtoWriter.WriteFieldHeader(7,WireType.Variant,dest);
ProtoWriter.WriteInt32(maxPromotionLevel,dest);
}
int promoteTo = obj.PromoteTo;
if(promoteTo!=0)
{
ProtoWriter.WriteFieldHeader(8,WireType.Variant,dest);
ProtoWriter.WriteInt32(promoteTo,dest);
}
int promoteGroup = obj.PromoteGroup;
if(promoteGroup!=0)
{
ProtoWriter.WriteFieldHeader(9,WireType.Variant,dest);
ProtoWriter.WriteInt32(promoteGroup,dest);
}
int maxLevel = obj.MaxLevel;
if(maxLevel!=0)
{
ProtoWriter.WriteFieldHeader(10,WireType.Variant,dest);
ProtoWriter.WriteInt32(maxLevel,dest);
}
int baseHealth = obj.BaseHealth;
if(baseHealth!=0)
{
ProtoWriter.WriteFieldHeader(11,WireType.Variant,dest);
ProtoWriter.WriteInt32(baseHealth,dest);
}
int basePower = obj.BasePower;
if(basePower!=0)
{
ProtoWriter.WriteFieldHeader(12,WireType.Variant,dest);
ProtoWriter.WriteInt32(basePower,dest);
}
int maxTrainingLevel = obj.MaxTrainingLevel;
if(maxTrainingLevel!=0)
{
ProtoWriter.WriteFieldHeader(13,WireType.Variant,dest);
ProtoWriter.WriteInt32(maxTrainingLevel,dest);
}
int trainingXpWorth = obj.TrainingXpWorth;
if(trainingXpWorth!=0)
{
ProtoWriter.WriteFieldHeader(14,WireType.Variant,dest);
ProtoWriter.WriteInt32(trainingXpWorth,dest);
}
string abilityDescription = obj.AbilityDescription;
if(abilityDescription == null || abilityDescription == "") {}
else
{
ProtoWriter.WriteFieldHeader(15,WireType.String,dest);
ProtoWriter.WriteString(abilityDescription,dest);
}
bool giant = obj.Giant;
// Booleans are only written when true; false is the default and produces no bytes.
if(giant)
{
ProtoWriter.WriteFieldHeader(16,WireType.Variant,dest);
ProtoWriter.WriteBoolean(giant,dest);
}
int role = obj.Role;
if(role!=0)
{
ProtoWriter.WriteFieldHeader(17,WireType.Variant,dest);
ProtoWriter.WriteInt32(role,dest);
}
Protos.Initiative initiative = obj.Initiative;
// Defend is the value treated as default here and is never written; Attack, which goes out as wire
// value 0, is written explicitly.
if(initiative != Protos.Initiative.Defend)
{
ProtoWriter.WriteFieldHeader(18,WireType.Variant,dest);
// Wire numbers are chosen by name, not taken from the enum's numeric value: Attack is 0 and
// Support is 2, matching the Read mapping where 1 is Defend.
switch(initiative)
{
case Protos.Initiative.Attack:
ProtoWriter.WriteInt32(0,dest);
break;
case Protos.Initiative.Support:
ProtoWriter.WriteInt32(2,dest);
break;
default:
// Any Initiative value other than the three named ones throws, after field 18's header has already
// been written.
ProtoWriter.ThrowEnumException(dest,initiative);
break;
}
}
int faction = obj.Faction;
if(faction!=0)
{
ProtoWriter.WriteFieldHeader(19,WireType.Variant,dest);
ProtoWriter.WriteInt32(faction,dest);
}
float single = obj.FactionFormationBonus;
// The float test uses numeric equality, so -0.0 counts as zero and is skipped, while NaN compares
// unequal to zero and is written.
if(single!=0)
{
// Fixed32 stores the float as four little-endian bytes; the tag for field 20 is (20 << 3) | 5 =
// 165, which as a varint takes two bytes.
ProtoWriter.WriteFieldHeader(20,WireType.Fixed32,dest);
ProtoWriter.WriteSingle(single,dest);
}
string basePrefab = obj.BasePrefab;
if(basePrefab == null || basePrefab == "") {}
else
{
ProtoWriter.WriteFieldHeader(21,WireType.String,dest);
ProtoWriter.WriteString(basePrefab,dest);
}
string factionPrefab = obj.FactionPrefab;
if(factionPrefab == null || factionPrefab == "") {}
else
{
ProtoWriter.WriteFieldHeader(22,WireType.String,dest);
ProtoWriter.WriteString(factionPrefab,dest);
}
bool obtainable = obj.Obtainable;
if(obtainable)
{
ProtoWriter.WriteFieldHeader(23,WireType.Variant,dest);
ProtoWriter.WriteBoolean(obtainable,dest);
}
System.Collections.Generic.List<string> specialties = obj.Specialty;
// Repeated strings are written unpacked: each item gets its own field-24 header, in list order; a
// null or empty list writes nothing.
if(specialties != null)
{
int i = 0;
int count = specialties.Count;
// The count is read once before the loop, so the list must not change size while it is being
// written.
while(i < count)
{
string item = specialties[i];
{
ProtoWriter.WriteFieldHeader(24,WireType.String,dest);
ProtoWriter.WriteString(item,dest);
i++;
}
}
}
System.Collections.Generic.List<string> groups = obj.Group;
if(groups != null)
{
int j = 0;
int count2 = groups.Count;
while(j < count2)
{
string item = groups[j];
{
ProtoWriter.WriteFieldHeader(25,WireType.String,dest);
ProtoWriter.WriteString(item,dest);
j++;
}
}
}
long obtainableTime = obj.ObtainableTime;
if(obtainableTime!=0)
{
// The long goes out as a plain varint, so a non-negative value under 128 takes one byte after the
// tag.
ProtoWriter.WriteFieldHeader(26,WireType.Variant,dest);
ProtoWriter.WriteInt64(obtainableTime,dest);
}
string loreKey = obj.LoreKey;
if(loreKey == null || loreKey == "") {}
else
{
ProtoWriter.WriteFieldHeader(27,WireType.String,dest);
ProtoWriter.WriteString(loreKey,dest);
}
string targetWeightDescriptionKey = obj.TargetWeightDescriptionKey;
// Field numbers jump from 27 to 29 here; on the reading side a field 28 would fall through to
// extension data.
if(targetWeightDescriptionKey == null || targetWeightDescriptionKey == "") {}
else
{
ProtoWriter.WriteFieldHeader(29,WireType.String,dest);
ProtoWriter.WriteString(targetWeightDescriptionKey,dest);
}
string equippedRuneDescriptionKey = obj.EquippedRuneDescriptionKey;
if(equippedRuneDescriptionKey == null || equippedRuneDescriptionKey == "") {}
else
{
ProtoWriter.WriteFieldHeader(30,WireType.String,dest);
ProtoWriter.WriteString(equippedRuneDescriptionKey,dest);
}
int abilityUnitTarget = obj.AbilityUnitTarget;
if(abilityUnitTarget!=0)
{
ProtoWriter.WriteFieldHeader(31,WireType.Variant,dest);
ProtoWriter.WriteInt32(abilityUnitTarget,dest);
}
string consumeLevelTableRef = obj.ConsumeLevelTableRef;
if(consumeLevelTableRef == null || consumeLevelTableRef == "") {}
else
{
ProtoWriter.WriteFieldHeader(32,WireType.String,dest);
ProtoWriter.WriteString(consumeLevelTableRef,dest);
}
float single2 = obj.ConsumeXpWorthMultipler;
if(single2!=0)
{
ProtoWriter.WriteFieldHeader(33,WireType.Fixed32,dest);
ProtoWriter.WriteSingle(single2,dest);
}
string consumeProgressionTableRef = obj.ConsumeProgressionTableRef;
if(consumeProgressionTableRef == null || consumeProgressionTableRef == "") {}
else
{
ProtoWriter.WriteFieldHeader(34,WireType.String,dest);
ProtoWriter.WriteString(consumeProgressionTableRef,dest);
}
string archetype = obj.Archetype;
if(archetype == null || archetype == "") {}
else
{
ProtoWriter.WriteFieldHeader(35,WireType.String,dest);
ProtoWriter.WriteString(archetype,dest);
}
string levelTableRef = obj.LevelTableRef;
if(levelTableRef == null || levelTableRef == "") {}
else
{
ProtoWriter.WriteFieldHeader(36,WireType.String,dest);
ProtoWriter.WriteString(levelTableRef,dest);
}
int levelChangeHealth = obj.LevelChangeHealth;
if(levelChangeHealth!=0)
{
ProtoWriter.WriteFieldHeader(37,WireType.Variant,dest);
ProtoWriter.WriteInt32(levelChangeHealth,dest);
}
int levelChangePower = obj.LevelChangePower;
if(levelChangePower!=0)
{
ProtoWriter.WriteFieldHeader(38,WireType.Variant,dest);
ProtoWriter.WriteInt32(levelChangePower,dest);
}
string statCardHeader = obj.StatCardHeader;
if(statCardHeader == null || statCardHeader == "") {}
else
{
ProtoWriter.WriteFieldHeader(39,WireType.String,dest);
ProtoWriter.WriteString(statCardHeader,dest);
}
string consumeGroup = obj.ConsumeGroup;
if(consumeGroup == null || consumeGroup == "") {}
else
{
ProtoWriter.WriteFieldHeader(40,WireType.String,dest);
ProtoWriter.WriteString(consumeGroup,dest);
}
int consumePriority = obj.ConsumePriority;
if(consumePriority!=0)
{
ProtoWriter.WriteFieldHeader(41,WireType.Variant,dest);
ProtoWriter.WriteInt32(consumePriority,dest);
}
int numGearSlots = obj.NumGearSlots;
if(numGearSlots!=0)
{
ProtoWriter.WriteFieldHeader(42,WireType.Variant,dest);
ProtoWriter.WriteInt32(numGearSlots,dest);
}
int starCount = obj.StarCount;
if(starCount!=0)
{
ProtoWriter.WriteFieldHeader(43,WireType.Variant,dest);
ProtoWriter.WriteInt32(starCount,dest);
}
string evoUpgradeId = obj.EvoUpgradeId;
if(evoUpgradeId == null || evoUpgradeId == "") {}
else
{
ProtoWriter.WriteFieldHeader(44,WireType.String,dest);
ProtoWriter.WriteString(evoUpgradeId,dest);
}
System.Collections.Generic.List<string> tags = obj.Tag;
if(tags != null)
{
int k = 0;
int count3 = tags.Count;
while(k < count3)
{
string item = tags[k];
{
ProtoWriter.WriteFieldHeader(45,WireType.String,dest);
ProtoWriter.WriteString(item,dest);
k++;
}
}
}
bool noGear = obj.NoGear;
if(noGear)
{
ProtoWriter.WriteFieldHeader(46,WireType.Variant,dest);
ProtoWriter.WriteBoolean(noGear,dest);
}
// Unknown fields captured by Read are appended after all known fields, so a decoded object
// re-encodes with them intact.
ProtoWriter.AppendExtensionData(obj,dest);
}

	private static Protos.UnitDef Read(Protos.UnitDef obj,ProtoBuf.ProtoReader source)
{
// Declared outside the loop and reused by the field-18 branch as the holder for the mapped
// Initiative value.
Protos.Initiative val = default(Protos.Initiative);
while (true)
{
int num = source.ReadFieldHeader();
// ReadFieldHeader yields zero or less when the message or stream ends, which is the only way out
// of the loop.
if(num<=0)
{
break;
}
// The nested inequality chain works as a switch on the field number; each else branch handles one
// field, and the innermost branch catches every number not listed.
if (num != 1)
{
if (num != 2)
{
if (num != 3)
{
if (num != 4)
{
if (num != 5)
{
if (num != 6)
{
if (num != 7)
{
if (num != 8)
{
if (num != 9)
{
if (num != 10)
{
if (num != 11)
{
if (num != 12)
{
if (num != 13)
{
if (num != 14)
{
if (num != 15)
{
if (num != 16)
{
if (num != 17)
{
if (num != 18)
{
if (num != 19)
{
if (num != 20)
{
if (num != 21)
{
if (num != 22)
{
if (num != 23)
{
if (num != 24)
{
if (num != 25)
{
if (num != 26)
{
if (num != 27)
{
if (num != 29)
{
if (num != 30)
{
if (num != 31)
{
if (num != 32)
{
if (num != 33)
{
if (num != 34)
{
if (num != 35)
{
if (num != 36)
{
if (num != 37)
{
if (num != 38)
{
if (num != 39)
{
if (num != 40)
{
if (num != 41)
{
if (num != 42)
{
if (num != 43)
{
if (num != 44)
{
if (num != 45)
{
if (num != 46)
{
// Unrecognised fields still force the object into existence so there is somewhere to keep the raw
// field data for later re-encoding by Write.
if (obj == null)
{
Protos.UnitDef unitDef = new Protos.UnitDef();
ProtoReader.NoteObject(unitDef, source);
obj = unitDef;
}
source.AppendExtensionData(obj);
}
else
{
// Each branch lazily creates the UnitDef on first use and registers it with the reader through
// NoteObject before any property is set.
if(obj == null){Protos.UnitDef created = new Protos.UnitDef();ProtoReader.NoteObject(created,source);obj = created;}
obj.NoGear = source.ReadBoolean();
}
}
else
{
if(obj == null){Protos.UnitDef created = new Protos.UnitDef();ProtoReader.NoteObject(created,source);obj = created;}
System.Collections.Generic.List<string> tags = obj.Tag;
if(tags == null)
{
tags = new System.Collections.Generic.List<string>();
}
// The current field number is kept so the do-while can keep consuming entries as long as the next
// header repeats it.
int fieldNumber = source.FieldNumber;
// The header for the first item has already been consumed, so the body reads a value before
// testing for more; TryReadFieldHeader consumes the next header only when it matches, so a run of
// consecutive field-45 entries is read here and later runs come back through the outer loop.
do
{
tags.Add(source.ReadString());
}
while (source.TryReadFieldHeader(fieldNumber));
}
}
else
{
if(obj == null){Protos.UnitDef created = new Protos.UnitDef();ProtoReader.NoteObject(created,source);obj = created;}
string evoUpgradeId = source.ReadString();
// The null check means a null read keeps the object's previous value rather than clearing it.
if(evoUpgradeId!=null){
obj.EvoUpgradeId = evoUpgradeId;
}
}
}
else
{
if(obj == null){Protos.UnitDef created = new Protos.UnitDef();ProtoReader.NoteObject(created,source);obj = created;}
// A later occurrence of the same scalar field overwrites an earlier one, so the last value on the
// wire wins.
obj.StarCount = source.ReadInt32();
}
}
else
{
if(obj == null){Protos.UnitDef created = new Protos.UnitDef();ProtoReader.NoteObject(created,source);obj = created;}
obj.NumGearSlots = source.ReadInt32();
}
}
else
{
if(obj == null){Protos.UnitDef created = new Protos.UnitDef();ProtoReader.NoteObject(created,source);obj = created;}
obj.ConsumePriority = source.ReadInt32();
}
}
else
{
if(obj == null){Protos.UnitDef created = new Protos.UnitDef();ProtoReader.NoteObject(created,source);obj = created;}
string consumeGroup = source.ReadString();
if(consumeGroup!=null){
obj.ConsumeGroup = consumeGroup;
}
}
}
else
{
if(obj == null){Protos.UnitDef created = new Protos.UnitDef();ProtoReader.NoteObject(created,source);obj = created;}
string statCardHeader = source.ReadString();
if(statCardHeader!=null){
obj.StatCardHeader = statCardHeader;
}
}
}
else
{
if(obj == null){Protos.UnitDef created = new Protos.UnitDef();ProtoReader.NoteObject(created,source);obj = created;}
obj.LevelChangePower = source.ReadInt32();
}
}
else
{
if(obj == null){Protos.UnitDef created = new Protos.UnitDef();ProtoReader.NoteObject(created,source);obj = created;}
obj.LevelChangeHealth = source.ReadInt32();
}
}
else
{
if(obj == null){Protos.UnitDef created = new Protos.UnitDef();ProtoReader.NoteObject(created,source);obj = created;}
string levelTableRef = source.ReadString();
if(levelTableRef!=null){
obj.LevelTableRef = levelTableRef;
}
}
}
else
{
if(obj == null){Protos.UnitDef created = new Protos.UnitDef();ProtoReader.NoteObject(created,source);obj = created;}
string archetype = source.ReadString();
if(archetype!=null){
obj.Archetype = archetype;
}
}
}
else
{
if(obj == null){Protos.UnitDef created = new Protos.UnitDef();ProtoReader.NoteObject(created,source);obj = created;}
string consumeProgressionTableRef = source.ReadString();
if(consumeProgressionTableRef!=null){
obj.ConsumeProgressionTableRef = consumeProgressionTableRef;
}
}
}
else
{
if(obj == null){Protos.UnitDef created = new Protos.UnitDef();ProtoReader.NoteObject(created,source);obj = created;}
obj.ConsumeXpWorthMultipler = source.ReadSingle();
}
}
else
{
if(obj == null){Protos.UnitDef created = new Protos.UnitDef();ProtoReader.NoteObject(created,source);obj = created;}
string consumeLevelTableRef = source.ReadString();
if(consumeLevelTableRef!=null){
obj.ConsumeLevelTableRef = consumeLevelTableRef;
}
}
}
else
{
if(obj == null){Protos.UnitDef created = new Protos.UnitDef();ProtoReader.NoteObject(created,source);obj = created;}
obj.AbilityUnitTarget = source.ReadInt32();
}
}
else
{
if(obj == null){Protos.UnitDef created = new Protos.UnitDef();ProtoReader.NoteObject(created,source);obj = created;}
string equippedRuneDescriptionKey = source.ReadString();
if(equippedRuneDescriptionKey!=null){
obj.EquippedRuneDescriptionKey = equippedRuneDescriptionKey;
}
}
}
else
{
if(obj == null){Protos.UnitDef created = new Protos.UnitDef();ProtoReader.NoteObject(created,source);obj = created;}
string targetWeightDescriptionKey = source.ReadString();
if(targetWeightDescriptionKey!=null){
obj.TargetWeightDescriptionKey = targetWeightDescriptionKey;
}
}
}
else
{
if(obj == null){Protos.UnitDef created = new Protos.UnitDef();ProtoReader.NoteObject(created,source);obj = created;}
string loreKey = source.ReadString();
if(loreKey!=null){
obj.LoreKey = loreKey;
}
}
}
else
{
if(obj == null){Protos.UnitDef created = new Protos.UnitDef();ProtoReader.NoteObject(created,source);obj = created;}
// Field 26 is read as a 64-bit varint, matching WriteInt64 on the writing side.
obj.ObtainableTime = source.ReadInt64();
}
}
else
{
if(obj == null){Protos.UnitDef created = new Protos.UnitDef();ProtoReader.NoteObject(created,source);obj = created;}
System.Collections.Generic.List<string> groups = obj.Group;
if(groups == null)
{
groups = new System.Collections.Generic.List<string>();
}
// Same run-reading pattern as for tags: consecutive field-25 entries are appended in wire order.
int fieldNumber = source.FieldNumber;
do
{
groups.Add(source.ReadString());
}
while (source.TryReadFieldHeader(fieldNumber));
}
}
else
{
if(obj == null){Protos.UnitDef created = new Protos.UnitDef();ProtoReader.NoteObject(created,source);obj = created;}
System.Collections.Generic.List<string> specialties = obj.Specialty;
if(specialties == null)
{
specialties = new System.Collections.Generic.List<string>();
}
int fieldNumber = source.FieldNumber;
do
{
specialties.Add(source.ReadString());
}
while (source.TryReadFieldHeader(fieldNumber));
}
}
else
{
if(obj == null){Protos.UnitDef created = new Protos.UnitDef();ProtoReader.NoteObject(created,source);obj = created;}
obj.Obtainable = source.ReadBoolean();
}
}
else
{
if(obj == null){Protos.UnitDef created = new Protos.UnitDef();ProtoReader.NoteObject(created,source);obj = created;}
string factionPrefab = source.ReadString();
if(factionPrefab!=null){
obj.FactionPrefab = factionPrefab;
}
}
}
else
{
if(obj == null){Protos.UnitDef created = new Protos.UnitDef();ProtoReader.NoteObject(created,source);obj = created;}
string basePrefab = source.ReadString();
if(basePrefab!=null){
obj.BasePrefab = basePrefab;
}
}
}
else
{
if(obj == null){Protos.UnitDef created = new Protos.UnitDef();ProtoReader.NoteObject(created,source);obj = created;}
// Field 20 is read as a four-byte float, matching the Fixed32 wire type used by Write.
obj.FactionFormationBonus = source.ReadSingle();
}
}
else
{
if(obj == null){Protos.UnitDef created = new Protos.UnitDef();ProtoReader.NoteObject(created,source);obj = created;}
obj.Faction = source.ReadInt32();
}
}
else
{
if(obj == null){Protos.UnitDef created = new Protos.UnitDef();ProtoReader.NoteObject(created,source);obj = created;}
// The raw wire integer is translated back by explicit mapping: 0 is Attack, 1 is Defend and 2 is
// Support, the inverse of Write's switch.
int wireValue = source.ReadInt32();
switch(wireValue)
{
case 0:
val = Protos.Initiative.Attack;
break;
case 1:
val = Protos.Initiative.Defend;
break;
case 2:
val = Protos.Initiative.Support;
break;
default:
// Wire values outside 0 to 2 throw, so unknown Initiative values are rejected rather than stored.
source.ThrowEnumException(typeof(Protos.Initiative),wireValue);
break;
}
// Assigned outside the switch, so val must be set by one of the three cases before this line is
// reached.
obj.Initiative = val;
}
}
else
{
if(obj == null){Protos.UnitDef created = new Protos.UnitDef();ProtoReader.NoteObject(created,source);obj = created;}
obj.Role = source.ReadInt32();
}
}
else
{
if(obj == null){Protos.UnitDef created = new Protos.UnitDef();ProtoReader.NoteObject(created,source);obj = created;}
obj.Giant = source.ReadBoolean();
}
}
else
{
if(obj == null){Protos.UnitDef created = new Protos.UnitDef();ProtoReader.NoteObject(created,source);obj = created;}
string abilityDescription = source.ReadString();
if(abilityDescription!=null){
obj.AbilityDescription = abilityDescription;
}
}
}
else
{
if(obj == null){Protos.UnitDef created = new Protos.UnitDef();ProtoReader.NoteObject(created,source);obj = created;}
obj.TrainingXpWorth = source.ReadInt32();
}
}
else
{
if(obj == null){Protos.UnitDef created = new Protos.UnitDef();ProtoReader.NoteObject(created,source);obj = created;}
obj.MaxTrainingLevel = source.ReadInt32();
}
}
else
{
if(obj == null){Protos.UnitDef created = new Protos.UnitDef();ProtoReader.NoteObject(created,source);obj = created;}
obj.BasePower = source.ReadInt32();
}
}
else
{
if(obj == null){Protos.UnitDef created = new Protos.UnitDef();ProtoReader.NoteObject(created,source);obj = created;}
obj.BaseHealth = source.ReadInt32();
}
}
else
{
if(obj == null){Protos.UnitDef created = new Protos.UnitDef();ProtoReader.NoteObject(created,source);obj = created;}
obj.MaxLevel = source.ReadInt32();
}
}
else
{
if(obj == null){Protos.UnitDef created = new Protos.UnitDef();ProtoReader.NoteObject(created,source);obj = created;}
obj.PromoteGroup = source.ReadInt32();
}
}
else
{
if(obj == null){Protos.UnitDef created = new Protos.UnitDef();ProtoReader.NoteObject(created,source);obj = created;}
obj.PromoteTo = source.ReadInt32();
}
}
else
{
if(obj == null){Protos.UnitDef created = new Protos.UnitDef();ProtoReader.NoteObject(created,source);obj = created;}
obj.MaxPromotionLevel = source.ReadInt32();
}
}
else
{
if(obj == null){Protos.UnitDef created = new Protos.UnitDef();ProtoReader.NoteObject(created,source);obj = created;}
obj.PromotionLevel = source.ReadInt32();
}
}
else
{
if(obj == null){Protos.UnitDef created = new Protos.UnitDef();ProtoReader.NoteObject(created,source);obj = created;}
string unitPrefab = source.ReadString();
if(unitPrefab!=null){
obj.UnitPrefab = unitPrefab;
}
}
}
else
{
if(obj == null){Protos.UnitDef created = new Protos.UnitDef();ProtoReader.NoteObject(created,source);obj = created;}
string thumbImage = source.ReadString();
if(thumbImage!=null){
obj.ThumbImage = thumbImage;
}
}
}
else
{
if(obj == null){Protos.UnitDef created = new Protos.UnitDef();ProtoReader.NoteObject(created,source);obj = created;}
obj.Rarity = source.ReadInt32();
}
}
else
{
if(obj == null){Protos.UnitDef created = new Protos.UnitDef();ProtoReader.NoteObject(created,source);obj = created;}
string name = source.ReadString();
if(name!=null){
obj.Name = name;
}
}
}
else
{
if(obj == null){Protos.UnitDef created = new Protos.UnitDef();ProtoReader.NoteObject(created,source);obj = created;}
// Field 1 is read as a plain int32 varint; a ten-byte sign-extended value decodes back to its
// negative number.
obj.Id = source.ReadInt32();
}
}
// Input with no fields at all, with a null obj, still yields a freshly created and registered
// UnitDef rather than null.
if (obj == null)
{
Protos.UnitDef created = new Protos.UnitDef();
ProtoReader.NoteObject(created, source);
obj = created;
}
// Returns the same instance that was passed in when one was given, otherwise the one created
// during reading.
return obj;
}

}
