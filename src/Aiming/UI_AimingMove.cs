/*
 * Moves a reticle image onto the mouse pointer every frame and decides whether it shows. Mouse
 * motion turns it on, while right-stick input or the static hover flag turns it off, and
 * getImgEnable reports the result as the aiming mode.
 */
using Assets.script.Input_Control;
using UnityEngine;
using UnityEngine.UI;

namespace Assets.script.Aiming
{
    /// <summary>
    /// マウスエイミングのレティクル
    /// マウスを動かすと表示してマウス照準、右スティックを倒すと消してスティック照準
    /// </summary>
    public class UI_AimingMove : MonoBehaviour
    {
        /// <summary>
        /// アミュレット・召喚ボタンの上にカーソルがあるか
        /// true:ボタンの上（照準させない）
        /// </summary>
        public static bool isInAmyuretSamon = false;

        /// <summary>
        /// レティクル画像
        /// </summary>
        private Image imgAiming;

        /// <summary>
        /// 前フレームのマウス座標
        /// </summary>
        private Vector3 vec3OldMousePos;

        private void Start()
        {
            imgAiming = GetComponent<Image>();
            // The old position is seeded at start so the first frame does not count as a mouse
            // move.
            vec3OldMousePos = Input.mousePosition;
        }

        /// <summary>
        /// The hide checks run after the show check, so in a frame with both mouse motion and stick
        /// input the reticle ends up hidden.
        /// </summary>
        private void Update()
        {
            //マウスが動いたらマウス照準
            if (Input.mousePosition != vec3OldMousePos)
                imgAiming.enabled = true;

            //右スティックを倒したらスティック照準
            if (PadKeyInput.RightStickHorizontal() != 0 || PadKeyInput.RightStickVertical() != 0)
                imgAiming.enabled = false;

            //アミュレット・召喚ボタンの上では照準しない
            if (isInAmyuretSamon)
                imgAiming.enabled = false;

            vec3OldMousePos = Input.mousePosition;

            //レティクルをマウスの位置へ
            transform.position = Input.mousePosition;
        }

        /// <summary>
        /// true:マウス照準（レティクル表示中）
        /// </summary>
        public bool getImgEnable { get { return imgAiming.enabled; } }
    }
}
