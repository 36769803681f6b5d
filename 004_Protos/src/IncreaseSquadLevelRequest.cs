/*
 * Asks for the squad level to rise by LevelDelta. Its default is 1, set both in the field
 * initializer and in DefaultValue.
 */
namespace Protos
{
  /// <summary>
  /// Raises the squad level by the given number of levels.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"IncreaseSquadLevelRequest")]
  public class IncreaseSquadLevelRequest : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// Because the default is 1, a delta of 1 is left off the wire and still reads back as 1. A
    /// delta of 3 is sent as bytes 0x08 0x03.
    /// </summary>
    private int _levelDelta = 1;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"level_delta", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(1)]
    public int LevelDelta
    {
      get { return _levelDelta; }
      set { _levelDelta = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
