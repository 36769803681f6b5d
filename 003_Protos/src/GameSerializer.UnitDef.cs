using ProtoBuf;

public sealed partial class GameSerializer : ProtoBuf.Meta.TypeModel
{
	private static void Write(Protos.UnitDef obj, ProtoBuf.ProtoWriter dest)
{
// Only the exact UnitDef type is accepted. A derived type would carry members this writer knows
// nothing about, so it throws instead of writing part of the object.
if(obj.GetType()!=typeof(Protos.UnitDef)){ThrowUnexpectedSubtype(typeof(Protos.UnitDef),obj.GetType());}
// Each scalar is written only when it is non-zero. A missing field therefore reads back as the
// object's own default. A negative int32 is still written as a full varint; for example, -1 takes
// 10 bytes.
int num = obj.Id;
if(num!=0)
{
ProtoWriter.WriteFieldHeader(1,WireType.Variant,dest);
ProtoWriter.WriteInt32(num,dest);
}
string s = obj.Name;
if(s == null || s == "") {}
else
{
ProtoWriter.WriteFieldHeader(2,WireType.String,dest);
ProtoWriter.WriteString(s,dest);
}
int num2 = obj.Rarity;
if(num2!=0)
{
ProtoWriter.WriteFieldHeader(3,WireType.Variant,dest);
ProtoWriter.WriteInt32(num2,dest);
}
string s2 = obj.ThumbImage;
if(s2 == null || s2 == "") {}
else
{
ProtoWriter.WriteFieldHeader(4,WireType.String,dest);
ProtoWriter.WriteString(s2,dest);
}
string s3 = obj.UnitPrefab;
if(s3 == null || s3 == "") {}
else
{
ProtoWriter.WriteFieldHeader(5,WireType.String,dest);
ProtoWriter.WriteString(s3,dest);
}
int num3 = obj.PromotionLevel;
if(num3!=0)
{
ProtoWriter.WriteFieldHeader(6,WireType.Variant,dest);
ProtoWriter.WriteInt32(num3,dest);
}
int num4 = obj.MaxPromotionLevel;
if(num4!=0)
{
ProtoWriter.WriteFieldHeader(7,WireType.Variant,dest);
ProtoWriter.WriteInt32(num4,dest);
}
int num5 = obj.PromoteTo;
if(num5!=0)
{
ProtoWriter.WriteFieldHeader(8,WireType.Variant,dest);
ProtoWriter.WriteInt32(num5,dest);
}
int num6 = obj.PromoteGroup;
if(num6!=0)
{
ProtoWriter.WriteFieldHeader(9,WireType.Variant,dest);
ProtoWriter.WriteInt32(num6,dest);
}
int num7 = obj.MaxLevel;
if(num7!=0)
{
ProtoWriter.WriteFieldHeader(10,WireType.Variant,dest);
ProtoWriter.WriteInt32(num7,dest);
}
int num8 = obj.BaseHealth;
if(num8!=0)
{
ProtoWriter.WriteFieldHeader(11,WireType.Variant,dest);
ProtoWriter.WriteInt32(num8,dest);
}
int num9 = obj.BasePower;
if(num9!=0)
{
ProtoWriter.WriteFieldHeader(12,WireType.Variant,dest);
ProtoWriter.WriteInt32(num9,dest);
}
int num10 = obj.MaxTrainingLevel;
if(num10!=0)
{
ProtoWriter.WriteFieldHeader(13,WireType.Variant,dest);
ProtoWriter.WriteInt32(num10,dest);
}
int num11 = obj.TrainingXpWorth;
if(num11!=0)
{
ProtoWriter.WriteFieldHeader(14,WireType.Variant,dest);
ProtoWriter.WriteInt32(num11,dest);
}
string s4 = obj.AbilityDescription;
if(s4 == null || s4 == "") {}
else
{
ProtoWriter.WriteFieldHeader(15,WireType.String,dest);
ProtoWriter.WriteString(s4,dest);
}
bool flag = obj.Giant;
if(flag)
{
ProtoWriter.WriteFieldHeader(16,WireType.Variant,dest);
ProtoWriter.WriteBoolean(flag,dest);
}
int num12 = obj.Role;
if(num12!=0)
{
ProtoWriter.WriteFieldHeader(17,WireType.Variant,dest);
ProtoWriter.WriteInt32(num12,dest);
}
// Defend is treated as the default and is never written. A reader therefore only sees Defend
// through its own default value, not from the stream.
Protos.Initiative initiative = obj.Initiative;
if(initiative != Protos.Initiative.Defend)
{
ProtoWriter.WriteFieldHeader(18,WireType.Variant,dest);
// Wire values here must match the read mapping: Attack is 0 and Support is 2. Defend's value, 1,
// is only ever read, never written.
switch(initiative)
{
case Protos.Initiative.Attack:
ProtoWriter.WriteInt32(0,dest);
break;
case Protos.Initiative.Support:
ProtoWriter.WriteInt32(2,dest);
break;
default:
// Any enum value other than Attack or Support throws, so an Initiative outside the known members
// cannot reach the stream.
ProtoWriter.ThrowEnumException(dest,initiative);
break;
}
}
int num14 = obj.Faction;
if(num14!=0)
{
ProtoWriter.WriteFieldHeader(19,WireType.Variant,dest);
ProtoWriter.WriteInt32(num14,dest);
}
float single = obj.FactionFormationBonus;
// NaN is written, because NaN != 0 is true. Negative zero compares equal to 0, so it is skipped
// and reads back as +0.
if(single!=0)
{
ProtoWriter.WriteFieldHeader(20,WireType.Fixed32,dest);
ProtoWriter.WriteSingle(single,dest);
}
string s5 = obj.BasePrefab;
if(s5 == null || s5 == "") {}
else
{
ProtoWriter.WriteFieldHeader(21,WireType.String,dest);
ProtoWriter.WriteString(s5,dest);
}
string s6 = obj.FactionPrefab;
if(s6 == null || s6 == "") {}
else
{
ProtoWriter.WriteFieldHeader(22,WireType.String,dest);
ProtoWriter.WriteString(s6,dest);
}
bool flag2 = obj.Obtainable;
if(flag2)
{
ProtoWriter.WriteFieldHeader(23,WireType.Variant,dest);
ProtoWriter.WriteBoolean(flag2,dest);
}
// Each element is written as its own field 24 entry, so the order of the list is the order on the
// wire. An empty list writes nothing, which is the same as a null list.
System.Collections.Generic.List<string> Specialty = obj.Specialty;
if(Specialty != null)
{
System.Collections.Generic.List<string> list2 = Specialty;
int i = 0;
// The count is taken once before the loop, so the loop writes exactly the elements that were
// present when it started.
int count = list2.Count;
while(i < count)
{
string s7 = list2[i];
{
ProtoWriter.WriteFieldHeader(24,WireType.String,dest);
ProtoWriter.WriteString(s7,dest);
i++;
}
}
}
System.Collections.Generic.List<string> Group = obj.Group;
if(Group != null)
{
System.Collections.Generic.List<string> list4 = Group;
int j = 0;
int count2 = list4.Count;
while(j < count2)
{
string s8 = list4[j];
{
ProtoWriter.WriteFieldHeader(25,WireType.String,dest);
ProtoWriter.WriteString(s8,dest);
j++;
}
}
}
// Written as a 64-bit varint, so the reader must use ReadInt64 for field 26 or the value will be
// truncated.
long num15 = obj.ObtainableTime;
if(num15!=0)
{
ProtoWriter.WriteFieldHeader(26,WireType.Variant,dest);
ProtoWriter.WriteInt64(num15,dest);
}
string s9 = obj.LoreKey;
if(s9 == null || s9 == "") {}
else
{
ProtoWriter.WriteFieldHeader(27,WireType.String,dest);
ProtoWriter.WriteString(s9,dest);
}
// Field 28 is skipped in both directions. On read it falls through to extension data, so its bytes
// survive a round trip without being interpreted.
string s10 = obj.TargetWeightDescriptionKey;
if(s10 == null || s10 == "") {}
else
{
ProtoWriter.WriteFieldHeader(29,WireType.String,dest);
ProtoWriter.WriteString(s10,dest);
}
string s11 = obj.EquippedRuneDescriptionKey;
if(s11 == null || s11 == "") {}
else
{
ProtoWriter.WriteFieldHeader(30,WireType.String,dest);
ProtoWriter.WriteString(s11,dest);
}
int num16 = obj.AbilityUnitTarget;
if(num16!=0)
{
ProtoWriter.WriteFieldHeader(31,WireType.Variant,dest);
ProtoWriter.WriteInt32(num16,dest);
}
string s12 = obj.ConsumeLevelTableRef;
if(s12 == null || s12 == "") {}
else
{
ProtoWriter.WriteFieldHeader(32,WireType.String,dest);
ProtoWriter.WriteString(s12,dest);
}
float single2 = obj.ConsumeXpWorthMultipler;
if(single2!=0)
{
ProtoWriter.WriteFieldHeader(33,WireType.Fixed32,dest);
ProtoWriter.WriteSingle(single2,dest);
}
string s13 = obj.ConsumeProgressionTableRef;
if(s13 == null || s13 == "") {}
else
{
ProtoWriter.WriteFieldHeader(34,WireType.String,dest);
ProtoWriter.WriteString(s13,dest);
}
string s14 = obj.Archetype;
if(s14 == null || s14 == "") {}
else
{
ProtoWriter.WriteFieldHeader(35,WireType.String,dest);
ProtoWriter.WriteString(s14,dest);
}
string s15 = obj.LevelTableRef;
if(s15 == null || s15 == "") {}
else
{
ProtoWriter.WriteFieldHeader(36,WireType.String,dest);
ProtoWriter.WriteString(s15,dest);
}
int num17 = obj.LevelChangeHealth;
if(num17!=0)
{
ProtoWriter.WriteFieldHeader(37,WireType.Variant,dest);
ProtoWriter.WriteInt32(num17,dest);
}
int num18 = obj.LevelChangePower;
if(num18!=0)
{
ProtoWriter.WriteFieldHeader(38,WireType.Variant,dest);
ProtoWriter.WriteInt32(num18,dest);
}
string s16 = obj.StatCardHeader;
if(s16 == null || s16 == "") {}
else
{
ProtoWriter.WriteFieldHeader(39,WireType.String,dest);
ProtoWriter.WriteString(s16,dest);
}
string s17 = obj.ConsumeGroup;
if(s17 == null || s17 == "") {}
else
{
ProtoWriter.WriteFieldHeader(40,WireType.String,dest);
ProtoWriter.WriteString(s17,dest);
}
int num19 = obj.ConsumePriority;
if(num19!=0)
{
ProtoWriter.WriteFieldHeader(41,WireType.Variant,dest);
ProtoWriter.WriteInt32(num19,dest);
}
int num20 = obj.NumGearSlots;
if(num20!=0)
{
ProtoWriter.WriteFieldHeader(42,WireType.Variant,dest);
ProtoWriter.WriteInt32(num20,dest);
}
int num21 = obj.StarCount;
if(num21!=0)
{
ProtoWriter.WriteFieldHeader(43,WireType.Variant,dest);
ProtoWriter.WriteInt32(num21,dest);
}
string s18 = obj.EvoUpgradeId;
if(s18 == null || s18 == "") {}
else
{
ProtoWriter.WriteFieldHeader(44,WireType.String,dest);
ProtoWriter.WriteString(s18,dest);
}
System.Collections.Generic.List<string> Tag = obj.Tag;
if(Tag != null)
{
System.Collections.Generic.List<string> list6 = Tag;
int k = 0;
int count3 = list6.Count;
while(k < count3)
{
string s19 = list6[k];
{
ProtoWriter.WriteFieldHeader(45,WireType.String,dest);
ProtoWriter.WriteString(s19,dest);
k++;
}
}
}
bool flag3 = obj.NoGear;
if(flag3)
{
ProtoWriter.WriteFieldHeader(46,WireType.Variant,dest);
ProtoWriter.WriteBoolean(flag3,dest);
}
// Unknown fields kept from an earlier read are written last, after all known fields, so they are
// not lost on re-serialization.
ProtoWriter.AppendExtensionData(obj,dest);
}

	/// <summary>
	/// Reads until ReadFieldHeader returns 0 or less. The object is created lazily on the first
	/// field, so an existing obj passed in is filled in place. When the same scalar appears more
	/// than once, the last value wins.
	/// </summary>
	private static Protos.UnitDef Read(Protos.UnitDef obj,ProtoBuf.ProtoReader source)
{
// Declared outside the loop. If field 18 throws on an unknown value, nothing is assigned to
// Initiative.
Protos.Initiative val = default(Protos.Initiative);
while (true)
{
int num = source.ReadFieldHeader();
if(num<=0)
{
break;
}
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
// Any field number not matched above, including 28, is stored as extension data rather than
// discarded. This requires an instance to exist, so one is created first.
if (obj == null)
{
Protos.UnitDef unitDef = new Protos.UnitDef();
// The new instance is registered with the reader before any field is stored on it.
ProtoReader.NoteObject(unitDef, source);
obj = unitDef;
}
source.AppendExtensionData(obj);
}
else
{
if(obj == null){Protos.UnitDef unitDef2 = new Protos.UnitDef();ProtoReader.NoteObject(unitDef2,source);obj = unitDef2;}
obj.NoGear = source.ReadBoolean();
}
}
else
{
if(obj == null){Protos.UnitDef unitDef3 = new Protos.UnitDef();ProtoReader.NoteObject(unitDef3,source);obj = unitDef3;}
System.Collections.Generic.List<string> tags = obj.Tag;
if(tags == null)
{
tags = new System.Collections.Generic.List<string>();
}
// Each repeated field consumes every immediately following header with the same number, one string
// per entry. A later, non-adjacent run of the same field re-enters this branch.
int num2 = source.FieldNumber;
do
{
string val3 = source.ReadString();
tags.Add(val3);
}
while (source.TryReadFieldHeader(num2));
}
}
else
{
if(obj == null){Protos.UnitDef unitDef5 = new Protos.UnitDef();ProtoReader.NoteObject(unitDef5,source);obj = unitDef5;}
// A null result leaves the current value in place, so a default set on the object survives.
string text = source.ReadString();
if(text!=null){
obj.EvoUpgradeId = text;
}
}
}
else
{
if(obj == null){Protos.UnitDef unitDef6 = new Protos.UnitDef();ProtoReader.NoteObject(unitDef6,source);obj = unitDef6;}
obj.StarCount = source.ReadInt32();
}
}
else
{
if(obj == null){Protos.UnitDef unitDef7 = new Protos.UnitDef();ProtoReader.NoteObject(unitDef7,source);obj = unitDef7;}
obj.NumGearSlots = source.ReadInt32();
}
}
else
{
if(obj == null){Protos.UnitDef unitDef8 = new Protos.UnitDef();ProtoReader.NoteObject(unitDef8,source);obj = unitDef8;}
obj.ConsumePriority = source.ReadInt32();
}
}
else
{
if(obj == null){Protos.UnitDef unitDef9 = new Protos.UnitDef();ProtoReader.NoteObject(unitDef9,source);obj = unitDef9;}
string text2 = source.ReadString();
if(text2!=null){
obj.ConsumeGroup = text2;
}
}
}
else
{
if(obj == null){Protos.UnitDef unitDef10 = new Protos.UnitDef();ProtoReader.NoteObject(unitDef10,source);obj = unitDef10;}
string text3 = source.ReadString();
if(text3!=null){
obj.StatCardHeader = text3;
}
}
}
else
{
if(obj == null){Protos.UnitDef unitDef11 = new Protos.UnitDef();ProtoReader.NoteObject(unitDef11,source);obj = unitDef11;}
obj.LevelChangePower = source.ReadInt32();
}
}
else
{
if(obj == null){Protos.UnitDef unitDef12 = new Protos.UnitDef();ProtoReader.NoteObject(unitDef12,source);obj = unitDef12;}
obj.LevelChangeHealth = source.ReadInt32();
}
}
else
{
if(obj == null){Protos.UnitDef unitDef13 = new Protos.UnitDef();ProtoReader.NoteObject(unitDef13,source);obj = unitDef13;}
string text4 = source.ReadString();
if(text4!=null){
obj.LevelTableRef = text4;
}
}
}
else
{
if(obj == null){Protos.UnitDef unitDef14 = new Protos.UnitDef();ProtoReader.NoteObject(unitDef14,source);obj = unitDef14;}
string text5 = source.ReadString();
if(text5!=null){
obj.Archetype = text5;
}
}
}
else
{
if(obj == null){Protos.UnitDef unitDef15 = new Protos.UnitDef();ProtoReader.NoteObject(unitDef15,source);obj = unitDef15;}
string text6 = source.ReadString();
if(text6!=null){
obj.ConsumeProgressionTableRef = text6;
}
}
}
else
{
if(obj == null){Protos.UnitDef unitDef16 = new Protos.UnitDef();ProtoReader.NoteObject(unitDef16,source);obj = unitDef16;}
// Read as a Fixed32 single, matching the 4-byte Fixed32 write for field 33.
obj.ConsumeXpWorthMultipler = source.ReadSingle();
}
}
else
{
if(obj == null){Protos.UnitDef unitDef17 = new Protos.UnitDef();ProtoReader.NoteObject(unitDef17,source);obj = unitDef17;}
string text7 = source.ReadString();
if(text7!=null){
obj.ConsumeLevelTableRef = text7;
}
}
}
else
{
if(obj == null){Protos.UnitDef unitDef18 = new Protos.UnitDef();ProtoReader.NoteObject(unitDef18,source);obj = unitDef18;}
obj.AbilityUnitTarget = source.ReadInt32();
}
}
else
{
if(obj == null){Protos.UnitDef unitDef19 = new Protos.UnitDef();ProtoReader.NoteObject(unitDef19,source);obj = unitDef19;}
string text8 = source.ReadString();
if(text8!=null){
obj.EquippedRuneDescriptionKey = text8;
}
}
}
else
{
if(obj == null){Protos.UnitDef unitDef20 = new Protos.UnitDef();ProtoReader.NoteObject(unitDef20,source);obj = unitDef20;}
string text9 = source.ReadString();
if(text9!=null){
obj.TargetWeightDescriptionKey = text9;
}
}
}
else
{
if(obj == null){Protos.UnitDef unitDef21 = new Protos.UnitDef();ProtoReader.NoteObject(unitDef21,source);obj = unitDef21;}
string text10 = source.ReadString();
if(text10!=null){
obj.LoreKey = text10;
}
}
}
else
{
if(obj == null){Protos.UnitDef unitDef22 = new Protos.UnitDef();ProtoReader.NoteObject(unitDef22,source);obj = unitDef22;}
obj.ObtainableTime = source.ReadInt64();
}
}
else
{
if(obj == null){Protos.UnitDef unitDef23 = new Protos.UnitDef();ProtoReader.NoteObject(unitDef23,source);obj = unitDef23;}
System.Collections.Generic.List<string> groups = obj.Group;
if(groups == null)
{
groups = new System.Collections.Generic.List<string>();
}
int num3 = source.FieldNumber;
do
{
string val5 = source.ReadString();
groups.Add(val5);
}
while (source.TryReadFieldHeader(num3));
}
}
else
{
if(obj == null){Protos.UnitDef unitDef25 = new Protos.UnitDef();ProtoReader.NoteObject(unitDef25,source);obj = unitDef25;}
System.Collections.Generic.List<string> specialties = obj.Specialty;
if(specialties == null)
{
specialties = new System.Collections.Generic.List<string>();
}
int num4 = source.FieldNumber;
do
{
string val7 = source.ReadString();
specialties.Add(val7);
}
while (source.TryReadFieldHeader(num4));
}
}
else
{
if(obj == null){Protos.UnitDef unitDef27 = new Protos.UnitDef();ProtoReader.NoteObject(unitDef27,source);obj = unitDef27;}
obj.Obtainable = source.ReadBoolean();
}
}
else
{
if(obj == null){Protos.UnitDef unitDef28 = new Protos.UnitDef();ProtoReader.NoteObject(unitDef28,source);obj = unitDef28;}
string text11 = source.ReadString();
if(text11!=null){
obj.FactionPrefab = text11;
}
}
}
else
{
if(obj == null){Protos.UnitDef unitDef29 = new Protos.UnitDef();ProtoReader.NoteObject(unitDef29,source);obj = unitDef29;}
string text12 = source.ReadString();
if(text12!=null){
obj.BasePrefab = text12;
}
}
}
else
{
if(obj == null){Protos.UnitDef unitDef30 = new Protos.UnitDef();ProtoReader.NoteObject(unitDef30,source);obj = unitDef30;}
obj.FactionFormationBonus = source.ReadSingle();
}
}
else
{
if(obj == null){Protos.UnitDef unitDef31 = new Protos.UnitDef();ProtoReader.NoteObject(unitDef31,source);obj = unitDef31;}
obj.Faction = source.ReadInt32();
}
}
else
{
if(obj == null){Protos.UnitDef unitDef32 = new Protos.UnitDef();ProtoReader.NoteObject(unitDef32,source);obj = unitDef32;}
int num5 = source.ReadInt32();
// Only 0, 1 and 2 are accepted. Any other number throws instead of storing an out-of-range enum
// value.
switch(num5)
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
source.ThrowEnumException(typeof(Protos.Initiative),num5);
break;
}
obj.Initiative = val;
}
}
else
{
if(obj == null){Protos.UnitDef unitDef33 = new Protos.UnitDef();ProtoReader.NoteObject(unitDef33,source);obj = unitDef33;}
obj.Role = source.ReadInt32();
}
}
else
{
if(obj == null){Protos.UnitDef unitDef35 = new Protos.UnitDef();ProtoReader.NoteObject(unitDef35,source);obj = unitDef35;}
obj.Giant = source.ReadBoolean();
}
}
else
{
if(obj == null){Protos.UnitDef unitDef34 = new Protos.UnitDef();ProtoReader.NoteObject(unitDef34,source);obj = unitDef34;}
string text13 = source.ReadString();
if(text13!=null){
obj.AbilityDescription = text13;
}
}
}
else
{
if(obj == null){Protos.UnitDef unitDef36 = new Protos.UnitDef();ProtoReader.NoteObject(unitDef36,source);obj = unitDef36;}
obj.TrainingXpWorth = source.ReadInt32();
}
}
else
{
if(obj == null){Protos.UnitDef unitDef37 = new Protos.UnitDef();ProtoReader.NoteObject(unitDef37,source);obj = unitDef37;}
obj.MaxTrainingLevel = source.ReadInt32();
}
}
else
{
if(obj == null){Protos.UnitDef unitDef38 = new Protos.UnitDef();ProtoReader.NoteObject(unitDef38,source);obj = unitDef38;}
obj.BasePower = source.ReadInt32();
}
}
else
{
if(obj == null){Protos.UnitDef unitDef39 = new Protos.UnitDef();ProtoReader.NoteObject(unitDef39,source);obj = unitDef39;}
obj.BaseHealth = source.ReadInt32();
}
}
else
{
if(obj == null){Protos.UnitDef unitDef40 = new Protos.UnitDef();ProtoReader.NoteObject(unitDef40,source);obj = unitDef40;}
obj.MaxLevel = source.ReadInt32();
}
}
else
{
if(obj == null){Protos.UnitDef unitDef41 = new Protos.UnitDef();ProtoReader.NoteObject(unitDef41,source);obj = unitDef41;}
obj.PromoteGroup = source.ReadInt32();
}
}
else
{
if(obj == null){Protos.UnitDef unitDef42 = new Protos.UnitDef();ProtoReader.NoteObject(unitDef42,source);obj = unitDef42;}
obj.PromoteTo = source.ReadInt32();
}
}
else
{
if(obj == null){Protos.UnitDef unitDef43 = new Protos.UnitDef();ProtoReader.NoteObject(unitDef43,source);obj = unitDef43;}
obj.MaxPromotionLevel = source.ReadInt32();
}
}
else
{
if(obj == null){Protos.UnitDef unitDef44 = new Protos.UnitDef();ProtoReader.NoteObject(unitDef44,source);obj = unitDef44;}
obj.PromotionLevel = source.ReadInt32();
}
}
else
{
if(obj == null){Protos.UnitDef unitDef45 = new Protos.UnitDef();ProtoReader.NoteObject(unitDef45,source);obj = unitDef45;}
string text14 = source.ReadString();
if(text14!=null){
obj.UnitPrefab = text14;
}
}
}
else
{
if(obj == null){Protos.UnitDef unitDef46 = new Protos.UnitDef();ProtoReader.NoteObject(unitDef46,source);obj = unitDef46;}
string text15 = source.ReadString();
if(text15!=null){
obj.ThumbImage = text15;
}
}
}
else
{
if(obj == null){Protos.UnitDef unitDef47 = new Protos.UnitDef();ProtoReader.NoteObject(unitDef47,source);obj = unitDef47;}
obj.Rarity = source.ReadInt32();
}
}
else
{
if(obj == null){Protos.UnitDef unitDef48 = new Protos.UnitDef();ProtoReader.NoteObject(unitDef48,source);obj = unitDef48;}
string text16 = source.ReadString();
if(text16!=null){
obj.Name = text16;
}
}
}
else
{
if(obj == null){Protos.UnitDef unitDef49 = new Protos.UnitDef();ProtoReader.NoteObject(unitDef49,source);obj = unitDef49;}
obj.Id = source.ReadInt32();
}
}
// An empty message never enters a field branch, so an instance is created here. This means the
// method never returns null.
if (obj == null)
{
Protos.UnitDef unitDef50 = new Protos.UnitDef();
ProtoReader.NoteObject(unitDef50, source);
obj = unitDef50;
}
return obj;
}

}
