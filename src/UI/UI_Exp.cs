using UnityEngine;
using UnityEngine.UI;

namespace Assets.script.UI
{
    /// <summary>
    /// Experience bar set to the current exp divided by the exp needed for the next level.
    /// </summary>
    public class UI_Exp : MonoBehaviour
    {
        private Slider mySlider;	/// <summary>  メインスライダー</summary>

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
            // 現在の経験値 / 次回分の経験値で減少分計算
            mySlider.value = (float)Common.Exp / (float)Common.NextExp;
        }
    }
}
