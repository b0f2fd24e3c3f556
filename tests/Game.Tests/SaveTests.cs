/*
 * Boots the story on a data folder, plays it, then boots again on the same folder and checks that
 * rows, a pending choice or wait, variables and config values come back from what was saved. Boot
 * returns the folder it used so the second Boot can reuse it. Values changed directly through
 * ConfigMgr are flushed before the next boot reads them.
 */
using System;
using System.IO;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    /// <summary>
    /// The story's progress on the device: each restart is a new scene on the same data folder,
    /// whose GameStart loads every manager again from there.
    /// </summary>
    public class SaveTests : IDisposable
    {
        /// <summary>
        /// Start shows one and jumps through its single link to next, which sets $n to 2, shows two
        /// and offers Left or Right; a then prints $n, so its row shows the variable outlived the
        /// restart.
        /// </summary>
        const string Script = ":: Start\none\n[[Go|next]]\n:: next\n<<set $n = 2>>\ntwo\n[[Left|a]] | [[Right|b]]\n:: a\nn is <<$n>>\n:: b\nin b\n";

        public void Dispose()
        {
            // Boot points Resources.root at a per-folder copy holding the test script; this puts
            // it back on the shipped folder for later tests.
            Resources.root = StoryScene.Shipped;
        }

        [Fact]
        public void AChoiceComesBackAfterARestartAndGoesOn()
        {
            string data = StoryScene.Boot(Script);
            StoryScene.Run(4f);
            Assert.Equal(new[] { "[000000]one", "[000000]two", "--" }, StoryScene.Rows());

            StoryScene.Boot(Script, data);
            // The second boot brings back the same rows and the pending choice instead of starting
            // over at one.
            Assert.Equal(new[] { "[000000]one", "[000000]two", "--" }, StoryScene.Rows());
            Assert.True(StoryScene.Bottom().choiceItem.gameObject.activeSelf);
            StoryScene.Run(0.1f);
            Assert.True(Player.Click("btnChoiceLeft"));
            // Half the player-change delay plus a 0.2 s margin lets the chosen block's line
            // appear.
            StoryScene.Run(LifeLine.Config.PlayerChangeDelay * 0.5f + 0.2f);
            Assert.Equal(new[] { "[000000]one", "[000000]two", "--", "Left", "--", "[000000]n is 2" }, StoryScene.Rows());
        }

        [Fact]
        public void AWaitComesBackCountingTheTimeAlreadySpent()
        {
            const string script = ":: Start\none\n[[delay 1h^waiting|after]]\n:: after\ndone\n";
            string data = StoryScene.Boot(script);
            StoryScene.Run(2f);
            Assert.True(StoryScene.Bottom().waitLongItem.gameObject.activeSelf);
            // The hour passes while the game is closed.
            double begin = (double)ConfigMgr.Instance.GetData("delayJump_beginTime");
            // Moving the start back 3700 s, more than the 3600 s of 1h, makes the wait already
            // over when the game boots again.
            ConfigMgr.Instance.setData("delayJump_beginTime", begin - 3700);
            ConfigMgr.Instance.Flush();

            StoryScene.Boot(script, data);
            // Right after the restart the wait panel still shows its text; within 6 s the jump
            // runs and done is added.
            Assert.Equal(new[] { "[000000]one" }, StoryScene.Rows());
            Assert.Equal("waiting", StoryScene.Bottom().waitLongItem.m_text.text);
            StoryScene.Run(6f);
            Assert.Equal(new[] { "[000000]one", "[000000]done" }, StoryScene.Rows());
        }

        [Fact]
        public void ResetStartsOverOnAnEmptyScreenAndARestartStaysThere()
        {
            string data = StoryScene.Boot(Script);
            StoryScene.Run(4f);
            Assert.True(Player.Click("btnOption"));
            Assert.True(Player.Click("btnReset"));
            StoryScene.Run(0.1f);
            // Reset leaves only Start's first line, drops the pending choice and clears $n.
            Assert.Equal(new[] { "[000000]one" }, StoryScene.Rows());
            Assert.False(StoryScene.Bottom().choiceItem.gameObject.activeSelf);
            Assert.Null(VarMgr.Instance.GetVarData("n"));

            StoryScene.Boot(Script, data);
            Assert.Equal(new[] { "[000000]one" }, StoryScene.Rows());
            StoryScene.Run(2f);
            Assert.Equal(new[] { "[000000]one", "[000000]two" }, StoryScene.Rows());
        }

        [Fact]
        public void ConfigValuesReadBackAsTheirTypesAfterARestart()
        {
            // A folder of its own, since this test calls ConfigMgr.init directly without booting a
            // scene.
            Application.persistentDataPath = Path.Combine(Path.GetTempPath(), "save-tests-" + Guid.NewGuid().ToString("N"));
            ConfigMgr.Instance.init();
            ConfigMgr.Instance.setData("i", 3);
            ConfigMgr.Instance.setData("d", 1.5);
            ConfigMgr.Instance.setData("s", "x");
            ConfigMgr.Instance.setData("b", true);
            ConfigMgr.Instance.setData("l", 5L);
            ConfigMgr.Instance.Flush();

            // init rereads the flushed file; Assert.Equal compares against the boxed value, so a
            // value read back as another type, such as an int as a long, would not be equal.
            ConfigMgr.Instance.init();
            Assert.Equal(3, ConfigMgr.Instance.GetData("i"));
            Assert.Equal(1.5, ConfigMgr.Instance.GetData("d"));
            Assert.Equal("x", ConfigMgr.Instance.GetData("s"));
            Assert.Equal(true, ConfigMgr.Instance.GetData("b"));
            Assert.Equal(5L, ConfigMgr.Instance.GetData("l"));
            // ServerPort is never set here, so it reads its default.
            Assert.Equal(18080, ConfigMgr.Instance.GetData("ServerPort"));
        }
    }
}
