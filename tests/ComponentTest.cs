/*
 * Checks small components by sending the host's text commands (event, point, click, drag) through
 * a Runner whose output is dropped, then reading transforms and material values after stepped
 * frames. OpenStage resets the statics a stage start reads, from the random seed and game state to
 * equipment, shop levels and virtual pad keys, so Stage1 starts the same way each time. Axes and
 * virtual keys are static, so tests that set them put them back to 0.
 */
using System.IO;
using Assets.script;
using Assets.script.Input_Control;
using Assets.script.Shop;
using Host;
using UnityEngine;
using Xunit;

namespace Tests
{
    /// <summary>The small components, each in its scene, driven through the host's commands.</summary>
    public class ComponentTest : GameTest
    {
        private readonly Runner insRunner = new Runner(TextWriter.Null);

        private void Do(string line)
        {
            string[] words = line.Split(' ');
            // The first word is the command and the rest are its arguments. "event Main Camera
            // Shake 0.5" gives the command event with the arguments Main, Camera, Shake and 0.5.
            insRunner.Apply(words[0], words[1..]);
        }

        private static void OpenStage()
        {
            // A fixed seed makes the stage's random draws repeat from run to run.
            Random.InitState(4);
            Common.g_GameState = Common.GAME_STATE.GO;
            Common.equipWepon[0] = 0;
            Common.EquipAmuret = Common.SELECT_AMURET.CURE;
            Common.EquipSamon = Common.SELECT_SAMON.GOBLIN;
            // A new array of the same length resets every shop level to 0.
            ShopCommon.ShopDetail = new int[ShopCommon.ShopDetail.Length];
            VirtualKeyInput.VirtualHKey = VirtualKeyInput.VirtualVKey = 0f;
            Start("Stage1");
        }

        [Fact]
        public void AnEventShakesTheCameraOnYWhileItFollowsThePlayer()
        {
            OpenStage();
            Transform cam = Camera.main.transform, player = GameObject.Find("Player").transform;
            Input.SetAxis("Horizontal", 1f);
            Do("event Main Camera Shake 0.5");
            // 0.15 s = 9 frames, the amplitude falling from 0.5 towards 0; the camera keeps following on x.
            var tblOffset = new float[9];
            for (int i = 0; i < 9; i++)
            {
                Engine.Step(1);
                // The camera rests at y 20, so this difference is the shake's offset.
                tblOffset[i] = cam.position.y - 20f;
                Assert.Equal(player.position.x, cam.position.x, 3);
                // The allowed offset shrinks each frame by the formula 0.5 * (1 - i/9), with 1e-4
                // of slack. That is 0.5 at i 0 and about 0.056 at i 8.
                Assert.InRange(Mathf.Abs(tblOffset[i]), 0f, 0.5f * (1f - i / 9f) + 1e-4f);
            }
            // At least one frame must be offset; without this check, a shake that never moved the
            // camera would still pass.
            Assert.Contains(tblOffset, o => o != 0f);
            Engine.Step(1);
            // One frame after the ninth, the camera is exactly back at 20.
            Assert.Equal(20f, cam.position.y);
            Input.SetAxis("Horizontal", 0f);

            // A second call restarts it: it still shakes past the end of the first.
            var shake = cam.GetComponent<CameraShakeOnce>();
            // The second call, 15 frames after the first, restarts the shake.
            shake.Shake(0.5f, 0.5f);
            Engine.Step(15);
            shake.Shake(0.5f, 0.5f);
            Engine.Step(20);
            float y = cam.position.y;
            Engine.Step(1);
            // 36 frames after the first call, the camera still moves from one frame to the next.
            Assert.NotEqual(y, cam.position.y);
            Engine.Step(15);
            y = cam.position.y;
            Engine.Step(5);
            // From 36 to 41 frames after the second call the camera stays still.
            Assert.Equal(y, cam.position.y);
            // Back where the first one started.
            Assert.Equal(20f, y);
            NoExceptions();
        }

        [Fact]
        public void TheFloorTilingFollowsItsScale()
        {
            OpenStage();
            GameObject floor = GameObject.Find("Floor");
            // At the scene's scale the tiling is 8 by 8. One frame after the scale becomes 160 by
            // 40, it is expected at 4 by 16.
            Assert.Equal(new Vector2(8f, 8f), floor.GetComponent<Renderer>().material.mainTextureScale);
            floor.transform.localScale = new Vector3(160f, 40f, 1f);
            Engine.Step(1);
            Assert.Equal(new Vector2(4f, 16f), floor.GetComponent<Renderer>().material.mainTextureScale);
            NoExceptions();
        }

        [Fact]
        public void APickUpButtonGrowsOnHoverShrinksOnLeaveAndDipsOnClick()
        {
            OpenStage();
            Transform amuret = GameObject.Find("AmuretButton").transform, samon = GameObject.Find("SamonButton").transform;
            // Pointing at the other button brings the first back to scale 1 and grows the second
            // to 1.2.
            Do("point AmuretButton");
            Engine.Step(1);
            Assert.Equal(new Vector3(1.2f, 1.2f, 1f), amuret.localScale);
            Do("point SamonButton");
            Engine.Step(1);
            Assert.Equal(Vector3.one, amuret.localScale);
            Assert.Equal(new Vector3(1.2f, 1.2f, 1f), samon.localScale);
            // A battle button's gauge also pops it when used (UI_CircleGauge), so the dip shows on a pad button.
            Transform pad = GameObject.Find("PadUp").transform;
            Do("click PadUp");
            // The virtual vertical key is put back to 0 so the click does not keep moving the
            // player.
            VirtualKeyInput.VirtualVKey = 0f;
            Assert.Equal(Vector3.one, pad.localScale);
            // The button stays at scale 1 for five frames and is back at 1.2 on the sixth.
            Engine.Step(5);
            Assert.Equal(Vector3.one, pad.localScale);
            Engine.Step(1);
            Assert.Equal(new Vector3(1.2f, 1.2f, 1f), pad.localScale);
            NoExceptions();
        }

        [Fact]
        public void DraggingTheStageListScrollsItAlongX()
        {
            Common.ProgressStage = 1;
            Start(Game.SCENE_INTER_MISSION);
            Transform list = GameObject.Find("SurvivorStages").transform;
            Vector3 before = list.position;
            // The drag goes from screen x 1200 to 800 at y 800. The list follows with the same
            // -400 on x and no change on y.
            Do("drag SurvivorStages 1200 800 800 800");
            Assert.Equal(before.x - 400f, list.position.x, 2);
            Assert.Equal(before.y, list.position.y);
            NoExceptions();
        }

        [Fact]
        public void ThePadButtonsMoveThePlayerAsTheStickDoes()
        {
            OpenStage();
            Transform player = GameObject.Find("Player").transform;
            Input.SetAxis("Horizontal", 1f);
            Engine.Step(60);
            Input.SetAxis("Horizontal", 0f);
            // fStick is the x reached with the stick. fPad and fBack are the x moves of the next
            // two 60-frame runs. They are expected to equal fStick and its negative, to one
            // decimal.
            float fStick = player.position.x;
            Do("click PadRight");
            Engine.Step(60);
            // fKey is read before the left click, while the right pad key still holds the virtual
            // horizontal key at 1.
            float fPad = player.position.x - fStick, fKey = VirtualKeyInput.VirtualHKey;
            Do("click PadLeft");
            Engine.Step(60);
            float fBack = player.position.x - fStick - fPad;
            // Cleared so the left pad key does not carry into later frames.
            VirtualKeyInput.VirtualHKey = 0f;
            Assert.Equal(1f, fKey);
            Assert.Equal(fStick, fPad, 1);
            Assert.Equal(-fStick, fBack, 1);
            NoExceptions();
        }
    }
}
