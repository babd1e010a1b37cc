/*
 * On click, asks SaveDbShop to save and then moves LoadDbShop's Index one record forward or back,
 * clamped to the first and last records; LoadDbShop redraws the form on its next Update.
 */
using UnityEngine;

namespace Assets.script.Tool
{
    public class PageButtonShop : InputBase
    {
        private enum BUTTON_PTN
        {
            NEXT,
            BACK
        }
        /// <summary>ボタンパタン</summary>
        [SerializeField, Tooltip("ボタンパタン")]
        private BUTTON_PTN enmButonPtn;

        /// <summary>ロードDb</summary>
        [SerializeField, Tooltip("ロードDb")]
        private LoadDbShop insLoadDbInfo;

        /// <summary>セーブDb</summary>
        [SerializeField, Tooltip("セーブDb")]
        private SaveDbShop insSaveDbInfo;

        protected override void CursolClickProc()
        {
            base.CursolClickProc();

            // SaveStart is called while Index still points at the shop record on screen.
            insSaveDbInfo.SaveStart();
            int intIndex = insLoadDbInfo.Index;
            if (enmButonPtn == BUTTON_PTN.NEXT)
            {
                intIndex++;
                // Clamps to the last record: with GetDbMax 10, pressing next at 9 gives 10, which
                // becomes 9 again.
                if (intIndex >= insLoadDbInfo.GetDbMax)
                {

                    intIndex = insLoadDbInfo.GetDbMax - 1;
                }
            }
            else if (enmButonPtn == BUTTON_PTN.BACK)
            {
                intIndex--;
                if (intIndex < 0)
                {
                    intIndex = 0;
                }
            }
            insLoadDbInfo.Index = intIndex;
        }
    }
}
