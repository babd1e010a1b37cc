/*
 * Toggle option bound to one setting, chosen by enmRetType: the large message window or full
 * screen. On Awake it copies the current Common flag into the Toggle. When the value changes, it
 * writes the flag back, switches the screen mode for full screen, and saves through
 * GameDataSaveLoad. Hovering reports the type to the parent UI_OptionParent.
 */
using Assets.script.Audio;
using Assets.script.character_base;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

namespace Assets.script.Option
{
    /// <summary>
    /// トグルボタン
    /// </summary>
    public class UI_OptionButtonTgl : UI_OptionBtnText_Base, IPointerEnterHandler
    {
        #region private.serialzedField
        [SerializeField]
        [Tooltip("管理してる親")]
        private UI_OptionParent insUI_OptionParent = null;
        /// <summary>
        /// Fetched from this object in AwakeProc. Every method that reads or flips the toggle
        /// relies on it.
        /// </summary>
        Toggle tglBtn;
        /// <summary>
        /// 戻り値指定戻り値
        /// </summary>
        [SerializeField]
        [Tooltip("タイプ")]
        UI_OptionParent.RETURN_TYPE enmRetType = UI_OptionParent.RETURN_TYPE.MAX;
        #endregion private.serialzedField

        protected override void AwakeProc()
        {
            tglBtn = transform.GetComponent<Toggle>();
            // Replaces the base Awake's choice, which only takes an EventTrigger from a Text. Here
            // the trigger is read from this object.
            myEvent = transform.GetComponent<EventTrigger>();


            // Types other than BIG_WINDOW and FULL_SCREEN leave the Toggle as it was in the scene.
            switch (enmRetType)
            {
                case UI_OptionParent.RETURN_TYPE.BIG_WINDOW:
                    tglBtn.isOn = Common.BigMsgMode;
                    break;

                case UI_OptionParent.RETURN_TYPE.FULL_SCREEN:
                    tglBtn.isOn = Common.FullScreen;
                    break;
            }//switch.e
        }

        #region　インターフェイス
        /// <summary>
        /// Calls CursolEnterProc directly, not the base OnCursolIn, so the select sound and the
        /// Common.Initiative update are not run on this path.
        /// </summary>
        public void OnPointerEnter(PointerEventData eventData)
        {
            CursolEnterProc();

            insUI_OptionParent.ConvertIndex(enmRetType);
        }

       
        protected override void CursolOutProc()
        {
            base.CursolOutProc();
        }
        #endregion　インターフェイス

        public void OnValueChange(bool isOn)
        {
            CursolClickProc();

            switch (enmRetType)
            {
                //テキスト更新速度系統.
                case UI_OptionParent.RETURN_TYPE.BIG_WINDOW:
                    // The stored value is read from tglBtn.isOn rather than from the isOn
                    // parameter.
                    Common.BigMsgMode = tglBtn.isOn;
                    GameDataSaveLoad.MsgBigModeSave();
                    break;

                //スクリーンモード系統
                case UI_OptionParent.RETURN_TYPE.FULL_SCREEN:
                    if (tglBtn.isOn)
                    {
                        Common.FullScreenChange();
                    }//if.e
                    else
                    {
                        Common.NormalScreenChange();
                    }//else.e
                    // The flag is stored after the screen mode has been switched, and is then
                    // saved.
                    Common.FullScreen = tglBtn.isOn;
                    GameDataSaveLoad.FullScreenSave();
                    break;
            }//switch.e
        }//void.e
      
        /// <summary>
        /// アイテム購入でイエスボタン押してやるとバグるので.
        /// 処理調整用.
        /// </summary>
        public void TyukeiTglSet()
        {
            // Setting Toggle.isOn changes its value, which fires the Toggle's value-changed event
            // and any handler wired to it.
            tglBtn.isOn = !tglBtn.isOn;
        }//Void.e
    }//Class.e
}//namespace.e
