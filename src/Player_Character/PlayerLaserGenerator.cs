/*
 * Fires laser beams from the pool outward from the player, at the LASER weapon level. All beams of
 * one cycle are placed in the same frame and spread evenly around the facing direction. The count
 * is intShootMax plus the SHOOT_ADD buff level. Each beam is parented to the player and stretched
 * on z to fLength. It is pushed out by half that length so that one end sits at the player. Traced
 * through the level chain, Lv9 ends with power 10, delay 180, 2 beams and length 30.
 */
using Assets.script.AttackObj;
using System.Collections;
using UnityEngine;

namespace Assets.script.Player_Character
{
    /// <summary>
    /// レーザー：プレイヤーから狙う向きに伸びる光線。２本なら前後
    /// </summary>
    public class PlayerLaserGenerator : PlayerCreaterBase
    {
        #region initvalue
        /// <summary>
        /// 初期攻撃力
        /// </summary>
        private const int INIT_POWER = 4;
        /// <summary>
        /// 初期ディレイ
        /// </summary>
        private const int INIT_DELAY = 240;
        /// <summary>
        /// 初期生成数
        /// </summary>
        private const int INIT_SHOOT_MAX = 1;
        /// <summary>
        /// 初期の長さ
        /// </summary>
        private const float INIT_LENGTH = 20f;
        #endregion initvalue

        /// <summary>
        /// 太さ
        /// </summary>
        private const float LASER_WIDTH = 1f;
        /// <summary>
        /// 照射フレーム
        /// </summary>
        private const int LASER_TIME = 30;

        /// <summary>
        /// 長さ
        /// </summary>
        private float fLength;

        /// <summary>
        /// Lv1設定時
        /// </summary>
        protected override void Lv1Setting()
        {
            base.Lv1Setting();

            intAttackPower = INIT_POWER;
            intDelayTime = INIT_DELAY;
            intShootMax = INIT_SHOOT_MAX;
            // Every level chain runs Lv1 first, so these are the base values.
            fLength = INIT_LENGTH;
        }//Void.e

        /// <summary>
        /// Lv2設定時
        /// </summary>
        protected override void Lv2Setting()
        {
            base.Lv2Setting();

            // Power goes 4, 5, 7, 10 at Lv1, Lv2, Lv5 and Lv9.
            intAttackPower = 5;
        }//Void.e

        /// <summary>
        /// Lv3設定時
        /// </summary>
        protected override void Lv3Setting()
        {
            base.Lv3Setting();

            // The delay goes 240, 210, 180 at Lv1, Lv3 and Lv7.
            intDelayTime = 210;
        }//Void.e

        /// <summary>
        /// Lv4設定時
        /// </summary>
        protected override void Lv4Setting()
        {
            base.Lv4Setting();

            // The length goes 20, 25, 30 at Lv1, Lv4 and Lv8.
            fLength = 25f;
        }//Void.e

        /// <summary>
        /// Lv5設定時
        /// </summary>
        protected override void Lv5Setting()
        {
            base.Lv5Setting();

            intAttackPower = 7;
        }//Void.e

        /// <summary>
        /// Lv6設定時
        /// </summary>
        protected override void Lv6Setting()
        {
            base.Lv6Setting();

            // From Lv6 there are two beams, 180 degrees apart, pointing forward and backward.
            intShootMax = 2;
        }//Void.e

        /// <summary>
        /// Lv7設定時
        /// </summary>
        protected override void Lv7Setting()
        {
            base.Lv7Setting();

            intDelayTime = 180;
        }//Void.e

        /// <summary>
        /// Lv8設定時
        /// </summary>
        protected override void Lv8Setting()
        {
            base.Lv8Setting();

            fLength = 30f;
        }//Void.e

        /// <summary>
        /// Lv9設定時
        /// </summary>
        protected override void Lv9Setting()
        {
            base.Lv9Setting();

            intAttackPower = 10;
        }//Void.e

        /// <summary>
        /// 照射
        /// </summary>
        protected override IEnumerator LoopInstance()
        {
            // For example, at Lv6 (2 beams) with SHOOT_ADD at level 1, three beams are spaced 120
            // degrees apart.
            int intMaxMake = intShootMax + ItemLv.tblBuffLv[(int)ItemLv.BUFF_ID.SHOOT_ADD];

            for (int intCnt = 0; intCnt < intMaxMake; intCnt++)
            {
                // A null from the pool skips that beam only. There is no wait inside this loop, so
                // the other beams still appear in the same frame.
                GameObject objWrk = insAttackCreater.LaserTransfar();

                //取ってこれてるか確認.
                if (objWrk != null)
                {
                    objWrk.SetActive(true);

                    //狙う向きから等間隔
                    float fAngle = insPlayer.getDirection.y + 90 + 360f / intMaxMake * intCnt;

                    //プレイヤーについていく。根元がプレイヤーになるよう半分の長さだけ前に出す
                    objWrk.transform.SetParent(transform);
                    // For example, at Lv4 the length is 25, so the beam's centre is 12.5 units out
                    // along the angle and 1.05 units up.
                    objWrk.transform.position = transform.position + Vector3.up * 1.05f
                        + Quaternion.Euler(0, fAngle, 0) * Vector3.forward * (fLength / 2);
                    objWrk.transform.rotation = Quaternion.Euler(0, fAngle, 0);
                    // x is the fixed width and z carries the length. The scale is local, so it is
                    // applied on top of the player's own scale.
                    objWrk.transform.localScale = new Vector3(LASER_WIDTH, 1, fLength);

                    // Power is copied at spawn, so a level-up changes only beams fired after it.
                    objWrk.GetComponent<LaserAtt>().SetLaser(intAttackPower, LASER_TIME);
                }//if.e
            }//for.e

            // This yield exists only because the method must be an iterator; all spawning is
            // already done above.
            yield return null;
        }//IEnumerator.e

        /// <summary>
        /// 更新前
        /// </summary>
        protected override void UpdateProc()
        {
            //レベル更新
            intNowLv = ItemLv.tblWeponLv[(int)ItemLv.WEPON_ID.LASER];

            base.UpdateProc();
        }//Void.e
    }//Class.e
}//namespace.e
