/*
 * Animates one treasure box in the UI: Start lifts the box child to y 1000 and Update drops it
 * each frame until it rests at 0. OpenTresure swaps in the open sprite, turns on the coin and
 * sparkle effects and spawns the prize prefab. Two frames later it copies that prize's tips, so
 * GetItemTips can report what was won.
 */
using static Assets.script.Common;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace Assets.script.UI
{
    public class UI_TresureBox : MonoBehaviour
    {
        //プレファブファイル
		/// <summary>入手アイテムプレファブ</summary>
        [SerializeField, Tooltip("入手アイテムプレファブ")]
        private GameObject preGetItem;
		/// <summary>コインざらざら</summary>
        [SerializeField, Tooltip("コインざらざら")]
        private GameObject objCoinEffect;
		/// <summary>キラキラ</summary>
        [SerializeField, Tooltip("キラキラ")]
        private GameObject objKirakira;
		/// <summary>開いたグラ</summary>
        [SerializeField, Tooltip("開いたグラ")]
        private Sprite sprOpenGra;

        /// <summary>
        /// The box child's second child, hidden when the box opens.
        /// </summary>
        private GameObject objEffect;/// <summary>エフェクト</summary>
		private Image imgMyImg;/// <summary>のグラ</summary>

        //数値
        private const int TRESUREBOX_EFFECT_INDEX = 1;
        private const int TRESUREBOX_INDEX = 0;
        /// <summary>
        /// Units per second: from y 1000 the box reaches 0 in about 0.42 seconds.
        /// </summary>
        private const float FALL_SPEED = 2400;
        private const float STOP_POS = 0;

        /// <summary>
        /// 宝箱を落とす。
        /// </summary>
        private void FallTresure()
        {
            Vector3 tranWrk = transform.GetChild(TRESUREBOX_INDEX).localPosition;
            // A step can overshoot below 0; the next frame sees y at or below STOP_POS and snaps
            // it back to exactly 0.
            if (tranWrk.y > STOP_POS)
            {
                tranWrk.y -= FALL_SPEED * Time.deltaTime;
            }
            else
            {
                tranWrk.y = STOP_POS;
            }
            transform.GetChild(TRESUREBOX_INDEX).localPosition = tranWrk;
        }

        private void Start()
        {
            objEffect = transform.GetChild(TRESUREBOX_INDEX).transform.GetChild(TRESUREBOX_EFFECT_INDEX).gameObject;
            imgMyImg=transform.GetChild(TRESUREBOX_INDEX).transform.GetComponent<Image>();
            Vector3 tranWrk = transform.GetChild(TRESUREBOX_INDEX).localPosition;
            tranWrk.y = 1000;
            transform.GetChild(TRESUREBOX_INDEX).localPosition = tranWrk;
        }

        private void Update()
        {
            FallTresure();
        }
        /// <summary>
        ///実際宝箱あけ
        /// </summary>
        public void OpenTresure()
        {
            objEffect.SetActive(false);
            imgMyImg.sprite = sprOpenGra;
            objCoinEffect.SetActive(true);objKirakira.SetActive(true);
            GameObject objPrefab = Instantiate(preGetItem);
            StartCoroutine(ItemTipsSet(objPrefab.GetComponent<UI_TresureItem>()));
            // The prize goes under the same parent as the sparkle object and is placed at that
            // parent's origin.
            objPrefab.transform.SetParent(objKirakira.transform.parent, this.transform);
            objPrefab.transform.localPosition = Vector3.zero;
        }
        
        //入手アイテム説明用用
        private UI_TresureItem.clsTipsInfo insItemTips = new UI_TresureItem.clsTipsInfo();
        /// <summary>
        /// Two frames are waited so the prize's Start has run and filled its tips; until then
        /// GetItemTips returns the empty defaults.
        /// </summary>
        private IEnumerator ItemTipsSet(UI_TresureItem insTreItem)
        {
            yield return null;
            yield return null;

            insItemTips = insTreItem.GetTipsInfo;
        }
        public UI_TresureItem.clsTipsInfo GetItemTips
        {
            get { return insItemTips; }
        }
    }
}
