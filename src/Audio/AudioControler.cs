/*
 * Owns every AudioSource of the audio player and exposes play, stop, volume and pitch controls for
 * each category: a BGM loop with an optional intro, ten rotating SE tracks, two BGS tracks, and
 * one-shot and looping voice tracks. Awake fills tblAds, indexed by AUDIO_INFO, and tblAdcSeTrack
 * from a fixed child layout. While any one-shot voice plays, Update halves the BGM, main SE and
 * BGS volumes, and it restores them when all have stopped. A BGM position can be kept on this
 * instance in fSaveBgmTime, or in static fields that outlive it.
 */
using UnityEngine;
using System.Collections;

namespace Assets.script.Audio
{
	public class AudioControler : MonoBehaviour
	{
		public enum AUDIO_INFO
		{
			BGM_LOOP,
			BGM_INTRO,
			SE,
			BGS,
			BGS2,

			VOICE,
			VOICE_ENEMY,
			VOICE_PLAYER,
			VOICE_LOOP_PLAYER,
			VOICE_LOOP_ENEMY,
			MAX
		}

		// ループ再生用
		public enum LOOP_VOICE_ID
		{
			DUMMY,
			GENERAL,
			PLAYER,
			ENEMY
		}

		// 親の名前
		private enum PARENT_ID
		{
			BGM,
			SE,
			BGS,
			VOICE
		}

		// 子のナンバー
		public enum SE_TRACK
		{
			MAIN,
			TRACK_1,
			TRACK_2,
			TRACK_3,
			TRACK_4,
			TRACK_5,
			TRACK_6,
			TRACK_7,
			TRACK_8,
			TRACK_9,
			MAX
		}

		/// <summary>
		/// Holds one source per AUDIO_INFO entry; MAX is only the length, so passing it to the
		/// methods that take a track index reads past the end.
		/// </summary>
		private AudioSource[] tblAds = new AudioSource[(int)AUDIO_INFO.MAX];
		/// <summary>
		/// Slot 0 is the same source as tblAds[SE]; slots 1 to 9 are its children.
		/// </summary>
		private AudioSource[] tblAdcSeTrack = new AudioSource[(int)SE_TRACK.MAX];
		/// <summary>
		/// Baseline that VolumeChangeBgmHalf halves and VolumeRecoveryBgm restores; VolumeChangeBGM
		/// sets it and both PlayBgm overloads reset it to 1. Example: after VolumeChangeBGM(0.8),
		/// halving gives 0.4 and recovery gives 0.8.
		/// </summary>
		private float fBgmOriginalVolume = 1f;
		/// <summary>
		/// Each track's own volume from before a voice lowered it, indexed like tblAds up to VOICE.
		/// </summary>
		private float[] tblVolumeBeforeVoice = new float[(int)AUDIO_INFO.VOICE];

		/// <summary>
		/// Static, so a clip and position saved by SaveAudioClipPos survive this controller being
		/// destroyed and are read by whichever instance plays next; null means nothing is saved.
		/// </summary>
		private static AudioClip adcPlayClipBgm;
		private static float fSaveClipPlayPos;

		/// <summary>
		/// Position kept by PlayBgmStopSave for SaveBgmReStart; -1 means nothing is kept.
		/// </summary>
		private float fSaveBgmTime = -1;

		// 入れ替わったらってやつ
		private bool isOldPlayVoiceInfo;

		/// <summary>
		/// Next SE track that PlaySe uses, cycling from 0 to 9.
		/// </summary>
		private int intTrack;


		void Awake ()
		{
            // The hierarchy must hold the BGM, SE, BGS and VOICE groups as children 0 to 3 in
            // PARENT_ID order, each with its sources in the child order used below; a missing
            // child makes GetChild throw here.
            tblAds[(int)AUDIO_INFO.BGM_LOOP] = transform.GetChild((int)PARENT_ID.BGM).transform.GetChild(0).GetComponent<AudioSource>();
			tblAds[(int)AUDIO_INFO.BGM_INTRO] = transform.GetChild((int)PARENT_ID.BGM).transform.GetChild(1).GetComponent<AudioSource>();

			tblAds[(int)AUDIO_INFO.SE] = transform.GetChild((int)PARENT_ID.SE).transform.GetChild(0).GetComponent<AudioSource>();
			tblAdcSeTrack[(int)SE_TRACK.MAIN] = tblAds[(int)AUDIO_INFO.SE];
			for (int i = 1; i < (int)SE_TRACK.MAX; i++) {
				// The extra tracks hang under the main SE source, child i-1 feeding slot i.
				tblAdcSeTrack[i] = tblAds [(int)AUDIO_INFO.SE].transform.GetChild (i-1).GetComponent<AudioSource> ();
			}

			tblAds[(int)AUDIO_INFO.BGS] = transform.GetChild((int)PARENT_ID.BGS).transform.GetChild(0).GetComponent<AudioSource>();
			tblAds[(int)AUDIO_INFO.BGS2] = transform.GetChild((int)PARENT_ID.BGS).transform.GetChild(1).GetComponent<AudioSource>();

			tblAds[(int)AUDIO_INFO.VOICE] = transform.GetChild((int)PARENT_ID.VOICE).transform.GetChild(0).GetComponent<AudioSource>();
			tblAds[(int)AUDIO_INFO.VOICE_ENEMY] = transform.GetChild((int)PARENT_ID.VOICE).transform.GetChild(1).GetComponent<AudioSource>();
			tblAds[(int)AUDIO_INFO.VOICE_PLAYER] = transform.GetChild((int)PARENT_ID.VOICE).transform.GetChild(2).GetComponent<AudioSource>();
			tblAds[(int)AUDIO_INFO.VOICE_LOOP_PLAYER] = transform.GetChild((int)PARENT_ID.VOICE).transform.GetChild(3).GetComponent<AudioSource>();
			tblAds[(int)AUDIO_INFO.VOICE_LOOP_ENEMY] = transform.GetChild((int)PARENT_ID.VOICE).transform.GetChild(4).GetComponent<AudioSource>();
		}

		void Update ()
		{
            // ボイス状態が変化しているか
            bool current_voice_busy = isVoiceBusy();
            // Acts only when the busy state changes, so the halving runs once when a voice starts
            // and the restore runs once when all one-shot voices have stopped.
            if (this.isOldPlayVoiceInfo != current_voice_busy)
            {
                this.isOldPlayVoiceInfo = current_voice_busy;
                if (current_voice_busy)
                {
                    // ボイス音量Down
                    this.PlayVoiceGainEtc();
                }
                else
                {
                    // ボイス音量Up
                    this.PlayVoiceRevGainEtc();
                }
            }

		}
			
        private Coroutine corBgmIntro;

        /// <summary>
        /// Single-part BGM. If the clip equals the one saved by SaveAudioClipPos, it resumes from
        /// the saved position and clears the save. An intro still playing is stopped with its wait.
        /// </summary>
        public void PlayBgm( AudioClip adcloop )
		{
			// Without this, the old wait would see the intro go silent after the Stop below and
			// call Play on the loop source, restarting this clip and losing a resumed position.
			if(corBgmIntro != null)
			{
				StopCoroutine(corBgmIntro);
				corBgmIntro = null;
			}
			tblAds[(int)AUDIO_INFO.BGM_INTRO].Stop();

            fBgmOriginalVolume = 1;
            tblAds[(int)AUDIO_INFO.BGM_LOOP].volume = 1;

            if (adcloop != adcPlayClipBgm)
            {
                // 普通のBGM
                tblAds[(int)AUDIO_INFO.BGM_LOOP].clip = adcloop;
                tblAds[(int)AUDIO_INFO.BGM_LOOP].Play();
            }
            else
            {
                // セーブしてあるBGM
                tblAds[(int)AUDIO_INFO.BGM_LOOP].clip = adcloop;
                tblAds[(int)AUDIO_INFO.BGM_LOOP].time = AudioControler.fSaveClipPlayPos;
                tblAds[(int)AUDIO_INFO.BGM_LOOP].Play();

                // Clearing the save means a later call with the same clip starts over instead of
                // resuming.
                this.SaveClearBgm();
            }
		}
		// 普通のBGM再生
		// T/イントロありイントロ再生後ループ化
		public void PlayBgm(	AudioClip adcloop,		// ループパート
								AudioClip adcIntro,
								float fOffsetFrame
							)
        {
			// Unlike the single-clip overload, this one ignores the static save.
			if(corBgmIntro != null)
			{
				StopCoroutine(corBgmIntro);
				corBgmIntro = null;
			}

            tblAds[(int)AUDIO_INFO.BGM_LOOP].volume = 1;
			tblAds[(int)AUDIO_INFO.BGM_INTRO].volume = 1;
            fBgmOriginalVolume = 1;

            tblAds[(int)AUDIO_INFO.BGM_LOOP].clip = adcloop;
            // The loop is assigned and started here so it plays alone when there is no intro; with
            // an intro it is paused at once, and LoopPartPlayWait calls Play on it later.
            tblAds[(int)AUDIO_INFO.BGM_LOOP].Play();

            if( null != adcIntro){
				PauseBgm();
				tblAds[(int)AUDIO_INFO.BGM_INTRO].clip = adcIntro;
				tblAds[(int)AUDIO_INFO.BGM_INTRO].Play();

                // Kept so that the next PlayBgm or fade-in can cancel the wait before it changes
                // clips.
                this.corBgmIntro = StartCoroutine(LoopPartPlayWait());
			}
		}

        /// <summary>
        /// イントロが終了するまで待機
        /// </summary>
        private System.Collections.IEnumerator LoopPartPlayWait()
        {
            // Polls once per frame, so the loop starts on the first frame the intro reports not
            // playing, up to one frame after it ends.
            while (tblAds[(int)AUDIO_INFO.BGM_INTRO].isPlaying) { yield return null; }

			tblAds[(int)AUDIO_INFO.BGM_LOOP].Play();
			// Cleared so that later calls see no wait pending.
			this.corBgmIntro = null;

            yield break;
        }

		private void LoopPartPlay(){
			// Acts only when no stop-save position is pending, so it cannot override a position
			// kept for SaveBgmReStart.
			if (fSaveBgmTime == -1) {
				tblAds [(int)AUDIO_INFO.BGM_LOOP].Play ();
				tblAds [(int)AUDIO_INFO.BGM_INTRO].Stop ();
			}
		}

		public void StopBgm()
		{
			tblAds[(int)AUDIO_INFO.BGM_LOOP].Stop();
			tblAds[(int)AUDIO_INFO.BGM_INTRO].Stop();
		}

		public void PauseBgm()
		{
			// Only the loop source is paused; the intro keeps playing.
			tblAds [(int)AUDIO_INFO.BGM_LOOP].Pause ();
		}

		//BGMのボリュームをフェードアウトを除いてその場で変更						
		public void VolumeChangeBGM( float fBgmVolume=1f )
		{
			// Remembered so halving and recovery scale from this value.
			fBgmOriginalVolume = fBgmVolume;
			tblAds[(int)AUDIO_INFO.BGM_LOOP].volume = fBgmVolume;
			tblAds[(int)AUDIO_INFO.BGM_INTRO].volume = fBgmVolume;
		}

		// BGM音量Half
		public void VolumeChangeBgmHalf()
		{
			// Halves the remembered baseline rather than the current volume, so calling it twice
			// still gives half, not a quarter.
			tblAds[(int)AUDIO_INFO.BGM_LOOP].volume = fBgmOriginalVolume/2;
			tblAds[(int)AUDIO_INFO.BGM_INTRO].volume = fBgmOriginalVolume/2;
		}

		// BGM音量リカバリー
		public void VolumeRecoveryBgm()
		{
            Debug.Log("復元>" + this.fBgmOriginalVolume);
			tblAds[(int)AUDIO_INFO.BGM_LOOP].volume = fBgmOriginalVolume;
			tblAds[(int)AUDIO_INFO.BGM_INTRO].volume = fBgmOriginalVolume;
		}

		// フェードイン対応の機能
		public void FadeInBgm( AudioClip adcPlayMusic, float fFadeInTime=0.03f, float fVolume=1f )
		{
			StartCoroutine( BgmFadeIn(adcPlayMusic, fFadeInTime, fVolume) );
		}

		private System.Collections.IEnumerator BgmFadeIn( AudioClip adcPlayMusic, float fFadeInTime, float fVolume )
		{
			// An intro still playing is stopped with its wait, as PlayBgm does.
			if(corBgmIntro != null)
			{
				StopCoroutine(corBgmIntro);
				corBgmIntro = null;
			}
			tblAds[(int)AUDIO_INFO.BGM_INTRO].Stop();

            tblAds [(int)AUDIO_INFO.BGM_LOOP].clip = adcPlayMusic;
            tblAds [(int)AUDIO_INFO.BGM_LOOP].Play ();
            tblAds[(int)AUDIO_INFO.BGM_LOOP].volume = 0;

            // Lerp moves by fFadeInTime of the remaining gap each frame, so a bigger value fades
            // faster; the default 0.03 closes 3% per frame. The gap never closes exactly, so the
            // fade ends within 0.001 of the volume, which a source keeps within 0..1.
            while (Mathf.Abs(tblAds[(int)AUDIO_INFO.BGM_LOOP].volume - Mathf.Clamp01(fVolume)) > 0.001f)
            {
                // Example from 0 toward 1 with 0.03: 0.03, then 0.0591, then 0.0873.
                tblAds[(int)AUDIO_INFO.BGM_LOOP].volume = Mathf.Lerp(tblAds[(int)AUDIO_INFO.BGM_LOOP].volume, fVolume, fFadeInTime);
                yield return null;
            }

            // Snaps to the exact target because the lerp stops just short. fBgmOriginalVolume is
            // not changed, so halving and recovery still use the earlier baseline.
            tblAds[(int)AUDIO_INFO.BGM_LOOP].volume = fVolume;
            yield break;
		}

		public void FadeOutBgm()
		{
			StartCoroutine (BgmFadeOut ());
		}

		private System.Collections.IEnumerator BgmFadeOut()
		{
            // Stops once either source is within 0.001 of 0, not both; the lerp never reaches 0
            // exactly.
            while (tblAds[(int)AUDIO_INFO.BGM_LOOP].volume > 0.001f && tblAds[(int)AUDIO_INFO.BGM_INTRO].volume > 0.001f)
            {
                // Example from 1: 0.95, then 0.9025; two sources that both start at 1 fall below
                // 0.001 after about 135 frames. The sources are left playing at that volume, not
                // stopped.
                tblAds[(int)AUDIO_INFO.BGM_LOOP].volume = Mathf.Lerp(tblAds[(int)AUDIO_INFO.BGM_LOOP].volume, 0, 0.05f);
                tblAds[(int)AUDIO_INFO.BGM_INTRO].volume = Mathf.Lerp(tblAds[(int)AUDIO_INFO.BGM_INTRO].volume, 0, 0.05f);
                yield return null;
            }

            yield break;
		}

		//再生を止めて再生位置を保存する
		public void PlayBgmStopSave(){
			tblAds[(int)AUDIO_INFO.BGM_INTRO].Stop();	
			// Read before Stop, which rewinds the source.
			fSaveBgmTime = tblAds [(int)AUDIO_INFO.BGM_LOOP].time;
			tblAds [(int)AUDIO_INFO.BGM_LOOP].Stop ();
		}

		public void SaveBgmReStart()
		{
			// The kept position is used once and then reset to -1, so a second call only logs.
			if (fSaveBgmTime != -1) {
				tblAds [(int)AUDIO_INFO.BGM_LOOP].time = fSaveBgmTime;
				tblAds [(int)AUDIO_INFO.BGM_LOOP].Play ();
				fSaveBgmTime = -1;
			} else {
				Debug.Log("音保存されていない");
			}
		}

        // BGMセーブ
        public void SaveAudioClipPos()
        {
            //BGM再生ポジションを保存
            AudioControler.adcPlayClipBgm = tblAds[(int)AUDIO_INFO.BGM_LOOP].clip;
            // Only the loop source's clip and time are stored; an intro that is still playing is
            // not captured.
            AudioControler.fSaveClipPlayPos = tblAds[(int)AUDIO_INFO.BGM_LOOP].time;
            Debug.Log("save fSaveClipPlayPos>" + AudioControler.fSaveClipPlayPos);
        }

        // BGMロード
        public bool LoadAudioClipPos()
        {
            //BGM再生ポジションを読込
            bool bl = true;
            // With nothing saved it returns false and leaves playback alone. Otherwise PlayBgm
            // sees the matching static clip, resumes it at the saved time and clears the save.
            if (null != AudioControler.adcPlayClipBgm)
            {
                Debug.Log("load fSaveClipPlayPos>" + AudioControler.fSaveClipPlayPos);
                this.PlayBgm(AudioControler.adcPlayClipBgm);
                this.SaveClearBgm();
            }
            else
            {
                bl = false;
            }

            return bl;
        }

        // BGMが再生されているか
        public bool isPlayingBgm()
        {
            return tblAds[(int)AUDIO_INFO.BGM_LOOP].isPlaying;
        }

        // BGMのセーブクリア
        public void SaveClearBgm()
        {
            AudioControler.adcPlayClipBgm = null;
            AudioControler.fSaveClipPlayPos = 0;
        }


		public void PlaySe( AudioClip adcSe )
		{
			// Every call sets all ten SE tracks to volume 1, so a level set by VolumeChangeSe
			// lasts only until the next SE plays.
			VolumeChangeSe (1f);
			// Example: the eleventh call after a reset lands on track 0 again, and Play on a
			// source that is still sounding cuts off its earlier clip.
			tblAdcSeTrack[intTrack].clip = adcSe;
			tblAdcSeTrack[intTrack].Play();
			intTrack++;
            if (intTrack >= (int)SE_TRACK.MAX)
            {
                intTrack = 0;
            }
		}
		//SE全停止
		public void StopSe()
		{
			for (int i = 0; i < (int)SE_TRACK.MAX; i++) {
				tblAdcSeTrack[i].Stop();
			}

			VolumeChangeSe (1f);
			for (int i = 0; i < (int)SE_TRACK.MAX; i++) {
				// Pitch is reset too, so a PitchChangeSe effect ends with StopSe.
				tblAdcSeTrack [i].pitch = 1;
			}

			intTrack = 0;
		}
		//Volume調整
		public void VolumeChangeSe(float fVolume )
		{
			for (int i = 0; i < (int)SE_TRACK.MAX; i++) {
				tblAdcSeTrack[i].volume = fVolume;
			}
		}
		//再生速度調整
		public void PitchChangeSe( float fPitch )
		{
			for (int i = 0; i < (int)SE_TRACK.MAX; i++) {
				tblAdcSeTrack[i].pitch = fPitch;
			}
		}

		// T/BGS
		public void PlayBgs( AudioClip adcBgs )
		{
			// Stopping first and then forcing pitch 1 makes each new BGS start at normal pitch,
			// even after ChangeBgsPitch.
			StopBgs ();
			tblAds[(int)AUDIO_INFO.BGS].clip = adcBgs;
			tblAds[(int)AUDIO_INFO.BGS].Play();

			ChangeBgsPitch (1);
		}
		public void StopBgs()
		{
			tblAds[(int)AUDIO_INFO.BGS].Stop();
		}
		public void ChangeBgsPitch( float fPitch )
		{
			tblAds[(int)AUDIO_INFO.BGS].pitch = fPitch;
		}

		// 音量
		public void ChangeBgsVolume( float fVolume )
		{
			tblAds[(int)AUDIO_INFO.BGS].volume = fVolume;
		}
		//BGS２

		public void PlayBgs2( AudioClip adcBgs )
		{
			StopBgs2 ();
			tblAds[(int)AUDIO_INFO.BGS2].clip = adcBgs;
			tblAds[(int)AUDIO_INFO.BGS2].Play();

			ChangeBgsPitch2 (1);
		}
		public void StopBgs2()
		{
			tblAds[(int)AUDIO_INFO.BGS2].Stop();
		}
		public void ChangeBgsPitch2( float fPitch )
		{
			tblAds[(int)AUDIO_INFO.BGS2].pitch = fPitch;
		}
		// 音量
		public void ChangeBgs2Volume( float fVolume )
		{
			tblAds[(int)AUDIO_INFO.BGS2].volume = fVolume;
		}

		public void PlayVoice( AudioClip adcVoice, bool isStop, LOOP_VOICE_ID PlayTrack)
		{
			// isStop stops the same track first; otherwise PlayOneShot layers the new clip over
			// any voice still playing there.
			if(isStop){
				StopVoice (PlayTrack);
			}

			// DUMMY matches no case and plays nothing.
			switch (PlayTrack) {
			case LOOP_VOICE_ID.GENERAL:
				tblAds[(int)AUDIO_INFO.VOICE].PlayOneShot(adcVoice);
				break;
			case LOOP_VOICE_ID.PLAYER:
				tblAds[(int)AUDIO_INFO.VOICE_PLAYER].PlayOneShot (adcVoice);
				break;
			case LOOP_VOICE_ID.ENEMY:
				tblAds[(int)AUDIO_INFO.VOICE_ENEMY].PlayOneShot (adcVoice);
				break;
			}
		}

		// T/ボイスのループ
		/// <summary>
		/// ループ音声を再生
		/// </summary>
		/// <param name="adcVoiceLoop">ボイスクリップ</param>
		/// <param name="enmId">出力場所</param>
		public void PlayVoiceLoop(AudioClip adcVoiceLoop, LOOP_VOICE_ID enmId, bool isStop )
		{
			if(isStop){
				this.StopLoopVoice(enmId);
			}

            // Only PLAYER uses the player loop source; GENERAL, ENEMY and DUMMY all go to the
            // enemy loop source.
            if (enmId == LOOP_VOICE_ID.PLAYER) {
                Debug.Log("音変え！" + enmId);
				tblAds[(int)AUDIO_INFO.VOICE_LOOP_PLAYER].Stop ();
				tblAds[(int)AUDIO_INFO.VOICE_LOOP_PLAYER].clip = adcVoiceLoop;
				tblAds[(int)AUDIO_INFO.VOICE_LOOP_PLAYER].Play();
			} else {
				tblAds[(int)AUDIO_INFO.VOICE_LOOP_ENEMY].clip = adcVoiceLoop;
				tblAds[(int)AUDIO_INFO.VOICE_LOOP_ENEMY].Play();
			}
		}
		public void StopVoice(LOOP_VOICE_ID PlayTrack)
		{
			switch (PlayTrack) {
			case LOOP_VOICE_ID.GENERAL:
				tblAds[(int)AUDIO_INFO.VOICE].Stop();
				break;
			case LOOP_VOICE_ID.PLAYER:
				tblAds[(int)AUDIO_INFO.VOICE_PLAYER].Stop ();
				break;
			case LOOP_VOICE_ID.ENEMY:
				tblAds[(int)AUDIO_INFO.VOICE_ENEMY].Stop ();
				break;
			}
		}

		public void AllStopVoice()
		{
			tblAds[(int)AUDIO_INFO.VOICE].Stop();
			tblAds[(int)AUDIO_INFO.VOICE_PLAYER].Stop ();
			tblAds[(int)AUDIO_INFO.VOICE_ENEMY].Stop ();
		}

		// T/停止
		public void StopLoopVoice(LOOP_VOICE_ID enmId)
		{
			if ( enmId == LOOP_VOICE_ID.PLAYER) {
				tblAds[(int)AUDIO_INFO.VOICE_LOOP_PLAYER].Stop ();
				// Only the player loop has its clip cleared; the enemy loop keeps its clip.
				tblAds[(int)AUDIO_INFO.VOICE_LOOP_PLAYER].clip = null;
			} else {
				tblAds[(int)AUDIO_INFO.VOICE_LOOP_ENEMY].Stop ();
			}
		}

		/// <summary>
		/// どれか一つでもボイスが再生中かどうか
		/// </summary>
		public bool isVoiceBusy()
		{
			bool bl = false;
			// Loop voice sources are left out, so only one-shot voices lower the other tracks
			// through Update.
			if(tblAds [(int)AUDIO_INFO.VOICE_PLAYER].isPlaying ||
				tblAds [(int)AUDIO_INFO.VOICE_ENEMY].isPlaying ||
				tblAds [(int)AUDIO_INFO.VOICE].isPlaying
			){
				bl = true;
			}
			return bl;
		}

		/// <summary>
		/// サウンドが再生中か
		/// </summary>
		/// <param name="enmPlayTrack">再生トラック</param>
		public bool isTrackBusy( AUDIO_INFO enmPlayTrack)
		{
			return tblAds [(int)enmPlayTrack].isPlaying;
		}

		/// <summary>
		/// 音声を無音にする
		/// </summary>
		/// <param name="track">音声のINFOをしていしてください</param>
		public void TrackMuteEnable(AUDIO_INFO track ){
			tblAds [(int)track].mute = true;
        }

        /// <summary>
        /// 音声を無音にするを解除する
        /// </summary>
        /// <param name="track">音声のINFOをしていしてください</param>
        public void TrackMuteDisable(AUDIO_INFO track )
		{
			tblAds [(int)track].mute = false;
		}

        /// <summary>
        /// ボイス再生中か
        /// </summary>
		public bool isVoiceBusyH_Voice(){			
			// Unlike isVoiceBusy, this does not count the general VOICE source.
			bool bl = false;
			if (tblAds [(int)AUDIO_INFO.VOICE_PLAYER].isPlaying ||
				tblAds [(int)AUDIO_INFO.VOICE_ENEMY].isPlaying
			) {
				bl = true;
			}
			return bl;
		}

        /// <summary>
        /// ループボイス再生中か
        /// </summary>
		public bool isVoiceBusyLoopH_Voice(){			
			bool bl = false;
			if (tblAds [(int)AUDIO_INFO.VOICE_LOOP_PLAYER].isPlaying ||
				tblAds [(int)AUDIO_INFO.VOICE_LOOP_ENEMY].isPlaying 
			) {
				bl = true;
			}
			return bl;
		}

        // キャラ音声か
        public bool isPlayingPlayerVoice()
        {
            bool bl = false;
            if (tblAds[(int)AUDIO_INFO.VOICE_PLAYER].isPlaying)
            {
                bl = true;
            }
            return bl;
        }

        // 音声再生中の音ダウンする
        public void PlayVoiceGainEtc()
        {
            //BGMとSEとBGSとBGS２とメインSEを下げます。
            for (int i = 0; i < (int)AUDIO_INFO.VOICE; i++)
            {
                // Stores the volume from the moment a voice starts, and the restore writes it
                // back, so a volume set while the voice plays is overwritten when it ends.
                // Example: BGM at 0.8 drops to 0.4 and then returns to 0.8.
                tblVolumeBeforeVoice[i] = tblAds[i].volume;
                tblAds[i].volume = tblVolumeBeforeVoice[i] * 0.5f;
            }
        }

        // 音声再生終了後に音を戻す
        public void PlayVoiceRevGainEtc()
        {
            //BGMとSEとBGSとBGS２とメインSEを戻します。
            for (int i = 0; i < (int)AUDIO_INFO.VOICE; i++)
            {
                tblAds[i].volume = tblVolumeBeforeVoice[i];
            }
        }

        // ステージ開始時などに全サウンド止める為に使う
        public void AllStop()
        {
            // The main SE source is in both tables and gets stopped twice, which has no further
            // effect. Resetting intTrack makes the next PlaySe start on track 0.
            for (int i = 0; i < (int)AudioControler.AUDIO_INFO.MAX; i++) {
                tblAds [i].Stop ();
            }

            for (int i = 0; i < (int)SE_TRACK.MAX; i++) {
                tblAdcSeTrack[i].Stop();
            }

            intTrack = 0;
        }
    }
}
