/*
 * Creates the audio player from the Resources prefab named AudioPlayer in Awake, parents it under
 * this object and forwards every call to its AudioControler. Other components fetch this component
 * from the main camera and never reach the controller directly. Defaults set here, such as the
 * general voice track, no stop, and pitch or volume 1, apply to callers that leave those arguments
 * out.
 */
using UnityEngine;

namespace Assets.script.Audio
{
	public class AudioMake : MonoBehaviour
	{
		private const string RESOURCES_AUDIO_MAKE = "AudioPlayer";

		private GameObject objAudio;
		private AudioControler insAudioControler;

		void Awake ()
		{
			// Resources.Load returns null if no prefab has this name, and Instantiate then throws.
			// The controller exists only after this Awake, and Awake order across objects is not
			// fixed, so callers should reach it from Start or later.
			objAudio = Instantiate ( Resources.Load<GameObject> (RESOURCES_AUDIO_MAKE));
			objAudio.name = RESOURCES_AUDIO_MAKE;

			insAudioControler = objAudio.GetComponent<AudioControler> ();
			// Parenting destroys the player together with this object; the name is reassigned so
			// the clone suffix is dropped.
			objAudio.transform.SetParent (transform);
		}

		public void PlayBgm(AudioClip adcLoop)
		{
			insAudioControler.PlayBgm (adcLoop);
		}
		/// <summary>
		/// fOffset defaults to 32.8, the same value that StageBgm passes.
		/// </summary>
		public void PlayBgm(AudioClip adcLoop, AudioClip adcIntro, float fOffset = 32.8f)
		{
			insAudioControler.PlayBgm (adcLoop, adcIntro, fOffset);
		}
		/// <summary>
		/// Sets the baseline that VolumeChangeBgmHalf and VolumeChangeBgmRecovery work from.
		/// </summary>
		public void VolumeChangeBgm( float fVolume ){
			insAudioControler.VolumeChangeBGM (fVolume);
		}
		public void VolumeChangeBgmHalf(){
			insAudioControler.VolumeChangeBgmHalf ();
		}
		public void VolumeChangeBgmRecovery()
		{
			insAudioControler.VolumeRecoveryBgm ();
		}
		/// <summary>
		/// BgmStopSave and ReStartBgm keep one position on this player; SaveBgmAudioClip and
		/// LoadBgmAudioClip keep a clip and position in static fields that another player can
		/// resume.
		/// </summary>
		public void BgmStopSave()
		{
			insAudioControler.PlayBgmStopSave ();
		}
		public void ReStartBgm()
		{
			insAudioControler.SaveBgmReStart ();
		}

		public void SaveBgmAudioClip()
		{
			insAudioControler.SaveAudioClipPos ();
		}

		/// <summary>
		/// Returns false when no clip was saved, and nothing plays in that case.
		/// </summary>
		public bool LoadBgmAudioClip()
		{
			return insAudioControler.LoadAudioClipPos ();
		}

		public void SaveClearBgm()
		{
			insAudioControler.SaveClearBgm ();
		}


		/// <summary>
		/// Each call takes the next of the ten SE tracks and resets all SE volumes to 1.
		/// </summary>
		public void PlaySe ( AudioClip adcSe )
		{
			insAudioControler.PlaySe (adcSe);
		}
		public void PlayBgs ( AudioClip adcBgs )
		{		
			insAudioControler.PlayBgs (adcBgs);
		}
		public void PlayBgs2 ( AudioClip adcBgs )
		{		
			insAudioControler.PlayBgs2 (adcBgs);
		}

		public void VolumeChangeSe( float fVolume )
		{
			insAudioControler.VolumeChangeSe (fVolume);
		}
		public void PitchChangeSe( float fPitch )
		{
			insAudioControler.PitchChangeSe (fPitch);
		}

		/// <summary>
		/// With the defaults, the clip layers on the general voice track without stopping it.
		/// </summary>
		public void PlayVoice( AudioClip adcVoice, bool isVoiceStop = false, AudioControler.LOOP_VOICE_ID PlayTrack = AudioControler.LOOP_VOICE_ID.GENERAL )
		{
			insAudioControler.PlayVoice (adcVoice, isVoiceStop, PlayTrack);
		}

		public void PlayVoiceLoop(AudioClip adcVoice, AudioControler.LOOP_VOICE_ID enmId, bool isVoiceStop = false)
		{
			insAudioControler.PlayVoiceLoop (adcVoice, enmId, isVoiceStop);
		}

		public void StopBgm()
		{
			insAudioControler.StopBgm ();
		}

		public void FadeInBgm(AudioClip adc, float fTime, float fVolume )
		{
			insAudioControler.FadeInBgm (adc, fTime, fVolume);
		}
		public void FadeOutBgm()
		{
			insAudioControler.FadeOutBgm ();
		}

		public void StopSe()
		{
			insAudioControler.StopSe ();
		}
		public void StopBgs()
		{
			insAudioControler.StopBgs ();
		}
		public void StopBgs2()
		{
			insAudioControler.StopBgs2 ();
		}

		public void StopVoice( AudioControler.LOOP_VOICE_ID PlayTrack= AudioControler.LOOP_VOICE_ID.GENERAL )
		{
			insAudioControler.StopVoice (PlayTrack);
		}

		/// <summary>
		/// Stops the three one-shot voice tracks; loop voices keep playing.
		/// </summary>
		public void AllStopVoice()
		{
			insAudioControler.AllStopVoice ();
		}

		public void StopLoopVoice(AudioControler.LOOP_VOICE_ID enmId)
		{
			insAudioControler.StopLoopVoice (enmId);
		}

		//ステージ開始時などに全サウンド止める為に使う
		public void AllStop ()
		{
			// Stops every source, including loop voices and the ten SE tracks, but leaves volume
			// and pitch unchanged.
			insAudioControler.AllStop ();
		}


		// 音のピッチを上げたり下げたり演出とかで使う
		/// <summary>
		/// 環境音の速度を変更
		/// </summary>
		/// <param name="fPitch">周波数</param>
		public void ChangeBgsPitch(float fPitch = 1f )
		{
			// Called with no argument, it returns the BGS to normal pitch.
			insAudioControler.ChangeBgsPitch (fPitch);
		}

		/// <summary>
		/// 環境音の音量を変更
		/// </summary>
		public void ChangeBgsVolume( float fBgsVolume = 1f )
		{
			insAudioControler.ChangeBgsVolume (fBgsVolume);
		}
		/// <summary>
		/// 環境音の速度を変更
		/// </summary>
		/// <param name="fPitch">周波数</param>
		public void ChangeBgsPitch2(float fPitch = 1f )
		{
			insAudioControler.ChangeBgsPitch2 (fPitch);
		}

		/// <summary>
		/// 環境音の音量を変更
		/// </summary>
		/// <param name="fBgsVolume">音量</param>
		public void ChangeBgs2Volume( float fBgsVolume = 1f )
		{
			insAudioControler.ChangeBgs2Volume (fBgsVolume);
		}

        /// <summary>
        /// BGMが再生中か
        /// </summary>
        public bool isPlayBgm()
        {
            return this.insAudioControler.isPlayingBgm();
        }

		public bool isVoiceBusy()
		{
			return insAudioControler.isVoiceBusy ();
		}

		public void TrackMuteEnable ( AudioControler.AUDIO_INFO enmTrack ){
			insAudioControler.TrackMuteEnable (enmTrack);
		}
		public void TrackMuteDisable( AudioControler.AUDIO_INFO enmTrack )
		{
			insAudioControler.TrackMuteDisable (enmTrack);
		}

		/// <summary>
		/// AUDIO_INFO.MAX is not a track and indexes past the table.
		/// </summary>
		public bool isTrackBusy(AudioControler.AUDIO_INFO enmAudio){
			return insAudioControler.isTrackBusy(enmAudio);
		}

		/// <summary>
		/// Counts only the player and enemy one-shot voices, not the general one.
		/// </summary>
		public bool isAudioBusyH_Voice()
		{
			return insAudioControler.isVoiceBusyH_Voice ();
		}
		public bool isAudioBusyLoopH_Voice()
		{
			return insAudioControler.isVoiceBusyLoopH_Voice ();
		}

        public bool isPlayerVoiceBusy()
        {
            return insAudioControler.isPlayingPlayerVoice();
        }
    }
}
