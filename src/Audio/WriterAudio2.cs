/*
 * Fungus WriterAudio subclass that sends voice-over clips to the general voice track of the
 * camera's AudioMake, where they lower BGM, SE and BGS while playing, and that stops that track
 * when writing ends with stopAudio.
 */
using UnityEngine;
using Fungus;

namespace Assets.script.Audio
{
	public class WriterAudio2 : WriterAudio
	{
		AudioMake insAudioMake;

		protected override void Awake()
		{
			base.Awake ();

			insAudioMake = Camera.main.GetComponent<AudioMake> ();
		}

		public override void OnEnd(bool stopAudio)
		{
			if (stopAudio)
			{
				//曲切り替えでボイスも止まるので…
				if (insAudioMake != null) {
					insAudioMake.StopVoice (AudioControler.LOOP_VOICE_ID.GENERAL);
				}
				Stop();
			}
		}

		public override void OnVoiceover(AudioClip voiceOverClip)
		{
			if (targetAudioSource == null) {
				return;
			}

			playingVoiceover = true;

			if (insAudioMake != null) {
				insAudioMake.PlayVoice (voiceOverClip, false, AudioControler.LOOP_VOICE_ID.GENERAL);
				return;
			}

			// Used only when no AudioMake was found: the base source plays the clip, starting at
			// volume 0 with targetVolume as its goal.
			targetAudioSource.volume = 0f;
			targetVolume = volume;
			targetAudioSource.loop = false;
			targetAudioSource.clip = voiceOverClip;
			targetAudioSource.Play();
		}
	}
}
