/*
 * Reflecting-shot weapon: each cycle takes reflect bullets from the attack creator and places them
 * 2 units above this object. Each one is launched at a random angle with the current power, bounce
 * count and speed. Lv1Setting sets every base stat, and each later level changes one of them.
 * UpdateProc reads the REFLECT weapon level before the base update applies it. Shots are spaced by
 * NEXT_SHOOT_DELAY.
 */
using Assets.script.AttackObj;
using System.Collections;
using UnityEngine;

namespace Assets.script.Player_Character
{
    /// <summary>
    /// 反射弾
    /// </summary>
    public class PlayerReflectGenerator : PlayerCreaterBase
    {
        /// <summary>
        /// 初期反射カウント
        /// </summary>
        private const int INIT_REFLECT_CNT  = 5;
        /// <summary>
        /// 初期移動スピード
        /// </summary>
        private const float INIT_MOVESPEED  = 30;
        /// <summary>
        /// 初期生成数
        /// </summary>
        private const int INIT_MAX_SHOOT    = 1;
        /// <summary>
        /// 初期攻撃力
        /// </summary>
        private const int INIT_POWER        = 2;
        /// <summary>
        /// 初期ディレイ
        /// </summary>
        private const int INIT_DELAY         = 420;

        /// <summary>
        /// 弾毎ディレイ
        /// </summary>
        private const int NEXT_SHOOT_DELAY  = 15;

        //反射カウント
        private int intReflectCnt;
        //移動スピード
        private float fMoveSpeed;

        /// <summary>
        /// Lv9設定時
        /// </summary>
        protected override void Lv9Setting()
        {          
            // Lv9 delay is 420 - floor(0.8*105) = 420 - 84 = 336, below Lv2's 420 - floor(0.1*420)
            // = 378.
            base.Lv9Setting();

            intDelayTime = 
                INIT_DELAY - Mathf.FloorToInt(0.8f * 105);
        }//Void.e

        /// <summary>
        /// Lv8設定時
        /// </summary>
        protected override void Lv8Setting()
        {
            base.Lv8Setting();

            // Bounce count is 5 at Lv1, 7 at Lv4 and 8 here.
            intReflectCnt = 8;
        }//Void.e

        /// <summary>
        /// Lv7設定時
        /// </summary>
        protected override void Lv7Setting()
        {
            base.Lv7Setting();

            // Speed is 30 * 1.2 = 36 here, against 33 at Lv3.
            fMoveSpeed = INIT_MOVESPEED * 1.2f;
        }//Void.e

        /// <summary>
        /// Lv6設定時
        /// </summary>
        protected override void Lv6Setting()
        {
            base.Lv6Setting();

            // Two shots per cycle before the SHOOT_ADD buff is added.
            intShootMax = 2;
        }//Void.e

        /// <summary>
        /// Lv5設定時
        /// </summary>
        protected override void Lv5Setting()
        {
            base.Lv5Setting();

            // Power goes from Lv1's 2 to 4.
            intAttackPower = 4;
        }//Void.e

        /// <summary>
        /// Lv4設定時
        /// </summary>
        protected override void Lv4Setting()
        {
            base.Lv4Setting();

            intReflectCnt = 7;
        }//Void.e

        /// <summary>
        /// Lv3設定時
        /// </summary>
        protected override void Lv3Setting()
        {
            base.Lv3Setting();

            fMoveSpeed = INIT_MOVESPEED * 1.1f;
        }//Void.e

        /// <summary>
        /// Lv2設定時
        /// </summary>
        protected override void Lv2Setting()
        {
            base.Lv2Setting();

            intDelayTime =
                INIT_DELAY - Mathf.FloorToInt(0.1f * INIT_DELAY);
        }//Void.e

        /// <summary>
        /// Lv1設定時
        /// </summary>
        protected override void Lv1Setting()
        {
          

            base.Lv1Setting();

            intAttackPower = INIT_POWER;  
            intDelayTime = INIT_DELAY;
            intShootMax = INIT_MAX_SHOOT;
            intReflectCnt = INIT_REFLECT_CNT;
            fMoveSpeed = INIT_MOVESPEED;
        }//Void.e

        /// <summary>
        /// 処理ループ
        /// </summary>
        /// <returns></returns>
        protected override IEnumerator LoopInstance()
        {
            //生成数.
            int intWrShootCnt = intShootMax + ItemLv.tblBuffLv[(int)ItemLv.BUFF_ID.SHOOT_ADD];

            // Logs the shot count for each cycle.
            Debug.Log("反射弾>" + intWrShootCnt.ToString());

            for (int intCnt = 0; intCnt < intWrShootCnt; intCnt ++)
            {

                // A null result skips this shot, but the wait below still runs.
                GameObject wrk = insAttackCreater.ReflectTransfar();

                //取ってこれてるか確認.
                if (wrk != null)
                {
                    // The angle comes from Random.Range with int arguments, which excludes the
                    // upper bound. That gives whole degrees 0 to 360 inclusive, where 0 and 360
                    // point the same way.
                    wrk.SetActive(true);

                    //発射角度はランダム
                    float fWrkAng = Random.Range(0, 360 + 1);

                    wrk.transform.position
                        = new Vector3
                        (transform.position.x
                        , transform.position.y + 2
                        , transform.position.z);

                    // RefAtt receives power, bounce count, speed and angle, in that order.
                    wrk.transform.
                        GetComponent<RefAtt>().
                        SetReflect(intAttackPower, intReflectCnt, fMoveSpeed, fWrkAng);

                }//if.e

                // Waits after each shot, the last one included.
                yield return Common.WaitTime(NEXT_SHOOT_DELAY);
            }//for.e
        }//IEnumerator.e

        /// <summary>
        /// 更新前
        /// </summary>
        protected override void UpdateProc()
        {
            //レベル更新
            intNowLv = ItemLv.tblWeponLv[(int)ItemLv.WEPON_ID.REFLECT];

            // The level is read just above, so the base update works with this frame's value.
            base.UpdateProc();
        }//Void.e
    }//Class.e
}//namespace.e
