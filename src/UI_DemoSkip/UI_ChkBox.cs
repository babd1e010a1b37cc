/*
 * Presets the demo-skip Toggle on this object from whether the demo of the chosen scene has been
 * seen.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Assets.script.UI_DemoSkip
{
    /// <summary>
    /// デモスキップのチェックボックス（Toggleと同じオブジェクト）
    /// </summary>
    public class UI_ChkBox : MonoBehaviour
    {
        /// <summary>デモのあるシーン名（SV1_DEMOからの順）</summary>
        [SerializeField, Tooltip("デモのあるシーン名(SV1_DEMOからの順)")]
        private string[] tblDemoSceneName = new string[5];

        /// <summary>
        /// 選んだステージのチェックの初期値：そのデモを見たことがあればスキップにチェック
        /// </summary>
        /// <param name="strSceneName">行き先のシーン名</param>
        public void DefaultChkSet(string strSceneName)
        {
            int intIndex = System.Array.IndexOf(tblDemoSceneName, strSceneName);
            // An unlisted scene gets index -1 and an unchecked box; otherwise entry i reads switch
            // SV1_DEMO+i (the third name reads SV1_DEMO+2), so the switches must follow the list
            // order.
            GetComponent<Toggle>().isOn = intIndex >= 0 && clsGameSwitch.GameSwitch[(int)clsGameSwitch.GAME_SWITCH_NO.SV1_DEMO + intIndex];
        }
    }
}
