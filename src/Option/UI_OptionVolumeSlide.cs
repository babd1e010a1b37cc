/*
 * Binds one volume slider to the option controller. At start it loads the stored level for its
 * VOLUME_TYPE, and each frame it shows the value as a percentage. On a real change it forwards the
 * new level to the matching VolumeChange method of insUI_OptionParent and plays a sample clip for
 * SE, BGS and voice. OnCursolIn moves the parent's selection onto this slider, and SliderValue
 * lets the parent's pad handling read and nudge it.
 */
using UnityEngine;
using UnityEngine.UI;
using Assets.script.Audio;

namespace Assets.script.Option
{
    /// <summary>
    /// オプションのスライダー処理
    /// </summary>
    public class UI_OptionVolumeSlide : MonoBehaviour
    {
        /// <summary>
        /// Left at MAX, the slider matches no case, so it loads nothing and forwards no changes.
        /// </summary>
        [SerializeField, Tooltip("タイプ")]
        private     UI_OptionParent.VOLUME_TYPE     enmVolType          = UI_OptionParent.VOLUME_TYPE.MAX;      //! ボリュームのタイプ
        
        /// <summary>
        /// Last value forwarded; -1 is below anything the parent's pad handling writes, so the
        /// first real value counts as a change.
        /// </summary>
        private     float                           fOldSliderInfo      = -1.0f;
        
        private     Slider                          insSlider;
        private     AudioMake                       insAudioMake;

        [SerializeField, Tooltip("管理してる親")]
        private     UI_OptionParent                 insUI_OptionParent;                 //! UI_OptionParentの情報を保持

        [SerializeField, Tooltip("テスト音声")]
        private     AudioClip                       insPlayAudioClip;                   //! 試しに再生する用のやつ

        [SerializeField, Tooltip("テキスト")]
        private     Text                            insText;                            //! 数値反映用のテキスト

        // Start関数
        private void Start()
        {
            // データ取得など
            insAudioMake = Camera.main.GetComponent<AudioMake>();
            insSlider = transform.GetComponent<Slider>();

            // タイプで分岐
            switch (enmVolType) {
                case UI_OptionParent.VOLUME_TYPE.MASTER:
                    // The chained assignment sets fOldSliderInfo before the slider. If setting the
                    // slider triggers a value-changed callback into OnValueChange, it finds no
                    // difference and neither applies nor plays anything.
                    insSlider.value = fOldSliderInfo = UI_OptionParent.MasterVolume;
                    break;
                case UI_OptionParent.VOLUME_TYPE.BGM:
                    insSlider.value = fOldSliderInfo = UI_OptionParent.BgmVolume;
                    break;
                case UI_OptionParent.VOLUME_TYPE.SE:
                    insSlider.value = fOldSliderInfo = UI_OptionParent.SeVolume;
                    break;
                case UI_OptionParent.VOLUME_TYPE.BGS:
                    insSlider.value = fOldSliderInfo = UI_OptionParent.BgsVolume;
                    break;
                case UI_OptionParent.VOLUME_TYPE.VOICE:
                    insSlider.value = fOldSliderInfo = UI_OptionParent.VoiceVolume;
                    break;
            }
        }

        /// <summary>
        /// Refreshed every frame from the slider, so a value of 80 shows as 80%.
        /// </summary>
        private void Update()
        {
            // パーセンテージに反映
            insText.text = insSlider.value.ToString() + "%";
        }

        // ボリュームの変更処理
        public void OnValueChange()
        {
            float fValue = insSlider.value;

            // Repeated calls with an unchanged value are skipped, so the sample sound is not
            // restarted.
            if(fOldSliderInfo != fValue) {
                // タイプで分岐
                switch (enmVolType) {
                    case UI_OptionParent.VOLUME_TYPE.MASTER:
                        MasterVolumeChange();
                        break;
                    case UI_OptionParent.VOLUME_TYPE.BGM:
                        BgmVolumeChange();
                        break;
                    case UI_OptionParent.VOLUME_TYPE.SE:
                        SeVolumeChange();
                        break;
                    case UI_OptionParent.VOLUME_TYPE.BGS:
                        BgsVolumeChange();
                        break;
                    case UI_OptionParent.VOLUME_TYPE.VOICE:
                        VoiceVolumeChange();
                        break;
                }

                // 情報を保持しておく
                fOldSliderInfo = fValue;
            }
        }

        // マスターボリューム調整
        private void MasterVolumeChange()
        {
            insUI_OptionParent.VolumeChangeMaster(insSlider.value);
        }

        // Bgmボリューム調整
        private void BgmVolumeChange()
        {
            insUI_OptionParent.VolumeChangeBgm(insSlider.value);
        }

        // SEボリューム調整
        private void SeVolumeChange()
        {
            insUI_OptionParent.VolumeChangeSe(insSlider.value);
            if (insPlayAudioClip != null) {
                // Stopping first restarts the sample from its beginning at the level just applied
                // to the mixer.
                insAudioMake.StopSe();
                insAudioMake.PlaySe( insPlayAudioClip );
            }
        }

        // BGSボリューム調整
        private void BgsVolumeChange()
        {
            insUI_OptionParent.VolumeChangeBgs(insSlider.value);
            if (insPlayAudioClip != null) {
                // Same restart as for SE, on the BGS channel.
                insAudioMake.StopBgs();
                insAudioMake.PlayBgs( insPlayAudioClip );
            }
        }

        // Voiceボリューム調整
        private void VoiceVolumeChange()
        {
            insUI_OptionParent.VolumeChangeVoice(insSlider.value);
            if(insPlayAudioClip != null) {
                insAudioMake.PlayVoice(insPlayAudioClip, true, AudioControler.LOOP_VOICE_ID.GENERAL);
            }
        }

        // カーソルが中に入った時
        public void OnCursolIn()
        {
            // Only sets the parent's index; the parent's next Update moves the cursor and plays
            // the select sound.
            insUI_OptionParent.ConvertIndex(enmVolType);
        }

        // アクセス
        public float SliderValue
        {
            // The parent's VolumeChangeCursolInput reads this and writes back the stepped, clamped
            // value.
            get
            {
                return insSlider.value;
            }
            set
            {
                insSlider.value = value;
            }
        }
    }
}
