/*
 * Defines protobuf-net message contracts for five messages: a store purchase response, a
 * per-target effect record, a tutorial message, a full unit record and a smaller in-battle unit
 * record. Each class only holds data. protobuf-net reads the ProtoMember tag numbers and wire
 * formats to map properties to fields. The only behaviour is the extension hook that keeps fields
 * a class does not declare. StoreTransactionResponse nests other message types, both singly and in
 * lists, while Target, Unit and UnitBattleData hold mostly scalar values. No call order is needed:
 * instances start empty and are filled by the serializer or through the property setters.
 */
namespace Protos {
  /// <summary>
  /// Only tag numbers reach the binary wire format, so renaming this class changes nothing that is
  /// sent. The contract Name is what protobuf-net uses when it describes the message as a schema.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"StoreTransactionResponse")]
  public class StoreTransactionResponse : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// protobuf-net by default builds instances through this parameterless constructor and then
    /// fills them from the stream. Any field it never reads keeps its initializer value.
    /// </summary>
    public StoreTransactionResponse() {}
    
    /// <summary>
    /// Stays null until a value is set or read, so a response without tag 1 leaves Inventory null
    /// and callers must check it before use.
    /// </summary>
    private Protos.Inventory _inventory = null;
    /// <summary>
    /// Tag 1 is the field's identity on the wire, and changing it stops data written with the old
    /// number from decoding into this property. Because IsRequired is false and the DefaultValue is
    /// null, a null Inventory is simply not written.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"inventory", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public Protos.Inventory Inventory
    {
      get { return _inventory; }
      set { _inventory = value; }
    }

    /// <summary>
    /// Same optional nested-message pattern as Inventory: it is null when tag 2 is absent and is
    /// not written while null.
    /// </summary>
    private Protos.InventoryDelta _purchased_result = null;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"purchased_result", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public Protos.InventoryDelta PurchasedResult
    {
      get { return _purchased_result; }
      set { _purchased_result = value; }
    }

    /// <summary>
    /// Repeated fields have no setter. The list is created once here and protobuf-net adds decoded
    /// elements into it, so decoding into an object that already holds entries appends to them
    /// rather than replacing them.
    /// </summary>
    private readonly global::System.Collections.Generic.List<Protos.Achievement> _achievement = new global::System.Collections.Generic.List<Protos.Achievement>();
    /// <summary>
    /// An empty list writes nothing for tag 3, so after decoding an empty list and an absent field
    /// look the same.
    /// </summary>
    [global::ProtoBuf.ProtoMember(3, Name=@"achievement", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<Protos.Achievement> Achievement
    {
      get { return _achievement; }
    }

    /// <summary>
    /// Same append-only repeated field as Achievement, carried under tag 4.
    /// </summary>
    private readonly global::System.Collections.Generic.List<Protos.GalleryEntry> _gallery_entry = new global::System.Collections.Generic.List<Protos.GalleryEntry>();
    [global::ProtoBuf.ProtoMember(4, Name=@"gallery_entry", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<Protos.GalleryEntry> GalleryEntry
    {
      get { return _gallery_entry; }
    }

    private int _amount_spent = default(int);
    /// <summary>
    /// TwosComplement writes the value as a plain varint. A value of 0 equals the DefaultValue and
    /// is skipped, 150 takes two bytes, and any negative value takes ten bytes because it is
    /// sign-extended to 64 bits before encoding.
    /// </summary>
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"amount_spent", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int AmountSpent
    {
      get { return _amount_spent; }
      set { _amount_spent = value; }
    }

    /// <summary>
    /// Optional nested message under tag 6; it is null when absent and not written while null.
    /// </summary>
    private Protos.Store _store = null;
    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"store", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public Protos.Store Store
    {
      get { return _store; }
      set { _store = value; }
    }

    /// <summary>
    /// The three long fields below are written as varints. Their default is 0, so an unset value is
    /// left off the wire, and a reader cannot tell an explicit 0 from a missing field.
    /// </summary>
    private long _current_server_time = default(long);
    [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"current_server_time", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(long))]
    public long CurrentServerTime
    {
      get { return _current_server_time; }
      set { _current_server_time = value; }
    }

    private long _stamina_full_time = default(long);
    [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"stamina_full_time", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(long))]
    public long StaminaFullTime
    {
      get { return _stamina_full_time; }
      set { _stamina_full_time = value; }
    }

    private long _energy_full_time = default(long);
    [global::ProtoBuf.ProtoMember(9, IsRequired = false, Name=@"energy_full_time", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(long))]
    public long EnergyFullTime
    {
      get { return _energy_full_time; }
      set { _energy_full_time = value; }
    }

    /// <summary>
    /// Holds fields whose tags this class does not declare, so a message decoded and re-encoded
    /// through this class keeps data added by a newer schema.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    /// <summary>
    /// protobuf-net calls this through the interface. With createIfMissing false it can return null
    /// when no unknown data was read. With true, the holder is created and stored in
    /// extensionObject through the ref argument.
    /// </summary>
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"Target")]
  public class Target : global::ProtoBuf.IExtensible
  {
    public Target() {}
    
    /// <summary>
    /// Initialised to "" to match DefaultValue. An unset id is therefore both the value skipped
    /// when writing and the value a reader sees when the field is absent, and the two must stay
    /// equal.
    /// </summary>
    private string _target_unit_id = "";
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"target_unit_id", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string TargetUnitId
    {
      get { return _target_unit_id; }
      set { _target_unit_id = value; }
    }

    private int _health_delta = default(int);
    /// <summary>
    /// ZigZag maps signed values to small unsigned ones before varint encoding: 0 becomes 0, -1
    /// becomes 1, 1 becomes 2 and -5 becomes 9. A delta of -5 therefore takes one byte instead of
    /// the ten that TwosComplement would need.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"health_delta", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int HealthDelta
    {
      get { return _health_delta; }
      set { _health_delta = value; }
    }

    private int _power_delta = default(int);
    /// <summary>
    /// Uses the same ZigZag encoding as HealthDelta. Writer and reader must agree on it, because
    /// the byte written for -5 would read as 9 under TwosComplement.
    /// </summary>
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"power_delta", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int PowerDelta
    {
      get { return _power_delta; }
      set { _power_delta = value; }
    }

    private int _initiative_delta = default(int);
    /// <summary>
    /// Another ZigZag delta. A value of 0 means no change and is not written, so an effect that
    /// only touches health sends nothing for this tag.
    /// </summary>
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"initiative_delta", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int InitiativeDelta
    {
      get { return _initiative_delta; }
      set { _initiative_delta = value; }
    }

    private int _health_faction_delta = default(int);
    /// <summary>
    /// Also ZigZag, so negative and positive changes of small size both stay one byte on the wire.
    /// </summary>
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"health_faction_delta", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int HealthFactionDelta
    {
      get { return _health_faction_delta; }
      set { _health_faction_delta = value; }
    }

    /// <summary>
    /// Repeated under tag 6. Decoding appends to this list, and an empty list sends nothing.
    /// </summary>
    private readonly global::System.Collections.Generic.List<Protos.Rune> _rune = new global::System.Collections.Generic.List<Protos.Rune>();
    [global::ProtoBuf.ProtoMember(6, Name=@"rune", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<Protos.Rune> Rune
    {
      get { return _rune; }
    }

    /// <summary>
    /// Keeps unknown fields for Target in the same way as the extension holder in
    /// StoreTransactionResponse.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"TutorialMessage")]
  public class TutorialMessage : global::ProtoBuf.IExtensible
  {
    public TutorialMessage() {}
    
    /// <summary>
    /// All five fields of this message are strings defaulting to "". A message that carries only an
    /// id decodes with an empty title, message, submessage and icon rather than with nulls.
    /// </summary>
    private string _id = "";
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string Id
    {
      get { return _id; }
      set { _id = value; }
    }

    private string _title = "";
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"title", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string Title
    {
      get { return _title; }
      set { _title = value; }
    }

    private string _message = "";
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"message", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string Message
    {
      get { return _message; }
      set { _message = value; }
    }

    private string _submessage = "";
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"submessage", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string Submessage
    {
      get { return _submessage; }
      set { _submessage = value; }
    }

    private string _icon = "";
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"icon", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string Icon
    {
      get { return _icon; }
      set { _icon = value; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"Unit")]
  public class Unit : global::ProtoBuf.IExtensible
  {
    public Unit() {}
    
    /// <summary>
    /// The string id under tag 1 is separate from DefinitionId under tag 2. Each is written only
    /// when it differs from its default.
    /// </summary>
    private string _id = "";
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string Id
    {
      get { return _id; }
      set { _id = value; }
    }

    private int _definition_id = default(int);
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"definition_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int DefinitionId
    {
      get { return _definition_id; }
      set { _definition_id = value; }
    }

    private int _xp = default(int);
    /// <summary>
    /// Xp and the int fields that follow use TwosComplement, so a negative value would cost ten
    /// bytes. Zero is omitted from the wire as the default.
    /// </summary>
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"xp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int Xp
    {
      get { return _xp; }
      set { _xp = value; }
    }

    private int _level = default(int);
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int Level
    {
      get { return _level; }
      set { _level = value; }
    }

    private int _power = default(int);
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"power", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int Power
    {
      get { return _power; }
      set { _power = value; }
    }

    private int _health = default(int);
    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"health", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int Health
    {
      get { return _health; }
      set { _health = value; }
    }

    private int _current_level_xp = default(int);
    /// <summary>
    /// Obsolete makes any code that reads or writes this property produce a compiler warning.
    /// protobuf-net still maps tag 7, so the value is still written and read.
    /// </summary>
    [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"current_level_xp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    [global::System.Obsolete]
    public int CurrentLevelXp
    {
      get { return _current_level_xp; }
      set { _current_level_xp = value; }
    }

    private int _next_level_xp = default(int);
    [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"next_level_xp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    [global::System.Obsolete]
    public int NextLevelXp
    {
      get { return _next_level_xp; }
      set { _next_level_xp = value; }
    }

    private int _training_xp = default(int);
    /// <summary>
    /// The members marked Obsolete keep tags 7 to 13 and 15 to 18 in use. A new field must take a
    /// different number while these members remain.
    /// </summary>
    [global::ProtoBuf.ProtoMember(9, IsRequired = false, Name=@"training_xp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    [global::System.Obsolete]
    public int TrainingXp
    {
      get { return _training_xp; }
      set { _training_xp = value; }
    }

    private int _training_level = default(int);
    [global::ProtoBuf.ProtoMember(10, IsRequired = false, Name=@"training_level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    [global::System.Obsolete]
    public int TrainingLevel
    {
      get { return _training_level; }
      set { _training_level = value; }
    }

    private int _training_current_level_xp = default(int);
    [global::ProtoBuf.ProtoMember(11, IsRequired = false, Name=@"training_current_level_xp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    [global::System.Obsolete]
    public int TrainingCurrentLevelXp
    {
      get { return _training_current_level_xp; }
      set { _training_current_level_xp = value; }
    }

    private int _training_next_level_xp = default(int);
    [global::ProtoBuf.ProtoMember(12, IsRequired = false, Name=@"training_next_level_xp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    [global::System.Obsolete]
    public int TrainingNextLevelXp
    {
      get { return _training_next_level_xp; }
      set { _training_next_level_xp = value; }
    }

    private int _battle_max_health = default(int);
    [global::ProtoBuf.ProtoMember(13, IsRequired = false, Name=@"battle_max_health", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    [global::System.Obsolete]
    public int BattleMaxHealth
    {
      get { return _battle_max_health; }
      set { _battle_max_health = value; }
    }

    private bool _is_boss = default(bool);
    /// <summary>
    /// A bool is written as a varint 0 or 1. False equals the default and is not written, so a
    /// message without tag 14 decodes as not a boss.
    /// </summary>
    [global::ProtoBuf.ProtoMember(14, IsRequired = false, Name=@"is_boss", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(default(bool))]
    public bool IsBoss
    {
      get { return _is_boss; }
      set { _is_boss = value; }
    }

    private int _pre_bonus_xp = default(int);
    [global::ProtoBuf.ProtoMember(15, IsRequired = false, Name=@"pre_bonus_xp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    [global::System.Obsolete]
    public int PreBonusXp
    {
      get { return _pre_bonus_xp; }
      set { _pre_bonus_xp = value; }
    }

    private int _pre_bonus_level = default(int);
    [global::ProtoBuf.ProtoMember(16, IsRequired = false, Name=@"pre_bonus_level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    [global::System.Obsolete]
    public int PreBonusLevel
    {
      get { return _pre_bonus_level; }
      set { _pre_bonus_level = value; }
    }

    private int _pre_bonus_current_level_xp = default(int);
    [global::ProtoBuf.ProtoMember(17, IsRequired = false, Name=@"pre_bonus_current_level_xp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    [global::System.Obsolete]
    public int PreBonusCurrentLevelXp
    {
      get { return _pre_bonus_current_level_xp; }
      set { _pre_bonus_current_level_xp = value; }
    }

    private int _pre_bonus_next_level_xp = default(int);
    [global::ProtoBuf.ProtoMember(18, IsRequired = false, Name=@"pre_bonus_next_level_xp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    [global::System.Obsolete]
    public int PreBonusNextLevelXp
    {
      get { return _pre_bonus_next_level_xp; }
      set { _pre_bonus_next_level_xp = value; }
    }

    private long _created_time_utc = default(long);
    /// <summary>
    /// Written as a varint like the other longs. A value of 0 is the default and is left off the
    /// wire.
    /// </summary>
    [global::ProtoBuf.ProtoMember(19, IsRequired = false, Name=@"created_time_utc", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(long))]
    public long CreatedTimeUtc
    {
      get { return _created_time_utc; }
      set { _created_time_utc = value; }
    }

    private int _consume_xp = default(int);
    [global::ProtoBuf.ProtoMember(20, IsRequired = false, Name=@"consume_xp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int ConsumeXp
    {
      get { return _consume_xp; }
      set { _consume_xp = value; }
    }

    private int _consume_level = default(int);
    [global::ProtoBuf.ProtoMember(21, IsRequired = false, Name=@"consume_level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int ConsumeLevel
    {
      get { return _consume_level; }
      set { _consume_level = value; }
    }

    private int _crit_chance = default(int);
    /// <summary>
    /// Stored as a plain int with no range check here. Any limits on the value are applied by
    /// whatever code reads it.
    /// </summary>
    [global::ProtoBuf.ProtoMember(22, IsRequired = false, Name=@"crit_chance", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int CritChance
    {
      get { return _crit_chance; }
      set { _crit_chance = value; }
    }

    private int _fortification_slots_unlocked = default(int);
    /// <summary>
    /// Nothing in this class keeps this count consistent with the number of entries in FortifySlot;
    /// the two are set independently.
    /// </summary>
    [global::ProtoBuf.ProtoMember(23, IsRequired = false, Name=@"fortification_slots_unlocked", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int FortificationSlotsUnlocked
    {
      get { return _fortification_slots_unlocked; }
      set { _fortification_slots_unlocked = value; }
    }

    private readonly global::System.Collections.Generic.List<Protos.FortifySlot> _fortifySlot = new global::System.Collections.Generic.List<Protos.FortifySlot>();
    /// <summary>
    /// The wire name here is camel case, but only tag 24 affects binary encoding. Decoding appends
    /// slots to the existing list.
    /// </summary>
    [global::ProtoBuf.ProtoMember(24, Name=@"fortifySlot", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<Protos.FortifySlot> FortifySlot
    {
      get { return _fortifySlot; }
    }

    private readonly global::System.Collections.Generic.List<Protos.Gear> _gear = new global::System.Collections.Generic.List<Protos.Gear>();
    /// <summary>
    /// Repeated under tag 25 with the same append-on-decode behaviour as FortifySlot.
    /// </summary>
    [global::ProtoBuf.ProtoMember(25, Name=@"gear", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<Protos.Gear> Gear
    {
      get { return _gear; }
    }

    /// <summary>
    /// Keeps any tags beyond 25 that a sender includes, so that re-encoding a Unit does not drop
    /// them.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Tags 1 to 6 here are numbered independently of Unit, where power is tag 5 rather than 4. Bytes
  /// written for one of the two types therefore decode into the wrong properties if read as the
  /// other.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"UnitBattleData")]
  public class UnitBattleData : global::ProtoBuf.IExtensible
  {
    public UnitBattleData() {}
    
    private string _id = "";
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string Id
    {
      get { return _id; }
      set { _id = value; }
    }

    private bool _enemy = default(bool);
    /// <summary>
    /// False is the default and is not written, so a unit sent without tag 2 decodes as not an
    /// enemy.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"enemy", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(default(bool))]
    public bool Enemy
    {
      get { return _enemy; }
      set { _enemy = value; }
    }

    private int _squad = default(int);
    /// <summary>
    /// Squad is an int under tag 3. Zero is the default, so a unit in squad 0 sends nothing for
    /// this field.
    /// </summary>
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"squad", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int Squad
    {
      get { return _squad; }
      set { _squad = value; }
    }

    private int _power = default(int);
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"power", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int Power
    {
      get { return _power; }
      set { _power = value; }
    }

    private int _health = default(int);
    /// <summary>
    /// Health and MaxHealth are stored independently. Nothing here clamps Health to MaxHealth or
    /// keeps it above zero.
    /// </summary>
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"health", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int Health
    {
      get { return _health; }
      set { _health = value; }
    }

    private int _max_health = default(int);
    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"max_health", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int MaxHealth
    {
      get { return _max_health; }
      set { _max_health = value; }
    }

    /// <summary>
    /// Keeps unknown fields for UnitBattleData, created lazily on the first call that passes true.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
