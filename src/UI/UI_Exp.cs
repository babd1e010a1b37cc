/*
 * Drives the experience bar and triggers level-ups. While the game state is GO and the level is
 * below MAX_LV, reaching NextExp subtracts it, raises Lv, adds LVUP_ADD_EXP to the next threshold
 * and opens the level-up screen.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Assets.script.UI
{
    public class UI_Exp : MonoBehaviour
    {
        private Slider mySlider;	/// <summary>  メインスライダー</summary>
        [SerializeField, Tooltip("レベルアップ画面")]
        private GameObject objLvUp = null;

        //----------------------
        // 初期化
        //----------------------
        void Start()
        {
            // 参照を取る
            mySlider = transform.GetComponent<Slider>();
        }

        //----------------------
        // 更新
        //----------------------
        void Update()
        {
            // 次のレベルの経験値に届いたら、余りを持ち越してレベルアップ画面を開く
            if (Common.g_GameState == Common.GAME_STATE.GO && Common.Lv < Common.MAX_LV && Common.Exp >= Common.NextExp)
            {
                // The leftover carries over: Exp 130 against a NextExp of 100 leaves 30 toward the
                // new, larger threshold. At most one level is gained per frame.
                Common.Exp -= Common.NextExp;
                Common.Lv++;
                Common.NextExp += Common.LVUP_ADD_EXP;
                objLvUp.SetActive(true);
            }
            // 現在の経験値 / 次回分の経験値で減少分計算
            mySlider.value = (float)Common.Exp / (float)Common.NextExp;
        }
    }
}
