/*
 * Boomerang that flies straight along its throw angle for intTurnFrame frames. After that it
 * re-aims every frame at the object named "Player" on the ground plane and deactivates once it is
 * within RETURN_DISTANCE of it.
 */
using UnityEngine;

namespace Assets.script.AttackObj
{
    /// <summary>
    /// ブーメラン：投げた向きに飛び、折り返してプレイヤーに戻ると消える（貫通）
    /// </summary>
    public class BoomeranAtt : AttackObjBase
    {
        /// <summary>
        /// 戻ったとみなす距離
        /// </summary>
        private const float RETURN_DISTANCE = 1f;

        private float fMoveSpeed;
        private Vector3 vec3Dir;
        private int intTurnFrame;
        private int intCnt;
        private Transform tranPlayer;

        public void SetBoomeran(int intPower, float fSpeed, float fAngle, int intTurn)
        {
            intAttackPoint = intPower;
            // Speed goes through PasiveBuffAdd.BuffShotSpeedUp, so passive shot-speed buffs also
            // apply to the return leg.
            fMoveSpeed = PasiveBuffAdd.BuffShotSpeedUp(fSpeed);
            // Rotating forward about y means angle 0 travels along +z and 90 along +x, with no
            // vertical part.
            vec3Dir = Quaternion.Euler(0, fAngle, 0) * Vector3.forward;
            intTurnFrame = intTurn;
            // The counter is reset so a reused boomerang starts a fresh outward leg.
            intCnt = 0;
            tranPlayer = GameObject.Find("Player").transform;
        }

        protected override void UpdateProc()
        {
            intCnt++;
            // 折り返したらプレイヤーへ向かう
            if (intCnt > intTurnFrame)
            {
                Vector3 vec3Back = tranPlayer.position - transform.position;
                // Height is dropped so both the arrival check and the new heading use ground-plane
                // distance only.
                vec3Back.y = 0;
                if (vec3Back.magnitude < RETURN_DISTANCE)
                {
                    gameObject.SetActive(false);
                    return;
                }
                vec3Dir = vec3Back.normalized;
            }
            transform.position += vec3Dir * fMoveSpeed * Time.deltaTime;
        }
    }
}
