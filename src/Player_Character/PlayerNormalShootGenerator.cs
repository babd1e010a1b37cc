/*
 * Normal shot weapon: each cycle takes bullets from the shared attack creator and fires them
 * forward. From level 6 it also fires one backward bullet per shot. StartProc sets the base stats,
 * and the LvNSetting overrides raise them per level. UpdateProc reads the BURET weapon level from
 * ItemLv.tblWeponLv before the base update runs. Shots per cycle are intShootMax plus the
 * SHOOT_ADD buff level.
 */
using Assets.script.AttackObj;
using System.Collections;
using UnityEngine;

namespace Assets.script.Player_Character
{
    /// <summary>
    /// 通常ショット
    /// </summary>
    public class PlayerNormalShootGenerator : PlayerCreaterBase
    {
        /// <summary>
        /// 複数出しショット間隔
        /// </summary>
        private const int SECONDRY_DELAY = 5;
        /// <summary>
        /// ディレイ時間
        /// </summary>
        private const int INIT_DELAY_TIME = 90;
        /// <summary>
        /// 初期攻撃力
        /// </summary>
        private const int INIT_ATTACK_POWER = 1;
        /// <summary>
        /// 初期生成可能数
        /// </summary>
        private const int INIT_MAX_COUNT = 3;
        /// <summary>
        /// 弾の初速
        /// </summary>
        private const float INIT_MOVE_SPEED = 25;
        /// <summary>
        /// 中距離下げるディレイ時間
        /// </summary>
        private const float DELAY_DEC = 0.2f;
        /// <summary>
        /// 中距離上げるスピード
        /// </summary>
        private const float MOVE_SPEED_ADD_PER = 0.25f;

        /// <summary>
        /// 後ろにも撃つか
        /// </summary>
        private bool isTailGun;

        /// <summary>
        /// 初速
        /// </summary>
        private float fMoveSpeed = INIT_MOVE_SPEED;
        /// <summary>
        /// 弾先生成
        /// </summary>
        protected override IEnumerator LoopInstance()
        {          
            // Computed once per cycle, so a buff change during the staggered shots only counts
            // from the next cycle. Example: count 3 plus buff 1 gives 4 forward shots.
            int intMaxMake = 
                intShootMax + ItemLv.tblBuffLv[(int)ItemLv.BUFF_ID.SHOOT_ADD];

            //共通.
            GameObject objBuret;
            GameObject objTailBuret;

            //前向きに出し始める
            for (int intCnt = 0; intCnt < intMaxMake; intCnt++)
            {
                // A null result means no bullet was handed out. That shot is skipped, but the loop
                // still waits.
                objBuret = insAttackCreater.BurretTransfar();

                //取ってこれてるか確認.
                if (objBuret != null)
                {
                    objBuret.SetActive(true);
                    // Targets objects tagged Enemy, and the angle is the player's y rotation plus
                    // 90 degrees.
                    objBuret.transform.
                        GetComponent<BuretAtt>().
                        SetBurret("Enemy", fMoveSpeed, intAttackPower, insPlayer.getDirection.y + 90);
                    // Placed 1.05 above and 1 ahead on world z from this object, whatever the
                    // player's facing.
                    objBuret.transform.position
                        = new Vector3
                        (transform.position.x
                        , transform.position.y + 1.05f
                        , transform.position.z + 1);

                    // Each bullet activated here adds one to the shared Common.BurretActiveCount.
                    Common.BurretActiveCount++;

                }//if.e

                //後ろ数も出す場合
                if (isTailGun)
                {
                    objTailBuret = insAttackCreater.BurretTransfar();

                    //取ってこれてるか確認.
                    if (objTailBuret != null)
                    {
                        objTailBuret.SetActive(true);
                        // The tail bullet uses the same angle with negated speed, so it travels
                        // the opposite way.
                        objTailBuret.transform.
                            GetComponent<BuretAtt>().
                            SetBurret("Enemy", -fMoveSpeed, intAttackPower, insPlayer.getDirection.y + 90);
                        objTailBuret.transform.position
                            = new Vector3
                            (transform.position.x
                            , transform.position.y + 1.05f
                            , transform.position.z + 1);

                        Common.BurretActiveCount++;

                    }//if.e
                }//if.e

                // Waits after every shot, including the last one, so a 5-shot cycle contains five
                // waits.
                yield return Common.WaitTime(SECONDRY_DELAY);

            }//for.e
        }//IEnumerator.e

        /// <summary>
        /// 弾先取りメソッド
        /// </summary>
        /// <returns></returns>
        protected override GameObject TransferObj()
        {
            // Hands out a bullet from the same source that LoopInstance uses.
            return insAttackCreater.BurretTransfar();
        }

        /// <summary>
        /// 開始時
        /// </summary>
        protected override void StartProc()
        {
            base.StartProc();

            //基礎ステ設定.
            intAttackPower  = INIT_ATTACK_POWER;
            // 90 at start. Lv3 lowers it to 90 - floor(0.2*90) = 72, and Lv8 to 90 - floor(0.4*90)
            // = 54.
            intDelayTime    = INIT_DELAY_TIME;
            intShootMax     = INIT_MAX_COUNT;
        }//Void.e

        /// <summary>
        /// 開始後以降.
        /// </summary>
        protected override void UpdateProc()
        {
            //レベル更新
            // Read before the base update, which applies that level's settings.
            intNowLv = ItemLv.tblWeponLv[(int)ItemLv.WEPON_ID.BURET];

            base.UpdateProc();
        }//Void.e

        /// <summary>
        /// Lv2設定時
        /// </summary>
        protected override void Lv2Setting()
        {
            // Lv2 raises the count to INIT_MAX_COUNT + 1 = 4.
            base.Lv2Setting();

            //最大生成数を1アップ.
            intShootMax = INIT_MAX_COUNT + 1;

        }//Void.e

        /// <summary>
        /// Lv3設定時
        /// </summary>
        protected override void Lv3Setting()
        {          
            base.Lv3Setting();

            //ディレイ時間を下げる
            intDelayTime = 
                INIT_DELAY_TIME - Mathf.FloorToInt(DELAY_DEC * INIT_DELAY_TIME);
        }//Void.e

        /// <summary>
        /// Lv4設定時
        /// </summary>
        protected override void Lv4Setting()
        {        
            base.Lv4Setting();

            // Power is 1 at start, 2 from here, and Lv9 sets 3.
            intAttackPower = 2;

        }//Void.e

        /// <summary>
        /// Lv5設定時
        /// </summary>
        protected override void Lv5Setting()
        {
            // Lv5 raises the count to INIT_MAX_COUNT + 2 = 5, above Lv2's 4.
            base.Lv5Setting();

            //最大生成数を1アップ.
            intShootMax = INIT_MAX_COUNT + 2;

        }//Void.e

        /// <summary>
        /// Lv6設定時
        /// </summary>
        protected override void Lv6Setting()
        {
            base.Lv6Setting();

            // From here each forward shot is paired with a backward one, which doubles the bullets
            // per cycle and the active count.
            isTailGun = true;
        }//Void.e

        /// <summary>
        /// Lv7設定時
        /// </summary>
        protected override void Lv7Setting()
        {
            // Speed becomes 25 + floor(0.25*25) = 25 + 6 = 31.
            base.Lv7Setting();

            //弾速を25%上げる
            fMoveSpeed = INIT_MOVE_SPEED + Mathf.FloorToInt(MOVE_SPEED_ADD_PER * INIT_MOVE_SPEED);
        }//Void.e

        /// <summary>
        /// Lv8設定時
        /// </summary>
        protected override void Lv8Setting()
        {
            //ディレイ時間を下げる
            intDelayTime = 
                INIT_DELAY_TIME - Mathf.FloorToInt(0.4f * INIT_DELAY_TIME);
        }//Void.e

        /// <summary>
        /// Lv9設定時
        /// </summary>
        protected override void Lv9Setting()
        {
            // Power rises from Lv4's 2 to 3.
            intAttackPower = 3;
        }//Void.e
    }//Class.e
}//namespace.e
