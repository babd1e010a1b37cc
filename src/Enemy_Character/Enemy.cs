/*
 * Base pooled enemy. On enable it resets, randomizes its animation and shot timers, and sets HP,
 * attack, speed and shot type from its character ID scaled by the upgrade rate. Each update in the
 * GO state runs a pattern state machine: MOVE walks toward the Player object, and DAMEGE flashes
 * red for 10 calls, then returns to MOVE or goes to DEFAUTED. DEFAUTED drops items, fades,
 * flattens and deactivates the enemy. Fire and ice shot children created on wake are fired at
 * random intervals. On disable, position, colour and scale are restored and the active count
 * drops.
 */
using Assets.script.character_base;
using Assets.script.UI;
using UnityEngine;

namespace Assets.script.Enemy_Character
{
/// <summary>
/// 敵基本クラス・通常ザコ
/// </summary>

#pragma warning disable MSG0000 // 冗長なコード
    public class Enemy : CharacterAnimetion
#pragma warning restore MSG0000 // 冗長なコード
    {
        //サウンド以外で使用するパスでは　GameStageScene からの相対パス

        [SerializeField, Tooltip("攻撃種類（ボス用か確認用）")]
        private SHOOT_PATERN enmShootPtn = SHOOT_PATERN.NONE;

        //攻撃種類(ボス用か確認用)
        enum SHOOT_PATERN
        {
            NONE,
            FIRE,
            ICE,
            FIRE_ICE,
        }

        //ランダムショットのスパン
        private int SHOT_DELAY_MIN = 10 * 60;

        /// <summary>
        /// Together with SHOT_DELAY_MIN, the bounds of the random shot interval, counted in
        /// UpdateProc calls: 600 to 1800.
        /// </summary>
        private int SHOT_DELAY_MAX = 30 * 60;

        
        //敵リセットで0
        private const int COUNT_RESET_TIME = 24;//２４フレームで１カウント消化

        /// <summary>
        /// A suffix is appended before Resources.Load: the coin uses "0" and the experience item
        /// uses ItemDropLv, for example obj\ItemExp_2.
        /// </summary>
        protected const string COIN_PATH = "obj\\ItemCoin_";

        protected const string EXP_PATH = "obj\\ItemExp_";

        /// <summary>
        /// Both shot prefabs are loaded once per enemy in AwakeProc and kept as child objects.
        /// </summary>
        protected const string SHOT_FIRE = "obj\\ShotFire_parent";
        protected const string SHOT_ICE = "obj\\ShotIce_parent";

        //リジッドボディ
        private Rigidbody insRigidbody;

        //コライダー
        protected Collider insCor;


        /// <summary>
        /// World units per second, reassigned for each character ID on enable.
        /// </summary>
        protected float fMoveSpeed = 1;     //移動速度
        /// <summary>
        /// MoveProc stops advancing once the target is within this distance.
        /// </summary>
        private float fStopDistance = 0.1f;    //ストップする距離

        //私のカウント
        protected int intAnimCount = 0;

        //アニメーション添字
        protected int intPlayIndex = 0;

        //ターゲットオブジェクトの確保
        protected Transform tranTargeObj = null;

        /// <summary>
        /// Kept as a string because it is appended to EXP_PATH; ExpLvAdd raises it.
        /// </summary>
        protected string ItemDropLv = "0";  //経験値ドロップレベル

        //ダメージアニメーション開始位置
        protected const int DAMEGE_ANIME_START_INDEX = 2;

        //走るアニメーション開始位置
        private const int RUN_ANIME_START_INDEX = 0;

        //インスポーン時の位置
        private Vector3 vec3InitPos;

        //攻撃力増分
        protected int intUpGreadRate = 0;

        //弾のオブジェクト
        protected GameObject objShotFire, objShotIce;             
        //ゲーム中に登場する弾のスクリプト
        protected EnemyShoot insShotFire, insShotIce;

        //弾撃ち出しの間隔
        int intShootTime = 30 * 60;     //３０秒に設定
        //カウンタ
        int intShootCnt = 0;
        /// <summary>
        /// Minute 3 gives "1"; minute 5 passes both checks and the later one wins with "2". Nothing
        /// in this method lowers the level again.
        /// </summary>
        private void ExpLvAdd()
        {
            if (Common.GetMinute > 2)
                ItemDropLv = "1";
            if (Common.GetMinute > 4)
                ItemDropLv = "2";
            
        }

        /// <summary>
        /// アップデートプロセス
        /// </summary>
        protected override void UpdateProc()
        {
            // The base update runs first. Everything after it returns early unless the state is
            // GO, which freezes animation, movement and shooting in other states.
            base.UpdateProc();
            if (Common.g_GameState != Common.GAME_STATE.GO)
                return;

            AnimePattern();

            ControlCharacter();
            ExpLvAdd();
            // A defeated enemy, fading out, shoots no more.
            if (enmAnimPattern != ANIMETION_PATERN.DEFAUTED)
                EnemyAttack();
        }


        /// <summary>
        /// 死んだときのアイテムドロップ
        /// </summary>
        protected virtual void ItemDrop()
        {
            //ドロップ位置調整
            float fDropCoinSpace = 0;

            //確率でコインドロップ
            int intCoinRandom = Random.Range(0 , 101);
            // Random.Range(0, 101) yields 0 to 100, so 31 of 101 values drop a coin.
            if(intCoinRandom <= 30)
            {
                fDropCoinSpace = 0.5f;
                // Spawned as a child so the local offset is relative to the enemy, then moved
                // under ItemPool. SetParent keeps the world position, so the item stays where it
                // fell when this enemy is moved back or deactivated.
                var writeCoin = Instantiate(Resources.Load<GameObject>(COIN_PATH + 0.ToString()), transform);
                writeCoin.transform.localPosition = new Vector3(fDropCoinSpace, 0, 0);
                writeCoin.transform.SetParent(GameObject.Find("ItemPool").transform);

            }
            //　経験値系はかならずドロップ
            var mv_expBall = Instantiate(Resources.Load<GameObject>(EXP_PATH + ItemDropLv), transform);
            // With a coin, the two items sit 0.5 apart on either side; without one, the experience
            // item lands at the enemy's position.
            mv_expBall.transform.localPosition = new Vector3(-fDropCoinSpace, 0, 0);
            mv_expBall.transform.SetParent(GameObject.Find("ItemPool").transform);

        }
        /// <summary>
        /// ボス出現設定
        /// </summary>
        protected virtual void BossSet()
        {

        }

        #region 攻撃プロセス

        /// <summary>
        /// 攻撃プロセス
        /// </summary>
        protected virtual void EnemyAttack()
        {

            //通常ザコ敵とボスは撃ち方が違う

            intShootCnt++;

            // Fires when the counter reaches a multiple of the interval. OnEnableProc starts the
            // counter at a random point, so enemies spawned together fire at different times.
            if (intShootCnt % intShootTime == 0)
            {
                //弾が存在してなかったら

                if (!objShotFire.activeSelf && !objShotIce.activeSelf)
                {
                    // A shot is only fired when both shot objects are inactive; a shot still in
                    // flight makes this turn pass, and the next chance comes a full interval
                    // later.
                    Vector3 vec3Me = transform.position;           //自分の位置

                    Vector3 vec3Target = tranTargeObj.position;    //相手の位置
                    // Both heights are set to 1 so the direction is horizontal, matching the
                    // height EnemyShoot pins its shots to.
                    vec3Me.y = 1;
                    vec3Target.y = 1;
                    Vector3 vec3Dir = (vec3Target - vec3Me).normalized;

                    // NONE fires nothing. FIRE_ICE picks one element with even odds, since
                    // Random.Range(0, 2) returns 0 or 1. Each shot gets this enemy's attack and a
                    // speed of 25.
                    switch(this.enmShootPtn)
                    {
                        case SHOOT_PATERN.NONE:
                            break;
                        case SHOOT_PATERN.FIRE:
                            objShotFire.transform.forward = vec3Dir;
                            insShotFire.ShotInit(intAttackPoint , 25);
                            break;
                        case SHOOT_PATERN.ICE:
                            objShotIce.transform.forward = vec3Dir;
                            insShotIce.ShotInit(intAttackPoint , 25);
                            break;
                        case SHOOT_PATERN.FIRE_ICE:
                            if(Random.Range(0 , 2) == 0)
                            {
                                objShotFire.transform.forward = vec3Dir;
                                insShotFire.ShotInit(intAttackPoint , 25);
                            }
                            else
                            {
                                objShotIce.transform.forward = vec3Dir;
                                insShotIce.ShotInit(intAttackPoint , 25);
                            }

                            break;
                        default:
                            break;
                    }
                }

            }
        }
        #endregion
        #region アニメーションプロセス
        /// <summary>
        /// アニメーションパターン通過処理
        /// </summary>
        private void AnimePattern()
        {
            // Only MOVE, DAMEGE and DEFAUTED do work here; ATTACK and any other pattern leave the
            // enemy unmoved and unanimated for the frame.
            switch (enmAnimPattern)
            {
                case ANIMETION_PATERN.MOVE:
                    // In MOVE, the order is walk animation, facing, then movement. When the target
                    // is within 0.1 in x, both facing checks in FlipProc pass and the later one
                    // leaves flipX true.
                    MoveAnimetion();

                    //左右反転処理
                    FlipProc();

                    //移動処理
                    MoveProc();
                    break;
                case ANIMETION_PATERN.DAMEGE:
                    DamegeAnimetion();
                    break;
                case ANIMETION_PATERN.DEFAUTED:
                    DefautedAnimetion();
                    break;
                case ANIMETION_PATERN.ATTACK:
                    break;
                default:
                    break;
            }

        }

        protected virtual void DefautedAnimetion()
        {

            // Counts calls since the pattern began. The one-time death work runs on the first
            // call, so intAnimCount must be 0 when DEFAUTED begins, as DamegeAnimetion ensures.
            intAnimCount++;
            if (intAnimCount == 1)
            {
                //リジッドボディ
                insRigidbody.isKinematic = true;

                //コライダー
                insCor.enabled = false;

                //アイテムドロップ
                ItemDrop();
               
                //キャラ画像
                intPlayIndex = DAMEGE_ANIME_START_INDEX;
                // Shows the damage frame, tinted red for the fade below.
                sprNowSprite = insCharaSprite.MoveSprite[intPlayIndex];

                sprRend.color = Color.red;

                //エネミー撃破時カウント
                Common.EnemyDestoroyCount++;
            }

            //アニメーション処理
            Color mv_col = sprRend.color;
            // Each call moves alpha 10% and the y scale 25% toward zero. From a y scale of 1, the
            // scale falls below 0.001 on the 25th call (0.75^25 ≈ 0.00075). SetActive(false) then
            // triggers OnDisableProc, which restores scale and position.
            mv_col.a = Mathf.Lerp(mv_col.a , 0f , 0.1f);
            sprRend.color = mv_col;
            Vector3 mv_VecScale = transform.localScale;
            mv_VecScale.y = Mathf.Lerp(mv_VecScale.y , 0f , 0.25f);
            
            transform.localScale = mv_VecScale;

            //削除処理
            if (mv_VecScale.y < 0.001f)
                transform.gameObject.SetActive(false);

        }

        /// <summary>
        /// ダメージを受けた時
        /// </summary>
        private void DamegeAnimetion()
        {
            // On the first call the hit sound, effect and red tint start. The effect is placed at
            // child 0, moved 3 up and 0.4 back in z, at scale 5.
            intAnimCount++;
            if (intAnimCount == 1)
            {
                //サウンドセット
                insAudioMake.PlaySe(adcHitEffectSe);

                //エフェクトのセット
                objDamegeEffect.SetActive(true);

                //エフェクトの位置とスケール
                Vector3 mv_vecPos = transform.GetChild(0).transform.position;
                objDamegeEffect.transform.localScale = Vector3.one * 5;

                mv_vecPos.z -= 0.4f;
                mv_vecPos.y += 3f;
                objDamegeEffect.transform.position = mv_vecPos;

                //色を赤に変更
                sprRend.color = Color.red;
            }

            // After 10 calls the enemy turns white again and returns to MOVE if it still has HP.
            // Otherwise it goes to DEFAUTED with intAnimCount already 0, so the death branch runs
            // on the next update.
            if (intAnimCount == 10)
            {
                enmAnimPattern = ANIMETION_PATERN.MOVE;
                intAnimCount = 0;

                sprRend.color = Color.white;

                if(NowHp > 0 )
                    intPlayIndex = RUN_ANIME_START_INDEX;
                else
                    enmAnimPattern = ANIMETION_PATERN.DEFAUTED;
            }
            //キャラ画像
            sprNowSprite = insCharaSprite.MoveSprite[intPlayIndex];
        }
        #endregion

        #region プロパティ
        /// <summary>
        /// 生成時にキャラクターIDを設定する
        /// </summary>
        public Common.CHARACTER_ID setCharId { set => enmCharId = value; }
        /// <summary>
        /// 接触時の攻撃力
        /// </summary>
        public int GetAttackPoint { get => intAttackPoint; }
        #endregion


        /// <summary>
        /// ダメージ処理
        /// </summary>
        /// <param name="DamegePoint"></param>
        public override void DamegeProc(int intDamegePoint)
        {
            //ダメージアニメーション中は受け付けない
            if (enmAnimPattern == ANIMETION_PATERN.MOVE || enmAnimPattern == ANIMETION_PATERN.WAIT)
            {
                //HPのゲージ算定
                base.DamegeProc(intDamegePoint);

                //ダメージポップアップの作成
                GameObject objDamegePopUpCreate = Instantiate(preDamege);
                // Damage is only accepted in MOVE or WAIT, so hits during the damage or death
                // animation are ignored. The popup is cloned from preDamege and placed under
                // tranParentCanvas.
                objDamegePopUpCreate.SetActive(true);
                objDamegePopUpCreate.transform.SetParent(tranParentCanvas);
                objDamegePopUpCreate.transform.GetComponent<UI_DamegePopUp>().SetPopUpOut(intDamegePoint , Color.white , transform);

                
                // Reset so that DamegeAnimetion runs its first-call setup; the damage frame index
                // is set as well.
                intAnimCount = 0;

                //キャラ画像
                intPlayIndex = DAMEGE_ANIME_START_INDEX;

            }
        }
        /// <summary>
        /// 移動処理
        /// </summary>
        private void MoveProc()
        {
            //移動状態でない時ストップ
            if (enmAnimPattern != ANIMETION_PATERN.MOVE)
                return;
            
            //プレイヤーの位置にいく（止まる距離まで
            float fTargetDistance = Vector3.Distance(transform.position , tranTargeObj.position);
            // Movement uses world units per second via Time.deltaTime; within fStopDistance the
            // position is left as it is.
            Vector3 vec3NowPos = transform.position;
            // The height is saved and restored so that chasing a target at a different y does not
            // lift or sink the enemy.
            float tmpHei = vec3NowPos.y;
            
            //ターゲットの位置より遠い
            if (fTargetDistance > fStopDistance)
            {
                //進む方向
                Vector3 vec3Dir = (tranTargeObj.position - vec3NowPos).normalized;

                //移動
                vec3NowPos = vec3NowPos + (vec3Dir * fMoveSpeed * Time.deltaTime);
            }

            //高さは元のまま
            vec3NowPos.y = tmpHei;
            transform.position = vec3NowPos;
        }
        /// <summary>
        /// 左右反転処理
        /// </summary>
        private void FlipProc()
        {
            //ターゲットより右にいくとき右向く
            if ((tranTargeObj.position.x + 0.1f) > transform.position.x)
                sprRend.flipX = false;

            //左にいくとき左向く
            if ((tranTargeObj.position.x - 0.1f) < transform.position.x)
                sprRend.flipX = true;

        }
        /// <summary>
        /// 歩くアニメーション
        /// </summary>
        protected override void MoveAnimetion()
        {

            //アニメーション処理
            base.MoveAnimetion();
            // The frame index steps every 24 calls and wraps after 1, so walking alternates frames
            // 0 and 1. For example, index 1 at count 48 becomes 2 and is reset to 0.
            intAnimCount++;
            //アニメーション添字切り替え
            if (intAnimCount % COUNT_RESET_TIME == 0)
            {
                intPlayIndex++;
            }
            //添字が指定以上になったらリセット
            if (intPlayIndex > RUN_ANIME_START_INDEX + 1)
            {
                intPlayIndex = RUN_ANIME_START_INDEX;
            }
            //キャラ画像
            sprNowSprite = insCharaSprite.MoveSprite[intPlayIndex];
        }

        //開始時
        protected override void AwakeProc()
        {
            // Components are cached once. The target is the object named Player found at this
            // point, so it must exist when the enemy wakes.
            base.AwakeProc();
            //リジッドボディの確保
            insRigidbody = transform.GetComponent<Rigidbody>();
            insCor = transform.GetComponent<Collider>();

            //敵のターゲットを観る対象
            tranTargeObj = GameObject.Find("Player").transform;

            // Each enemy owns one fire shot and one ice shot, created as hidden children and given
            // this transform as the home ResetShot returns them to.
            objShotFire = Instantiate(Resources.Load<GameObject>(SHOT_FIRE) , transform);
            objShotFire.transform.localPosition = Vector3.zero;
            insShotFire = objShotFire.transform.GetComponent<EnemyShoot>();
            insShotFire.setParet = transform;
            objShotFire.SetActive(false);

            objShotIce = Instantiate(Resources.Load<GameObject>(SHOT_ICE) , transform);
            objShotIce.transform.localPosition = Vector3.zero;
            insShotIce = objShotIce.transform.GetComponent<EnemyShoot>();
            insShotIce.setParet = transform;
            objShotIce.SetActive(false);
        }

        protected override void StartProc()
        {
            base.StartProc();
        }

        /// <summary>
        /// インスポーン時の処理
        /// </summary>
        protected override void OnEnableProc()
        {
            // Base setup and ResetData run before any stats are chosen.
            base.OnEnableProc();

            //変数のリセット
            ResetData();

            //反転変数
            intAnimCount = Random.Range(0 , COUNT_RESET_TIME);
            // A random start count (0 to 23) and frame (0 or 1) keep enemies spawned together from
            // animating in step.
            intPlayIndex = Random.Range(0 , 2);

            //エネミー生成時カウント
            Common.EnemyActiveCount++;

            //リジッドボディ
            insRigidbody.isKinematic = false;

            //コライダー
            insCor.enabled = true;

            //初期化処理
            insCharaSprite.ResetSprits();

            //アニメーションパターン
            enmAnimPattern = ANIMETION_PATERN.MOVE;

            //ショット
            insShotFire.ResetShot();
            // Both shots are pulled back under this enemy and hidden, then sized to half of child
            // 0's scale.
            insShotIce.ResetShot();
            objShotFire.transform.localScale = transform.GetChild(0).localScale / 2;
            objShotIce.transform.localScale = transform.GetChild(0).localScale / 2;
            // A new interval is drawn on every enable, and the counter starts somewhere in [0,
            // interval).
            intShootTime = RandomShootSet();
            intShootCnt = Random.Range(0 , intShootTime);

            // Stats use intUpGreadRate as it stands at enable time, so SetUpGredeRate must be
            // called before activation: HP is base + 10*rate, attack is base + rate, and speed is
            // base + rate/2 as a float. A KNIGHT at rate 2 gets HP 35, attack 14 and speed 3. IDs
            // without a case keep their previous stats and shot pattern.
            switch (enmCharId)
            {
                case Common.CHARACTER_ID.ENEMY_SLIM:
                    //キャラクター画像
                    insCharaSprite.LoadSprite_SprMove(SLIM_LV1_PATH);

                    //HP
                    NewHpSet(3 + (intUpGreadRate * 10));

                    //攻撃力
                    intAttackPoint = 4 + intUpGreadRate;

                    //移動スピード
                    fMoveSpeed = 2 + (intUpGreadRate / 2f);

                    //攻撃種類
                    enmShootPtn = SHOOT_PATERN.NONE;
                    break;

                case Common.CHARACTER_ID.ENEMY_SOLDER:
                    //キャラクター画像
                    insCharaSprite.LoadSprite_SprMove(SOLDIER_LV1_PATH);

                    //HP
                    NewHpSet(4 + (intUpGreadRate * 10));

                    //攻撃力
                    intAttackPoint = 2 + intUpGreadRate;

                    //移動スピード
                    fMoveSpeed = 2 + (intUpGreadRate / 2f);

                    //攻撃種類
                    enmShootPtn = SHOOT_PATERN.NONE;
                    break;

                case Common.CHARACTER_ID.ENEMY_ASASIN:
                    //キャラクター画像
                    insCharaSprite.LoadSprite_SprMove(ASASIN_LV1_PATH);

                    //HP
                    NewHpSet(4 + (intUpGreadRate * 10));

                    //攻撃力
                    intAttackPoint = 8 + intUpGreadRate;

                    //移動スピード
                    fMoveSpeed = 4 + (intUpGreadRate / 2f);

                    //攻撃種類
                    enmShootPtn = SHOOT_PATERN.NONE;
                    break;

                case Common.CHARACTER_ID.ENEMY_KNIGHT:
                    //キャラクター画像
                    insCharaSprite.LoadSprite_SprMove(KNIGHT_LV1_PATH);

                    //HP
                    NewHpSet(15 + (intUpGreadRate * 10));

                    //攻撃力
                    intAttackPoint = 12 + intUpGreadRate;

                    //移動スピード
                    fMoveSpeed = 2 + (intUpGreadRate / 2f);

                    //攻撃種類
                    enmShootPtn = SHOOT_PATERN.NONE;
                    break;

                case Common.CHARACTER_ID.ENEMY_MARGE:
                    //キャラクター画像
                    insCharaSprite.LoadSprite_SprMove(MARGE_LV1_PATH);

                    //HP
                    NewHpSet(8 + (intUpGreadRate * 10));

                    //攻撃力
                    intAttackPoint = 10 + intUpGreadRate;

                    //移動スピード
                    fMoveSpeed = 2 + (intUpGreadRate / 2f);

                    //攻撃種類
                    enmShootPtn = SHOOT_PATERN.FIRE;
                    break;

                case Common.CHARACTER_ID.ENEMY_PRIST:
                    //キャラクター画像
                    insCharaSprite.LoadSprite_SprMove(PRIST_LV1_PATH);

                    //HP
                    NewHpSet(8 + (intUpGreadRate * 10));

                    //攻撃力
                    intAttackPoint = 15 + intUpGreadRate;

                    //移動スピード
                    fMoveSpeed = 2 + (intUpGreadRate / 2f);

                    //攻撃種類
                    enmShootPtn = SHOOT_PATERN.ICE;
                    break;

                case Common.CHARACTER_ID.ENEMY_SAGE:
                    //キャラクター画像
                    insCharaSprite.LoadSprite_SprMove(SAGE_LV1_PATH);

                    //HP
                    NewHpSet(8 + (intUpGreadRate * 10));

                    //攻撃力
                    intAttackPoint = 18 + intUpGreadRate;

                    //移動スピード
                    fMoveSpeed = 3 + (intUpGreadRate / 2f);

                    //攻撃種類
                    enmShootPtn = SHOOT_PATERN.FIRE_ICE;
                    break;

                case Common.CHARACTER_ID.ENEMY_ROGE:
                    //キャラクター画像
                    insCharaSprite.LoadSprite_SprMove(ROGE_PATH);

                    //HP
                    NewHpSet(10 + (intUpGreadRate * 10));

                    //攻撃力
                    intAttackPoint = 7 + intUpGreadRate;

                    //移動スピード
                    fMoveSpeed = 4 + (intUpGreadRate / 2f);

                    //攻撃種類
                    enmShootPtn = SHOOT_PATERN.NONE;
                    break;

                case Common.CHARACTER_ID.ENEMY_RAT:
                    //キャラクター画像
                    insCharaSprite.LoadSprite_SprMove(RAT_PATH);

                    //HP
                    NewHpSet(4 + (intUpGreadRate * 10));

                    //攻撃力
                    intAttackPoint = 2 + intUpGreadRate;

                    //移動スピード
                    fMoveSpeed = 3 + (intUpGreadRate / 2f);

                    //攻撃種類
                    enmShootPtn = SHOOT_PATERN.NONE;
                    break;

                case Common.CHARACTER_ID.ENEMY_SPIDER:
                    //キャラクター画像
                    insCharaSprite.LoadSprite_SprMove(SPIDER_PATH);

                    //HP
                    NewHpSet(4 + (intUpGreadRate * 10));

                    //攻撃力
                    intAttackPoint = 3 + intUpGreadRate;

                    //移動スピード
                    fMoveSpeed = 2 + (intUpGreadRate / 2f);

                    //攻撃種類
                    enmShootPtn = SHOOT_PATERN.NONE;
                    break;

                case Common.CHARACTER_ID.ENEMY_SNAKE:
                    //キャラクター画像
                    insCharaSprite.LoadSprite_SprMove(SNAKE_PATH);

                    //HP
                    NewHpSet(4 + (intUpGreadRate * 10));

                    //攻撃力
                    intAttackPoint = 2 + intUpGreadRate;

                    //移動スピード
                    fMoveSpeed = 2.5f + (intUpGreadRate / 2f);

                    //攻撃種類
                    enmShootPtn = SHOOT_PATERN.NONE;
                    break;

                case Common.CHARACTER_ID.ENEMY_SOWD_FIGHTER:
                    //キャラクター画像
                    insCharaSprite.LoadSprite_SprMove(SWORD_FIGHTER_PATH);

                    //HP
                    NewHpSet(7 + (intUpGreadRate * 10));

                    //攻撃力
                    intAttackPoint = 10 + intUpGreadRate;

                    //移動スピード
                    fMoveSpeed = 4 + (intUpGreadRate / 2f);

                    //攻撃種類
                    enmShootPtn = SHOOT_PATERN.NONE;
                    break;

                case Common.CHARACTER_ID.ENEMY_AXE_WARRIER:
                    //キャラクター画像
                    insCharaSprite.LoadSprite_SprMove(AXE_WARRIER_PATH);

                    //HP
                    NewHpSet(11 + (intUpGreadRate * 10));

                    //攻撃力
                    intAttackPoint = 15 + intUpGreadRate;

                    //移動スピード
                    fMoveSpeed = 3 + (intUpGreadRate / 2f);

                    //攻撃種類
                    enmShootPtn = SHOOT_PATERN.NONE;
                    break;

                case Common.CHARACTER_ID.ENEMT_SPER_WARRIER:
                    //キャラクター画像
                    insCharaSprite.LoadSprite_SprMove(LANCER_PATH);

                    //HP
                    NewHpSet(12 + (intUpGreadRate * 10));

                    //攻撃力
                    intAttackPoint = 12 + intUpGreadRate;

                    //移動スピード
                    fMoveSpeed = 3.5f + (intUpGreadRate / 2f);

                    //攻撃種類
                    enmShootPtn = SHOOT_PATERN.NONE;
                    break;
                case Common.CHARACTER_ID.ENEMY_PARADINE:
                    //キャラクター画像
                    insCharaSprite.LoadSprite_SprMove(PARADINE_PATH);

                    //HP
                    NewHpSet(13 + (intUpGreadRate * 10));

                    //攻撃力
                    intAttackPoint = 13 + intUpGreadRate;

                    //移動スピード
                    fMoveSpeed = 3 + (intUpGreadRate / 2f);

                    //攻撃種類
                    enmShootPtn = SHOOT_PATERN.NONE;
                    break;

                case Common.CHARACTER_ID.ENEMY_MARGE_KNIGHT:
                    //キャラクター画像
                    insCharaSprite.LoadSprite_SprMove(MARGE_KNIGHT_PATH);

                    //HP
                    NewHpSet(10 + (intUpGreadRate * 10));

                    //攻撃力
                    intAttackPoint = 11 + intUpGreadRate;

                    //移動スピード
                    fMoveSpeed = 3 + (intUpGreadRate / 2f);

                    //攻撃種類
                    enmShootPtn = SHOOT_PATERN.FIRE_ICE;
                    break;

                case Common.CHARACTER_ID.ENEMY_ROYAL_GARD:
                    //キャラクター画像
                    insCharaSprite.LoadSprite_SprMove(ROYAL_GUARD_PATH);

                    //HP
                    NewHpSet(15 + (intUpGreadRate * 10));

                    //攻撃力
                    intAttackPoint = 13 + intUpGreadRate;

                    //移動スピード
                    fMoveSpeed = 4 + (intUpGreadRate / 2f);

                    //攻撃種類
                    enmShootPtn = SHOOT_PATERN.NONE;
                    break;

                case Common.CHARACTER_ID.ENEMY_GENERAL:
                    //キャラクター画像
                    insCharaSprite.LoadSprite_SprMove(GENERAL_PATH);

                    //HP
                    NewHpSet(30 + (intUpGreadRate * 10));

                    //攻撃力
                    intAttackPoint = 15 + intUpGreadRate;

                    //移動スピード
                    fMoveSpeed = 2 + (intUpGreadRate / 2f);

                    //攻撃種類
                    enmShootPtn = SHOOT_PATERN.NONE;
                    break;

                // The boss ID sets no stats here and defers to the BossSet hook, which is empty in
                // this class.
                case Common.CHARACTER_ID.BOSS_ENEMY:
                    Debug.Log("ボスセット");
                    BossSet();
                    break;

            }
        }

        /// <summary>
        /// 発射スパンをランダムにする
        /// </summary>
        protected virtual int RandomShootSet()
        {
            // Integer Random.Range excludes its max, so the +1 makes 1800 reachable.
            return Random.Range(SHOT_DELAY_MIN , SHOT_DELAY_MAX + 1);
        }



        /// <summary>
        /// 非アクティブ化された時
        /// </summary>
        protected override void OnDisableProc()
        {
            // Undoes the defeat fade and movement, so a pooled enemy comes back at vec3InitPos
            // with normal colour and scale. The decrement of the active count balances the
            // increment in OnEnableProc.
            base.OnDisableProc();

            //初期化
            //色
            sprRend.color = Color.white;

            //位置
            transform.position = vec3InitPos;

            //大きさ
            transform.localScale = Vector3.one;

            //エネミー生成時カウント
            Common.EnemyActiveCount--;
        }


        /// <summary>
        /// 初期位置セット
        /// </summary>
        public Vector3 SetInitPos { set { this.vec3InitPos = value; } }

        /// <summary>
        /// 強化率セット
        /// </summary>
        public int SetUpGredeRate { set { this.intUpGreadRate = value; } }
    }
}
