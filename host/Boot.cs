// The boot scene of UI_LogoSelect, the two title scenes, and a scene that only starts a stage's data (InitLoad).
using Assets.script;
using Assets.script.UI_Title_Logo;
using UnityEngine;

namespace Host
{
    public static partial class Game
    {
        public const string SCENE_LOGO = "Logo";
        public const string SCENE_INIT_LOAD = "InitLoad";

        static partial void RegisterBoot()
        {
            Engine.RegisterScene(SCENE_LOGO, () =>
            {
                MakeMainCamera(10f);
                Make("LogoSelect", null, typeof(UI_LogoSelect));
            });
            // No script of src/ belongs to the title scenes: the camera alone.
            Engine.RegisterScene("Title_0", () => MakeSceneCamera(10f));
            Engine.RegisterScene("Title_1", () => MakeSceneCamera(10f));
            Engine.RegisterScene(SCENE_INIT_LOAD, () =>
            {
                MakeSceneCamera(10f);
                Make("InitLoad", null, typeof(InitLoad));
            });
        }
    }
}
