namespace Protos
{
  /// <summary>
  /// Saves the player's squads.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"UpdateSquadRequest")]
  public class UpdateSquadRequest : global::ProtoBuf.IExtensible
  {
    private readonly global::System.Collections.Generic.List<Protos.Squad> _squad = new global::System.Collections.Generic.List<Protos.Squad>();
    /// <summary>
    /// The player's squads as they are to be kept, each with its squad index.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, Name=@"squad", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<Protos.Squad> Squad
    {
      get { return _squad; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
