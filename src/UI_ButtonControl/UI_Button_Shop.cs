/*
 * Shop button on the stage select screen that disables the UI_StageSelect component on hover,
 * which stops its Update, unless the screen is in STOP mode.
 */
using Assets.script.UI_InterMission;
using UnityEngine;

namespace Assets.script.UI_ButtonControl
{
    public class UI_Button_Shop : UI_Button_Select_Base
    {
        protected override void CursolEnterProc2()
        {
            base.CursolEnterProc2();
            insUI_StageSelect.enabled = false;
        }

        protected override void CursolClickProc2()
        {
            base.CursolClickProc2();
        }
    }
}
