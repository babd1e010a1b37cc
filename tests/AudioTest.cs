/*
 * Drives the audio scene and the stages through the host engine and checks what is heard and how
 * loud. Heard reads the host's screen lines: from a line containing ": sound Sound/Hit ..." it
 * keeps only Sound/Hit. Src reaches an AudioSource by its path under Main Camera/AudioPlayer, so a
 * track's volume, clip and play state can be read directly. Fire sends a named animation event to
 * an object as a clip would, while Audio calls the AudioMake component on the main camera as a
 * script would. Engine.Step then runs the frames that fades, intros and voices need before each
 * assertion.
 */
using System.Linq;
using System.Reflection;
using Assets.script;
using Assets.script.Audio;
using Assets.script.Option;
using Host;
using UnityEngine;
using UnityEngine.Audio;
using Xunit;
using VOICE = Assets.script.Audio.AudioControler.LOOP_VOICE_ID;

namespace Tests
{
    public class AudioTest : GameTest
    {
        /// <summary>
        /// Paths such as "BGM/Loop" or "SE/Main/Track_1" are relative to Main Camera/AudioPlayer. A
        /// wrong path makes Find return null, so the test fails on GetComponent rather than on an
        /// assertion.
        /// </summary>
        private static AudioSource Src(string path) => GameObject.Find("Main Camera/AudioPlayer/" + path).GetComponent<AudioSource>();
        private static AudioMake Audio => Camera.main.GetComponent<AudioMake>();
        private static AudioClip Clip(string path) => Resources.Load<AudioClip>(path);
        /// <summary>
        /// The optional arg goes to FireEvent together with the object and the method name. Events
        /// such as FadeOutBgm and StopBgm are fired with it left null.
        /// </summary>
        private static void Fire(string name, string method, object arg = null) => StandInAnimation.FireEvent(GameObject.Find(name), method, arg);
        /// <summary>The clips that the host's screen lists as heard.</summary>
        private static string[] Heard() => Runner.ScreenLines().Where(l => l.Contains(": sound ")).Select(l => l.Split(": sound ")[1].Split(' ')[0]).ToArray();

        [Fact]
        public void StageBgmPlaysTheIntroThenTheLoopAndTheMixerTakesTheSavedVolumes()
        {
            UI_OptionParent.MasterVolume = 100;
            UI_OptionParent.BgmVolume = 50;
            UI_OptionParent.SeVolume = 0;
            GameDataSaveLoad.AudioSettingSave();
            // This change is made after the save and never saved. The BGM expectation below only
            // holds if the scene sets the mixer from the saved value, not from the live static.
            UI_OptionParent.BgmVolume = 80;

            Start(Game.SCENE_AUDIO);
            // insAudioMixser is a private instance field, so it is read by reflection. If the
            // field is renamed, GetField returns null and the test fails on GetValue.
            var mixer = (AudioMixer)typeof(StartAudioMixserSet).GetField("insAudioMixser", BindingFlags.Instance | BindingFlags.NonPublic)
                .GetValue(GameObject.Find("AudioMixser").GetComponent<StartAudioMixserSet>());
            mixer.GetFloat("VolumeMaster", out float master);
            mixer.GetFloat("VolumeBgm", out float bgm);
            mixer.GetFloat("VolumeSe", out float se);
            // The three values are compared as one tuple, so a mismatch shows master, BGM and SE
            // together; they come from the saved 100, 50 and 0.
            Assert.Equal((0f, -10f, -100f), (master, bgm, se));
            Assert.Equal(new[] { "Sound/Stage_Intro" }, Heard());

            // After 180 frames the intro has given way to the loop, and it is the only clip heard.
            Engine.Step(180);
            Assert.Equal(new[] { "Sound/Stage_Loop" }, Heard());
            NoExceptions();
        }

        [Fact]
        public void AStagePlaysItsOwnMusicOnTheMixerThatTheOptionsSet()
        {
            UI_OptionParent.BgmVolume = 40;
            GameDataSaveLoad.AudioSettingSave();
            Start("Stage1");
            // The clip name uses a backslash here, unlike the Sound/ clips of the audio scene, and
            // Heard compares it exactly as written.
            Assert.Contains("Bgm\\Stage1_Intro", Heard());
            // Here the mixer is read through Game.Mixer, with no reflection; the saved BGM volume
            // of 40 is expected as -12.
            Game.Mixer.GetFloat("VolumeBgm", out float bgm);
            Assert.Equal(-12f, bgm);
            NoExceptions();
        }

        [Fact]
        public void AudioMakePlaysFadesStopsAndMutesTheTracks()
        {
            Start(Game.SCENE_AUDIO);
            // These 180 frames let the intro end, so the loop is the music that the fade and the
            // stop act on.
            Engine.Step(180);
            Fire("Main Camera", "PlayBgs", "Sound/Rain");
            Fire("Main Camera", "PlayBgs2", "Sound/Wind");
            Fire("Main Camera", "PlaySe", "Sound/Hit");
            // After one frame, Sound/Rain is missing from the heard list while Sound/Wind remains.
            // So muting BGS silences the track PlayBgs uses but not the one PlayBgs2 uses.
            Fire("Main Camera", "TrackMuteEnable", "BGS");
            Engine.Step(1);
            Assert.Equal(new[] { "Sound/Stage_Loop", "Sound/Hit", "Sound/Wind" }, Heard());
            Fire("Main Camera", "TrackMuteDisable", "BGS");
            Engine.Step(1);
            Assert.Contains("Sound/Rain", Heard());

            Fire("Main Camera", "FadeOutBgm");
            Engine.Step(30);
            // 30 frames into FadeOutBgm, the loop's volume is expected between 0.15 and 0.25.
            Assert.InRange(Src("BGM/Loop").volume, 0.15f, 0.25f);
            Fire("Main Camera", "StopBgm");
            Engine.Step(1);
            // StopBgm removes the loop from the heard list even while the fade is still running.
            Assert.DoesNotContain("Sound/Stage_Loop", Heard());
            // The fade ends near 0: music played after it keeps its volume.
            Engine.Step(150);
            // The 150 frames before this let the fade finish. The new music then stays at volume
            // 1, which shows the finished fade no longer writes to the source.
            Audio.PlayBgm(Clip("Sound/Boss"));
            Engine.Step(30);
            Assert.Equal(1f, Src("BGM/Loop").volume);

            // Music played over the next scene's intro stops the intro.
            Start(Game.SCENE_AUDIO);
            // This starts while the fresh scene's intro is heard; 60 frames later only Sound/Boss
            // is heard.
            Audio.PlayBgm(Clip("Sound/Boss"));
            Engine.Step(60);
            Assert.Equal(new[] { "Sound/Boss" }, Heard());

            // So does a fade in, which ends near its volume, so a volume set after it holds.
            // No animation event can call FadeInBgm (three parameters): it is called as a script would.
            Start(Game.SCENE_AUDIO);
            // Called with the clip, 0.03 and 1. One frame later the volume is expected between
            // 0.05 and 0.07, and 300 frames later at 1 to two decimals.
            Audio.FadeInBgm(Clip("Sound/Boss"), 0.03f, 1f);
            Engine.Step(1);
            Assert.Equal(new[] { "Sound/Boss" }, Heard());
            Assert.InRange(Src("BGM/Loop").volume, 0.05f, 0.07f);
            Engine.Step(300);
            Assert.Equal(1f, Src("BGM/Loop").volume, 2);
            // The volume is set after the fade has finished. The exact 0.5 one frame later shows
            // the fade no longer overrides it.
            Audio.VolumeChangeBgm(0.5f);
            Engine.Step(1);
            Assert.Equal(0.5f, Src("BGM/Loop").volume);
            NoExceptions();
        }

        [Fact]
        public void WriterAudio2PlaysTheVoiceOverOnTheGeneralVoiceAndStopsItAtTheEnd()
        {
            Start(Game.SCENE_AUDIO);
            var writer = GameObject.Find("Writer").GetComponent<WriterAudio2>();
            // OnVoiceover is called directly with the clip. The intro keeps playing during the
            // voice-over, at half volume.
            writer.OnVoiceover(Clip("Sound/Line1"));
            Engine.Step(1);
            Assert.Equal(new[] { "Sound/Stage_Intro", "Sound/Line1" }, Heard());
            Assert.True(Src("VOICE/Voice").isPlaying);
            Assert.Equal(0.5f, Src("BGM/Intro").volume);

            // OnEnd(true) ends the line: only the intro is heard again, back at volume 1.
            writer.OnEnd(true);
            Engine.Step(1);
            Assert.Equal(new[] { "Sound/Stage_Intro" }, Heard());
            Assert.Equal(1f, Src("BGM/Intro").volume);
            NoExceptions();
        }

        [Fact]
        public void AnimationEventsPlayTheirSoundsOnceTheObjectHasBeenSeen()
        {
            Start(Game.SCENE_AUDIO);
            Fire("EventSe", "EventPlaySe");
            Fire("EventSeFar", "EventPlaySe");
            // EventSeFar starts out of the camera's view. The heard list holds EventSe, the intro
            // and Hajike, in that order, and no EventSeFar.
            Fire("Hajike", "HajikeSePlay");
            Engine.Step(1);
            Assert.Equal(new[] { "Sound/EventSe", "Sound/Stage_Intro", "Sound/Hajike" }, Heard());
            Assert.True(Src("SE/Main").isPlaying);

            // EventSeFar comes into the camera's view: seen, it plays its sound.
            GameObject.Find("EventSeFar").transform.position = new Vector3(-4f, 0f, 2f);
            // One frame after the move lets the object count as seen before its event is fired
            // again.
            Engine.Step(1);
            Fire("EventSeFar", "EventPlaySe");
            Engine.Step(1);
            Assert.Contains("Sound/EventSeFar", Heard());
            NoExceptions();
        }

        [Fact]
        public void SeChannelsAreTakenInTurnAndStopSeStartsTheTurnAgain()
        {
            Start(Game.SCENE_AUDIO);
            // The expectations trace a turn of ten channels. Se_1 and Se_11 land on SE/Main, and
            // Se_2 to Se_10 land on Track_1 to Track_9, so the eleventh sound wraps back to Main.
            for (int i = 1; i <= 11; i++) Audio.PlaySe(Clip("Sound/Se_" + i));
            Assert.Equal("Sound/Se_11", Src("SE/Main").clip.name);
            Assert.Equal("Sound/Se_2", Src("SE/Main/Track_1").clip.name);
            Assert.Equal("Sound/Se_10", Src("SE/Main/Track_9").clip.name);
            Assert.True(Src("SE/Main/Track_1").isPlaying);

            // After the Hajike event, SE/Main holds Sound/Hajike and Track_1 has stopped. The next
            // PlaySe lands on Track_1, so the turn starts again after Main.
            Fire("Hajike", "HajikeSePlay");
            Assert.Equal("Sound/Hajike", Src("SE/Main").clip.name);
            Assert.False(Src("SE/Main/Track_1").isPlaying);
            Audio.PlaySe(Clip("Sound/Se_1"));
            Assert.Equal("Sound/Se_1", Src("SE/Main/Track_1").clip.name);
            NoExceptions();
        }

        [Fact]
        public void AVoiceLowersTheOtherTracksWhileItPlaysAndTheyComeBackAfter()
        {
            Start(Game.SCENE_AUDIO);
            // BGM is set to 0.8 so its lowered and restored values differ from BGS, which keeps
            // its default of 1.
            Audio.VolumeChangeBgm(0.8f);
            Audio.PlayBgs(Clip("Sound/Rain"));
            // Each track is lowered from its own volume and gets it back.
            foreach (VOICE id in new[] { VOICE.GENERAL, VOICE.PLAYER, VOICE.ENEMY })
            {
                // For each voice id: one frame later BGM is at 0.4 (half of 0.8) and BGS at 0.5
                // (half of 1), and 181 frames after that both are back.
                Audio.PlayVoice(Clip("Sound/Voice"), true, id);
                Engine.Step(1);
                Assert.Equal((0.4f, 0.5f), (Src("BGM/Loop").volume, Src("BGS/BGS").volume));
                Engine.Step(181);
                Assert.Equal((0.8f, 1f), (Src("BGM/Loop").volume, Src("BGS/BGS").volume));
            }

            // A looping voice is no voice line: it lowers nothing, and goes on until stopped.
            Audio.PlayVoiceLoop(Clip("Sound/Breath"), VOICE.PLAYER);
            // After 200 frames, longer than the 182 after which a voice line's lowering had ended,
            // the loop voice still plays and BGM is untouched.
            Engine.Step(200);
            Assert.True(Src("VOICE/VoiceLoopPlayer").isPlaying);
            Assert.Equal(0.8f, Src("BGM/Loop").volume);
            // No frame is stepped, so the loop voice stops within the call itself.
            Audio.StopLoopVoice(VOICE.PLAYER);
            Assert.False(Src("VOICE/VoiceLoopPlayer").isPlaying);
            NoExceptions();
        }

        [Fact]
        public void SavedMusicComesBackWhereItWas()
        {
            Start(Game.SCENE_AUDIO);
            // 200 frames put the loop well into its clip, so the saved time is not zero.
            Engine.Step(200);
            AudioSource loop = Src("BGM/Loop");
            float saved = loop.time;
            Audio.SaveBgmAudioClip();
            Audio.PlayBgm(Clip("Sound/Boss"));
            Engine.Step(30);
            // The first load returns true. One frame later the loop has its clip back at the saved
            // time plus that frame, and a second load returns false.
            Assert.True(Audio.LoadBgmAudioClip());
            Engine.Step(1);
            Assert.Equal("Sound/Stage_Loop", loop.clip.name);
            Assert.Equal(saved + Time.FRAME, loop.time, 3);
            Assert.False(Audio.LoadBgmAudioClip());

            // Stopped with its position kept, it starts again from there, once.
            float stopped = loop.time;
            // Stops the loop while keeping its position; it is still stopped ten frames later.
            Audio.BgmStopSave();
            Engine.Step(10);
            Assert.False(loop.isPlaying);
            Audio.ReStartBgm();
            Engine.Step(10);
            // The second ReStartBgm, ten frames after the first, must not reset the position. The
            // time is the stopped time plus the ten frames played since the first call.
            Audio.ReStartBgm();
            Assert.Equal(stopped + 10 * Time.FRAME, loop.time, 3);
            NoExceptions();
        }
    }
}
