/*
 * Declares ConsumeProgressionTable, a protobuf-net message with three optional int32 fields
 * (Index, Min and Max) and an optional Description string. Each field uses a nullable backing
 * value, so a stored zero stays distinct from an unset one. The Specified, ShouldSerialize and
 * Reset members expose that presence to the serializer, and unknown fields are kept in an
 * extension object.
 */
namespace Protos {
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ConsumeProgressionTable")]
  public partial class ConsumeProgressionTable : global::ProtoBuf.IExtensible
  {
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"Index", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int Index
    {
      // Returns 0 when unset. Check IndexSpecified to tell a stored 0 from a missing value.
      get { return __pbn__Index ?? default(int); }
      set { __pbn__Index = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool IndexSpecified
    {
      get { return __pbn__Index != null; }
      // Example: with nothing stored, setting true stores 0. With 5 stored, setting false clears
      // it. Any other assignment leaves the value unchanged.
      set { if (value == (__pbn__Index == null)) __pbn__Index = value ? this.Index : (int?)null; }
    }
    private bool ShouldSerializeIndex()  { return IndexSpecified; }
    private void ResetIndex()  { IndexSpecified = false; }

    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"Min", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int Min
    {
      get { return __pbn__Min ?? default(int); }
      set { __pbn__Min = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool MinSpecified
    {
      get { return __pbn__Min != null; }
      set { if (value == (__pbn__Min == null)) __pbn__Min = value ? this.Min : (int?)null; }
    }
    private bool ShouldSerializeMin()  { return MinSpecified; }
    private void ResetMin()  { MinSpecified = false; }

    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"Max", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int Max
    {
      // Same fallback as Index and Min: 0 when unset, with MaxSpecified telling the two cases
      // apart.
      get { return __pbn__Max ?? default(int); }
      set { __pbn__Max = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool MaxSpecified
    {
      get { return __pbn__Max != null; }
      set { if (value == (__pbn__Max == null)) __pbn__Max = value ? this.Max : (int?)null; }
    }
    private bool ShouldSerializeMax()  { return MaxSpecified; }
    private void ResetMax()  { MaxSpecified = false; }

    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"Description", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(@"")]
    public string Description
    {
      // Falls back to an empty string instead of null.
      get { return __pbn__Description ?? @""; }
      set { __pbn__Description = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool DescriptionSpecified
    {
      get { return __pbn__Description != null; }
      set { if (value == (__pbn__Description == null)) __pbn__Description = value ? this.Description : (string)null; }
    }
    private bool ShouldSerializeDescription()  { return DescriptionSpecified; }
    private void ResetDescription()  { DescriptionSpecified = false; }

    private int? __pbn__Index;
    private int? __pbn__Min;
    private int? __pbn__Max;
    private string __pbn__Description;
    /// <summary>
    /// Holds fields not declared in this class, kept from the wire.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

}
