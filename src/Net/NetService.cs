using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using MessageDefine;
using RENNOTIA;
using proto.EnumDefines;
using proto.RootMsg;

namespace Net
{
    /// <summary>
    /// Listener of one command: the command id and the parameter whose wp is the received RootMessage.
    /// </summary>
    public delegate void NetMsgHandler(int cmd, EventParameter param);

    public class OneRetCode
    {
        /// <summary>
        /// The result field of the server's answers: 0 is success, anything else a failure
        /// (proto.EnumDefines.ErrorCode names 8 and 9).
        /// </summary>
        public enum EnumOpResult
        {
            OPC_OP_SUCCESS = 0,
            OPC_OP_FAILED = 1,
        }
    }

    /// <summary>
    /// The game's connection to its server. Connecting, sending and receiving run on their own
    /// threads; callbacks and listeners run on the main thread, from Update.
    /// </summary>
    public class NetService
    {
        readonly object m_lock = new object();
        readonly Queue<Action> m_mainQueue = new Queue<Action>();
        readonly Dictionary<int, NetMsgHandler> m_listeners = new Dictionary<int, NetMsgHandler>();

        Action<bool, IPEndPoint> m_connectCB;
        Action m_closeCB;
        Action<int> m_errorCB;

        TcpClient m_client;
        NetSendThread m_sender;
        NetRecvThread m_receiver;
        int m_packID;

        public bool IsConnected
        {
            get { lock (m_lock) return m_sender != null; }
        }

        public void bindConnect(Action<bool, IPEndPoint> cb) { m_connectCB = cb; }
        public void bindConnectClose(Action cb) { m_closeCB = cb; }
        public void bindConnectError(Action<int> cb) { m_errorCB = cb; }

        public void AddListener(Cmds cmd, NetMsgHandler handler)
        {
            NetMsgHandler h;
            m_listeners.TryGetValue((int)cmd, out h);
            m_listeners[(int)cmd] = h + handler;
        }

        public void RemoveListener(Cmds cmd, NetMsgHandler handler)
        {
            NetMsgHandler h;
            if (m_listeners.TryGetValue((int)cmd, out h))
                m_listeners[(int)cmd] = h - handler;
        }

        /// <summary>
        /// Connects in the background, closing any connection first. The bound connect callback
        /// gets the result; a failure also goes to the error callback with the socket error code.
        /// </summary>
        public void connect(string ip, int port)
        {
            close();
            TcpClient client = new TcpClient();
            lock (m_lock) m_client = client;
            Thread thread = new Thread(() => connectProc(client, ip, port));
            thread.IsBackground = true;
            thread.Name = "NetConnect";
            thread.Start();
        }

        void connectProc(TcpClient client, string ip, int port)
        {
            IPEndPoint ep = null;
            try
            {
                ep = new IPEndPoint(Dns.GetHostAddresses(ip)[0], port);
                client.Connect(ep);
            }
            catch (Exception e)
            {
                SocketException se = e as SocketException;
                int code = se != null ? (int)se.SocketErrorCode : -1;
                ThreadLog("connect " + ip + ":" + port + " failed: " + e.Message);
                lock (m_lock)
                {
                    if (m_client != client) return;
                    m_client = null;
                }
                client.Close();
                post(() =>
                {
                    if (m_connectCB != null) m_connectCB(false, ep);
                    if (m_errorCB != null) m_errorCB(code);
                });
                return;
            }

            lock (m_lock)
            {
                if (m_client != client)
                {
                    client.Close();
                    return;
                }
                NetworkStream stream = client.GetStream();
                m_sender = new NetSendThread(stream, onSendFailed);
                m_receiver = new NetRecvThread(stream, onReceive, code => onClosed(client, code));
            }
            post(() => { if (m_connectCB != null) m_connectCB(true, ep); });
        }

        /// <summary>
        /// Closes the connection without calling the close callback; what is still queued goes to
        /// the send-failed listeners.
        /// </summary>
        public void close()
        {
            TcpClient client;
            NetSendThread sender;
            lock (m_lock)
            {
                client = m_client;
                sender = m_sender;
                m_client = null;
                m_sender = null;
                m_receiver = null;
            }
            if (sender != null) sender.stop();
            if (client != null) client.Close();
        }

        void onClosed(TcpClient client, int errorCode)
        {
            lock (m_lock)
            {
                if (m_client != client) return;
            }
            close();
            ThreadLog("connection closed, error " + errorCode);
            post(() =>
            {
                if (m_closeCB != null) m_closeCB();
                if (errorCode != 0 && m_errorCB != null) m_errorCB(errorCode);
            });
        }

        /// <summary>
        /// Sends msg (null sends no msgData) as cmd with the next packID.
        /// </summary>
        public void send(Cmds cmd, object msg)
        {
            Msg m = makeMsg(cmd, Interlocked.Increment(ref m_packID), msg);

            NetSendThread sender;
            lock (m_lock) sender = m_sender;
            if (sender != null)
                sender.push(m);
            else
                onSendFailed(m);
        }

        /// <summary>
        /// The message for cmd and packID, with msg (null sends no msgData) serialized as msgData.
        /// </summary>
        public static Msg makeMsg(Cmds cmd, int packID, object msg)
        {
            RootMessage root = new RootMessage();
            root.cmdId = (int)cmd;
            root.packID = packID;
            if (msg != null)
                root.msgData = ProtobufUtility.toByte(msg);

            Msg m = new Msg();
            m._cmd = (ushort)root.cmdId;
            m._seq = (ushort)root.packID;
            m.rootMsg = root;
            return m;
        }

        /// <summary>
        /// Drops the messages still waiting to be sent.
        /// </summary>
        public void ClearSends()
        {
            NetSendThread sender;
            lock (m_lock) sender = m_sender;
            if (sender != null) sender.clear();
        }

        /// <summary>
        /// Logs from any thread; the line is written on the main thread.
        /// </summary>
        public void ThreadLog(string text)
        {
            post(() => LogMgr.LogOutput(text));
        }

        /// <summary>
        /// Runs the queued callbacks and hands received messages to their listeners.
        /// </summary>
        public void Update()
        {
            while (true)
            {
                Action action;
                lock (m_mainQueue)
                {
                    if (m_mainQueue.Count == 0) return;
                    action = m_mainQueue.Dequeue();
                }
                try
                {
                    action();
                }
                catch (Exception e)
                {
                    LogMgr.LogError(e.ToString());
                }
            }
        }

        void post(Action action)
        {
            lock (m_mainQueue) m_mainQueue.Enqueue(action);
        }

        void onReceive(RootMessage root)
        {
            post(() => dispatch(root));
        }

        /// <summary>
        /// A message that could not go out reaches the SOCKET_ERROR_send_Failed listeners, its
        /// RootMessage bytes as msgData.
        /// </summary>
        void onSendFailed(Msg m)
        {
            RootMessage failed = new RootMessage();
            failed.cmdId = (int)Cmds.SOCKET_ERROR_send_Failed;
            failed.packID = m.rootMsg.packID;
            failed.msgData = ProtobufUtility.toByte(m.rootMsg);
            post(() => dispatch(failed));
        }

        void dispatch(RootMessage root)
        {
            NetMsgHandler handler;
            if (!m_listeners.TryGetValue(root.cmdId, out handler) || handler == null)
                return;
            EventParameter param = new EventParameter();
            param.wp = root;
            handler(root.cmdId, param);
        }
    }

    /// <summary>
    /// Writes queued messages to the stream, each framed as a DATAHEADER then the RootMessage.
    /// </summary>
    public class NetSendThread : NetThread
    {
        readonly Queue<Msg> m_queue = new Queue<Msg>();
        readonly Action<Msg> m_onFailed;
        bool m_stop;

        public NetSendThread(NetworkStream stream, Action<Msg> onFailed) : base(stream)
        {
            m_onFailed = onFailed;
            Thread thread = new Thread(run);
            thread.IsBackground = true;
            thread.Name = "NetSend";
            thread.Start();
        }

        public void push(Msg m)
        {
            lock (m_queue)
            {
                if (m_stop)
                {
                    m_onFailed(m);
                    return;
                }
                m_queue.Enqueue(m);
                Monitor.Pulse(m_queue);
            }
        }

        public void clear()
        {
            lock (m_queue) m_queue.Clear();
        }

        /// <summary>
        /// Ends the thread; messages still queued go to the failed callback.
        /// </summary>
        public void stop()
        {
            lock (m_queue)
            {
                m_stop = true;
                Monitor.Pulse(m_queue);
            }
        }

        void run()
        {
            while (true)
            {
                Msg m;
                lock (m_queue)
                {
                    while (m_queue.Count == 0 && !m_stop)
                        Monitor.Wait(m_queue);
                    if (m_stop)
                    {
                        while (m_queue.Count > 0)
                            m_onFailed(m_queue.Dequeue());
                        return;
                    }
                    m = m_queue.Dequeue();
                }
                try
                {
                    byte[] data = pack(m.rootMsg);
                    mStream.Write(data, 0, data.Length);
                }
                catch (Exception)
                {
                    m_onFailed(m);
                }
            }
        }

        /// <summary>
        /// DATAHEADER (len = header + body, cmd = cmdId) then the serialized RootMessage.
        /// </summary>
        public static byte[] pack(RootMessage root)
        {
            byte[] body = ProtobufUtility.toByte(root);
            DATAHEADER head = new DATAHEADER();
            head.len = (ushort)(DATAHEADER.Length() + body.Length);
            head.cmd = (ushort)root.cmdId;

            NetWriteBuf buf = new NetWriteBuf();
            buf.writeUInt16(head.len);
            buf.writeUInt16(head.cmd);
            buf.writeUInt16(head.encodePart.encoding);
            buf.writeUInt16(head.encodePart.compression);
            buf.writeUInt64(head.topLen);
            buf.writeBytes(body);
            return buf.getBuf();
        }
    }

    /// <summary>
    /// Reads framed RootMessages from the stream and hands each to its MsgHandleEvent. When the
    /// stream ends, onClosed gets 0 (closed by the peer) or the socket error code.
    /// </summary>
    public class NetRecvThread : NetThread
    {
        readonly MsgHandleEvent m_event = new MsgHandleEvent();
        readonly Action<int> m_onClosed;

        public NetRecvThread(NetworkStream stream, MsgHandler handler, Action<int> onClosed) : base(stream)
        {
            m_event.handlers += handler;
            m_onClosed = onClosed;
            Thread thread = new Thread(run);
            thread.IsBackground = true;
            thread.Name = "NetRecv";
            thread.Start();
        }

        void run()
        {
            int error = 0;
            byte[] headBytes = new byte[DATAHEADER.Length()];
            try
            {
                while (readFull(headBytes))
                {
                    NetReadBuf reader = new NetReadBuf(headBytes, 0, headBytes.Length);
                    DATAHEADER head = new DATAHEADER();
                    reader.readUInt16(out head.len);
                    reader.readUInt16(out head.cmd);
                    reader.readUInt16(out head.encodePart.encoding);
                    reader.readUInt16(out head.encodePart.compression);
                    reader.readUInt64(out head.topLen);
                    if (head.len < DATAHEADER.Length())
                        throw new InvalidDataException("bad packet length " + head.len);

                    byte[] body = new byte[head.len - DATAHEADER.Length()];
                    if (!readFull(body))
                        break;
                    m_event.onMsg(ProtobufUtility.parse<RootMessage>(body));
                }
            }
            catch (Exception e)
            {
                SocketException se = e.InnerException as SocketException;
                error = se != null ? (int)se.SocketErrorCode : -1;
            }
            m_onClosed(error);
        }

        /// <summary>
        /// Fills buf; false when the stream ends first.
        /// </summary>
        bool readFull(byte[] buf)
        {
            int pos = 0;
            while (pos < buf.Length)
            {
                int n = mStream.Read(buf, pos, buf.Length - pos);
                if (n <= 0) return false;
                pos += n;
            }
            return true;
        }
    }
}
