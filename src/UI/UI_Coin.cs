/*
 * Shows the shared coin count in this object's Text, re-reading Common.Coins every frame so a
 * change made anywhere appears on the next frame.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Assets.script.UI
{
    public class UI_Coin : MonoBehaviour
    {
        private Text txtCoin;	                                       /// <summary> コイン文字 </summary>

        //----------------------
        // 初期化
        //----------------------
        void Start()
        {
            txtCoin = gameObject.transform.GetComponent<Text>();
        }

        //----------------------
        // 更新
        //----------------------
        private void Update()
        {
            txtCoin.text = Common.Coins.ToString();
        }
    }
}
