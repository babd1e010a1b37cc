using UnityEngine;
using UnityEngine.UI;

namespace Assets.script.UI
{
    /// <summary>
    /// プレイヤー上にLvテキストを描画する
    /// </summary>
    public class UI_PlayerLvDraw : MonoBehaviour
    {
        private Text txtLv;
        private int oldLv = 0;
        // Use this for initialization
        void Start()
        {
            txtLv = GetComponent<Text>();
        }

        // Update is called once per frame
        void Update()
        {
            // oldLv starts at 0, so the first frame always draws unless the level is 0.
            if(oldLv != Common.Lv)
            {
                txtLv.text = "Lv " + Common.Lv.ToString();
                oldLv = Common.Lv;
            }

        }
    }
}
