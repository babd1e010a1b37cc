// Stand-in for the Unity engine's audio (AudioClip, AudioSource, UnityEngine.Audio.AudioMixer), written for
// this project from what src/ calls; it is not the engine's code. It is silent: sources only keep time.
using System.Collections.Generic;

namespace UnityEngine
{
    /// <summary>A sound: a name and a length in seconds (placeholders from Resources last 3 s).</summary>
    public sealed class AudioClip : Object
    {
        private readonly float fLength;

        internal AudioClip(string name, float length)
        {
            this.name = name;
            fLength = length;
        }

        public float length => fLength;
    }

    /// <summary>
    /// Plays a clip silently: while playing, time moves by the unscaled frame time times pitch, up to the
    /// clip's length, then the source stops (or starts over when loop is set). One-shots count as playing
    /// until their clip's length has passed. Like the engine, a disabled or inactive source does not play,
    /// and one that gets disabled or deactivated stops.
    /// </summary>
    public class AudioSource : Behaviour
    {
        private AudioClip adcClip;
        private float fVolume = 1f;
        private float fPitch = 1f;
        private float fTime;
        private bool isClipPlaying;
        private bool isPaused;
        private bool isSeekPending;                                      // time was set: the next Play starts there
        private readonly List<float> lstOneShots = new List<float>();    // seconds left of each one-shot
        private int intLastFrame = -1;                                  // last frame the source was seen active

        public bool loop;
        public bool mute;

        /// <summary>The stand-in's own (not an engine API): the name of the last clip sent to PlayOneShot, for the host's screen.</summary>
        public string StandInLastOneShot { get; private set; }

        /// <summary>A new or cloned source is silent.</summary>
        internal override void Added()
        {
            StopAll();
            intLastFrame = -1;
        }

        /// <summary>Setting another clip stops the source.</summary>
        public AudioClip clip
        {
            get => adcClip;
            set
            {
                if (ReferenceEquals(adcClip, value)) return;
                adcClip = value;
                isClipPlaying = false;
                isPaused = false;
                isSeekPending = false;
                fTime = 0f;
            }
        }

        /// <summary>Kept in 0..1.</summary>
        public float volume { get => fVolume; set => fVolume = Mathf.Clamp01(value); }
        /// <summary>Kept in -3..3.</summary>
        public float pitch { get => fPitch; set => fPitch = Mathf.Clamp(value, -3f, 3f); }

        /// <summary>Playback position in seconds; setting it seeks (within the clip).</summary>
        public float time
        {
            get { Refresh(); return fTime; }
            set
            {
                Refresh();
                if (adcClip == null) return;
                fTime = Mathf.Clamp(value, 0f, adcClip.length);
                isSeekPending = true;
            }
        }

        public bool isPlaying
        {
            get
            {
                Refresh();
                return isActiveAndEnabled && !isPaused && (isClipPlaying || lstOneShots.Count > 0);
            }
        }

        /// <summary>Plays clip from the start, or from where time was set since the last Play or Stop.</summary>
        public void Play()
        {
            if (!CanPlay()) return;
            if (adcClip == null) return;
            if (!isSeekPending) fTime = 0f;
            isSeekPending = false;
            isClipPlaying = true;
            isPaused = false;
        }

        public void PlayOneShot(AudioClip clip) => PlayOneShot(clip, 1f);
        public void PlayOneShot(AudioClip clip, float volumeScale)
        {
            if (clip == null)
            {
                Debug.LogError("PlayOneShot was called with a null AudioClip.");
                return;
            }
            if (!CanPlay()) return;
            lstOneShots.Add(clip.length);
            StandInLastOneShot = clip.name;
        }

        public void Pause()
        {
            if (isClipPlaying || lstOneShots.Count > 0) isPaused = true;
        }

        public void UnPause() => isPaused = false;

        /// <summary>Stops the clip and the one-shots; time goes back to 0.</summary>
        public void Stop() => StopAll();

        private bool CanPlay()
        {
            Refresh();
            if (!isActiveAndEnabled)
            {
                Debug.LogWarning("Can not play a disabled audio source");
                return false;
            }
            intLastFrame = Time.frameCount;
            return true;
        }

        private void StopAll()
        {
            isClipPlaying = false;
            isPaused = false;
            isSeekPending = false;
            fTime = 0f;
            lstOneShots.Clear();
        }

        /// <summary>A source that missed a frame (disabled or inactive meanwhile) has stopped.</summary>
        private void Refresh()
        {
            if (intLastFrame < Time.frameCount - 1 && (isClipPlaying || lstOneShots.Count > 0)) StopAll();
        }

        internal override void StandInFrame()
        {
            if (!enabled) { StopAll(); return; }
            Refresh();
            intLastFrame = Time.frameCount;
            if (isPaused) return;
            float dt = Time.unscaledDeltaTime * System.Math.Abs(fPitch);
            if (isClipPlaying)
            {
                float len = adcClip == null ? 0f : adcClip.length;
                fTime += dt;
                if (fTime >= len)
                {
                    if (loop && len > 0f) fTime %= len;
                    else { isClipPlaying = false; fTime = 0f; }
                }
            }
            for (int i = lstOneShots.Count - 1; i >= 0; i--)
            {
                lstOneShots[i] -= dt;
                if (lstOneShots[i] <= 0f) lstOneShots.RemoveAt(i);
            }
        }
    }
}

namespace UnityEngine.Audio
{
    /// <summary>A mixer: exposed parameters are stored by name (nothing is mixed).</summary>
    public class AudioMixer : Object
    {
        private readonly Dictionary<string, float> dicParams = new Dictionary<string, float>();

        public AudioMixer() : this("AudioMixer") { }
        public AudioMixer(string name) { this.name = name; }

        /// <summary>Stores the value; returns true.</summary>
        public bool SetFloat(string name, float value)
        {
            dicParams[name] = value;
            return true;
        }

        /// <summary>Whether a value was set under that name, and the value.</summary>
        public bool GetFloat(string name, out float value) => dicParams.TryGetValue(name, out value);

        /// <summary>Stand-in only: every value set, by name.</summary>
        public IReadOnlyDictionary<string, float> StandInValues => dicParams;
    }
}
