/*
 * Pairs a slot index with a roster unit id for a fortify request, while the reply's slots name a
 * unit definition instead.
 */
namespace Protos
{
  /// <summary>
  /// A unit of the roster to be placed in one fortify slot.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"FortifySlotInput")]
  public class FortifySlotInput : global::ProtoBuf.IExtensible
  {
    private int _index = default(int);
    /// <summary>
    /// As in FortifySlot, index 0 is not written and reads back as 0, the same as an index that was
    /// never sent.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"index", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int Index
    {
      get { return _index; }
      set { _index = value; }
    }
    private string _unitId = "";
    /// <summary>
    /// An empty unit id is omitted as well and reads back as the empty string.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"unit_id", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string UnitId
    {
      get { return _unitId; }
      set { _unitId = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
