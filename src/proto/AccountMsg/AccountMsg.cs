#pragma warning disable CS1591, CS0612, CS3021, IDE1006
namespace proto.AccountMsg
{

  /// <summary>
  /// The contract Name is only the message name in schema terms. The bytes carry field numbers, not
  /// names, so renaming a property leaves the wire format alone, while changing any ProtoMember
  /// number breaks compatibility with existing data.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"AccountRegisterReq")]
  public class AccountRegisterReq : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// protobuf-net creates instances through this parameterless constructor when reading, so the
    /// field initializers below decide the value of any field that is absent from the input.
    /// </summary>
    public AccountRegisterReq() {}
    
    private string _userName = "";
    /// <summary>
    /// Field 1 is written as a length-prefixed UTF-8 string after key byte 0x0A, which is (1
    /// &lt;&lt; 3) | 2. An empty string equals the DefaultValue and is not written, so the receiver
    /// cannot tell an empty name from one never set.
    /// </summary>
    [global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = false, Name=@"userName", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string userName
    {
      get { return _userName; }
      set { _userName = value; }
    }
    private string _password = "";
    /// <summary>
    /// Field 2 uses the same string encoding under key 0x12, which is (2 &lt;&lt; 3) | 2, and the
    /// empty-string default is omitted in the same way.
    /// </summary>
    [global::ProtoBuf.ProtoMemberAttribute(2, IsRequired = false, Name=@"password", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string password
    {
      get { return _password; }
      set { _password = value; }
    }
    private string _clientRandCode = "";
    /// <summary>
    /// The numbers declared in this class are 1, 2 and 4, and 3 is not declared. A field 3 arriving
    /// on the wire binds to no property and goes to the extension store below.
    /// </summary>
    [global::ProtoBuf.ProtoMemberAttribute(4, IsRequired = false, Name=@"clientRandCode", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string clientRandCode
    {
      get { return _clientRandCode; }
      set { _clientRandCode = value; }
    }
    /// <summary>
    /// Holds wire fields that match no declared member, so they can be written back out unchanged
    /// when the instance is serialized again.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    /// <summary>
    /// Explicit interface member that gives protobuf-net the store. The store is created on first
    /// use only when createIfMissing is true, so a message without unknown fields never allocates
    /// one.
    /// </summary>
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }
  
  /// <summary>
  /// Response for registration: an int result under field 1 and a string accountID under field 2.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"AccountRegisterRes")]
  public class AccountRegisterRes : global::ProtoBuf.IExtensible
  {
    public AccountRegisterRes() {}
    
    private int _result = default(int);
    /// <summary>
    /// TwosComplement writes the int as a plain varint. A result of 1 becomes key 0x08 followed by
    /// 0x01, while a negative value such as -1 is sign-extended to 64 bits and takes ten bytes. A
    /// result of 0 equals the default and is omitted, so it reads back as 0 either way.
    /// </summary>
    [global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = false, Name=@"result", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int result
    {
      get { return _result; }
      set { _result = value; }
    }
    private string _accountID = "";
    [global::ProtoBuf.ProtoMemberAttribute(2, IsRequired = false, Name=@"accountID", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string accountID
    {
      get { return _accountID; }
      set { _accountID = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }
  
  /// <summary>
  /// Uses the same property names as AccountRegisterReq but different numbers: accountID takes 1,
  /// userName 2 and password 3, and only clientRandCode keeps 4. The bytes of one class therefore
  /// do not decode correctly as the other.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"AccountLoginReq")]
  public class AccountLoginReq : global::ProtoBuf.IExtensible
  {
    public AccountLoginReq() {}
    
    private string _accountID = "";
    [global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = false, Name=@"accountID", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string accountID
    {
      get { return _accountID; }
      set { _accountID = value; }
    }
    private string _userName = "";
    [global::ProtoBuf.ProtoMemberAttribute(2, IsRequired = false, Name=@"userName", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string userName
    {
      get { return _userName; }
      set { _userName = value; }
    }
    private string _password = "";
    [global::ProtoBuf.ProtoMemberAttribute(3, IsRequired = false, Name=@"password", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string password
    {
      get { return _password; }
      set { _password = value; }
    }
    private string _clientRandCode = "";
    [global::ProtoBuf.ProtoMemberAttribute(4, IsRequired = false, Name=@"clientRandCode", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string clientRandCode
    {
      get { return _clientRandCode; }
      set { _clientRandCode = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }
  
  /// <summary>
  /// Login response: result, accountID and sessionID as scalars under 1, 2 and 4, plus a repeated
  /// int list under 3.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"AccountLoginRes")]
  public class AccountLoginRes : global::ProtoBuf.IExtensible
  {
    public AccountLoginRes() {}
    
    private int _result = default(int);
    [global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = false, Name=@"result", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int result
    {
      get { return _result; }
      set { _result = value; }
    }
    private string _accountID = "";
    [global::ProtoBuf.ProtoMemberAttribute(2, IsRequired = false, Name=@"accountID", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string accountID
    {
      get { return _accountID; }
      set { _accountID = value; }
    }
    private readonly global::System.Collections.Generic.List<int> _serverList = new global::System.Collections.Generic.List<int>();
    /// <summary>
    /// Repeated field 3 with a getter only. protobuf-net adds decoded items to this existing list
    /// rather than replacing it, so reading into an instance that already has entries appends to
    /// them. No IsPacked is set, so each int is written with its own key 0x18, and an empty list
    /// writes nothing at all.
    /// </summary>
    [global::ProtoBuf.ProtoMemberAttribute(3, Name = @"serverList", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public global::System.Collections.Generic.List<int> serverList
    {
      get { return _serverList; }
    }

    private string _sessionID = "";
    /// <summary>
    /// String field 4, key 0x22. An empty sessionID is omitted like the other string defaults.
    /// </summary>
    [global::ProtoBuf.ProtoMemberAttribute(4, IsRequired = false, Name=@"sessionID", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string sessionID
    {
      get { return _sessionID; }
      set { _sessionID = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }
  
  /// <summary>
  /// Request carrying only accountID as field 1. A default instance serializes to zero bytes.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"AccountDataReq")]
  public class AccountDataReq : global::ProtoBuf.IExtensible
  {
    public AccountDataReq() {}
    
    private string _accountID = "";
    [global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = false, Name=@"accountID", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string accountID
    {
      get { return _accountID; }
      set { _accountID = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }
  
  /// <summary>
  /// Account data response: result under 1 and nine further fields numbered 2 to 10 without gaps.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"AccountDataRes")]
  public class AccountDataRes : global::ProtoBuf.IExtensible
  {
    public AccountDataRes() {}
    
    private int _result = default(int);
    [global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = false, Name=@"result", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int result
    {
      get { return _result; }
      set { _result = value; }
    }
    private string _accountID = "";
    [global::ProtoBuf.ProtoMemberAttribute(2, IsRequired = false, Name=@"accountID", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string accountID
    {
      get { return _accountID; }
      set { _accountID = value; }
    }
    private int _diamonds = default(int);
    /// <summary>
    /// Fields 3 to 8 are all int varints. Each equal to 0 is skipped, so a fresh account with every
    /// counter at 0 sends only the fields that are not 0.
    /// </summary>
    [global::ProtoBuf.ProtoMemberAttribute(3, IsRequired = false, Name=@"diamonds", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int diamonds
    {
      get { return _diamonds; }
      set { _diamonds = value; }
    }
    private int _vipLevel = default(int);
    [global::ProtoBuf.ProtoMemberAttribute(4, IsRequired = false, Name=@"vipLevel", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int vipLevel
    {
      get { return _vipLevel; }
      set { _vipLevel = value; }
    }
    private int _payCount = default(int);
    [global::ProtoBuf.ProtoMemberAttribute(5, IsRequired = false, Name=@"payCount", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int payCount
    {
      get { return _payCount; }
      set { _payCount = value; }
    }
    private int _lastJumpID = default(int);
    [global::ProtoBuf.ProtoMemberAttribute(6, IsRequired = false, Name=@"lastJumpID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int lastJumpID
    {
      get { return _lastJumpID; }
      set { _lastJumpID = value; }
    }
    private int _lastWaitTime = default(int);
    [global::ProtoBuf.ProtoMemberAttribute(7, IsRequired = false, Name=@"lastWaitTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int lastWaitTime
    {
      get { return _lastWaitTime; }
      set { _lastWaitTime = value; }
    }
    private int _loginTimes = default(int);
    [global::ProtoBuf.ProtoMemberAttribute(8, IsRequired = false, Name=@"loginTimes", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int loginTimes
    {
      get { return _loginTimes; }
      set { _loginTimes = value; }
    }
    private float _payMoneyCount = default(float);
    /// <summary>
    /// FixedSize writes the float as four raw little-endian IEEE 754 bytes after key 0x4D, which is
    /// (9 &lt;&lt; 3) | 5, whatever its size. A value of 0 matches the default and is omitted.
    /// </summary>
    [global::ProtoBuf.ProtoMemberAttribute(9, IsRequired = false, Name=@"payMoneyCount", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
    [global::System.ComponentModel.DefaultValue(default(float))]
    public float payMoneyCount
    {
      get { return _payMoneyCount; }
      set { _payMoneyCount = value; }
    }
    private string _activeSale = "";
    /// <summary>
    /// String field 10, the highest number in the file. Its key still fits in one byte, 0x52,
    /// because keys stay single-byte up to field 15.
    /// </summary>
    [global::ProtoBuf.ProtoMemberAttribute(10, IsRequired = false, Name=@"activeSale", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string activeSale
    {
      get { return _activeSale; }
      set { _activeSale = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }
  
  /// <summary>
  /// Server time request: a 64-bit ReqTime under field 1 and accountID under field 2.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"ServerTimeReq")]
  public class ServerTimeReq : global::ProtoBuf.IExtensible
  {
    public ServerTimeReq() {}
    
    private long _ReqTime = default(long);
    /// <summary>
    /// A long written as a varint. Values up to 127 take one byte after the key, any negative value
    /// takes ten, and 0 is the default and is left out.
    /// </summary>
    [global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = false, Name=@"ReqTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(long))]
    public long ReqTime
    {
      get { return _ReqTime; }
      set { _ReqTime = value; }
    }
    private string _accountID = "";
    [global::ProtoBuf.ProtoMemberAttribute(2, IsRequired = false, Name=@"accountID", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string accountID
    {
      get { return _accountID; }
      set { _accountID = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }
  
  /// <summary>
  /// Uses the same field number, 1, and the same long type for ReqTime as ServerTimeReq, and adds
  /// serverTime as long field 2.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"ServerTimeResult")]
  public class ServerTimeResult : global::ProtoBuf.IExtensible
  {
    public ServerTimeResult() {}
    
    private long _ReqTime = default(long);
    [global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = false, Name=@"ReqTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(long))]
    public long ReqTime
    {
      get { return _ReqTime; }
      set { _ReqTime = value; }
    }
    private long _serverTime = default(long);
    /// <summary>
    /// Same varint encoding as ReqTime. A serverTime of 0 is omitted and reads back as 0.
    /// </summary>
    [global::ProtoBuf.ProtoMemberAttribute(2, IsRequired = false, Name=@"serverTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(long))]
    public long serverTime
    {
      get { return _serverTime; }
      set { _serverTime = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }
  
}
#pragma warning restore CS1591, CS0612, CS3021, IDE1006
