/*
 * Describes one ally as a protobuf-net message of six optional fields: identity, ally code, name,
 * level, trophies and an alliance status. Each field whose value equals its declared default is
 * left off the wire and restored from its initializer on read, and fields this class does not
 * declare are kept through the extension object.
 */
namespace Protos
{
  /// <summary>
  /// One entry of the player's ally list: the other player, their ally code and where the alliance
  /// stands.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"Ally")]
  public class Ally : global::ProtoBuf.IExtensible
  {
    private string _id = "";
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string Id
    {
      get { return _id; }
      set { _id = value; }
    }
    private long _allyCode = default(long);
    /// <summary>
    /// A zero ally code is the default and is not serialized, so receivers cannot tell an unset
    /// code from zero.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"ally_code", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(long))]
    public long AllyCode
    {
      get { return _allyCode; }
      set { _allyCode = value; }
    }
    private string _name = "";
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"name", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string Name
    {
      get { return _name; }
      set { _name = value; }
    }
    private int _level = default(int);
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int Level
    {
      get { return _level; }
      set { _level = value; }
    }
    private int _trophies = default(int);
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"trophies", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int Trophies
    {
      get { return _trophies; }
      set { _trophies = value; }
    }
    /// <summary>
    /// Initializer and DefaultValue must both stay ALLIED: protobuf-net skips writing ALLIED, and a
    /// reader relies on the initializer to restore it, so changing only one of them turns an allied
    /// entry into another status after a round trip.
    /// </summary>
    private Protos.AllyStatus _status = Protos.AllyStatus.ALLIED;
    /// <summary>
    /// Enums with TwosComplement go out as their integer value, so renumbering AllyStatus members
    /// changes what peers decode.
    /// </summary>
    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"status", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(Protos.AllyStatus.ALLIED)]
    public Protos.AllyStatus Status
    {
      get { return _status; }
      set { _status = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
