/*
 * Base for pooled attack objects: Unity's lifecycle methods call virtual hooks that subclasses
 * override, and trigger contacts go to the hit handlers. Every re-enable after the first plays the
 * shoot sound through the camera's AudioMake. Updates run only while the game state is GO.
 * ExistEnd puts the object back under the pool parent found in Start and then deactivates it.
 */
using System.Collections;
using UnityEngine;
using Assets.script.Audio;
using Assets.script.Enemy_Character;

namespace Assets.script.AttackObj
{
	public class AttackObjBase : MonoBehaviour
	{
		protected const int CHILD_SPRITE_OBJ = 0;

		[SerializeField]
		[Tooltip( "発射効果音" )]
		protected AudioClip adcShootSe;
		[SerializeField]
		[Tooltip( "火力表示用" )]
		protected int intAttackPoint = 1;
		[SerializeField]
		[Tooltip("衝突勢力タグ")]
		protected string strBuretTag = "Enemy";

		protected SpriteRenderer insSprend;
		protected ShootSpriteCameraFoword insSetRotFoword;

		protected Vector3 vec3InitPos;
		protected Transform tranOrgParent;
		protected AudioMake insAudioMake;
		/// <summary>
		/// Stays false through the first OnEnable, which Unity runs right after Awake on creation,
		/// so the shoot sound plays only when the pool re-enables the object.
		/// </summary>
		bool isInitEnd = false;

		public Vector3 SetInitPos{ set{ 
				vec3InitPos = value;
			} 
		}

		protected virtual void AddHitProc(Collider other){
		}
		protected virtual void HitProc( Collider other ){
			// 攻撃力アップバフを足して敵にダメージ
			other.GetComponent<Enemy>().DamegeProc( PasiveBuffAdd.BuffAttackUp( intAttackPoint ) );
		}
		/// <summary>
		/// 指定フレーム（GO中のみ）後にプールへ戻して消す
		/// </summary>
		protected IEnumerator ExistEnd( int intFrame ){
			yield return Common.WaitTime( intFrame );
			transform.SetParent( tranOrgParent );
			gameObject.SetActive( false );
		}
		protected virtual void AwakeProc(){
			insAudioMake = Camera.main.GetComponent<AudioMake> ();
			insSprend = transform.GetChild( CHILD_SPRITE_OBJ ).transform.GetComponent<SpriteRenderer>();
		}
		protected virtual void OnEnableProc(){}
		protected virtual void StartProc(){}
		protected virtual void UpdateProc(){}
		protected virtual void OnDisableProc(){
			// Stops the single BGS track shared through AudioMake, so disabling any attack object
			// cuts whatever BGS is playing.
			insAudioMake.StopBgs ();
		}

		private void Awake()
		{
			insSetRotFoword = transform.GetChild( CHILD_SPRITE_OBJ ).transform.GetComponent<ShootSpriteCameraFoword>();
			AwakeProc ();
		}

		private void OnEnable()
		{
			if(isInitEnd){
				if (null != adcShootSe) {
					insAudioMake.PlaySe (adcShootSe);
				}
			}else{
				isInitEnd = true;
			}
			OnEnableProc ();
		}

		private void Start()
		{
			tranOrgParent = GameObject.Find( "ObjPool" ).transform;
			StartProc ();
		}
		
		private void Update()
		{
			if( Common.g_GameState == Common.GAME_STATE.GO )
			{
				UpdateProc ();
			}
		}

		private void OnDisable()
		{
			OnDisableProc ();
		}

		private void OnTriggerEnter(Collider other)
		{
			// Only colliders tagged strBuretTag reach HitProc, which expects an Enemy component on
			// them; AddHitProc still sees every trigger contact.
			if( other.tag == strBuretTag )
			{
				HitProc( other );
			}
			AddHitProc (other);
		}
	}
}
