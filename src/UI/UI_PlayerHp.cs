/*
 * Keeps an HP slider over the player: each frame it moves to the screen point of the player's
 * first child and sets the slider to the current share of HP.
 */
using UnityEngine;
using UnityEngine.UI;

using Assets.script.Player_Character;

namespace Assets.script.UI
{
    /// <summary>
    /// プレイヤーUI上にHPを表示する
    /// </summary>
    public class UI_PlayerHp : MonoBehaviour
    {
        [SerializeField, Tooltip("Yオフセット")]
        private float GAGE_YPOS_OFFSET = 150.0f;
        [SerializeField, Tooltip("Xオフセット")]
        private float GAGE_XPOS_OFFSET;
        /// <summary>
        /// Set in the Inspector and read every frame, for both position and HP.
        /// </summary>
        [SerializeField, Tooltip("Playerオブジェクトクラス")]
        private Creture insCre;

        private Slider insSlider;
        /// <summary>
        /// 位置設定
        /// </summary>
        private void PosSet()
        {
            // 位置合わせ 
            var screenPos = Camera.main.WorldToScreenPoint(insCre.gameObject.transform.GetChild(0).position);
            transform.position = screenPos;
        }

        /// <summary>
        /// HPゲージ設定
        /// </summary>
        private void HpGageSet()
        {
            // The float cast avoids integer division: NowHp 30 of MaxHp 120 gives 0.25, not 0.
            insSlider.value = (float)insCre.NowHp / insCre.MaxHp;
        }
        // Use this for initialization
        void Start()
        {
            insSlider = GetComponent<Slider>();
        }

        // Update is called once per frame
        void Update()
        {
            this.PosSet();
            this.HpGageSet();
        }
    }
}
