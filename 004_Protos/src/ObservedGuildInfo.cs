/*
 * Carries a guild's name, icon number and event rank as a protobuf-net message. Name and icon are
 * marked required, so the icon is written even when it is 0, while the optional rank is left out
 * at 0.
 */
namespace Protos {
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ObservedGuildInfo")]
  public class ObservedGuildInfo : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// Unlike the optional strings in the other messages, the name has no initializer and starts
    /// null.
    /// </summary>
    private string _guildName;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"guild_name", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string GuildName
    {
      get { return _guildName; }
      set { _guildName = value; }
    }
    private int _guildIcon;
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"guild_icon", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int GuildIcon
    {
      get { return _guildIcon; }
      set { _guildIcon = value; }
    }
    private int _guildEventRank;
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"guild_event_rank", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int GuildEventRank
    {
      get { return _guildEventRank; }
      set { _guildEventRank = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
