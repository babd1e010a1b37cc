/*
 * Base for portrait images that can show the dress outfit. Start loads the four dress expression
 * sprites from Resources and then calls StartProc, which derived classes override. By default,
 * StartProc puts the DRESS_RAKU sprite on this object's own Image when the costume level is 1.
 */
using UnityEngine;
using UnityEngine.UI;
using Assets.script.Shop;

namespace Assets.script.UI
{
    /// <summary>
    /// 立ち絵差分表示
    /// </summary>
    public class UI_Stand_IrastChange : MonoBehaviour
    {
        private const string RESOECE_STAND_DRESS = "sprite\\PlayerCloth\\";
        private const string DRESS_RAKU = "ドレス立ち絵_楽";
        private const string DRESS_DO = "ドレス立ち絵_怒";
        private const string DRESS_KI = "ドレス立ち絵_喜";
        private const string DRESS_AI = "ドレス立ち絵_哀";
        
        protected Image myImage;
        protected Sprite sprDress_Raku;
        protected Sprite sprDress_Do;
        protected Sprite sprDress_Ki;
        protected Sprite sprDress_Ai;

        // Use this for initialization
        void Start()
        {
            // Resources.Load returns null when nothing is found at the path, which leaves that
            // sprite unset.
            sprDress_Raku = Resources.Load<Sprite>(RESOECE_STAND_DRESS + DRESS_RAKU);
            sprDress_Do = Resources.Load<Sprite>(RESOECE_STAND_DRESS + DRESS_DO);
            sprDress_Ki = Resources.Load<Sprite>(RESOECE_STAND_DRESS + DRESS_KI);
            sprDress_Ai = Resources.Load<Sprite>(RESOECE_STAND_DRESS + DRESS_AI);
            // The sprites are loaded before StartProc, so overrides can use them.
            StartProc();
        }

        // Update is called once per frame
        void Update()
        {

        }

        protected virtual void StartProc()
        {
            // On an object without an Image, myImage stays null here.
            if (transform.GetComponent<Image>() != null )
            {
                myImage = transform.GetComponent<Image>();
                if (ShopCommon.ShopDetail[(int)Database.SHOP_ITEM_ID.COSTUME] == 1)
                {
                    myImage.sprite = sprDress_Raku;
                }
            }

        }
    }
}
