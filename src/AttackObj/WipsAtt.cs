/*
 * Orbiting shot that circles its own starting local position at ROT_RADIUS. The angle advances by
 * a degrees-per-second speed each frame, and the lifetime is handed to ExistEnd.
 */
using UnityEngine;

namespace Assets.script.AttackObj
{
    /// <summary>
    /// プレイヤーの周りを回る砲撃（プレイヤーの子）
    /// </summary>
    public class WipsAtt : AttackObjBase
    {
        /// <summary>
        /// 回転半径
        /// </summary>
        private const float ROT_RADIUS = 3f;

        /// <summary>
        /// 今の角度
        /// </summary>
        private float fAngle;
        /// <summary>
        /// 回転速度（度/秒）
        /// </summary>
        private float fRotSpeed;

        /// <summary>
        /// 回転の設定
        /// 置かれたローカル座標を中心に回り、指定フレームで消える
        /// </summary>
        public void SetWips(int intPower, float fStartAngle, float fSpeed, int intFrame)
        {
            intAttackPoint = intPower;
            fAngle = fStartAngle;
            fRotSpeed = fSpeed;
            // The centre is the local position at set time, so while the object is a child of the
            // player the circle moves with the player.
            vec3InitPos = transform.localPosition;
            StartCoroutine(ExistEnd(intFrame));
        }

        protected override void UpdateProc()
        {
            fAngle += fRotSpeed * Time.deltaTime;
            // Angle 0 puts the shot ROT_RADIUS along local +z from the centre and 90 along +x; at
            // a speed of 180 one lap takes 2 seconds.
            transform.localPosition = vec3InitPos + Quaternion.Euler(0, fAngle, 0) * Vector3.forward * ROT_RADIUS;
        }
    }
}
