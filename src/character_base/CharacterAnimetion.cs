/*
 * Shared base for animated player and enemy characters, built on attacker. Unity's Awake,
 * OnEnable, Update and OnDisable are forwarded to virtual Proc hooks, so derived classes override
 * the hooks rather than the messages. AwakeProc caches the child-0 SpriteRenderer, the audio
 * player on the main camera, the hit sound, a hidden damage effect and the popup canvas;
 * UpdateProc copies sprNowSprite to the renderer each frame, so derived animation code only sets
 * that field. DamegeProc applies damage through attacker and switches the pattern to DAMEGE.
 */
using Assets.script.Audio;
using Assets.script.CharacterSprite;
using UnityEngine;

namespace Assets.script.character_base
{
    /// <summary>
    /// アニメーションするキャラクターの基本クラス（プレイヤー・敵）
    /// 子の０番にスプライトを持つ
    /// </summary>
    public class CharacterAnimetion : attacker
    {
        #region 定数
        /// <summary>
        /// アニメーションパターン
        /// WAITが既定値（ダメージを受けられる状態）
        /// </summary>
        protected enum ANIMETION_PATERN
        {
            /// <summary>
            /// Values follow declaration order, so MAX equals the number of patterns before it.
            /// </summary>
            WAIT,
            MOVE,
            DEFAUTED,
            ATTACK,
            DAMEGE,
            MAX
        }

        /// <summary>
        /// 敵スプライトシートのパス（Resourcesから）
        /// </summary>
        private const string ENEMY_SPRITE_DIR = "sprite\\Enemy\\";
        /// <summary>
        /// Each path is the shared enemy folder plus one sheet name; they are protected so derived
        /// classes can pick a sheet.
        /// </summary>
        protected const string SLIM_LV1_PATH = ENEMY_SPRITE_DIR + "Slim_Lv1";
        protected const string SOLDIER_LV1_PATH = ENEMY_SPRITE_DIR + "Soldier_Lv1";
        protected const string ASASIN_LV1_PATH = ENEMY_SPRITE_DIR + "Asasin_Lv1";
        protected const string KNIGHT_LV1_PATH = ENEMY_SPRITE_DIR + "Knight_Lv1";
        protected const string MARGE_LV1_PATH = ENEMY_SPRITE_DIR + "Marge_Lv1";
        protected const string PRIST_LV1_PATH = ENEMY_SPRITE_DIR + "Prist_Lv1";
        protected const string SAGE_LV1_PATH = ENEMY_SPRITE_DIR + "Sage_Lv1";
        protected const string ROGE_PATH = ENEMY_SPRITE_DIR + "Roge";
        protected const string RAT_PATH = ENEMY_SPRITE_DIR + "Rat";
        protected const string SPIDER_PATH = ENEMY_SPRITE_DIR + "Spider";
        protected const string SNAKE_PATH = ENEMY_SPRITE_DIR + "Snake";
        protected const string SWORD_FIGHTER_PATH = ENEMY_SPRITE_DIR + "SwordFighter";
        protected const string AXE_WARRIER_PATH = ENEMY_SPRITE_DIR + "AxeWarrier";
        protected const string LANCER_PATH = ENEMY_SPRITE_DIR + "Lancer";
        protected const string PARADINE_PATH = ENEMY_SPRITE_DIR + "Paradine";
        protected const string MARGE_KNIGHT_PATH = ENEMY_SPRITE_DIR + "MargeKnight";
        protected const string ROYAL_GUARD_PATH = ENEMY_SPRITE_DIR + "RoyalGuard";
        protected const string GENERAL_PATH = ENEMY_SPRITE_DIR + "General";
        #endregion

        #region 変数
        /// <summary>
        /// ダメージポップアッププレファブ（UI_DamegePopUp）
        /// </summary>
        [SerializeField, Tooltip("ダメージポップアップ")]
        protected GameObject preDamege;

        /// <summary>
        /// 現在のアニメーションパターン
        /// </summary>
        protected ANIMETION_PATERN enmAnimPattern;

        /// <summary>
        /// キャラクターID
        /// </summary>
        protected Common.CHARACTER_ID enmCharId;

        /// <summary>
        /// 子の０番のスプライト
        /// </summary>
        protected SpriteRenderer sprRend;

        /// <summary>
        /// 毎フレーム表示するスプライト
        /// </summary>
        protected Sprite sprNowSprite;

        /// <summary>
        /// キャラクターのスプライト一式
        /// </summary>
        protected CharaSprite insCharaSprite = new CharaSprite();

        /// <summary>
        /// 音を鳴らすように
        /// </summary>
        protected AudioMake insAudioMake;

        /// <summary>
        /// 打撃を受けた時のSE
        /// </summary>
        protected AudioClip adcHitEffectSe;

        /// <summary>
        /// ダメージエフェクト
        /// </summary>
        protected GameObject objDamegeEffect;

        /// <summary>
        /// ダメージポップアップを置くキャンバス
        /// </summary>
        protected Transform tranParentCanvas;
        #endregion

        #region 特殊関数
        /// <summary>
        /// Private, so each Unity message reaches derived code only through its virtual hook,
        /// called once per message.
        /// </summary>
        private void Awake()
        {
            AwakeProc();
        }

        private void OnEnable()
        {
            OnEnableProc();
        }

        private void Update()
        {
            UpdateProc();
        }

        private void OnDisable()
        {
            OnDisableProc();
        }
        #endregion

        #region 標準メソッド
        /// <summary>
        /// 開始時：スプライト、音、エフェクト、キャンバスの取得
        /// </summary>
        protected virtual void AwakeProc()
        {
            // GetChild throws when there is no child, so every character needs its sprite as the
            // first child.
            sprRend = transform.GetChild(0).GetComponent<SpriteRenderer>();
            // Camera.main is null when no camera is tagged MainCamera, and this line then throws.
            insAudioMake = Camera.main.GetComponent<AudioMake>();
            adcHitEffectSe = Common.DamegeSeLoad();
            objDamegeEffect = Common.DamegeEffectLoad();
            // Hidden right after loading so it stays off until something activates it.
            objDamegeEffect.SetActive(false);
            tranParentCanvas = Common.SerchCanvas();
        }

        /// <summary>
        /// アクティブ化された時
        /// </summary>
        protected virtual void OnEnableProc()
        {
        }

        /// <summary>
        /// 毎フレーム：今のスプライトを表示する
        /// </summary>
        protected virtual void UpdateProc()
        {
            // An override that skips base.UpdateProc must assign the renderer's sprite itself, or
            // the shown sprite stops changing.
            sprRend.sprite = sprNowSprite;
        }

        /// <summary>
        /// 非アクティブ化された時
        /// </summary>
        protected virtual void OnDisableProc()
        {
        }

        /// <summary>
        /// キャラクター操作（派生先で行う）
        /// </summary>
        protected virtual void ControlCharacter()
        {
        }

        /// <summary>
        /// 移動アニメーション（派生先でスプライトを選ぶ）
        /// </summary>
        protected virtual void MoveAnimetion()
        {
        }

        /// <summary>
        /// 待機アニメーション（派生先でスプライトを選ぶ）
        /// </summary>
        protected virtual void WaitAnimetion()
        {
        }

        /// <summary>
        /// ダメージエフェクトを当たった物の子にする
        /// </summary>
        /// <param name="tran">当たった物</param>
        protected virtual void HitEffectSet(Transform tran)
        {
            // The single effect loaded in AwakeProc is reused, so each call moves it under the
            // latest thing hit instead of creating another.
            objDamegeEffect.transform.SetParent(tran);
        }

        /// <summary>
        /// ダメージ処理：HPを減らしてダメージアニメーションへ
        /// </summary>
        /// <param name="intDamegePoint">ダメージ</param>
        public virtual void DamegeProc(int intDamegePoint)
        {
            Damege(intDamegePoint);
            // Set after the damage is applied; nothing in this class sets the pattern back to
            // WAIT.
            enmAnimPattern = ANIMETION_PATERN.DAMEGE;
        }
        #endregion
    }
}
