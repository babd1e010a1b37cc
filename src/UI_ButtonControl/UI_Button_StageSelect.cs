/*
 * Stage tile on the stage select screen, set up with a stage and a stage type. Outside sub-weapon
 * selection, hovering re-enables UI_StageSelect and records this stage as the current normal or
 * shooting choice. Clicking a normal stage moves on to sub-weapon selection, while clicking a
 * shooting stage starts the stage change at once.
 */
using Assets.script.UI_InterMission;
using UnityEngine;
using UnityEngine.UI;

namespace Assets.script.UI_ButtonControl
{
    public class UI_Button_StageSelect : UI_Button_Select_Base
    {
        [SerializeField] [Tooltip("ステージセレクト")]
        UI_StageSelect.STAGE_SELECT enmStage = UI_StageSelect.STAGE_SELECT.MAX;
        [SerializeField] [Tooltip("ステージタイプ")]
        UI_StageSelect.STAGE_TYPE enmType;

        UI_StageSelectSceneChange insUI_StageSelectSceneChange;

        protected override void CursolEnterProc2()
        {
            base.CursolEnterProc2();

            //サブ武器選択時に呼ばれないように
            if (insUI_StageSelect.SelectMode != UI_StageSelect.SELECT_MODE.SUB_WEPON)
            {
                //enableをtrueにしていることでスティックによる操作が可能に
                insUI_StageSelect.enabled = true;

                if (enmType == UI_StageSelect.STAGE_TYPE.NORMAL)
                {
                    Debug.Log("サバイバー");
                    insUI_StageSelect.SelectStage = enmStage;
                }
                else if (enmType == UI_StageSelect.STAGE_TYPE.SHOTING)
                {
                    Debug.Log("シューティング");
                    // The cast maps by numeric value, so the shooting stage chosen is the
                    // STAGE_SELECT3D member whose value equals enmStage's.
                    insUI_StageSelect.SelectStage3D = (UI_StageSelect.STAGE_SELECT3D)enmStage;
                }

            }
        }

        protected override void CursolClickProc2()
        {
            //サブ武器選択時に呼ばれないように
            if (insUI_StageSelect.SelectMode != UI_StageSelect.SELECT_MODE.SUB_WEPON)
            {
                base.CursolClickProc2();

                if (enmType == UI_StageSelect.STAGE_TYPE.NORMAL)
                {
                    //サブウェポン選択に移行
                    insUI_StageSelect.ToSubWeponSelect();
                }
                else if (enmType == UI_StageSelect.STAGE_TYPE.SHOTING)
                {
                    //シューティングはその場で飛ぶ
                    insUI_StageSelect.StageChangeStart(enmType, enmStage);
                }
            }
        }
    }
}
