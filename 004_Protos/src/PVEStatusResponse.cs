/*
 * Carries the same two members under the same tags as PVEStatus, map statuses at tag 1 and the
 * current map step at tag 2, so the bytes of one decode as the other.
 */
namespace Protos
{
  /// <summary>
  /// The player's progress on all PVE maps.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PVEStatusResponse")]
  public class PVEStatusResponse : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// Getter-only list; protobuf-net adds each decoded MapStatus to it, so decoding into an object
    /// that already holds entries appends rather than replaces.
    /// </summary>
    private readonly global::System.Collections.Generic.List<Protos.MapStatus> _mapStatus = new global::System.Collections.Generic.List<Protos.MapStatus>();
    [global::ProtoBuf.ProtoMember(1, Name=@"map_status", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<Protos.MapStatus> MapStatus
    {
      get { return _mapStatus; }
    }
    /// <summary>
    /// Negative steps are allowed but take ten bytes for the value, since int varints in
    /// TwosComplement are sign-extended to 64 bits.
    /// </summary>
    private int _currentMapStep = default(int);
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"current_map_step", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int CurrentMapStep
    {
      get { return _currentMapStep; }
      set { _currentMapStep = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
