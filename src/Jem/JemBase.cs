/*
 * Shared setup for gems. Awake looks up the Player object and its Player component before calling
 * the AwakeProc hook, Start fetches the camera's AudioMake before StartProc, and Update forwards
 * to UpdateProc. Because of this order, AwakeProc can use the player references but not
 * insAudioMake.
 */
using UnityEngine;
using Assets.script.Audio;
using Assets.script.Player_Character;

namespace Assets.script.Jem
{
	/// <summary>
	/// ジェムの基礎クラス
	/// </summary>
    public class JemBase : MonoBehaviour
    {
        protected int intPoint;  //! 射撃の威力など

        protected Animator      insAnimator;        //! アニメータ
        protected Transform     tranPlayer;			//! プレイヤーの情報
        protected Player        insPlayer;          //! プレイヤーの情報

		protected AudioMake		insAudioMake;		//! 音を鳴らすように


        // コンポーネント取得
        private void Awake()
        {
			// コンポーネント取得
			tranPlayer	= GameObject.Find ("Player").GetComponent<Transform> ();
            insPlayer   = tranPlayer.GetComponent<Player>();

            AwakeProc();
        }

        // Start 関数
        private void Start()
        {
				insAudioMake	= Camera.main.GetComponent<AudioMake>();
            StartProc();
        }

        // Update 関数
        private void Update()
        {
            UpdateProc();
        }

        protected virtual void AwakeProc() { }
        protected virtual void StartProc() { }
        protected virtual void UpdateProc() { }
    }
}
