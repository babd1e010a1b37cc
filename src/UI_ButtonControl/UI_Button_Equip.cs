/*
 * Stage select button that disables the UI_StageSelect component on hover, which stops its Update,
 * but only when the select screen is not in STOP mode.
 */
using Assets.script.UI_InterMission;
using UnityEngine;

namespace Assets.script.UI_ButtonControl
{
    public class UI_Button_Equip : UI_Button_Select_Base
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
