/*
 * Barrier for the player: SetBaria centres it on its parent and reads that parent's Player
 * component, so it must already be a child of the player. For the given number of frames it keeps
 * BuffImotal on, then returns to tranOrgParent and deactivates.
 */
using System.Collections;
using UnityEngine;
using Assets.script.Player_Character;

namespace Assets.script.AttackObj
{
    /// <summary>
    /// バリア：プレイヤーの子になり、存在中はプレイヤーを無敵にする
    /// </summary>
    public class BariaAtt : AttackObjBase
    {
        public void SetBaria(int intFrame)
        {
            transform.localPosition = Vector3.zero;
            StartCoroutine(BariaProc(transform.parent.GetComponent<Player>(), intFrame));
        }

        IEnumerator BariaProc(Player insPlayer, int intFrame)
        {
            insPlayer.BuffImotal = true;
            yield return Common.WaitTime(intFrame);
            insPlayer.BuffImotal = false;
            transform.SetParent(tranOrgParent);
            gameObject.SetActive(false);
        }
    }
}
