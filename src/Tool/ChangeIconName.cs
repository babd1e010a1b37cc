/*
 * Swaps the Image's sprite to match the icon name typed in the InputField, loading it from
 * Resources under the sprite\Icon\ path each time OnTextChanged is called.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Assets.script.Tool
{
    /// <summary>アイコン名を変えると自動でIcon読み込む</summary>
    public class ChangeIconName : MonoBehaviour
    {
        private const string RESOURCE_ICON_SPRITE = "sprite\\Icon\\";
        /// <summary>アイコン名</summary>
        [SerializeField, Tooltip("アイコン名")]
        private InputField insIconName;

        /// <summary>Iconグラ設置箇所</summary>
        [SerializeField, Tooltip("Iconグラ設置箇所")]
        private Image imgIcon;

        /// <summary>
        /// A name with no matching sprite, including an empty field, leaves the Image with no
        /// sprite.
        /// </summary>
        public void OnTextChanged()
        {
            Sprite sprWrk = Resources.Load<Sprite>(RESOURCE_ICON_SPRITE + insIconName.text);
            if (sprWrk!=null)
            {
                imgIcon.sprite = sprWrk;
            }
            else
            {
                imgIcon.sprite = null;
            }
        }
    }
}
