// The character-select prototype (Cursol.cs, PlayerControl.cs): click a character to move it in its circle.
using Assets.script;
using UnityEngine;

namespace Host
{
    public static partial class Game
    {
        public const string SCENE_CHARACTER_SELECT = "CharacterSelect";

        private static void BuildCharacterSelect()
        {
            MakeMainCamera(10f);
            GameObject canvas = MakeUI("Canvas", null, Vector3.zero);
            MakeUI("Cursol", canvas.transform, Vector3.zero, typeof(Cursol));
            MakeCharacter("Chara_A", new Vector3(-4f, 0f, 0f), LAYER_PLAYER);
            MakeCharacter("Chara_B", new Vector3(4f, 0f, 0f), LAYER_PLAYER);
            // Scenery on the default layer: a click on it selects nothing.
            MakeCharacter("Rock", new Vector3(0f, 0f, 4f), 0);
        }

        private static void MakeCharacter(string name, Vector3 position, int layer)
        {
            GameObject obj = Make(name, null, typeof(SpriteRenderer), typeof(BoxCollider), typeof(LineRenderer), typeof(PlayerControl));
            obj.layer = layer;
            obj.transform.position = position;
            obj.GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("Character/" + name);
        }
    }
}
