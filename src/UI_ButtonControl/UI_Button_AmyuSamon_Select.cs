/*
 * Left and right arrow buttons that scroll the amulet and summon item list by calling ItemScrool
 * with -1 or +1. Hover, click and the zoom animation respond only while this object's Animator is
 * enabled. Leaving the button always sets SetOutConfirm on the sub-weapon select panel, which is
 * reached through the parent UI_Button_SubWeponBtn. A right click while hovering sets
 * SetOutCancel.
 */
using Assets.script.UI_InterMission;
using UnityEngine;

namespace Assets.script.UI_ButtonControl
{
    public class UI_Button_AmyuSamon_Select : UI_ButtonPickUp
    {
        //ステージ切替のスクロール処理を持っているところ
        [SerializeField] [Tooltip("スクロール処理のあるところ")]
        UI_AmuretSamoParent insUI_AmuretSamoParent;
        //左右の動き
        [SerializeField] [Tooltip("左右の動き")]
        MOVE_PTN enmPtn = MOVE_PTN.NONE;
        private enum MOVE_PTN
        {
            LEFT,
            RIGHT,
            NONE
        }
        //--------------

        private Animator MyAnim;
        /// <summary>
        /// Looked up in StartProc on the direct parent, so the parent must carry
        /// UI_Button_SubWeponBtn; CursolOutProc uses it without a null check.
        /// </summary>
        UI_Button_SubWeponBtn insParentBtn;
        bool isHover;

        protected override void CursolClickProc()
        {
            //アイテムボタン発動時のみ処理
            if (MyAnim.enabled)
            {
                // Even when the Animator is disabled, the select and confirm sounds still play,
                // because UI_ButtonBase plays them before calling this hook.
                base.CursolClickProc();
                if (enmPtn == MOVE_PTN.LEFT)
                {
                    insUI_AmuretSamoParent.ItemScrool(-1);
                }
                else if (enmPtn == MOVE_PTN.RIGHT)
                {
                    insUI_AmuretSamoParent.ItemScrool(1);
                }
            }
        }

        protected override void CursolEnterProc()
        {
            if (MyAnim.enabled)
            {
                base.CursolEnterProc();
                // isHover becomes true only while the Animator is enabled, but CursolOutProc
                // clears it in every case.
                isHover = true;
            }
        }

        protected override void CursolOutProc()
        {
            if (MyAnim.enabled)
            {
                base.CursolOutProc();
            }
            // Runs whether or not the Animator is enabled, so leaving the button always signals
            // the panel.
            insParentBtn.UiSubWeponSelect.SetOutConfirm = true;
            isHover = false;
        }

        protected override void AwakeProc()
        {
            base.AwakeProc();
        }

        protected override void StartProc()
        {
            base.StartProc();
            //ツリーから拾わせる
            MyAnim = GetComponent<Animator>();
            // Fetched together with MyAnim in StartProc, before any pointer hook reads them.
            insParentBtn = transform.parent.GetComponent<UI_Button_SubWeponBtn>();
        }

        protected override void UpdateProc()
        {
            base.UpdateProc();

            //キャンセルが押されたら説明を消す処理
            if (isHover && Input.GetMouseButtonDown(1))
            {
                // A right click counts only while the pointer is over this button.
                insParentBtn.UiSubWeponSelect.SetOutCancel = true;
            }
        }
    }
}
