namespace Protos
{
  /// <summary>
  /// One entry of the player's ally list.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"Ally")]
  public class Ally : global::ProtoBuf.IExtensible
  {
    private string _allyId = "";
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"ally_id", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string AllyId
    {
      get { return _allyId; }
      set { _allyId = value; }
    }
    private Protos.AllyStatus _allyStatus = Protos.AllyStatus.ALLIED;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"ally_status", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(Protos.AllyStatus.ALLIED)]
    public Protos.AllyStatus AllyStatus
    {
      get { return _allyStatus; }
      set { _allyStatus = value; }
    }
    private int _trophyCount = default(int);
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"trophy_count", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int TrophyCount
    {
      get { return _trophyCount; }
      set { _trophyCount = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
