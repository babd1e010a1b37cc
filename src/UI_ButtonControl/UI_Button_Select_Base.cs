/*
 * Base class for stage select screen buttons. The shared enter and click work from UI_ButtonBase
 * always runs, but the subclass hooks CursolEnterProc2 and CursolClickProc2 run only while the
 * referenced UI_StageSelect is not in STOP mode.
 */
using Assets.script.UI_InterMission;
using UnityEngine;

namespace Assets.script.UI_ButtonControl
{
    public class UI_Button_Select_Base : UI_ButtonBase
    {
        [SerializeField] [Tooltip("ステージセレクト")]
        protected UI_StageSelect insUI_StageSelect;

        protected override void CursolEnterProc()
        {
            base.CursolEnterProc();

            // In STOP mode the select and confirm sounds still play, because OnCursolIn and
            // OnClick play them before this check.
            if (insUI_StageSelect.SelectMode != UI_StageSelect.SELECT_MODE.STOP)
            {
                CursolEnterProc2();
            }
        }

        protected override void CursolClickProc()
        {
            base.CursolClickProc();

            if (insUI_StageSelect.SelectMode != UI_StageSelect.SELECT_MODE.STOP)
            {
                CursolClickProc2();
            }
        }

        //--------追加処理の受け皿
        protected virtual void CursolEnterProc2()
        {
        }

        protected virtual void CursolClickProc2()
        {
        }
    }
}
