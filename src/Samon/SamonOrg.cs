/*
 * Summons the ogre at a given position, with its damage taken from the OGRE entry of the summon
 * table.
 */
using UnityEngine;

namespace Assets.script.Samon
{
    /// <summary>
    /// オーガ：プレイヤーの位置に出て周りの敵を叩く
    /// </summary>
    public class SamonOrg : SamonBase
    {
        public void SetOrg(Vector3 vec3Pos)
        {
            SetSamon(vec3Pos, Common.SELECT_SAMON.OGRE);
        }
    }
}
