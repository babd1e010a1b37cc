/*
 * Watches the shared game state each frame and, once it turns to STAGE_CLEAR, runs a coroutine
 * that shows the stage-clear result UI and waits for the player to finish with it. The coroutine
 * then fades out, raises the stored stage progress, saves and loads the next scene. Update also
 * calls the Debugtest hooks every frame. oldGameState ensures the coroutine starts only on the
 * frame the state changes.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using Assets.script.UI_GameOver_Result;

//meta:searching ステージ移動


namespace Assets.script.DocMain
{
    /// <summary>
    /// SURVIVORステージクリアドキュメントクラス
    /// </summary>
    public class SuviverClearDoc : MonoBehaviour
    {
        /// <summary>
        /// 次のステージ名
        /// プレファブ名より取得する 次に用意する
        /// </summary>
        [SerializeField , Tooltip("次のシーン")]
        private string strNextSceneName = "InterMission";

        /// <summary>
        /// 旧ゲームステータス
        /// </summary>
        private Common.GAME_STATE oldGameState = Common.GAME_STATE.MAX;

        /// <summary>
        /// 進行させる数値
        /// </summary>
        [SerializeField , Tooltip("進行数値")]
        private int intProgressMath = 0;      

        // Start is called before the first frame update
        private void Start()
        {

        }

        // Update is called once per frame
        /// <summary>
        /// SURVIVORステージクリアドキュメントクラス
        /// </summary>
        private void Update()
        {
            //デバッグ用一撃で敵戦ｌしてclearさせるやつ
            Debugtest.ConstStageClear();


            //クリア状態のとき１回のみ
            if (oldGameState != Common.g_GameState)
            {
                // Only reached on a frame where the state differs from the previous frame, so the
                // coroutine starts once per entry into STAGE_CLEAR rather than on every frame
                // spent in it.
                if (Common.g_GameState == Common.GAME_STATE.STAGE_CLEAR)
                    StartCoroutine(StageClearResult());

                // oldGameState starts as MAX, so the first Update counts the current state as a
                // change unless that state is MAX.
                oldGameState = Common.g_GameState;
            }

            //デバッグ突入ようボス出現フラグ管理
            Debugtest.ConstBossSet();
        }


        /// <summary>
        /// 結果表示のコルーチン
        /// </summary>
        /// <returns></returns>
        IEnumerator StageClearResult()
        {
            //リザルトのプレファブ読み込み
            GameObject objStgClear = Common.UI_StageClearMake();

            //センタリング
            objStgClear.transform.localPosition = Vector3.zero;

            //アクティブ化後最初のフレームは時間触ってないのでアクティブ化だけいったん待ちを入れる
            //それ以降じゃないとなぜがアニメーション再生エラーを吐く（あちゃー）
            if (objStgClear.transform.GetComponent<Animator>().GetCurrentAnimatorStateInfo(0).normalizedTime < 1.0f)
                yield return null;


            //１フレ追加して問題なくアニメーション再生中できてるか
            yield return null;

            //入力終了待ちまで居座る
            while (objStgClear.transform.GetComponent<UI_StageClearResult>().GetInputEnd == false)
            {
                // One check per frame; if the result UI never reports input end, the coroutine
                // stays here and the scene never changes.
                yield return null;
            }

            //画面のフェードアウト
            yield return null;
            Common.UI_FadeOutMake();
            // Yielding the enumerator from WaitTimeStateNonStop(40) holds back the progress
            // update, save and scene load until it finishes, so the fade plays first.
            yield return Common.WaitTimeStateNonStop(40);

            //本クリア
            //　シーン保持しているステージデータがクリアステージよりも前のデータの時
            //　進行度をクリア状態に更新
            if (Common.ProgressStage < intProgressMath)
            {
                // Progress only moves forward: with ProgressStage 3 and intProgressMath 2 nothing
                // changes; with ProgressStage 1 it becomes 2 and is then saved.
                Common.ProgressStage = intProgressMath;
            }

            //データセーブ
            GameDataSaveLoad.MainProgressSave();

            //シーン移動
            SceneManager.LoadScene(strNextSceneName);

        }
    }
}
