/*
 * Runs the treasure reward window. Awake switches the game state to TREGER_GET, and OnEnable
 * starts InWait, which spawns the first box and waits for the Animator's intro state to finish.
 * After that, the first confirm press or click starts TresureInput. It may add two extra boxes,
 * opens each one, shows the coin total and item messages and waits for a second confirm. It then
 * adds the coins, sets the state to GO and destroys the window.
 */
using Assets.script.Audio;
using static Assets.script.Common;
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Assets.script.Input_Control;
using Assets.script.Shop;

//入力受付ウィンドウコルーチンがちびのやつ
namespace Assets.script.UI
{
    public class UI_TresureGetProc : MonoBehaviour
    {
        //テキストを吐き出した後にｵｹを押して

        //数値
        private const int TRESURE_WINDOW_INDEX = 0;
        private int intCoins = 100;
        private bool isInputWait = true;
        /// <summary>
        /// Chance value for the extra boxes before PasiveBuffAdd.BuffLuckUp adjusts it; SetPersent
        /// can replace it.
        /// </summary>
        private int intRarePersent = 2;

        /// <summary>
        /// Box instances in spawn order: index 0 is the box from InWait and indices 1 and 2 are the
        /// extra ones, matching TRESURE_NO.
        /// </summary>
        private List<GameObject> lstTresureBox = new List<GameObject>();
        /// <summary>openウィンドウ</summary>
        [SerializeField, Tooltip("Openウィンドウ親")]
        private GameObject objOpenWindow;
        /// <summary>
        /// コインオブジェクト
        /// </summary>
        [SerializeField, Tooltip("コインオブジェクト")]
        private GameObject objCoinsTresure;
        /// <summary>
        /// 紙吹雪
        /// </summary>
        [SerializeField, Tooltip("紙吹雪")]
        private GameObject objKamifubuku;
        /// <summary>宝箱プレファブ</summary>
        [SerializeField, Tooltip("宝箱プレファブ")]
        private GameObject preTresureBox;
        /// <summary>宝メッセージ３つ</summary>
        [SerializeField, Tooltip("宝メッセージ３つ")]
        private GameObject[] objTregereMsg=new GameObject[3];

        /// <summary>箱明け音</summary>
        [SerializeField, Tooltip("箱明け音")]
        private AudioClip adcTresureOpenSe;/// <summary>入手宝箱1つ</summary>
        [SerializeField, Tooltip("入手宝箱1つ")]
        private AudioClip adcGetFanfalL1;/// <summary>入手宝箱3つ</summary>
        [SerializeField, Tooltip("入手宝箱3つ")]
        private AudioClip adcGetFanfalL2;

        Animator insAnimator; 
        private Transform tranTresureWindow;
        /// <summary>
        /// Set once TresureInput has started, so Update cannot start it a second time.
        /// </summary>
        private bool isPush;
        /// <summary>
        /// Set by the click handler through SetMouseClickNext and treated like a confirm press.
        /// </summary>
        private bool isMouseClick;

        private AudioMake insAudioMake;

        enum TRESURE_NO
        {
            ONE,
            TWO,
            THREE
            ,
            MAX,
        }
           //goでボタン押され次第箱生成
        private IEnumerator TresureInput()
        {
            bool isAddTresure = false;/// <summary>増やすかどうかの判定</summary>
            // The integer Range leaves out the upper bound, so the base prize is 60 to 160 coins;
            // the shop coin multiplier is then applied and floored, e.g. 100 × 1.25 gives 125.
            int intWrkCoins = UnityEngine.Random.Range(60, 161);
            intWrkCoins = Mathf.FloorToInt( intWrkCoins * ShopCommon.ShopBuff_Coin);
            objOpenWindow.SetActive(false);
            int intPersent=PasiveBuffAdd.BuffLuckUp(intRarePersent);
            // Range(0,101) gives 0 to 100, so a chance of 2 passes on 0, 1 or 2, which is 3
            // outcomes in 101.
            if (UnityEngine.Random.Range(0,101)<=intPersent)
            {

                lstTresureBox.Add(Instantiate(preTresureBox, tranTresureWindow));
                lstTresureBox[(int)TRESURE_NO.TWO].transform.localPosition = new Vector3(61.3f, -69.8f, 0);
                lstTresureBox.Add(Instantiate(preTresureBox, tranTresureWindow));
                lstTresureBox[(int)TRESURE_NO.THREE].transform.localPosition = new Vector3(-40, -48, 0);
                isAddTresure = true;
                // Three boxes triple the coins, e.g. 125 becomes 375.
                intWrkCoins *= 3;
            }
            Debug.Log("落下");
            // Clears the click that started this coroutine so it cannot also satisfy the final
            // wait for confirmation.
            isMouseClick = false;
            if (isAddTresure)
            {
                // Sibling index 3 places the first box after the two extra boxes, and later UI
                // siblings draw on top.
                lstTresureBox[(int)TRESURE_NO.ONE].transform.SetSiblingIndex(3);
                yield return WaitTimeStateNonStop(80);
                insAudioMake.PlaySe(adcGetFanfalL2);
            }
            else
            {
                insAudioMake.PlaySe(adcGetFanfalL1);
            }

            yield return null;
            // Boxes open two frames apart, each with its own open sound.
            foreach (GameObject objWrk in lstTresureBox)
            {
                insAudioMake.PlaySe(adcTresureOpenSe);
                objWrk.transform.GetComponent<UI_TresureBox>().OpenTresure();
                yield return null;
                yield return null;
            }
            objKamifubuku.SetActive(true);
            objCoinsTresure.SetActive(true);
            objCoinsTresure.transform.GetChild(0).transform.GetComponent<Text>().text = "+"+intWrkCoins.ToString();
            yield return WaitTimeStateNonStop(150);
            objOpenWindow.SetActive(true);
            objOpenWindow.transform.GetChild(0).transform.GetComponent<Text>().text = "OK";

            UI_TresureTips insTipsWrk = new UI_TresureTips();
            UI_TresureBox insBoxWrk = new UI_TresureBox();

            // Each box's tips were filled by its ItemTipsSet two frames after opening; message
            // window i shows box i.
            if (isAddTresure)
            {
                for (int intIndex = 0; intIndex < (int)TRESURE_NO.MAX ; intIndex++)
                {
                    insTipsWrk = objTregereMsg[intIndex].GetComponent<UI_TresureTips>();
                    insBoxWrk = lstTresureBox[intIndex].GetComponent<UI_TresureBox>();
                    // A coin prize carries "+ amount" as its level, so it is shown as the name
                    // followed by that text instead of with " LV ", e.g. "コイン + 150".
                    if (insBoxWrk.GetItemTips.ItemName != "コイン")
                    {
                        insTipsWrk.OutItemWindow(insBoxWrk.GetItemTips.ItemName + " LV " + insBoxWrk.GetItemTips.ItemLv, insBoxWrk.GetItemTips.ItemTips);
                    }
                    else
                    {
                        insTipsWrk.OutItemWindow(insBoxWrk.GetItemTips.ItemName + " " + insBoxWrk.GetItemTips.ItemLv, insBoxWrk.GetItemTips.ItemTips);
                    }
                    objTregereMsg[intIndex].SetActive(true);
                }
            }
            else
            {
                insTipsWrk = objTregereMsg[(int)TRESURE_NO.ONE].GetComponent<UI_TresureTips>();
                insBoxWrk = lstTresureBox[(int)TRESURE_NO.ONE].GetComponent<UI_TresureBox>();
                if (insBoxWrk.GetItemTips.ItemName != "コイン")
                {
                    insTipsWrk.OutItemWindow(insBoxWrk.GetItemTips.ItemName + " LV " + insBoxWrk.GetItemTips.ItemLv, insBoxWrk.GetItemTips.ItemTips);
                }
                else
                {
                    insTipsWrk.OutItemWindow(insBoxWrk.GetItemTips.ItemName +" "+ insBoxWrk.GetItemTips.ItemLv, insBoxWrk.GetItemTips.ItemTips);

                }
                objTregereMsg[(int)TRESURE_NO.ONE].SetActive(true);
            }



            // Confirmation is polled each frame; the coins reach Common.Coins only after this, and
            // then the state change to GO and the Destroy end the window.
            while (!PadKeyInput.ConfirmButtonPush()&&!isMouseClick)
            {
                yield return null;
            }
            Common.Coins += intWrkCoins;
            g_GameState = GAME_STATE.GO;
            Debug.Log("GO!になった");
            Destroy(transform.gameObject);
        }

        /// <summary>
        /// 始めに開かないウェイトコルーチン
        /// </summary>
        /// <returns></returns>
        private IEnumerator InWait()
        {
            yield return null;
            lstTresureBox.Add(Instantiate(preTresureBox, tranTresureWindow));
            lstTresureBox[(int)TRESURE_NO.ONE].transform.localPosition = new Vector3(0,-86, 0);
            // normalizedTime reaches 1 once the current state has played through, so input is
            // accepted only after the intro animation ends.
            while (insAnimator.GetCurrentAnimatorStateInfo(0).normalizedTime < 1 )
            {
                yield return null;
            }
            Debug.Log("終わり確認");
            isInputWait = false;
        }

        private void Awake()
        {
            insAudioMake=Camera.main.transform.GetComponent<AudioMake>();

            insAnimator = GetComponent<Animator>();
            tranTresureWindow = transform.GetChild(TRESURE_WINDOW_INDEX).transform;
            // The state stays TREGER_GET until TresureInput sets GO.
            g_GameState = GAME_STATE.TREGER_GET;
        }

        /// <summary>
        /// Each enable hides the three message windows and restarts the intro wait.
        /// </summary>
        private void OnEnable()
        {
            objTregereMsg[(int)TRESURE_NO.ONE].SetActive(false);
            objTregereMsg[(int)TRESURE_NO.TWO].SetActive(false);
            objTregereMsg[(int)TRESURE_NO.THREE].SetActive(false);
            isInputWait = true;
            StartCoroutine(InWait());
        }

        private void Start()
        {
            

        }

        

        private void Update()
        {
            // Input starts TresureInput only after InWait has finished, and only once.
            if (!isInputWait && !isPush)
            {
                if (PadKeyInput.ConfirmButtonPush()||isMouseClick)
                {
                    StartCoroutine(TresureInput());
                    isPush = true;
                }
            }

        }
        public bool SetMouseClickNext
        {
            set { isMouseClick = value; }
        }
        public int SetPersent
        {
            set { intRarePersent = value; }
        }
        public int SetCoins
        {
            set { intCoins = value; }
        }
    }
}
