/*
 * Holds one stage slot's data: the scene to load, the name to show and two progress thresholds
 * that open the slot. In Start the slot stays active and reports GetSetting as true only when both
 * ProgressStage and ProgressSamonStage reach their thresholds; otherwise the slot object is
 * deactivated. UI_StageSelect reads the name, scene and flag through the properties.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

//========================================================================
namespace Assets.script.UI_InterMission
{
    /// <summary>
    /// ステージ選択データ
    /// </summary>
    public class UI_StageSelectSceneChange : MonoBehaviour
    {
        //================変更可能フィールド=========
        /// <summary>変更先シーン名</summary>
        [SerializeField, Tooltip("変更先シーン")]
        private string strChangeSceneName = "";

        /// <summary>ステージ名出力用</summary>
        [SerializeField, Tooltip("ステージ名出力用")]
        private string strStageNameOut = "";

        /// <summary>ステージ解放条件(サバイバー)</summary>
        [SerializeField, Tooltip("解放進行値(サバイバー)")]
        private int intOpenSuviverProgress = 0;

        /// <summary>ステージ解放条件(シューティング)</summary>
        [SerializeField, Tooltip("解放進行値(シューティング)")]
        private int intOpenSamonProgress = 0;


        //===============隠蔽フィールド====================
        private Text textStageName;     //自身の文字
        /// <summary>
        /// False until Start finds both thresholds met; UI_StageSelect counts these flags to limit
        /// the shooting selection.
        /// </summary>
        private bool isSettingOk = false;
        //==================================================

        //===============プロパティ=================
        /// <summary>設定条件をクリアしているか</summary>
        public bool GetSetting { get { return this.isSettingOk; } }
        /// <summary>変更先のシーン名</summary>
        public string GetNextStageName { get { return this.strChangeSceneName; } }
        /// <summary>ステージ名</summary>
        public string GetStageName { get { return this.strStageNameOut; } }
        //===========================================


        /// <summary>
        /// 画面遷移待機処理
        /// </summary>
        /// <returns>コルーチン</returns>
        IEnumerator SceneChangeWait()
        {
            Common.UI_FadeOutMake();
            yield return Common.WaitTimeStateNonStop(Common.UI_FADE_OUT_TIME);

            Common.g_GameState = Common.GAME_STATE.GO;

            // The game state is set to GO after the fade wait and just before this scene load.
            SceneManager.LoadScene(this.strChangeSceneName);
        }



        // Start is called before the first frame update
        void Start()
        {
            // Both thresholds must be met: thresholds 3 and 1 open the slot only with
            // ProgressStage ≥ 3 and ProgressSamonStage ≥ 1. If the first check fails, isSettingOk
            // keeps its default false.
            if (Common.ProgressStage >= this.intOpenSuviverProgress)
            {
                if (Common.ProgressSamonStage >= this.intOpenSamonProgress)
                {
                    this.gameObject.SetActive(true);

                    this.isSettingOk = true;
                }
                else
                {
                    this.gameObject.SetActive(false);

                    this.isSettingOk = false;
                }
            }
            else
            {
                this.gameObject.SetActive(false);
            }
        }

        // Update is called once per frame
        void Update()
        {
        }
    }
}
//========================================================================
