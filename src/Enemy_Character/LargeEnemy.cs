/*
 * Large pooled enemy: after the normal setup it multiplies HP by 25 and attack by 5, and drops a
 * treasure chest besides the usual items.
 */
using Assets.script.UI;
using UnityEngine;

namespace Assets.script.Enemy_Character
{
    public class LargeEnemy : Enemy
    {
        /// <summary>
        /// インスポーン時の処理
        /// </summary>
        protected override void OnEnableProc()
        {
            base.OnEnableProc();


            //HPを２５倍、攻撃力を５倍
            MaxHp *= 25;
            // For example, a slime at rate 0 goes from HP 3 to 75 and from attack 4 to 20.
            NowHp = MaxHp;
            intAttackPoint *= 5;
        }

        [SerializeField, Tooltip("宝箱プレファブ")]
        private GameObject preTresure;
        /// <summary>
        /// アイテムドロップオーバーライド
        /// </summary>
        protected override void ItemDrop()
        {
            base.ItemDrop();
            GameObject objTresure = Instantiate(preTresure);
            objTresure.transform.position = new Vector3(transform.position.x , 0 , transform.position.z);

            

        }
    }

}
