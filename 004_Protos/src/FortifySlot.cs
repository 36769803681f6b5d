/*
 * Pairs a slot index with a unit definition id as a protobuf-net message; lists of these make up a
 * fortify reply.
 */
namespace Protos
{
  /// <summary>
  /// A unit definition placed in one fortify slot of a unit.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"FortifySlot")]
  public class FortifySlot : global::ProtoBuf.IExtensible
  {
    private int _index = default(int);
    /// <summary>
    /// Index 0 equals the DefaultValue and is not written, so a reader cannot tell slot 0 from a
    /// missing index; both read back as 0.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"index", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int Index
    {
      get { return _index; }
      set { _index = value; }
    }
    private string _unitDefId = "";
    /// <summary>
    /// An empty id is also omitted and reads back as the empty string.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"unit_def_id", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string UnitDefId
    {
      get { return _unitDefId; }
      set { _unitDefId = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
