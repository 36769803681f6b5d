/*
 * Describes a manifest as a version int plus a list of records, each record holding a name, its
 * own version, a size, a shared flag and a rank int, all as protobuf-net contracts. Every scalar
 * member is optional with a default of "", 0 or false, which is omitted on write and restored on
 * read, so an empty stream yields version 0 and no records. The records list keeps wire order, and
 * nothing here sorts it, removes duplicate names or indexes it by Name.
 */
#pragma warning disable 1591, 0612, 3021
namespace Protos {
  #region Messages
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"RawAssetManifest")]
  public partial class RawAssetManifest : global::ProtoBuf.IExtensible {
    public RawAssetManifest() {}
    
    private int _version = default(int);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"version", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int Version {
      get { return _version; }
      set { _version = value; }
    }

    /// <summary>
    /// Readonly list that protobuf-net fills in place. Each record on tag 2 is appended, so two
    /// records with the same Name both remain.
    /// </summary>
    private readonly global::System.Collections.Generic.List<global::Protos.RawAssetManifestRecord> _records = new global::System.Collections.Generic.List<global::Protos.RawAssetManifestRecord>();
    [global::ProtoBuf.ProtoMember(2, Name=@"records", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<global::Protos.RawAssetManifestRecord> Records {
      get { return _records; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"RawAssetManifestRecord")]
  public partial class RawAssetManifestRecord : global::ProtoBuf.IExtensible {
    public RawAssetManifestRecord() {}
    
    private string _name = "";
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"name", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string Name {
      get { return _name; }
      set { _name = value; }
    }

    private int _version = default(int);
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"version", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int Version {
      get { return _version; }
      set { _version = value; }
    }

    /// <summary>
    /// Size is a 32-bit int, so it holds at most 2,147,483,647, and a negative value would take ten
    /// bytes under TwosComplement.
    /// </summary>
    private int _size = default(int);
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"size", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int Size {
      get { return _size; }
      set { _size = value; }
    }

    private bool _shared = default(bool);
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"shared", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(default(bool))]
    public bool Shared {
      get { return _shared; }
      set { _shared = value; }
    }

    /// <summary>
    /// Inside this class Rank is this int property on tag 5, unrelated to the Protos.Rank message
    /// type.
    /// </summary>
    private int _rank = default(int);
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"rank", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int Rank {
      get { return _rank; }
      set { _rank = value; }
    }

    /// <summary>
    /// Unknown tags from the input are kept here and written back, as with the other contracts in
    /// these files.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  #endregion
}

#pragma warning restore 1591, 0612, 3021
