#pragma warning disable 1591, 0612, 3021
namespace Protos {
  #region Messages
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PVPEvent")]
  public partial class PVPEvent : global::ProtoBuf.IExtensible {
    /// <summary>
    /// Protobuf-net creates PVPEvent through this parameterless constructor and then applies the
    /// tags it finds, so any member absent from the input keeps its initializer: an empty payload
    /// gives empty strings, zeros, false, null ranks and empty lists.
    /// </summary>
    public PVPEvent() {}
    
    /// <summary>
    /// The "" initializer matches DefaultValue(""), so an Id of "" is skipped on write, and a
    /// missing tag 1 reads back as "" rather than null; a null Id also writes nothing and so comes
    /// back as "". The string members on tags 2, 3, 4, 18, 22 and 24 follow the same rule.
    /// </summary>
    private string _id = "";
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string Id {
      get { return _id; }
      set { _id = value; }
    }

    private string _title_key = "";
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"title_key", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string TitleKey {
      get { return _title_key; }
      set { _title_key = value; }
    }

    private string _description_key = "";
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"description_key", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string DescriptionKey {
      get { return _description_key; }
      set { _description_key = value; }
    }

    private string _texture_key = "";
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"texture_key", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string TextureKey {
      get { return _texture_key; }
      set { _texture_key = value; }
    }

    /// <summary>
    /// TwosComplement writes the long as a plain varint: 0 costs nothing because it equals the
    /// default, small positive values stay short, and any negative value takes ten bytes. No unit
    /// for the value is fixed here.
    /// </summary>
    private long _start_time = default(long);
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"start_time", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(long))]
    public long StartTime {
      get { return _start_time; }
      set { _start_time = value; }
    }

    /// <summary>
    /// Tag 6 uses the same encoding as StartTime. Since 0 is both the default and the value read
    /// for a missing tag, an explicit 0 can't be told apart from an absent end time.
    /// </summary>
    private long _end_time = default(long);
    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"end_time", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(long))]
    public long EndTime {
      get { return _end_time; }
      set { _end_time = value; }
    }

    /// <summary>
    /// Readonly list exposed through a getter only. Protobuf-net adds each decoded tag-7 element to
    /// this same instance, so repeated occurrences accumulate in wire order instead of replacing
    /// one another. Callers change the contents rather than assign a new list, and an empty list
    /// writes nothing.
    /// </summary>
    private readonly global::System.Collections.Generic.List<global::Protos.PVPEventAward> _event_award = new global::System.Collections.Generic.List<global::Protos.PVPEventAward>();
    [global::ProtoBuf.ProtoMember(7, Name=@"event_award", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<global::Protos.PVPEventAward> EventAward {
      get { return _event_award; }
    }

    /// <summary>
    /// BattleEnvironment (tag 8) and LoadingScreen (tag 9) follow the same list pattern. The
    /// global::Protos prefix keeps each element type distinct from the property that shares its
    /// name.
    /// </summary>
    private readonly global::System.Collections.Generic.List<global::Protos.BattleEnvironment> _battle_environment = new global::System.Collections.Generic.List<global::Protos.BattleEnvironment>();
    [global::ProtoBuf.ProtoMember(8, Name=@"battle_environment", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<global::Protos.BattleEnvironment> BattleEnvironment {
      get { return _battle_environment; }
    }

    private readonly global::System.Collections.Generic.List<global::Protos.LoadingScreen> _loading_screen = new global::System.Collections.Generic.List<global::Protos.LoadingScreen>();
    [global::ProtoBuf.ProtoMember(9, Name=@"loading_screen", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<global::Protos.LoadingScreen> LoadingScreen {
      get { return _loading_screen; }
    }

    private int _game_changer_type = default(int);
    [global::ProtoBuf.ProtoMember(10, IsRequired = false, Name=@"game_changer_type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.Obsolete]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int GameChangerType {
      get { return _game_changer_type; }
      set { _game_changer_type = value; }
    }

    /// <summary>
    /// Tag 11 is also Obsolete and is serialized like the other optional strings. It is a separate
    /// member from the GameChanger list on tag 27.
    /// </summary>
    private string _game_changer_value = "";
    [global::ProtoBuf.ProtoMember(11, IsRequired = false, Name=@"game_changer_value", DataFormat = global::ProtoBuf.DataFormat.Default), global::System.Obsolete]
    [global::System.ComponentModel.DefaultValue("")]
    public string GameChangerValue {
      get { return _game_changer_value; }
      set { _game_changer_value = value; }
    }

    /// <summary>
    /// Banners and MaxBanners (tags 12 and 13) are independent optional ints with no relation
    /// enforced between them. For each, 0 is both the default and the value seen when the tag is
    /// missing.
    /// </summary>
    private int _banners = default(int);
    [global::ProtoBuf.ProtoMember(12, IsRequired = false, Name=@"banners", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int Banners {
      get { return _banners; }
      set { _banners = value; }
    }

    private int _max_banners = default(int);
    [global::ProtoBuf.ProtoMember(13, IsRequired = false, Name=@"max_banners", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int MaxBanners {
      get { return _max_banners; }
      set { _max_banners = value; }
    }

    /// <summary>
    /// FinalRank and FinalLeaderboardSize (tags 14 and 15) are Obsolete TwosComplement ints. A
    /// place and size pair also travels in PlayerRank on tag 19 as a Rank message, whose members
    /// use ZigZag instead.
    /// </summary>
    private int _final_rank = default(int);
    [global::ProtoBuf.ProtoMember(14, IsRequired = false, Name=@"final_rank", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.Obsolete]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int FinalRank {
      get { return _final_rank; }
      set { _final_rank = value; }
    }

    private int _final_leaderboard_size = default(int);
    [global::ProtoBuf.ProtoMember(15, IsRequired = false, Name=@"final_leaderboard_size", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.Obsolete]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int FinalLeaderboardSize {
      get { return _final_leaderboard_size; }
      set { _final_leaderboard_size = value; }
    }

    private bool _claimed_reward = default(bool);
    [global::ProtoBuf.ProtoMember(16, IsRequired = false, Name=@"claimed_reward", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(default(bool))]
    public bool ClaimedReward {
      get { return _claimed_reward; }
      set { _claimed_reward = value; }
    }

    /// <summary>
    /// Same element type as EventAward and GuildAward, but on its own tag 17, so the three lists
    /// never share entries: an award added to one is absent from the others.
    /// </summary>
    private readonly global::System.Collections.Generic.List<global::Protos.PVPEventAward> _ranked_event_award = new global::System.Collections.Generic.List<global::Protos.PVPEventAward>();
    [global::ProtoBuf.ProtoMember(17, Name=@"ranked_event_award", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<global::Protos.PVPEventAward> RankedEventAward {
      get { return _ranked_event_award; }
    }

    private string _event_instructions_key = "";
    [global::ProtoBuf.ProtoMember(18, IsRequired = false, Name=@"event_instructions_key", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string EventInstructionsKey {
      get { return _event_instructions_key; }
      set { _event_instructions_key = value; }
    }

    /// <summary>
    /// A nested Rank message on tag 19, null by default and omitted on write while null. After
    /// reading, it stays null when the tag is absent, so code must test it for null before reading
    /// Place or Size.
    /// </summary>
    private global::Protos.Rank _player_rank = null;
    [global::ProtoBuf.ProtoMember(19, IsRequired = false, Name=@"player_rank", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public global::Protos.Rank PlayerRank {
      get { return _player_rank; }
      set { _player_rank = value; }
    }

    private bool _completed = default(bool);
    [global::ProtoBuf.ProtoMember(20, IsRequired = false, Name=@"completed", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(default(bool))]
    public bool Completed {
      get { return _completed; }
      set { _completed = value; }
    }

    /// <summary>
    /// Under TwosComplement an int is sign-extended to 64 bits on the wire, so a negative value
    /// such as -1 takes ten bytes, while 0 is skipped as the default.
    /// </summary>
    private int _reward_columns_to_display = default(int);
    [global::ProtoBuf.ProtoMember(21, IsRequired = false, Name=@"reward_columns_to_display", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int RewardColumnsToDisplay {
      get { return _reward_columns_to_display; }
      set { _reward_columns_to_display = value; }
    }

    private string _event_type = "";
    [global::ProtoBuf.ProtoMember(22, IsRequired = false, Name=@"event_type", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string EventType {
      get { return _event_type; }
      set { _event_type = value; }
    }

    private bool _multileaderboard_event = default(bool);
    [global::ProtoBuf.ProtoMember(23, IsRequired = false, Name=@"multileaderboard_event", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(default(bool))]
    public bool MultileaderboardEvent {
      get { return _multileaderboard_event; }
      set { _multileaderboard_event = value; }
    }

    private string _leaderboard_name = "";
    [global::ProtoBuf.ProtoMember(24, IsRequired = false, Name=@"leaderboard_name", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string LeaderboardName {
      get { return _leaderboard_name; }
      set { _leaderboard_name = value; }
    }

    private int _players_displayed_above = default(int);
    [global::ProtoBuf.ProtoMember(25, IsRequired = false, Name=@"players_displayed_above", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int PlayersDisplayedAbove {
      get { return _players_displayed_above; }
      set { _players_displayed_above = value; }
    }

    private readonly global::System.Collections.Generic.List<global::Protos.AttackRange> _attack_ranges = new global::System.Collections.Generic.List<global::Protos.AttackRange>();
    [global::ProtoBuf.ProtoMember(26, Name=@"attack_ranges", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<global::Protos.AttackRange> AttackRanges {
      get { return _attack_ranges; }
    }

    /// <summary>
    /// Tag 27 list of GameChanger messages. Inside this class the bare name GameChanger means this
    /// property, so the element type has to stay fully qualified.
    /// </summary>
    private readonly global::System.Collections.Generic.List<global::Protos.GameChanger> _game_changer = new global::System.Collections.Generic.List<global::Protos.GameChanger>();
    [global::ProtoBuf.ProtoMember(27, Name=@"game_changer", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<global::Protos.GameChanger> GameChanger {
      get { return _game_changer; }
    }

    private bool _guild_event = default(bool);
    [global::ProtoBuf.ProtoMember(28, IsRequired = false, Name=@"guild_event", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(default(bool))]
    public bool GuildEvent {
      get { return _guild_event; }
      set { _guild_event = value; }
    }

    private readonly global::System.Collections.Generic.List<global::Protos.PVPEventAward> _guild_award = new global::System.Collections.Generic.List<global::Protos.PVPEventAward>();
    [global::ProtoBuf.ProtoMember(29, Name=@"guild_award", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<global::Protos.PVPEventAward> GuildAward {
      get { return _guild_award; }
    }

    /// <summary>
    /// Here GuildRank names a property of type Protos.Rank on tag 30, not the Protos.GuildRank enum
    /// used by RankChangeRequest. Like PlayerRank, it is null unless it is set or read from the
    /// input.
    /// </summary>
    private global::Protos.Rank _guild_rank = null;
    [global::ProtoBuf.ProtoMember(30, IsRequired = false, Name=@"guild_rank", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public global::Protos.Rank GuildRank {
      get { return _guild_rank; }
      set { _guild_rank = value; }
    }

    private bool _claimed_guild_reward = default(bool);
    [global::ProtoBuf.ProtoMember(31, IsRequired = false, Name=@"claimed_guild_reward", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(default(bool))]
    public bool ClaimedGuildReward {
      get { return _claimed_guild_reward; }
      set { _claimed_guild_reward = value; }
    }

    /// <summary>
    /// Tag 32 is the highest tag PVPEvent declares. A new member needs an unused number, because
    /// reusing any of tags 1 to 32 would make older data decode into the wrong member.
    /// </summary>
    private int _guild_event_minimum_banners = default(int);
    [global::ProtoBuf.ProtoMember(32, IsRequired = false, Name=@"guild_event_minimum_banners", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int GuildEventMinimumBanners {
      get { return _guild_event_minimum_banners; }
      set { _guild_event_minimum_banners = value; }
    }

    /// <summary>
    /// Holds input fields whose tags this class doesn't declare. Protobuf-net keeps that unknown
    /// data here on read and writes it back on serialize, so it survives a round trip. With
    /// createIfMissing false the call returns the existing object or null; with true it creates one
    /// on first use.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PVPEventAward")]
  public partial class PVPEventAward : global::ProtoBuf.IExtensible {
    /// <summary>
    /// One award entry in PVPEvent's award lists. Its members default to zero, "", null, empty
    /// lists or DITNONE, so an untouched entry serializes to no bytes at all.
    /// </summary>
    public PVPEventAward() {}
    
    private int _banners = default(int);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"banners", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int Banners {
      get { return _banners; }
      set { _banners = value; }
    }

    /// <summary>
    /// Nested message on tag 2, null unless set. A null delta is simply omitted, so readers see
    /// null rather than an empty delta.
    /// </summary>
    private global::Protos.InventoryDelta _inventory_delta = null;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"inventory_delta", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public global::Protos.InventoryDelta InventoryDelta {
      get { return _inventory_delta; }
      set { _inventory_delta = value; }
    }

    /// <summary>
    /// List of ints on tag 3 without packing, so each entry is written as its own tag-3 varint:
    /// three entries cost three tags, and their order is kept. RuneRarityPreview on tag 4 works the
    /// same way.
    /// </summary>
    private readonly global::System.Collections.Generic.List<int> _unit_rarity_preview = new global::System.Collections.Generic.List<int>();
    [global::ProtoBuf.ProtoMember(3, Name=@"unit_rarity_preview", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public global::System.Collections.Generic.List<int> UnitRarityPreview {
      get { return _unit_rarity_preview; }
    }

    private readonly global::System.Collections.Generic.List<int> _rune_rarity_preview = new global::System.Collections.Generic.List<int>();
    [global::ProtoBuf.ProtoMember(4, Name=@"rune_rarity_preview", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public global::System.Collections.Generic.List<int> RuneRarityPreview {
      get { return _rune_rarity_preview; }
    }

    private int _xp_gain = default(int);
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"xp_gain", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int XpGain {
      get { return _xp_gain; }
      set { _xp_gain = value; }
    }

    private int _trophy_gain = default(int);
    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"trophy_gain", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int TrophyGain {
      get { return _trophy_gain; }
      set { _trophy_gain = value; }
    }

    /// <summary>
    /// Int member on tag 7. Within this class the name Rank means this property, not the
    /// Protos.Rank message type.
    /// </summary>
    private int _rank = default(int);
    [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"rank", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int Rank {
      get { return _rank; }
      set { _rank = value; }
    }

    private string _title_key = "";
    [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"title_key", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string TitleKey {
      get { return _title_key; }
      set { _title_key = value; }
    }

    /// <summary>
    /// DITNONE is both the initializer and the DefaultValue, so an award with DITNONE writes
    /// nothing for tag 9, and a missing tag reads back as DITNONE. Other values go out as their
    /// underlying int.
    /// </summary>
    private global::Protos.DisplayItemType _display_item_type = global::Protos.DisplayItemType.DITNONE;
    [global::ProtoBuf.ProtoMember(9, IsRequired = false, Name=@"display_item_type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(global::Protos.DisplayItemType.DITNONE)]
    public global::Protos.DisplayItemType DisplayItemType {
      get { return _display_item_type; }
      set { _display_item_type = value; }
    }

    private string _display_item_id = "";
    [global::ProtoBuf.ProtoMember(10, IsRequired = false, Name=@"display_item_id", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string DisplayItemId {
      get { return _display_item_id; }
      set { _display_item_id = value; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"Rank")]
  public partial class Rank : global::ProtoBuf.IExtensible {
    /// <summary>
    /// A pair of signed ints that PVPEvent embeds as PlayerRank and GuildRank. It is the only type
    /// in this file whose members use ZigZag.
    /// </summary>
    public Rank() {}

    /// <summary>
    /// ZigZag maps signed to unsigned before the varint so small negatives stay short: 0 becomes 0,
    /// -1 becomes 1, 1 becomes 2 and -2 becomes 3, so -1 takes one byte instead of ten. Switching
    /// to TwosComplement would misread stored data; for example, a stored -1 (wire value 1) would
    /// come back as 1.
    /// </summary>
    private int _place = default(int);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"place", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int Place {
      get { return _place; }
      set { _place = value; }
    }

    /// <summary>
    /// Size uses the same ZigZag encoding, and no relation between Place and Size is checked here.
    /// </summary>
    private int _size = default(int);
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"size", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int Size {
      get { return _size; }
      set { _size = value; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  #endregion
}

#pragma warning restore 1591, 0612, 3021
