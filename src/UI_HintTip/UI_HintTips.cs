/*
 * Holds one Text and replaces its whole content with the given hint on each HintTipsChange call;
 * no other state is kept.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Assets.script.UI_HintTip
{
    /// <summary>
    /// ヒントバー（操作説明の一行）
    /// </summary>
    public class UI_HintTips : MonoBehaviour
    {
        /// <summary>ヒント出力先</summary>
        [SerializeField, Tooltip("ヒント出力先")]
        private Text txtHint;

        /// <summary>
        /// ヒント文字の変更
        /// </summary>
        /// <param name="strHint">表示するヒント</param>
        public void HintTipsChange(string strHint)
        {
            txtHint.text = strHint;
        }
    }
}
