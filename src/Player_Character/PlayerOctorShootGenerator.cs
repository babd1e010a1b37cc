using Assets.script.AttackObj;
using System.Collections;
using UnityEngine;


namespace Assets.script.Player_Character
{
    /// <summary>
    /// 八方向弾
    /// </summary>
    public class PlayerOctorShootGenerator : PlayerCreaterBase
    {


        #region initvalue
        /// <summary>
        /// 初期攻撃力
        /// </summary>
        private const int INIT_POWER = 1;

        /// <summary>
        /// 初期生成数
        /// </summary>
        private const int INIT_SHOOT_MAX = 1;

        /// <summary>
        /// 初期移動速度
        /// </summary>
        private const float INIT_MOVE_SPEED = 25;

        /// <summary>
        /// 初期ディレイ
        /// </summary>
        private const int INIT_DELAY = 240;

        /// <summary>
        /// ディレイ短縮倍率
        /// </summary>
        private const float DEC_DELAY = 0.2f;
        #endregion initvalue


        /// <summary>
        /// 移動スピード倍率
        /// </summary>
        private const float ADD_SPEED = 0.25f;


        /// <summary>
        /// 移動スピード
        /// </summary>
        private float fMoveSpeed;

        /// <summary>
        /// 生成段階ごとの発射方向数
        /// </summary>
        private int[] tblShootDir = new int[] { 1, 2, 4, 8, 16 };


        /// <summary>
        /// Lv9設定時
        /// </summary>
        protected override void Lv9Setting()
        {          
            // Shot count 3 means 3 + SHOOT_ADD indexes tblShootDir, which has 5 entries. Levels 0..4
            // map to 1, 2, 4, 8 and 16 directions; anything above stays at 16.
            base.Lv9Setting();

            //生成数更新.
            intShootMax = 3;
        }//Void.e

        /// <summary>
        /// Lv8設定時
        /// </summary>
        protected override void Lv8Setting()
        {
            base.Lv8Setting();

            intAttackPower = 3;
        }//Void.e

        /// <summary>
        /// Lv7設定時
        /// </summary>
        protected override void Lv7Setting()
        {
            base.Lv7Setting();

            // 25 + floor(0.5 * 25) = 37.
            fMoveSpeed = INIT_MOVE_SPEED + Mathf.FloorToInt(0.5f * INIT_MOVE_SPEED);
        }//Void.e

        /// <summary>
        /// Lv6設定時
        /// </summary>
        protected override void Lv6Setting()
        {     
            base.Lv6Setting();

            // 240 - floor(0.4 * 240) = 144.
            intDelayTime = INIT_DELAY - Mathf.FloorToInt(0.4f * INIT_DELAY);
        }//Void.e

        /// <summary>
        /// Lv5設定時
        /// </summary>
        protected override void Lv5Setting()
        {        
            base.Lv5Setting();

            //移動速度更新
            fMoveSpeed = 
                INIT_MOVE_SPEED + Mathf.FloorToInt(ADD_SPEED * INIT_MOVE_SPEED);
        }//Void.e

        /// <summary>
        /// Lv4設定時
        /// </summary>
        protected override void Lv4Setting()
        {        
            base.Lv4Setting();

            //生成数更新.
            intShootMax = 2;
        }//Void.e

        /// <summary>
        /// Lv3設定時
        /// </summary>
        protected override void Lv3Setting()
        {    
            base.Lv3Setting();

            // 240 - floor(0.2 * 240) = 192.
            intDelayTime = INIT_DELAY - Mathf.FloorToInt(DEC_DELAY * INIT_DELAY);
        }//Void.e

        /// <summary>
        /// Lv2設定時
        /// </summary>
        protected override void Lv2Setting()
        {
            base.Lv2Setting();
             intAttackPower = 3;

        }//Void.e

        /// <summary>
        /// Lv1設定時
        /// </summary>
        protected override void Lv1Setting()
        {        
            base.Lv1Setting();
            intShootMax = INIT_SHOOT_MAX;
            intAttackPower = INIT_POWER;
          
            intDelayTime = INIT_DELAY;
            fMoveSpeed = INIT_MOVE_SPEED;
        }//Void.e

        /// <summary>
        /// 全方向へ弾生成
        /// </summary>
        /// <returns></returns>
        protected override IEnumerator LoopInstance()
        {
            GameObject objBurret;
            int intMaxMake = intShootMax + ItemLv.tblBuffLv[(int)ItemLv.BUFF_ID.SHOOT_ADD];

            // The index is capped at the last entry (16 directions). With shot count 1 and no
            // buff this gives tblShootDir[1] = 2 directions.
            int nowShootCnt = tblShootDir[Mathf.Min(intMaxMake, tblShootDir.Length - 1)];
            float fAngleCnt = 0;

            // The spacing between shots: with 16 shots the step is 22.5 degrees; with 8 it is 45.
            fAngleCnt = 360f / nowShootCnt;

            for (int intCnt = 0; intCnt < nowShootCnt; intCnt++)
            {
                objBurret = insAttackCreater.OctHexWeponTransfar();

                //取ってこれてるか確認.
                if (objBurret != null)
                {
                    objBurret.SetActive(true);
                    objBurret.transform.position
                        = new Vector3
                        (transform.position.x
                        , transform.position.y + 1.06f
                        , transform.position.z);

                    objBurret.transform.
                        GetComponent<BuretAtt>().
                        SetBurret("Enemy", fMoveSpeed, intAttackPower, insPlayer.getDirection.y + fAngleCnt * intCnt);

                    Common.BurretActiveCount++;

                }//if.e
            }//for.e
            // The whole ring fires in one frame, with no per-shot delay.
            yield return null;
        }//IEnumerator.e

        /// <summary>
        /// 更新前
        /// </summary>
        protected override void UpdateProc()
        {
            //レベル更新
            intNowLv = ItemLv.tblWeponLv[(int)ItemLv.WEPON_ID.OCTOR];

            base.UpdateProc();
        }//Void.e
    }//Class.e
}//namespace.e
