/*
 * Holds one attribute number and one float as a protobuf-net message: the int as a varint under
 * tag 1 and the float as four fixed bytes under tag 2.
 */
namespace Protos
{
  /// <summary>
  /// One fortify slot of an archetype: the attribute it boosts and the cap of that bonus.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ArchetypeSlot")]
  public class ArchetypeSlot : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// A 0 here matches the DefaultValue and is not written, so an absent attribute and attribute 0
    /// read back the same.
    /// </summary>
    private int _targetAttribute = default(int);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"target_attribute", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int TargetAttribute
    {
      get { return _targetAttribute; }
      set { _targetAttribute = value; }
    }
    /// <summary>
    /// FixedSize always takes four bytes. A value of 0.0 equals the DefaultValue and is skipped, so
    /// a cap of zero reads back the same as a missing one.
    /// </summary>
    private float _value = default(float);
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"value", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
    [global::System.ComponentModel.DefaultValue(default(float))]
    public float Value
    {
      get { return _value; }
      set { _value = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
