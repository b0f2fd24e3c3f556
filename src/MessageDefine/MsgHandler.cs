namespace MessageDefine
{
    /// <summary>
    /// Receives one RootMessage read from the network (MsgHandleEvent's handlers).
    /// </summary>
    public delegate void MsgHandler(proto.RootMsg.RootMessage msg);
}
