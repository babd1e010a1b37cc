/*
 * Acts as one edge spawner around the player. While the game state is GO, it repeatedly takes an
 * inactive enemy from the EnemyCreater pool, gives it a random id from the parent
 * EnemyGeneratorParent's stack plus that parent's upgrade rate, places it at a random point along
 * the spawner's long side and activates it. Which spawners fire depends on the player's movement
 * read from Common: only the side the player heads toward, or every side while the player stands
 * still. Public methods place pooled large enemies and instantiate boss prefabs with the same
 * random placement.
 */
using Assets.script.EnemyGenerator;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace Assets.script
{
    public class ObjPoolGenerator : MonoBehaviour
    {
        #region エディタ上で設定するデータ

        /// <summary>
        /// Pool source; a null result from it skips that spawn.
        /// </summary>
        [SerializeField, Tooltip("エネミークリエイターにアタッチ")]
        private Assets.EnemyGenerator.EnemyCreater insEnemyCreater;

        /// <summary>
        /// RIGHT and LEFT spawners spread enemies along z at a fixed x, and UP and DOWN ones spread
        /// them along x at a fixed z.
        /// </summary>
        [SerializeField, Tooltip("ジェネレーターポジション")]
        private Common.DIRECTION enmGeneretorPos;

        #endregion

        #region メンバー

        private Common.DIRECTION enumInitGeneretorPos;
        #endregion

        #region クラス
        /// <summary>
        /// ジェネレーター追加モード
        /// </summary>
        private enum GENERATOR_TYPE
        {
            STOP = 0,
            X_FIX_TYPE = 1,
            Z_FIX_TYPE = 2
        }
        #endregion

        #region プライベートメンバー

        //大型敵、ボス敵ジェネレーター
        private EnemyGeneratorParent insLargeEnemyBossEnemyGenerator;

        private List<GameObject> obj = new List<GameObject>();

        /// <summary>
        /// Passed to Common.WaitTime after each normal spawn; it starts at 40 and can be changed
        /// through SetEnemyMakeTime.
        /// </summary>
        private int intEnemyMakeDelayTime = 40;

        /// <summary>
        /// Set false on each physics step while any collider stays inside the trigger, and true
        /// when any collider leaves. With two overlapping colliders, one leaving sets it true until
        /// the next stay callback.
        /// </summary>
        private bool isLimit; //フィールド外にいるかどうか
        #endregion

        #region パブリック・プロパティ

        /// <summary>
        /// 画面内に居るかどうかを返すメンバー
        /// </summary>
        public bool GetLimitFlg { get { return isLimit; } }

        /// <summary>
        /// エネミー生成の待ち時間（秒）を設定
        /// </summary>
        public int SetEnemyMakeTime { set { intEnemyMakeDelayTime = value; } }

        #endregion

        #region Unity標準メソッド
        /// <summary>
        /// Unity標準のメソッドの１つ
        /// ゲームオブジェクトがアクティブになった後にフレーム更新前に呼び出される
        /// </summary>
        void Start()
        {
            //エネミージェネレーターにアタッチしているエネミージェネレーターをゲットする。
            insLargeEnemyBossEnemyGenerator = this.transform.parent.GetComponent<EnemyGeneratorParent>();

            // The parent must carry EnemyGeneratorParent, fetched just above; every spawn reads
            // its enemy stack and upgrade rate.
            enumInitGeneretorPos = enmGeneretorPos;

            //オブジェクトを生成するコルーチン
            StartCoroutine(GeneratoObj());

        }

        /// <summary>
        /// Unity標準のメソッドの１つ
        /// フレーム更新
        /// </summary>
        void Update()
        {

        }
        #endregion

        #region プライベートメソッド

        /// <summary>
        /// オブジェクトを無限に生成するコルーチン
        /// </summary>
        private IEnumerator GeneratoObj()
        {
            // Runs for the life of the coroutine; Unity stops it when this object is disabled or
            // destroyed.
            while (true)
            {
                if (Common.g_GameState == Common.GAME_STATE.GO)
                {
                    EnemySet();
                    // The wait follows the spawn, so consecutive spawns during GO are one delay
                    // apart.
                    yield return Common.WaitTime(intEnemyMakeDelayTime);
                }             
                else
                {
                    // Outside GO the loop yields a single frame and rechecks, so spawning resumes
                    // on the first GO frame without a pending wait.
                    yield return null;
                }
            }
        }

        /// <summary>
        /// フィールド外にいるかどうかを判定
        /// </summary>
        /// <param name="other"></param>
        private void OnTriggerStay(Collider other)
        {
            isLimit = false;
            //オブジェクト生成可能
        }

        /// <summary>
        /// フィールドの外にいるかどうかを判定
        /// </summary>
        /// <param name="other"></param>
        private void OnTriggerExit(Collider other)
        {
            isLimit = true;

            //オブジェクト生成不可
        }

        /// <summary>
        /// エネミー呼び出し判定
        /// </summary>
        private void EnemySet()
        {
            //プレイヤーの周りの生成機に対して行う処理
            //プレイヤーの進行方向にいる生成機のみ呼び出すようにする
            if (Common.gPlayerMoveHorizontal != Common.DIRECTION.NONE || Common.gPlayerMoveVertical != Common.DIRECTION.NONE)
            {

                //走行方向の制限を与えるための処理
                //走行方向を見て生成機を制御する
                switch (Common.gPlayerMoveHorizontal)
                {
                    //右へ進む
                    case Common.DIRECTION.RIGHT:
                        // A RIGHT spawner makes an enemy only when the player moves right. The
                        // vertical switch below is checked on its own, so moving right and up
                        // fires both the RIGHT and the UP spawner. Each spawner has one position,
                        // so it makes at most one enemy per tick.
                        if (enmGeneretorPos == Common.DIRECTION.RIGHT)
                        {
                            //右側で水平方向の生成関数を呼び出しに行く
                            HorizontalMake();
                        }
                        break;
                    //左へ進む
                    case Common.DIRECTION.LEFT:
                        if (enmGeneretorPos == Common.DIRECTION.LEFT)
                        {
                            //左側で水平方向の生成関数を呼び出しに行く
                            HorizontalMake();
                        }
                        break;
                }

                //垂直方向へのプレイヤーの進行方向判定
                switch (Common.gPlayerMoveVertical)
                {
                    //上へ進む
                    case Common.DIRECTION.UP:
                        // Moving down with this spawner at UP does nothing here; only when both
                        // directions are NONE does AllRengeMake let each spawner fire by its own
                        // side.
                        if(enmGeneretorPos == Common.DIRECTION.UP)
                        {
                            //上側で垂直方向の生成関数を呼び出しに行く
                            VarticalMake();
                        }
                        break;

                    //下へ進む
                    case Common.DIRECTION.DOWN:
                        if (enmGeneretorPos == Common.DIRECTION.DOWN)
                        {
                            //下側で垂直方向の生成関数を呼び出しに行く
                            VarticalMake();
                        }
                        break;
                }
            }
            //静止している場合
            else
            {
                //全方向生成
                AllRengeMake();
            }
        }

        /// <summary>
        /// 垂直方向に移動する時に起動して簡単なエネミーを生成する処理
        /// </summary>
        private void VarticalMake()
        {
            //垂直方向の起動処理を呼び出す
            NormalEnemyVirticalMake();
        }

        /// <summary>
        /// 水平方向に移動する時に起動して簡単なエネミーを生成する処理
        /// </summary>
        private void HorizontalMake()
        {
            //水平方向の起動処理を呼び出す
            NormalEnemyHorizontalMake();
        }

        /// <summary>
        /// ランダムな座標を生成して返す
        /// 横に広がる生成機用
        /// </summary>
        /// <param name="fMakeObjYPos"></param>
        Vector3 RandomPosition_HorizontalFixPtn(float fMakeObjYPos)
        {
            //ランダムな座標を生成して返す
            return new Vector3
            (
                //縦方向の幅はそのまま
                this.transform.position.x,

                // Y座標は外部から指定
                fMakeObjYPos,

                //横幅をランダムに飛ばすように指定
                Random.Range(this.transform.position.z - (this.transform.localScale.z / 2), this.transform.position.z + (this.transform.localScale.z / 2))
            );
        }

        /// <summary>
        /// ランダムな座標を生成して返す
        /// 縦に広がる生成機用
        /// </summary>
        /// <param name="fMakeObjYPos"></param>
        Vector3 RandomPosition_VarticalFixPtn(float fMakeObjYPos)
        {
            //ランダムな座標を生成して返す
            return new Vector3
            (
                //縦方向の幅をランダムに飛ばすように指定
                Random.Range(this.transform.position.x - (this.transform.localScale.x / 2), this.transform.position.x + (this.transform.localScale.x / 2)),

                // Y座標は外部から指定
                fMakeObjYPos,

                //横幅をそのまま
                this.transform.position.z
            );
        }

        /// <summary>
        /// プレイヤーが静止している場合の・・処理
        /// </summary>
        private void AllRengeMake()
        {
           //横幅が長い生成機なら
            if (enmGeneretorPos == Common.DIRECTION.RIGHT || enmGeneretorPos == Common.DIRECTION.LEFT)
            {

                //水平方向生成処理を呼び出し
                HorizontalMake();
            }

            //縦幅が長い生成機なら
            if (enmGeneretorPos == Common.DIRECTION.UP || enmGeneretorPos == Common.DIRECTION.DOWN)
            {
                //垂直方向生成機の呼び出し処理
                VarticalMake();
            }
        }

        /// <summary>
        /// エネミー（預言者を除く総称）の簡単な生成関数の横方向用メソッド
        /// </summary>
        private void NormalEnemyHorizontalMake()
        {
            //非アクティブのオブジェクトを呼び出す
            GameObject newObj = insEnemyCreater.EnemyTransfar();

            // A null from the pool means nothing is spawned this tick; the next try comes after
            // the delay.
            if (newObj != null)
            {
                // Random.Range with ints excludes the upper bound, so a stack of 4 yields an index
                // from 0 to 3; an empty stack gives 0, and the index below throws.
                int MakeEnemyID = Random.Range(0, insLargeEnemyBossEnemyGenerator.GetEnemyStack.Length);
                Enemy_Character.Enemy insEnemyData = newObj.transform.GetComponent<Enemy_Character.Enemy>();
                insEnemyData.setCharId = insLargeEnemyBossEnemyGenerator.GetEnemyStack[MakeEnemyID];

                Debug.Log("生成元>" + insLargeEnemyBossEnemyGenerator.GetEnemyStack[MakeEnemyID]);
                insEnemyData.SetUpGredeRate = insLargeEnemyBossEnemyGenerator.GetUpGreadRate;
                // Keeps the pooled object's y, sets x to the spawner's x and picks z within half
                // the spawner's z scale each way; for example, z 10 and a scale of 4 give 8 to 12.
                newObj.transform.position = RandomPosition_HorizontalFixPtn(newObj.transform.position.y);
                // Activation comes last, so the enemy is configured before it becomes active.
                newObj.SetActive(true);
            }

        }

        /// <summary>
        /// エネミーの簡単な生成関数の縦方向用メソッド
        /// </summary>
        private void NormalEnemyVirticalMake()
        {
            //非アクティブのオブジェクトを呼び出す
            GameObject newObj = insEnemyCreater.EnemyTransfar();

            // Same flow as the horizontal spawn, with the vertical placement below.
            if (newObj != null)
            { 
                int MakeEnemyID = Random.Range(0, insLargeEnemyBossEnemyGenerator.GetEnemyStack.Length);
                Enemy_Character.Enemy insEnemyData = newObj.transform.GetComponent<Enemy_Character.Enemy>();
                insEnemyData.setCharId = insLargeEnemyBossEnemyGenerator.GetEnemyStack[MakeEnemyID];
                insEnemyData.SetUpGredeRate = insLargeEnemyBossEnemyGenerator.GetUpGreadRate;
                // Mirror of the horizontal case: x is picked within half the spawner's x scale
                // each way, and z stays at the spawner's z.
                newObj.transform.position = RandomPosition_VarticalFixPtn(newObj.transform.position.y);
                newObj.SetActive(true);
            }
        }

        /// <summary>
        /// 大型エネミー（預言者を除く総称）の簡単な生成関数の横方向用メソッド
        /// </summary>
        public void LargeEnemyHorizontalMake()
        {
            //非アクティブのオブジェクトを呼び出す
            GameObject newObj = insEnemyCreater.LargeEnemyTransfar();

            // A null from LargeEnemyTransfar leaves the method without effect.
            if (newObj != null)
            {
                Enemy_Character.LargeEnemy insEnemyData = newObj.transform.GetComponent<Enemy_Character.LargeEnemy>();
                // Large enemies always take entry 3 of the stack, so the stack needs at least 4
                // entries.
                insEnemyData.setCharId = insLargeEnemyBossEnemyGenerator.GetEnemyStack[3];
                insEnemyData.SetUpGredeRate = insLargeEnemyBossEnemyGenerator.GetUpGreadRate;
                newObj.transform.position = RandomPosition_HorizontalFixPtn(newObj.transform.position.y);
                newObj.SetActive(true);
            }

        }

        /// <summary>
        /// 大型エネミー（預言者を除く総称）の簡単な生成関数の縦方向用メソッド
        /// </summary>
        public void LargeEnemyVirticalMake()
        {
            //非アクティブのオブジェクトを呼び出す
            GameObject newObj = insEnemyCreater.LargeEnemyTransfar();

            if (newObj != null)
            {
                Enemy_Character.LargeEnemy insEnemyData = newObj.transform.GetComponent<Enemy_Character.LargeEnemy>();
                insEnemyData.setCharId = insLargeEnemyBossEnemyGenerator.GetEnemyStack[3];
                insEnemyData.SetUpGredeRate = insLargeEnemyBossEnemyGenerator.GetUpGreadRate;
                newObj.transform.position = RandomPosition_VarticalFixPtn(newObj.transform.position.y);
                newObj.SetActive(true);
            }
        }

        /// <summary>
        /// ボスエネミーのプレハブを引数に取り生成する横方向用メソッド処理
        /// </summary>
        /// <param name="objPreBoss"></param>
        public GameObject BossEnemyHorizontalMake(GameObject objPreBoss)
        {
            GameObject instanceObj = null;
            // A null prefab creates nothing, and the method returns null.
            if (objPreBoss != null)
            {
                //ボスエネミーをインスタンス化する
                instanceObj = Instantiate(objPreBoss);

                //生成場所を決定する
                instanceObj.transform.position = RandomPosition_HorizontalFixPtn(instanceObj.transform.position.y);
                // Bosses are new instances, not pooled. The parent is looked up by the name
                // EnemysPool on every call, and SetParent keeps the world position set just above.
                instanceObj.transform.SetParent(GameObject.Find("EnemysPool").transform);
            }
            return instanceObj;
        }

        /// <summary>
        /// ボスエネミーのプレハブを引数に取り生成する縦方向用メソッド処理
        /// </summary>
        /// <param name="objPreBoss"></param>
        public GameObject BossEnemyVirticalMake(GameObject objPreBoss)
        {
            GameObject instanceObj = null;
            if (objPreBoss != null)
            {
                //ボスエネミーをインスタンス化する
                instanceObj = Instantiate(objPreBoss);

                //生成場所を決定する
                instanceObj.transform.position = RandomPosition_VarticalFixPtn(instanceObj.transform.position.y);
                instanceObj.transform.SetParent(GameObject.Find("EnemysPool").transform);
            }
            return instanceObj;
        }
        #endregion
    }
}
