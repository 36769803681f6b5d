namespace Protos
{
  /// <summary>
  /// Removes all units from the player's roster (a test command).
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PurgeRosterRequest")]
  public class PurgeRosterRequest : global::ProtoBuf.IExtensible
  {
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
