/*
 * Main camera that keeps its starting x/z offset from the object named "Player" in every
 * LateUpdate, without touching its own height. It also hands out the four stage wall objects by
 * enum.
 */
using UnityEngine;

namespace Assets.script.CameraCtrl
{
    /// <summary>
    /// メインカメラ：プレイヤーを追いかける
    /// ステージの四方の壁を持つ
    /// </summary>
    public class CameraChaice : MonoBehaviour
    {
        /// <summary>
        /// 壁の位置
        /// </summary>
        public enum GENERATOR_INFO
        {
            LEFT,
            RIGHT,
            UP,
            DOWN
        }

        /// <summary>
        /// The inspector order must match GENERATOR_INFO, because GetWallInfo indexes the array by
        /// the enum's integer value, LEFT 0 through DOWN 3.
        /// </summary>
        [SerializeField, Tooltip("ステージの壁（左・右・上・下の順）")]
        private GameObject[] objWall = new GameObject[4];

        /// <summary>
        /// 追いかける対象
        /// </summary>
        private Transform tranPlayer;

        /// <summary>
        /// プレイヤーからの距離
        /// </summary>
        private Vector3 vec3Offset;

        private void Start()
        {
            tranPlayer = GameObject.Find("Player").transform;
            // The offset comes from the scene layout at start, so moving the camera in the scene
            // changes the follow distance.
            vec3Offset = transform.position - tranPlayer.position;
        }

        /// <summary>
        /// プレイヤーが動いた後について行く（x/z のみ：高さは CameraShakeOnce が揺らす）
        /// </summary>
        private void LateUpdate()
        {
            Vector3 vec3Pos = tranPlayer.position + vec3Offset;
            transform.position = new Vector3(vec3Pos.x, transform.position.y, vec3Pos.z);
        }

        /// <summary>
        /// 壁の取得
        /// </summary>
        /// <param name="enmInfo">どの壁か</param>
        public GameObject GetWallInfo(GENERATOR_INFO enmInfo)
        {
            // An inspector array shorter than four entries would make this index throw for the
            // missing walls.
            return objWall[(int)enmInfo];
        }
    }
}
