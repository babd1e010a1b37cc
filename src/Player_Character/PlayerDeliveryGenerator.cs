/*
 * Drops recovery items from the sky at random spots around the player, at the level held in the
 * RECOVERY_ITEM_DELIVERY buff slot. Only the odd levels change a value, so through the Lv chain
 * each even level behaves like the odd level below it. Items are created with Resources.Load and
 * Instantiate rather than taken from the attack pool. Each cycle places intShootMax items, all in
 * the same frame.
 */
using System.Collections;
using UnityEngine;

namespace Assets.script.Player_Character
{
    /// <summary>
    /// 回復アイテムの配送（バフ RECOVERY_ITEM_DELIVERY）
    /// プレイヤーの周りの空から回復アイテム（ItemCharcterRecovery）を落とす
    /// </summary>
    public class PlayerDeliveryGenerator : PlayerCreaterBase
    {
        /// <summary>
        /// 回復アイテムのプレファブ
        /// </summary>
        private const string RECOVERY_ITEM_PATH = "obj\\ItemRecovery";
        /// <summary>
        /// 初期ディレイ（30秒）
        /// </summary>
        private const int INIT_DELAY = 1800;
        /// <summary>
        /// 落とす最大距離
        /// </summary>
        private const float DROP_DISTANCE = 8f;
        /// <summary>
        /// 落とし始める高さ
        /// </summary>
        private const float DROP_HEIGHT = 10f;

        /// <summary>
        /// Lv1設定時
        /// </summary>
        protected override void Lv1Setting()
        {
            base.Lv1Setting();

            // The level chain always reaches Lv1 first, so every level starts from these values;
            // Lv2, for example, ends with 1800 frames and one item.
            intDelayTime = INIT_DELAY;
            intShootMax = 1;
        }//Void.e

        /// <summary>
        /// Lv3設定時
        /// </summary>
        protected override void Lv3Setting()
        {
            base.Lv3Setting();

            // Levels 3 and 4 end at 1500 frames, because Lv4 goes through the base chain into this
            // override.
            intDelayTime = 1500;
        }//Void.e

        /// <summary>
        /// Lv5設定時
        /// </summary>
        protected override void Lv5Setting()
        {
            base.Lv5Setting();

            // From Lv5, two items fall per cycle, and Lv6 inherits this count.
            intShootMax = 2;
        }//Void.e

        /// <summary>
        /// Lv7設定時
        /// </summary>
        protected override void Lv7Setting()
        {
            base.Lv7Setting();

            // From Lv7, the delay is 1200 frames, so Lv9 ends at 1200 frames and three items.
            intDelayTime = 1200;
        }//Void.e

        /// <summary>
        /// Lv9設定時
        /// </summary>
        protected override void Lv9Setting()
        {
            base.Lv9Setting();

            // Unlike the weapon generators, the count here is not raised by the SHOOT_ADD buff.
            intShootMax = 3;
        }//Void.e

        /// <summary>
        /// 配送
        /// </summary>
        protected override IEnumerator LoopInstance()
        {
            // With intShootMax still 0 (no level applied yet), nothing is created.
            for (int intCnt = 0; intCnt < intShootMax; intCnt++)
            {
                GameObject objItem = Instantiate(Resources.Load<GameObject>(RECOVERY_ITEM_PATH));

                //x/zだけランダムにずらした空から落とす
                Vector3 vec3Wrk = Random.insideUnitSphere * DROP_DISTANCE;
                // Only x and z of the random point are used, so the item lands within 8 units
                // horizontally. The height is the fixed world y of DROP_HEIGHT and does not depend
                // on the player's height.
                objItem.transform.position = new Vector3(transform.position.x + vec3Wrk.x, DROP_HEIGHT, transform.position.z + vec3Wrk.z);
                // The scene must contain an object named "ItemPool" for the new item to be
                // parented under.
                objItem.transform.SetParent(GameObject.Find("ItemPool").transform);
            }//for.e

            yield return null;
        }//IEnumerator.e

        /// <summary>
        /// 更新前
        /// </summary>
        protected override void UpdateProc()
        {
            //レベル更新
            intNowLv = ItemLv.tblBuffLv[(int)ItemLv.BUFF_ID.RECOVERY_ITEM_DELIVERY];

            // The level is written into intNowLv above before the base compares it with the last
            // applied level, so the change is picked up in the same frame.
            base.UpdateProc();
        }//Void.e
    }//Class.e
}//namespace.e
