/*
 * Rotating turret weapon: each cycle parents turrets to this object. Each turret gets a start
 * angle from lstRotTbl, the rotation speed and a lifetime. Before each update, AddCanonSetting
 * rebuilds the angle table whenever intShootMax plus the SHOOT_ADD buff changes, spacing turrets
 * over 360 degrees. The cycle delay is kept as intWrkDelay plus intDuration, so levels that change
 * either part recompute intDelayTime.
 */
using Assets.script.AttackObj;
using Assets.script.character_base;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace Assets.script.Player_Character
{
    /// <summary>
    /// プレイヤー回転砲撃
    /// </summary>
    public class PlayerRotWeponGenerator : PlayerCreaterBase
    {
        #region initvalue
        /// <summary>
        /// 初期攻撃力
        /// </summary>
        const int INIT_ATTACK_POW           = 1;
        /// <summary>
        /// 基礎ディレイ時間
        /// </summary>
        const int INIT_DELAY_TIME           = 480;
        /// <summary>
        /// 初期生成数
        /// </summary>
        const int INIT_SHOT_MAX = 2;
        #endregion initvalue

        /// <summary>
        /// 砲塔回転時狙う角度
        /// </summary>
        private List<float> lstRotTbl = new List<float>();

        /// <summary>
        /// The count the angle table was last built for. Starting at 0 forces a build on the first
        /// pre-update with a positive count.
        /// </summary>
        private int intOldShootMax = 0;

        /// <summary>
        /// 回転速度
        /// </summary>
        float fRotSpeed = Common.INIT_ROT_SPEED;

        /// <summary>
        /// 砲塔生存時間
        /// </summary>
        int intDuration = Common.INIT_WIPS_DURATION_TIME;

        /// <summary>
        /// 準備時間
        /// </summary>
        int intWrkDelay = 480;
        
        /// <summary>
        /// 出し終わったらディレイ時間を足して再リスタートさせる為
        /// </summary>
        int intSetTotalDelayTime = 0;

        /// <summary>
        /// Lv9設定時
        /// </summary>
        protected override void Lv9Setting()
        {
            // Four turrets before the buff. The changed count makes the next pre-update rebuild
            // the angle table.
            base.Lv9Setting();

            intShootMax = 4;
        }//Void.e

        /// <summary>
        /// Lv8設定時
        /// </summary>
        protected override void Lv8Setting()
        {
            base.Lv8Setting();

            intAttackPower = 4;
        }//Void.e

        /// <summary>
        /// Lv7設定時
        /// </summary>
        protected override void Lv7Setting()
        {
            base.Lv7Setting();
            //ディレイ時間更新
            intDuration = INIT_DELAY_TIME;
            // For example, with Lv6's intWrkDelay of 450, the delay becomes 450 + 480 = 930.
            intDelayTime = intWrkDelay + intDuration;
        }//Void.e

        /// <summary>
        /// Lv6設定時
        /// </summary>
        protected override void Lv6Setting()
        {
            base.Lv6Setting();

            //ディレイ時間更新
            intWrkDelay = 450;
            // For example, with Lv5's lifetime of 420, the delay is 450 + 420 = 870.
            intDelayTime = intWrkDelay + intDuration;
        }//Void.e

        /// <summary>
        /// Lv5設定時
        /// </summary>
        protected override void Lv5Setting()
        {

            // Set before the base call, unlike most level settings here.
            intShootMax = 3;
            base.Lv5Setting();

            //ディレイ時間更新
            intDuration = 420;
            // For example, with Lv3's 465 preparation time, the delay is 465 + 420 = 885.
            intDelayTime = intWrkDelay + intDuration;
        }//Void.e

        /// <summary>
        /// Lv4設定時
        /// </summary>
        protected override void Lv4Setting()
        {
            base.Lv4Setting();

            //砲塔回転速度更新
            fRotSpeed = 250;

        }//Void.e

        /// <summary>
        /// Lv3設定時
        /// </summary>
        protected override void Lv3Setting()
        {
            base.Lv3Setting();
            //ディレイ時間更新
            intWrkDelay = 465;
            // The new preparation time plus the current lifetime.
            intDelayTime = intWrkDelay + intDuration;
        }//Void.e

        /// <summary>
        /// Lv2設定時
        /// </summary>
        protected override void Lv2Setting()
        {
            base.Lv2Setting();

            //攻撃力更新.
            intAttackPower = 2;



        }//Void.e

        /// <summary>
        /// Lv1設定時.
        /// </summary>
        protected override void Lv1Setting()
        {
            base.Lv1Setting();

            //生成レベル
            intShootMax = INIT_SHOT_MAX;
           
        }//Void.e

        /// <summary>
        /// 弾先生成
        /// </summary>
        /// <returns></returns>
        protected override IEnumerator LoopInstance()
        {
            // Recomputed here. lstRotTbl was sized from the same sum in BeforeUpdateProc, and
            // lstRotTbl[intCnt] needs the two to match.
            int intMaxMake = 
                intShootMax + ItemLv.tblBuffLv[(int)ItemLv.BUFF_ID.SHOOT_ADD];

            GameObject objBuret;

            // Waits one frame before spawning.
            yield return null;

            //速攻インスタンス
            for (int intCnt = 0; intCnt < intMaxMake; intCnt++)
            {
                objBuret = insAttackCreater.RotWeponTransfar();

                //取ってこれてるか確認.
                if (objBuret != null)
                {
                    objBuret.SetActive(true);

                    //プレイヤーオブジェクトの子にいる.
                    objBuret.transform.SetParent(transform, false);
                    objBuret.transform.localPosition
                        = new Vector3(0, 3.05f, 1.47f);

                    //砲塔角度
                    objBuret.transform.
                        GetComponent<WipsAtt>().SetWips(intAttackPower, lstRotTbl[intCnt], fRotSpeed, intDuration);

                    // Each turret activated here adds one to the shared active count.
                    Common.BurretActiveCount++;

                }//if.e
            }//for.e

            yield return null;
        }//IEnumerator.e


        /// <summary>
        /// 更新前
        /// </summary>
        protected override void BeforeUpdateProc()
        {
            // The base pre-update runs first. The angle table is then refreshed, so LoopInstance
            // finds one angle per turret.
            base.BeforeUpdateProc();

            //弾数増加設定.
            AddCanonSetting();
        }//Void.e

        /// <summary>
        /// 開始後以降.
        /// </summary>
        protected override void UpdateProc()
        {
            //レベル更新
            intNowLv = ItemLv.tblWeponLv[(int)ItemLv.WEPON_ID.WIPS];

            base.UpdateProc();

        }//Void.e


        /// <summary>
        /// 開始時
        /// </summary>
        protected override void StartProc()
        {
            base.StartProc();

            //基礎ステ設定.
            intShootMax = INIT_SHOT_MAX;
            // The first delay is the lifetime from Common.INIT_WIPS_DURATION_TIME plus the 480
            // preparation time.
            intDelayTime = intDuration + intWrkDelay;
            intAttackPower = INIT_ATTACK_POW;
        }//Void.e

        /// <summary>
        /// 回転砲塔数追加処理.
        /// </summary>
        private void AddCanonSetting()
        {
            //保存されている生成数に
            //アイテム増加分足す
            int nowAttackCnt = intShootMax + ItemLv.tblBuffLv[(int)ItemLv.BUFF_ID.SHOOT_ADD];

            //テーブル更新.
            if (intOldShootMax != nowAttackCnt)
            {
                lstRotTbl.Clear();

                for (int intCnt = 0; intCnt < nowAttackCnt; intCnt++)
                {
                    // 360 / nowAttackCnt is integer division. 3 turrets give 0, 120 and 240. 7
                    // give steps of 51, ending at 306 and leaving a wider gap before 360. A count
                    // of 0 clears the table, and this loop never runs.
                    lstRotTbl.Add(intCnt * (360 / nowAttackCnt));
                }//for.e

                // Recorded so the table is rebuilt only when the count changes again.
                intOldShootMax = nowAttackCnt;
            }//if.e

        }//Void.e
    }//Class.e
}//namespace.e
