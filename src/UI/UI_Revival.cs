/*
 * Restart screen: on enable it switches the game to MENU, shows the remaining revival count, and
 * waits for the confirm button before reviving the player. After the restart animation has played
 * through, the object turns itself off.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

using Assets.script.Player_Character;

namespace Assets.script.UI
{
    /// <summary>
    /// リスタート画面表示
    /// </summary>
    public class UI_Revival : MonoBehaviour
    {
        [SerializeField,Tooltip("再生回数残テキスト")]
        private Text txtRestart = null;
        [SerializeField, Tooltip("プレイヤーのトランスフォーム")]
        private Player insPlayer = null;
        [SerializeField, Tooltip("再生オブジェクトプレファブ")]
        private GameObject objRevivalEffect = null;
        private Animator insMyAnime = null;

        private IEnumerator InputWait()
        {
            yield return Common.WaitTimeStateNonStop(10);

            while (Input_Control.PadKeyInput.ConfirmButtonPush() == false)
            {
                yield return null;
            }
            Common.g_GameState = Common.GAME_STATE.GO;
            insPlayer.RevivalSet();
            Instantiate(objRevivalEffect, insPlayer.transform);
            insMyAnime.SetTrigger("RestartGo");

            // Waits one frame so the animator has entered the triggered state before
            // normalizedTime is read; otherwise the old state's time could end the wait at once.
            yield return null;


            // normalizedTime reaches 1.0 once the current state on layer 0 has played through one
            // time.
            while (insMyAnime.GetCurrentAnimatorStateInfo(0).normalizedTime < 1.0f)
            {
                yield return null;
            }
            this.transform.gameObject.SetActive(false);

        }
        private void Awake()
        {
            // Cached in Awake, which runs before OnEnable starts the coroutine.
            insMyAnime = GetComponent<Animator>();
        }

        private void OnEnable()
        {
            Common.g_GameState = Common.GAME_STATE.MENU;
            txtRestart.text = "Revival:" + Common.intRezarecCount.ToString();
            StartCoroutine(InputWait());
        }
        // Use this for initialization
        void Start()
        {

        }

        // Update is called once per frame
        void Update()
        {
        }
    }
}
