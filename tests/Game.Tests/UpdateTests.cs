/*
 * Serves a fixed 100000-byte package over loopback HTTP and drives DialogUpdate through full,
 * resumed, corrupted and cut-off downloads. The constructor starts the GameServer on a free port,
 * registers only the DialogUpdate and Tips panels and points the UrlPath config at the server;
 * Download then shows the dialog, clicks update and ticks until the button's collider is enabled
 * again. Success means the file under installPack equals the package byte for byte and an
 * installApk line appears in the captured log.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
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
            // Seed 7 fills the package with the same bytes on every run.
            new System.Random(7).NextBytes(m_package);
            Directory.CreateDirectory(m_root);
            File.WriteAllBytes(Path.Combine(m_root, "game.apk"), m_package);
            m_server.Log = line => { };
            // Port 0 lets the server take a free port, read back through HttpPort.
            m_server.StartHttp(0, m_root);
            // The download logs from another thread, so every add and read of the list is locked.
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
            // The update button's collider is disabled while the download runs.
            Assert.False(update.enabled);
            // Up to 300 rounds of a tick plus 10 ms of real time, giving the download thread at
            // least about 3 s.
            for (int i = 0; i < 300 && !update.enabled; i++)
            {
                Engine.Tick(0.1f);
                Thread.Sleep(10);
            }
            Assert.True(update.enabled);
            // The path the finished download is expected at.
            return Path.Combine(Application.persistentDataPath, "installPack", "game.apk");
        }

        bool Installed()
        {
            lock (m_log) return m_log.Exists(line => line.Contains("installApk"));
        }

        static string Md5(byte[] data)
        {
            // Lower-case hex, the form the dialog is given.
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
            // The first 40000 bytes are already on disk; the result must still equal the whole
            // package.
            File.WriteAllBytes(Path.Combine(dir, "game.apk"), m_package.AsSpan(0, 40000).ToArray());
            string file = Download(Md5(m_package));
            Assert.Equal(m_package, File.ReadAllBytes(file));
            Assert.True(Installed());
        }

        [Fact]
        public void AWrongMd5DeletesTheFileAndShowsTheTip()
        {
            string file = Download("0123456789abcdef0123456789abcdef");
            // A hash mismatch removes the file, skips the install and shows the tip with its error
            // text.
            Assert.False(File.Exists(file));
            Assert.False(Installed());
            RENNOTIA.Tips tips = (RENNOTIA.Tips)MainPanelMgr.Instance.GetPanel("Tips");
            Assert.True(tips.gameObject.activeSelf);
            Assert.Equal("下载文件损坏, 请重新下载!", tips.label1.text);
        }

        [Fact]
        public void ADownloadAfterADamagedOneRunsAndIsInstalled()
        {
            // The damaged attempt must not block the next one.
            Download("0123456789abcdef0123456789abcdef");
            string file = Download(Md5(m_package));
            Assert.Equal(m_package, File.ReadAllBytes(file));
            Assert.True(Installed());
        }

        [Fact]
        public void ADownloadCutOffMidwayResumesOnTheNextUpdate()
        {
            // A file server that sends the package's length but only its first 40000 bytes.
            TcpListener cut = new TcpListener(IPAddress.Loopback, 0);
            cut.Start();
            // Accepts connections until the listener stops, when AcceptTcpClient throws
            // SocketException and ends the loop; each request is read to its blank line and
            // answered with the full Content-Length but only 40000 bytes, then the connection
            // closes.
            ThreadPool.QueueUserWorkItem(_ =>
            {
                try
                {
                    while (true)
                    {
                        using (TcpClient client = cut.AcceptTcpClient())
                        {
                            NetworkStream stream = client.GetStream();
                            string request = "";
                            byte[] buf = new byte[1024];
                            while (!request.Contains("\r\n\r\n")) request += Encoding.ASCII.GetString(buf, 0, stream.Read(buf, 0, buf.Length));
                            stream.Write(Encoding.ASCII.GetBytes("HTTP/1.1 200 OK\r\nContent-Length: " + m_package.Length + "\r\nConnection: close\r\n\r\n"));
                            stream.Write(m_package, 0, 40000);
                        }
                    }
                }
                catch (SocketException) { }
            });
            ConfigMgr.Instance.setData("UrlPath", "http://127.0.0.1:" + ((IPEndPoint)cut.LocalEndpoint).Port + "/");
            DialogUpdate.Show("game.apk", "new version", m_package.Length, Md5(m_package));
            StartTests.Run(0.2f);
            Assert.True(Player.Click("btnUpdate"));
            // Waits up to about 3 s for a logged exception from the short read, then 100 ms more
            // before stopping the listener and cancelling.
            for (int i = 0; i < 300; i++)
            {
                lock (m_log) if (m_log.Exists(line => line.Contains("Exception"))) break;
                Thread.Sleep(10);
            }
            Thread.Sleep(100);
            cut.Stop();
            Assert.True(Player.Click("btnCancel"));

            // Back on the full server, the partial file must resume to exactly the package's
            // bytes.
            ConfigMgr.Instance.setData("UrlPath", "http://127.0.0.1:" + m_server.HttpPort + "/");
            string file = Download(Md5(m_package));
            Assert.Equal(m_package, File.ReadAllBytes(file));
            Assert.True(Installed());
        }
    }
}
