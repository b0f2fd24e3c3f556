/*
 * Enumerations shared across the protocol: module ids, entity kinds, server states, command codes
 * and error codes. Each is a protobuf-net contract, so a value travels as its number. Every
 * ProtoEnum Value equals its C# constant, so changing one without the other, or on one peer only,
 * makes peers read different members. Numbers are sparse, and the same number appears in more than
 * one enum; for example, 1001 is both ACCOUNT and SOCKET_ERROR_send_Failed. A bare integer
 * therefore means nothing without knowing its enum.
 */
namespace proto.EnumDefines
{
 
    /// <summary>
    /// Values are 9 and 1001 to 1003. No enum in this file declares 0, so default(T) for any of
    /// them is a value with no name.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name=@"Modules")]
    public enum Modules
    {
            
      [global::ProtoBuf.ProtoEnum(Name=@"Module_socket", Value=9)]
      Module_socket = 9,
            
      [global::ProtoBuf.ProtoEnum(Name=@"ACCOUNT", Value=1001)]
      ACCOUNT = 1001,
            
      [global::ProtoBuf.ProtoEnum(Name=@"Scene", Value=1002)]
      Scene = 1002,
            
      [global::ProtoBuf.ProtoEnum(Name=@"Item", Value=1003)]
      Item = 1003
    }
  
    /// <summary>
    /// Values are spaced 1, 5, 20, 30, 40, which leaves room for new kinds without renumbering
    /// existing ones.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name=@"EntityType")]
    public enum EntityType
    {
            
      [global::ProtoBuf.ProtoEnum(Name=@"TYPE_player", Value=1)]
      TYPE_player = 1,
            
      [global::ProtoBuf.ProtoEnum(Name=@"TYPE_spliter", Value=5)]
      TYPE_spliter = 5,
            
      [global::ProtoBuf.ProtoEnum(Name=@"TYPE_otherPlayer", Value=20)]
      TYPE_otherPlayer = 20,
            
      [global::ProtoBuf.ProtoEnum(Name=@"TYPE_food", Value=30)]
      TYPE_food = 30,
            
      [global::ProtoBuf.ProtoEnum(Name=@"TYPE_playerGive", Value=40)]
      TYPE_playerGive = 40

    }


 
    /// <summary>
    /// Numeric order is not a load scale: NEW is 4, above FULL at 3, so comparing states with
    /// less-than or greater-than mixes them up.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name=@"ServerState")]
    public enum ServerState
    {
            
      [global::ProtoBuf.ProtoEnum(Name=@"NORMAL", Value=1)]
      NORMAL = 1,
            
      [global::ProtoBuf.ProtoEnum(Name=@"CROWDED", Value=2)]
      CROWDED = 2,
            
      [global::ProtoBuf.ProtoEnum(Name=@"FULL", Value=3)]
      FULL = 3,
            
      [global::ProtoBuf.ProtoEnum(Name=@"NEW", Value=4)]
      NEW = 4
    }
  
  
    /// <summary>
    /// Codes are grouped by range: 1 to 20, then 50 and 100, then 201 to 204, 210, 220 and 251,
    /// then 1000 and 1001 for socket errors, and 9999 last.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name=@"Cmds")]
    public enum Cmds
    {
            
      [global::ProtoBuf.ProtoEnum(Name=@"msg_replay", Value=1)]
      msg_replay = 1,
            
      [global::ProtoBuf.ProtoEnum(Name=@"HartTest", Value=2)]
      HartTest = 2,
            
      [global::ProtoBuf.ProtoEnum(Name=@"DELAY_BEGIN", Value=8)]
      DELAY_BEGIN = 8,
            
      [global::ProtoBuf.ProtoEnum(Name=@"DELAY_END", Value=9)]
      DELAY_END = 9,
            
      [global::ProtoBuf.ProtoEnum(Name=@"DELAY_CLEAR", Value=10)]
      DELAY_CLEAR = 10,
            
      [global::ProtoBuf.ProtoEnum(Name=@"SET_SPEED", Value=11)]
      SET_SPEED = 11,
            
      [global::ProtoBuf.ProtoEnum(Name=@"STORY_BLOCK", Value=20)]
      STORY_BLOCK = 20,

      [global::ProtoBuf.ProtoEnum(Name=@"SIGN_PAY", Value=50)]
      SIGN_PAY = 50,
      
      [global::ProtoBuf.ProtoEnum(Name=@"Group_Msg", Value=100)]
      Group_Msg = 100,

            
      [global::ProtoBuf.ProtoEnum(Name=@"ACCOUNT_REGISTER", Value=201)]
      ACCOUNT_REGISTER = 201,
            
      [global::ProtoBuf.ProtoEnum(Name=@"ACCOUNT_LOGIN", Value=202)]
      ACCOUNT_LOGIN = 202,
            
      [global::ProtoBuf.ProtoEnum(Name=@"ACCOUNT_REQ_DATA", Value=203)]
      ACCOUNT_REQ_DATA = 203,
            
      [global::ProtoBuf.ProtoEnum(Name=@"ACCOUNT_PAY_DIAMOND", Value=204)]
      ACCOUNT_PAY_DIAMOND = 204,
            
      [global::ProtoBuf.ProtoEnum(Name=@"PayInfo_ali", Value=210)]
      PayInfo_ali = 210,
      
      [global::ProtoBuf.ProtoEnum(Name=@"Net_ServerTime", Value=220)]
      Net_ServerTime = 220,
      
      [global::ProtoBuf.ProtoEnum(Name=@"REPORT_TimeSpeed_Chift", Value=251)]
      REPORT_TimeSpeed_Chift = 251,

      /// <summary>
      /// SOCKET_ERROR and SOCKET_ERROR_send_Failed sit in their own range starting at 1000, apart
      /// from the codes below 1000.
      /// </summary>
      [global::ProtoBuf.ProtoEnum(Name=@"SOCKET_ERROR", Value=1000)]
      SOCKET_ERROR = 1000,
            
      [global::ProtoBuf.ProtoEnum(Name=@"SOCKET_ERROR_send_Failed", Value=1001)]
      SOCKET_ERROR_send_Failed = 1001,
      
      /// <summary>
      /// CMD_MAX is the largest value declared. A new command keeps that property only if its
      /// number is below 9999.
      /// </summary>
      [global::ProtoBuf.ProtoEnum(Name=@"CMD_MAX", Value=9999)]
      CMD_MAX = 9999
    }

    /// <summary>
    /// Only two codes are declared, 8 and 9, with no success member. The result fields in the
    /// account messages are plain ints, so nothing ties them to these values.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name=@"ErrorCode")]
    public enum ErrorCode
    {
      [global::ProtoBuf.ProtoEnum(Name=@"haveNoAccount", Value=8)]
      haveNoAccount = 8,
      
      [global::ProtoBuf.ProtoEnum(Name=@"notEnoughDiamond", Value=9)]
      notEnoughDiamond = 9
    }
    
}
