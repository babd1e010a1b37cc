/*
 * Lets the player pick the starting weapon with left and right, beginning from the weapon already
 * in Common.equipWepon[0]. Confirm writes the choice there and deactivates the object; cancel
 * deactivates without writing. The opening menu learns the picker has closed by watching
 * activeSelf.
 */
using Assets.script.Audio;
using Assets.script.Input_Control;
using Assets.script.UI;
using UnityEngine;

namespace Assets.script.UI_InterMission
{
    /// <summary>
    /// 初期武器の選択（lstTargetRectはWEPON_IDの順）
    /// </summary>
    public class UI_InitEquipChange : UI_CursolMoveBase
    {
        #region 定義域
        /// <summary>選択中の武器</summary>
        private int intSelectIndex;
        /// <summary>開いたフレームの入力を読まない</summary>
        private bool isLock;
        private AudioMake insAudioMake;
        private AudioClip adcSelectSe;
        private AudioClip adcCancelSe;
        private AudioClip adcEquipSe;

        /// <summary>選択中の武器（WEPON_ID）</summary>
        public int SelectIndex { get { return intSelectIndex; } set { intSelectIndex = value; } }
        #endregion

        protected override void AwakeProc()
        {
            insAudioMake = Camera.main.GetComponent<AudioMake>();
            adcSelectSe = Common.SelectSeLoad();
            adcCancelSe = Common.CancelSeLoad();
            adcEquipSe = Common.EquipSeLoad();
        }

        protected override void OnEnableProc()
        {
            // 今の初期武器から選び始める
            intSelectIndex = Common.equipWepon[0];
            // The first UpdateProc after enabling only clears this flag, so input from the frame
            // that opened the panel is not acted on.
            isLock = true;
            ToMoveCursol();
        }

        protected override void UpdateProc()
        {
            if (isLock)
            {
                isLock = false;
                return;
            }

            int intMove = (int)PadKeyInput.TrigerInputHorizontal();
            if (intMove != 0)
            {
                // Clamped to the rect list with no wrap: with three rects, index 2 plus 1 stays 2,
                // though the select sound still plays.
                intSelectIndex = Mathf.Clamp(intSelectIndex + intMove, 0, lstTargetRect.Count - 1);
                insAudioMake.PlaySe(adcSelectSe);
                ToMoveCursol();
            }

            if (PadKeyInput.ConfirmButtonPush())
            {
                EquipConfirm();
            }
            else if (PadKeyInput.CancelButtonPush())
            {
                insAudioMake.PlaySe(adcCancelSe);
                gameObject.SetActive(false);
            }
        }

        /// <summary>
        /// 選択中の武器へカーソルを動かす
        /// </summary>
        public void ToMoveCursol()
        {
            // Stopping the running move first keeps two cursor coroutines from steering the cursor
            // at once.
            if (cor != null)
            {
                StopCoroutine(cor);
            }
            cor = StartCoroutine(CursolMoveDelta(lstTargetRect[intSelectIndex]));
        }

        /// <summary>
        /// 選択中の武器を初期武器にして閉じる
        /// </summary>
        public void EquipConfirm()
        {
            // Only slot 0 changes; other equipWepon slots keep their values.
            Common.equipWepon[0] = intSelectIndex;
            insAudioMake.PlaySe(adcEquipSe);
            gameObject.SetActive(false);
        }
    }
}
