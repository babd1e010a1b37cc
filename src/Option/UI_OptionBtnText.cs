/*
 * Text option that tells its UI_OptionParent which entry the cursor is over and asks it to act on
 * a click. It does this in addition to the base class's sound and input handling. The base class
 * calls these overrides from its OnCursolIn and OnClick handlers.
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
    /// テキスト付き選択肢.
    /// </summary>
    public class UI_OptionBtnText : UI_OptionBtnText_Base
    {
        #region private.serializeField
        [SerializeField]
        [Tooltip("管理してる親")]
        private UI_OptionParent insUI_OptionParent = null;
        /// <summary>
        /// 戻り値指定戻り値
        /// </summary>
        [SerializeField]
        [Tooltip("タイプ")]
        UI_OptionParent.RETURN_TYPE enmRetType = UI_OptionParent.RETURN_TYPE.MAX;
        #endregion private.serializeField


        #region protected コールバック
        protected override void CursolEnterProc()
        {
            base.CursolEnterProc();

            // Reports this option's RETURN_TYPE so the parent can move its current selection here.
            // insUI_OptionParent must be set in the inspector for this to work.
            insUI_OptionParent.ConvertIndex(enmRetType);
        }

        protected override void CursolOutProc()
        {
            base.CursolOutProc();
        }

        protected override void CursolClickProc()
        {
            base.CursolClickProc();
            // The base OnClick only reaches this when the left mouse button went down this frame,
            // and only after the confirm sound has been played.
            insUI_OptionParent.SceneChangeSelect();
        }
        #endregion protected





    }//Class.e
}//namespace.e
