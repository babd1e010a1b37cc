/*
 * Plays the sound effect set in the Inspector when an animation event calls HajikeSePlay, sending
 * it through the AudioMake component that Awake takes from the main camera.
 */
using UnityEngine;
using Assets.script.Audio;

namespace Assets.script
{
    /// <summary>
    /// アニメーションイベントクラス
    /// 選花の軽い音をなる
    /// </summary>
    public class AnimatorEvent : MonoBehaviour
    {
        [SerializeField, Tooltip("効果音")]
        private AudioClip adcClip;  //読み込む効果音

        private AudioMake insAudioMake;
        
        private void Awake()
        {
            // The main camera must already carry AudioMake when Awake runs; if it does not,
            // insAudioMake stays null and HajikeSePlay throws.
            this.insAudioMake = Camera.main.GetComponent<AudioMake>();
        }

        private void Update()
        {
                    
        }

        /// <summary>
        /// 選花の音を再生する
        /// </summary>
        public void HajikeSePlay()
        {
            // StopSe runs before PlaySe, so each event first ends the effect AudioMake is playing
            // and then starts adcClip.
            insAudioMake.StopSe();
            insAudioMake.PlaySe(adcClip);
        }
        
    }
}
