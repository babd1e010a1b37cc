/*
 * Fires homing bullets from the pool along the player's facing, at the HOMING weapon level. Each
 * cycle fires intShootMax plus the SHOOT_ADD buff level, 10 frames apart. Each bullet starts 1.05
 * units above the player and is set up through SetHoming with power, speed, heading and a
 * 180-frame life. Traced through the level chain, Lv9 ends with power 5, delay 80, 4 bullets and
 * speed 20.
 */
using Assets.script.AttackObj;
using System.Collections;
using UnityEngine;

namespace Assets.script.Player_Character
{
    /// <summary>
    /// ホーミング弾：狙う向きに撃ち、一番近い敵へ曲がる
    /// </summary>
    public class PlayerHomingGenerator : PlayerCreaterBase
    {
        #region initvalue
        /// <summary>
        /// 初期攻撃力
        /// </summary>
        private const int INIT_POWER = 2;
        /// <summary>
        /// 初期ディレイ
        /// </summary>
        private const int INIT_DELAY = 120;
        /// <summary>
        /// 初期生成数
        /// </summary>
        private const int INIT_SHOOT_MAX = 1;
        /// <summary>
        /// 初期弾速
        /// </summary>
        private const float INIT_MOVE_SPEED = 15f;
        #endregion initvalue

        /// <summary>
        /// 弾の存在フレーム
        /// </summary>
        private const int HOMING_TIME = 180;
        /// <summary>
        /// 複数出し間隔
        /// </summary>
        private const int SECONDRY_DELAY = 10;

        /// <summary>
        /// 弾速
        /// </summary>
        private float fMoveSpeed;

        /// <summary>
        /// Lv1設定時
        /// </summary>
        protected override void Lv1Setting()
        {
            base.Lv1Setting();

            intAttackPower = INIT_POWER;
            intDelayTime = INIT_DELAY;
            intShootMax = INIT_SHOOT_MAX;
            // All later levels build on these values, because every level chain runs Lv1 first.
            fMoveSpeed = INIT_MOVE_SPEED;
        }//Void.e

        /// <summary>
        /// Lv2設定時
        /// </summary>
        protected override void Lv2Setting()
        {
            base.Lv2Setting();

            // Levels 2 to 6 keep power 3, and Lv7 raises it to 5.
            intAttackPower = 3;
        }//Void.e

        /// <summary>
        /// Lv3設定時
        /// </summary>
        protected override void Lv3Setting()
        {
            base.Lv3Setting();

            // The count steps 1, 2, 3, 4 at Lv1, Lv3, Lv6 and Lv9.
            intShootMax = 2;
        }//Void.e

        /// <summary>
        /// Lv4設定時
        /// </summary>
        protected override void Lv4Setting()
        {
            base.Lv4Setting();

            // Speed is raised only at Lv4, from 15 to 20.
            fMoveSpeed = 20f;
        }//Void.e

        /// <summary>
        /// Lv5設定時
        /// </summary>
        protected override void Lv5Setting()
        {
            base.Lv5Setting();

            // The delay falls from 120 to 100 here, and to 80 at Lv8.
            intDelayTime = 100;
        }//Void.e

        /// <summary>
        /// Lv6設定時
        /// </summary>
        protected override void Lv6Setting()
        {
            base.Lv6Setting();

            intShootMax = 3;
        }//Void.e

        /// <summary>
        /// Lv7設定時
        /// </summary>
        protected override void Lv7Setting()
        {
            base.Lv7Setting();

            intAttackPower = 5;
        }//Void.e

        /// <summary>
        /// Lv8設定時
        /// </summary>
        protected override void Lv8Setting()
        {
            base.Lv8Setting();

            intDelayTime = 80;
        }//Void.e

        /// <summary>
        /// Lv9設定時
        /// </summary>
        protected override void Lv9Setting()
        {
            base.Lv9Setting();

            intShootMax = 4;
        }//Void.e

        /// <summary>
        /// 弾先生成
        /// </summary>
        protected override IEnumerator LoopInstance()
        {
            // For example, at Lv6 (3 bullets) with SHOOT_ADD at level 2, five bullets are fired,
            // 10 frames apart.
            int intMaxMake = intShootMax + ItemLv.tblBuffLv[(int)ItemLv.BUFF_ID.SHOOT_ADD];

            for (int intCnt = 0; intCnt < intMaxMake; intCnt++)
            {
                // A null from the pool skips that bullet, but the wait below still runs.
                GameObject objWrk = insAttackCreater.HomingTransfar();

                //取ってこれてるか確認.
                if (objWrk != null)
                {
                    objWrk.SetActive(true);
                    // The 1.05 lift is the same height the laser uses.
                    objWrk.transform.position
                        = new Vector3(transform.position.x, transform.position.y + 1.05f, transform.position.z);

                    // The heading is insPlayer.getDirection.y + 90, the same offset the sickle and
                    // laser use, so all three weapons aim along one direction. It is read per
                    // bullet, so later bullets follow the player's turning.
                    objWrk.GetComponent<HomingAtt>().
                        SetHoming(intAttackPower, fMoveSpeed, insPlayer.getDirection.y + 90, HOMING_TIME);
                }//if.e

                // Four bullets take 40 frames, which stays inside the 80-frame Lv8 delay.
                yield return Common.WaitTime(SECONDRY_DELAY);
            }//for.e
        }//IEnumerator.e

        /// <summary>
        /// 更新前
        /// </summary>
        protected override void UpdateProc()
        {
            //レベル更新
            intNowLv = ItemLv.tblWeponLv[(int)ItemLv.WEPON_ID.HOMING];

            // The level is written before the base comparison, so the change applies this frame.
            base.UpdateProc();
        }//Void.e
    }//Class.e
}//namespace.e
