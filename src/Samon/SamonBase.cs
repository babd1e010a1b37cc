/*
 * Base class for summons. SetSamon places the summon, takes its damage from the summon's entry in
 * the SubWeponEffective table, and starts a timer that deactivates it after intExistTime frames.
 * While the summon overlaps a collider tagged "Enemy", OnTriggerStay passes that damage to the
 * enemy's DamegeProc on each physics step.
 */
using System.Collections;
using UnityEngine;
using Assets.script.Jem;
using Assets.script.SubWeponInfo;
using Assets.script.Enemy_Character;

namespace Assets.script.Samon
{
    /// <summary>
    /// 召喚獣の基礎クラス
    /// 指定位置に出て、触れた敵にダメージを与え、存在時間が過ぎたら消える
    /// </summary>
    public class SamonBase : JemBase
    {
        /// <summary>
        /// Each prefab can override the 180-frame default in the inspector.
        /// </summary>
        [SerializeField, Tooltip("存在時間（フレーム）")]
        protected int intExistTime = 180;

        /// <summary>
        /// 出現
        /// </summary>
        protected void SetSamon(Vector3 vec3Pos, Common.SELECT_SAMON enmSamon)
        {
            transform.position = vec3Pos;
            // SubWeponEffective.SetSamonEffective must have filled this entry before any summon is
            // set, or the table slot is still null.
            intPoint = SubWeponEffective.GetSamonEffective[(int)enmSamon].EffPoint;
            StartCoroutine(ExistProc());
        }

        IEnumerator ExistProc()
        {
            yield return Common.WaitTime(intExistTime);
            // The summon is deactivated rather than destroyed once its time is up.
            gameObject.SetActive(false);
        }

        // トリガー関数
        private void OnTriggerStay(Collider other)
        {
            // 敵キャラに当たったら（ダメージ中の敵は受け付けない）
            if (other.tag == "Enemy") { other.gameObject.GetComponent<Enemy>().DamegeProc(intPoint); }
        }
    }
}
