/*
 * Defines the protobuf-net envelope contracts. RootMessage wraps an inner payload as raw bytes,
 * alongside integer command, module and pack numbers and two flags, and GroupMessage batches
 * RootMessage instances into one repeated field. ErrorResponse, CommonResult and
 * PackSendSuccessData are small result contracts. The classes only store values: protobuf-net
 * reads and writes them from the attributes, and nothing here unpacks, decompresses or decrypts
 * msgData.
 */
#pragma warning disable CS1591, CS0612, CS3021, IDE1006
namespace proto.RootMsg
{

  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"RootMessage")]
  public class RootMessage : global::ProtoBuf.IExtensible
  {
    public RootMessage() {}
    
    private int _cmdId;
    /// <summary>
    /// cmdId is the only member marked IsRequired = true and has no DefaultValue. It is written on
    /// every serialize even when 0, costing key 0x08 plus one byte 0x00.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"cmdId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int cmdId
    {
      get { return _cmdId; }
      set { _cmdId = value; }
    }
    private int _moduleId = default(int);
    /// <summary>
    /// moduleId is optional, so 0 is omitted and reads back as 0.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"moduleId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int moduleId
    {
      get { return _moduleId; }
      set { _moduleId = value; }
    }
    private byte[] _msgData = null;
    /// <summary>
    /// Raw payload bytes, written length-prefixed under key 0x1A, which is (3 &lt;&lt; 3) | 2. A
    /// null array is the default and is not written. The setter stores the reference without
    /// copying, so changing the array after assignment changes what gets serialized.
    /// </summary>
    [global::ProtoBuf.ProtoMemberAttribute(3, IsRequired = false, Name=@"msgData", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public byte[] msgData
    {
      get { return _msgData; }
      set { _msgData = value; }
    }
    private int _packID = default(int);
    /// <summary>
    /// Int varint field 4. A 0 packID is left out.
    /// </summary>
    [global::ProtoBuf.ProtoMemberAttribute(4, IsRequired = false, Name=@"packID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int packID
    {
      get { return _packID; }
      set { _packID = value; }
    }
    private bool _isZip = default(bool);
    /// <summary>
    /// Bools go out as a varint 0 or 1, and false is the default and is omitted. Both flags are
    /// only stored here; nothing in this class acts on them.
    /// </summary>
    [global::ProtoBuf.ProtoMemberAttribute(5, IsRequired = false, Name=@"isZip", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(default(bool))]
    public bool isZip
    {
      get { return _isZip; }
      set { _isZip = value; }
    }
    private bool _isEncrypt = default(bool);
    [global::ProtoBuf.ProtoMemberAttribute(6, IsRequired = false, Name=@"isEncrypt", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(default(bool))]
    public bool isEncrypt
    {
      get { return _isEncrypt; }
      set { _isEncrypt = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }

  /// <summary>
  /// A batch of RootMessage instances carried in one contract.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"GroupMessage")]
  public class GroupMessage : global::ProtoBuf.IExtensible
  {
    public GroupMessage() {}
    
    private readonly global::System.Collections.Generic.List<RootMessage> _message = new global::System.Collections.Generic.List<RootMessage>();
    /// <summary>
    /// Each RootMessage is written as its own length-delimited entry under key 0x0A, in list order.
    /// The read-only list is filled in place on read, so wire order becomes list order, and an
    /// empty list serializes to zero bytes.
    /// </summary>
    [global::ProtoBuf.ProtoMemberAttribute(1, Name = @"message", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<RootMessage> message
    {
      get { return _message; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }
  
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"ErrorResponse")]
  public class ErrorResponse : global::ProtoBuf.IExtensible
  {
    public ErrorResponse() {}
    
    /// <summary>
    /// The only field is an int result under number 1. A result of 0 is omitted, so an
    /// ErrorResponse holding 0 serializes to zero bytes.
    /// </summary>
    private int _result = default(int);
    [global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = false, Name = @"result", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int result
    {
      get { return _result; }
      set { _result = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }
  
  /// <summary>
  /// Pairs an int result under field 1 with a string result under field 2. Both defaults, 0 and the
  /// empty string, are omitted.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"CommonResult")]
  public class CommonResult : global::ProtoBuf.IExtensible
  {
    public CommonResult() {}
    
    private int _intResult = default(int);
    [global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = false, Name=@"intResult", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int intResult
    {
      get { return _intResult; }
      set { _intResult = value; }
    }
    private string _strResult = "";
    [global::ProtoBuf.ProtoMemberAttribute(2, IsRequired = false, Name=@"strResult", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string strResult
    {
      get { return _strResult; }
      set { _strResult = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }
  
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"PackSendSuccessData")]
  public class PackSendSuccessData : global::ProtoBuf.IExtensible
  {
    public PackSendSuccessData() {}
    
    private int _packID = default(int);
    /// <summary>
    /// packID is field 1 here, whereas RootMessage carries packID as field 4. The name matches but
    /// the number differs.
    /// </summary>
    [global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = false, Name=@"packID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int packID
    {
      get { return _packID; }
      set { _packID = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }
  
}
#pragma warning restore CS1591, CS0612, CS3021, IDE1006
