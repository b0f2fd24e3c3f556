/*
 * Message classes for account traffic, serialized with protobuf-net: one pair of classes carries
 * an account identifier and an account info result, one carries a payment result with diamond
 * counts, and one carries a single account identifier. Each class binds its properties to fixed
 * field numbers through ProtoMember, and these numbers, not the property names, are what goes on
 * the wire. Each class also keeps an extension object, so fields it does not know survive a read
 * followed by a write. No class checks its values or refers to another class.
 */
namespace proto.AccountMsg
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"AccountInfoReq")]
  public partial class AccountInfoReq : global::ProtoBuf.IExtensible
  {
    private string _accountID = "";
    /// <summary>
    /// Field number 1 is the wire identity. Renaming the property is harmless, but changing the
    /// number breaks peers still using 1. Because the member is not required and declares a
    /// DefaultValue, a value equal to that default is not written, and a missing field reads back
    /// as the initializer's value.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"accountID", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string accountID
    {
      get { return _accountID; }
      set { _accountID = value; }
    }
    /// <summary>
    /// Created lazily by GetExtensionObject when createIfMissing is true. It holds fields from
    /// unknown numbers found while reading, so they can be written back out.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"AccountInfoRes")]
  public partial class AccountInfoRes : global::ProtoBuf.IExtensible
  {
    private int _result = default(int);
    /// <summary>
    /// TwosComplement is a plain varint, so a small non-negative result takes one byte and any
    /// negative result takes ten.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"result", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int result
    {
      get { return _result; }
      set { _result = value; }
    }
    private int _accountID = default(int);
    /// <summary>
    /// Unlike the string accountID in AccountInfoReq and ReportChiftReq, this one is an int, so the
    /// value cannot be assigned across without a conversion.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"accountID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int accountID
    {
      get { return _accountID; }
      set { _accountID = value; }
    }
    /// <summary>
    /// The list is readonly and has no setter, so protobuf-net fills it by adding to this instance,
    /// and it is never null. The member is not packed, so each element is written as its own tagged
    /// varint, and an empty list writes nothing.
    /// </summary>
    private readonly global::System.Collections.Generic.List<int> _serverList = new global::System.Collections.Generic.List<int>();
    [global::ProtoBuf.ProtoMember(3, Name=@"serverList", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public global::System.Collections.Generic.List<int> serverList
    {
      get { return _serverList; }
    }
  
    private string _sessionID = "";
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"sessionID", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string sessionID
    {
      get { return _sessionID; }
      set { _sessionID = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"AccountPayRes")]
  public partial class AccountPayRes : global::ProtoBuf.IExtensible
  {
    private int _result = default(int);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"result", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int result
    {
      get { return _result; }
      set { _result = value; }
    }
    private int _addDiamonds = default(int);
    /// <summary>
    /// addDiamonds, diamonds and payCount are independent ints. The class enforces no relation
    /// between them, such as a total matching a sum.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"addDiamonds", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int addDiamonds
    {
      get { return _addDiamonds; }
      set { _addDiamonds = value; }
    }
    private int _diamonds = default(int);
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"diamonds", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int diamonds
    {
      get { return _diamonds; }
      set { _diamonds = value; }
    }
    private int _payCount = default(int);
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"payCount", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int payCount
    {
      get { return _payCount; }
      set { _payCount = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
 
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ReportChiftReq")]
  public partial class ReportChiftReq : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// Same layout as AccountInfoReq, with field 1 as a string. The same bytes decode as either
    /// class, so the payload alone does not show which message was sent.
    /// </summary>
    private string _accountID = "";
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"accountID", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string accountID
    {
      get { return _accountID; }
      set { _accountID = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
    
}
