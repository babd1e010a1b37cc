/*
 * Summons the dragon at a given position, with its damage taken from the DRAGON entry of the
 * summon table.
 */
using UnityEngine;

namespace Assets.script.Samon
{
    /// <summary>
    /// ドラゴン：プレイヤーの位置に降りて広い範囲を焼く
    /// </summary>
    public class SamonDragon : SamonBase
    {
        public void SetDragon(Vector3 vec3Pos)
        {
            SetSamon(vec3Pos, Common.SELECT_SAMON.DRAGON);
        }
    }
}
