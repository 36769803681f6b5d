/*
 * Reports the result of a sale as a required GearResponseCode, plus the string GearSold and the
 * int AmountGained.
 */
namespace Protos
{
  /// <summary>
  /// Result of selling gear and the gold it gave.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"SellGearResponse")]
  public class SellGearResponse : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// IsRequired = true makes protobuf-net write this code on every serialization, even at the
    /// enum's zero value; with no initializer the field starts at that zero value.
    /// </summary>
    private Protos.GearResponseCode _responseCode;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"response_code", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public Protos.GearResponseCode ResponseCode
    {
      get { return _responseCode; }
      set { _responseCode = value; }
    }
    /// <summary>
    /// GearSold and AmountGained are skipped while empty and 0, so a reply can carry just the code
    /// and read back with an empty string and 0.
    /// </summary>
    private string _gearSold = "";
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"gear_sold", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string GearSold
    {
      get { return _gearSold; }
      set { _gearSold = value; }
    }
    private int _amountGained = default(int);
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"amount_gained", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int AmountGained
    {
      get { return _amountGained; }
      set { _amountGained = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
