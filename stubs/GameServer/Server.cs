// Stand-in for the game's server (accounts, timed waits, server time, over the client's own TCP
// framing) and for the update file server (a folder over HTTP with Range requests).
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using Net;
using RENNOTIA;
using proto.AccountMsg;
using proto.EnumDefines;
using proto.RootMsg;
using proto.StoryMsg;

namespace GameServer
{
    /// <summary>
    /// Keeps accounts in memory. New accounts hold 0 diamonds and nothing here completes a
    /// purchase: only CreditDiamonds / PushPay, called by a test, add diamonds.
    /// </summary>
    public class Server : IDisposable
    {
        class Account
        {
            public string id;
            public int diamonds;
            public int payCount;
            public int loginTimes;
            /// <summary>jumpID → (beginTime, delayTime) of the waits begun.</summary>
            public Dictionary<string, int[]> waits = new Dictionary<string, int[]>();
        }

        class Conn
        {
            public TcpClient client;
            public NetSendThread sender;
            public string accountID;
        }

        readonly object m_lock = new object();
        readonly Dictionary<string, Account> m_accounts = new Dictionary<string, Account>();
        readonly List<Conn> m_conns = new List<Conn>();
        int m_nextID = 10000;
        TcpListener m_listener;
        HttpListener m_http;
        string m_httpRoot;

        /// <summary>Where the server writes what it does; the console unless set.</summary>
        public Action<string> Log = Console.WriteLine;

        /// <summary>Added to the server's clock (ms); a test sets it to part the clocks.</summary>
        public long ClockOffsetMs;

        public int Port { get; private set; }
        public int HttpPort { get; private set; }

        /// <summary>
        /// Listens on 127.0.0.1:port (0 picks a free port, read back from Port).
        /// </summary>
        public void Start(int port)
        {
            m_listener = new TcpListener(IPAddress.Loopback, port);
            m_listener.Start();
            Port = ((IPEndPoint)m_listener.LocalEndpoint).Port;
            Thread thread = new Thread(acceptProc);
            thread.IsBackground = true;
            thread.Start();
            Log("game server on 127.0.0.1:" + Port);
        }

        public void Dispose()
        {
            if (m_listener != null) m_listener.Stop();
            if (m_http != null) m_http.Close();
            lock (m_lock)
            {
                foreach (Conn c in m_conns)
                {
                    c.sender.stop();
                    c.client.Close();
                }
                m_conns.Clear();
            }
        }

        public int GetDiamonds(string accountID)
        {
            lock (m_lock) return find(accountID).diamonds;
        }

        /// <summary>
        /// Adds diamonds to an account without telling the client (a test's own call).
        /// </summary>
        public void CreditDiamonds(string accountID, int add)
        {
            lock (m_lock) find(accountID).diamonds += add;
            Log("credit " + add + " diamonds to " + accountID);
        }

        /// <summary>
        /// Completes a purchase of add diamonds and pushes ACCOUNT_PAY_DIAMOND to the account's
        /// connections (a test's own call).
        /// </summary>
        public void PushPay(string accountID, int add)
        {
            AccountPayRes res = new AccountPayRes();
            List<Conn> to = new List<Conn>();
            lock (m_lock)
            {
                Account acc = find(accountID);
                acc.diamonds += add;
                acc.payCount += 1;
                res.addDiamonds = add;
                res.diamonds = acc.diamonds;
                res.payCount = acc.payCount;
                to.AddRange(m_conns.FindAll(c => c.accountID == accountID));
            }
            Log("pay " + add + " diamonds to " + accountID);
            foreach (Conn c in to)
                reply(c, Cmds.ACCOUNT_PAY_DIAMOND, 0, res);
        }

        Account find(string accountID)
        {
            Account acc;
            if (accountID == null || !m_accounts.TryGetValue(accountID, out acc))
                throw new ArgumentException("no account " + accountID);
            return acc;
        }

        long nowMs()
        {
            return DateTimeOffset.UtcNow.ToUnixTimeMilliseconds() + ClockOffsetMs;
        }

        void acceptProc()
        {
            while (true)
            {
                TcpClient client;
                try
                {
                    client = m_listener.AcceptTcpClient();
                }
                catch (Exception)
                {
                    return;
                }
                Conn conn = new Conn();
                conn.client = client;
                NetworkStream stream = client.GetStream();
                conn.sender = new NetSendThread(stream, m => Log("send failed: cmd " + m.rootMsg.cmdId));
                lock (m_lock) m_conns.Add(conn);
                new NetRecvThread(stream, root => handle(conn, root), code => closed(conn));
            }
        }

        void closed(Conn conn)
        {
            lock (m_lock) m_conns.Remove(conn);
            conn.sender.stop();
            conn.client.Close();
        }

        void reply(Conn conn, Cmds cmd, int packID, object res)
        {
            conn.sender.push(NetService.makeMsg(cmd, packID, res));
        }

        void handle(Conn conn, RootMessage root)
        {
            Cmds cmd = (Cmds)root.cmdId;
            byte[] data = root.msgData ?? new byte[0];
            object res;
            lock (m_lock)
            {
                switch (cmd)
                {
                    case Cmds.ACCOUNT_REGISTER: res = register(conn, ProtobufUtility.parse<AccountRegisterReq>(data)); break;
                    case Cmds.ACCOUNT_LOGIN: res = login(conn, ProtobufUtility.parse<AccountLoginReq>(data)); break;
                    case Cmds.ACCOUNT_REQ_DATA: res = accountData(conn, ProtobufUtility.parse<AccountDataReq>(data)); break;
                    case Cmds.DELAY_BEGIN: res = delayBegin(ProtobufUtility.parse<DelayBeginReq>(data)); break;
                    case Cmds.DELAY_END: res = delayEnd(ProtobufUtility.parse<DelayEndReq>(data)); break;
                    case Cmds.DELAY_CLEAR: res = delayClear(ProtobufUtility.parse<DelayClearReq>(data)); break;
                    case Cmds.Net_ServerTime:
                        ServerTimeResult time = new ServerTimeResult();
                        time.ReqTime = ProtobufUtility.parse<ServerTimeReq>(data).ReqTime;
                        time.serverTime = nowMs();
                        res = time;
                        break;
                    case Cmds.REPORT_TimeSpeed_Chift:
                        Log("time speed report from " + ProtobufUtility.parse<ReportChiftReq>(data).accountID);
                        return;
                    default:
                        Log("unknown command " + root.cmdId);
                        return;
                }
            }
            reply(conn, cmd, root.packID, res);
        }

        AccountRegisterRes register(Conn conn, AccountRegisterReq req)
        {
            Account acc = new Account();
            acc.id = (++m_nextID).ToString();
            m_accounts[acc.id] = acc;
            conn.accountID = acc.id;
            Log("register account " + acc.id);
            AccountRegisterRes res = new AccountRegisterRes();
            res.accountID = acc.id;
            return res;
        }

        AccountLoginRes login(Conn conn, AccountLoginReq req)
        {
            AccountLoginRes res = new AccountLoginRes();
            res.accountID = req.accountID;
            Account acc;
            if (!m_accounts.TryGetValue(req.accountID, out acc))
            {
                Log("login: no account " + req.accountID);
                res.result = (int)ErrorCode.haveNoAccount;
                return res;
            }
            acc.loginTimes += 1;
            conn.accountID = acc.id;
            res.sessionID = Guid.NewGuid().ToString("N");
            Log("login account " + acc.id);
            return res;
        }

        AccountDataRes accountData(Conn conn, AccountDataReq req)
        {
            AccountDataRes res = new AccountDataRes();
            string id = req.accountID.Length > 0 ? req.accountID : conn.accountID;
            Account acc;
            if (id == null || !m_accounts.TryGetValue(id, out acc))
            {
                res.result = (int)ErrorCode.haveNoAccount;
                return res;
            }
            res.accountID = acc.id;
            res.diamonds = acc.diamonds;
            res.payCount = acc.payCount;
            res.loginTimes = acc.loginTimes;
            return res;
        }

        DelayBeginRes delayBegin(DelayBeginReq req)
        {
            DelayBeginRes res = new DelayBeginRes();
            res.jumpID = req.jumpID;
            res.jumpIndex = req.jumpIndex;
            Account acc;
            if (!m_accounts.TryGetValue(req.accountID, out acc))
            {
                res.result = (int)ErrorCode.haveNoAccount;
                return res;
            }
            acc.waits[req.jumpID] = new int[] { req.beginTime, req.delayTime };
            Log("delay begin " + req.jumpID + " " + req.delayTime + "s for " + acc.id);
            return res;
        }

        /// <summary>
        /// Succeeds once beginTime + delayTime has passed, taken from the DELAY_BEGIN of that
        /// jumpID when there was one, else from the request.
        /// </summary>
        DelayEndRes delayEnd(DelayEndReq req)
        {
            DelayEndRes res = new DelayEndRes();
            res.jumpID = req.jumpID;
            res.jumpIndex = req.jumpIndex;
            Account acc;
            if (!m_accounts.TryGetValue(req.accountID, out acc))
            {
                res.result = (int)ErrorCode.haveNoAccount;
                return res;
            }
            int[] wait;
            if (!acc.waits.TryGetValue(req.jumpID, out wait))
                wait = new int[] { req.beginTime, req.delayTime };
            if (nowMs() / 1000 < (long)wait[0] + wait[1])
            {
                res.result = (int)OneRetCode.EnumOpResult.OPC_OP_FAILED;
                return res;
            }
            acc.waits.Remove(req.jumpID);
            Log("delay end " + req.jumpID + " for " + acc.id);
            return res;
        }

        /// <summary>
        /// Costs delayTime / 360 diamonds (6 minutes a diamond), at least 1.
        /// </summary>
        public static int ClearPrice(int delayTime)
        {
            return Math.Max(delayTime / 360, 1);
        }

        DelayClearRes delayClear(DelayClearReq req)
        {
            DelayClearRes res = new DelayClearRes();
            res.jumpID = req.jumpID;
            Account acc;
            if (!m_accounts.TryGetValue(req.accountID, out acc))
            {
                res.result = (int)ErrorCode.haveNoAccount;
                return res;
            }
            int price = ClearPrice(req.delayTime);
            res.diamond = acc.diamonds;
            if (acc.diamonds < price)
            {
                res.result = (int)ErrorCode.notEnoughDiamond;
                return res;
            }
            acc.diamonds -= price;
            acc.waits.Remove(req.jumpID);
            res.diamond = acc.diamonds;
            Log("delay clear " + req.jumpID + " for " + acc.id + ": -" + price + " diamonds, " + acc.diamonds + " left");
            return res;
        }

        /// <summary>
        /// Serves the files under root on 127.0.0.1:port (0 picks a free port, read back from
        /// HttpPort); a Range header gets that part of the file (206).
        /// </summary>
        public void StartHttp(int port, string root)
        {
            if (port == 0)
            {
                TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
                probe.Start();
                port = ((IPEndPoint)probe.LocalEndpoint).Port;
                probe.Stop();
            }
            m_httpRoot = Path.GetFullPath(root);
            m_http = new HttpListener();
            m_http.Prefixes.Add("http://127.0.0.1:" + port + "/");
            m_http.Start();
            HttpPort = port;
            Thread thread = new Thread(httpProc);
            thread.IsBackground = true;
            thread.Start();
            Log("file server on http://127.0.0.1:" + port + "/ for " + m_httpRoot);
        }

        void httpProc()
        {
            while (true)
            {
                HttpListenerContext ctx;
                try
                {
                    ctx = m_http.GetContext();
                }
                catch (Exception)
                {
                    return;
                }
                ThreadPool.QueueUserWorkItem(_ => serveFile(ctx));
            }
        }

        void serveFile(HttpListenerContext ctx)
        {
            HttpListenerResponse resp = ctx.Response;
            try
            {
                string rel = Uri.UnescapeDataString(ctx.Request.Url.AbsolutePath).TrimStart('/');
                string path = Path.GetFullPath(Path.Combine(m_httpRoot, rel));
                if (!path.StartsWith(m_httpRoot + Path.DirectorySeparatorChar) || !File.Exists(path))
                {
                    resp.StatusCode = 404;
                    return;
                }
                using (FileStream fs = File.OpenRead(path))
                {
                    long start = 0, end = fs.Length - 1;
                    string range = ctx.Request.Headers["Range"];
                    resp.AddHeader("Accept-Ranges", "bytes");
                    if (range != null)
                    {
                        if (!parseRange(range, fs.Length, out start, out end))
                        {
                            resp.StatusCode = 416;
                            resp.AddHeader("Content-Range", "bytes */" + fs.Length);
                            return;
                        }
                        resp.StatusCode = 206;
                        resp.AddHeader("Content-Range", "bytes " + start + "-" + end + "/" + fs.Length);
                    }
                    Log("GET " + rel + (range != null ? " " + range : ""));
                    resp.ContentLength64 = end - start + 1;
                    if (ctx.Request.HttpMethod == "HEAD")
                        return;
                    fs.Seek(start, SeekOrigin.Begin);
                    byte[] buf = new byte[8192];
                    long left = end - start + 1;
                    while (left > 0)
                    {
                        int n = fs.Read(buf, 0, (int)Math.Min(buf.Length, left));
                        if (n <= 0) break;
                        resp.OutputStream.Write(buf, 0, n);
                        left -= n;
                    }
                }
            }
            catch (Exception)
            {
                // The client went away mid-download (it may read only the length, then abort).
            }
            finally
            {
                try { resp.Close(); } catch (Exception) { }
            }
        }

        /// <summary>
        /// One range of "bytes=a-b", "bytes=a-" or "bytes=-n"; false when it lies outside the file.
        /// </summary>
        static bool parseRange(string header, long length, out long start, out long end)
        {
            start = 0;
            end = length - 1;
            // A Range whose unit is not "bytes", or that lists several ranges, gets a 416 here. In
            // HTTP, a server ignores a Range with a unit it does not know and sends the whole file
            // with 200. For several ranges, HTTP lets it answer with a multipart reply or with the
            // whole file.
            if (!header.StartsWith("bytes=") || header.IndexOf(',') >= 0)
                return false;
            string[] parts = header.Substring(6).Split('-');
            if (parts.Length != 2)
                return false;
            long a, b;
            if (parts[0].Length == 0)
            {
                if (!long.TryParse(parts[1], out b) || b <= 0) return false;
                start = Math.Max(length - b, 0);
                return length > 0;
            }
            if (!long.TryParse(parts[0], out a) || a >= length)
                return false;
            start = a;
            if (parts[1].Length > 0)
            {
                if (!long.TryParse(parts[1], out b) || b < a) return false;
                end = Math.Min(b, length - 1);
            }
            return true;
        }
    }
}
