/*
 * Puts a speaker name in a talk window during a shooting mission and types the line into the text
 * box one character per four frames. It can play a click sound for each character. TalkTextOut
 * cancels any typing still running, clears the box and starts WriteWait. After the last character
 * the line stays up for a pause that grows with its length, and then GetInputEnd turns true, so
 * callers can poll it to know when to show the next line.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace Assets.script.UI
{
    /// <summary>
    /// シューティングミッション中に表示する会話ウィンドウ
    /// </summary>
    public class UI_BattleTalkWindow : MonoBehaviour
    {
        [SerializeField] [Tooltip("名前テキスト")]
        Text txtName;
        [SerializeField] [Tooltip("内容テキスト")]
        Text txtTalkText;

        bool isInputComplete;
        Coroutine corWriteWait;

        AudioSource insAds;

        // Use this for initialization
        void Start()
        {
            // The AudioSource must be on the same object; WriteWait uses it only when a sound clip
            // is passed.
            insAds = GetComponent<AudioSource>();
        }

        // Update is called once per frame
        void Update()
        {

        }

        /// <summary>
        /// テキスト出力
        /// </summary>
        public void TalkTextOut(string strName,string strTalkText)
        {
            TalkTextOut(strName, strTalkText, null);
        }

        /// <summary>
        /// テキスト出力
        /// </summary>
        public void TalkTextOut(string strName, string strTalkText, AudioClip adcInputSe)
        {
            // Stopping the previous coroutine keeps two lines from typing into the same text at
            // once, so each call restarts from an empty box.
            if (corWriteWait != null)
            {
                StopCoroutine(corWriteWait);
                corWriteWait = null;
            }

            //会話が終了していないものにする
            isInputComplete = false;
            //名前とテキストを入力
            txtName.text = strName;
            txtTalkText.text = "";

            corWriteWait = StartCoroutine(WriteWait(strTalkText, adcInputSe));
        }

        IEnumerator WriteWait(string strText, AudioClip adcInputSe)
        {
            yield return null;

            //テキスト長さ分繰り返し
            foreach (char c in strText)
            {
                //SEが設定されている場合は入力音を鳴らす
                if (adcInputSe != null)
                {
                    insAds.Stop();
                    insAds.PlayOneShot(adcInputSe);
                }
                //１文字ずつ入力し、SEを鳴らす
                txtTalkText.text += c.ToString();
                // Waits four frames per character, so the typing speed follows the frame rate
                // rather than real time.
                yield return WaitTime(4);
            }

            //テキストを文字数に応じた時間表示
            yield return WaitTime(8 * strText.Length / 4);

            //会話終了の合図
            isInputComplete = true;
            // Clearing the handle tells the next TalkTextOut that no typing coroutine is left to
            // stop.
            corWriteWait = null;
        }

        /// <summary>
        /// Yields null intFlameTime times, which waits that many frames; zero or a negative count
        /// waits none.
        /// </summary>
        IEnumerator WaitTime(int intFlameTime)
        {
            for(int i=0; i<intFlameTime ; i++)
            {
                yield return null;
            }
        }

        public bool GetInputEnd
        {
            get
            {
                return isInputComplete;
            }
        }
    }
}
