/*
 * Button in the sub-weapon selection panel. Its SELECT_INDEX decides which UI_SubWeponSelect
 * action a click runs: return, weapon, amulet, summon or start. Hovering tells the panel to select
 * that index, and leaving sets the panel's SetOutConfirm flag. The panel is exposed through
 * UiSubWeponSelect, so child buttons such as UI_Button_AmyuSamon_Select can reach it through their
 * parent.
 */
using Assets.script.UI_InterMission;
using UnityEngine;

namespace Assets.script.UI_ButtonControl
{
    public class UI_Button_SubWeponBtn : UI_ButtonBase
    {
        [SerializeField] [Tooltip("カーソル選択")]
        RectTransform rctCursol;
        [SerializeField] [Tooltip("サブウェポン選択親")]
        UI_SubWeponSelect insUI_SubWepon;
        [SerializeField] [Tooltip("ボタン動作属性")]
        public UI_SubWeponSelect.SELECT_INDEX enmSubBtnPtn = UI_SubWeponSelect.SELECT_INDEX.MAX;

        /// <summary>
        /// Static, so every instance shares one slot; on hover, whatever coroutine is stored there
        /// is stopped before the panel takes the new index.
        /// </summary>
        static Coroutine CursolMoveCol;
        RectTransform rectMyTran;

        protected override void StartProc()
        {
            rectMyTran = transform.GetComponent<RectTransform>();
            base.StartProc();
        }

        protected override void CursolClickProc()
        {
            base.CursolClickProc();
            switch (enmSubBtnPtn)
            {
                case UI_SubWeponSelect.SELECT_INDEX.RETURN:
                    insUI_SubWepon.ReturnAction();
                    break;
                case UI_SubWeponSelect.SELECT_INDEX.WEPON_SELECT:
                    insUI_SubWepon.WeponAction();
                    break;
                case UI_SubWeponSelect.SELECT_INDEX.AMURET_SELECT:
                    insUI_SubWepon.AmuletAction();
                    break;
                case UI_SubWeponSelect.SELECT_INDEX.SAMON_SELECT:
                    insUI_SubWepon.SamonAction();
                    break;
                case UI_SubWeponSelect.SELECT_INDEX.START:
                    insUI_SubWepon.StartAction();
                    break;
                // MAX, the default, runs no panel action; the click sound and base hooks still
                // happen.
                default:
                    break;
            }
        }

        protected override void CursolEnterProc()
        {
            base.CursolEnterProc();

            if (CursolMoveCol != null)
            {
                StopCoroutine(CursolMoveCol);
                CursolMoveCol = null;
            }

            //選択カーソルをセットする(この中で移動コルーチンを作成)
            insUI_SubWepon.SetSelectIndex = enmSubBtnPtn;
        }

        protected override void CursolOutProc()
        {
            base.CursolOutProc();
            // Reads the same panel field through its property; leaving any of these buttons flags
            // the panel the same way.
            UiSubWeponSelect.SetOutConfirm = true;
        }

        //ゲッター・セッターフィールドの宣言
        public UI_SubWeponSelect UiSubWeponSelect
        {
            get
            {
                return insUI_SubWepon;
            }

            set
            {
                insUI_SubWepon = value;
            }
        }
    }
}
