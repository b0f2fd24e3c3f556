/*
 * Drives the audio toggles and the small dialogs of the booted game, recording the name of every
 * clip an AudioSource plays through the onPlay hook. StartGame resets the engine and boots the
 * player scene on one data folder per test, so calling it twice within a test is a restart that
 * reads back the options saved the first time. Dialogs are opened by clicking their button names
 * and inspected through MainPanelMgr's panels.
 */
using System;
using System.Collections.Generic;
using System.IO;
using RENNOTIA;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    /// <summary>
    /// Music and effects through the options dialog, and the small dialogs' rules.
    /// </summary>
    public class SoundDialogTests : IDisposable
    {
        readonly List<string> m_played = new List<string>();
        readonly Action<AudioClip> m_onPlay;
        string m_data;

        public SoundDialogTests()
        {
            // Kept in a field so Dispose removes the same delegate; otherwise clips played by
            // later tests would land in this list.
            m_onPlay = clip => m_played.Add(clip.name);
            AudioSource.onPlay += m_onPlay;
        }

        public void Dispose()
        {
            AudioSource.onPlay -= m_onPlay;
        }

        void StartGame()
        {
            Engine.Reset();
            // Made once per test: xUnit builds a new instance for each test, and a second call in
            // the same test reuses the folder.
            if (m_data == null) m_data = Path.Combine(Path.GetTempPath(), "sound-tests-" + Guid.NewGuid().ToString("N"));
            Application.persistentDataPath = m_data;
            Player.BuildScene();
            // 2.5 s takes the game past the loading screen, so the story and its music are
            // running.
            StartTests.Run(2.5f);
        }

        static AudioSource Music()
        {
            // The background music is taken as the first looping source found.
            return Array.Find(UnityEngine.Object.FindObjectsOfType<AudioSource>(), s => s.loop);
        }

        static void OpenOptions()
        {
            Assert.True(Player.Click("btnOption"));
            StartTests.Run(0.2f);
        }

        [Fact]
        public void TheMusicToggleStopsTheMusicAcrossARestart()
        {
            StartGame();
            Assert.Contains("bg1", m_played);
            Assert.True(Music().isPlaying);

            OpenOptions();
            Assert.True(Player.Click("toggleBG"));
            Assert.False(Music().isPlaying);

            // After clearing, the restart must not play bg1 again, which shows the off state was
            // saved.
            m_played.Clear();
            StartGame();
            Assert.DoesNotContain("bg1", m_played);
            OpenOptions();
            // The saved off state also shows in the dialog's toggle, and turning it on starts the
            // music again.
            Assert.False(MainPanelMgr.Instance.GetPanel("DialogOption").GetComponent<DialogOption>().m_soundBG.value);
            Assert.True(Player.Click("toggleBG"));
            Assert.True(Music().isPlaying);
        }

        [Fact]
        public void WithEffectsOffTheMessagesMakeNoSound()
        {
            StartGame();
            OpenOptions();
            Assert.True(Player.Click("toggleEffect"));
            Assert.True(Player.Click("btnClose"));
            // Cleared after the toggles, so only sounds from the next 8 s of messages count.
            m_played.Clear();
            StartTests.Run(8f);
            Assert.Empty(m_played);
        }

        [Fact]
        public void CreditsOpenOverTheOptionsAndClose()
        {
            StartGame();
            OpenOptions();
            Assert.True(Player.Click("btnCreater"));
            GameObject creater = MainPanelMgr.Instance.GetPanel("DialogCreater").gameObject;
            Assert.True(creater.activeInHierarchy);
            // The options dialog stays open under the credits, and closing the credits leaves it
            // shown.
            Assert.True(MainPanelMgr.Instance.GetPanel("DialogOption").gameObject.activeSelf);
            Assert.True(Player.Click("btnClose"));
            Assert.False(creater.activeSelf);
            Assert.True(MainPanelMgr.Instance.GetPanel("DialogOption").gameObject.activeSelf);
        }

        [Fact]
        public void ATipHidesAfterItsTimeAndTheSameTipIsNotQueuedTwice()
        {
            StartGame();
            GameObject tip = MainPanelMgr.Instance.GetPanel("Tips").gameObject;
            Tips.show("saved", "e1", 3f);
            StartTests.Run(1f);
            // The same tip shown again while it is up is not queued; if it were, it would come
            // back after the first one hides at 3 s.
            Tips.show("saved", "e1", 3f);
            StartTests.Run(1.9f);
            // About 2.9 s after the first show the tip is still up; 0.3 s later, past its 3 s, it
            // is hidden.
            Assert.True(tip.activeSelf);
            StartTests.Run(0.3f);
            Assert.False(tip.activeSelf);

            // Once hidden, the same tip can be shown again.
            Tips.show("saved", "e1", 3f);
            StartTests.Run(1.5f);
            Assert.True(tip.activeSelf);
        }

        [Fact]
        public void MessageBoxesHideAndCallBackInTheirOwnOrder()
        {
            StartGame();
            var seen = new List<string>();
            GameObject msgBox = MainPanelMgr.Instance.GetPanel("DialogMsgBox").gameObject;
            GameObject payBox = MainPanelMgr.Instance.GetPanel("DialogPayMsgBox").gameObject;

            DialogMsgBox.Show("a", r => seen.Add("msg " + (DIALOGMSG_RESULT)r + " " + msgBox.activeSelf));
            Assert.Equal("a", msgBox.GetComponent<DialogMsgBox>().content.text);
            Player.Click("btnOk");
            DialogMsgBox.Show("b", r => seen.Add("msg " + (DIALOGMSG_RESULT)r + " " + msgBox.activeSelf));
            Player.Click("btnClose");
            DialogPayMsgBox.Show("3", r => seen.Add("pay " + (DIALOGMSG_RESULT)r + " " + payBox.activeSelf));
            Player.Click("btnPayOk");
            DialogPayMsgBox.Show("3", r => seen.Add("pay " + (DIALOGMSG_RESULT)r + " " + payBox.activeSelf));
            Player.Click("btnPayMsgClose");

            // The plain box hides before its confirm callback but is still shown during its cancel
            // callback; the pay box is still shown during confirm, and closing it calls nothing.
            Assert.Equal(new[] { "msg CONFIRM False", "msg CANCEL True", "pay CONFIRM True" }, seen);
            Assert.False(msgBox.activeSelf || payBox.activeSelf);
        }
    }
}
