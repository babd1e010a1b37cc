/*
 * Toggles a debug FPS readout with the F2 key and refreshes its text every frame only while it is
 * shown. The six count texts are switched off along with it, but nothing here switches them back
 * on.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Assets.script.UI
{
    public class DrawFpsMakeCount : MonoBehaviour
    {
        [SerializeField] [Tooltip("FPSテキスト")]
        Text txtFps;
        [SerializeField] [Tooltip("作成数テキスト")]
        Text txtMakeCnt;
        [SerializeField] [Tooltip("アクティヴ数テキスト")]
        Text txtActiveCnt;
        [SerializeField] [Tooltip("弾作成数テキスト")]
        Text txtBuretMakeCnt;
        [SerializeField] [Tooltip("弾アクティヴ数テキスト")]
        Text txtBuretActiveCnt;
        [SerializeField] [Tooltip("敵撃破カウント")]
        Text txtEnemyDestoryCnt;
        [SerializeField] [Tooltip("アイテム出現数カウント")]
        Text txtItemMakeCnt;
        bool isDrawFlg;
        /// <summary>
        /// Starts opposite to isDrawFlg, which defaults to false, so the first Update sees a change
        /// and disables all seven texts. The overlay then stays hidden until F2 is released.
        /// </summary>
        bool isOldDrawFlg = true;

        // Update is called once per frame
        void Update()
        {
            if(Input.GetKeyUp(KeyCode.F2))
            {
                isDrawFlg = !isDrawFlg;
            }

            //表示非表示の判定
            if(isOldDrawFlg != isDrawFlg)
            {
                if(!isDrawFlg)
                {
                    txtFps.enabled = false;
                    txtMakeCnt.enabled = false;
                    txtActiveCnt.enabled = false;
                    txtBuretMakeCnt.enabled = false;
                    txtBuretActiveCnt.enabled = false;
                    txtEnemyDestoryCnt.enabled = false;
                    txtItemMakeCnt.enabled = false;
                }
                else
                {
                    txtFps.enabled = true;
                }
                // Storing the new state makes the enable/disable pass run only on the frame the
                // flag flips, not on every frame.
                isOldDrawFlg = isDrawFlg;
            }

            if(isDrawFlg)
            {
                //FPS代入
                txtFps.text = "FPS:" + Common.DrawFps();
            }
        }
    }
}
