/*
 * Bomb that sits harmless at unit scale for the fuse time. It then turns on its collider, grows to
 * the requested uniform size and hands the rest of its life to ExistEnd for EXPLODE_TIME frames.
 */
using System.Collections;
using UnityEngine;

namespace Assets.script.AttackObj
{
    /// <summary>
    /// 爆弾：導火線の後で指定の大きさに爆発し、その範囲の敵に当たる
    /// </summary>
    public class BombAtt : AttackObjBase
    {
        /// <summary>
        /// 爆発の表示フレーム
        /// </summary>
        private const int EXPLODE_TIME = 15;

        public void SetBomb(int intPower, int intFuse, float fSize)
        {
            intAttackPoint = intPower;
            StartCoroutine(BombProc(intFuse, fSize));
        }

        IEnumerator BombProc(int intFuse, float fSize)
        {
            // 爆発までは当たらない
            Collider insCollider = GetComponent<Collider>();
            insCollider.enabled = false;
            // The scale is reset first, because an object reused after an earlier explosion would
            // otherwise keep that explosion's size during the fuse.
            transform.localScale = Vector3.one;
            yield return Common.WaitTime(intFuse);

            insCollider.enabled = true;
            transform.localScale = new Vector3(fSize, fSize, fSize);
            yield return ExistEnd(EXPLODE_TIME);
        }
    }
}
