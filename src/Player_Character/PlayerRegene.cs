using Assets.script.character_base;
using Assets.script.Shop;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace Assets.script.Player_Character
{
    /// <summary>
    /// リジェネ処理
    /// </summary>
    public class PlayerRegene : MonoBehaviour
    {
        /// <summary>
        /// Points restored per buff level per cycle, added to the shop regen bonus.
        /// </summary>
        const float REGENE_ADD_POINT = 0.2f;
        /// <summary>
        /// プレイヤー設定
        /// </summary>
        Assets.script.character_base.attacker insMyAttcker = null;

        /// <summary>
        /// 古いレベル
        /// </summary>
        int intOldLv = -1;

        /// <summary>
        /// 回復ポイント.
        /// </summary>
        float fRegenePoint = 0;


        /// <summary>
        /// リジェネ
        /// </summary>
        /// <returns></returns>
        IEnumerator Regene()
        {
            //1秒ごとだとカスするので.
            //カスす場合は溜めておいて
            //一周しているときに回復させる.
            float fRegeneSum = 0;

            while (true)
            {
                // One cycle is WaitTime(60).
                yield return Common.WaitTime(60);

                fRegeneSum += fRegenePoint;

                // Fractions accumulate. At 0.2 per cycle, the fifth cycle reaches 1.0 and restores
                // 1 HP.
                int wrkRegene = Mathf.FloorToInt(fRegeneSum);

                // HpRecovery is called on every cycle, with 0 when the sum is below 1.
                insMyAttcker.HpRecovery(wrkRegene);

                //整数切り捨て
                fRegeneSum %= 1;

            }//while.e

        }//IEnumerator.e

        /// <summary>
        /// The coroutine starts in OnEnable, which runs before Start, so insMyAttcker is still null
        /// until Start has run.
        /// </summary>
        private void OnEnable()
        {
            StartCoroutine(Regene());
        }//Void.e

        // Start is called before the first frame update
        void Start()
        {
            insMyAttcker = GetComponent<attacker>();
        }//Void.e

        // Update is called once per frame
        void Update()
        {
            int nowLv = ItemLv.tblBuffLv[(int)ItemLv.BUFF_ID.LIFE_RECOERY];

            if(intOldLv != nowLv)
            {
                // With buff level 3 and no shop bonus: 0.2 * 3 = 0.6 per cycle.
                fRegenePoint = 
                    REGENE_ADD_POINT *
                    ItemLv.tblBuffLv[(int)ItemLv.BUFF_ID.LIFE_RECOERY]
                     +  ShopCommon.ShopBuff_Regene;

                intOldLv = nowLv;
            }//if.e
        }//Void.e
    }//Class.e
}//namespace.e
