/*
 * Fills the result text once from Common's level, kill count, coins and time, then latches a flag
 * that callers poll through GetInputEnd after confirm or a left click.
 */
using Assets.script.Input_Control;
using UnityEngine;
using UnityEngine.UI;

namespace Assets.script.UI_GameOver_Result
{
    /// <summary>
    /// ステージクリアの結果表示（UI\UI_StgClear のプレファブ）
    /// 決定で入力終了を知らせる
    /// </summary>
    public class UI_StageClearResult : MonoBehaviour
    {
        [SerializeField, Tooltip("結果のテキスト")]
        private Text txtResult = null;

        private bool isInputComplete = false;   //入力終了フラグ

        private void Start()
        {
            // Seconds are gTime modulo 60 padded to two digits, so a gTime of 125 shows 05 after
            // the minutes.
            txtResult.text = "Lv " + Common.Lv.ToString() + "\n撃破数 " + Common.EnemyDestoroyCount.ToString() +
                "\nコイン " + Common.Coins.ToString() + "\n時間 " + Common.GetMinute.ToString("00") + ":" + (Common.gTime % 60).ToString("00");
        }

        private void Update()
        {
            //決定（パッド・クリック）で入力終了
            if (PadKeyInput.ConfirmButtonPush() || Input.GetMouseButtonDown(0))
            {
                // Nothing in this class clears the flag, so once set it stays true.
                isInputComplete = true;
            }
        }

        /// <summary>
        /// 決定されたか
        /// </summary>
        public bool GetInputEnd { get => isInputComplete; }
    }
}
