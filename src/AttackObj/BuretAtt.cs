/*
 * Straight-moving bullet. SetBurret stores the tag to hit, the buffed speed, the power and a
 * ground-plane direction, and UpdateProc moves the bullet along that velocity scaled by frame
 * time. On a hit the base handling runs and then the bullet deactivates.
 */
using UnityEngine;

namespace Assets.script.AttackObj
{
    /// <summary>
    /// 直進弾（通常ショット・八方向弾）
    /// 画面外に出たら子のShootSpriteCameraFowordが消す
    /// </summary>
    public class BuretAtt : AttackObjBase
    {
        /// <summary>
        /// 移動速度（負なら後ろ向き）
        /// </summary>
        private float fMoveSpeed;
        /// <summary>
        /// 進む向き
        /// </summary>
        private Vector3 vec3Dir;

        /// <summary>
        /// 弾の設定
        /// </summary>
        /// <param name="strTag">当たる相手のタグ</param>
        /// <param name="fSpeed">速度</param>
        /// <param name="intPower">攻撃力</param>
        /// <param name="fAngle">y軸の角度（0で奥、90で右）</param>
        public void SetBurret(string strTag, float fSpeed, int intPower, float fAngle)
        {
            strBuretTag = strTag;
            // A negative speed flips travel to the opposite side, since it multiplies the
            // direction vector.
            fMoveSpeed = PasiveBuffAdd.BuffShotSpeedUp(fSpeed);
            intAttackPoint = intPower;
            // Angle 0 gives +z and 90 gives +x; the vector has unit length, so fMoveSpeed is the
            // units moved per second.
            vec3Dir = Quaternion.Euler(0, fAngle, 0) * Vector3.forward;
        }

        protected override void UpdateProc()
        {
            transform.position += vec3Dir * fMoveSpeed * Time.deltaTime;
        }

        /// <summary>
        /// 当たったら消える
        /// </summary>
        protected override void HitProc(Collider other)
        {
            base.HitProc(other);
            // The bullet ends on its first hit, after the base class has processed that hit.
            gameObject.SetActive(false);
        }
    }
}
