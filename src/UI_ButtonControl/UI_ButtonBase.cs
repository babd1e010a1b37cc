/*
 * Base for menu buttons driven by EventTrigger callbacks. On pointer enter it plays a select
 * sound, and on a left click it plays a confirm sound. It then marks the mouse as the current
 * input method and passes control to virtual hooks that subclasses override. Awake, Start and
 * Update do their shared work first and then call AwakeProc, StartProc and UpdateProc, so
 * subclasses add behaviour through these hooks. Each frame the EventTrigger's enabled state is
 * matched to the Image's, so a hidden button ignores pointer events.
 */
using Assets.script.Audio;
using Assets.script.UI_InterMission;
using UnityEngine;
using UnityEngine.UI;

namespace Assets.script.UI_ButtonControl
{
    public class UI_ButtonBase : MonoBehaviour
    {
        protected AudioMake insAudioMake;
        [SerializeField] [Header("----ボタン操作音設定----")] [Tooltip("決定SE")]
        protected AudioClip adcConfirmSe;
        [SerializeField] [Tooltip("選択SE")]
        protected AudioClip adcSelectSe;
        AudioClip adcDummy;

        Image myImage;
        protected UnityEngine.EventSystems.EventTrigger myEvent;

        void Awake()
        {
            // Needs an AudioMake on the main camera; if none is found, OnCursolIn logs a message
            // instead of playing, and OnClick stays silent.
            insAudioMake = Camera.main.transform.GetComponent<AudioMake>();

            //イベントトリガー取得
            myImage = GetComponent<Image>();
            // Both the Image and the EventTrigger must be on this object, because Update uses them
            // on every frame.
            myEvent = myImage.GetComponent<UnityEngine.EventSystems.EventTrigger>();

            AwakeProc();
        }

        private void Start()
        {
            // Any sound left empty in the inspector is replaced here with Common.NoSeFile before
            // StartProc runs, so PlaySe receives that clip instead of null.
            adcDummy = Common.NoSeFile;

            //サウンドダミー処理
            adcConfirmSe = adcConfirmSe != null ? adcConfirmSe : adcDummy;
            adcSelectSe = adcSelectSe != null ? adcSelectSe : adcDummy;

            StartProc();
        }

        // Update is called once per frame
        void Update()
        {
            //画像がfalseになっている場合には強制的にEventTriggerを殺す
            if (!myImage.enabled)
            {
                myEvent.enabled = false;
            }
            //trueに戻った場合は動くように
            else
            {
                myEvent.enabled = true;
            }
            UpdateProc();
        }

        /// <summary>
        /// カーソルが使用されたとき
        /// </summary>
        public void OnCursolIn()
        {
            //入力方向の初期化
            Common.Initiative = Common.INITIATIVE.MOUSE;

            //選択時のSE
            if (insAudioMake != null)
            {
                insAudioMake.PlaySe(adcSelectSe);
            }
            else
            {
                Debug.Log("insAudioMake取れてない");
            }

            CursolEnterProc();

        }

        /// <summary>
        /// クリックされた時
        /// </summary>
        public void OnClick()
        {
            // Acts only when the left mouse button went down in this same frame; any other button
            // makes the call do nothing.
            if (Input.GetMouseButtonDown(0))
            {
                //入力方向の初期化
                Common.Initiative = Common.INITIATIVE.MOUSE;

                //選択時のSE
                if (insAudioMake != null)
                {
                    insAudioMake.PlaySe(adcConfirmSe);
                }
                CursolClickProc();
            }
        }

        /// <summary>
        /// カーソルが離れた時
        /// </summary>
        public void OnCursolOut()
        {
            //入力方向の初期化
            Common.Initiative = Common.INITIATIVE.MOUSE;

            CursolOutProc();
        }

        //各種処理の受け皿--------------------------------
        protected virtual void AwakeProc()
        {

        }

        /// <summary>
        /// Empty hooks: subclasses call base first and then add their own behaviour. By the time
        /// StartProc runs, the sound fallbacks are already in place.
        /// </summary>
        protected virtual void StartProc()
        {

        }

        protected virtual void UpdateProc()
        {

        }

        protected virtual void CursolEnterProc()
        {

        }

        protected virtual void CursolClickProc()
        {

        }

        protected virtual void CursolOutProc()
        {

        }
    }
}
