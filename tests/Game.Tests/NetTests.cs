using System;
using System.Collections.Generic;
using System.IO;
using System.Threading;
using GameServer;
using Net;
using proto.AccountMsg;
using proto.EnumDefines;
using proto.RootMsg;
using proto.StoryMsg;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    /// <summary>
    /// A fresh engine running the game's start-up (life.GameStart) with its settings in a new folder,
    /// an in-process server stand-in, and the panel manager with the dialogs these tests open.
    /// </summary>
    internal sealed class NetScene : IDisposable
    {
        public readonly Server server = new Server();
        readonly List<string> m_serverLog = new List<string>();

        public NetScene()
        {
            server.Log = line => { lock (m_serverLog) m_serverLog.Add(line); };
            server.Start(0);
            Engine.Reset();
            Resources.root = Path.Combine(AppContext.BaseDirectory, "Resources");
            Application.persistentDataPath = Path.Combine(Path.GetTempPath(), "net-tests-" + Guid.NewGuid().ToString("N"));
            AccountMgr.Instance.accountID = null;
            AccountMgr.Instance.loginAccountID = 0;
            AccountMgr.Instance.diamond = 0;
            new GameObject("main").AddComponent<life.GameStart>();
            MainPanelMgr mgr = new GameObject("UI Root").AddComponent<MainPanelMgr>();
            foreach (string name in new[] { "DialogMsgBox", "DialogPay", "DialogPayMsgBox", "Tips" })
                mgr.RegPanel("UI/Prefabs/story/" + name, name);
            Engine.Tick(0.1f);
            ConfigMgr.Instance.setData("ServerPort", server.Port);
        }

        /// <summary>Runs frames of 0.1 s until done (at most 60 s of game time).</summary>
        public bool RunUntil(Func<bool> done)
        {
            for (int i = 0; i < 600 && !done(); i++)
            {
                Engine.Tick(0.1f);
                Thread.Sleep(2);
            }
            return done();
        }

        public void Run(float seconds)
        {
            for (float t = 0; t < seconds; t += 0.1f)
                Engine.Tick(0.1f);
        }

        public T Exchange<T>(Cmds cmd, object req) where T : class
        {
            T res = null;
            NetMsgHandler handler = (c, p) => res = ProtobufUtility.parse<T>(p);
            CoreEntry.gNetService.AddListener(cmd, handler);
            CoreEntry.gNetService.send(cmd, req);
            Assert.True(RunUntil(() => res != null), "no answer to " + cmd);
            CoreEntry.gNetService.RemoveListener(cmd, handler);
            return res;
        }

        /// <summary>Connects the game's net service and registers a new account for it.</summary>
        public string Register()
        {
            CoreEntry.gNetService.connect("127.0.0.1", server.Port);
            Assert.True(RunUntil(() => CoreEntry.gNetService.IsConnected));
            string id = Exchange<AccountRegisterRes>(Cmds.ACCOUNT_REGISTER, new AccountRegisterReq()).accountID;
            AccountMgr.Instance.accountID = id;
            return id;
        }

        public bool ServerLogged(string text)
        {
            lock (m_serverLog) return m_serverLog.Exists(l => l.Contains(text));
        }

        public void Dispose()
        {
            CoreEntry.gNetService.close();
            server.Dispose();
            Engine.Reset();
        }
    }

    public class NetTests
    {
        static T Exchange<T>(NetService net, Cmds cmd, object req) where T : class
        {
            RootMessage got = null;
            NetMsgHandler handler = (c, p) => got = p.wp;
            net.AddListener(cmd, handler);
            net.send(cmd, req);
            for (int i = 0; i < 500 && got == null; i++)
            {
                Thread.Sleep(5);
                net.Update();
            }
            net.RemoveListener(cmd, handler);
            Assert.NotNull(got);
            return ProtobufUtility.parse<T>(got.msgData);
        }

        [Fact]
        public void EachMessageTypeGoesToTheServerAndBack()
        {
            using (Server server = new Server())
            {
                List<string> log = new List<string>();
                server.Log = line => { lock (log) log.Add(line); };
                server.Start(0);
                NetService net = new NetService();
                bool connected = false;
                net.bindConnect((ok, ep) => connected = ok);
                net.connect("127.0.0.1", server.Port);
                for (int i = 0; i < 500 && !connected; i++) { Thread.Sleep(5); net.Update(); }
                Assert.True(connected);

                string id = Exchange<AccountRegisterRes>(net, Cmds.ACCOUNT_REGISTER, new AccountRegisterReq { clientRandCode = "c1" }).accountID;
                Assert.False(string.IsNullOrEmpty(id));
                AccountLoginRes login = Exchange<AccountLoginRes>(net, Cmds.ACCOUNT_LOGIN, new AccountLoginReq { accountID = id });
                Assert.Equal(0, login.result);
                AccountDataRes data = Exchange<AccountDataRes>(net, Cmds.ACCOUNT_REQ_DATA, null);
                Assert.Equal(id, data.accountID);
                Assert.Equal(0, data.diamonds);
                ServerTimeResult time = Exchange<ServerTimeResult>(net, Cmds.Net_ServerTime, new ServerTimeReq { ReqTime = 1234, accountID = id });
                Assert.Equal(1234, time.ReqTime);
                Assert.InRange(time.serverTime, DateTimeOffset.UtcNow.ToUnixTimeMilliseconds() - 5000, DateTimeOffset.UtcNow.ToUnixTimeMilliseconds() + 5000);

                int now = (int)DateTimeOffset.UtcNow.ToUnixTimeSeconds();
                DelayBeginRes begin = Exchange<DelayBeginRes>(net, Cmds.DELAY_BEGIN, new DelayBeginReq { accountID = id, delayTime = 3600, beginTime = now, jumpID = "j1", jumpIndex = 7 });
                Assert.Equal("j1", begin.jumpID);
                Assert.Equal(7, begin.jumpIndex);
                Assert.NotEqual(0, Exchange<DelayEndRes>(net, Cmds.DELAY_END, new DelayEndReq { accountID = id, delayTime = 3600, beginTime = now, jumpID = "j1" }).result);
                DelayClearRes clear = Exchange<DelayClearRes>(net, Cmds.DELAY_CLEAR, new DelayClearReq { accountID = id, delayTime = 3600, beginTime = now, jumpID = "j1" });
                Assert.Equal((int)ErrorCode.notEnoughDiamond, clear.result);

                AccountPayRes pay = null;
                net.AddListener(Cmds.ACCOUNT_PAY_DIAMOND, (c, p) => pay = ProtobufUtility.parse<AccountPayRes>(p));
                server.PushPay(id, 30);
                for (int i = 0; i < 500 && pay == null; i++) { Thread.Sleep(5); net.Update(); }
                Assert.Equal(30, pay.addDiamonds);
                Assert.Equal(30, pay.diamonds);

                net.send(Cmds.REPORT_TimeSpeed_Chift, new ReportChiftReq { accountID = id });
                Func<bool> reported = () => { lock (log) return log.Contains("time speed report from " + id); };
                for (int i = 0; i < 500 && !reported(); i++) Thread.Sleep(5);
                Assert.True(reported());
                net.close();
            }
        }

        [Fact]
        public void LoginWithAnUnknownIdRegistersANewAccount()
        {
            using (NetScene scene = new NetScene())
            {
                ConfigMgr.Instance.setData("accountID", "99999");
                new GameObject("connect").AddComponent<ConnectMgr>();

                Assert.True(scene.RunUntil(() => !string.IsNullOrEmpty(AccountMgr.Instance.accountID) && AccountMgr.Instance.accountID != "99999"));
                string id = AccountMgr.Instance.accountID;
                Assert.True(scene.ServerLogged("login: no account 99999"));
                Assert.True(scene.ServerLogged("register account " + id));
                ConfigMgr.Instance.init();
                Assert.Equal(id, ConfigMgr.Instance.GetData("accountID"));
            }
        }

        [Fact]
        public void ASendWhileDisconnectedReachesTheSendFailedListeners()
        {
            NetService net = new NetService();
            RootMessage failed = null;
            net.AddListener(Cmds.SOCKET_ERROR_send_Failed, (c, p) => failed = ProtobufUtility.parse<RootMessage>(p));

            net.send(Cmds.ACCOUNT_LOGIN, new AccountLoginReq { accountID = "7" });
            net.Update();

            Assert.Equal((int)Cmds.ACCOUNT_LOGIN, failed.cmdId);
            Assert.Equal("7", ProtobufUtility.parse<AccountLoginReq>(failed.msgData).accountID);
        }

        [Fact]
        public void ServerTimeCheckWarnsWhenTheClocksPartByMoreThan20Seconds()
        {
            using (NetScene scene = new NetScene())
            {
                string id = scene.Register();
                new GameObject("time").AddComponent<ServerTimeCheck>();
                scene.Run(0.2f);

                scene.Exchange<ServerTimeResult>(Cmds.Net_ServerTime, new ServerTimeReq { accountID = id });
                scene.server.ClockOffsetMs = 30000;
                scene.Exchange<ServerTimeResult>(Cmds.Net_ServerTime, new ServerTimeReq { accountID = id });
                scene.Run(10.5f);

                DialogMsgBox box = (DialogMsgBox)MainPanelMgr.Instance.GetPanel("DialogMsgBox");
                Assert.True(box.isDisplaying);
                Assert.Equal(Localization.Get("warnningTimeSpeed"), box.content.text);
                Assert.True(scene.RunUntil(() => scene.ServerLogged("time speed report from " + id)));
            }
        }
    }
}
