/*
 * Player bomb weapon. The level methods set power, delay, count and explosion size, and UpdateProc
 * reads the bomber level from ItemLv before the base update. LoopInstance takes bombs from
 * insAttackCreater, drops each at a random x/z point around the player, and arms it with the fixed
 * fuse and the current size, pausing between bombs.
 */
using Assets.script.AttackObj;
using System.Collections;
using UnityEngine;

namespace Assets.script.Player_Character
{
    /// <summary>
    /// 爆弾：プレイヤーの周りのランダムな所に投げ、少し後に爆発する
    /// </summary>
    public class PlayerBombGenerator : PlayerCreaterBase
    {
        #region initvalue
        /// <summary>
        /// 初期攻撃力
        /// </summary>
        private const int INIT_POWER = 8;
        /// <summary>
        /// 初期ディレイ
        /// </summary>
        private const int INIT_DELAY = 180;
        /// <summary>
        /// 初期生成数
        /// </summary>
        private const int INIT_SHOOT_MAX = 1;
        /// <summary>
        /// 初期の爆発の大きさ
        /// </summary>
        private const float INIT_SIZE = 4f;
        #endregion initvalue

        /// <summary>
        /// 爆発までのフレーム
        /// </summary>
        private const int FUSE_TIME = 45;
        /// <summary>
        /// 投げる最大距離
        /// </summary>
        private const float THROW_DISTANCE = 8f;
        /// <summary>
        /// 複数出し間隔
        /// </summary>
        private const int SECONDRY_DELAY = 10;

        /// <summary>
        /// 爆発の大きさ
        /// </summary>
        private float fSize;

        /// <summary>
        /// Lv1設定時
        /// </summary>
        protected override void Lv1Setting()
        {
            // The base runs first, and the defaults set here then overwrite whatever it left in
            // these fields.
            base.Lv1Setting();

            intAttackPower = INIT_POWER;
            intDelayTime = INIT_DELAY;
            intShootMax = INIT_SHOOT_MAX;
            fSize = INIT_SIZE;
        }//Void.e

        /// <summary>
        /// Lv2設定時
        /// </summary>
        protected override void Lv2Setting()
        {
            base.Lv2Setting();

            // Power goes 8, then 10 here, 14 at Lv6 and 20 at Lv9. Each level method changes a
            // single value and leaves the others untouched.
            intAttackPower = 10;
        }//Void.e

        /// <summary>
        /// Lv3設定時
        /// </summary>
        protected override void Lv3Setting()
        {
            base.Lv3Setting();

            // Size goes 4, then 5 here and 6 at Lv7; BombAtt uses it as the uniform scale of the
            // explosion.
            fSize = 5f;
        }//Void.e

        /// <summary>
        /// Lv4設定時
        /// </summary>
        protected override void Lv4Setting()
        {
            base.Lv4Setting();

            // Bombs per throw go 1, then 2 here and 3 at Lv8, before the SHOOT_ADD buff is added.
            intShootMax = 2;
        }//Void.e

        /// <summary>
        /// Lv5設定時
        /// </summary>
        protected override void Lv5Setting()
        {
            base.Lv5Setting();

            // The delay drops from 180 to 150 frames; intDelayTime is used by the base class.
            intDelayTime = 150;
        }//Void.e

        /// <summary>
        /// Lv6設定時
        /// </summary>
        protected override void Lv6Setting()
        {
            base.Lv6Setting();

            intAttackPower = 14;
        }//Void.e

        /// <summary>
        /// Lv7設定時
        /// </summary>
        protected override void Lv7Setting()
        {
            base.Lv7Setting();

            fSize = 6f;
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

            intAttackPower = 20;
        }//Void.e

        /// <summary>
        /// 投げる
        /// </summary>
        protected override IEnumerator LoopInstance()
        {
            // The SHOOT_ADD buff level adds to the count, so intShootMax 2 with buff level 1
            // throws 3 bombs.
            int intMaxMake = intShootMax + ItemLv.tblBuffLv[(int)ItemLv.BUFF_ID.SHOOT_ADD];

            for (int intCnt = 0; intCnt < intMaxMake; intCnt++)
            {
                // A null result is skipped, but the wait below still runs, so the spacing between
                // bombs stays the same.
                GameObject objWrk = insAttackCreater.BombTransfar();

                //取ってこれてるか確認.
                if (objWrk != null)
                {
                    // Activation must come first, because SetBomb starts a coroutine and Unity
                    // does not start coroutines on an inactive object.
                    objWrk.SetActive(true);

                    //x/zだけランダムにずらす
                    Vector3 vec3Wrk = Random.insideUnitSphere * THROW_DISTANCE;
                    // Only x and z of a point in a radius-8 sphere are used, so bombs land within
                    // 8 units on the ground plane, more often near the centre. Their height is the
                    // player's own.
                    objWrk.transform.position = new Vector3(transform.position.x + vec3Wrk.x, transform.position.y, transform.position.z + vec3Wrk.z);

                    objWrk.GetComponent<BombAtt>().SetBomb(intAttackPower, FUSE_TIME, fSize);
                }//if.e

                // There are 10 frames after each bomb, so 3 bombs take 30 frames, counting the
                // wait after the last one.
                yield return Common.WaitTime(SECONDRY_DELAY);
            }//for.e
        }//IEnumerator.e

        /// <summary>
        /// 更新前
        /// </summary>
        protected override void UpdateProc()
        {
            //レベル更新
            intNowLv = ItemLv.tblWeponLv[(int)ItemLv.WEPON_ID.BOMBER];

            // The level is stored before the base update runs, so the base uses this frame's
            // bomber level.
            base.UpdateProc();
        }//Void.e
    }//Class.e
}//namespace.e
