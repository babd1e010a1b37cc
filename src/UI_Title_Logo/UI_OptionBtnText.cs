/*
 * Base for text buttons driven by an EventTrigger. The pointer-enter, click and pointer-exit
 * handlers switch input initiative to the mouse, play a select or confirm sound through the
 * AudioMake on the main camera, and then call a virtual hook. Awake, Start and Update likewise end
 * in AwakeProc, StartProc and UpdateProc, so subclasses override these hooks instead of the Unity
 * methods.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using Assets.script.Audio;

namespace Assets.script.UI_Title_Logo
{
    public class UI_OptionBtnText : MonoBehaviour
    {
        protected AudioMake insAudioMake;             // オーディオメイク            
        #region エディタ上から設定するメンバー
        [Header("----ボタン操作音設定----")]
        //　※SEはAudioMakerクラスのPlaySeメソッドで再生する。
        [SerializeField] protected AudioClip adcConfirmSe;                      // 決定音データ
        [SerializeField] protected AudioClip adcSelectSe;                       // カーソル音データ
        #endregion

        private AudioClip adcDummy;                     // ダミーサウンド

        private Text myText;
        private EventTrigger myEvent;

        void Awake()
        {
            myText = GetComponent<Text>();
            myEvent = GetComponent<EventTrigger>();
            // AwakeProc runs only after the Text and EventTrigger have been fetched.
            AwakeProc();
        }

        void Start()
        {
            //オーディオメイキングクラスをメインカメラから取る
            insAudioMake = Camera.main.transform.GetComponent<AudioMake>();
            adcDummy = Common.NoSeFile;
            StartProc();
        }

        void Update()
        {
            // Mirrors the text's enabled state onto the EventTrigger every frame, so a hidden text
            // stops receiving pointer events.
            if (!myText.enabled)
            {
                myEvent.enabled = false;
            }
            else
            {
                myEvent.enabled = true;
            }

            UpdateProc();
        }

        /// <summary>
        /// カーソルイン時の処理
        /// </summary>
        public void OnCursolIn()
        {
            //マウス操作に切り替え
            Common.Initiative = Common.INITIATIVE.MOUSE;

            if (insAudioMake != null)
            {
                insAudioMake.PlaySe(adcSelectSe);
            }


            // The hook runs after the sound, whether or not a sound was played.
            CursolEnterProc();
        }

        /// <summary>
        /// クリック時の処理
        /// </summary>
        public void OnClick()
        {
            // Acts only when the left mouse button went down this frame; any other trigger of this
            // handler does nothing.
            if (Input.GetMouseButtonDown(0))
            {
                //マウス操作に切り替え
                Common.Initiative = Common.INITIATIVE.MOUSE;

                //決定音出す
                if (insAudioMake != null)
                {
                    insAudioMake.PlaySe(adcConfirmSe);
                }               
                CursolClickProc();
            }
        }

        /// <summary>
        /// カーソルアウト時の処理
        /// </summary>
        public void OnCursolOut()
        {
            //マウス操作に切り替え
            Common.Initiative = Common.INITIATIVE.MOUSE;
            CursolOutProc();
        }

        /// <summary>
        /// Awakeを利用する場合はこちらに記述
        /// </summary>
        protected virtual void AwakeProc() { }

        /// <summary>
        /// Startを利用する場合はこちらに記述
        /// </summary>
        protected virtual void StartProc() { }

        /// <summary>
        /// Updateを利用する場合はこちらに記述
        /// </summary>
        protected virtual void UpdateProc() { }

        /// <summary>
        /// カーソルイン時の処理
        /// </summary>
        protected virtual void CursolEnterProc() { }


        /// <summary>
        /// クリック時の処理
        /// </summary>
        protected virtual void CursolClickProc() { }

        /// <summary>
        /// カーソルアウト時の処理
        /// </summary>
        protected virtual void CursolOutProc() { }

    }
}
