/*
 * Leaves burning footprints at the player's feet, at the FIRE weapon level. Each cycle takes
 * footprints from the attack pool one at a time, 10 frames apart. The count is intShootMax plus
 * the SHOOT_ADD buff level. Each footprint is placed at the player's current position and given
 * the current power and burn time through SetFireRun. Traced through the level chain, Lv9 ends
 * with power 6, delay 70, 5 footprints and 180 burn frames.
 */
using Assets.script.AttackObj;
using System.Collections;
using UnityEngine;

namespace Assets.script.Player_Character
{
    /// <summary>
    /// 炎のブーツ：歩いた所に燃える足跡を残す
    /// </summary>
    public class PlayerFireBootsGenerator : PlayerCreaterBase
    {
        #region initvalue
        /// <summary>
        /// 初期攻撃力
        /// </summary>
        private const int INIT_POWER = 2;
        /// <summary>
        /// 初期ディレイ
        /// </summary>
        private const int INIT_DELAY = 90;
        /// <summary>
        /// 初期生成数
        /// </summary>
        private const int INIT_SHOOT_MAX = 3;
        /// <summary>
        /// 初期の燃えるフレーム
        /// </summary>
        private const int INIT_EXIST_TIME = 120;
        #endregion initvalue

        /// <summary>
        /// 足跡の間隔
        /// </summary>
        private const int SECONDRY_DELAY = 10;

        /// <summary>
        /// 燃えるフレーム
        /// </summary>
        private int intExistTime;

        /// <summary>
        /// Lv1設定時
        /// </summary>
        protected override void Lv1Setting()
        {
            base.Lv1Setting();

            intAttackPower = INIT_POWER;
            intDelayTime = INIT_DELAY;
            intShootMax = INIT_SHOOT_MAX;
            // Every level begins from these four values, because the chain always reaches Lv1
            // first.
            intExistTime = INIT_EXIST_TIME;
        }//Void.e

        /// <summary>
        /// Lv2設定時
        /// </summary>
        protected override void Lv2Setting()
        {
            base.Lv2Setting();

            // Levels 2 to 4 keep power 3, until Lv5 raises it.
            intAttackPower = 3;
        }//Void.e

        /// <summary>
        /// Lv3設定時
        /// </summary>
        protected override void Lv3Setting()
        {
            base.Lv3Setting();

            // Lv3 raises the count from 3 to 4, and Lv6 raises it to 5.
            intShootMax = 4;
        }//Void.e

        /// <summary>
        /// Lv4設定時
        /// </summary>
        protected override void Lv4Setting()
        {
            base.Lv4Setting();

            // The burn time grows from 120 to 150 here, and to 180 at Lv7.
            intExistTime = 150;
        }//Void.e

        /// <summary>
        /// Lv5設定時
        /// </summary>
        protected override void Lv5Setting()
        {
            base.Lv5Setting();

            intAttackPower = 4;
        }//Void.e

        /// <summary>
        /// Lv6設定時
        /// </summary>
        protected override void Lv6Setting()
        {
            base.Lv6Setting();

            intShootMax = 5;
        }//Void.e

        /// <summary>
        /// Lv7設定時
        /// </summary>
        protected override void Lv7Setting()
        {
            base.Lv7Setting();

            intExistTime = 180;
        }//Void.e

        /// <summary>
        /// Lv8設定時
        /// </summary>
        protected override void Lv8Setting()
        {
            base.Lv8Setting();

            // Lv8 is the only level that shortens the cycle, from 90 to 70 frames.
            intDelayTime = 70;
        }//Void.e

        /// <summary>
        /// Lv9設定時
        /// </summary>
        protected override void Lv9Setting()
        {
            base.Lv9Setting();

            intAttackPower = 6;
        }//Void.e

        /// <summary>
        /// 足跡生成
        /// </summary>
        protected override IEnumerator LoopInstance()
        {
            // For example, at Lv3 (4 footprints) with SHOOT_ADD at level 1, five footprints are
            // made.
            int intMaxMake = intShootMax + ItemLv.tblBuffLv[(int)ItemLv.BUFF_ID.SHOOT_ADD];

            for (int intCnt = 0; intCnt < intMaxMake; intCnt++)
            {
                // A null from the pool skips that footprint, but the 10-frame wait below still
                // runs, so the spacing stays the same.
                GameObject objWrk = insAttackCreater.FireRunTransfar();

                //取ってこれてるか確認.
                if (objWrk != null)
                {
                    objWrk.SetActive(true);
                    //足元に置く
                    objWrk.transform.position = transform.position;

                    // Power and burn time are copied at spawn, so a level-up changes only
                    // footprints made after it.
                    objWrk.GetComponent<FireRunAtt>().SetFireRun(intAttackPower, intExistTime);
                }//if.e

                // Five footprints take 50 frames, which is under the 70-frame Lv8 delay. A larger
                // SHOOT_ADD can make one run overlap the next cycle.
                yield return Common.WaitTime(SECONDRY_DELAY);
            }//for.e
        }//IEnumerator.e

        /// <summary>
        /// 更新前
        /// </summary>
        protected override void UpdateProc()
        {
            //レベル更新
            intNowLv = ItemLv.tblWeponLv[(int)ItemLv.WEPON_ID.FIRE];

            // The level is set before the base comparison runs.
            base.UpdateProc();
        }//Void.e
    }//Class.e
}//namespace.e
