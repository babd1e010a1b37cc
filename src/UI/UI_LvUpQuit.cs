/*
 * Close button of the level-up panel: choosing it adds one reroll and hides the panel. objTarget
 * is set in the Inspector, and its child at index 2 supplies the cursor mover for hover and click.
 */
using UnityEngine;

namespace Assets.script.UI
{
    /// <summary>
    /// 閉じるボタン
    /// </summary>
    public class UI_LvUpQuit : UI_LvUpItemBase
    {
        /// <summary>
        /// 追加 オンイネーブル処理
        /// </summary>
        protected override void OnEnableProc()
        {
            base.OnEnableProc();

            insCursolMoveClass = objTarget.transform.GetChild(2).GetComponent<UI_LvUpCursolMove>();
        }

        /// <summary>
        /// セレクト処理
        /// </summary>
        protected override void SelectProc()
        {
            base.SelectProc();

            // Closing without a pick adds one to the shared reroll count that the reroll button
            // displays.
            Common.intReroleCount++;
            objTarget.SetActive(false);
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
