/*
 * Swings sickle slashes from the pool around the player, at the SICKLE weapon level. Each cycle
 * makes intShootMax plus the SHOOT_ADD buff level slashes, 8 frames apart. The slashes are spread
 * evenly over a full circle, starting from the facing direction. Each slash is parented to the
 * player, placed 2 units out, rotated, scaled, and given power and a 15-frame hit time. Traced
 * through the level chain, Lv9 ends with power 8, delay 45, 2 slashes and size 1.5.
 */
using Assets.script.AttackObj;
using System.Collections;
using UnityEngine;

namespace Assets.script.Player_Character
{
    /// <summary>
    /// 鎌（近接攻撃）：狙う向きの前を斬る。複数なら等間隔に振る
    /// </summary>
    public class PlayerInfightAttackCreater : PlayerCreaterBase
    {
        #region initvalue
        /// <summary>
        /// 初期攻撃力
        /// </summary>
        private const int INIT_POWER = 3;
        /// <summary>
        /// 初期ディレイ
        /// </summary>
        private const int INIT_DELAY = 75;
        /// <summary>
        /// 初期生成数
        /// </summary>
        private const int INIT_SHOOT_MAX = 1;
        /// <summary>
        /// 初期大きさ
        /// </summary>
        private const float INIT_SIZE = 1f;
        #endregion initvalue

        /// <summary>
        /// プレイヤーから前に出す距離
        /// </summary>
        private const float INFIGHT_DISTANCE = 2f;
        /// <summary>
        /// 当たり判定のフレーム
        /// </summary>
        private const int INFIGHT_TIME = 15;
        /// <summary>
        /// 複数出し間隔
        /// </summary>
        private const int SECONDRY_DELAY = 8;

        /// <summary>
        /// 大きさ
        /// </summary>
        private float fSize;

        /// <summary>
        /// Lv1設定時
        /// </summary>
        protected override void Lv1Setting()
        {
            base.Lv1Setting();

            intAttackPower = INIT_POWER;
            intDelayTime = INIT_DELAY;
            intShootMax = INIT_SHOOT_MAX;
            // Every level chain runs Lv1 first, so these are the values each level starts from.
            fSize = INIT_SIZE;
        }//Void.e

        /// <summary>
        /// Lv2設定時
        /// </summary>
        protected override void Lv2Setting()
        {
            base.Lv2Setting();

            // Power goes 3, 4, 6, 8 at Lv1, Lv2, Lv6 and Lv9.
            intAttackPower = 4;
        }//Void.e

        /// <summary>
        /// Lv3設定時
        /// </summary>
        protected override void Lv3Setting()
        {
            base.Lv3Setting();

            // The size is applied as a uniform localScale, so a size of 1.25 makes the slash a
            // quarter larger on every axis.
            fSize = 1.25f;
        }//Void.e

        /// <summary>
        /// Lv4設定時
        /// </summary>
        protected override void Lv4Setting()
        {
            base.Lv4Setting();

            // From Lv4, a second slash is swung on the opposite side.
            intShootMax = 2;
        }//Void.e

        /// <summary>
        /// Lv5設定時
        /// </summary>
        protected override void Lv5Setting()
        {
            base.Lv5Setting();

            // The delay goes 75, 60, 45 at Lv1, Lv5 and Lv8.
            intDelayTime = 60;
        }//Void.e

        /// <summary>
        /// Lv6設定時
        /// </summary>
        protected override void Lv6Setting()
        {
            base.Lv6Setting();

            intAttackPower = 6;
        }//Void.e

        /// <summary>
        /// Lv7設定時
        /// </summary>
        protected override void Lv7Setting()
        {
            base.Lv7Setting();

            fSize = 1.5f;
        }//Void.e

        /// <summary>
        /// Lv8設定時
        /// </summary>
        protected override void Lv8Setting()
        {
            base.Lv8Setting();

            intDelayTime = 45;
        }//Void.e

        /// <summary>
        /// Lv9設定時
        /// </summary>
        protected override void Lv9Setting()
        {
            base.Lv9Setting();

            intAttackPower = 8;
        }//Void.e

        /// <summary>
        /// 斬撃生成
        /// </summary>
        protected override IEnumerator LoopInstance()
        {
            // The buff count is also used to split the circle below, so an extra slash changes the
            // spacing of all of them.
            int intMaxMake = intShootMax + ItemLv.tblBuffLv[(int)ItemLv.BUFF_ID.SHOOT_ADD];

            for (int intCnt = 0; intCnt < intMaxMake; intCnt++)
            {
                // A null from the pool skips this slash, but the 8-frame wait below still runs.
                GameObject objWrk = insAttackCreater.InfightTransfar();

                //取ってこれてるか確認.
                if (objWrk != null)
                {
                    objWrk.SetActive(true);

                    //狙う向きから等間隔（2つなら前後）
                    float fAngle = insPlayer.getDirection.y + 90 + 360f / intMaxMake * intCnt;

                    //プレイヤーについていく
                    objWrk.transform.SetParent(transform);
                    // For example, with facing y = 0 and two slashes, the angles are 90 and 270.
                    // Euler(0, 90, 0) * forward is (1, 0, 0), so the first slash sits 2 units
                    // along +x and the second 2 units along -x. The world position is set after
                    // parenting, so it is not shifted by the player's transform.
                    objWrk.transform.position = transform.position + Quaternion.Euler(0, fAngle, 0) * Vector3.forward * INFIGHT_DISTANCE;
                    objWrk.transform.rotation = Quaternion.Euler(0, fAngle, 0);
                    // This is a local scale set after parenting, so it is applied on top of the
                    // player's own scale.
                    objWrk.transform.localScale = new Vector3(fSize, fSize, fSize);

                    // Power is copied at spawn, so a level-up changes only slashes made after it.
                    objWrk.GetComponent<InfightAtt>().SetInfight(intAttackPower, INFIGHT_TIME);
                }//if.e

                // The angle is read per slash, so with 8 frames between slashes the later ones
                // follow the player's current facing.
                yield return Common.WaitTime(SECONDRY_DELAY);
            }//for.e
        }//IEnumerator.e

        /// <summary>
        /// 更新前
        /// </summary>
        protected override void UpdateProc()
        {
            //レベル更新
            intNowLv = ItemLv.tblWeponLv[(int)ItemLv.WEPON_ID.SICKLE];

            // The level is written before the base comparison, so the change applies this frame.
            base.UpdateProc();
        }//Void.e
    }//Class.e
}//namespace.e
