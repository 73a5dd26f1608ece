/*
 * Covers the framework's model, state machine, image binder, timed disabling and translation
 * lookup, mostly through the static Settings.Model and Settings.GlobalModel that the classes read.
 * Two small windows act as states of a net-connector FSM: one runs a 0.5 s loop and, on an event,
 * moves the FSM to the other state. Each window publishes whether it is open as a boolean model
 * field named by its WindowName.
 */
using System.IO;
using System.Reflection;
using org.ElvoMex.Core;
using org.ElvoMex.Core.FiniteStateMachine;
using org.ElvoMex.Core.Model;
using org.ElvoMex.Core.Translation;
using org.ElvoMex.Tools.Runtime.Scripts.Tools.Binders;
using org.ElvoMex.Tools.TextLang;
using SolreTec.Common.SystemSrc.CommonScenes.NetConnector.States;
using SolreTec.Common.Tools;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace Tests
{
    // The maker's framework (model, FSM, paths, translation) through the first commit's classes.
    public class FrameworkTests
    {
        /// <summary>
        /// Its loop adds one scan every 0.5 s while the state is current. Its "OnClickWifi" handler
        /// goes to Password for a non-empty SSID and back to WifiList for an empty one.
        /// </summary>
        private sealed class WifiListWindow : SNetBaseWindow
        {
            public int Scans;

            public WifiListWindow()
            {
                AddLoop(() => Scans++, 0.5f);
                Bind<string>("OnClickWifi", ssid => Parent.Change(ssid == "" ? "WifiList" : "Password"));
            }

            /// <summary>
            /// The model key that is true while this state is current.
            /// </summary>
            public override string WindowName => "WifiListWindow";

            public override string StateName => "WifiList";
        }

        private sealed class PasswordWindow : SNetBaseWindow
        {
            public override string WindowName => "PasswordWindow";

            public override string StateName => "Password";
        }

        private static void SetSerialized(object target, string field, object value)
        {
            target.GetType().GetField(field, BindingFlags.Instance | BindingFlags.NonPublic).SetValue(target, value);
        }

        [Fact]
        public void ModelChangeReachesTheBoundImage()
        {
            Settings.Model = new SimpleModel();
            var go = new GameObject("SoundButton");
            var image = go.AddComponent<Image>();
            var binder = go.AddComponent<UIImageOnOffBind>();
            SetSerialized(binder, "_field", "SoundEnable");
            SetSerialized(binder, "_image", image);
            // The test reads the binder's own sprites, whatever they hold, so it can check
            // identity against image.sprite.
            var on = (Sprite)typeof(UIImageOnOffBind).GetField("_on", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(binder);
            var off = (Sprite)typeof(UIImageOnOffBind).GetField("_off", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(binder);

            // One frame lets the binder start; the field hasn't been set yet, so the image shows
            // the off sprite.
            EngineLoop.Step(0.02f);
            Assert.Same(off, image.sprite);
            Settings.Model.Set("SoundEnable", true);
            Assert.Same(on, image.sprite);
            Settings.Model.Set("SoundEnable", false);
            Assert.Same(off, image.sprite);

            // After its object is destroyed the binder stops reacting, so the image keeps the off
            // sprite.
            Object.DestroyImmediate(go);
            Settings.Model.Set("SoundEnable", true);
            Assert.Same(off, image.sprite);
        }

        [Fact]
        public void ModelPassesTheNewValueOnlyWhenItChanges()
        {
            var model = new SimpleModel();
            var seen = new System.Collections.Generic.List<long>();
            // The handler gets values as long, including the 500 that was set as an int.
            model.EventManager.Bind<long>("OnP1BalanceChanged", value => seen.Add(value));

            model.Set("P1Balance", 500);
            // Setting the same value again raises no event.
            model.Set("P1Balance", 500);
            model.Set("P1Balance", 700L);
            // SilentSet stores 900 without an event; Refresh then raises one with the stored
            // value, which is why 900 is the third entry.
            model.SilentSet("P1Balance", 900L);
            model.Refresh("P1Balance");

            Assert.Equal(new long[] { 500, 700, 900 }, seen);
            Assert.Equal(900, model.GetInt("P1Balance"));
            // A missing key gives back the default that is passed in.
            Assert.Equal(-1, model.GetInt("P2Balance", -1));
        }

        [Fact]
        public void NetWindowsFsmOpensLoopsAndChangesOnAnEvent()
        {
            Settings.Model = new SimpleModel();
            var list = new WifiListWindow();
            var fsm = new FSM();
            fsm.Add(list);
            fsm.Add(new PasswordWindow());

            fsm.Start("WifiList");
            Assert.True(Settings.Model.GetBool("WifiListWindow"));
            fsm.DoUpdate(0.6f);
            // The two updates add up to 1.1 s, which at the 0.5 s period gives 2 scans.
            fsm.DoUpdate(0.5f);
            Assert.Equal(2, list.Scans);

            fsm.Invoke("OnClickWifi", "HomeNet");
            Assert.Equal("Password", fsm.CurrentStateName);
            Assert.False(Settings.Model.GetBool("WifiListWindow"));
            Assert.True(Settings.Model.GetBool("PasswordWindow"));
            fsm.DoUpdate(1f);
            // The loop stopped when WifiList was left, so the 1 s update adds no scans.
            Assert.Equal(2, list.Scans);
            fsm.Invoke("OnClickWifi", "");
            // PasswordWindow binds no "OnClickWifi", so the event changes nothing in that state.
            Assert.Equal("Password", fsm.CurrentStateName);
        }

        [Fact]
        public void AutoDisableWaitsItsTimeOnTheFrameLoopThenHidesTheObject()
        {
            World.Reset();
            var popup = new GameObject("Popup");
            // The component is set up while the object is inactive, so its time is 0.5 by the time
            // the object is switched on.
            popup.SetActive(false);
            popup.AddComponent<AutoDisable>().time = 0.5f;
            popup.SetActive(true);

            EngineLoop.Step(0.2f);
            // After 0.4 s of the 0.5 the popup is still shown; the next 0.2 s step passes the
            // limit.
            EngineLoop.Step(0.2f);
            Assert.True(popup.activeSelf);
            EngineLoop.Step(0.2f);
            Assert.False(popup.activeSelf);

            popup.SetActive(true);
            // Turning the popup on again starts a new 0.5 s wait: still shown at 0.3 s, hidden at
            // 0.6 s.
            EngineLoop.Step(0.3f);
            Assert.True(popup.activeSelf);
            EngineLoop.Step(0.3f);
            Assert.False(popup.activeSelf);
        }

        [Fact]
        public void TextsFallBackAlongTheLanguageChainThenToTheKey()
        {
            var folder = Path.Combine(Application.streamingAssetsPath, "Translations");
            Directory.CreateDirectory(folder);
            // The es file lacks "Bet" and "Coins", so those keys must come from en.json or
            // common.json.
            File.WriteAllText(Path.Combine(folder, "es.json"), "{\"Win\": \"Gana\"}");
            File.WriteAllText(Path.Combine(folder, "en.json"), "{\"Win\": \"Win\", \"Bet\": \"Bet\"}");
            File.WriteAllText(Path.Combine(folder, "common.json"), "{\"Coins\": \"{0} coins\"}");

            Settings.GlobalModel.Set("Language", "es");
            new InitTextModule().Init();
            Assert.Equal("Gana", Text.Get("Win"));
            Assert.Equal("Bet", Text.Get("Bet"));
            // "{0} coins" is formatted with the argument 5.
            Assert.Equal("5 coins", Text.Get("Coins", 5));
            Assert.Equal("NoSuchKey", Text.Get("NoSuchKey"));

            Settings.GlobalModel.Set("Language", "");
            new InitTextModule().Init();
            // Init replaces an empty language with "en".
            Assert.Equal("en", Settings.GlobalModel.GetString("Language"));
            Assert.Equal("Win", Text.Get("Win"));
        }
    }
}
