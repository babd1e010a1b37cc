using UnityEngine;
using UnityEngine.UI;

namespace Assets.script.UI
{
    /// <summary>
    /// 立ち絵非表示
    /// </summary>
    public class UI_StandIrastVisible : MonoBehaviour
    {
        private Image imgStandIrast;

        // Use this for initialization
        void Start()
        {
            imgStandIrast = transform.GetChild(0).GetComponent<Image>();
        }

        // Update is called once per frame
        void Update()
        {
            // Toggling only works during play, not in menus or on the revival prompt.
            if (Common.g_GameState == Common.GAME_STATE.GO)
            {
                if (Input.GetButtonDown("Fire3"))
                {
                    imgStandIrast.enabled = !imgStandIrast.enabled;
                }
            }

        }
    }
}
