/*
 * Meteor that SetMeteo lifts FALL_HEIGHT above its placed position. UpdateProc then drops it at
 * fFallSpeed per second back to that height, where it stops and starts an ExistEnd countdown of
 * EXPLODE_TIME frames.
 */
using UnityEngine;

namespace Assets.script.AttackObj
{
    /// <summary>
    /// 隕石：置かれた位置の真上から落ちて、着地後しばらくして消える
    /// </summary>
    public class MeteoAtt : AttackObjBase
    {
        /// <summary>
        /// 落ち始める高さ
        /// </summary>
        private const float FALL_HEIGHT = 15f;
        /// <summary>
        /// 着地後の表示フレーム
        /// </summary>
        private const int EXPLODE_TIME = 20;

        private float fFallSpeed;
        private float fGroundY;
        private bool isFall;

        public void SetMeteo(int intPower, float fSpeed)
        {
            intAttackPoint = intPower;
            fFallSpeed = fSpeed;
            // The landing height is read before the lift, so the object must already be at its
            // target spot when this is called.
            fGroundY = transform.position.y;
            transform.position += Vector3.up * FALL_HEIGHT;
            isFall = true;
        }

        protected override void UpdateProc()
        {
            if (isFall)
            {
                Vector3 vec3Pos = transform.position;
                vec3Pos.y -= fFallSpeed * Time.deltaTime;
                // 着地
                if (vec3Pos.y <= fGroundY)
                {
                    vec3Pos.y = fGroundY;
                    // Clearing isFall stops the falling branch, so ExistEnd is started only once.
                    isFall = false;
                    StartCoroutine(ExistEnd(EXPLODE_TIME));
                }
                transform.position = vec3Pos;
            }
        }
    }
}
