/*
 * Homing shot that moves forward every frame. It finds the nearest object tagged with the
 * inherited strBuretTag and bends its heading a fixed fraction toward that object on the ground
 * plane. Its lifetime goes to ExistEnd, and it deactivates on its first hit after the base hit
 * handling.
 */
using UnityEngine;

namespace Assets.script.AttackObj
{
    /// <summary>
    /// ホーミング弾：一番近い敵へ少しずつ曲がる
    /// </summary>
    public class HomingAtt : AttackObjBase
    {
        /// <summary>
        /// １フレームで敵の方へ曲がる割合
        /// </summary>
        private const float HOMING_RATE = 0.1f;

        private float fMoveSpeed;
        private Vector3 vec3Dir;

        public void SetHoming(int intPower, float fSpeed, float fAngle, int intFrame)
        {
            intAttackPoint = intPower;
            fMoveSpeed = PasiveBuffAdd.BuffShotSpeedUp(fSpeed);
            vec3Dir = Quaternion.Euler(0, fAngle, 0) * Vector3.forward;
            StartCoroutine(ExistEnd(intFrame));
        }

        protected override void UpdateProc()
        {
            // 一番近い敵を探す
            Transform tranTarget = null;
            float fMin = float.MaxValue;
            // Every tagged object is scanned each frame, so the cost grows with the number of
            // enemies.
            foreach (GameObject objEnemy in GameObject.FindGameObjectsWithTag(strBuretTag))
            {
                float fDistance = Vector3.Distance(objEnemy.transform.position, transform.position);
                // The strict comparison keeps the first of two equally distant candidates.
                if (fDistance < fMin)
                {
                    fMin = fDistance;
                    tranTarget = objEnemy.transform;
                }
            }
            // With no candidate found, the heading stays as it was and the shot flies straight.
            if (tranTarget != null)
            {
                Vector3 vec3Target = tranTarget.position - transform.position;
                vec3Target.y = 0;
                // Suppose the heading is (0,0,1) and the target lies along (1,0,0). Lerping by 0.1
                // gives (0.1,0,0.9), which normalises to about (0.110,0,0.994), a turn of about
                // 6.3 degrees. The turn is applied per frame and is not scaled by Time.deltaTime.
                vec3Dir = Vector3.Lerp(vec3Dir, vec3Target.normalized, HOMING_RATE).normalized;
            }
            transform.position += vec3Dir * fMoveSpeed * Time.deltaTime;
        }

        /// <summary>
        /// 当たったら消える
        /// </summary>
        protected override void HitProc(Collider other)
        {
            base.HitProc(other);
            gameObject.SetActive(false);
        }
    }
}
