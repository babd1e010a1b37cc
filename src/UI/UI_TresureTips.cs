/*
 * Writes an item name and its description into the two Text fields of one treasure message window;
 * UI_TresureGetProc calls OutItemWindow for each box it shows.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Assets.script.UI
{
    public class UI_TresureTips : MonoBehaviour
    {
        /// <summary>アイテム名欄</summary>
        [SerializeField, Tooltip("アイテム名欄")]
        private Text txtItemName;
        /// <summary>アイテム説明</summary>
        [SerializeField, Tooltip("アイテム説明")]
        private Text txtItemHint;
        public void OutItemWindow(string strItemName, string strItemHint)
        {
            txtItemName.text = strItemName;
            txtItemHint.text = strItemHint;
        }

    }
}
