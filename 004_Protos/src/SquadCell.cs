/*
 * Places one unit, by string id, at an integer x/y position inside a Squad's cell list. All three
 * fields fall back to "" or 0 when they are absent from the message.
 */
namespace Protos
{
  /// <summary>
  /// One unit placed in a squad cell.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"SquadCell")]
  public class SquadCell : global::ProtoBuf.IExtensible
  {
    private string _unitId = "";
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"unit_id", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string UnitId
    {
      get { return _unitId; }
      set { _unitId = value; }
    }
    /// <summary>
    /// Because 0 is the DefaultValue, a cell at x = 0 writes no field 2 and still reads back as 0,
    /// so the position survives a round trip. The same holds for y.
    /// </summary>
    private int _x = default(int);
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"x", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int X
    {
      get { return _x; }
      set { _x = value; }
    }
    /// <summary>
    /// Coordinates are signed varints; a negative y such as -1 costs ten bytes, while values from 0
    /// to 127 fit in one.
    /// </summary>
    private int _y = default(int);
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"y", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int Y
    {
      get { return _y; }
      set { _y = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
