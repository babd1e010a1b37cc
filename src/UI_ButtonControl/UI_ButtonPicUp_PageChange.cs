/*
 * Pick-up button that switches the stage select page on click. UP mode shows the normal stage type
 * and DOWN mode the shooting type; the default MAX only plays the base click effect.
 */
using Assets.script.UI_InterMission;
using UnityEngine;

namespace Assets.script.UI_ButtonControl
{
    public class UI_ButtonPicUp_PageChange : UI_ButtonPickUp
    {
        [SerializeField] [Tooltip("モード")]
        BUTOON_MODE enmButtonMode = BUTOON_MODE.MAX;
        [SerializeField] [Tooltip("UI_StageSelect")]
        UI_StageSelect insStageSelect;

        private enum BUTOON_MODE
        {
            DOWN,
            UP,
            MAX
        }

        protected override void CursolClickProc()
        {
            // Calling base first keeps the pick-up bounce animation from UI_ButtonPickUp on every
            // click.
            base.CursolClickProc();
            if (enmButtonMode == BUTOON_MODE.UP)
            {
                insStageSelect.InputPageChange(UI_StageSelect.STAGE_TYPE.NORMAL);
            }
            else if (enmButtonMode == BUTOON_MODE.DOWN)
            {
                insStageSelect.InputPageChange(UI_StageSelect.STAGE_TYPE.SHOTING);
            }
        }
    }
}
