/*
 * Lightning placed on a random object tagged strBuretTag, or on the object named "Player" if no
 * tagged object exists. It then times out through ExistEnd after THANDER_TIME frames.
 */
using UnityEngine;

namespace Assets.script.AttackObj
{
    /// <summary>
    /// 雷：ランダムな敵に落ちる（敵がいなければプレイヤーの位置）
    /// </summary>
    public class ThanderAtt : AttackObjBase
    {
        /// <summary>
        /// 落雷の表示フレーム
        /// </summary>
        private const int THANDER_TIME = 20;

        public void SetThander(int intPower)
        {
            intAttackPoint = intPower;

            GameObject[] tblEnemy = GameObject.FindGameObjectsWithTag(strBuretTag);
            // The player is looked up even when an enemy is chosen. GameObject.Find returns null
            // when no active object has that name, and reading transform from it would then throw.
            Vector3 vec3Pos = GameObject.Find("Player").transform.position;
            if (tblEnemy.Length > 0)
            {
                // The integer form of Random.Range excludes its upper bound, so any index from 0
                // to Length-1 can be picked.
                vec3Pos = tblEnemy[Random.Range(0, tblEnemy.Length)].transform.position;
            }
            transform.position = vec3Pos;

            StartCoroutine(ExistEnd(THANDER_TIME));
        }
    }
}
