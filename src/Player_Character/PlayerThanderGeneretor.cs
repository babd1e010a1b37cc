/*
 * Anti-air lightning weapon: each cycle takes lightning objects from the attack creator, scales
 * them on x and z by the current size and gives them the current power. Lv1Setting sets every base
 * stat, and each later level changes one of them. UpdateProc reads the THANDER weapon level first.
 * Bolts per cycle are intShootMax plus the SHOOT_ADD buff, spaced by NEXT_MAKE_DELAY.
 */
using Assets.script.AttackObj;
using Assets.script.character_base;
using System.Collections;
using UnityEngine;

namespace Assets.script.Player_Character
{
    /// <summary>
    /// プレイヤー　対空雷撃
    /// </summary>
    public class PlayerThanderGeneretor : PlayerCreaterBase
    {
        /// <summary>
        /// 初期ディレイ
        /// </summary>
        const int INIT_DELAY = 200;
        /// <summary>
        /// 初期生成数
        /// </summary>
        const int INIT_SHOOT_MAX = 1;
        /// <summary>
        /// 初期攻撃力
        /// </summary>
        const int INIT_POWER = 2;

        /// <summary>
        /// 複数出しディレイ
        /// </summary>
        const int NEXT_MAKE_DELAY = 5;
        /// <summary>
        /// 初期サイズ
        /// </summary>
        const float INIT_SIZE = 0.5f;

        /// <summary>
        /// サイズ
        /// </summary>
        float fSize;
 

        /// <summary>
        /// Lv9設定時
        /// </summary>
        protected override void Lv9Setting()
        {
            base.Lv9Setting();

             // Three bolts per cycle before the buff, up from Lv5's 2.
             intShootMax = 3;
        }//Void.e

        /// <summary>
        /// Lv8設定時
        /// </summary>
        protected override void Lv8Setting()
        {
            base.Lv8Setting();

            // Size is 0.5 at Lv1, 0.75 at Lv4 and 1 here.
            fSize = 1;
        }//Void.e

        /// <summary>
        /// Lv7設定時
        /// </summary>
        protected override void Lv7Setting()
        {
            base.Lv7Setting();

            // Power is 2 at Lv1, 4 at Lv3 and 6 here.
            intAttackPower = 6;
        }//Void.e

        /// <summary>
        /// Lv6設定時
        /// </summary>
        protected override void Lv6Setting()
        {
            base.Lv6Setting();

            // Delay is 200 - floor(0.2*200) = 160, against 180 at Lv2.
            intDelayTime = INIT_DELAY - Mathf.FloorToInt(0.2f * INIT_DELAY);
        }//Void.e

        /// <summary>
        /// Lv5設定時
        /// </summary>
        protected override void Lv5Setting()
        {
            // Set before the base call, unlike the other levels in this class.
            intShootMax = 2;

            base.Lv5Setting();
        }//Void.e

        /// <summary>
        /// Lv4設定時
        /// </summary>
        protected override void Lv4Setting()
        {
            base.Lv4Setting();

            fSize = 0.75f;
        }//Void.e

        /// <summary>
        /// Lv3設定時
        /// </summary>
        protected override void Lv3Setting()
        {
            base.Lv3Setting();

            //攻撃力更新
            intAttackPower = 4;
        }//Void.e

        /// <summary>
        /// Lv2設定時
        /// </summary>
        protected override void Lv2Setting()
        {
            base.Lv2Setting();

            // Delay is 200 - floor(0.1*200) = 180.
            intDelayTime = INIT_DELAY - Mathf.FloorToInt(0.1f * INIT_DELAY);
        }//Void.e

        /// <summary>
        /// Lv1設定時
        /// </summary>
        protected override void Lv1Setting()
        {
            base.Lv1Setting();

            //更新
            intAttackPower = INIT_POWER;
            intDelayTime = INIT_DELAY;
            intShootMax = INIT_SHOOT_MAX;
            // Starting size 0.5 is applied to x and z of each bolt in LoopInstance.
            fSize = INIT_SIZE;
        }//Void.e

        /// <summary>
        /// ループ
        /// </summary>
        /// <returns></returns>
        protected override IEnumerator LoopInstance()
        {
            // Computed once per cycle. For example, 1 bolt plus a SHOOT_ADD level of 2 gives 3.
            int intNowMakeCnt = intShootMax + ItemLv.tblBuffLv[(int)ItemLv.BUFF_ID.SHOOT_ADD];

            for (int intCnt = 0; intCnt < intNowMakeCnt; intCnt++)
            {
                // A null result skips this bolt, but the wait below still runs.
                GameObject objWrk = insAttackCreater.ThanderTransfar();
                
                if(objWrk != null)
                {
                 
                    objWrk.SetActive(true);
                    // The y scale keeps its current value, and only x and z take fSize. At Lv1 a
                    // bolt becomes 0.5 wide on both.
                    Vector3 wrkSize = objWrk.transform.localScale;

                    wrkSize.x = fSize;
                    wrkSize.z = fSize;

                    objWrk.transform.localScale = wrkSize;

                    // Only power is passed to ThanderAtt, and no position is set here.
                    objWrk.
                        GetComponent<ThanderAtt>().
                        SetThander(intAttackPower);

                }//if.e

                // Waits after every bolt, including the last.
                yield return Common.WaitTime(NEXT_MAKE_DELAY);

            }//for.e
        }//IEnumerator.e

        /// <summary>
        /// 更新前
        /// </summary>
        protected override void UpdateProc()
        {
            //レベル更新
            intNowLv = ItemLv.tblWeponLv[(int)ItemLv.WEPON_ID.THANDER];

            // The level is read just above, so the base update applies this frame's value.
            base.UpdateProc();
        }//Void.e
    }//Class.e
}//namespace.e
