// The "AudioPlayer" prefab that AudioMake (on every main camera) creates: the channel layout AudioControler reads.
using Assets.script.Audio;
using UnityEngine;

namespace Host
{
    public static partial class Game
    {
        static partial void RegisterAudio()
        {
            Engine.RegisterPrefab("AudioPlayer", () =>
            {
                GameObject root = Make("AudioPlayer", null);
                Sources(Make("BGM", root.transform), "Loop", "Intro");
                GameObject se = Sources(Make("SE", root.transform), "Main")[0];
                for (int i = 1; i <= 9; i++) Sources(se, "Track_" + i);
                Sources(Make("BGS", root.transform), "BGS", "BGS2");
                Sources(Make("VOICE", root.transform), "Voice", "VoiceEnemy", "VoicePlayer", "VoiceLoopPlayer", "VoiceLoopEnemy");
                root.AddComponent<AudioControler>();
                return root;
            });
        }

        /// <summary>Children with an AudioSource each, under the parent.</summary>
        private static GameObject[] Sources(GameObject parent, params string[] names)
        {
            var result = new GameObject[names.Length];
            for (int i = 0; i < names.Length; i++) result[i] = Make(names[i], parent.transform, typeof(AudioSource));
            return result;
        }

        /// <summary>The main camera of a scene, with the AudioMake that every main camera carries.</summary>
        public static Camera MakeSceneCamera(float height)
        {
            Camera cam = MakeMainCamera(height);
            cam.gameObject.AddComponent<AudioMake>();
            return cam;
        }
    }
}
