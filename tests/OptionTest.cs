/*
 * Drives the options scene through pad axes, the Submit button and pointer events, then checks the
 * cursor, sliders, toggles, audio mixer, save and the scene's three exits. Values put in the
 * statics before Start become the scene's starting values, and the tests read results both from
 * the UI objects and from the statics or the save. These helpers rest one frame after each input,
 * and Click points at an object before it clicks. Mixer reads from the mixer on the scene's
 * UI_OptionParent, so it works only while the scene is loaded.
 */
using Assets.script;
using Assets.script.Option;
using Host;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Xunit;

namespace Tests
{
    /// <summary>The "Option" scene: cursor, volumes, toggles and its three exits.</summary>
    public class OptionTest : GameTest
    {
        /// <summary>
        /// One frame held and one released, so each call is a single press of two frames.
        /// </summary>
        private static void Pad(string axis, float value)
        {
            Input.SetAxis(axis, value);
            Engine.Step(1);
            Input.SetAxis(axis, 0f);
            Engine.Step(1);
        }

        private static void Confirm()
        {
            Input.SetButton("Submit", true);
            Engine.Step(1);
            Input.SetButton("Submit", false);
            Engine.Step(1);
        }

        /// <summary>
        /// The pointer-enter event alone moves the cursor; the frame lets the scene act on it.
        /// </summary>
        private static void Point(string name)
        {
            StandInPointer.Send(GameObject.Find(name), EventTriggerType.PointerEnter, null);
            Engine.Step(1);
        }

        /// <summary>
        /// Calls with one argument resolve to this method rather than GameTest's Click, because C#
        /// prefers the overload that needs no default argument filled in.
        /// </summary>
        private static void Click(string name)
        {
            Point(name);
            Input.SetMouseButton(0, true);
            Engine.Step(1);
            StandInPointer.Send(GameObject.Find(name), EventTriggerType.PointerClick, null);
            Input.SetMouseButton(0, false);
            Engine.Step(1);
        }

        /// <summary>
        /// Zero means the cursor stands exactly on that row's object.
        /// </summary>
        private static Vector3 CursolOn(string row) => GameObject.Find(row).transform.position - GameObject.Find("Cursol").transform.position;

        /// <summary>
        /// The bool GetFloat returns is ignored; the value comes from the out parameter. The tests
        /// expect a volume of 60 to give -8, 100 to give 0 and 0 to give -100.
        /// </summary>
        private static float Mixer(string name)
        {
            Object.FindObjectOfType<UI_OptionParent>().GetAudioMixer.GetFloat(name, out float value);
            return value;
        }

        [Fact]
        public void PadAndMouseMoveTheCursor()
        {
            Start(Game.SCENE_OPTION);
            // The cursor starts above the BGM row, so one down lands on it.
            Pad("Vertical", -1f);
            Assert.Equal(Vector3.zero, CursolOn("BgmVolume"));
            Point("Toggle_FullScreen");
            Assert.Equal(Vector3.zero, CursolOn("FullScreen"));
            Pad("Vertical", -1f);
            Pad("Horizontal", 1f);
            Assert.Equal(Vector3.zero, CursolOn("Title"));
            Point("Slider_Voice");
            Assert.Equal(Vector3.zero, CursolOn("VoiceVolume"));

            // A second input in the frame the cursor leaves its row does nothing there: down and right from Voice,
            // then up and confirm from the big-message toggle.
            Input.SetAxis("Horizontal", 1f);
            // Horizontal is already held when the down push arrives, so the right press falls in
            // the frame the cursor leaves Voice.
            Pad("Vertical", -1f);
            Input.SetAxis("Horizontal", 0f);
            Assert.Equal(Vector3.zero, CursolOn("BigMessage"));
            bool isOn = GameObject.Find("Toggle_BigMessage").GetComponent<Toggle>().isOn;
            // Submit is held during the up push, so the confirm falls in the frame the cursor
            // leaves the big-message toggle, and the toggle must stay as it was.
            Input.SetButton("Submit", true);
            Pad("Vertical", 1f);
            Input.SetButton("Submit", false);
            Assert.Equal(Vector3.zero, CursolOn("VoiceVolume"));
            Assert.Equal(isOn, GameObject.Find("Toggle_BigMessage").GetComponent<Toggle>().isOn);
            NoExceptions();
        }

        [Fact]
        public void LeftRightMovesAVolumeBy20AndSetsTheMixer()
        {
            // 80 minus one step of 20 gives 60 on the slider, the static and the "60%" label.
            UI_OptionParent.BgmVolume = 80f;
            Start(Game.SCENE_OPTION);
            Pad("Vertical", -1f);
            Pad("Horizontal", -1f);
            Assert.Equal(60f, GameObject.Find("Slider_Bgm").GetComponent<Slider>().value);
            Assert.Equal(60f, UI_OptionParent.BgmVolume);
            Assert.Equal(-8f, Mixer("VolumeBgm"), 3);
            Assert.Equal("60%", GameObject.Find("Percent_Bgm").GetComponent<Text>().text);
            // The SE slider plays its sample when it changes.
            Pad("Vertical", -1f);
            Pad("Horizontal", -1f);
            // ScreenLines is searched for a line under the SE audio player naming the option
            // sample clip.
            Assert.Contains(Runner.ScreenLines(), l => l.StartsWith("Main Camera/AudioPlayer/SE/") && l.Contains("sound Sound\\Option_Se"));
            NoExceptions();
        }

        [Fact]
        public void ConfirmFlipsAToggleWhichIsSaved()
        {
            // Both toggles start opposite to what the confirms should leave, so each flip is
            // visible.
            Common.BigMsgMode = true;
            Common.FullScreen = false;
            Start(Game.SCENE_OPTION);
            Point("Toggle_BigMessage");
            Confirm();
            // Right moves the cursor from the big-message toggle to the full-screen one.
            Pad("Horizontal", 1f);
            Confirm();
            Assert.False(GameObject.Find("Toggle_BigMessage").GetComponent<Toggle>().isOn);
            Assert.True(GameObject.Find("Toggle_FullScreen").GetComponent<Toggle>().isOn);
            Assert.True(Screen.fullScreen);

            // The statics are reset before loading, so the asserts show the toggles saved when
            // flipped, with no exit from the scene.
            Common.BigMsgMode = true;
            Common.FullScreen = false;
            GameDataSaveLoad.MsgBigModeLoad();
            GameDataSaveLoad.FullScreenLoad();
            Assert.False(Common.BigMsgMode);
            Assert.True(Common.FullScreen);
            NoExceptions();
        }

        [Fact]
        public void CloseUnloadsTheScene()
        {
            Start(Game.SCENE_OPTION);
            Click("Close");
            Assert.DoesNotContain(Game.SCENE_OPTION, Engine.LoadedScenes);
            Assert.Null(Object.FindObjectOfType<UI_OptionParent>());
            NoExceptions();
        }

        [Theory]
        [InlineData(false, "Title_0")]
        [InlineData(true, "Title_1")]
        public void TitleFadesOutAndGoesToTheTitleTheSwitchSays(bool isOpDemo, string strTitle)
        {
            // Only OP_DEMO decides which title scene is loaded after the 60 frames of fade.
            clsGameSwitch.GameSwitch = new bool[(int)clsGameSwitch.GAME_SWITCH_NO.MAX];
            clsGameSwitch.GameSwitch[(int)clsGameSwitch.GAME_SWITCH_NO.OP_DEMO] = isOpDemo;
            Start(Game.SCENE_OPTION);
            Point("Title");
            Confirm();
            Assert.NotNull(GameObject.Find("Canvas/UI_FadeOut(Clone)"));
            Engine.Step(60);
            Assert.Equal(strTitle, Engine.LoadedScenes[0]);
            NoExceptions();
        }

        [Fact]
        public void QuitSavesTheVolumesAndEndsTheProgram()
        {
            UI_OptionParent.MasterVolume = 80f;
            Start(Game.SCENE_OPTION);
            // The cursor starts on the master row, so one right push raises 80 to 100 before Quit
            // saves it.
            Pad("Horizontal", 1f);
            Point("Quit");
            Confirm();
            Assert.True(Engine.QuitRequested);
            // Zeroing first proves the 100 comes from the save.
            UI_OptionParent.MasterVolume = 0f;
            GameDataSaveLoad.AudioSettingLoad();
            Assert.Equal(100f, UI_OptionParent.MasterVolume);
            NoExceptions();
        }

        [Fact]
        public void VolumesStayIn0To100AndZeroMutesTheTrack()
        {
            UI_OptionParent.MasterVolume = 80f;
            UI_OptionParent.SeVolume = 20f;
            Start(Game.SCENE_OPTION);
            // Two steps from 80 stop at 100, not 120, and 100 maps to 0 in the mixer.
            Pad("Horizontal", 1f);
            Pad("Horizontal", 1f);
            Assert.Equal(100f, UI_OptionParent.MasterVolume);
            Assert.Equal(0f, Mixer("VolumeMaster"), 3);
            // Two downs reach the SE row; two lefts from 20 stop at 0, and 0 sets the mixer to
            // -100.
            Pad("Vertical", -1f);
            Pad("Vertical", -1f);
            Pad("Horizontal", -1f);
            Pad("Horizontal", -1f);
            Assert.Equal(0f, UI_OptionParent.SeVolume);
            Assert.Equal(-100f, Mixer("VolumeSe"), 3);
            NoExceptions();
        }
    }
}
