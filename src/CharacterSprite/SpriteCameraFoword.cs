/*
 * Billboard base behaviour that forwards Unity's LateUpdate, OnBecameVisible and OnBecameInvisible
 * messages to virtual methods. By default the late step turns the object to the main camera's
 * rotation. The visibility hooks and DelObj do nothing here and are meant to be overridden.
 */
using UnityEngine;

namespace Assets.script.CharacterSprite
{
    /// <summary>
    /// スプライトの子オブジェクトをカメラの向きに合わせる
    /// 表示・非表示の処理は派生先で行う
    /// </summary>
    public class SpriteCameraFoword : MonoBehaviour
    {
        /// <summary>
        /// メインカメラ
        /// </summary>
        private Transform tranCamera;

        #region 特殊関数
        private void Start()
        {
            // The camera is cached once at Start, so Camera.main must exist by then.
            tranCamera = Camera.main.transform;
        }

        /// <summary>
        /// LateUpdate runs after every Update, so the facing uses the camera rotation as it stands
        /// after the frame's movement.
        /// </summary>
        private void LateUpdate()
        {
            LateUpdateProc();
        }

        /// <summary>
        /// Unity sends the visibility messages only to objects with a Renderer, so these hooks fire
        /// only when this object has one.
        /// </summary>
        private void OnBecameInvisible()
        {
            OnBecameInvisibleProc();
        }

        private void OnBecameVisible()
        {
            OnBecameVisibleProc();
        }
        #endregion

        #region 標準メソッド
        /// <summary>
        /// 後処理：カメラと同じ向きにする
        /// </summary>
        protected virtual void LateUpdateProc()
        {
            // Copying the camera's rotation makes the sprite plane parallel to the view rather
            // than pointing it at the camera's position.
            transform.rotation = tranCamera.rotation;
        }

        /// <summary>
        /// 非表示時動作処理
        /// </summary>
        protected virtual void OnBecameInvisibleProc()
        {
        }

        /// <summary>
        /// 表示時動作処理
        /// </summary>
        protected virtual void OnBecameVisibleProc()
        {
        }

        /// <summary>
        /// 削除時処理
        /// </summary>
        protected virtual void DelObj()
        {
        }
        #endregion
    }
}
