/*
 * Warning window for a boss encounter. On start it stops the background music and plays the
 * warning sound, both through the AudioMake on the main camera. TargetWindowSet shows the target
 * panel with a given sprite, or hides it when no sprite is given.
 */
using Assets.script.Audio;
using UnityEngine;
using UnityEngine.UI;

namespace Assets.script.UI
{
    public class UI_BossEncountWindow : MonoBehaviour
    {
        [SerializeField] [Tooltip("イメージ転送先")]
        Image imgTarget;
        [SerializeField] [Tooltip("ターゲットウィンドウ管理")]
        GameObject objTargetWindow;
        [SerializeField] [Tooltip("警報音")]
        AudioClip adcWarrningSe;

        // Use this for initialization
        void Start()
        {
            Camera.main.transform.GetComponent<AudioMake>().StopBgm();
            Camera.main.transform.GetComponent<AudioMake>().PlaySe(adcWarrningSe);
        }

        // Update is called once per frame
        void Update()
        {

        }

        /// <summary>
        /// Passing null, the default, hides the panel and leaves the image's current sprite as it
        /// is.
        /// </summary>
        public void TargetWindowSet(Sprite sprTargetSprite = null)
        {
            //画像がセットされていたらウィンドウ出力、入力されていなかったら何もしない
            if (sprTargetSprite != null)
            {
                objTargetWindow.SetActive(true);
                imgTarget.sprite = sprTargetSprite;
            }
            else
            {
                objTargetWindow.SetActive(false);
            }
        }
    }
}
