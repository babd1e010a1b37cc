/*
 * Static input layer. Buttons read Unity's Submit and Cancel, and the move axes add the on-screen
 * virtual key values to Horizontal/Vertical and clamp the sum to -1..1, so 0.8 plus 1 becomes 1.
 * The trigger methods turn those axes into one-shot directions using shared static state, which
 * TrigerUpdate refreshes at most once per frame.
 */
using UnityEngine;

namespace Assets.script.Input_Control
{
    /// <summary>
    /// パッドとキーボードの入力をまとめるクラス（画面上の仮想キーも含む）
    /// 軸：Horizontal / Vertical（左スティック・方向キー）、RightStickHorizontal / RightStickVertical（右スティック）
    /// ボタン：Submit（決定）、Cancel（キャンセル）
    /// </summary>
    public static class PadKeyInput
    {
        #region 変数
        /// <summary>
        /// An axis value of 0.5 or more counts as a press; anything smaller counts as neutral.
        /// </summary>
        private const float TRIGER_DEAD_ZONE = 0.5f;   //方向を押したとみなす入力値
        /// <summary>
        /// Time.frameCount is never negative, so -1 makes the first call in a session always
        /// compute.
        /// </summary>
        private static int intTrigerFrame = -1;        //トリガーを計算したフレーム
        private static float fOldHorizontal = 0f;      //前のフレームの左右の向き
        private static float fOldVertical = 0f;        //前のフレームの上下の向き
        private static float fTrigerHorizontal = 0f;   //このフレームに押された左右の向き
        private static float fTrigerVertical = 0f;     //このフレームに押された上下の向き
        #endregion

        /// <summary>
        /// 決定ボタンが押されたフレームだけtrue
        /// </summary>
        public static bool ConfirmButtonPush() => Input.GetButtonDown("Submit");

        /// <summary>
        /// キャンセルボタンが押されたフレームだけtrue
        /// </summary>
        public static bool CancelButtonPush() => Input.GetButtonDown("Cancel");

        /// <summary>
        /// 左右が押されたフレームだけ -1（左）/ +1（右）、それ以外は0
        /// </summary>
        public static float TrigerInputHorizontal()
        {
            TrigerUpdate();
            // This is non-zero only on the frame the direction changed.
            return fTrigerHorizontal;
        }

        /// <summary>
        /// 上下が押されたフレームだけ -1（下）/ +1（上）、それ以外は0
        /// </summary>
        public static float TrigerInputVirtical()
        {
            TrigerUpdate();
            // It shares the same per-frame update as the horizontal trigger, so calling both in
            // one frame gives a consistent result.
            return fTrigerVertical;
        }

        /// <summary>
        /// 移動の左右入力（-1～1）
        /// </summary>
        public static float MoveInputHorizontal() => Mathf.Clamp(Input.GetAxis("Horizontal") + VirtualKeyInput.VirtualHKey, -1f, 1f);

        /// <summary>
        /// 移動の上下入力（-1～1）
        /// </summary>
        public static float MoveInputVertical() => Mathf.Clamp(Input.GetAxis("Vertical") + VirtualKeyInput.VirtualVKey, -1f, 1f);

        /// <summary>
        /// 右スティックの左右入力
        /// </summary>
        public static float RightStickHorizontal() => Input.GetAxis("RightStickHorizontal");

        /// <summary>
        /// 右スティックの上下入力
        /// </summary>
        public static float RightStickVertical() => Input.GetAxis("RightStickVertical");

        /// <summary>
        /// フレームごとに一度だけ、押された向きを求める
        /// </summary>
        private static void TrigerUpdate()
        {
            if (intTrigerFrame == Time.frameCount)
            {
                // A second call in the same frame keeps the cached edges.
                return;
            }
            // The frame is stamped before the compare; without the early return above, a second
            // call would compare against the just-updated old value and always give 0.
            intTrigerFrame = Time.frameCount;
            float fHorizontal = Direction(MoveInputHorizontal());
            float fVertical = Direction(MoveInputVertical());
            // Holding right goes from old 0 to new 1, which reports 1 once and then 0 while held.
            // Flipping from -1 straight to 1 also reports 1. Releasing from 1 to 0 reports 0,
            // because the new value itself is 0.
            fTrigerHorizontal = fHorizontal != fOldHorizontal ? fHorizontal : 0f;
            fTrigerVertical = fVertical != fOldVertical ? fVertical : 0f;
            fOldHorizontal = fHorizontal;
            fOldVertical = fVertical;
        }

        /// <summary>
        /// 入力値を向き（-1/0/+1）にする
        /// </summary>
        private static float Direction(float fInput) => Mathf.Abs(fInput) < TRIGER_DEAD_ZONE ? 0f : Mathf.Sign(fInput);
    }
}
