using UnityEngine;

namespace Assets.script.character_base
{
    /// <summary>
    /// ダメージを出す物に張り付けるスクリプト
    /// </summary>
    public class attacker : Creture
    {
        /// <summary>
        /// 攻撃力
        /// </summary>
        [SerializeField , Tooltip("攻撃力")]
        protected int intAttackPoint = 1;



        /// <summary>
        /// 回復の関数ー
        /// </summary>
        /// <param name="intPoint"></param>
        public void HpRecovery(int intPoint)
        {
            // Clamps at MaxHp; a negative intPoint passes through unclamped and lowers HP.
            int intRecoveryPoint = NowHp + intPoint;

            //回復量がmaxより高いとき
            if (intRecoveryPoint >= MaxHp)
            {
                //回復点数をMAXにする
                intRecoveryPoint = MaxHp;
            }

            //HPの更新
            NowHp = intRecoveryPoint;
        }

        /// <summary>
        /// ダメージの関数
        /// </summary>
        /// <param name="DamegePoint"></param>
        public void Damege(int DamegePoint)
        {
            // HpGain is called with the damage value; its sign handling lives in Creture.
            HpGain(DamegePoint);
        }

        /// <summary>
        /// ダメージ受けてる最中のやつ
        /// </summary>
        public void CatchDamege()
        {
            Catch();
        }

    }

}
