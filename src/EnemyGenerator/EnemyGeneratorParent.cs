/*
 * Drives enemy spawning for a stage through four child ObjPoolGenerator components, taken in child
 * order as left, right, top and bottom. Each frame it may spawn a large enemy from a random side.
 * On each new value of Common.gTime it shifts a four-slot stack of enemy IDs and, on a longer
 * interval, shortens the spawn delay it pushes to every generator. Once the minute count reaches
 * the boss time, or the debug boss flag is set, it spawns the boss from a random side a single
 * time and hooks the boss gauge to it.
 */
using Assets.script.UI;
using System.Collections.Generic;
using UnityEngine;


namespace Assets.script.EnemyGenerator
{
    public class EnemyGeneratorParent : MonoBehaviour
    {
        /// <summary>
        /// 生成間隔の減少量
        /// </summary>
        private const int DEC_DELAY = 5;

        /// <summary>
        /// 生成すべきエネミー情報
        /// </summary>
        [SerializeField, Tooltip("このステージに登場する敵")]
        List<Common.CHARACTER_ID> lstEnId = new List<Common.CHARACTER_ID>();


        /*---ボス関連は必要なところだけ記入---*/

        /// <summary>
        /// ボス登場するまでの時間（分/です）
        /// </summary>
        [SerializeField, Tooltip("ボス登場時間(分)")]
        private int intBossEncountTime = 10;

        /// <summary>
        /// 敵生成仕切り直し時間インターバル
        /// </summary>
        [SerializeField, Tooltip("完全エネミー切り替わり(分)")]
        private int intEnemyChangeSpn = 2;

        /// <summary>
        /// 敵能力値アップ数値
        /// </summary>
        [SerializeField , Tooltip("敵能力値アップ数値")]
        private int intUpGreadRate = 1;

        /// <summary>
        /// 敵生成間隔（１／６０fなのは気にしない）
        /// </summary>
        [SerializeField, Tooltip("敵生成間隔初期値(フレーム)")]
        private int intEnemyMakeTimeDelay = 60;

        /// <summary>
        /// 私だけ使う変数
        /// </summary>

        int intRargeEnemyDelay = 0;     //大型エネミー生成感覚
        /// <summary>
        /// Seconds between stack shifts, set in Start as intEnemyChangeSpn * 60 / 4; with the
        /// default of 2 this is 30.
        /// </summary>
        int intChangeDelay;                     //生成敵変更間隔
        /// <summary>
        /// Seconds between spawn-delay cuts, intEnemyChangeSpn * 60; 120 with the default.
        /// </summary>
        int intMakeSpeedChangeTime;             //生成速度変更間隔





        /// <summary>
        /// Index into lstEnId of the ID pushed on the next shift. It starts at 1 because Awake
        /// fills every slot with lstEnId[0], and it is clamped to the last list index.
        /// </summary>
        int intStackInPushId = 1;           //スタックにプッシュしていくＩＤ
                                            //１はデフォルト

        private Common.CHARACTER_ID[] tblEnemyStack = new Common.CHARACTER_ID[4];
        //私が生成しない方向
        int intStackIndex;

        /// <summary>
        /// Filled in Start from the first four children, so the child order in the hierarchy must
        /// match INDEX_GENERETOR.
        /// </summary>
        ObjPoolGenerator[] tblGenerator = new ObjPoolGenerator[(int)INDEX_GENERETOR.MAX];

        /// <summary>
        /// Starts at -1 so that the first non-zero time value seen is handled.
        /// </summary>
        int oldSec = -1;

        /// <summary>
        /// Serves both as the index into tblGenerator and as the range for random side picks; MAX
        /// is the count, 4.
        /// </summary>
        enum INDEX_GENERETOR
        {
            LEFT,
            RIGHT,
            TOP,
            BOTTOM,

            MAX,
        }

        /// <summary>
        /// ボス関連
        /// </summary>
        [Header("---ボス設定---")]
        [SerializeField, Tooltip("このステージに登場するボスオブジェクト(こいつはスポーンで行う)（nullの場合はその時間になったら即クリア）")]
        private GameObject objBossEnemy;

        [SerializeField, Tooltip("ボス体力ゲージオブジェクト")]
        private GameObject objBossGage;

        [SerializeField, Tooltip("ボス名" )]
        private string strBossName = "";

        /// <summary>
        /// いちおう
        /// </summary>
        bool isMakeBoss = false;





        private void Awake()
        {
            // lstEnId needs at least one entry, since every slot is seeded with lstEnId[0].
            for (int intCnt = 0; intCnt < tblEnemyStack.Length; intCnt++)
            {
                //スタックの初期設定
                tblEnemyStack[intCnt] = lstEnId[0];

                Debug.Log("初期化>" + tblEnemyStack[intCnt].ToString());
            }
        }
        void Start()
        {
            for (int intCnt = 0; intCnt < (int)INDEX_GENERETOR.MAX; intCnt++)
            {
                tblGenerator[intCnt] = transform.GetChild(intCnt).transform.GetComponent<ObjPoolGenerator>();
                tblGenerator[intCnt].SetEnemyMakeTime = this.intEnemyMakeTimeDelay;
            }

            // With intEnemyChangeSpn 2, the large-enemy interval is 2*60/(4/2)=60, the stack shift
            // is 120/4=30 and the delay cut is 120. intEnemyChangeSpn must not be 0, because these
            // values are later used as divisors with %.
            intRargeEnemyDelay = intEnemyChangeSpn * 60 / (tblEnemyStack.Length / 2);
            intChangeDelay = intEnemyChangeSpn * 60 / tblEnemyStack.Length;
            intMakeSpeedChangeTime = intEnemyChangeSpn * 60;

        }

        // Update is called once per frame
        void Update()
        {
            //大型エネミー発生
            LargeEnemyMakeProc();


            //一定時間でスポーン敵のスタックを切り替える
            EnemyListInTime();


            //ステージボスのスポーン
            StageBossMake();

        }


        void EnemyListInTime()
        {
            int intSec = Common.gTime;


            //比較できないルートへの配慮
            if (intSec == 0)
                return;

            // gTime keeps the same value over many frames, so this guard makes the shift and speed
            // checks run once per distinct value.
            if (this.oldSec != intSec)
            {



                // Runs every intChangeDelay seconds, for example at 30, 60 and 90 with the
                // defaults.
                if (intSec % intChangeDelay == 0)
                {
                    //井もリストの変更
                    EnemyMakeStackChange();

                }

                // Called on each new time value; the method does its own modulo check.
                EnemyMakeSpeedChange(intSec);

                oldSec = intSec;
            }
        }

        /// <summary>
        /// 生成状況スタック変更
        /// </summary>
        void EnemyMakeStackChange()
        {
            // This counter decides when the pushed ID advances, which happens on every fourth
            // shift. With lstEnId [A,B,C] and the stack at [A,A,A,A], shifts give [B,A,A,A],
            // [B,B,A,A] and [B,B,B,A]. The counter then wraps and C is pushed, giving [C,B,B,B].
            intStackIndex++;
            
            //場所指定管理のため階層が上がるときにリセット掛ける
            if(this.intStackIndex % tblEnemyStack.Length == 0)
            {
                this.intStackInPushId ++;
                this.intStackIndex = 0;
            }

            // Walks from the end toward the start so each slot is copied into the next before
            // being overwritten. The last slot's old value is dropped and slot 0 is refilled
            // below.
            for (int intCnt = tblEnemyStack.Length - 1; intCnt >= 0; intCnt--)
            {
                //配列退避
                Common.CHARACTER_ID enemySave = tblEnemyStack[intCnt];

                //配列IDを最大値より下にして進める
                if (intCnt < tblEnemyStack.Length - 1)
                {
                    //現在位置から指定点
                    tblEnemyStack[intCnt + 1] = enemySave;
                    

                }

            }

            //スタック範囲チェック
            if ( this.intStackInPushId > this.lstEnId.Count - 1)
            {
                // Once the list is used up, the last ID keeps being pushed; with a single entry
                // this clamps to index 0.
                this.intStackInPushId = this.lstEnId.Count - 1;
            }

            //リストでプッシュする敵を指定
            tblEnemyStack[0] = this.lstEnId[this.intStackInPushId];


        }

        
        void EnemyMakeSpeedChange(int intSec)
        {
            // Every intMakeSpeedChangeTime seconds the delay drops by DEC_DELAY, giving 60, 55, 50
            // and so on with the defaults.
            if (intSec % intMakeSpeedChangeTime == 0)
            {
                //intEnemyMakeTimeDelayを5減らすふたつ同時できないように初期化で掛けていない変数使用
                intEnemyMakeTimeDelay -= DEC_DELAY;

                ChangeEnemyMakeTime(this.intEnemyMakeTimeDelay);
            }
        }

        /// <summary>
        /// Set after a large enemy spawns so that the gTime check, which stays true on every frame
        /// with that time value, does not spawn again. StopWait clears it.
        /// </summary>
        bool MakeStop = false;
        void LargeEnemyMakeProc()
        {
            //一定時間ごとに大型エネミーを増やす
            if (Common.GetMinute < intBossEncountTime && Common.GetMinute > 0 && MakeStop == false)
            {
                // Large enemies spawn only after the first minute and before the boss minute.
                // Integer Random.Range excludes its max, so eMkType is one of the four sides.
                if (Common.gTime % intRargeEnemyDelay == 0)
                {
                    INDEX_GENERETOR eMkType = (INDEX_GENERETOR) Random.Range(0 , (int) INDEX_GENERETOR.MAX);
                    switch (eMkType)
                    {
                        case INDEX_GENERETOR.LEFT:
                            tblGenerator[(int)eMkType].LargeEnemyHorizontalMake();
                            break;
                        case INDEX_GENERETOR.RIGHT:
                            tblGenerator[(int) eMkType].LargeEnemyHorizontalMake();
                            break;
                        case INDEX_GENERETOR.TOP:
                            tblGenerator[(int) eMkType].LargeEnemyVirticalMake();
                            break;
                        case INDEX_GENERETOR.BOTTOM:
                            tblGenerator[(int) eMkType].LargeEnemyVirticalMake();
                            break;
                        default:
                            break;
                    }
                    MakeStop = true;
                    // Invoke calls StopWait by name after 10 seconds, which allows spawns again;
                    // the string must match the method name.
                    Invoke("StopWait" , 10.0f);

                }
            }
        }

        void StopWait()
        {
            Debug.Log("生成停止解除");
            MakeStop = false;
        }


        /// <summary>
        /// ステージ毎のボスのスポーン
        /// </summary>
        void StageBossMake()
        {
            //ボス出現フラグがfalseのとき
            if (isMakeBoss == false)
            {
                Debug.Log("EncountMM>" + Common.GetMinute + " intBossEncountTime>" + intBossEncountTime);
                //現在時刻がボス出現時刻を超えた時（あるいはボスコンスト突入）
                if (Common.GetMinute >= intBossEncountTime || Debugtest.isConstBoss)
                {
                    //ボスオブジェクト
                    GameObject objBoss = null;

                    Debug.Log("ボス敵生成>" + Common.GetMinute);

                    //座標をランダム（左、右、上、下からにする）
                    INDEX_GENERETOR eMkType = (INDEX_GENERETOR) Random.Range(0 , (int) INDEX_GENERETOR.MAX);
                    // Left and right use the horizontal spawn, top and bottom the vertical one.
                    // isMakeBoss is set below even when no boss object comes back, so this block
                    // runs at most once.
                    switch (eMkType)
                    {
                        case INDEX_GENERETOR.LEFT:
                            //ボス敵オブジェクト生成
                            objBoss = tblGenerator[(int) eMkType].BossEnemyHorizontalMake(objBossEnemy);
                            break;
                        case INDEX_GENERETOR.RIGHT:
                            objBoss = tblGenerator[(int) eMkType].BossEnemyHorizontalMake(objBossEnemy);
                            break;
                        case INDEX_GENERETOR.TOP:
                            objBoss = tblGenerator[(int) eMkType].BossEnemyVirticalMake(objBossEnemy);
                            break;
                        case INDEX_GENERETOR.BOTTOM:
                            objBoss = tblGenerator[(int) eMkType].BossEnemyVirticalMake(objBossEnemy);
                            break;
                        default:
                            break;
                    }


                    //nullチェック
                    if (objBoss != null)
                    {
                        //中にあったのをUIにもってくる作業
                        //UIプレファブにセット
                        objBossGage.SetActive(true);
                        //ゲージ描画有効化
                        objBossGage.GetComponent<UI_BossGageSetting>().BossGageInfoSet(objBoss , strBossName);

                    }

                    //フラグ更新
                    isMakeBoss = true;
                }
               
            }
        }



        /// <summary>
        /// GET　生成ステータス
        /// </summary>
        public Common.CHARACTER_ID[] GetEnemyStack
        {
            // Returns the same array instance this generator keeps shifting, so holders see later
            // changes.
            get { return tblEnemyStack; }
        }


        /// <summary>
        /// 強化値
        /// </summary>
        public int GetUpGreadRate { get { return intUpGreadRate; } }

        /// <summary>
        /// リミット獲得
        /// </summary>
        public int GetLimit { get 
            {
                // Returns -1 when a boss prefab is assigned; otherwise the boss minute is returned
                // as the limit.
                if (objBossEnemy != null)
                    //ボスあり
                    return -1;

                

                return intBossEncountTime;
            } 
        }

        #region 生成速度毎のエネミーセット


        /// <summary>
        /// エネミー生成速度変更
        /// </summary>
        /// <param name="intEnemyMakeTime"></param>
        void ChangeEnemyMakeTime(int intSetDelay)
        {
            for (int intCnt = 0; intCnt < (int)INDEX_GENERETOR.MAX; intCnt++)
            {
                // The applied delay is floored at 10 while the field keeps falling. With the
                // defaults, the cut at 1200 seconds gives 10; the next cut gives a field value of
                // 5 but still applies 10.
                if (intSetDelay < 10)
                    intSetDelay = 10;

                tblGenerator[intCnt].SetEnemyMakeTime = intSetDelay;

            }
        }
#endregion






    }

}
