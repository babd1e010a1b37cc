// The "AudioPlayer" prefab that AudioMake (on every main camera) creates: the channel layout AudioControler reads;
// the Audio scene: a stage's sound as its scene holds it; and the one mixer asset.
using Assets.script;
using Assets.script.Audio;
using UnityEngine;
using UnityEngine.Audio;

namespace Host
{
    public static partial class Game
    {
        public const string SCENE_AUDIO = "Audio";

        static partial void RegisterAudio()
        {
            Engine.RegisterScene(SCENE_AUDIO, BuildAudio);
            Engine.RegisterPrefab("AudioPlayer", () =>
            {
                GameObject root = Make("AudioPlayer", null);
                Sources(Make("BGM", root.transform), "Loop", "Intro");
                GameObject se = Sources(Make("SE", root.transform), "Main")[0];
                for (int i = 1; i <= 9; i++) Sources(se, "Track_" + i);
                Sources(Make("BGS", root.transform), "BGS", "BGS2");
                Sources(Make("VOICE", root.transform), "Voice", "VoiceEnemy", "VoicePlayer", "VoiceLoopPlayer", "VoiceLoopEnemy");
                foreach (string path in new[] { "BGM/Loop", "BGS/BGS", "BGS/BGS2", "VOICE/VoiceLoopPlayer", "VOICE/VoiceLoopEnemy" })
                    root.transform.Find(path).GetComponent<AudioSource>().loop = true;
                root.AddComponent<AudioControler>();
                return root;
            });
        }

        /// <summary>
        /// The main camera with AudioMake and StageBgm (an intro, then the loop), the mixer with
        /// StartAudioMixserSet, a dialogue writer's WriterAudio2, and animated objects whose animation events
        /// play a sound: AudioEventPlay on screen and off it, AnimatorEvent.
        /// </summary>
        private static void BuildAudio()
        {
            MakeStageSound(MakeSceneCamera(10f), "Sound/Stage_Intro", "Sound/Stage_Loop");
            Make("Writer", null, typeof(AudioSource), typeof(WriterAudio2));
            MakeEventSe("EventSe", new Vector3(4f, 0f, 0f));
            MakeEventSe("EventSeFar", new Vector3(40f, 0f, 0f));
            Set(Make("Hajike", null, typeof(Animator), typeof(AnimatorEvent)).GetComponent<AnimatorEvent>(), "adcClip", Resources.Load<AudioClip>("Sound/Hajike"));
        }

        private static void MakeEventSe(string name, Vector3 position)
        {
            GameObject obj = Make(name, null, typeof(SpriteRenderer), typeof(Animator), typeof(AudioSource), typeof(AudioEventPlay));
            obj.transform.position = position;
            Set(obj.GetComponent<AudioEventPlay>(), "adcAnimEvSe", Resources.Load<AudioClip>("Sound/" + name));
        }

        /// <summary>The game's one mixer asset: every scene that refers to it gets the same object.</summary>
        public static AudioMixer Mixer => Resources.Load<AudioMixer>("AudioMixer");

        /// <summary>A stage's sound: StageBgm on the main camera (an intro, then the loop) and StartAudioMixserSet on the mixer.</summary>
        private static void MakeStageSound(Camera cam, string intro, string loop)
        {
            StageBgm bgm = cam.gameObject.AddComponent<StageBgm>();
            Set(bgm, "adcIntro", Resources.Load<AudioClip>(intro));
            Set(bgm, "adcLoop", Resources.Load<AudioClip>(loop));
            Set(Make("AudioMixser", null, typeof(StartAudioMixserSet)).GetComponent<StartAudioMixserSet>(), "insAudioMixser", Mixer);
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
