/*
 * Amulet and summon action buttons. A click calls the player's AmyuretGo or SamonGo depending on
 * the configured pattern; MAX calls neither. While the pointer is over the button, the static
 * UI_AimingMove.isInAmyuretSamon flag stays set, which changes how aiming behaves.
 */
using Assets.script.Aiming;
using Assets.script.Enemy_Character;
using Assets.script.UI_InterMission;
using UnityEngine;

namespace Assets.script.UI_ButtonControl
{
    public class UI_SvAmyuretSamonAction : UI_ButtonPickUp
    {
        [SerializeField] [Tooltip("ボタンパターン")]
        BTN_PTN enmBtnPtn = BTN_PTN.MAX;

        [SerializeField] [Tooltip("プレイヤークラス")]
        Player_Character.Player insPlayer;

        UI.UI_CircleGauge insCircleGage;

        protected override void StartProc()
        {
            base.StartProc();
            // Reads UI_CircleGauge from the child at index 1, so the button needs at least two
            // children.
            insCircleGage = transform.GetChild(1).GetComponent<UI.UI_CircleGauge>();
        }

        protected override void CursolEnterProc()
        {
            // The flag is static and therefore shared by all aiming code; only CursolOutProc
            // clears it again.
            base.CursolEnterProc();
            //エイミング時の挙動変更
            UI_AimingMove.isInAmyuretSamon = true;
        }

        protected override void CursolOutProc()
        {
            base.CursolOutProc();
            //エイミング時の挙動初期化
            UI_AimingMove.isInAmyuretSamon = false;
        }

        protected override void CursolClickProc()
        {
            base.CursolClickProc();
            if (enmBtnPtn == BTN_PTN.AMYURET)
            {
                insPlayer.AmyuretGo();
            }
            //サモン
            else if (enmBtnPtn == BTN_PTN.SAMON)
            {
                insPlayer.SamonGo();
            }
        }
        private enum BTN_PTN
        {
            AMYURET,
            SAMON,
            MAX
        }
    }
}
