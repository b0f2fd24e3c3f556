using System;
using System.Collections.Generic;
using System.IO;
using System.Security.Cryptography;
using System.Threading;
using GameServer;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    /// <summary>
    /// DialogUpdate's download from the update server stand-in over loopback.
    /// </summary>
    public class UpdateTests : IDisposable
    {
        readonly Server m_server = new Server();
        readonly string m_root = Path.Combine(Path.GetTempPath(), "update-root-" + Guid.NewGuid().ToString("N"));
        readonly byte[] m_package = new byte[100000];
        readonly List<string> m_log = new List<string>();
        readonly Application.LogCallback m_onLog;

        public UpdateTests()
        {
            new System.Random(7).NextBytes(m_package);
            Directory.CreateDirectory(m_root);
            File.WriteAllBytes(Path.Combine(m_root, "game.apk"), m_package);
            m_server.Log = line => { };
            m_server.StartHttp(0, m_root);
            m_onLog = (text, stack, type) => { lock (m_log) m_log.Add(text); };
            Application.logMessageReceived += m_onLog;

            StartTests.NewScene();
            MainPanelMgr mgr = new GameObject("UI Root").AddComponent<MainPanelMgr>();
            mgr.RegPanel("UI/Prefabs/story/DialogUpdate", "DialogUpdate");
            mgr.RegPanel("UI/Prefabs/story/Tips", "Tips");
            Engine.Tick(0.1f);
            ConfigMgr.Instance.setData("UrlPath", "http://127.0.0.1:" + m_server.HttpPort + "/");
        }

        public void Dispose()
        {
            Application.logMessageReceived -= m_onLog;
            m_server.Dispose();
        }

        string Download(string md5)
        {
            DialogUpdate.Show("game.apk", "new version", m_package.Length, md5);
            StartTests.Run(0.2f);
            Assert.True(Player.Click("btnUpdate"));
            Collider update = MainPanelMgr.Instance.GetPanel("DialogUpdate").GetComponent<DialogUpdate>().m_btnUpdate.collider;
            Assert.False(update.enabled);
            for (int i = 0; i < 300 && !update.enabled; i++)
            {
                Engine.Tick(0.1f);
                Thread.Sleep(10);
            }
            Assert.True(update.enabled);
            return Path.Combine(Application.persistentDataPath, "installPack", "game.apk");
        }

        bool Installed()
        {
            lock (m_log) return m_log.Exists(line => line.Contains("installApk"));
        }

        static string Md5(byte[] data)
        {
            return Convert.ToHexString(MD5.HashData(data)).ToLowerInvariant();
        }

        [Fact]
        public void AServedPackageDownloadsWholeAndIsInstalled()
        {
            string file = Download(Md5(m_package));
            Assert.Equal(m_package, File.ReadAllBytes(file));
            Assert.True(Installed());
        }

        [Fact]
        public void AHalfWrittenPackageResumesToTheSameBytes()
        {
            string dir = Path.Combine(Application.persistentDataPath, "installPack");
            Directory.CreateDirectory(dir);
            File.WriteAllBytes(Path.Combine(dir, "game.apk"), m_package.AsSpan(0, 40000).ToArray());
            string file = Download(Md5(m_package));
            Assert.Equal(m_package, File.ReadAllBytes(file));
            Assert.True(Installed());
        }

        [Fact]
        public void AWrongMd5DeletesTheFileAndShowsTheTip()
        {
            string file = Download("0123456789abcdef0123456789abcdef");
            Assert.False(File.Exists(file));
            Assert.False(Installed());
            RENNOTIA.Tips tips = (RENNOTIA.Tips)MainPanelMgr.Instance.GetPanel("Tips");
            Assert.True(tips.gameObject.activeSelf);
            Assert.Equal("下载文件损坏, 请重新下载!", tips.label1.text);
        }

        [Fact]
        public void ADownloadAfterADamagedOneRunsAndIsInstalled()
        {
            Download("0123456789abcdef0123456789abcdef");
            string file = Download(Md5(m_package));
            Assert.Equal(m_package, File.ReadAllBytes(file));
            Assert.True(Installed());
        }
    }
}
