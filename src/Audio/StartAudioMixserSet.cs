/*
 * Loads the saved audio settings in Awake and, in Start, writes the master, BGM, SE, BGS and voice
 * levels from Option.UI_OptionParent into exposed AudioMixer parameters. Because Awake runs first,
 * the values are loaded before they are applied.
 */
using UnityEngine;
using UnityEngine.Audio;

namespace Assets.script.Audio
{
	public class StartAudioMixserSet : MonoBehaviour
	{
		[SerializeField]
		[Tooltip("オーディオミキサー")]
		private AudioMixer insAudioMixser;

		// Use this for initialization
		void Awake()
		{
			GameDataSaveLoad.AudioSettingLoad ();
		}
		void Start()
		{
			VolumeChangeMaster(Option.UI_OptionParent.MasterVolume);
			VolumeChangeBgm(Option.UI_OptionParent.BgmVolume);
			VolumeChangeSe(Option.UI_OptionParent.SeVolume);
			VolumeChangeBgs(Option.UI_OptionParent.BgsVolume);
			VolumeChangeVoice(Option.UI_OptionParent.VoiceVolume);
		}
		private void SetMixser( string strMixserName, float fVolume )
		{
			// Maps the value linearly to mixer decibels: a value equal to WARU gives 0, half of it
			// gives -MIXSER_BORDER/2, and 0 gives -MIXSER_BORDER, which the check below lowers to
			// -100.
			float fMixserVolume = fVolume / Option.UI_OptionParent.WARU * Option.UI_OptionParent.MIXSER_BORDER - Option.UI_OptionParent.MIXSER_BORDER;

			if( fMixserVolume <= -Option.UI_OptionParent.MIXSER_BORDER)
			{
				fMixserVolume = -100;
			}

			insAudioMixser.SetFloat( strMixserName, fMixserVolume );
		}
		private void VolumeChangeMaster( float fMasterVolume)
		{
			SetMixser( "VolumeMaster", fMasterVolume );
		}
		private void VolumeChangeBgm( float fBgmVolume )
		{
			SetMixser( "VolumeBgm", fBgmVolume );
		}
		private void VolumeChangeSe( float fSeVolume )
		{
			SetMixser( "VolumeSe", fSeVolume );
		}
		private void VolumeChangeBgs( float fBgsVolume )
		{
			SetMixser( "VolumeBgs", fBgsVolume );
		}
		private void VolumeChangeVoice( float fVoiceVolume )
		{
			SetMixser( "VolumeVoice", fVoiceVolume );
		}
	}
}
