/*
 * Game clock that runs only while the state is GO. It writes whole elapsed seconds to Common.gTime
 * and shows the time as mm:ss. A limit of -1 from the enemy generator makes it count up; any other
 * limit, in minutes, makes it count down and set STAGE_CLEAR on reaching zero.
 */
using UnityEngine;
using UnityEngine.UI;

using Assets.script.EnemyGenerator;

namespace Assets.script.UI
{
    /// <summary>
    /// ゲームタイムカウンター
    /// </summary>
    public class UI_TimerCount : MonoBehaviour
    {
        private Text txtText;
        private float fTimeCnt = 0.0f;
        private int intLimitTimeWrk = 1;
        private int intLimit = 1;

        [SerializeField,Tooltip("ジェネレータコード")]
        private EnemyGeneratorParent insEnemyGeneretorParent;

        // Use this for initialization
        void Start()
        {
            txtText = GetComponent<Text>();

            intLimitTimeWrk = insEnemyGeneretorParent.GetLimit;
            // Converts minutes to seconds: a limit of 5 gives 300.
            intLimit = intLimitTimeWrk * 60;
            // The generator reference is dropped after this single read.
            insEnemyGeneretorParent = null;
            
        }

        // Update is called once per frame
        void Update()
        {
            if (Common.g_GameState == Common.GAME_STATE.GO)
            {

                fTimeCnt += Time.deltaTime;
                Common.gTime = (int)Mathf.Floor(fTimeCnt);
                // -1 selects counting up: 125.7 seconds shows as 02:05.
                if (intLimitTimeWrk == -1)
                {
                    NormalTimeMode();
                }
                else
                {
                    LimitTimeMode();
                }
            }

        }
        /// <summary>
        /// 普通表示
        /// </summary>
        private void NormalTimeMode()
        {
            // 分
            int min = (int)Mathf.Floor(fTimeCnt / 60);
            // 秒
            int sec = (int)Mathf.Floor(fTimeCnt % 60);

            // 00:00表示
            txtText.text = string.Format("{0:00}:{1:00}", min, sec);
        }

        /// <summary>
        /// 制限表示
        /// </summary>
        private void LimitTimeMode()
        {
            // Remaining whole seconds: with intLimit at 300 and 125.7 seconds elapsed, 175 remain,
            // shown as 02:55.
            int nowTime = intLimit - (int)Mathf.Floor(fTimeCnt);
            if(nowTime <= 0)
            {
                nowTime = 0;
                // Leaving GO stops the clock, since Update only counts in that state.
                Common.g_GameState = Common.GAME_STATE.STAGE_CLEAR;
            }
            // 分
            int min = (int)Mathf.Floor(nowTime / 60.0f);
            // 秒
            int sec = (int)Mathf.Floor(nowTime % 60.0f);

            // 00:00表示
            txtText.text = string.Format("{0:00}:{1:00}", min, sec);
        }
    }
}
