/*
 * Straight-moving enemy projectile. While idle it is a child of its enemy; when fired it is
 * detached to the enemy's parent, and on reset it is returned. setParet must be set before
 * ShotInit or ResetShot is called.
 */
using UnityEngine;

namespace Assets.script.Enemy_Character
{ 
    public class EnemyShoot : MonoBehaviour
    {

        private float fMoveSpeed = 20;
        //ステータス
        int intShotPow;

        float fAngle;

        //生成親
        private Transform tranMakeParent;

        Vector2 velocity;

        // Start is called before the first frame update
        void Start()
        {

        }

        // Update is called once per frame
        void Update()
        {
            FireMove(fMoveSpeed);
        }


        //直進発射
        private void FireMove(float speed)
        {
            Vector3 vec3Pos = this.transform.position;

            // Moves along its forward direction only in the GO state; y is pinned to 1 either way.
            if (Common.g_GameState == Common.GAME_STATE.GO)
                vec3Pos += (this.transform.forward * speed * Time.deltaTime);

            vec3Pos.y = 1;
            this.transform.position = vec3Pos;
        }

        /// <summary>
        /// 親のセット
        /// </summary>
        public Transform setParet { set { this.tranMakeParent = value; } }


        /// <summary>
        /// 弾初期化
        /// </summary>
        /// <param name="intAttPoint"></param>
        public void ShotInit(int intAttPoint , float fShotSpeed = 100)
        {
            // Moving the shot under the enemy's parent lets it fly on regardless of the enemy's
            // later movement.
            transform.SetParent(this.tranMakeParent.parent.transform);
            this.intShotPow = intAttPoint;
            this.fMoveSpeed = fShotSpeed;
            transform.gameObject.SetActive(true);
        }

        /// <summary>
        /// 与ダメージポイント
        /// </summary>
        public int GetDmgPoint { get { return intShotPow; } }

        /// <summary>
        /// 弾りセット
        /// </summary>
        public void ResetShot()
        {
 
            transform.SetParent(this.tranMakeParent);
            transform.localPosition = Vector3.zero;
            transform.gameObject.SetActive(false);
        }

        //弾
        public void OnDisable()
        {
          
        }

    
    }

}
