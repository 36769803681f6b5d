/*
 * Declares three message classes used by GameSerializer. GalleryEntry has a string Id, three
 * boolean flags and a string Type. GameChanger has an int32 Type and a string Value.
 * GameChangerEffect has a string Type, two repeated target-id lists, an int32 EffectValue and a
 * description. Optional fields keep nullable backing values, so an in-memory object can tell
 * "unset" from "set to the default"; the Specified, ShouldSerialize and Reset members expose this.
 * Each class stores unknown fields in an extension object so they can be written out again.
 */
namespace Protos {
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"GalleryEntry")]
  public partial class GalleryEntry : global::ProtoBuf.IExtensible
  {
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"Id", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(default(string))]
    public string Id
    {
      // Unlike the empty-string fallbacks elsewhere, Id returns null when unset, so callers must
      // handle null.
      get { return __pbn__Id ?? default(string); }
      set { __pbn__Id = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool IdSpecified
    {
      get { return __pbn__Id != null; }
      set { if (value == (__pbn__Id == null)) __pbn__Id = value ? this.Id : (string)null; }
    }
    private bool ShouldSerializeId()  { return IdSpecified; }
    private void ResetId()  { IdSpecified = false; }

    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"Owned", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(default(bool))]
    public bool Owned
    {
      // Returns false both when unset and when false was stored; OwnedSpecified tells the two
      // apart.
      get { return __pbn__Owned ?? default(bool); }
      set { __pbn__Owned = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool OwnedSpecified
    {
      get { return __pbn__Owned != null; }
      // Only toggles presence. Setting true on an unset flag stores false, and setting false on a
      // stored flag clears it.
      set { if (value == (__pbn__Owned == null)) __pbn__Owned = value ? this.Owned : (bool?)null; }
    }
    private bool ShouldSerializeOwned()  { return OwnedSpecified; }
    private void ResetOwned()  { OwnedSpecified = false; }

    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"Fought", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(default(bool))]
    public bool Fought
    {
      get { return __pbn__Fought ?? default(bool); }
      set { __pbn__Fought = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool FoughtSpecified
    {
      get { return __pbn__Fought != null; }
      set { if (value == (__pbn__Fought == null)) __pbn__Fought = value ? this.Fought : (bool?)null; }
    }
    private bool ShouldSerializeFought()  { return FoughtSpecified; }
    private void ResetFought()  { FoughtSpecified = false; }

    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"Defeated", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(default(bool))]
    public bool Defeated
    {
      // The same nullable pattern applies to Fought and Defeated: false when unset, with the
      // matching Specified flag for presence.
      get { return __pbn__Defeated ?? default(bool); }
      set { __pbn__Defeated = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool DefeatedSpecified
    {
      get { return __pbn__Defeated != null; }
      set { if (value == (__pbn__Defeated == null)) __pbn__Defeated = value ? this.Defeated : (bool?)null; }
    }
    private bool ShouldSerializeDefeated()  { return DefeatedSpecified; }
    private void ResetDefeated()  { DefeatedSpecified = false; }

    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"Type", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(default(string))]
    public string Type
    {
      // Like Id, this is null when unset.
      get { return __pbn__Type ?? default(string); }
      set { __pbn__Type = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool TypeSpecified
    {
      get { return __pbn__Type != null; }
      set { if (value == (__pbn__Type == null)) __pbn__Type = value ? this.Type : (string)null; }
    }
    private bool ShouldSerializeType()  { return TypeSpecified; }
    private void ResetType()  { TypeSpecified = false; }

    /// <summary>
    /// All five start as null. GameSerializer's GalleryEntry reader assigns them through the public
    /// setters, so every boolean seen on the wire, and every non-null string, becomes Specified.
    /// </summary>
    private string __pbn__Id;
    private bool? __pbn__Owned;
    private bool? __pbn__Fought;
    private bool? __pbn__Defeated;
    private string __pbn__Type;
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"GameChanger")]
  public partial class GameChanger : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// GameSerializer writes Type as a varint only when it is non-zero, so a stored 0 is not sent
    /// and reads back as unset.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"Type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int Type
    {
      get { return __pbn__Type ?? default(int); }
      set { __pbn__Type = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool TypeSpecified
    {
      get { return __pbn__Type != null; }
      set { if (value == (__pbn__Type == null)) __pbn__Type = value ? this.Type : (int?)null; }
    }
    private bool ShouldSerializeType()  { return TypeSpecified; }
    private void ResetType()  { TypeSpecified = false; }

    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"Value", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(@"")]
    public string Value
    {
      // Falls back to an empty string. GameSerializer skips empty values when writing, so an empty
      // Value is never sent.
      get { return __pbn__Value ?? @""; }
      set { __pbn__Value = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool ValueSpecified
    {
      get { return __pbn__Value != null; }
      set { if (value == (__pbn__Value == null)) __pbn__Value = value ? this.Value : (string)null; }
    }
    private bool ShouldSerializeValue()  { return ValueSpecified; }
    private void ResetValue()  { ValueSpecified = false; }

    private int? __pbn__Type;
    private string __pbn__Value;
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"GameChangerEffect")]
  public partial class GameChangerEffect : global::ProtoBuf.IExtensible
  {
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"Type", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(default(string))]
    public string Type
    {
      // Null when unset, like GalleryEntry's strings.
      get { return __pbn__Type ?? default(string); }
      set { __pbn__Type = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool TypeSpecified
    {
      get { return __pbn__Type != null; }
      set { if (value == (__pbn__Type == null)) __pbn__Type = value ? this.Type : (string)null; }
    }
    private bool ShouldSerializeType()  { return TypeSpecified; }
    private void ResetType()  { TypeSpecified = false; }

    /// <summary>
    /// Both target lists are created with the instance and are never replaced. GameSerializer's
    /// reader appends to them, so reading into an existing effect adds to its targets.
    /// </summary>
    private readonly global::System.Collections.Generic.List<string> _PlayerItemTargetId = new global::System.Collections.Generic.List<string>();
    [global::ProtoBuf.ProtoMember(2, Name=@"PlayerItemTargetId", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<string> PlayerItemTargetId
    {
      get { return _PlayerItemTargetId; }
    }

    private readonly global::System.Collections.Generic.List<string> _EnemyItemTargetId = new global::System.Collections.Generic.List<string>();
    [global::ProtoBuf.ProtoMember(3, Name=@"EnemyItemTargetId", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<string> EnemyItemTargetId
    {
      get { return _EnemyItemTargetId; }
    }

    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"EffectValue", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int EffectValue
    {
      // Returns 0 when unset. A stored 0 is also left out on write, so after a round trip it reads
      // back as unset.
      get { return __pbn__EffectValue ?? default(int); }
      set { __pbn__EffectValue = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool EffectValueSpecified
    {
      get { return __pbn__EffectValue != null; }
      set { if (value == (__pbn__EffectValue == null)) __pbn__EffectValue = value ? this.EffectValue : (int?)null; }
    }
    private bool ShouldSerializeEffectValue()  { return EffectValueSpecified; }
    private void ResetEffectValue()  { EffectValueSpecified = false; }

    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"EffectValueDescription", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(@"")]
    public string EffectValueDescription
    {
      // Falls back to an empty string, and GameSerializer writes it only when non-empty.
      get { return __pbn__EffectValueDescription ?? @""; }
      set { __pbn__EffectValueDescription = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool EffectValueDescriptionSpecified
    {
      get { return __pbn__EffectValueDescription != null; }
      set { if (value == (__pbn__EffectValueDescription == null)) __pbn__EffectValueDescription = value ? this.EffectValueDescription : (string)null; }
    }
    private bool ShouldSerializeEffectValueDescription()  { return EffectValueDescriptionSpecified; }
    private void ResetEffectValueDescription()  { EffectValueDescriptionSpecified = false; }

    /// <summary>
    /// A null backing value means the field is unset; the lists need no such field because they are
    /// always present.
    /// </summary>
    private string __pbn__Type;
    private int? __pbn__EffectValue;
    private string __pbn__EffectValueDescription;
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

}
