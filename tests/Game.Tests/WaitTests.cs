/*
 * Exercises the long-wait item against a NetScene, which hosts a server and runs frames until a
 * condition holds. Each test builds a fresh item, calls show with a text, a duration and a start
 * time in seconds, then presses buttons on dialogs fetched by panel name from MainPanelMgr. The
 * tests cover a wait that has already run out, paying diamonds to skip, falling back to the pay
 * dialog, a server-pushed payment and the price formula.
 */
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    public class WaitTests
    {
        /// <summary>
        /// Builds a fresh item on its own GameObject and wires the two labels the tests read back.
        /// </summary>
        static WaitLongItem NewWaitItem()
        {
            GameObject go = new GameObject("waitLongItem");
            WaitLongItem item = go.AddComponent<WaitLongItem>();
            item.m_text = new GameObject("text").AddComponent<UILabel>();
            item.m_castDiamond = new GameObject("castDiamond").AddComponent<UILabel>();
            item.FREE_MAX = -1;
            return item;
        }

        [Fact]
        public void AWaitThatHasPassedEndsThroughDelayEnd()
        {
            using (NetScene scene = new NetScene())
            {
                string id = scene.Register();
                WaitLongItem item = NewWaitItem();
                // The wait started 120 seconds ago and lasts 60, so it has already run out and
                // should end without any button press.
                item.show("wait", 60, TimeUtil.GetSecond() - 120, "Start");
                Assert.Equal("wait", item.m_text.text);

                Assert.True(scene.RunUntil(() => !item.gameObject.activeSelf));
                Assert.True(scene.ServerLogged("delay begin Start 60s for " + id));
                Assert.True(scene.ServerLogged("delay end Start for " + id));
                // A finished wait leaves no jump target stored in the config.
                Assert.Equal(string.Empty, ConfigMgr.Instance.GetData("delayJump_jumpID"));
            }
        }

        [Fact]
        public void ASkipWithEnoughDiamondsPaysThePriceAndRunsTheNextBlock()
        {
            using (NetScene scene = new NetScene())
            {
                string id = scene.Register();
                // The balance is set on both the server and the client so that the client-side
                // check and the server charge agree.
                scene.server.CreditDiamonds(id, 25);
                AccountMgr.Instance.diamond = 25;
                WaitLongItem item = NewWaitItem();
                item.show("wait", 3600, TimeUtil.GetSecond(), "Start");

                item.OnBtnJumpTime();
                DialogPayMsgBox box = (DialogPayMsgBox)MainPanelMgr.Instance.GetPanel("DialogPayMsgBox");
                Assert.True(box.isDisplaying);
                // 3600 seconds at one diamond per six minutes gives a price of 10.
                Assert.Contains("10", box.payValue.text);
                box.onBtnOk();

                // 25 minus the price of 10 leaves 15, checked first on the client and then on the
                // server.
                Assert.True(scene.RunUntil(() => AccountMgr.Instance.diamond == 15));
                Assert.Equal(15, scene.server.GetDiamonds(id));
                Assert.False(item.gameObject.activeSelf);
                RENNOTIA.Tips tips = (RENNOTIA.Tips)MainPanelMgr.Instance.GetPanel("Tips");
                Assert.Equal(Localization.Get("jumpSuccess"), tips.label1.text);
            }
        }

        [Fact]
        public void ASkipWithTooFewDiamondsOffersThePayDialog()
        {
            using (NetScene scene = new NetScene())
            {
                // No diamonds are credited, so the balance is below the price of 10.
                scene.Register();
                WaitLongItem item = NewWaitItem();
                item.show("wait", 3600, TimeUtil.GetSecond(), "Start");

                item.OnBtnJumpTime();
                DialogMsgBox box = (DialogMsgBox)MainPanelMgr.Instance.GetPanel("DialogMsgBox");
                Assert.Equal(Localization.Get("dimondNotEnough"), box.content.text);
                box.onBtnOk();

                Assert.True(MainPanelMgr.Instance.GetPanel("DialogPay").isDisplaying);
                // The item stays active because nothing was charged.
                Assert.True(item.gameObject.activeSelf);
            }
        }

        [Fact]
        public void APayPushUpdatesTheBalance()
        {
            using (NetScene scene = new NetScene())
            {
                string id = scene.Register();
                DialogPay.Show();
                DialogPay pay = (DialogPay)MainPanelMgr.Instance.GetPanel("DialogPay");
                // Frames run first so the dialog has filled its label before the first read.
                scene.Run(0.2f);
                Assert.Equal("0", pay.label_diamond.text);

                scene.server.PushPay(id, 30);
                Assert.True(scene.RunUntil(() => AccountMgr.Instance.diamond == 30));
                // The label trails the balance, so more frames run before it is checked.
                scene.Run(1.5f);
                Assert.Equal("30", pay.label_diamond.text);
            }
        }

        [Fact]
        public void ThePriceIsADiamondPerSixMinutesAtLeastOne()
        {
            using (NetScene scene = new NetScene())
            {
                WaitLongItem item = NewWaitItem();
                item.show("wait", 3600, TimeUtil.GetSecond(), "Start");
                Assert.Equal("10", item.m_castDiamond.text);
                // 60 seconds comes to a tenth of a diamond, which rounds up to the minimum of 1.
                item.show("wait", 60, TimeUtil.GetSecond(), "Start");
                Assert.Equal("1", item.m_castDiamond.text);
            }
        }
    }
}
