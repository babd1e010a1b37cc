/*
 * Slides a standing portrait in and swaps its outfit sprite to match the costume level in
 * ShopCommon.ShopDetail. Start picks the sprite for level 0 or 1 and, when isMoveStart is set,
 * slides the portrait in from fLeft. Update watches the costume level and, on a change, runs
 * ClothChange, which slides out, swaps the sprite and slides back in. corChangeAnimetion holds one
 * animation at a time, and a new change stops the running one first.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Assets.script.Shop;

namespace Assets.script.UI
{
    /// <summary>
    /// 衣装着替えアニメーション
    /// </summary>
    public class UI_Stand_ClothChange : MonoBehaviour
    {
        [SerializeField, Tooltip("通常衣装")]
        private Sprite sprOriginalCloth = null;
        [SerializeField, Tooltip("着替え衣装")]
        private Sprite sprAnotherCloth = null;

        [SerializeField, Tooltip("左端X座標")]
        private float fLeft = -900.0f;
        [SerializeField, Tooltip("来る戻る設定")]
        private bool isMoveStart = true;

        /// <summary>
        /// Resting x, taken in Start; every slide-in ends here.
        /// </summary>
        private float fInitPosX = 0.0f;
        private Transform myTran;
        /// <summary>
        /// Static, so one value is shared by all instances, and each Start overwrites it with the
        /// current level.
        /// </summary>
        static private int intOldClothLv = -1;
        private Image imgMyImage;
        private Coroutine corChangeAnimetion;

        // Use this for initialization
        void Start()
        {
            // This sets the frame rate for the whole application, which also sets how fast the
            // per-frame slides move.
            Application.targetFrameRate = 60;
            imgMyImage = transform.GetChild(0).GetComponent<Image>();
            myTran = transform;
            fInitPosX = myTran.transform.localPosition.x;
            intOldClothLv = ShopCommon.ShopDetail[(int)Database.SHOP_ITEM_ID.COSTUME];

            if (isMoveStart)
            {
                // Levels other than 0 and 1 keep whatever sprite is already on the image.
                if(ShopCommon.ShopDetail[(int)Database.SHOP_ITEM_ID.COSTUME] == 0)
                {
                    imgMyImage.sprite = sprOriginalCloth;
                }
                else if (ShopCommon.ShopDetail[(int)Database.SHOP_ITEM_ID.COSTUME] == 1)
                {
                    imgMyImage.sprite = sprAnotherCloth;
                }
                corChangeAnimetion = StartCoroutine(InWordNya());
            }
            else
            {
                if (ShopCommon.ShopDetail[(int)Database.SHOP_ITEM_ID.COSTUME] == 0)
                {
                    imgMyImage.sprite = sprOriginalCloth;
                }
                else if (ShopCommon.ShopDetail[(int)Database.SHOP_ITEM_ID.COSTUME] == 1)
                {
                    imgMyImage.sprite = sprAnotherCloth;
                }
            }

            
        }

        // Update is called once per frame
        void Update()
        {
            if(intOldClothLv != ShopCommon.ShopDetail[(int)Database.SHOP_ITEM_ID.COSTUME])
            {
                if (corChangeAnimetion != null)
                {
                    StopCoroutine(corChangeAnimetion);
                    corChangeAnimetion = null;
                }
                corChangeAnimetion = StartCoroutine(ClothChange());

                intOldClothLv = ShopCommon.ShopDetail[(int)Database.SHOP_ITEM_ID.COSTUME];
            }
        }

        /// <summary>
        /// 来いよニャン
        /// </summary>
        /// <returns></returns>
        private IEnumerator InWordNya()
        {
            // Mirrored on Y while it comes in; OutWordNya turns it back.
            imgMyImage.transform.localRotation = Quaternion.Euler(0, 180, 0);
            myTran.transform.localPosition = new Vector3(fLeft,myTran.localPosition.y, myTran.transform.localPosition.z);
            while (true)
            {
                Vector3 wrkPos = myTran.transform.localPosition;
                // Each frame covers 10% of the remaining distance: with fLeft at -900 and a
                // resting x of 0, x goes -810, -729 and so on, and it is within 0.01 after about
                // 109 frames.
                wrkPos.x = Mathf.Lerp(wrkPos.x, fInitPosX, 0.1f);
                myTran.transform.localPosition = wrkPos;
                // Lerp only approaches its target, so x is snapped once it is within 0.01.
                if (wrkPos.x > fInitPosX - 0.01f &&
                    wrkPos.x < fInitPosX + 0.01f)
                {
                    wrkPos.x = fInitPosX;
                    myTran.transform.localPosition = wrkPos;
                    break;
                }
                yield return null;
            }
            corChangeAnimetion = null;

        }

        /// <summary>
        /// 返ってニャン
        /// </summary>
        /// <returns></returns>
        public IEnumerator OutWordNya()
        {
            imgMyImage.transform.localRotation = Quaternion.Euler(0, 0, 0);
            while (true)
            {
                // fLeft is a local x, as InWordNya uses it.
                Vector3 wrkPos = myTran.transform.localPosition;
                // From a resting x of 0 with fLeft at -900, x reaches -90, then -171, and is
                // within one unit of fLeft after about 65 frames.
                wrkPos.x = Mathf.Lerp(wrkPos.x, fLeft, 0.1f);
                myTran.transform.localPosition = wrkPos;
                Debug.Log(myTran.transform.localPosition);
                // Stops once x is within one unit of fLeft.
                if(myTran.transform.localPosition.x < fLeft + 1.0f)
                {
                    wrkPos.x = fLeft;
                    break;
                }
                yield return null;
            }
        }


        /// <summary>
        /// 着替え
        /// </summary>
        /// <returns></returns>
        IEnumerator ClothChange()
        {

            // Yielding an IEnumerator runs it as a nested coroutine, so the lines below wait until
            // the slide-out ends.
            yield return OutWordNya();
            Debug.Log("1回目出た");
            Debug.Log("まった");
            // The level is read again here, so a value that changed during the slide-out is the
            // one used.
            if (ShopCommon.ShopDetail[(int)Database.SHOP_ITEM_ID.COSTUME] == 0)
            {
                imgMyImage.sprite = sprOriginalCloth;
            }
            else if (ShopCommon.ShopDetail[(int)Database.SHOP_ITEM_ID.COSTUME] == 1)
            {
                imgMyImage.sprite = sprAnotherCloth;
            }

            // 裏返す
            imgMyImage.transform.localRotation = Quaternion.Euler(0, 180, 0);
            yield return Common.WaitTime(10);

            // InWordNya jumps back to fLeft and slides the portrait to its resting x.
            yield return InWordNya();
            Debug.Log("2回目出た");
            corChangeAnimetion = null;
        }
    }
}
