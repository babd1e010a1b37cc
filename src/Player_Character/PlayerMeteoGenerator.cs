using Assets.script.AttackObj;
using System.Collections;
using UnityEngine;

namespace Assets.script.Player_Character
{
    /// <summary>
    /// Meteor emitter that drops meteors at random points around the player. Level settings chain
    /// through base calls, so each level keeps what lower levels set unless it overwrites it.
    /// </summary>
    public class PlayerMeteoGenerator : PlayerCreaterBase
    {
        /// <summary>
        /// 初期大きさ
        /// </summary>
        private const int INIT_ZOOM = 1;
        /// <summary>
        /// 初期攻撃力
        /// </summary>
        private const int INIT_SHOOT_POW = 5;
        /// <summary>
        /// 初期生成毎ディレイ
        /// </summary>
        private const int INIT_DELAY = 300;
        /// <summary>
        /// 初期生成数
        /// </summary>
        private const int INIT_MAX_SHOOT = 1;
        /// <summary>
        /// 連続生成時のディレイ
        /// </summary>
        private const int INIT_SECONDRY_DELAY = 10;
        /// <summary>
        /// 生成最大距離
        /// </summary>
        private const float MAKE_MAX_DISTANCE = 15f;
        /// <summary>
        /// 初期落下速度
        /// </summary>
        private const int INIT_FALL_SPEED = 15;

        /// <summary>
        /// 生成時の縮尺
        /// </summary>
        float fZoom = INIT_ZOOM;
        /// <summary>
        /// 隕石初速
        /// </summary>
        float fMoveSpeed = INIT_FALL_SPEED;

        /// <summary>
        /// 隕石ランダム設定
        /// </summary>
        void RandomSet(GameObject wrkObj)
        {
            wrkObj.SetActive(true);

            // Snaps to the player first so the random offset is relative to the player, not to
            // where the pooled object last was.
            wrkObj.transform.position = transform.position;

            // Only x and z of the sphere sample are used, so meteors land within 15 units
            // horizontally and keep the player's height.
            Vector3 wrkPos = Random.insideUnitSphere * MAKE_MAX_DISTANCE;

            wrkObj.transform.position = new Vector3 
                (wrkObj.transform.position.x + wrkPos.x, 
                 wrkObj.transform.position.y, 
                 wrkObj.transform.position.z + wrkPos.z);

            wrkObj.transform.localScale = new Vector3(fZoom, fZoom, fZoom);

            wrkObj.transform.
                GetComponent<Assets.script.AttackObj.MeteoAtt>().
                SetMeteo(intAttackPower, fMoveSpeed);

        }

        /// <summary>
        /// Lv9設定時
        /// </summary>
        protected override void Lv9Setting()
        {
            base.Lv9Setting();

            fZoom = 1.2f;
        }

        /// <summary>
        /// Lv8設定時
        /// </summary>
        protected override void Lv8Setting()
        {
            base.Lv8Setting();

            intShootMax = 3;
        }

        /// <summary>
        /// Lv7設定時
        /// </summary>
        protected override void Lv7Setting()
        {
            base.Lv7Setting();

            intAttackPower = 10;
        }

        /// <summary>
        /// Lv6設定時
        /// </summary>
        protected override void Lv6Setting()
        {
            base.Lv6Setting();

            // Assigned after the base call, over Lv3's 270: 300 - 60 = 240.
            intDelayTime =
                INIT_DELAY - Mathf.FloorToInt(1 * 60);
        }

        /// <summary>
        /// Lv5設定時
        /// </summary>
        protected override void Lv5Setting()
        {
            base.Lv5Setting();

            intShootMax = 2;
        }

        /// <summary>
        /// Lv4設定時
        /// </summary>
        protected override void Lv4Setting()
        {
            base.Lv4Setting();

            // floor(0.5 * 15) = 7.
            intAttackPower = Mathf.FloorToInt(0.5f * 15);
        }

        /// <summary>
        /// Lv3設定時
        /// </summary>
        protected override void Lv3Setting()
        {
            base.Lv3Setting();

            // 300 - floor(0.5 * 60) = 270, assigned after the base call, over Lv1's 300.
            intDelayTime =
                INIT_DELAY - Mathf.FloorToInt(0.5f * 60);
        }

        /// <summary>
        /// Lv2設定時
        /// </summary>
        protected override void Lv2Setting()
        {
            base.Lv2Setting();

            // 30 * 0.75 = 22.5.
            fMoveSpeed = 30 * 0.75f;
        }

        /// <summary>
        /// Lv1設定時
        /// </summary>
        protected override void Lv1Setting()
        {
            base.Lv1Setting();

            intDelayTime = INIT_DELAY;
            intAttackPower = INIT_SHOOT_POW;
            intShootMax = INIT_MAX_SHOOT;
            fZoom = INIT_ZOOM;
            fMoveSpeed = INIT_FALL_SPEED;
        }

        /// <summary>
        /// 動き
        /// </summary>
        /// <returns></returns>
        protected override IEnumerator LoopInstance()
        {
            GameObject objWrk = null;

            // The shot count is the level's count plus the SHOOT_ADD buff level, read on every pass.
            for (int intCnt = 0; intCnt < intShootMax + ItemLv.tblBuffLv[(int)ItemLv.BUFF_ID.SHOOT_ADD]; intCnt++)
            {
                objWrk = insAttackCreater.MeteoWeponTransfar();

                // An empty pool skips this meteor but still waits the delay, so the loop length
                // stays fixed.
                if (objWrk != null)
                {
                    RandomSet(objWrk);
                }

                yield return Common.WaitTime(INIT_SECONDRY_DELAY);
            }//for.e
        }//IEnumerator.e

        /// <summary>
        /// 更新前
        /// </summary>
        protected override void UpdateProc()
        {
            // The level is read before the base update so base logic sees the current weapon
            // level.
            intNowLv = ItemLv.tblWeponLv[(int)ItemLv.WEPON_ID.METEO];

            base.UpdateProc();

        }//VoiD.e
    }//Class.e
}//namespace.e
