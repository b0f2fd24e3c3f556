/*
 * Builds the player's main scene on a fresh engine and data folder, advances time in fixed ticks,
 * and checks the loading screen, the options dialog and the panel helpers. NewScene and Run are
 * shared with the other test classes, which rely on their reset and tick size.
 */
using System;
using System.IO;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    /// <summary>
    /// The start and the screens: the Player's main scene through the engine stand-in, panels,
    /// dialogs and their rules.
    /// </summary>
    public class StartTests
    {
        internal static void NewScene()
        {
            // Clears the previous test's scene before a new, empty data folder is set.
            Engine.Reset();
            Application.persistentDataPath = Path.Combine(Path.GetTempPath(), "start-tests-" + Guid.NewGuid().ToString("N"));
        }

        internal static void Run(float seconds)
        {
            // Ticks are always 0.1 s, so the time rounds up to whole tenths: Run(0.1f) gives one
            // tick, Run(0.25f) three.
            for (float t = 0; t < seconds; t += 0.1f) Engine.Tick(0.1f);
        }

        static MainPanelMgr StartGame()
        {
            NewScene();
            Player.BuildScene();
            // 2 s is past the loading screen, as the first test below checks.
            Run(2f);
            return MainPanelMgr.Instance;
        }

        [Fact]
        public void TheStartShowsLoadingThenTheStory()
        {
            NewScene();
            Player.BuildScene();
            Run(0.5f);
            // At 0.5 s loading is still shown; by 2 s it has gone and PanelStory is active and
            // displaying.
            Assert.True(MainPanelMgr.Instance.GetPanel("PanelLoading").gameObject.activeSelf);
            Run(1.5f);
            Assert.False(MainPanelMgr.Instance.GetPanel("PanelLoading").gameObject.activeSelf);
            PanelBase story = MainPanelMgr.Instance.GetPanel("PanelStory");
            Assert.True(story.gameObject.activeInHierarchy && story.isDisplaying);
        }

        [Fact]
        public void ADialogShowsOverThePanelAndHidesAgain()
        {
            MainPanelMgr mgr = StartGame();
            Assert.True(Player.Click("btnOption"));
            PanelBase option = mgr.GetPanel("DialogOption");
            Assert.True(option.gameObject.activeInHierarchy);
            // The dialog opens over the story panel, which stays active beneath it.
            Assert.True(mgr.GetPanel("PanelStory").gameObject.activeInHierarchy);

            Assert.True(Player.Click("btnClose"));
            Assert.False(option.gameObject.activeSelf);
            Assert.True(mgr.GetPanel("PanelStory").gameObject.activeInHierarchy);
        }

        [Fact]
        public void MutexDialogsHideTheirGroupAndRestoreOnHide()
        {
            NewScene();
            MutexDialogMgr mutex = new GameObject("mutex").AddComponent<MutexDialogMgr>();
            GameObject a = new GameObject("a"), b = new GameObject("b"), other = new GameObject("other");
            mutex.regDialog(a, true, 1);
            mutex.regDialog(b, true, 1);
            mutex.regDialog(other, true, 2);

            mutex.showDialog(a);
            // a and b share group 1, so showing b hides a; other is in group 2 and stays active.
            mutex.showDialog(b);
            Assert.False(a.activeSelf);
            Assert.True(b.activeSelf && other.activeSelf);

            // Hiding b brings back the dialog it hid.
            mutex.showDialog(b, false);
            Assert.True(a.activeSelf);
            Assert.False(b.activeSelf);
            // Registering a dialog twice throws.
            Assert.Throws<ArgumentException>(() => mutex.regDialog(a));
        }

        [Fact]
        public void PanelCloseCallbackRunsWhileShownAndDepthShiftsItsPanels()
        {
            NewScene();
            GameObject go = new GameObject("panel");
            UIPanel panel = go.AddComponent<UIPanel>();
            panel.depth = 5;
            GameObject child = new GameObject("child");
            child.transform.parent = go.transform;
            UIPanel inner = child.AddComponent<UIPanel>();
            inner.depth = 6;
            PanelBase pb = go.AddComponent<PanelBase>();

            // Setting the PanelBase depth moves its own UIPanel from 5 to 12 and shifts the child
            // by the same 7, keeping its gap of 1: 6 becomes 13.
            pb.depth = 12;
            Assert.Equal(12, panel.depth);
            Assert.Equal(13, inner.depth);

            bool shownInCallback = false;
            pb.Show(true);
            // Set after Show so the callback reads isDisplaying while Hide runs.
            pb.closeCallBack = () => shownInCallback = pb.isDisplaying;
            pb.Hide(false);
            Assert.True(shownInCallback);
            Assert.False(pb.isDisplaying);
            // Hide(false) marks the panel not displaying but leaves its GameObject active.
            Assert.True(go.activeSelf);
        }
    }
}
