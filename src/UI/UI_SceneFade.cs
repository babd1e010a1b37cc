/*
 * Full-screen fade image. Each time it is enabled, it moves under the canvas returned by
 * Common.SerchCanvas and starts a fade in or out, as chosen by isFadeIn. A fade that is still
 * running is stopped first, so enabling again restarts the fade. A finished fade-in either
 * destroys the object or leaves the image fully transparent, while a fade-out stays opaque.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace Assets.script.UI
{
    /// <summary>
    /// シーンフェードイン/アウト
    /// </summary>
    public class UI_SceneFade : MonoBehaviour
    {
        [SerializeField, Tooltip("フェードイン指定")]
        private bool isFadeIn;
        [SerializeField, Tooltip("終了破棄")]
        private bool isEndDestory = true;

        private Image imgFade;
        private Coroutine cor = null;

        void Awake()
        {
            imgFade = gameObject.GetComponent<Image>();
            // The image stays hidden until a fade coroutine enables it.
            imgFade.enabled = false;
        }
        // Use this for initialization
        void Start()
        {
        }

        private void OnEnable()
        {
            // Keeps at most one fade running on this object.
            if (cor != null)
            {
                StopCoroutine(cor);
                cor = null;
            }

            if (isFadeIn)
            {
                SetFade();
                cor = StartCoroutine(FadeIn());
            }
            else
            {
                SetFade();
                cor = StartCoroutine(FadeOut());
            }
        }

        // Update is called once per frame
        void Update()
        {
        }

        /// <summary>
        /// Canvas設定
        /// </summary>
        public void SetFade()
        {
            transform.SetParent(Common.SerchCanvas());
            // Zeroing the local position centers the image on its new parent canvas.
            transform.localPosition = Vector3.zero;
        }

        /// <summary>
        /// Canvas設定
        /// </summary>
        /// <param name="color">Fadeカラー設定</param>
        public void SetFade(Color color)
        {
            // The fades read the color only when they start and then overwrite its alpha, so this
            // must be called before the object is enabled for the RGB to apply.
            imgFade.color = color;
            SetFade();
        }

        /// <summary>
        /// FadeOut
        /// </summary>
        /// <returns></returns>
        private IEnumerator FadeOut()
        {
            Color loopColor = imgFade.color;
            loopColor.a = 0.0f;
            imgFade.enabled = true;
            // 黒画面徐々に表示
            while (loopColor.a <= 1.0f)
            {

                // Alpha rises by 0.02 each frame, so the image is opaque after about 50 frames;
                // the loop exits once alpha passes 1.
                loopColor.a += 0.02f;
                imgFade.color = loopColor;
                yield return null;
            }
        }

        /// <summary>
        /// FadeIn
        /// </summary>
        /// <returns></returns>
        private IEnumerator FadeIn()
        {
            Color loopColor = imgFade.color;
            loopColor.a = 1.0f;
            imgFade.enabled = true;
            // 黒画面徐々に消し
            while (loopColor.a >= 0.0f)
            {

                // Alpha falls by 0.02 each frame, from 1 to just below 0 in about 50 frames.
                loopColor.a -= 0.02f;
                imgFade.color = loopColor;
                yield return null;
            }

            if (isEndDestory)
            {
                Destroy(gameObject);
            }
            else
            {
                // The loop ends with alpha slightly below 0, so it is set back to exactly 0.
                loopColor.a = 0.0f;
                imgFade.color = loopColor;
            }
        }
    }
}
