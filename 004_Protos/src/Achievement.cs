/*
 * Describes one achievement as a protobuf-net message of ten optional fields, tagged 1 to 10. Each
 * field's initializer matches its DefaultValue attribute, so protobuf-net omits a field that holds
 * its default, and a reader that finds the field missing gets the same value back from the
 * initializer. The award is a nested inventory delta message, and fields this class does not
 * declare are kept in the extension object.
 */
namespace Protos
{
  /// <summary>
  /// One achievement (mission): its order, the progress made towards the quantity that completes
  /// it, whether it is achieved and claimed, and the award it gives.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"Achievement")]
  public class Achievement : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// The tag numbers in ProtoMember identify fields on the wire, not the property names; changing
    /// a number breaks compatibility with peers that read the old one.
    /// </summary>
    private string _id = "";
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string Id
    {
      get { return _id; }
      set { _id = value; }
    }
    private long _progress = default(long);
    /// <summary>
    /// Longs use TwosComplement, a plain varint: small positive values take one or two bytes, but
    /// any negative value takes ten.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"progress", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(long))]
    public long Progress
    {
      get { return _progress; }
      set { _progress = value; }
    }
    private long _progressDelta = default(long);
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"progress_delta", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(long))]
    public long ProgressDelta
    {
      get { return _progressDelta; }
      set { _progressDelta = value; }
    }
    private bool _achieved = default(bool);
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"achieved", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(default(bool))]
    public bool Achieved
    {
      get { return _achieved; }
      set { _achieved = value; }
    }
    /// <summary>
    /// Null is the default, so an achievement with no award writes no field 5, and callers reading
    /// Award must handle null.
    /// </summary>
    private Protos.InventoryDelta _award = null;
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"award", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public Protos.InventoryDelta Award
    {
      get { return _award; }
      set { _award = value; }
    }
    private long _completionQuantity = default(long);
    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"completion_quantity", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(long))]
    public long CompletionQuantity
    {
      get { return _completionQuantity; }
      set { _completionQuantity = value; }
    }
    /// <summary>
    /// A false Claimed, like a false Achieved, is not written, so an absent field and an explicit
    /// false read back the same.
    /// </summary>
    private bool _claimed = default(bool);
    [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"claimed", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(default(bool))]
    public bool Claimed
    {
      get { return _claimed; }
      set { _claimed = value; }
    }
    private int _order = default(int);
    [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"order", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int Order
    {
      get { return _order; }
      set { _order = value; }
    }
    private int _missionOrder = default(int);
    [global::ProtoBuf.ProtoMember(9, IsRequired = false, Name=@"mission_order", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int MissionOrder
    {
      get { return _missionOrder; }
      set { _missionOrder = value; }
    }
    private string _platformAchievementId = "";
    [global::ProtoBuf.ProtoMember(10, IsRequired = false, Name=@"platform_achievement_id", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string PlatformAchievementId
    {
      get { return _platformAchievementId; }
      set { _platformAchievementId = value; }
    }
    /// <summary>
    /// Filled lazily by protobuf-net with fields this class does not declare, so they survive a
    /// read and rewrite of the message.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    /// <summary>
    /// With createIfMissing false this returns the stored object, or null, without allocating one.
    /// </summary>
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
