/*
 * Weapon choice button inside an equipment change panel. Hovering sets the panel's SelectIndex to
 * this button's weapon id and moves the panel's cursor; clicking confirms the equip. The panel's
 * UI_InitEquipChange is taken from the grandparent in StartProc, so this button must sit exactly
 * two levels below it.
 */
using Assets.script.UI_InterMission;
using UnityEngine;

namespace Assets.script.UI_ButtonControl
{
    public class UI_Button_EquipSelect : UI_ButtonBase
    {
        [SerializeField] [Tooltip("選択インデックス")]
        ItemLv.WEPON_ID enmWeponId = ItemLv.WEPON_ID.MAX;

        UI_InitEquipChange insUi_InitEquipChange;

        protected override void StartProc()
        {
            base.StartProc();

            //上層のオブジェクト取得
            insUi_InitEquipChange = transform.parent.transform.parent.transform.GetComponent<UI_InitEquipChange>();
        }

        protected override void CursolClickProc()
        {
            base.CursolClickProc();
            insUi_InitEquipChange.EquipConfirm();
        }

        protected override void CursolEnterProc()
        {
            base.CursolEnterProc();
            // The enum is cast to int, so SelectIndex gets the WEPON_ID's numeric position.
            insUi_InitEquipChange.SelectIndex = (int)enmWeponId;
            insUi_InitEquipChange.ToMoveCursol();
        }
    }
}
