/*
 * Reroll button on the level-up panel. It shows the remaining reroll count and, when at least one
 * is left, restarts the panel and spends one.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Assets.script.UI
{
    /// <summary>
    /// リロールボタン
    /// </summary>
    public class UI_ReloreSelect : UI_LvUpItemBase
    {
        private Text txtRelorCnt;
        private void Awake()
        {
            // Awake runs before OnEnable, so the label is cached by the time OnEnableProc writes
            // to it.
            txtRelorCnt = transform.GetChild(0).GetComponent<Text>();
        }
        /// <summary>
        /// 追加 オンイネーブル処理
        /// </summary>
        protected override void OnEnableProc()
        {
            base.OnEnableProc();

            // Unlike the other buttons, this one takes the cursor mover from objTarget itself
            // rather than from its child at index 2.
            insCursolMoveClass = objTarget.transform.GetComponent<UI_LvUpCursolMove>();
            txtRelorCnt.text = "リロール(" + Common.intReroleCount.ToString() + ")";
        }

        /// <summary>
        /// セレクト処理
        /// </summary>
        protected override void SelectProc()
        {
            base.SelectProc();

            if (Common.intReroleCount > 0 )
            {

                // Turning the panel off and on again fires OnEnable on it and its active children,
                // so their setup in OnEnable runs again.
                objTarget.SetActive(false);
                objTarget.SetActive(true);
                Common.intReroleCount--;
                // Rewritten after the decrement so the label shows the count that is left; with
                // zero left, nothing happens.
                txtRelorCnt.text = "リロール(" + Common.intReroleCount.ToString() + ")";
            }
        }

        /// <summary>
        /// カーソル重なり
        /// </summary>
        public override void CursolIn()
        {
            base.CursolIn();

            this.insCursolMoveClass.SetCursolIndex(base.enmBtnId, true);
        }

        /// <summary>
        /// カーソルクリック
        /// </summary>
        public override void CursolClick()
        {
            base.CursolClick();
            this.insCursolMoveClass.SetCursolConfirm(base.enmBtnId);
        }
    }
}
