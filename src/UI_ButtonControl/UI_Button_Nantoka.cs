/*
 * Stage select button that adds nothing to UI_Button_Select_Base; both overrides only call base.
 */
using Assets.script.UI_InterMission;
using UnityEngine;

namespace Assets.script.UI_ButtonControl
{
    public class UI_Button_Nantoka : UI_Button_Select_Base
    {
        protected override void CursolClickProc2()
        {
            base.CursolClickProc2();
        }

        protected override void CursolEnterProc2()
        {
            base.CursolEnterProc2();
        }
    }
}
