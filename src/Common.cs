/*
 * Holds game-wide constants and static state that any script can read or write: resource paths,
 * pool sizes, frame-count timings, level, experience, coins, equipment slots, volumes, game state
 * and player state. Every member is static, so values last for the whole run rather than for one
 * scene or instance. Helper methods load clips and sprites from Resources through the path
 * constants and instantiate UI prefabs, parenting some of them under the object named "Canvas".
 * The class also supplies frame-counting coroutines, checks that compare equipped items against
 * the level limits in the Database tables, and LoadDatabase, which fills those tables through
 * SaveLoadDatabase.
 */
using System.Collections;
using Assets.script.Tool;
using Assets.script.UI;
using UnityEngine;
using UnityEngine.SceneManagement;
using static Assets.script.Database;

namespace Assets.script
{
    /// <summary>
    /// ゲーム用の定義があるクラス
    /// ・Common.CHARACTER_ID・・・キャラクター種別
    /// ・Common.GAME_STATE・・・ゲームのステータス
    /// ・Common.DIRECTION・・・方向
    /// ・Common.OBJ_STATE・・・オブジェクトのステータス
    /// </summary>
    public class Common : MonoBehaviour
    {
        #region ゲーム変更時に設定必要な定数
        public const int INIT_3D_ZANKI = 5;             //3D初期残基数
        public const float SCROOL_SPEED_3D = 10f;        //3D時の画面スクロール速度
        /// <summary>
        /// Paths are relative to a Resources folder and use a backslash separator; each SE path
        /// below is built by prefixing this directory, for example RESOURCE_SE_DIR + "launcher1".
        /// </summary>
        public const string RESOURCE_SE_DIR = "SystemAudio\\";                       //頻度のSE

        public const string RESOURCE_GAME_OVER = "UI\\UI_GameOverPanel";             //ゲームオーバロードのプレファブ
        public const string RESOURCE_CLEAR="UI\\UI_Clear";                           //クリアのプレファブ
        public const string RESOURCE_FLASH = "UI\\UI_Frash";                         //フラッシュのプレファブ
        public const string RESOURCE_FADE_IN="UI\\UI_FadeIn";                        //フェードインのプレファブ
        public const string RESOURCE_FADE_OUT="UI\\UI_FadeOut";                      //フェードアウトのプレファブ
        /// <summary>
        /// The two message box paths are private; other code reaches them only through
        /// MessageBoxOneBtn and MessageBox.
        /// </summary>
        private const string RESOURCE_MSG_BOX_ONE_BUTTON= "UI\\UI_MessageBox_OkOnly";//メッセージボックスの１ボタンタイプ
        private const string RESOURCE_MSG_BOX="UI\\UI_MessageBox";                   //メッセージボックス
        
        private const string RESOURCE_SE_BOSS_FINISH= RESOURCE_SE_DIR + "launcher1"; //ボス討伐時の効果音
        private const string RESOURCE_SE_MENU_IN=RESOURCE_SE_DIR + "メニュー来る";    //メニューが来るSE
        private const string RESOURCE_SE_GENRAL_CONFIRM= RESOURCE_SE_DIR + "決定SE"; //汎用的な決定SE
        private const string RESOURCE_SE_GENRAL_SELECT = RESOURCE_SE_DIR + "セレクト";//汎用的なセレクトSE
        private const string RESOURCE_SE_GENRAL_CANCEL= RESOURCE_SE_DIR + "キャンセル";//汎用的なキャンセルSE
        private const string RESOURCE_SE_GENRAL_BUZZER= RESOURCE_SE_DIR + "ブッ";    //汎用的なブザーSE
        private const string RESOURCE_ENEMY_HIT= RESOURCE_SE_DIR + "striking";       //キャラクタが打撃を受けるSE
        private const string RESOURCE_SHOP_BUY = RESOURCE_SE_DIR + "shop";           //お店を開く
        private const string RESOURCE_SE_EQUIP = RESOURCE_SE_DIR + "装着";            //装着SE
        private const string RESOURCE_SE_MINI_SELECT = RESOURCE_SE_DIR + "小選択音";  //小選択SE
        /// <summary>
        /// This path names a prefab, and DamegeEffectLoad instantiates a new copy on every call.
        /// </summary>
        private const string RESOURCE_DAMEGE_EFFECT = "obj\\DamegeEffect";           //ダメージエフェクト
        public const string RESOURCE_STAGE_CLEAR = "UI\\UI_StgClear";                //ステージクリアのプレファブ
        public const string RESOURCE_END_COIN = "sprite\\Icon\\CoinIcon";            //エンドコイン
        #endregion

        #region リソースを読み込み処理
        /// <summary>
        /// コインリソースの読み込み
        /// </summary>
        /// <returns>コインの画像データ</returns>
        public static Sprite CoinIconLoad()
        {
            // Resources.Load returns null when no Sprite exists at the path. The method keeps no
            // reference, so every call performs a new load.
            return Resources.Load<Sprite>(RESOURCE_END_COIN);
        }
        #endregion

        #region ゲーム変更時に設定が必要になる定数

        /// <summary>
        /// プレーヤーキャラクタ、最大射撃可能数
        /// ※浮遊させる武器が増えれば増やすこと
        /// </summary>
        public const int PLAYER_3D_MAX_SHOOT = 4;

        /// <summary>
        /// レベルの最大値
        /// </summary>
        public const int MAX_LV = 100;

        /// <summary>
        /// Values follow declaration order: PLAYER is 0, enemy kinds run from ENEMY_SLIM (1) to
        /// ENEMY_GENERAL (18), BOSS_ENEMY is 19 and MAX is 20. EnemyCreater uses MAX as the
        /// starting value of its main-enemy field, so new entries must go before BOSS_ENEMY or MAX
        /// to keep that meaning.
        /// </summary>
        public enum CHARACTER_ID
        {
            PLAYER = 0,
            ENEMY_SLIM, ENEMY_SOLDER, ENEMY_ASASIN, ENEMY_KNIGHT, ENEMY_PRIST,
            ENEMY_MARGE, ENEMY_SAGE, ENEMY_ROGE, ENEMY_RAT, ENEMY_SPIDER, ENEMY_SNAKE,
            ENEMY_SOWD_FIGHTER,
            ENEMY_AXE_WARRIER, ENEMT_SPER_WARRIER, ENEMY_PARADINE,
            ENEMY_MARGE_KNIGHT, ENEMY_ROYAL_GARD, ENEMY_GENERAL,
            BOSS_ENEMY,
            MAX
        }

        #region イベントステートによる設定
        private static bool isFullScreen = false;                       //フルスクリーンフラグ[true:ON/false:OFF]
        private static bool isMsgBig = true;                            //メッセージのウインドウが大きいフラグ[true:ON/false:OFF]
        private static INITIATIVE enmInitiative = INITIATIVE.PAD_KEY_BOAD;   //入力操作デバイス
        private static SELECT_AMURET enmEquipAmuret = SELECT_AMURET.CURE;    //アミュレット[0:回復/1:炎/2:氷]
        private static SELECT_SAMON enmEquipSamon = SELECT_SAMON.GOBLIN;     //サモンスキル[0:ゴブリン/1:オーガ/2:触手/3:ドラゴン]
        /// <summary>
        /// The remaining-lives count starts at INIT_3D_ZANKI (5) when the class is first used;
        /// nothing in this class resets it afterwards.
        /// </summary>
        private static int intZanki3D = INIT_3D_ZANKI;  //残機のカウントをつかさどる変数
        private static int intNowShoot3D = 0;           //ゲーム画面での現在の射撃回数

        /// <summary>
        /// FullScreen only stores the flag. The real window mode changes only through
        /// FullScreenChange and NormalScreenChange, which set Screen.fullScreen directly and leave
        /// isFullScreen as it was.
        /// </summary>
        public static bool FullScreen
        {
            get
            {
                return isFullScreen;
            }
            set
            {
                isFullScreen = value;
            }
        }
        public static bool BigMsgMode {
            get{
                return isMsgBig;
            }
            set
            {
                isMsgBig = value;
            }
        }

        /// <summary>
        /// フルスクリーンに設定する
        /// </summary>
        public static void FullScreenChange()
        {
            Screen.fullScreen = true;
        }

        /// <summary>
        /// ノーマルスクリーンに設定する
        /// </summary>
        public static void NormalScreenChange()
        {
            Screen.fullScreen = false;
        }
        #endregion

        #endregion

        #region ゲームで使用する定数

        #region 装備定義
        /// <summary>
        /// 99 marks an empty slot in equipWepon and equipBuff and is also Database.ITEM_ID.NON. The
        /// max-level checks test for it before they use a slot value as a table index, so it must
        /// never be a real item index.
        /// </summary>
        public const int NO_EQUIP_ID = 99;                                  //装備なしの値
        public const int WEPON_EQIP_MAX = 6;                                //ウェポン装備の数
        public const int BUFF_EQIP_MAX = 6;                                 //バフ装備の数

        /// <summary>
        /// フェードアウト後に待つフレーム数
        /// </summary>
        public const int UI_FADE_OUT_TIME = 60;

        /// <summary>
        /// フレーム数の定義（アニメーション・演出の待ち時間）
        /// </summary>
        public enum TIME
        {
            /// <summary>
            /// Values are frame counts, so real durations depend on frame rate; at 60 frames per
            /// second DEFAUTED_END (120) lasts two seconds. Because this is an enum, callers need
            /// an int cast to use the numbers.
            /// </summary>
            ANIME_START = 0,                        //アニメーションカウンタの初期値
            MOVE_CHANGE_NOW = 8,                    //移動スプライト１コマのフレーム数
            WAIT_CHANGE_NOW = 12,                   //待機スプライト１コマのフレーム数
            DEFAUTED_END = 120,                     //倒れてから蘇生・ゲームオーバーまで
            PLAYER_DEFATEd_EFFCT_TIME = 30,         //倒れた時の赤色表示
            PLAYER_IMOTAL_TIME_EFFECT_TIME = 10,    //被弾時の赤色表示
            PLAYER_IMOTAL_TIME_WAIT_TIME = 40,      //被弾後の半透明無敵
            PLAYER_IMOTAL_TIME_POST = 10,           //被弾後の無敵の残り
            PLAYER_REVIVE_WAIT_TIME = 120,          //蘇生後の半透明無敵
            PLAYER_REVIVE_END_TIME = 60,            //蘇生後の無敵の残り
            /// <summary>
            /// Barrier lifetimes rise by 30 frames a step, from 150 to 300.
            /// </summary>
            BARIA_EXIST_1 = 150,                    //バリアの存在時間（レベル別）
            BARIA_EXIST_2 = 180,
            BARIA_EXIST_4 = 210,
            BARIA_EXIST_5 = 240,
            BARIA_EXIST_6 = 270,
            BARIA_EXIST_7 = 300,
            BARIA_DELAY_3 = 540,                    //バリアの再生成待ち（レベル別）
            BARIA_DELAY_8 = 420,
        }

        /// <summary>
        /// スプライトのアルファ値
        /// </summary>
        public static class ALPHA
        {
            public const float GHOST = 0.5f;        //無敵中の半透明
            public const float TANGIBLE = 1f;       //通常
        }

        /// <summary>
        /// 向き矢印の固定の傾き（地面に寝かせる）
        /// </summary>
        public enum PLAYER_ROT { X = 90, Y = 0 }

        /// <summary>
        /// 最大HPアップバフの初期加算値と１レベルごとの加算値
        /// </summary>
        public enum HP_ADD_INFO { INIT = 20, RATE = 10 }

        public const int INIT_WIPS_DURATION_TIME = 360;
        public const float INIT_ROT_SPEED = 200f;
        public const int LVUP_ADD_EXP = 100;
        public const int INIT_MAX_EXP = 50;
        /// <summary>
        /// MAX_GENERATE_ENEMY and MAX_LARGE_ENEMY set the pool sizes that EnemyCreater builds in
        /// Start, so raising them adds that many more objects instantiated at scene start.
        /// </summary>
        public const int MAX_GENERATE_ENEMY = 385;
        public const int MAX_LARGE_ENEMY = 14;
        public const int MAX_BOSS_ENEMY = 1;
        public const int MAX_BURET_EFEECT = 25;
        public const int MAX_INFIGHT_EFEECT = 4;
        public const int MAX_ROTWEPON_EFEECT = 5;
        public const int MAX_HOMING_EFEECT = 5;
        public const int MAX_BOMERAN_EFEECT = 7;
        public const int MAX_OCTOR_HEX_SHOT = 17;
        public const int MAX_METEO = 5;
        public const int MAX_LASER = 2;
        public const int MAX_FIRE_RUN = 16;
        public const int MAX_BOMB = 4;
        public const int MAX_REFLECT_OBJ = 5;
        public const int MAX_THANDER = 4;
        public const int MAX_BARIA = 1;
        public const int INIT_LUCK = 2;

        /// <summary>
        /// These are new int arrays, so every slot starts at 0, which means item 0 and not empty,
        /// until code writes NO_EQUIP_ID or another id.
        /// </summary>
        public static int[] equipWepon = new int[WEPON_EQIP_MAX];           //装備品の装備品一式を展開する種
        public static int[] equipBuff = new int[BUFF_EQIP_MAX];             //装備バフの装備品一式を展開する種
        #endregion
        #region ゲームの強さに関する総合的なパラメータ
        /// <summary>
        /// The level starts at 1. The Lv setter stores any value, so keeping it within MAX_LV (100)
        /// is up to the caller.
        /// </summary>
        private static int intLv = 1;                                       //プレーヤーのレベルを保持する
        private static int intItemMakeCount = 0;                            //アイテムの作成数カウント
        public static int intBoostDefPoint = 0;                             //できるアイテムの必要分を引く
        public static int intRezarecCount = 0;                              //店でのレザレックの購入回数
        public static int intReroleCount = 1;                               //店でのリロールの現在文購入回数

        public static int Lv { get => intLv; set => intLv = value; }
        public static int ItemMakeCnt { get => intItemMakeCount; set => intItemMakeCount = value; }
        /// <summary>
        /// Returns true only when every weapon slot holds an item whose level in ItemLv.tblWeponLv
        /// has reached that item's LvLimit in Database.WeponDatabase. Example: if slot 0 holds id 2
        /// at level 3 and the limit is 9, the result is false at slot 0 and no later slot is
        /// checked.
        /// </summary>
        public static bool isWeponAllMax()
        {
            bool bolMaxFlg = true;
            for (int intCnt = 0; intCnt < Common.equipWepon.Length; intCnt++)
            {
                // Writes every slot id to the Unity console on each call, before any check runs.
                Debug.Log("出力>" + Common.equipWepon[intCnt].ToString());
            }
            for (int intCnt = 0; intCnt < Common.equipWepon.Length; intCnt++)
            {
                // The empty-slot test must come before the table lookups, because 99 would
                // otherwise be used as an index into tblWeponLv and WeponDatabase.
                if (Common.equipWepon[intCnt] == Common.NO_EQUIP_ID)
                {
                    bolMaxFlg = false;
                    break;
                }
                // A level equal to or above the limit counts as maxed: level 9 with LvLimit 9
                // passes and level 8 fails. Any other slot value must be a valid index into both
                // tables.
                if (ItemLv.tblWeponLv[Common.equipWepon[intCnt]] < Database.WeponDatabase[Common.equipWepon[intCnt]].LvLimit)
                {
                    bolMaxFlg = false;
                    break;
                }
            }
            return bolMaxFlg;
        }
        /// <summary>
        /// Checks buff slots the same way as isWeponAllMax, but returns false at once while
        /// ItemLv.tblBuffLv[0] is 0.
        /// </summary>
        public static bool isBuffAllMax()
        {
            // When tblBuffLv[0] is not 0, the result starts as true and the loop can only clear
            // it. A full set of buffs, all at their limits, therefore returns true.
            bool bolMaxFlg = ItemLv.tblBuffLv[0] != 0;
            if (ItemLv.tblBuffLv[0] != 0)
            {
                for (int intCnt = 0; intCnt < equipBuff.Length; intCnt++)
                {
                    if (equipBuff[intCnt] == NO_EQUIP_ID)
                    {
                        bolMaxFlg = false;
                        break;
                    }
                    // BuffDatabase here is Database.BuffDatabase, reached through the static using
                    // at the top of the file.
                    if (ItemLv.tblBuffLv[equipBuff[intCnt]] < BuffDatabase[equipBuff[intCnt]].LvLimit)
                    {
                        bolMaxFlg = false;
                        break;
                    }
                }
            }
            return bolMaxFlg;
        } 
        /// <summary>
        /// gTime is a second way to reach the public intGlobalTime field; both read and write the
        /// same value.
        /// </summary>
        public static int gTime { get => intGlobalTime; set => intGlobalTime = value; }        
        private static int intNextExp = INIT_MAX_EXP;                       //次のレベルまで必要な経験値
        private static int intExp = 0;                                      //プレーヤーの経験値
        private static int intCoins = 0;                                    //コインの所持枚数
        private static bool isAllMagnet = false;                            //圏内宝箱を収集するフラグ[true:ON/false:OFF]        

        public static int NextExp { get => intNextExp; set => intNextExp = value; }
        public static int Exp { get => intExp; set => intExp = value; }
        public static int Coins { get => intCoins; set => intCoins = value; }
        public static bool AllMagnet { get => isAllMagnet; set => isAllMagnet = value; } 
        /// <summary>
        /// Replaces the weapon, buff and shop tables with what SaveLoadDatabase returns, passing
        /// each current table in. Until this runs, every table entry is a null reference, so the
        /// max-level checks and anything else that reads LvLimit must run after it.
        /// </summary>
        public static void LoadDatabase()
        {
            // ウェポンの読み込み
            WeponDatabase = SaveLoadDatabase.LoadDatabaseInfo(ITEM_ATTRI.WEPON, WeponDatabase);

            // バフの読み込み
            BuffDatabase = SaveLoadDatabase.LoadDatabaseInfo(ITEM_ATTRI.BUFF, BuffDatabase);

            ShopDatabase = SaveLoadDatabase.LoadDatabaseShop(ShopDatabase);
        }
        #endregion

        #region ゲームの経過時間パラメータ
        public static int intGlobalTime;    //ゲーム内で処理請願させるための共通の値
        private static float fDeltaTime = 0f; //FPS算出用

        /// <summary>
        /// The integer divisions happen before FloorToInt, so the result is already whole. Example:
        /// intGlobalTime 3725 gives GetMinute 62, GetMM 2 (62 % 60) and GetHour 1.
        /// </summary>
        public static int GetMinute { get => Mathf.FloorToInt(intGlobalTime / 60); }
        public static int GetMM { get => Mathf.FloorToInt(intGlobalTime / 60) % 60; }
        public static int GetHour { get => Mathf.FloorToInt(intGlobalTime / 60 / 60); }
        
        /// <summary>
        /// FPSを算出するメソッド
        /// </summary>
        /// <returns>FPS整数</returns>
        public static int DrawFps()
        {
            int intFPS;
            // Exponential moving average: each call moves fDeltaTime 10% of the way toward the
            // latest unscaled frame time. Starting from 0 with 0.016 s frames, the first call
            // gives 0.0016 and 625 FPS, and later calls settle toward about 62. Unscaled time
            // ignores Time.timeScale, so slowing or stopping game time does not change the result.
            // The method must be called once per frame for the average to follow frame time.
            fDeltaTime += ((Time.unscaledDeltaTime) - fDeltaTime) * 0.1f;
            intFPS = Mathf.RoundToInt(1.0f / fDeltaTime);
            return intFPS;
        }
        #endregion

        #region ゲーム内で情報を保持するもの
        /// <summary>
        /// These counters are only stored here. EnemyCreater reads EnemyActiveCount to limit normal
        /// enemies and adds to MakeCounts for each pooled object.
        /// </summary>
        private static int intEnemyDestoroyCount = 0;       //消去した敵の個数
        private static int intBurretMakeCount = 0;          //プレイヤーのバレットを作成した回数
        private static int intBurretActiveCount = 0;        //今現在作成しているプレイヤーの弾数
        private static int intEnemyActiveteCount = 0;       //今現在作成している敵の数
        private static int intMakeCount = 0;                //エネミーを作成した数
        public static int EnemyDestoroyCount { get => intEnemyDestoroyCount; set => intEnemyDestoroyCount = value; }
        public static int BurretMakeCount { get => intBurretMakeCount; set => intBurretMakeCount = value; }
        public static int BurretActiveCount { get => intBurretActiveCount; set => intBurretActiveCount = value; }
        public static int EnemyActiveCount { get => intEnemyActiveteCount; set => intEnemyActiveteCount = value; }
        #endregion
        //プレーヤーゲームパラメータ
        public enum DIRECTION { NONE, DOWN, UP, RIGHT, LEFT };
        private static DIRECTION enmPlayerMoveHorizontal = DIRECTION.NONE;
        private static DIRECTION enmPlayerMoveVertical = DIRECTION.NONE;
        
        /// <summary>
        /// 水平方向の移動量をPLAYERに返す
        /// </summary>
        public static DIRECTION gPlayerMoveHorizontal { get => enmPlayerMoveHorizontal; set => enmPlayerMoveHorizontal = value; }
        /// <summary>
        /// 垂直方向の移動量をPLAYERに返す
        /// </summary>
        public static DIRECTION gPlayerMoveVertical { get => enmPlayerMoveVertical; set => enmPlayerMoveVertical = value; }

        //ゲーム全体系
        public enum GAME_STATE
        {
            TITLE,
            SAVE_LOAD,
            READY,
            GO,
            PAUSE,
            LV_UP,
            MENU,
            TREGER_GET,
            GAME_OVER,
            EVENT,
            STAGE_CLEAR,
            MSG_BOX,
            MAX
        }        
        /// <summary>
        /// The game state starts at GO, the only state in which WaitTime advances its frame count.
        /// </summary>
        public static GAME_STATE g_GameState = GAME_STATE.GO;    //ゲームの状態[GAME_STATE参照]
        public enum OBJ_STATE
        {
            NORMAL,
            DAMEGE,
            DEFAUTED,
            MAX
        }
        private static OBJ_STATE comPlayerState = OBJ_STATE.NORMAL;     //プレーヤーの状態をしているする変数
        /// <summary>
        /// プレーヤの現在の状態を返す
        /// </summary>
        public static OBJ_STATE gPlayerState
        {
            get
            {
                return comPlayerState;
            }

            set
            {
                comPlayerState = value;
            }
        }

        private static int intProgressStage = 0; //プレイヤーの進捗段階[0:FORCE_STG/1:ブラックフォレスト/2:デーーモン]
        private static int intProgressSamonStage = 0; //プレイヤーの召喚攻略段階[0:FORCE_STG/1:ブラックフォレスト/2:デーーモン]

        private static bool isBossTalk = false;                 //雑談フラグ[true:ON/false:OFF]
        public enum INITIATIVE { PAD_KEY_BOAD, MOUSE ,ETC};
        public enum SELECT_AMURET { CURE, FIRE, ICE, MAX };
        public enum SELECT_SAMON { GOBLIN, OGRE, TENTACLE, DRAGON, MAX };


        
        #region プロパティ
        public static SELECT_AMURET EquipAmuret { get => enmEquipAmuret; set => enmEquipAmuret = value; }
        public static SELECT_SAMON EquipSamon { get => enmEquipSamon; set => enmEquipSamon = value; }

        public static int ProgressSamonStage { get => intProgressSamonStage; set => intProgressSamonStage = value; }
        public static int ProgressStage { get => intProgressStage; set => intProgressStage = value; }
        public static int Zanki3D { get => intZanki3D; set => intZanki3D = value; }
        public static int NowShoot3D { get => intNowShoot3D; set => intNowShoot3D = value; }
        /// <summary>
        /// These properties read fields declared further down; static field initializers still run
        /// before any access, so each volume starts at 0.8.
        /// </summary>
        public static float BGM_Volume { get => fBgmVolume; set => fBgmVolume = value; }
        public static float SE_Volume { get => fSeVolume; set => fSeVolume = value; }
        public static float BGS_Volume { get => fBgsVolume; set => fBgsVolume = value; }
        public static float VOICE_Volume { get => fVoiceVolume; set => fVoiceVolume = value; }
        public static bool BossTalk { get => isBossTalk; set => isBossTalk = value; }
        public static INITIATIVE Initiative { get => enmInitiative; set => enmInitiative = value; }        
        #endregion

        private static float fBgmVolume = 0.8f;     //BGM全体の音量
        private static float fSeVolume = 0.8f;      //SE全体の音量
        private static float fBgsVolume = 0.8f;     //BGS全体の音量
        private static float fVoiceVolume = 0.8f;   //VOICE全体の音量

        #region ゲームサウンドセッティング
        /// <summary>
        /// MakeCounts counts pooled enemy objects; EnemyCreater adds one for each object it
        /// instantiates in Start.
        /// </summary>
        public static int MakeCounts { get => intMakeCount; set => intMakeCount = value; }

        /// <summary>
        /// 無音再生用空データのパス
        /// </summary>
        public static AudioClip NoSeFile { get => Resources.Load<AudioClip>(RESOURCE_SE_DIR + "無音"); }

        #endregion

        #endregion

        #region ゲーム画面でのデバッグ用関数

        /// <summary>
        /// ウェイトランのコルーチン
        /// 指定したウェイトがたった後に動き始める
        /// </summary>
        public static IEnumerator WaitTime(int intWaitTime)
        {
            // Counts only frames spent in GAME_STATE.GO. In any other state the decrement cancels
            // the loop's increment, so the count holds still. Example: WaitTime(60) with 10 non-GO
            // frames in between ends after 70 frames. A wait of 0 or less ends at once without
            // yielding.
            for (int intCnt = 0; intCnt < intWaitTime; intCnt++)
            {
                if (g_GameState != GAME_STATE.GO)
                {
                    intCnt--;
                }
                yield return null;
            }
        }

        /// <summary>
        /// ストップしないウェイトランのコルーチン
        /// 指定したウェイトが経ったあとにプログラムを実行する
        /// </summary>
        public static IEnumerator WaitTimeStateNonStop(int intWaitTime)
        {
            // Yields once per frame for intWaitTime frames, whatever g_GameState is.
            for (int intCnt = 0; intCnt < intWaitTime; intCnt++)
            {
                yield return null;
            }
        }        
        #endregion

        #region ゲーム画面でUIを作成する
        /// <summary>
        /// ゲームオーバーのUIプレファブを生成する関数
        /// </summary>
        public static GameObject UI_GameOverMake()
        {
            // If the prefab path does not resolve, Resources.Load returns null and Instantiate
            // throws.
            GameObject preObj = Instantiate(Resources.Load<GameObject>(RESOURCE_GAME_OVER));
            // SetParent keeps the world position by default, so the next line resets localPosition
            // to place the panel at the Canvas origin.
            preObj.transform.SetParent(Common.SerchCanvas());
            preObj.transform.localPosition = Vector3.zero;
            return preObj;
        }
        /// <summary>
        /// メッセージボックスのプレファブを作る関数（ボタンが１間の汎用タイプ）
        /// </summary>
        /// <returns></returns>
        public static GameObject MessageBoxOneBtn()
        {
            // Message boxes are created without a parent or position; the caller decides where
            // they go.
            GameObject preObj = Instantiate(Resources.Load<GameObject>(RESOURCE_MSG_BOX_ONE_BUTTON));
            return preObj;
        }
        /// <summary>
        /// メッセージボックスのプレファブを作る関数（ボタンが２間の汎用タイプ）
        /// </summary>
        /// <returns></returns>
        public static GameObject MessageBox()
        {
            GameObject preObj = Instantiate(Resources.Load<GameObject>(RESOURCE_MSG_BOX));
            return preObj;
        }

        /// <summary>
        /// ボス討伐時の効果音を読む
        /// </summary>
        /// <returns></returns>
        public static AudioClip BossFinishSeLoad()
        {
            // Each SE loader calls Resources.Load again and returns null if no AudioClip exists at
            // its path.
            return Resources.Load<AudioClip>(RESOURCE_SE_BOSS_FINISH);
        }

        /// <summary>
        /// メニューインのSEをResoueseから読み込みするメソッド
        /// </summary>
        /// <returns></returns>
        public static AudioClip MenuInSeLoad()
        {
            return Resources.Load<AudioClip>(RESOURCE_SE_MENU_IN);
        }
        /// <summary>
        /// 装着SEを読む
        /// </summary>
        /// <returns></returns>
        public static AudioClip EquipSeLoad()
        {
            return Resources.Load<AudioClip>(RESOURCE_SE_EQUIP);
        }
        /// <summary>
        /// 小さな選択音を読む
        /// </summary>
        /// <returns></returns>
        public static AudioClip MiniSelectSeLoad()
        {
            return Resources.Load<AudioClip>(RESOURCE_SE_MINI_SELECT);
        }



        public static AudioClip ShopSeLoad()
        {
            return Resources.Load<AudioClip>(RESOURCE_SHOP_BUY);
        }
        public static AudioClip DamegeSeLoad()
        {
            return Resources.Load<AudioClip>(RESOURCE_ENEMY_HIT);
        }
        public static GameObject DamegeEffectLoad()
        {
            // Returns a new instance on every call rather than the loaded prefab.
            return Instantiate(Resources.Load<GameObject>(RESOURCE_DAMEGE_EFFECT));
        }
        public static AudioClip BuzzerSeLoad()
        {
            return Resources.Load<AudioClip>(RESOURCE_SE_GENRAL_BUZZER);
        }
        public static AudioClip ConfirmSeLoad()
        {
            return Resources.Load<AudioClip>(RESOURCE_SE_GENRAL_CONFIRM);
        }
        public static AudioClip SelectSeLoad()
        {
            return Resources.Load<AudioClip>(RESOURCE_SE_GENRAL_SELECT);
        }
        public static AudioClip CancelSeLoad()
        {
            return Resources.Load<AudioClip>(RESOURCE_SE_GENRAL_CANCEL);
        }

        /// <summary>
        /// ステージクリアのプレファブを作成する関数
        /// </summary>
        public static GameObject UI_StageClearMake()
        {
            // Unlike the other Canvas helpers, this one does not reset localPosition after
            // SetParent, so the object keeps its world position from instantiation.
            GameObject preObj = Instantiate(Resources.Load<GameObject>(RESOURCE_STAGE_CLEAR));
            preObj.transform.SetParent(Common.SerchCanvas());
            return preObj;
        }

        /// <summary>
        /// ゲームクリアのUIプレファブを生成する関数
        /// </summary>
        public static GameObject UI_ClearMake(float fYOffset = 0.0f)
        {
            // fYOffset moves the panel vertically in Canvas space; for example, 100 places it at
            // (0, 100, 0).
            GameObject preObj = Instantiate(Resources.Load<GameObject>(RESOURCE_CLEAR));
            preObj.transform.SetParent(Common.SerchCanvas());
            preObj.transform.localPosition = new Vector3(0.0f, fYOffset, 0.0f);
            return preObj;
        }
        /// <summary>
        /// フラッシュのUIプレファブを生成する関数
        /// </summary>
        public static GameObject UI_FlashMake()
        {
            GameObject preObj = Instantiate(Resources.Load<GameObject>(RESOURCE_FLASH));
            preObj.transform.SetParent(Common.SerchCanvas());
            preObj.transform.localPosition = Vector3.zero;
            return preObj;
        }
        /// <summary>
        /// フェードインUIプレファブを生成する関数
        /// 次の画面に行くときのフェード
        /// </summary>
        public static void UI_FadeInMake(Color col)
        {
            GameObject preObj = Instantiate(Resources.Load<GameObject>(RESOURCE_FADE_IN));
            // The prefab must carry UI_SceneFade, or GetComponent returns null and SetFade throws.
            preObj.GetComponent<UI_SceneFade>().SetFade(col);
        }
        public static void UI_FadeInMake()
        {
            // This overload never calls SetFade, so the fade uses whatever the prefab's
            // UI_SceneFade already has.
            GameObject preObj = Instantiate(Resources.Load<GameObject>(RESOURCE_FADE_IN));
        }
        /// <summary>
        /// フェードアウトUIプレファブを生成する関数
        /// ゲーム画面に移行するときのフェード
        /// </summary>
        public static void UI_FadeOutMake(Color col)
        {
            GameObject preObj = Instantiate(Resources.Load<GameObject>(RESOURCE_FADE_OUT));
            preObj.GetComponent<UI_SceneFade>().SetFade(col);
        }
        public static void UI_FadeOutMake()
        {
            GameObject preObj = Instantiate(Resources.Load<GameObject>(RESOURCE_FADE_OUT));
            // The parameterless fade-out passes Color.black explicitly.
            preObj.GetComponent<UI_SceneFade>().SetFade(Color.black);
        }

        public static Transform SerchCanvas()
        {
            // GameObject.Find looks up an active object by name on every call. If no active object
            // is named "Canvas", it returns null and reading transform throws, which every helper
            // that parents to the canvas passes on.
            return GameObject.Find("Canvas").transform;
        }
        
        #endregion

        #region コルーチン
        #endregion
    }
}
