/*
 * Moves the level-up screen's highlight with pad or keys. The cursor is in one of two places. The
 * first is a vertical list of option slots whose length comes from UI_LvUp.GetBrankSpace on the
 * same object. The second is a horizontal row of two buttons whose table entries start at
 * ITEM_REROLE. Each Update reads input, places the highlight over the current target's rect and
 * plays the select sound when either index has changed. SetCursolIndex and SetCursolConfirm let
 * other code move the highlight or press an option directly; confirming calls SelectButton on the
 * UI_LvUpItemBase at that table entry.
 */
using Assets.script.Audio;
using Assets.script.Input_Control;
using UnityEngine;

namespace Assets.script.UI
{
    public class UI_LvUpCursolMove : MonoBehaviour
    {
        /// <summary>
        /// Holds the option slots first and then the row buttons, indexed by the cursor indexes or
        /// by BOTAN_ID values.
        /// </summary>
        [SerializeField]
        [Tooltip("カーソルテーブル")]
        private RectTransform[] TranTblCursol = new RectTransform[6];        /// <summary> 参照格納テーブル </summary>

        [SerializeField]
        [Tooltip("カーソル親")]
        private RectTransform tranCursolParent;                 /// <summary> カーソルの親 </summary>

        private UI_LvUp insUiLvUp;                              /// <summary> UIレベル </summary>
        /// <summary>
        /// Index into the option list while isSideInput is false.
        /// </summary>
        private int intCursolCountV;                            /// <summary> カーソル位置 </summary>
        /// <summary>
        /// Either 0 or 1; added to ITEM_REROLE to pick the row button.
        /// </summary>
        private int intCursolCountH;                            /// <summary> 横の位置 </summary>
        /// <summary>
        /// True while the cursor is on the button row.
        /// </summary>
        private bool isSideInput;                               /// <summary> 横入力 </summary>
        private AudioMake insAudioMake;                         /// <summary> 音再生クラス </summary>
        private AudioClip adcInSe;
        private AudioClip adcConfirmSe;
        private AudioClip adcCancelSe;
        private AudioClip adcSelecrSe;

        /// <summary>
        /// Indexes from the last sound check; any difference plays the select sound.
        /// </summary>
        private int intOldCursolCountH;
        private int intOldCursolCountV;

        //----------------------
        // 起動時処理
        //----------------------
        void Awake()
        {
            // All sounds go through the AudioMake component on the main camera.
            insAudioMake = Camera.main.transform.GetComponent<AudioMake>();

            adcInSe = Common.MenuInSeLoad();
            adcConfirmSe = Common.ConfirmSeLoad();
            adcCancelSe = Common.CancelSeLoad();
            adcSelecrSe = Common.SelectSeLoad();
        }

        //-----------------
        // 有効時初期化
        //-----------------
        void OnEnable()
        {
            insAudioMake.PlaySe(adcInSe);

            // Looked up on every enable, from the same object.
            insUiLvUp = GetComponent<UI_LvUp>();
            // Each opening starts at the first option; the horizontal index keeps its last value.
            intCursolCountV = 0;
        }

        //-----------------
        // 初期化
        //-----------------
        void Start()
        {
            // 何もなし
        }

        //-------------------
        // 更新
        //----------------------
        void Update()
        {
            // Input runs before drawing so a press shows on the same frame, and the sound check
            // sees the indexes after both steps.
            KeyInput();
            IndexCursolDraw();
            SelectSePlayChk();
        }

        //-----------------
        // インデックスカーソル
        //-----------------
        private void IndexCursolDraw()
        {
            if (!isSideInput)
            {
                tranCursolParent.position = TranTblCursol[intCursolCountV].position;
                tranCursolParent.sizeDelta = TranTblCursol[intCursolCountV].sizeDelta;
                // The highlight's first child gets a different local x in the list than in the
                // button row.
                tranCursolParent.transform.GetChild(0).transform.localPosition = new Vector3(-450.4f, 0, 0);
            }
            else
            {
                tranCursolParent.position = TranTblCursol[(int)UI_LvUpItemBase.BOTAN_ID.ITEM_REROLE + intCursolCountH].position;
                tranCursolParent.sizeDelta = TranTblCursol[(int)UI_LvUpItemBase.BOTAN_ID.ITEM_REROLE + intCursolCountH].sizeDelta;
                tranCursolParent.transform.GetChild(0).transform.localPosition = new Vector3(-112.6f, 0, 0);
            }
        }

        //-----------------
        // 入力
        //-----------------
        private void KeyInput()
        {
            // 縦入力
            if (!isSideInput)
            {
                // インデックス配列処理
                if (intCursolCountV < insUiLvUp.GetBrankSpace)
                {
                    // Subtracting the vertical trigger means a positive value moves up to a lower
                    // index.
                    intCursolCountV -= (int)PadKeyInput.TrigerInputVirtical();
                    if (intCursolCountV > insUiLvUp.GetBrankSpace - 1)
                    {
                        // Moving past the last option parks the index at 4, which is not below
                        // GetBrankSpace, so on the next frame the cursor hands over to the button
                        // row. With 3 options, index 2 moved down becomes 3 and then 4.
                        intCursolCountV = 4;
                    }
                    else if (intCursolCountV <= 0)
                    {
                        intCursolCountV = 0;
                    }
                }
                else
                {
                    isSideInput = true;
                }

                // 確定
                if (PadKeyInput.ConfirmButtonPush())
                {
                    insAudioMake.PlaySe(adcConfirmSe);
                    // Confirm presses the option under the list index.
                    TranTblCursol[intCursolCountV].GetComponent<UI_LvUpItemBase>().SelectButton();
                }
            }
            // 横入力
            else
            {
                // 上入力かつ左端なら縦入力に戻す
                if ((int)(-PadKeyInput.TrigerInputVirtical()) == -1 && intCursolCountH == 0)
                {
                    // Going up from the left button lands on the last visible option.
                    intCursolCountV = insUiLvUp.GetBrankSpace - 1;
                    isSideInput = false;
                }
                // 横配列処理
                else
                {
                    // Horizontal input is clamped to the two buttons, 0 and 1.
                    intCursolCountH += (int)PadKeyInput.TrigerInputHorizontal();
                    if (intCursolCountH <= 0)
                    {
                        intCursolCountH = 0;
                    }
                    else if (intCursolCountH >= 1)
                    {
                        intCursolCountH = 1;
                    }
                }

                // 確定
                if (PadKeyInput.ConfirmButtonPush())
                {
                    insAudioMake.PlaySe(adcConfirmSe);
                    TranTblCursol[(int)UI_LvUpItemBase.BOTAN_ID.ITEM_REROLE + intCursolCountH].GetComponent<UI_LvUpItemBase>().SelectButton();
                }
            }
        }

        //------------------
        // カーソル操作SE管理
        //------------------
        private void SelectSePlayChk()
        {
            // Comparing with the indexes from the last sound makes the select sound play once per
            // move rather than every frame.
            if (intOldCursolCountH != intCursolCountH || intOldCursolCountV != intCursolCountV)
            {
                insAudioMake.PlaySe(adcSelecrSe);
                intOldCursolCountH = intCursolCountH;
                intOldCursolCountV = intCursolCountV;
            }
        }

        //-------------------
        // カーソルの位置とフラグを強制セット
        //-------------------
        public void SetCursolIndex(UI_LvUpItemBase.BOTAN_ID enmBtnId, bool isSideCursol)
        {
            // 音再生停止
            insAudioMake.StopSe();
            // 音再生
            insAudioMake.PlaySe(adcSelecrSe);
            // The flag chooses which index is set; the other index keeps its value.
            isSideInput = isSideCursol;
            if (!isSideCursol)
            {
                intCursolCountV = (int)enmBtnId;
            }
            else
            {
                // Button IDs from ITEM_REROLE upward map to row positions 0 and 1.
                intCursolCountH = (int)enmBtnId - (int)UI_LvUpItemBase.BOTAN_ID.ITEM_REROLE;
            }
        }

        //--------------
        // 選択肢実行メソッド
        //-------------
        public void SetCursolConfirm(UI_LvUpItemBase.BOTAN_ID enmBtnId)
        {
            insAudioMake.PlaySe(adcConfirmSe);
            // Presses the option directly by its ID, without changing the cursor indexes.
            TranTblCursol[(int)enmBtnId].GetComponent<UI_LvUpItemBase>().SelectButton();
        }
    }
}
