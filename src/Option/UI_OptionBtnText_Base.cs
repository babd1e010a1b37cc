using Assets.script.Audio;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

namespace Assets.script.Option
{
    /// <summary>
    /// テキスト付き選択肢　ボタン.
    /// </summary>
    public class UI_OptionBtnText_Base : MonoBehaviour
    {
        #region private.member
        /// <summary>
        /// オーディオ制御.
        /// </summary>
        protected AudioMake insAudioMake = null;
        /// <summary>
        /// 決定SE
        /// </summary>
        protected AudioClip adcConfirmSe = null;
        /// <summary>
        /// 移動SE
        /// </summary>
        protected AudioClip adcSelectSe = null;
        /// <summary>
        /// ダミー
        /// </summary>
        AudioClip adcDummy;

        #endregion private.


        #region prviate.serializedFiled
        /// <summary>
        /// 今回はテキスト
        /// </summary>
        [SerializeField]
        Text myText = null;
        #endregion prviate.serializedFiled


        #region protected.memeber
        protected EventTrigger myEvent = null;
        #endregion protected.memeber

        private void Awake()
        {
            // myText is replaced only when this object has a Text component; otherwise the
            // serialized value stays. The event trigger is the text's, wherever the text is.
            if (GetComponent<Text>() != null)
            {
                myText = GetComponent<Text>();
            }//if.e
            if (myText != null)
            {
                myEvent = myText.GetComponent<EventTrigger>();
            }//if.e

            AwakeProc();
        }//Void.e

        // Start is called before the first frame update
        void Start()
        {
            // Requires a main camera with an AudioMake component. The handlers check for null, so
            // when it is missing no sound plays.
            insAudioMake = Camera.main.transform.
              GetComponent<AudioMake>();

            adcDummy = Common.NoSeFile;
            adcConfirmSe = Common.ConfirmSeLoad();
            adcSelectSe = Common.SelectSeLoad();

            StartProc();
        }//Void.e

        // Update is called once per frame
        void Update()
        {
            // Mirrors the text's visibility onto its EventTrigger, so hidden options cannot be
            // hovered or clicked. A text with no EventTrigger makes this throw.
            if (myText != null)
            {
                if (!myText.enabled)
                {
                    myEvent.enabled = false;
                }
                else
                {
                    myEvent.enabled = true;
                }
            }//if.e

            UpdateProc();
        }//Void.e

        /// <summary>
        /// カーソル通過時
        /// </summary>
        public void OnCursolIn()
        {
            // Each handler marks the mouse as the active input source.
            Common.Initiative = Common.INITIATIVE.MOUSE;

            if (insAudioMake != null)
            {
                insAudioMake.PlaySe(adcSelectSe);
            }//if.e

            CursolEnterProc();
        }//Void.e

        /// <summary>
        /// クリック
        /// </summary>
        public void OnClick()
        {
            // Acts only during the frame the left button goes down, so other triggers of this call
            // are ignored.
            if (Input.GetMouseButtonDown(0))
            {
                Common.Initiative = Common.INITIATIVE.MOUSE;

                if (insAudioMake != null)
                {
                    insAudioMake.PlaySe(adcConfirmSe);
                }//if.e

                CursolClickProc();
            }//if.e
        }//Void.e

        /// <summary>
        /// カーソル
        /// </summary>
        public void OnCursolOut()
        {
            Common.Initiative = Common.INITIATIVE.MOUSE;

            CursolOutProc();
        }//Void.e

        #region protected コールバック
        protected virtual void AwakeProc() { }
        protected virtual void StartProc() { }
        protected virtual void UpdateProc() { }

        protected virtual void CursolEnterProc() { }
        protected virtual void CursolClickProc() { }

        protected virtual void CursolOutProc() { }


        #endregion protected
    }//Class.e
}//namespace.e
