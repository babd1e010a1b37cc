/*
 * Player boomerang weapon. The level methods set power, speed, count, delay and turn time, and
 * UpdateProc reads the boomerang level before the base update. LoopInstance throws all boomerangs
 * in one frame, spaced evenly around a full circle starting from the player's facing.
 */
using Assets.script.AttackObj;
using System.Collections;
using UnityEngine;

namespace Assets.script.Player_Character
{
    /// <summary>
    /// ブーメラン：狙う向きから等間隔に投げ、折り返して戻ってくる
    /// </summary>
    public class PlayerBoomeranGenerator : PlayerCreaterBase
    {
        #region initvalue
        /// <summary>
        /// 初期攻撃力
        /// </summary>
        private const int INIT_POWER = 3;
        /// <summary>
        /// 初期ディレイ
        /// </summary>
        private const int INIT_DELAY = 150;
        /// <summary>
        /// 初期生成数
        /// </summary>
        private const int INIT_SHOOT_MAX = 1;
        /// <summary>
        /// 初期速度
        /// </summary>
        private const float INIT_MOVE_SPEED = 20f;
        /// <summary>
        /// 初期の折り返しまでのフレーム
        /// </summary>
        private const int INIT_TURN_TIME = 30;
        #endregion initvalue

        /// <summary>
        /// 速度
        /// </summary>
        private float fMoveSpeed;
        /// <summary>
        /// 折り返しまでのフレーム
        /// </summary>
        private int intTurnTime;

        /// <summary>
        /// Lv1設定時
        /// </summary>
        protected override void Lv1Setting()
        {
            // The base runs first, and these defaults then overwrite whatever it left in these
            // fields.
            base.Lv1Setting();

            intAttackPower = INIT_POWER;
            intDelayTime = INIT_DELAY;
            intShootMax = INIT_SHOOT_MAX;
            fMoveSpeed = INIT_MOVE_SPEED;
            intTurnTime = INIT_TURN_TIME;
        }//Void.e

        /// <summary>
        /// Lv2設定時
        /// </summary>
        protected override void Lv2Setting()
        {
            base.Lv2Setting();

            // Power goes 3, then 4 here, 6 at Lv6 and 8 at Lv9. Each level method changes a single
            // value.
            intAttackPower = 4;
        }//Void.e

        /// <summary>
        /// Lv3設定時
        /// </summary>
        protected override void Lv3Setting()
        {
            base.Lv3Setting();

            // Speed rises from 20 to 25; BoomeranAtt also passes it through BuffShotSpeedUp.
            fMoveSpeed = 25f;
        }//Void.e

        /// <summary>
        /// Lv4設定時
        /// </summary>
        protected override void Lv4Setting()
        {
            base.Lv4Setting();

            // Boomerangs per throw go 1, then 2 here and 3 at Lv8, before the SHOOT_ADD buff is
            // added.
            intShootMax = 2;
        }//Void.e

        /// <summary>
        /// Lv5設定時
        /// </summary>
        protected override void Lv5Setting()
        {
            base.Lv5Setting();

            // The delay drops from 150 to 120 frames; intDelayTime is used by the base class.
            intDelayTime = 120;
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

            // A turn time of 40 instead of 30 frames gives a longer outward leg before the
            // boomerang heads back.
            intTurnTime = 40;
        }//Void.e

        /// <summary>
        /// Lv8設定時
        /// </summary>
        protected override void Lv8Setting()
        {
            base.Lv8Setting();

            intShootMax = 3;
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
        /// 投げる
        /// </summary>
        protected override IEnumerator LoopInstance()
        {
            // This total also divides the circle, so adding buff boomerangs narrows the spacing
            // between them.
            int intMaxMake = intShootMax + ItemLv.tblBuffLv[(int)ItemLv.BUFF_ID.SHOOT_ADD];

            // Boomerang i gets angle getDirection.y + 90 + 360/n·i, so three with facing 0 leave
            // at 90, 210 and 330 degrees. A null from BoomeranTransfar still uses up its slot,
            // which leaves a gap.
            for (int intCnt = 0; intCnt < intMaxMake; intCnt++)
            {
                GameObject objWrk = insAttackCreater.BoomeranTransfar();

                //取ってこれてるか確認.
                if (objWrk != null)
                {
                    objWrk.SetActive(true);
                    // The throw height is 1.05 above the player and stays there, since BoomeranAtt
                    // moves only on the ground plane.
                    objWrk.transform.position
                        = new Vector3(transform.position.x, transform.position.y + 1.05f, transform.position.z);

                    //狙う向きから等間隔
                    objWrk.GetComponent<BoomeranAtt>().
                        SetBoomeran(intAttackPower, fMoveSpeed, insPlayer.getDirection.y + 90 + 360f / intMaxMake * intCnt, intTurnTime);
                }//if.e
            }//for.e

            // Unlike the bomb generator, nothing waits between throws; the coroutine ends after a
            // single one-frame yield.
            yield return null;
        }//IEnumerator.e

        /// <summary>
        /// 更新前
        /// </summary>
        protected override void UpdateProc()
        {
            //レベル更新
            intNowLv = ItemLv.tblWeponLv[(int)ItemLv.WEPON_ID.BOOMERAN];

            // The level is stored before the base update runs, so the base uses this frame's
            // boomerang level.
            base.UpdateProc();
        }//Void.e
    }//Class.e
}//namespace.e
