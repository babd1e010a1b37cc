/*
 * Bouncing shot that tests where its next step would land on screen and mirrors its direction off
 * the screen edges while reflections remain. Once intReflectCnt reaches 0 it no longer turns and
 * flies straight off the screen.
 */
using UnityEngine;

namespace Assets.script.AttackObj
{
    /// <summary>
    /// 画面の端で跳ね返る弾
    /// 反射回数を使い切ったら画面外に出て消える
    /// </summary>
    public class RefAtt : AttackObjBase
    {
        private int intReflectCnt;
        private float fMoveSpeed;
        private Vector3 vec3Dir;

        /// <summary>
        /// 反射弾の設定
        /// </summary>
        public void SetReflect(int intPower, int intCount, float fSpeed, float fAngle)
        {
            intAttackPoint = intPower;
            intReflectCnt = intCount;
            fMoveSpeed = PasiveBuffAdd.BuffShotSpeedUp(fSpeed);
            vec3Dir = Quaternion.Euler(0, fAngle, 0) * Vector3.forward;
        }

        protected override void UpdateProc()
        {
            // 次の位置が画面外なら向きを返す
            Vector3 vec3Scr = Camera.main.WorldToScreenPoint(transform.position + vec3Dir * fMoveSpeed * Time.deltaTime);
            // A horizontal screen edge flips world x and a vertical edge flips world z, so screen
            // x is treated as world x and screen y as world z.
            if (intReflectCnt > 0 && (vec3Scr.x < 0 || vec3Scr.x > Screen.width))
            {
                vec3Dir.x = -vec3Dir.x;
                intReflectCnt--;
            }
            // At a corner both checks can fire in the same frame and spend two reflections; with
            // one left, only the x flip happens.
            if (intReflectCnt > 0 && (vec3Scr.y < 0 || vec3Scr.y > Screen.height))
            {
                vec3Dir.z = -vec3Dir.z;
                intReflectCnt--;
            }
            transform.position += vec3Dir * fMoveSpeed * Time.deltaTime;
        }
    }
}
