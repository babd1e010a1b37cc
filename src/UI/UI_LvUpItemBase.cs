using UnityEngine;

using Fungus;

namespace Assets.script.UI
{
    /// <summary>
    /// ベースクラス
    /// </summary>
    public class UI_LvUpItemBase : MonoBehaviour
    {
        /// <summary>
        /// ボタンタイプ
        /// </summary>
        public enum BOTAN_ID
        {
            ITEM_1 = 0,
            ITEM_2,
            ITEM_3,
            ITEM_4,
            ITEM_REROLE,
            ITEM_CLOSE,
            MAX
        }
        /// <summary>
        /// Set per button in the inspector; the cursor controller is told which slot this is
        /// through this id.
        /// </summary>
        [SerializeField,Tooltip("アイテムインデックスボタン")]
        protected BOTAN_ID enmBtnId = BOTAN_ID.MAX;

        [SerializeField,Tooltip("対象オブジェクト")]
        protected GameObject objTarget = null;
        protected UI_LvUpCursolMove insCursolMoveClass = null;

        /// <summary>
        /// Every enable runs the subclass hook, so references are re-fetched each time the panel is
        /// shown, including after a reroll toggles it off and on.
        /// </summary>
        private void OnEnable()
        {
            OnEnableProc();
        }

        // Use this for initialization
        void Start()
        {
            
        }

        // Update is called once per frame
        void Update()
        {
            
        }

        /// <summary>
        /// Public entry point for UI events; subclasses put their behaviour in SelectProc.
        /// </summary>
        public  void SelectButton()
        {
            SelectProc();
        }

        /// <summary>
        /// オンイネーブル処理
        /// </summary>
        protected virtual void OnEnableProc()
        {
        }

        /// <summary>
        /// セレクト処理
        /// </summary>
        protected virtual void SelectProc()
        {
        }

        /// <summary>
        /// カーソル重なり
        /// </summary>
        public virtual void CursolIn()
        {

        }

        /// <summary>
        /// カーソル離れ
        /// </summary>
        public virtual void CursolOut()
        {

        }

        /// <summary>
        /// カーソルクリック
        /// </summary>
        public virtual void CursolClick()
        {

        }

    }
}
