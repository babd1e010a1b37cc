/*
 * Summons the tentacle at a given position, with its damage taken from the TENTACLE entry of the
 * summon table.
 */
using UnityEngine;

namespace Assets.script.Samon
{
    /// <summary>
    /// 触手：プレイヤーの位置から生えて周りの敵を打つ
    /// </summary>
    public class SamonTentacle : SamonBase
    {
        public void SetTentacle(Vector3 vec3Pos)
        {
            SetSamon(vec3Pos, Common.SELECT_SAMON.TENTACLE);
        }
    }
}
