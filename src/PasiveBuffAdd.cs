/*
 * Turns a base stat into its buffed value by combining the player's buff levels in
 * ItemLv.tblBuffLv with shop rates from ShopCommon. Each static method takes the base value and
 * returns the adjusted one, reading both tables at call time. AddReviveCount grants a revive each
 * time the revive level changes, tracked in a static field. When the component is attached to an
 * object, its Start coroutine calls BuffMagicCircle every MAGIC_CIRCLE_DELAY, damaging enemies
 * near the player by the field level.
 */
using System.Collections;
using UnityEngine;
using Assets.script.Shop;
using Assets.script.Enemy_Character;

namespace Assets.script
{
    public class PasiveBuffAdd : MonoBehaviour
    {
        /// <summary>
        /// パッシブのレベル名
        /// </summary>
        private enum LV_NO
        {
            /// <summary>
            /// Levels are cast to this enum in the switches below; a level above 9 or below 0
            /// matches no case and keeps the method's starting rate.
            /// </summary>
            ZERO = 0,
            ONE = 1,
            TWO = 2,
            THREE = 3,
            FOUR = 4,
            FIVE = 5,
            SIX = 6,
            SEVEN = 7,
            EIGHT = 8,
            NINE = 9
        }

        /// <summary>
        /// 蘇生が減ったことを検知させるための記憶エリア
        /// </summary>
        private static int oldRezarecLv = 0;

        /// <summary>
        /// 魔法陣のダメージ間隔（フレーム）
        /// </summary>
        private const int MAGIC_CIRCLE_DELAY = 60;
        /// <summary>
        /// 魔法陣の半径（レベル毎に1足す）
        /// </summary>
        private const float MAGIC_CIRCLE_RANGE = 3f;

        /// <summary>
        /// 攻撃力UP
        /// </summary>
        /// <param name="intAtt">基礎攻撃力</param>
        /// <returns>レベルに合わせて補正を入れた攻撃力</returns>
        public static int BuffAttackUp(int intAtt)
        {
            // Flat additions; for example, base 10 with level 2 and a shop bonus of 3 gives 15.
            return intAtt + ItemLv.tblBuffLv[(int)ItemLv.BUFF_ID.POWER_ADD] + ShopCommon.ShopBuff_Attack;
        }

        /// <summary>
        /// 防御力UP
        /// </summary>
        /// <param name="intDef">基礎防御力</param>
        public static int BuffDefUp(int intDef)
        {
            return intDef + ItemLv.tblBuffLv[(int)ItemLv.BUFF_ID.DEFENCE_ADD] + ShopCommon.ShopBuff_Deffence;
        }

        /// <summary>
        /// 経験値アップ
        /// </summary>
        public static int BuffExpUp(int intExp)
        {
            //       基礎経験値 × (1 + レベル×20％)、切り捨て
            float addexp = intExp * (1 + ItemLv.tblBuffLv[(int)ItemLv.BUFF_ID.EXP_UP] * 0.2f);

            // The shop rate is added as a fraction of the buffed value, and the total is floored,
            // for example 100 × (1 + 1 × 0.2) = 120, and with a rate of 0.1 it becomes 132.
            return Mathf.FloorToInt(addexp + (addexp * ShopCommon.ShopBuff_Exp)); 
        }

        /// <summary>
        /// HP毎秒回復
        /// </summary>
        public static void BuffRegene()
        {              
        }

        /// <summary>
        /// 蘇生回数を足す
        /// </summary>
        public static void AddReviveCount()
        {
            //  レベルが変わった時
            if (oldRezarecLv != ItemLv.tblBuffLv[(int)ItemLv.BUFF_ID.REZARECTION])
            {
                // Grants one revive per detected change, whatever its size or direction. Going
                // from level 0 to 2 in one step adds one, and so would a drop. Changes are only
                // seen when this method is called.
                Common.intRezarecCount++;

                oldRezarecLv = ItemLv.tblBuffLv[(int)ItemLv.BUFF_ID.REZARECTION];          
            }
        }

        /// <summary>
        /// 運がUP
        /// </summary>
        public static int BuffLuckUp(int intLuck)
        {
            // Each level adds 5; for example, 10 + 3 × 5 + a shop bonus of 0 gives 25.
            return intLuck + (ItemLv.tblBuffLv[(int)ItemLv.BUFF_ID.LUCK_UP] * 5) + ShopCommon.ShopBuff_Luck;
        }

        /// <summary>
        /// リロードスピードUP
        /// </summary>
        public static int BuffCoolDownDec(int intDelay)
        {
            float reload_uplate = 0;

            // Levels 1 to 8 cut the delay by 2% each, and level 9 cuts it by 20% rather than 18%.
            // For example, a delay of 100 at level 5 gives 100 − floor(100 × 0.1) = 90, and with a
            // shop rate of 0.1 it becomes 90 − round(9) = 81.
            switch ((LV_NO)ItemLv.tblBuffLv[(int)ItemLv.BUFF_ID.DELAY_DOWN])
            {
                case LV_NO.ZERO:
                    reload_uplate = 0f;
                    break;
                case LV_NO.ONE:
                case LV_NO.TWO:
                case LV_NO.THREE:
                case LV_NO.FOUR:
                case LV_NO.FIVE:
                case LV_NO.SIX:
                case LV_NO.SEVEN:
                case LV_NO.EIGHT:
                    reload_uplate = ItemLv.tblBuffLv[(int)ItemLv.BUFF_ID.DELAY_DOWN] * 0.02f;
                    break;
                case LV_NO.NINE:
                    reload_uplate = 0.2f;
                    break;
            }


            //                  リロード待機時間                       ×　　0.02のレベル分
            int cuted_intDelay = intDelay - Mathf.FloorToInt(intDelay * reload_uplate);

            //                   リロード時間             汎用　         課金  
            return cuted_intDelay - Mathf.RoundToInt(cuted_intDelay * ShopCommon.ShopBuff_Delay);
        }


        /// <summary>
        /// Uses the same level rates as BuffCoolDownDec but adds them to the delay and ignores the
        /// shop rate; for example, 100 at level 5 gives 100 + floor(10) = 110.
        /// </summary>
        public static int BuffCoolDownDecFix(int intDelay)
        {
            float oiginal_uplate = 0;

            switch ((LV_NO)ItemLv.tblBuffLv[(int)ItemLv.BUFF_ID.DELAY_DOWN])
            {
                case LV_NO.ZERO:
                    oiginal_uplate = 0f;
                    break;
                case LV_NO.ONE:
                case LV_NO.TWO:
                case LV_NO.THREE:
                case LV_NO.FOUR:
                case LV_NO.FIVE:
                case LV_NO.SIX:
                case LV_NO.SEVEN:
                case LV_NO.EIGHT:
                    oiginal_uplate = ItemLv.tblBuffLv[(int)ItemLv.BUFF_ID.DELAY_DOWN] * 0.02f;
                    break;
                case LV_NO.NINE:
                    oiginal_uplate = 0.2f;
                    break;
            }

            return intDelay + Mathf.FloorToInt(intDelay * oiginal_uplate);
        }



        /// <summary>
        /// 魔法陣：プレイヤーにアタッチしておくと、GO中のMAGIC_CIRCLE_DELAYフレーム毎に発動
        /// </summary>
        private IEnumerator Start()
        {
            while (true)
            {
                // The wait comes first, so the first circle fires one delay after the component
                // starts; the loop ends only when Unity stops the coroutine with the object.
                yield return Common.WaitTime(MAGIC_CIRCLE_DELAY);
                BuffMagicCircle();
            }
        }

        /// <summary>
        /// 魔法陣設置
        /// プレイヤーの周り（半径 3 + レベル）の敵にレベル分のダメージ（レベル0なら何もしない）
        /// </summary>
        public static void BuffMagicCircle()
        {
            int intLv = ItemLv.tblBuffLv[(int)ItemLv.BUFF_ID.DAMEGE_FIELD];
            // The player is found by the name Player on every call; if no such object exists, Find
            // returns null and this line throws, even at level 0.
            Vector3 vec3Player = GameObject.Find("Player").transform.position;
            foreach (GameObject objEnemy in GameObject.FindGameObjectsWithTag("Enemy"))
            {
                // At level 2 the radius is 3 + 2 = 5, and each enemy within 5 units takes 2
                // damage; every Enemy-tagged object must carry an Enemy component.
                if (intLv > 0 && Vector3.Distance(objEnemy.transform.position, vec3Player) <= MAGIC_CIRCLE_RANGE + intLv)
                {
                    objEnemy.GetComponent<Enemy>().DamegeProc(intLv);
                }
            }
        }

        /// <summary>
        /// 不死モードに移行
        /// </summary>
        public static void BuffImotal()
        {
        }

        /// <summary>
        /// 移動速度アップの補正
        /// </summary>
        public static float BuffPlayerSpeedUp(float fMoveSpeed)
        {
            float effective = 0;

            // Level 0 keeps the speed, levels 1 to 8 add 10% each, and level 9 doubles it instead
            // of giving 1.9. Outside 0 to 9 the factor stays 0, and the speed becomes 0.
            switch ((LV_NO)ItemLv.tblBuffLv[(int)ItemLv.BUFF_ID.PLAYER_SPEED_UP])
            {
                case LV_NO.ZERO:
                    effective = 1;
                    break;
                case LV_NO.ONE:
                case LV_NO.TWO:
                case LV_NO.THREE:
                case LV_NO.FOUR:
                case LV_NO.FIVE:
                case LV_NO.SIX:
                case LV_NO.SEVEN:
                case LV_NO.EIGHT:
                    effective = 1 + (ItemLv.tblBuffLv[(int)ItemLv.BUFF_ID.PLAYER_SPEED_UP] * 0.1f);
                    break;
                case LV_NO.NINE:
                    effective = 2;
                    break;
            }

            return fMoveSpeed * effective;
        }

        /// <summary>
        /// 弾速度アップの補正
        /// </summary>
        public static float BuffShotSpeedUp(float fShotSpeed)
        { 
            //          オリジナルの効果量
            float original_plate = 0;

            // Level 0 has no case and keeps a rate of 0; the steps are 2%, 4% and 8%, then 10% to
            // 20% in 2% steps.
            switch ((LV_NO)ItemLv.tblBuffLv[(int)ItemLv.BUFF_ID.SHOT_SPEED_UP])
            {
                case LV_NO.ONE:
                    original_plate = 0.02f;
                    break;

                case LV_NO.TWO:
                    original_plate = 0.04f;
                    break;

                case LV_NO.THREE:
                    original_plate = 0.08f;
                    break;

                case LV_NO.FOUR:
                    original_plate = 0.1f;
                    break;

                case LV_NO.FIVE:
                    original_plate = 0.12f;
                    break;

                case LV_NO.SIX:
                    original_plate = 0.14f;
                    break;

                case LV_NO.SEVEN:
                    original_plate = 0.16f;
                    break;

                case LV_NO.EIGHT:
                    original_plate = 0.18f;
                    break;

                case LV_NO.NINE:
                    original_plate = 0.2f;
                    break;
            }

            // The level rate raises the speed by that fraction, for example 10 × (1 + 0.1) × shop
            // rate; a shop rate of 0 stops the shot.
            return (fShotSpeed * (1 + original_plate)) * ShopCommon.ShopBuff_ShotSpeed;
        }

        /// <summary>
        /// ライフ回復量増加の補正
        /// </summary>
        public static void BuffLifeUp()
        {          
        }

        /// <summary>
        /// アイテム磁石の補正
        /// </summary>
        public static float BuffItemGetFildUp(float fMagnet)
        {
            // Applies the shop rate first, then 10% per level; for example, 2 × 1 × (1 + 3 × 0.1)
            // = 2.6 at level 3.
            return (fMagnet * ShopCommon.ShopBuff_Magnet) * (1 + (ItemLv.tblBuffLv[(int)ItemLv.BUFF_ID.MAGNET_ADD] * 0.1f));
        }

        /// <summary>
        /// ディリバリー
        /// </summary>
        public static void BuffDelivari()
        {
        }
    }
}
