/*
 * Shows a second portrait layer that follows the first. After the base class loads the dress
 * sprites, child 0 becomes the source image and child 1 the copy. When the costume level is 1 at
 * start, the four normal expression sprites are mapped by name to their dress versions; otherwise
 * the source sprite is copied. The copy takes the source's color every frame.
 */
using UnityEngine;
using UnityEngine.UI;
using Assets.script.Shop;

namespace Assets.script.UI
{
    /// <summary>
    /// 立ち絵差分デモ用
    /// </summary>
    public class UI_StandIrastDemoChange : UI_Stand_IrastChange
    {
        string strOldSpriteName;
        bool isCostumeChange = false;
        Image myImage2;
        protected override void StartProc()
        {
            base.StartProc();
            myImage = transform.GetChild(0).transform.GetComponent<Image>();
            myImage2 = transform.GetChild(1).transform.GetComponent<Image>(); 
            myImage2.sprite = myImage.sprite;
            // Read once at start, so a later costume change does not switch the mapping.
            isCostumeChange = ShopCommon.ShopDetail[(int)Database.SHOP_ITEM_ID.COSTUME] == 1;


        }
        // Update is called once per frame
        void Update()
        {
            string wrkName = myImage.sprite.name;
            if(strOldSpriteName != wrkName)
            {
                if(isCostumeChange)
                {
                    // A sprite name matching none of the four leaves the copy's previous sprite in
                    // place.
                    if (string.Compare(wrkName, "通常立ち絵_楽") == 0)
                    {
                        myImage2.sprite = sprDress_Raku;
                    }
                    if (string.Compare(wrkName, "通常立ち絵_喜") == 0)
                    {
                        myImage2.sprite = sprDress_Ki;
                    }

                    if (string.Compare(wrkName, "通常立ち絵_怒") == 0)
                    {
                        myImage2.sprite = sprDress_Do;
                    }

                    if (string.Compare(wrkName, "通常立ち絵_哀") == 0)
                    {
                        myImage2.sprite = sprDress_Ai;
                    }

                    // Updated only in the costume branch, so without the costume the sprite is
                    // copied every frame.
                    strOldSpriteName = wrkName;
                }
                else
                {
                    myImage2.sprite = myImage.sprite;
                }
            }
            myImage2.color = myImage.color;
        }
    }
}
