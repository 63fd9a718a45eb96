/*
 * Drives the game through the GameRun harness and checks startup and the core services that the
 * panels depend on: the boot timing and the loaded configs, MessageCenter dispatch, UIManager's
 * panel lifecycle hooks, TimerManager's one-shot and looping timers, and the two-button dialog.
 * Every test that needs the engine calls GameRun.Boot first. MessageCenter handlers and
 * UIManager.panelPaths are static and shared between tests, so each test removes whatever it
 * registers.
 */
using System.Collections.Generic;
using System.Linq;
using UIFramework;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    // The first scene, the Engine's boot to the login opening, and the core it rests on.
    public class BootTests
    {
        [Fact]
        public void Boot_LogoWaitsThenEngineLoadsConfigsAndShowsTheOpening()
        {
            GameRun.Boot();

            // The logo's wait must end between 3 and 3.3 seconds after boot. The next asserts pass
            // only once configs are loaded, because the account length limit and card 1001's
            // career come from them.
            Assert.InRange(GameRun.StartSceneAt, 3f, 3.3f);
            Assert.Equal(1f, GameRun.LoadingBarAtOpening);
            Assert.Equal(16, WorldRule.player_account_maxLength);
            Assert.Equal(ECareerType.Sword, CardCfgHelper.instance.GetCfg(1001).career);
        }

        [Fact]
        public void MessageCenter_DispatchesByArgumentCountAndType()
        {
            var got = new List<string>();
            // Three handlers with zero, one and two parameters share one message, so dispatch can
            // only tell them apart by how many arguments are posted and what types they have.
            Handler none = () => got.Add("none");
            Handler<int> one = i => got.Add("int " + i);
            Handler<int, string> two = (i, s) => got.Add("two " + i + s);
            MessageCenter.AddMessage(EMessage.Language_OnChange, none);
            MessageCenter.AddMessage(EMessage.Language_OnChange, one);
            MessageCenter.AddMessage(EMessage.Language_OnChange, two);

            MessageCenter.PostMessage(EMessage.Language_OnChange);
            MessageCenter.PostMessage(EMessage.Language_OnChange, 7);
            // A string argument reaches no handler, because the one-argument handler takes an int
            // only, so nothing is added to got.
            MessageCenter.PostMessage(EMessage.Language_OnChange, "not an int");
            MessageCenter.PostMessage(EMessage.Language_OnChange, 8, "x");
            MessageCenter.RemoveMessage(EMessage.Language_OnChange, none);
            MessageCenter.RemoveMessage(EMessage.Language_OnChange, one);
            MessageCenter.RemoveMessage(EMessage.Language_OnChange, two);
            // All three handlers are removed, so this post reaches nothing and got ends with
            // exactly three entries.
            MessageCenter.PostMessage(EMessage.Language_OnChange);

            Assert.Equal(new[] { "none", "int 7", "two 8x" }, got);
        }

        /// <summary>
        /// Records each lifecycle override in calls, so the test can check the order in which
        /// UIManager runs them.
        /// </summary>
        class HookPanel : UIBasePanel
        {
            public List<string> calls = new List<string>();
            protected override void InitPanelProperty() { calls.Add("property"); }
            protected override void OnBindPanelElements() { calls.Add("bind"); }
            protected override void AddDelegate() { calls.Add("delegate"); }
            public override void InitData(PanelData panelData) { calls.Add("data " + panelData.data); }
            protected override void OnShowPanel() { calls.Add("show"); }
            protected override void OnHidePanel() { calls.Add("hide"); }
        }

        [Fact]
        public void UIManager_RunsThePanelHooksInOrder_LogicCallbackBeforeDelegates()
        {
            GameRun.Boot();
            EPanelID id = System.Enum.GetValues<EPanelID>().First(p => !UIManager.panelPaths.ContainsKey(p));
            UIManager.panelPaths[id] = "UI_Common/Dialog";
            HookPanel panel = null;
            // The logic callback runs after InitPanelProperty and before the bind and delegate
            // hooks. That is why the observers it sets here are already in place when the panel is
            // first shown.
            UIManager.Instance.ShowPanel<HookPanel>(id, new PanelData(1), p =>
            {
                panel = (HookPanel)p;
                panel.calls.Add("logic");
                panel.AddObserver = () => panel.calls.Add("observe");
                panel.RemoveObserver = () => panel.calls.Add("unobserve");
            });
            // Closing runs RemoveObserver before OnHidePanel. Showing the panel again then runs
            // AddObserver, InitData and OnShowPanel without rerunning the property, bind or
            // delegate hooks.
            UIManager.Instance.ClosePanel(id);
            UIManager.Instance.ShowPanel<HookPanel>(id, new PanelData(2), p => panel.calls.Add("logic again"));
            UIManager.Instance.DestroyPanel(id);
            UIManager.panelPaths.Remove(id);

            // Only the first 12 calls are checked, so whatever the second logic callback and
            // DestroyPanel add after them is not pinned down.
            Assert.Equal(new[] { "property", "logic", "bind", "delegate", "observe", "data 1", "show",
                "unobserve", "hide", "observe", "data 2", "show" }, panel.calls.GetRange(0, 12));
        }

        [Fact]
        public void Timers_FireOnceAndInALoop()
        {
            GameRun.Boot();
            int once = 0, loop = 0;
            Handler onOnce = () => once++;
            Handler onLoop = () => loop++;
            // The delays are read as milliseconds, as the counts below show.
            TimerManager.instance.DoOnce(100, onOnce);
            TimerManager.instance.DoLoop(200, onLoop);
            // Over 1.05 seconds the loop fires at 200, 400, 600, 800 and 1000 ms, which is 5
            // times, and the one-shot fires only at 100 ms.
            GameRun.Run(1.05f);
            TimerManager.instance.RemoveHandler(onLoop);
            // After RemoveHandler, another 0.5 seconds adds no loop calls, so loop stays at 5.
            GameRun.Run(0.5f);

            Assert.Equal(1, once);
            Assert.Equal(5, loop);
        }

        [Fact]
        public void Dialog_ButtonRunsItsHandlerAndCloses()
        {
            GameRun.Boot();
            string pressed = null;
            UIDialog.ShowTwoBtn("ui_not_connect_server", () => pressed = "ok", () => pressed = "cancel");
            // Lets the dialog build before its button is clicked.
            GameRun.Run(0.1f);
            GameRun.Click("Dialog/CancelBtn");

            Assert.Equal("cancel", pressed);
            // The click both runs the cancel handler and removes the dialog.
            Assert.Null(GameRun.Find("Dialog/CancelBtn"));
        }
    }
}
