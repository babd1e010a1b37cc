/*
 * Base behaviour for pickup items. Each frame UpdateProc watches a magnet flag, and when the flag
 * turns on it starts a coroutine that pulls the item toward the Player object; it then checks the
 * global player state. The flag is raised by a PlayerMagnet trigger, by contact with a
 * SamonGobline object or by the global Common.AllMagnet switch. Touching the player's non-trigger
 * collider during the GO game state calls the overridable PlayerItemHit, decrements the live item
 * count raised in Start, and destroys the item. While the player is defeated, pickup and pulling
 * are suspended.
 */
using UnityEngine;
using Assets.script.Shop;
using Assets.script.Audio;

namespace Assets.script.Item_Character
{
	/// <summary>
	/// アイテムのキャラクリクラス
	/// </summary>
    public class ItemCharacterBase : MonoBehaviour
    {
        /// <summary>
        /// Current magnet request. Triggers or Common.AllMagnet set it, and only PlayerDefautedProc
        /// clears it, when the player is defeated.
        /// </summary>
        private     bool            isPlayerMagnet  = false;          //! プレイヤーマグネットを受けた判定
        /// <summary>
        /// The value of isPlayerMagnet that UpdateProc last acted on, so the pull starts once per
        /// false-to-true change rather than every frame.
        /// </summary>
        private     bool            isOldMagnet     = false;          //! 1f前のマグネット判定

        [Header("--数値設定--")]
        [SerializeField, Tooltip("数値")]
		protected	int				intPoint;				//! 獲得点数

        [Header("--吸い寄せ設定--")]
        [SerializeField, Tooltip("単体取得マグネット受け付けるか？")]
        private     bool            isSingleGetMagnet = true;        //! 単体取得マグネットを受け付けるか

        [SerializeField, Tooltip("全取得マグネット受け付けるか？")]
        private     bool            isAllGetMagnet = true;          //! 全取得マグネットを受け付けるか

        [SerializeField, Tooltip("取得SE")]
        protected   AudioClip   adcGetSe;               //! 取得SE

        private 	Transform	    targetTran;				//! ターゲットとなるもの
        /// <summary>
        /// Compared with Common.gPlayerState every frame; the body of PlayerDefautedProc runs only
        /// when the two differ.
        /// </summary>
        private     Common.OBJ_STATE oldPlayerState = Common.OBJ_STATE.MAX;    //! 1f前のプレイヤー情報

        private     Collider        myCollider;             //! 自分自身のコライダー情報

        /// <summary>
        /// Handle of the pull coroutine, kept so a defeat can stop it; it is null before the first
        /// pull and after a defeat stops it.
        /// </summary>
        private     Coroutine       cor;                    //! 吸い込み処理のコルーチン

        protected   AudioMake       insAudioMake;           //! SEとか鳴らす時に使用する

        // Start関数の処理
        protected virtual void StartProc()
        {
            // Overrides call base.StartProc first, because PlayerDefautedProc needs myCollider and
            // the PlayerItemHit overrides play sounds through insAudioMake.
            myCollider = GetComponent<Collider>();
            insAudioMake = Camera.main.transform.GetComponent<AudioMake>();
        }

        // プレイヤーに取得された時の処理
        protected virtual void PlayerItemHit(Collider other) { }

        // Update 処理
        protected virtual void UpdateProc()
        {
			// プレイヤーが近ければ近づく処理
            if (isSingleGetMagnet) {
                // Only a change is acted on: a rise starts the pull, and a fall after a defeat
                // just records the new value so a later rise can start it again. With
                // isSingleGetMagnet off the pull never starts, even when the flag is raised.
                if (isOldMagnet != isPlayerMagnet) {
                    // ターゲットチェンジ
                    if (isPlayerMagnet) {
                        targetTran = GameObject.Find("Player").transform;
                        cor = StartCoroutine(MagnetAction());
                    }

                    isOldMagnet = isPlayerMagnet;
                }
            }

            // 全取得演出を受け取った時
            if (isAllGetMagnet) {
                // This runs after the edge check above, so an all-get request starts the pull on
                // the following frame.
                if (Common.AllMagnet) {
                    isPlayerMagnet = true;
                }
            }

            // プレイヤーの状態を確認する
            PlayerDefautedProc();
        }

        /// <summary>
        /// When the global player state changes to DEFAUTED, this drops the magnet, resets the
        /// shared all-get flag, disables this item's collider and stops the pull. A change straight
        /// from DEFAUTED to NORMAL turns the collider back on, and any other change is only
        /// recorded.
        /// </summary>
        private void PlayerDefautedProc()
        {
            //! プレイヤーの状態が変わっていたら
            if (oldPlayerState != Common.gPlayerState) {
                //! 倒された状態か確認
                if (Common.gPlayerState == Common.OBJ_STATE.DEFAUTED) {
                   
                    //! 状態を解除
                    isPlayerMagnet = false;

                    //! 全取得を解除
                    Common.AllMagnet = false;

                    //! コライダーを消す
                    myCollider.enabled = false;

                    //! 吸い込みを停止する
                    if (cor != null) {
                        StopCoroutine(cor);
                        cor = null;
                    }
                }
                else if (
                    //! プレイヤーが復帰したら
                    (oldPlayerState == Common.OBJ_STATE.DEFAUTED) &&
                    (Common.gPlayerState == Common.OBJ_STATE.NORMAL)) 
                {
                    //! コライダーをオンに戻す
                    myCollider.enabled = true;
                }

                oldPlayerState = Common.gPlayerState;
            }
        }

        // トリガー関数
        private void OnTriggerStay(Collider other)
		{
			// プレイヤーに当たったら
            if((other.tag == "Player")
                && (other.gameObject.transform.GetComponent<Collider>().isTrigger == false)
                && (Common.g_GameState == Common.GAME_STATE.GO)
                && (Common.gPlayerState != Common.OBJ_STATE.DEFAUTED)) {

                //! 取得された時の処理
                PlayerItemHit(other);
                // Balances the increment made in Start.
                Common.ItemMakeCnt--;

                // 自身の消滅
                Destroy(transform.gameObject);
            }

            // ゴブリン宝箱探索時
            if((other.tag == "SamonGobline") && (Common.gPlayerState != Common.OBJ_STATE.DEFAUTED))
            {
                //! 吸い込みを受け取る
                isPlayerMagnet = true;
            }
        }

        // トリガー関数
        private void OnTriggerEnter(Collider other)
        {
            // MagnetObjectのタグに対して処理
            if ((other.tag == "PlayerMagnet") && (Common.gPlayerState != Common.OBJ_STATE.DEFAUTED)) {
                isPlayerMagnet = true;
            }
        }

        // プレイヤーマグネット処理
        private System.Collections.IEnumerator MagnetAction()
        {
            // ターゲットサーチ
            targetTran = GameObject.Find("Player").transform;

            Vector3 pos;

            // The loop never ends by itself; it stops when PlayerDefautedProc stops it or when the
            // item is destroyed.
            while (true) {
                pos = transform.position;
                float high = transform.position.y;

                // Each frame the item moves 40% of the remaining distance while keeping its own
                // height. For example, 10 units away it goes to 6, then 3.6, then 2.16, closing in
                // until the pickup trigger fires.
                pos = Vector3.Lerp(pos, targetTran.position, 0.4f);
                pos.y = high;

                transform.position = pos;

                yield return null;
            }
        }

        // コンポーネント取得
        private void Start()
        {
            // Counted before StartProc so every spawned item adds one to Common.ItemMakeCnt;
            // pickup takes it back off.
            Common.ItemMakeCnt++;
            StartProc();

        }

        // Update関数
        private void Update()
        {
            UpdateProc();
        }
    }
}
