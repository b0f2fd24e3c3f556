/*
 * Defines protobuf-net contracts for three request/response pairs named begin, end and clear. The
 * three request classes share one numbering: accountID 1, delayTime 2, beginTime 3, serverTime 4
 * and jumpID 5, with jumpIndex 6 in the begin and end requests only. The begin and end requests
 * match field for field, as do the begin and end responses, so their bytes alone cannot tell them
 * apart and the message kind has to be known outside these bodies. All time fields here are 32-bit
 * ints, unlike the long ReqTime and serverTime in the account messages.
 */
#pragma warning disable CS1591, CS0612, CS3021, IDE1006
namespace proto.StoryMsg
{

  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"DelayBeginReq")]
  public class DelayBeginReq : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// protobuf-net uses this constructor when reading, so every field not present in the bytes
    /// keeps the initializer value.
    /// </summary>
    public DelayBeginReq() {}
    
    private string _accountID = "";
    /// <summary>
    /// String field 1, key 0x0A. An empty accountID is omitted.
    /// </summary>
    [global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = false, Name=@"accountID", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string accountID
    {
      get { return _accountID; }
      set { _accountID = value; }
    }
    private int _delayTime = default(int);
    /// <summary>
    /// delayTime, beginTime and serverTime are 32-bit int varints. Values from 0 to 127 take one
    /// byte after the key, 128 to 16383 take two, negatives take ten, and 0 is omitted.
    /// </summary>
    [global::ProtoBuf.ProtoMemberAttribute(2, IsRequired = false, Name=@"delayTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int delayTime
    {
      get { return _delayTime; }
      set { _delayTime = value; }
    }
    private int _beginTime = default(int);
    [global::ProtoBuf.ProtoMemberAttribute(3, IsRequired = false, Name=@"beginTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int beginTime
    {
      get { return _beginTime; }
      set { _beginTime = value; }
    }
    private int _serverTime = default(int);
    [global::ProtoBuf.ProtoMemberAttribute(4, IsRequired = false, Name=@"serverTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int serverTime
    {
      get { return _serverTime; }
      set { _serverTime = value; }
    }
    private string _jumpID = "";
    /// <summary>
    /// jumpID is a string here, field 5, key 0x2A. An empty id is the default and is not written.
    /// </summary>
    [global::ProtoBuf.ProtoMemberAttribute(5, IsRequired = false, Name=@"jumpID", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string jumpID
    {
      get { return _jumpID; }
      set { _jumpID = value; }
    }
    private int _jumpIndex = default(int);
    /// <summary>
    /// Field 6, key 0x30. Because 0 is omitted, an index of 0 and a missing index read back the
    /// same.
    /// </summary>
    [global::ProtoBuf.ProtoMemberAttribute(6, IsRequired = false, Name=@"jumpIndex", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int jumpIndex
    {
      get { return _jumpIndex; }
      set { _jumpIndex = value; }
    }
    /// <summary>
    /// Unknown fields read from the wire are kept here and written back on the next serialize.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }
  
  /// <summary>
  /// Response fields are numbered result 1, jumpIndex 2 and jumpID 3. These differ from the
  /// request, where jumpID is 5 and jumpIndex 6, so a value cannot be copied across by field
  /// number.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"DelayBeginRes")]
  public class DelayBeginRes : global::ProtoBuf.IExtensible
  {
    public DelayBeginRes() {}
    
    private int _result = default(int);
    /// <summary>
    /// A result of 0 is omitted, and a response whose fields are all default serializes to zero
    /// bytes.
    /// </summary>
    [global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = false, Name=@"result", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int result
    {
      get { return _result; }
      set { _result = value; }
    }
    private int _jumpIndex = default(int);
    [global::ProtoBuf.ProtoMemberAttribute(2, IsRequired = false, Name=@"jumpIndex", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int jumpIndex
    {
      get { return _jumpIndex; }
      set { _jumpIndex = value; }
    }
    private string _jumpID = "";
    [global::ProtoBuf.ProtoMemberAttribute(3, IsRequired = false, Name=@"jumpID", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string jumpID
    {
      get { return _jumpID; }
      set { _jumpID = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }
  
  /// <summary>
  /// Same six fields, numbers and types as DelayBeginReq, so either class can read bytes written by
  /// the other without loss.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"DelayEndReq")]
  public class DelayEndReq : global::ProtoBuf.IExtensible
  {
    public DelayEndReq() {}
    
    private string _accountID = "";
    [global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = false, Name=@"accountID", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string accountID
    {
      get { return _accountID; }
      set { _accountID = value; }
    }
    private int _delayTime = default(int);
    [global::ProtoBuf.ProtoMemberAttribute(2, IsRequired = false, Name=@"delayTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int delayTime
    {
      get { return _delayTime; }
      set { _delayTime = value; }
    }
    private int _beginTime = default(int);
    [global::ProtoBuf.ProtoMemberAttribute(3, IsRequired = false, Name=@"beginTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int beginTime
    {
      get { return _beginTime; }
      set { _beginTime = value; }
    }
    private int _serverTime = default(int);
    [global::ProtoBuf.ProtoMemberAttribute(4, IsRequired = false, Name=@"serverTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int serverTime
    {
      get { return _serverTime; }
      set { _serverTime = value; }
    }
    private string _jumpID = "";
    [global::ProtoBuf.ProtoMemberAttribute(5, IsRequired = false, Name=@"jumpID", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string jumpID
    {
      get { return _jumpID; }
      set { _jumpID = value; }
    }
    private int _jumpIndex = default(int);
    [global::ProtoBuf.ProtoMemberAttribute(6, IsRequired = false, Name=@"jumpIndex", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int jumpIndex
    {
      get { return _jumpIndex; }
      set { _jumpIndex = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }
  
  /// <summary>
  /// Same three fields and numbers as DelayBeginRes.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"DelayEndRes")]
  public class DelayEndRes : global::ProtoBuf.IExtensible
  {
    public DelayEndRes() {}
    
    private int _result = default(int);
    [global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = false, Name=@"result", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int result
    {
      get { return _result; }
      set { _result = value; }
    }
    private int _jumpIndex = default(int);
    [global::ProtoBuf.ProtoMemberAttribute(2, IsRequired = false, Name=@"jumpIndex", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int jumpIndex
    {
      get { return _jumpIndex; }
      set { _jumpIndex = value; }
    }
    private string _jumpID = "";
    [global::ProtoBuf.ProtoMemberAttribute(3, IsRequired = false, Name=@"jumpID", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string jumpID
    {
      get { return _jumpID; }
      set { _jumpID = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }
  
  /// <summary>
  /// Matches the begin and end requests but has no jumpIndex, so its fields run 1 to 5. A jumpIndex
  /// sent as field 6 and read into this type lands in the extension store instead of a property.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"DelayClearReq")]
  public class DelayClearReq : global::ProtoBuf.IExtensible
  {
    public DelayClearReq() {}
    
    private string _accountID = "";
    [global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = false, Name=@"accountID", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string accountID
    {
      get { return _accountID; }
      set { _accountID = value; }
    }
    private int _delayTime = default(int);
    [global::ProtoBuf.ProtoMemberAttribute(2, IsRequired = false, Name=@"delayTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int delayTime
    {
      get { return _delayTime; }
      set { _delayTime = value; }
    }
    private int _beginTime = default(int);
    [global::ProtoBuf.ProtoMemberAttribute(3, IsRequired = false, Name=@"beginTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int beginTime
    {
      get { return _beginTime; }
      set { _beginTime = value; }
    }
    private int _serverTime = default(int);
    [global::ProtoBuf.ProtoMemberAttribute(4, IsRequired = false, Name=@"serverTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int serverTime
    {
      get { return _serverTime; }
      set { _serverTime = value; }
    }
    private string _jumpID = "";
    [global::ProtoBuf.ProtoMemberAttribute(5, IsRequired = false, Name=@"jumpID", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string jumpID
    {
      get { return _jumpID; }
      set { _jumpID = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }
  
  /// <summary>
  /// Clear response: result under 1, an int diamond under 2 and jumpID under 3.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"DelayClearRes")]
  public class DelayClearRes : global::ProtoBuf.IExtensible
  {
    public DelayClearRes() {}
    
    private int _result = default(int);
    [global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = false, Name=@"result", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int result
    {
      get { return _result; }
      set { _result = value; }
    }
    private int _diamond = default(int);
    /// <summary>
    /// diamond takes field 2, the number the other two responses use for jumpIndex. Both are int
    /// varints, so a DelayBeginRes read as DelayClearRes puts its jumpIndex into diamond.
    /// </summary>
    [global::ProtoBuf.ProtoMemberAttribute(2, IsRequired = false, Name=@"diamond", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int diamond
    {
      get { return _diamond; }
      set { _diamond = value; }
    }
    private string _jumpID = "";
    /// <summary>
    /// String field 3. An empty jumpID is omitted, matching the begin and end responses.
    /// </summary>
    [global::ProtoBuf.ProtoMemberAttribute(3, IsRequired = false, Name=@"jumpID", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string jumpID
    {
      get { return _jumpID; }
      set { _jumpID = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }
  
}
#pragma warning restore CS1591, CS0612, CS3021, IDE1006
