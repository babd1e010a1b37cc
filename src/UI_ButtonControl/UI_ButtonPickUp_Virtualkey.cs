/*
 * On click, writes fMath into VirtualKeyInput's vertical or horizontal virtual axis, so an
 * on-screen button can feed the same input as a stick. NONE, the default, writes nothing.
 */
using Assets.script.Input_Control;
using UnityEngine;

namespace Assets.script.UI_ButtonControl
{
    public class UI_ButtonPickUp_Virtualkey : UI_ButtonPickUp
    {
        [SerializeField] [Header("----仮想キー----")] [Tooltip("キー操作ID")]
        VERTUAL_KEY enmKey = VERTUAL_KEY.NONE;
        [SerializeField] [Tooltip("入力数値")]
        float fMath;

        private enum VERTUAL_KEY
        {
            V_INPUT,
            H_INPUT,
            NONE
        }

        protected override void CursolClickProc()
        {
            base.CursolClickProc();

            switch (enmKey)
            {
                case VERTUAL_KEY.V_INPUT:
                    // The value is assigned rather than added, so the axis keeps it until other
                    // code changes it.
                    VirtualKeyInput.VirtualVKey = fMath;
                    break;
                case VERTUAL_KEY.H_INPUT:
                    VirtualKeyInput.VirtualHKey = fMath;
                    break;
                default:
                    break;
            }
        }
    }
}
