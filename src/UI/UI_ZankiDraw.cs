/*
 * Shows the Zanki3D count in this object's Text, rewriting it only when the value changes.
 */
using static Assets.script.Common;
using UnityEngine;
using UnityEngine.UI;

namespace Assets.script.UI
{
    public class UI_ZankiDraw : MonoBehaviour
    {
        /// <summary>
        /// -1 makes the first Update write the text for any count other than -1.
        /// </summary>
        int oldZanki = -1;
        /// <summary>
        /// テキストUI
        /// </summary>
        private Text txtZanki;
        private void Start()
        {
            txtZanki = GetComponent<Text>();
        }

        private void Update()
        {
            if (oldZanki != Zanki3D)
            {
                txtZanki.text = Zanki3D.ToString();
                oldZanki = Zanki3D;
            }
        }
    }
}
