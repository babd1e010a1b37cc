/*
 * Runs the pre-sortie menu as a three-mode state machine. In MENU mode up and down move the cursor
 * over five items and confirm runs the item's action; WEPON mode hands input to the weapon picker
 * and waits for it to deactivate; ITEM mode sends left and right to the amulet or summon selector
 * until confirm or cancel. Mouse handlers can call the public actions and SetOut properties
 * directly. Starting saves the loadout and passes the chosen stage to UI_StageSelect.
 */
using Assets.script.Audio;
using Assets.script.Input_Control;
using Assets.script.UI;
using UnityEngine;

namespace Assets.script.UI_InterMission
{
    /// <summary>
    /// 出撃前の編成メニュー（戻る／武器／アミュレット／召喚獣／出撃）
    /// UI_StageSelectが有効にしている間だけパッドで動く
    /// </summary>
    public class UI_SubWeponSelect : UI_CursolMoveBase
    {
        #region 定義域
        /// <summary>メニュー項目（lstTargetRectの順）</summary>
        public enum SELECT_INDEX
        {
            /// <summary>戻る</summary>
            RETURN,
            /// <summary>初期武器選択</summary>
            WEPON_SELECT,
            /// <summary>アミュレット選択</summary>
            AMURET_SELECT,
            /// <summary>召喚獣選択</summary>
            SAMON_SELECT,
            /// <summary>出撃</summary>
            START,
            /// <summary>選択最大値</summary>
            MAX
        }
        /// <summary>入力先</summary>
        private enum SELECT_MODE
        {
            /// <summary>メニュー</summary>
            MENU,
            /// <summary>初期武器選択中</summary>
            WEPON,
            /// <summary>アミュレット・召喚獣の左右選択中</summary>
            ITEM
        }

        [SerializeField, Tooltip("ステージセレクト")]
        private UI_StageSelect insUI_StageSelect;
        [SerializeField, Tooltip("初期武器選択")]
        private UI_InitEquipChange insUI_InitEquipChange;
        [SerializeField, Tooltip("アミュレット選択欄")]
        private UI_AmuretSamoParent insUI_AmuretParent;
        [SerializeField, Tooltip("召喚獣選択欄")]
        private UI_AmuretSamoParent insUI_SamonParent;

        /// <summary>
        /// Both are reset in OnEnableProc, so each opening starts on RETURN in MENU mode.
        /// </summary>
        private SELECT_INDEX enmSelectIndex = SELECT_INDEX.RETURN;
        private SELECT_MODE enmMode = SELECT_MODE.MENU;
        /// <summary>左右選択中の欄</summary>
        private UI_AmuretSamoParent insSelectItem;
        /// <summary>有効にしたフレームの入力を読まない</summary>
        private bool isLock;
        private AudioMake insAudioMake;
        private AudioClip adcSelectSe;
        private AudioClip adcConfirmSe;
        private AudioClip adcCancelSe;

        /// <summary>出撃するサバイバーステージのシーン名</summary>
        public string KeepSceneName_Suviver { get; set; } = "";
        /// <summary>召喚獣戦のシーン名</summary>
        public string KeepSceneName_Shooting { get; set; } = "";

        /// <summary>カーソルを項目へ動かす</summary>
        public SELECT_INDEX SetSelectIndex
        {
            // Every cursor move goes through this setter so the arrow animation follows the
            // selected row and any earlier cursor coroutine is stopped before the new one starts.
            set
            {
                enmSelectIndex = value;
                ArrowSet();
                if (cor != null)
                {
                    StopCoroutine(cor);
                }
                cor = StartCoroutine(CursolMove(lstTargetRect[(int)enmSelectIndex]));
            }
        }
        /// <summary>カーソルが離れた：左右選択を確定して終える</summary>
        public bool SetOutConfirm { set { if (value) ItemSelectEnd(); } }
        /// <summary>右クリック：左右選択を終える</summary>
        public bool SetOutCancel { set { if (value) ItemSelectEnd(); } }
        #endregion

        protected override void AwakeProc()
        {
            insAudioMake = Camera.main.GetComponent<AudioMake>();
            adcSelectSe = Common.SelectSeLoad();
            adcConfirmSe = Common.ConfirmSeLoad();
            adcCancelSe = Common.CancelSeLoad();
        }

        protected override void OnEnableProc()
        {
            enmSelectIndex = SELECT_INDEX.RETURN;
            enmMode = SELECT_MODE.MENU;
            // The first update after enabling only clears this flag, so nothing from that frame is
            // acted on.
            isLock = true;
            // Called with RETURN selected, so both selectors' arrows are stopped.
            ArrowSet();
            InitCursolPos();
        }

        /// <summary>
        /// Exactly one handler reads input per frame, chosen by enmMode.
        /// </summary>
        protected override void UpdateProc()
        {
            if (isLock)
            {
                isLock = false;
                return;
            }

            switch (enmMode)
            {
                case SELECT_MODE.MENU:
                    MenuInput();
                    break;

                case SELECT_MODE.WEPON:
                    // 武器選択が閉じたらメニューに戻る（閉じたフレームの入力は読まない）
                    if (!insUI_InitEquipChange.gameObject.activeSelf)
                    {
                        enmMode = SELECT_MODE.MENU;
                    }
                    break;

                case SELECT_MODE.ITEM:
                    ItemInput();
                    break;

                default:
                    break;
            }
        }

        /// <summary>
        /// メニューの入力（上下で項目、決定で実行、キャンセルで戻る）
        /// </summary>
        private void MenuInput()
        {
            // Negated, so a positive vertical input lowers the index toward RETURN; the clamp
            // stops at RETURN and START without wrapping.
            int intMove = -(int)PadKeyInput.TrigerInputVirtical();
            if (intMove != 0)
            {
                insAudioMake.PlaySe(adcSelectSe);
                SetSelectIndex = (SELECT_INDEX)Mathf.Clamp((int)enmSelectIndex + intMove, 0, (int)SELECT_INDEX.MAX - 1);
            }

            if (PadKeyInput.ConfirmButtonPush())
            {
                switch (enmSelectIndex)
                {
                    case SELECT_INDEX.RETURN:
                        ReturnAction();
                        break;
                    case SELECT_INDEX.WEPON_SELECT:
                        WeponAction();
                        break;
                    case SELECT_INDEX.AMURET_SELECT:
                        AmuletAction();
                        break;
                    case SELECT_INDEX.SAMON_SELECT:
                        SamonAction();
                        break;
                    case SELECT_INDEX.START:
                        StartAction();
                        break;
                    default:
                        break;
                }
            }
            else if (PadKeyInput.CancelButtonPush())
            {
                // Cancel in the menu does the same as choosing RETURN, sound included.
                ReturnAction();
            }
        }

        /// <summary>
        /// アミュレット・召喚獣の左右選択（決定・キャンセルで終える）
        /// </summary>
        private void ItemInput()
        {
            int intMove = (int)PadKeyInput.TrigerInputHorizontal();
            if (intMove != 0)
            {
                insAudioMake.PlaySe(adcSelectSe);
                // Each step is written straight into Common by the selector.
                insSelectItem.ItemScrool(intMove);
            }

            if (PadKeyInput.ConfirmButtonPush())
            {
                insAudioMake.PlaySe(adcConfirmSe);
                // Confirm and cancel both only leave ITEM mode; neither restores an earlier value,
                // since each scroll is already stored.
                SetOutConfirm = true;
            }
            else if (PadKeyInput.CancelButtonPush())
            {
                insAudioMake.PlaySe(adcCancelSe);
                SetOutCancel = true;
            }
        }

        /// <summary>
        /// 左右選択の開始
        /// </summary>
        private void ItemSelectStart(UI_AmuretSamoParent insItem)
        {
            insAudioMake.PlaySe(adcConfirmSe);
            insSelectItem = insItem;
            enmMode = SELECT_MODE.ITEM;
        }

        /// <summary>
        /// 左右選択の終了
        /// </summary>
        private void ItemSelectEnd()
        {
            // The guard means a mouse-driven SetOutConfirm or SetOutCancel while in MENU or WEPON
            // mode changes nothing.
            if (enmMode == SELECT_MODE.ITEM)
            {
                enmMode = SELECT_MODE.MENU;
            }
        }

        /// <summary>
        /// カーソルのある欄の左右矢印だけを動かす（マウスはそのまま矢印を押せる）
        /// </summary>
        private void ArrowSet()
        {
            insUI_AmuretParent.ArrowActive(enmSelectIndex == SELECT_INDEX.AMURET_SELECT);
            insUI_SamonParent.ArrowActive(enmSelectIndex == SELECT_INDEX.SAMON_SELECT);
        }

        /// <summary>
        /// ステージ選択へ戻る（UI_StageSelectのOnEnableがパネルを戻してこれを無効にする）
        /// </summary>
        public void ReturnAction()
        {
            insAudioMake.PlaySe(adcCancelSe);
            insUI_StageSelect.enabled = true;
        }

        /// <summary>
        /// 初期武器選択を開く
        /// </summary>
        public void WeponAction()
        {
            insAudioMake.PlaySe(adcConfirmSe);
            // Activating the picker runs its OnEnableProc; WEPON mode then makes UpdateProc wait
            // until it closes.
            insUI_InitEquipChange.gameObject.SetActive(true);
            enmMode = SELECT_MODE.WEPON;
        }

        /// <summary>
        /// アミュレットの左右選択
        /// </summary>
        public void AmuletAction()
        {
            // Enters ITEM mode from whatever mode is current, since ItemSelectStart does not check
            // it.
            ItemSelectStart(insUI_AmuretParent);
        }

        /// <summary>
        /// 召喚獣の左右選択
        /// </summary>
        public void SamonAction()
        {
            ItemSelectStart(insUI_SamonParent);
        }

        /// <summary>
        /// 編成を保存して選んだステージへ
        /// </summary>
        public void StartAction()
        {
            // The loadout is saved before the stage change starts.
            GameDataSaveLoad.HenseiSave();
            insUI_StageSelect.StageChangeStart(UI_StageSelect.STAGE_TYPE.NORMAL, insUI_StageSelect.SelectStage);
            // Disabling this component stops UpdateProc, so no further menu input is read.
            this.enabled = false;
        }
    }
}
