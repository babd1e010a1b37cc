// Stand-in for Fungus's WriterAudio (a dialogue asset), written for this project from what
// src/Audio/WriterAudio2.cs uses; it is not the asset's code. A dialogue writer (not in this project)
// would call OnVoiceover, then OnEnd.
using UnityEngine;

namespace Fungus
{
    /// <summary>Plays a dialogue voice on an AudioSource, fading its volume toward targetVolume.</summary>
    public class WriterAudio : MonoBehaviour
    {
        /// <summary>How fast the source's volume moves toward targetVolume, per second.</summary>
        private const float VOLUME_SPEED = 5f;

        [SerializeField] protected float volume = 1f;
        [SerializeField] protected AudioSource targetAudioSource;
        protected float targetVolume;
        protected bool playingVoiceover;

        /// <summary>Takes this object's AudioSource when none is set.</summary>
        protected virtual void Awake()
        {
            if (targetAudioSource == null) targetAudioSource = GetComponent<AudioSource>();
        }

        /// <summary>Moves the source's volume toward targetVolume.</summary>
        protected virtual void Update()
        {
            if (targetAudioSource == null) return;
            targetAudioSource.volume = Mathf.MoveTowards(targetAudioSource.volume, targetVolume, VOLUME_SPEED * Time.deltaTime);
        }

        /// <summary>Stops the source and the voice.</summary>
        protected virtual void Stop()
        {
            targetVolume = 0f;
            playingVoiceover = false;
            if (targetAudioSource != null) targetAudioSource.Stop();
        }

        /// <summary>The writer finished its text; stops the audio when asked.</summary>
        public virtual void OnEnd(bool stopAudio)
        {
            if (stopAudio) Stop();
        }

        /// <summary>Plays the voice clip once on targetAudioSource, at volume.</summary>
        public virtual void OnVoiceover(AudioClip voiceOverClip)
        {
            if (targetAudioSource == null) return;
            playingVoiceover = true;
            targetVolume = volume;
            targetAudioSource.volume = volume;
            targetAudioSource.loop = false;
            targetAudioSource.clip = voiceOverClip;
            targetAudioSource.Play();
        }
    }
}
