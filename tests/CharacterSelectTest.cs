/*
 * Checks mouse selection in the character-select scene. ClickAt points the mouse at an object's
 * screen position, holds a button for one frame and releases it on the next, so the game sees a
 * press and a release on separate frames. Button 0 selects a character and button 1 unselects it.
 */
using Assets.script;
using Host;
using UnityEngine;
using Xunit;

namespace Tests
{
    public class CharacterSelectTest : GameTest
    {
        private static void ClickAt(GameObject obj, int button)
        {
            Input.mousePosition = Camera.main.WorldToScreenPoint(obj.transform.position);
            Input.SetMouseButton(button, true);
            Engine.Step(1);
            Input.SetMouseButton(button, false);
            Engine.Step(1);
        }

        [Fact]
        public void ClickSelectsMovesInsideCircleAndRightClickUnselects()
        {
            Start(Game.SCENE_CHARACTER_SELECT);
            GameObject chara = GameObject.Find("Chara_A");
            var control = chara.GetComponent<PlayerControl>();

            ClickAt(chara, 0);
            Assert.True(control.GetPlayerSelect);
            // The selection circle is drawn as 100 line points and cleared back to 0 when the
            // character is unselected.
            Assert.Equal(100, chara.GetComponent<LineRenderer>().positionCount);

            Input.SetAxis("Horizontal", 1f);
            Engine.Step(60);
            // With the axis held at 1 for 60 frames, x goes from -4 to 2 while the character stays
            // selected, and the camera moves off 0 with it.
            Assert.Equal(-4f + 6f, chara.transform.position.x, 3);
            Assert.NotEqual(0f, Camera.main.transform.position.x);

            Input.SetAxis("Horizontal", 0f);
            ClickAt(chara, 1);
            Assert.False(control.GetPlayerSelect);
            Assert.Equal(0, chara.GetComponent<LineRenderer>().positionCount);
            NoExceptions();
        }

        [Fact]
        public void OnlyTheLayerPlayerCanBeSelectedAndOneAtATime()
        {
            Start(Game.SCENE_CHARACTER_SELECT);
            // Rock carries a PlayerControl but is not on the Player layer, so clicking it selects
            // nothing.
            ClickAt(GameObject.Find("Rock"), 0);
            Assert.False(GameObject.Find("Rock").GetComponent<PlayerControl>().GetPlayerSelect);

            ClickAt(GameObject.Find("Chara_A"), 0);
            // While Chara_A is selected, a click on Chara_B leaves Chara_B unselected.
            ClickAt(GameObject.Find("Chara_B"), 0);
            Assert.True(GameObject.Find("Chara_A").GetComponent<PlayerControl>().GetPlayerSelect);
            Assert.False(GameObject.Find("Chara_B").GetComponent<PlayerControl>().GetPlayerSelect);

            // The selected one gone, a right click frees the selection for another.
            Object.Destroy(GameObject.Find("Chara_A"));
            Engine.Step(1);
            // With Chara_A destroyed, the right click clears its selection, so the left click that
            // follows can select Chara_B.
            ClickAt(GameObject.Find("Chara_B"), 1);
            ClickAt(GameObject.Find("Chara_B"), 0);
            Assert.True(GameObject.Find("Chara_B").GetComponent<PlayerControl>().GetPlayerSelect);
            NoExceptions();
        }
    }
}
