/*
 * Runs the stage select screen. Each frame it shows the picture and tip for the current choice.
 * Pad input then flips between the normal page and the shooting page, moves the choice left or
 * right within what progress has opened, and confirms or cancels; afterwards the cursor is
 * re-placed if the page or index changed. The chosen indices are static, so they are shared by all
 * instances and kept after this object is gone. Confirming a normal stage slides this list out and
 * the sub-weapon panel in, then disables this component, and OnEnable slides them back when it is
 * enabled again; shooting stages and cancel fade out and load a scene directly.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

using Assets.script.UI_HintTip;
using Assets.script.UI_DemoSkip;
using Assets.script.Input_Control;
using Assets.script.Audio;
using Assets.script.Gallery;
using Assets.script.Shop;



namespace Assets.script.UI_InterMission
{
    #region 補助構造体
    //====================補助構造体==================================
    /// <summary>
    /// ステセレ処理構造体
    /// </summary>
    [System.Serializable]
    public class StageSelectChanges
    {
        /// <summary>ステージクラスゲッター・セッター</summary>
        public UI_StageSelectSceneChange[] StageSelectChange
        {
            // Returns the inspector array itself, and UI_StageSelect indexes it by stage index, so
            // element i must describe stage i of its page.
            get { return this.tblInsStageSelectChange; }
            set { this.tblInsStageSelectChange = value; }
        }
        /// <summary>ステージクラス</summary>
        [SerializeField, Tooltip("ステージクラス")]
        private UI_StageSelectSceneChange[] tblInsStageSelectChange = new UI_StageSelectSceneChange[5];
    }
    //============================================================
    #endregion



    /// <summary>
    /// ステージ選択時の処理
    /// </summary>
    public class UI_StageSelect : MonoBehaviour
    {
        #region 定義域
        //===================定義域====================
        /// <summary>ステージ選択構造体</summary>
        public enum STAGE_SELECT
        {
            /// <summary>ステージ１</summary>
            STAGE_1,
            /// <summary>ステージ２</summary>
            STAGE_2,
            /// <summary>ステージ３</summary>
            STAGE_3,
            /// <summary>ステージ４</summary>
            STAGE_4,
            /// <summary>ステージ５</summary>
            STAGE_5,
            /// <summary>選択最大値</summary>
            MAX
        }
        /// <summary>3Dステージ選択構造体</summary>
        public enum STAGE_SELECT3D
        {
            /// <summary>ステージ１</summary>
            STAGE3D_1,
            /// <summary>ステージ２</summary>
            STAGE3D_2,
            /// <summary>ステージ３</summary>
            STAGE3D_3,
            /// <summary>ステージ４</summary>
            STAGE3D_4,
            /// <summary>選択最大値</summary>
            MAX
        }
        /// <summary>ステージ名選択モード列挙型</summary>
        public enum STAGE_TYPE
        {
            /// <summary>ステージ選択モード</summary>
            NORMAL,
            /// <summary>シューティングモード</summary>
            SHOTING,
            /// <summary>選択最大値</summary>
            MAX
        }
        /// <summary>アニメ重複防止用</summary>
        public enum LEFT_RIGHT_CURSOL
        {
            /// <summary>左カーソル</summary>
            LEFT,
            /// <summary>右カーソル</summary>
            RIGHT,
            /// <summary>選択最大値</summary>
            MAX
        }
        /// <summary>選択モード列挙型</summary>
        public enum SELECT_MODE
        {
            /// <summary>選択モード</summary>
            STAGE,
            /// <summary>サブウェポン設定モード</summary>
            SUB_WEPON,
            /// <summary>操作停止モード</summary>
            STOP
        }


        //===================定数部====================
        private const float CURSOL_MOVE_SPEED = 0.3f;

        //=================編集可能フィールド=================
        [Header("----ステセレ基本設定----")]
        [SerializeField, Tooltip("ステージセレクトスプライト反映先")]
        private Image imgStageSelect;
        /// <summary>
        /// Pictures for the normal page, indexed by enmSelectStage. Update reads one every frame,
        /// so every index the cursor can reach needs an element.
        /// </summary>
        [SerializeField, Tooltip("ステージイメージスプライト")]
        private Sprite[] tblSpr = new Sprite[(int)STAGE_SELECT.MAX];
        /// <summary>
        /// Pictures for the shooting page, indexed by enmSelect3DStage (0 to 3), although the array
        /// is sized by the five-entry normal enum.
        /// </summary>
        [SerializeField, Tooltip("シューティングステージイメージスプライト")]
        private Sprite[] tblShotSpr = new Sprite[(int)STAGE_SELECT.MAX];
        /// <summary>
        /// Parent of the normal stage slots. Child i is the cursor target for stage i, and this
        /// transform's own parent is the panel that ChangeStageMode moves up and down.
        /// </summary>
        [SerializeField, Tooltip("ステージセレクトのトランスフォーム")]
        private Transform tranStageSelect;
        /// <summary>
        /// Parent of the shooting stage slots, indexed the same way by enmSelect3DStage.
        /// </summary>
        [SerializeField, Tooltip("3Dシューティング用ステージセレクトのトランスフォーム")]
        private Transform tran3dStageSelect;
        [SerializeField, Tooltip("ステージ説明出力先")]
        private Text txtStageHintOut;
        /// <summary>
        /// Tip text per normal stage, written to txtStageHintOut by Update.
        /// </summary>
        [SerializeField, Multiline, Tooltip("ステージ説明")]
        private string[] strSvTips = new string[(int)STAGE_SELECT.MAX];
        /// <summary>
        /// Tip text per shooting stage, indexed by enmSelect3DStage.
        /// </summary>
        [SerializeField, Multiline, Tooltip("シューティング説明")]
        private string[] strShTips = new string[(int)STAGE_SELECT.MAX];
        /// <summary>
        /// Arrow display that marks the page not on view; its arrows are toggled whenever the page
        /// changes.
        /// </summary>
        [SerializeField, Tooltip("ページチェンジ表示スクリプト")]
        private UI_StageSelectPageChange insUI_StageSelectPageChange;
        /// <summary>
        /// Receives the caption, the 1-based number and the stage name from CursolPosSet.
        /// </summary>
        [SerializeField, Tooltip("ステージ名出力エリア")]
        private Text txtStageNameOut;

        /// <summary>
        /// One entry per STAGE_TYPE: element 0 lists the normal stages and element 1 the shooting
        /// stages, and each supplies a display name, a target scene and an open flag.
        /// </summary>
        [SerializeField, Tooltip("ステセレ処理")]
        private StageSelectChanges[] tblInsStageSelectChanges = new StageSelectChanges[(int)STAGE_TYPE.MAX];

        [Header("----ヒントメッセージ設定----")]
        [SerializeField, Tooltip("ヘルプ")]
        private UI_HintTips insHintTips;
        /// <summary>
        /// Shown by ChangeHelp and PageChangeMove while the normal page is up, once ProgressStage
        /// is at least 2.
        /// </summary>
        [SerializeField, Tooltip("解放時のノーマルステージ選択説明文")]
        private string strOpenHint_Upper = "";
        /// <summary>
        /// Shown the same way while the shooting page is up.
        /// </summary>
        [SerializeField, Tooltip("解放時のシューティングステージ説明文")]
        private string strOpenHint_Down = "";

        /// <summary>
        /// The sub-weapon panel. Awake takes its UI_SubWeponSelect component and records its
        /// starting x, which ResetSubWeponPos slides back to.
        /// </summary>
        [Header("----サブ選択設定---")]
        [SerializeField, Tooltip("アミュレット他選択ウィンドウ")]
        private Transform tranSubWeponSetting;
        /// <summary>
        /// Masked frame around the stage list, slid sideways together with the sub-weapon panel.
        /// When its x differs from the value recorded in Awake, ResetSubWeponPos knows a slide-back
        /// is needed.
        /// </summary>
        [SerializeField, Tooltip("ステセレ枠（マスク部分）")]
        private Transform tranStageSelectSpace;
        /// <summary>
        /// Target x of the frame while the sub-weapon panel is shown.
        /// </summary>
        [SerializeField, Tooltip("ステセレ移動先座標")]
        private float fStageSelectXpos;
        /// <summary>
        /// Target x of the sub-weapon panel while it is shown.
        /// </summary>
        [SerializeField, Tooltip("アミュレット他選択ウィンドウ移動先座標")]
        private float fSubSelectXpos;
        /// <summary>
        /// Highlight that CursolPosSet fits over the selected slot; it is hidden while panels move.
        /// </summary>
        [SerializeField, Tooltip("セレクトカーソルのイメージ")]
        private Image imgSelectCursol;
        /// <summary>
        /// Gets the selected normal stage's scene name through DefaultChkSet each time the cursor
        /// settles on a normal stage.
        /// </summary>
        [SerializeField] UI_ChkBox insChkBox;

        /// <summary>
        /// x positions captured in Awake before any sliding; they are the targets of the
        /// slide-back.
        /// </summary>
        private float fStageSelectOriginalPos;
        private float fSubWeponSelectOriginalPos;

        //===============キープ変数============
        /// <summary>選択ステージキープ</summary>
        public static STAGE_SELECT enmSelectStage = STAGE_SELECT.STAGE_1;
        /// <summary>選択3Dステージキープ</summary>
        [System.NonSerialized] public static STAGE_SELECT3D enmSelect3DStage = STAGE_SELECT3D.STAGE3D_1;
        /// <summary>処理ロック用</summary>
        private bool isLock = false;
        /// <summary>取得ステージ情報構造体</summary>
        [System.NonSerialized]
        public STAGE_TYPE enmStagetype;

        /// <summary>音楽作成クラス用</summary>
        private AudioMake insAudioMake;
        /// <summary>
        /// Loop and intro clips handed to PlayBgm in Start.
        /// </summary>
        [Header("----音楽---")]
        [SerializeField, Tooltip("ループBgm")] AudioClip adcBgmLoop;
        [SerializeField, Tooltip("ループBgm")] AudioClip adcBgmIntro;
        /// <summary>セレクトSe</summary>
        private AudioClip adcSelectSe;
        /// <summary>サブウェポン変更完了SE</summary>
        private AudioClip adcConfirmSe;
        /// <summary>キャンセルSe</summary>
        private AudioClip adcCancelSe;

        /// <summary>前回の選択ステージ取得用</summary>
        private STAGE_SELECT enmOldSelectStage = STAGE_SELECT.MAX;
        /// <summary>前回の選択3Dステージ取得用</summary>
        private STAGE_SELECT3D enmOldSelect3DStage = STAGE_SELECT3D.MAX;
        /// <summary>前回取得ステージ構造体</summary>
        private STAGE_TYPE enmOldStagetype = STAGE_TYPE.MAX;

        /// <summary>ステージモード変更コルーチン</summary>
        private Coroutine corChangeStageMode = null;


        /// <summary>アミュレットシーン</summary>
        private UI_SubWeponSelect insUi_SubWeponScene;
        /// <summary>サブウェポンアニメ用</summary>
        private Coroutine corSubWeponSet = null;
        /// <summary>選択モード</summary>
        private SELECT_MODE enmSelectMode = SELECT_MODE.STAGE;
        //====================================

        //=================隠蔽フィールド====================
        /// <summary>コルーチン用変数</summary>
        private Coroutine corStageChange = null;
        //==================================================

        //==========プロパティ=============
        /// <summary>セレクトしているステージ取得用</summary>
        public RectTransform GetStageSelectTran { get { return tranStageSelect.GetChild((int)enmSelectStage).transform.GetComponent<RectTransform>(); } }
        /// <summary>3Dセレクトしているステージ取得用</summary>
        public RectTransform Get3DStageSelectTran { get { return tran3dStageSelect.GetChild((int)enmSelect3DStage).transform.GetComponent<RectTransform>(); } }
        /// <summary>3Dステージ選択プロパティ</summary>
        public STAGE_SELECT3D SelectStage3D { get { return enmSelect3DStage; } set { enmSelect3DStage = value; } }
        /// <summary>ステージ選択プロパティ</summary>
        public STAGE_SELECT SelectStage { get { return enmSelectStage; } set { enmSelectStage = value; } }
        /// <summary>選択モード</summary>
        public SELECT_MODE SelectMode { set { enmSelectMode = value; } get { return enmSelectMode; } }
        //================================
        #endregion

        /// <summary>
        /// ヒントアイコン表示変更
        /// </summary>
        private void ChangeHelp()
        {
            // Below progress 2 the shooting page cannot be reached, so a fixed control hint
            // replaces the page-specific text.
            if (Common.ProgressStage >= 2)
            {
                //ステージモードによって変更
                switch (this.enmStagetype)
                {
                    case STAGE_TYPE.NORMAL:
                        this.insHintTips.HintTipsChange(strOpenHint_Upper);
                        break;

                    case STAGE_TYPE.SHOTING:
                        this.insHintTips.HintTipsChange(strOpenHint_Down);
                        break;

                    default:
                        break;
                }

                // Also stops any page-flip animation still running and clears its handle.
                if (corChangeStageMode != null)
                {
                    StopCoroutine(corChangeStageMode);
                    corChangeStageMode = null;
                }
            }
            else this.insHintTips.HintTipsChange("←→……選択　A……決定");
        }


        /// <summary>
        /// キャンセル受付処理
        /// </summary>
        private void CancelInput()
        {
            //選択モード時に
            if (this.enmSelectMode == SELECT_MODE.STAGE)
            {
                // Cancel counts only while the stage list has control; page flips and slides set
                // the mode to STOP, so cancel is ignored during them.
                if (PadKeyInput.CancelButtonPush())
                {
                    //タイトルへ飛ばす
                    StartCoroutine(this.ReturnTitle());
                    // Locks input so Update handles nothing else while the fade runs ahead of the
                    // title scene.
                    this.isLock = true;
                }
            }
        }

        /// <summary>
        /// タイトルへ戻る処理
        /// </summary>
        /// <returns>コルーチン</returns>
        IEnumerator ReturnTitle()
        {
            //キャンセルＳｅ再生
            this.insAudioMake.PlaySe(this.adcCancelSe);

            // The title scene loads only after the wait for the fade time.
            Common.UI_FadeOutMake();
            yield return Common.WaitTimeStateNonStop(Common.UI_FADE_OUT_TIME);

            //タイトルへジャンプ
            SceneManager.LoadScene("Title_1");
        }


        /// <summary>
        /// 決定ボタン処理
        /// </summary>
        private void ConfirmInput()
        {
            // Confirm is gated only by isLock in Update, not by the select mode. On the normal
            // page it opens the sub-weapon panel instead of loading a scene, while on the shooting
            // page it starts the scene change at once.
            if (PadKeyInput.ConfirmButtonPush())
            {
                //ステージモードによって変更
                switch (this.enmStagetype)
                {
                    case STAGE_TYPE.NORMAL:
                        this.ToSubWeponSelect();
                        break;

                    // The stage argument does not pick the scene here: for SHOTING, StageChange
                    // loads KeepSceneName_Shooting, which CursolPosSet stored from the 3D
                    // selection.
                    case STAGE_TYPE.SHOTING:
                        //3Dシューティングへシーン遷移
                        this.StageChangeStart(this.enmStagetype, enmSelectStage);
                        break;

                    default:
                        break;
                }
            }
        }


        /// <summary>
        /// ページめくり処理
        /// </summary>
        private void PageChangeMove()
        {
            // Runs once per page change. enmOldStagetype starts at MAX, so the first Update also
            // starts a flip, which moves the list to the current page's position.
            if (this.enmOldStagetype != this.enmStagetype)
            {
                if (Common.ProgressStage >= 2)
                {
                    //ステージモードによって変更
                    switch (this.enmStagetype)
                    {
                        case STAGE_TYPE.NORMAL:
                            this.insHintTips.HintTipsChange(strOpenHint_Upper);
                            break;

                        case STAGE_TYPE.SHOTING:
                            this.insHintTips.HintTipsChange(strOpenHint_Down);
                            break;

                        default:
                            break;
                    }

                    if (corChangeStageMode != null)
                    {
                        StopCoroutine(corChangeStageMode);
                        corChangeStageMode = null;
                    }
                }

                // Started whatever the progress, so even with only the normal page the list gets
                // aligned and the cursor placed.
                this.corChangeStageMode = StartCoroutine(this.ChangeStageMode());

                this.enmOldStagetype = this.enmStagetype;
            }
        }

        /// <summary>
        /// ステセレカーソル移動(UI版)
        /// </summary>
        /// <param name="TranObj">ステージ一覧の親</param>
        /// <param name="intChildIndex">番号</param>
        /// <param name="strCaption">キャプション</param>
        private void CursolPosSet(Transform TranObj, int intChildIndex, string strCaption)
        {
            // Builds the caption with a 1-based number: index 2 on the normal page gives "ステージ 3 :
            // " followed by that entry's name. The row comes from the current page, so
            // intChildIndex must be valid for that page's table.
            this.txtStageNameOut.text = strCaption + (intChildIndex + 1) + " : " + tblInsStageSelectChanges[(int)enmStagetype].StageSelectChange[intChildIndex].GetStageName;

            // Keeps the sub-weapon screen's stored scene name in step with the cursor, so a later
            // confirm loads the stage that is under the cursor now.
            if (this.enmStagetype == STAGE_TYPE.NORMAL)
            {
                this.insUi_SubWeponScene.KeepSceneName_Suviver = tblInsStageSelectChanges[(int)STAGE_TYPE.NORMAL].StageSelectChange[intChildIndex].GetNextStageName;
                insChkBox.DefaultChkSet(insUi_SubWeponScene.KeepSceneName_Suviver);
            }
            else if (this.enmStagetype == STAGE_TYPE.SHOTING)
            {
                this.insUi_SubWeponScene.KeepSceneName_Shooting = tblInsStageSelectChanges[(int)STAGE_TYPE.SHOTING].StageSelectChange[intChildIndex].GetNextStageName;
            }

            // Copies position, size and scale from the chosen slot so the highlight covers it
            // exactly.
            this.imgSelectCursol.rectTransform.position = TranObj.transform.GetChild(intChildIndex).GetComponent<RectTransform>().position;
            this.imgSelectCursol.rectTransform.sizeDelta = TranObj.transform.GetChild(intChildIndex).GetComponent<RectTransform>().sizeDelta;
            this.imgSelectCursol.rectTransform.localScale = TranObj.transform.GetChild(intChildIndex).GetComponent<RectTransform>().localScale;
        }

        /// <summary>
        /// ステージセレクト時のカーソル移動
        /// </summary>
        private void IndexChangeCursolMove()
        {
            // Only the index of the page on view is watched.
            if (this.enmStagetype == STAGE_TYPE.NORMAL)
            {
                if (this.enmOldSelectStage != enmSelectStage)
                {
                    //選択Se再生
                    this.insAudioMake.PlaySe(this.adcSelectSe); //選択Se再生

                    // Both markers are reset to MAX before the new one is recorded. After a page
                    // switch the other page's marker therefore no longer matches, and on the next
                    // Update its cursor is placed with the select sound.
                    this.enmOldSelectStage = STAGE_SELECT.MAX;
                    this.enmOldSelect3DStage = STAGE_SELECT3D.MAX;

                    this.CursolPosSet(this.tranStageSelect, (int)enmSelectStage, "ステージ ");

                    this.enmOldSelectStage = enmSelectStage;
                }
            }
            else if (this.enmStagetype == STAGE_TYPE.SHOTING)
            {
                if (this.enmOldSelect3DStage != enmSelect3DStage)
                {
                    //選択Se再生
                    this.insAudioMake.PlaySe(this.adcSelectSe); //選択Se再生

                    this.enmOldSelectStage = STAGE_SELECT.MAX;
                    this.enmOldSelect3DStage = STAGE_SELECT3D.MAX;

                    this.CursolPosSet(this.tran3dStageSelect, (int)enmSelect3DStage, "召喚獣戦 ");

                    this.enmOldSelect3DStage = enmSelect3DStage;
                }
            }
        }


        /// <summary>
        /// ステージ選択範囲限定処理
        /// </summary>
        private void StgModeLimit()
        {
            //ステージモードによって変更
            switch (this.enmStagetype)
            {
                // Left and right change the index only within the page on view.
                case STAGE_TYPE.NORMAL:
                    this.NormalStageSelect();
                    break;

                case STAGE_TYPE.SHOTING:
                    this.ShottingStageSelect();
                    break;

                default:
                    break;
            }
        }


        /// <summary>
        /// ステージ切り替え受付け処理
        /// </summary>
        private void SelectStgPtn()
        {
            //十字ボタン用上下操作
            int intUpDown = Mathf.FloorToInt(PadKeyInput.TrigerInputVirtical());

            //10ステージをクリアしていない場合
            if (Common.ProgressStage <= 1 && intUpDown == -1) intUpDown = 0;

            // -1 (down) moves from the normal page to the shooting page and +1 moves back. Below
            // progress 2 a down press was zeroed just above, so only the normal page is reachable,
            // and a press toward the page already shown does nothing. Only enmStagetype changes
            // here; PageChangeMove notices the difference later in the same Update and starts the
            // flip.
            if (intUpDown != 0)
            {
                if (intUpDown == -1)
                {
                    if(this.enmStagetype == STAGE_TYPE.NORMAL)
                    {
                        this.enmStagetype = STAGE_TYPE.SHOTING;
                        // The arrow points to the page not on view: on the shooting page only the
                        // up arrow shows.
                        this.insUI_StageSelectPageChange.DownArrowVisible(false);
                        this.insUI_StageSelectPageChange.UpArrowVisible(true);
                    }
                }
                else if (intUpDown == 1)
                {
                    if (this.enmStagetype == STAGE_TYPE.SHOTING)
                    {
                        this.enmStagetype = STAGE_TYPE.NORMAL;
                        this.insUI_StageSelectPageChange.DownArrowVisible(true);
                        this.insUI_StageSelectPageChange.UpArrowVisible(false);
                    }
                }
            }
        }


        /// <summary>
        /// Caches the sub-weapon component and both panels' starting x before OnEnable's slide-back
        /// coroutine compares against them.
        /// </summary>
        private void Awake()
        {
            Common.LoadDatabase();
            //サブウェポンシーン取得
            insUi_SubWeponScene = tranSubWeponSetting.transform.GetComponent<UI_SubWeponSelect>();

            fStageSelectOriginalPos = tranStageSelectSpace.localPosition.x;
            fSubWeponSelectOriginalPos = tranSubWeponSetting.localPosition.x;
        }


        /// <summary>
        /// スタート関数
        /// </summary>
        private void Start()
        {
            // On entering this screen, coins are turned into shop money, the enemy counter is
            // cleared and the game is saved.
            ShopCommon.CoinToShopMoney();
            Common.EnemyDestoroyCount = 0;
            GameDataSaveLoad.GameDataSave();

            //タイムスケール調整
            Time.timeScale = 1.0f;

            // The slides and the page flip advance a fixed step per frame, so their duration
            // follows this frame rate.
            Application.targetFrameRate = 60;

            // AudioMake must be on the main camera; every sound on this screen goes through it.
            insAudioMake = Camera.main.GetComponent<AudioMake>();

            adcConfirmSe = Common.ConfirmSeLoad();           //決定Se
            adcCancelSe = Common.CancelSeLoad();            //キャンセルSe
            adcSelectSe = Common.SelectSeLoad();

            // Switches the game state to GO just after startup.
            Invoke("GoInvoke", 0.001f);

            insAudioMake.PlayBgm(adcBgmLoop, adcBgmIntro, 32.8f);

            Common.gPlayerState = Common.OBJ_STATE.NORMAL;
            Common.intReroleCount = 1;
        }

        void GoInvoke()
        {
            // Leaves the state alone if a message box opened in the meantime; Update stops
            // handling input while the state is MSG_BOX.
            if (Common.g_GameState != Common.GAME_STATE.MSG_BOX)
            {
                Common.g_GameState = Common.GAME_STATE.GO;
            }
        }



        /// <summary>
        /// 更新関数
        /// </summary>
        private void Update()
        {
            //モード別ステージ表示関数
            if (this.enmStagetype == STAGE_TYPE.NORMAL)
            {
                // The picture and tip are refreshed every frame before the message-box check, so
                // they stay current even while input is suspended.
                this.imgStageSelect.sprite = this.tblSpr[(int)enmSelectStage];
                this.txtStageHintOut.text = this.strSvTips[(int)enmSelectStage];
            }
            else if (this.enmStagetype == STAGE_TYPE.SHOTING)
            {
                this.imgStageSelect.sprite = this.tblShotSpr[(int)enmSelect3DStage];
                this.txtStageHintOut.text = this.strShTips[(int)enmSelect3DStage];
            }

            // While a message box is up, none of the rest runs: no input, no page flip and no
            // cursor update.
            if (Common.g_GameState == Common.GAME_STATE.MSG_BOX)
            {
                return;
            }

            // The page switch comes first, so ConfirmInput and the left/right handler act on the
            // page chosen this frame. PageChangeMove and IndexChangeCursolMove then react to what
            // input changed, and they run even while locked.
            if(!this.isLock)
            {
                //ステージモード切り替え
                this.SelectStgPtn();

                //決定ボタン処理
                this.ConfirmInput();

                //キャンセル処理
                this.CancelInput();

                //ステージ切り替え範囲限定↑↓
                this.StgModeLimit();
            }

            //ステージモードページめくり関数
            this.PageChangeMove();

            //選択した番号が違う場合にカーソル移動を実行
            this.IndexChangeCursolMove();

        }

        /// <summary>
        /// Hides both arrows whenever this component is disabled, as happens at the end of
        /// SubWeponSelect.
        /// </summary>
        private void OnDisable()
        {
            this.insUI_StageSelectPageChange.DownArrowVisible(false);
            this.insUI_StageSelectPageChange.UpArrowVisible(false);
        }


        /// <summary>
        /// 起動時処理
        /// </summary>
        private void OnEnable()
        {
            // Makes IndexChangeCursolMove re-place the cursor on the next Update after every
            // enable.
            this.enmOldSelectStage = STAGE_SELECT.MAX;
            this.enmOldSelect3DStage = STAGE_SELECT3D.MAX;

            //10ステージクリア以前の場合は表示切り替えを行わない
            if (Common.ProgressStage > 1)
            { Invoke("DelaySet", 0.01f); }
            else
            {
                // Below progress 2 the page arrows stay hidden, since only the normal page can be
                // reached.
                this.insUI_StageSelectPageChange.gameObject.SetActive(false);
                this.insUI_StageSelectPageChange.DownArrowVisible(false);
                this.insUI_StageSelectPageChange.UpArrowVisible(false);
            }

            // Slides the panels back if a sub-weapon selection left them out. This coroutine also
            // holds corSubWeponSet, so ToSubWeponSelect ignores confirm until it has finished.
            this.corSubWeponSet = StartCoroutine(this.ResetSubWeponPos());

            //ヘルプ文字設定
            Invoke("HelpSet", 0.01f);
        }

        /// <summary>
        /// ヘルプ文字設定
        /// </summary>
        void HelpSet()
        {
            this.ChangeHelp();
        }

        /// <summary>
        /// 矢印生成タイミング遅延発動
        /// </summary>
        void DelaySet()
        {
            // If the arrow object was inactive until now, activating it runs its Awake, which
            // fetches the arrow images that the calls below need.
            this.insUI_StageSelectPageChange.gameObject.SetActive(true);
            if (this.enmStagetype == STAGE_TYPE.NORMAL)
            {
                this.insUI_StageSelectPageChange.DownArrowVisible(true);
                this.insUI_StageSelectPageChange.UpArrowVisible(false);
            }
            else if (this.enmStagetype == STAGE_TYPE.SHOTING)
            {
                this.insUI_StageSelectPageChange.DownArrowVisible(false);
                this.insUI_StageSelectPageChange.UpArrowVisible(true);
            }
        }


        /// <summary>
        /// ステージモードを変更する関数
        /// </summary>
        public void InputPageChange(STAGE_TYPE wrkType)
        {
            //ステージモードを判定して必要な移動を実行する
            if (wrkType == STAGE_TYPE.SHOTING)
            {
                // Performs the same page switch and arrow update as SelectStgPtn for callers
                // outside this class, without a progress check. PageChangeMove picks up the change
                // on the next Update.
                if (this.enmStagetype == STAGE_TYPE.NORMAL)
                {
                    this.enmStagetype = STAGE_TYPE.SHOTING;
                    this.insUI_StageSelectPageChange.DownArrowVisible(false);
                    this.insUI_StageSelectPageChange.UpArrowVisible(true);
                }

            }
            else if (wrkType == STAGE_TYPE.NORMAL)
            {
                if (this.enmStagetype == STAGE_TYPE.SHOTING)
                {
                    this.enmStagetype = STAGE_TYPE.NORMAL;
                    this.insUI_StageSelectPageChange.DownArrowVisible(true);
                    this.insUI_StageSelectPageChange.UpArrowVisible(false);
                }
            }
        }

        /// <summary>
        /// ステージ移動実行関数（UI版)
        /// </summary>
        /// <param name="mode">ステージスタイル</param>
        /// <param name="stage">ステージナンバー</param>
        public bool StageChangeStart(STAGE_TYPE mode, STAGE_SELECT stage)
        {
            // Always returns true. corStageChange is never reset here, so only the first call
            // starts a scene change; later calls just set the mode to STOP again.
            bool bRet = true;

            // STOP makes CancelInput ignore cancel from here on.
            this.enmSelectMode = SELECT_MODE.STOP;

            //未起動の場合
            if (this.corStageChange == null)
            {
                this.corStageChange = StartCoroutine(this.StageChange(mode, stage));
                this.insAudioMake.PlaySe(this.adcConfirmSe);
            }

            return (bRet);
        }


        /// <summary>
        /// ただの移動処理
        /// </summary>
        private IEnumerator StageChange(STAGE_TYPE mode, STAGE_SELECT stage)
        {
            // The scene loads only after the fade and the wait.
            Common.UI_FadeOutMake();
            yield return Common.WaitTimeStateNonStop(40);

            Debug.Log("んあ？");
            if (mode == STAGE_TYPE.NORMAL)
            {
                // Writes the chosen entry's scene name into the sub-weapon screen's stored name
                // and loads that same scene.
                SceneManager.LoadScene(this.insUi_SubWeponScene.KeepSceneName_Suviver = tblInsStageSelectChanges[(int)mode].StageSelectChange[(int)stage].GetNextStageName);
            }
            else if (mode == STAGE_TYPE.SHOTING)
            {
                // Records the shooting scene's name in UI_Gallery_Parent.gBeforeSceneName before
                // loading it.
                UI_Gallery_Parent.gBeforeSceneName = this.insUi_SubWeponScene.KeepSceneName_Shooting;
                SceneManager.LoadScene(this.insUi_SubWeponScene.KeepSceneName_Shooting);
            }
        }


        /// <summary>
        /// サブウェポン選択処理
        /// </summary>
        public void ToSubWeponSelect()
        {
            //コルーチンが未起動の場合
            if (this.corSubWeponSet == null)
            {
                // The shared coroutine field blocks a second confirm while either slide is
                // running.
                this.insAudioMake.PlaySe(this.adcConfirmSe);
                this.corSubWeponSet = StartCoroutine(this.SubWeponSelect());
            }
        }

        private IEnumerator SubWeponSelect()
        {
            this.imgSelectCursol.transform.gameObject.SetActive(false);
            this.insUI_StageSelectPageChange.gameObject.SetActive(false);

            // Locks input here and hands control to the sub-weapon component before sliding.
            isLock = true;
            this.insUi_SubWeponScene.enabled = true;

            this.enmSelectMode = SELECT_MODE.STOP;

            bool isLoop = true;

            while (isLoop)
            {
                //正面に移動
                //移動先の座標
                Vector3 wrkStageSelect = this.tranStageSelectSpace.localPosition;
                //戻り位置の座標
                Vector3 wrkSubWepon = this.tranSubWeponSetting.localPosition;
                // Each frame covers 30% of the remaining distance. For a 100-unit gap the gap goes
                // 70, 49, 34.3 and so on, and drops inside the 0.1 snap band after 20 frames.
                wrkStageSelect.x = Mathf.Lerp(wrkStageSelect.x, this.fStageSelectXpos, CURSOL_MOVE_SPEED);
                wrkSubWepon.x = Mathf.Lerp(wrkSubWepon.x, this.fSubSelectXpos, CURSOL_MOVE_SPEED);

                this.tranStageSelectSpace.localPosition = wrkStageSelect;
                this.tranSubWeponSetting.localPosition = wrkSubWepon;

                //座標の誤差修正
                if ((wrkStageSelect.x < (this.fStageSelectXpos + 0.1f)) && (wrkStageSelect.x > (this.fStageSelectXpos - 0.1f)))
                {
                    // Only the frame's x is tested; the sub-weapon panel is snapped onto its
                    // target at the same moment, whatever its own gap.
                    wrkStageSelect.x = this.fStageSelectXpos;
                    wrkSubWepon.x = this.fSubSelectXpos;

                    this.tranStageSelectSpace.localPosition = wrkStageSelect;
                    this.tranSubWeponSetting.localPosition = wrkSubWepon;

                    //ループ処理の脱出
                    isLoop = false;
                }
                yield return null;
            }
            Debug.Log("SubWeponSelect終わり");
            // One more frame passes before the cursor reappears and the mode becomes SUB_WEPON.
            yield return null;
            this.imgSelectCursol.transform.gameObject.SetActive(true);

            // Disabling this component stops Update, and OnDisable hides the arrows, but the
            // coroutine keeps running, so the handle below is still cleared.
            this.enmSelectMode = SELECT_MODE.SUB_WEPON;

            //処理を終了
            this.enabled = false;

            //コルーチンの削除
            this.corSubWeponSet = null;
        }



        /// <summary>
        /// 位置戻し処理
        /// </summary>
        private IEnumerator ResetSubWeponPos()
        {
            // The cursor stays hidden while the list may be sliding back.
            this.imgSelectCursol.gameObject.SetActive(false);

            yield return null;

            // The mode stays STOP for the whole slide-back, so cancel is ignored until it ends.
            this.enmSelectMode = SELECT_MODE.STOP;

            //位置戻し済じゃない場合
            if (this.tranStageSelectSpace.localPosition.x != this.fStageSelectOriginalPos)
            {
                //ループファラグ
                bool isLoop = true;

                // isLock is released only in this branch, when the panels were out; if they are
                // already at their original place the lock stays as it was.
                this.insUi_SubWeponScene.enabled = false;
                isLock = false;

                //isLoopがfalseになるまで繰り返す
                while (isLoop)
                {
                    //正面に移動
                    //移動先の座標
                    Vector3 wrkStageSelect = this.tranStageSelectSpace.localPosition;
                    //戻り位置の座標
                    Vector3 wrkSubWepon = this.tranSubWeponSetting.localPosition;
                    // Same 30% per-frame approach as SubWeponSelect, this time toward the
                    // positions recorded in Awake.
                    wrkStageSelect.x = Mathf.Lerp(wrkStageSelect.x, this.fStageSelectOriginalPos, CURSOL_MOVE_SPEED);
                    wrkSubWepon.x = Mathf.Lerp(wrkSubWepon.x, this.fSubWeponSelectOriginalPos, CURSOL_MOVE_SPEED);

                    this.tranStageSelectSpace.localPosition = wrkStageSelect;
                    this.tranSubWeponSetting.localPosition = wrkSubWepon;

                    // Keeps the hidden cursor on the selected slot while the list moves.
                    this.DainyuSelectPos();

                    //座標の誤差修正
                    if ((wrkStageSelect.x < (this.fStageSelectOriginalPos + 0.1f)) && (wrkStageSelect.x > (this.fStageSelectOriginalPos - 0.1f)))
                    {
                        wrkStageSelect.x = this.fStageSelectOriginalPos;
                        wrkSubWepon.x = this.fSubWeponSelectOriginalPos;

                        this.tranStageSelectSpace.localPosition = wrkStageSelect;
                        this.tranSubWeponSetting.localPosition = wrkSubWepon;

                        //ループ処理の脱出
                        isLoop = false;
                    }

                    yield return null;

                }

                Debug.Log("位置戻し完了");
            }


            //カーソル表示位置初期化
            if (this.enmStagetype == STAGE_TYPE.NORMAL)
            {
                // Fits the cursor with full size and scale and refreshes the stored scene names,
                // whether or not a slide took place.
                this.CursolPosSet(this.tranStageSelect, (int)enmSelectStage, "ステージ ");
            }
            else if (this.enmStagetype == STAGE_TYPE.SHOTING)
            {
                this.CursolPosSet(this.tran3dStageSelect, (int)enmSelect3DStage, "召喚獣戦 ");
            }

            // Only now do cancel input and the stage list get control again.
            this.enmSelectMode = SELECT_MODE.STAGE;

            this.imgSelectCursol.gameObject.SetActive(true);

            this.corSubWeponSet = null;
        }


        /// <summary>
        /// セレクトカーソル侵入位置設定
        /// </summary>
        private void DainyuSelectPos()
        {
            //カーソル表示位置初期化
            if (this.enmStagetype == STAGE_TYPE.NORMAL)
            {
                // Copies only the position; size, scale, caption and scene names are left to
                // CursolPosSet.
                this.imgSelectCursol.rectTransform.position = this.tranStageSelect.transform.GetChild((int)enmSelectStage).GetComponent<RectTransform>().position;
            }
            else if (this.enmStagetype == STAGE_TYPE.SHOTING)
            {
                this.imgSelectCursol.rectTransform.position = this.tran3dStageSelect.transform.GetChild((int)enmSelect3DStage).GetComponent<RectTransform>().position;
            }
        }


        /// <summary>
        /// ページめくり処理アニメ
        /// </summary>
        /// <returns>アニメ</returns>
        private IEnumerator ChangeStageMode()
        {
            Vector3 wrkPos = new Vector3();
            float wrkTo = 0.0f;

            this.enmSelectMode = SELECT_MODE.STOP;

            // Target y for the list's parent: 0 shows the normal page and 384 the shooting page.
            switch (this.enmStagetype)
            {
                case STAGE_TYPE.NORMAL:
                    wrkTo = 0.0f;
                    break;

                case STAGE_TYPE.SHOTING:
                    wrkTo = 384.0f;
                    break;

                default:
                    break;
            }

            this.insAudioMake.PlaySe(this.adcSelectSe); //選択Se再生
            this.imgSelectCursol.gameObject.SetActive(false);
            while (true)
            {
                wrkPos = this.tranStageSelect.transform.parent.transform.localPosition;
                // Moves at most 50 units per frame, so going from 0 to 384 takes 8 frames: 350
                // after seven, then the last 34.
                wrkPos.y = Mathf.MoveTowards(wrkPos.y, wrkTo, 50.0f);
                this.tranStageSelect.transform.parent.transform.localPosition = wrkPos;

                // Once in place, the cursor is fitted to this page's selected slot, which also
                // updates the stored scene name.
                if ((wrkPos.y < (wrkTo + 0.1f)) && (wrkPos.y > (wrkTo - 0.1f)))
                {
                    //ステージモードによって変更
                    switch (this.enmStagetype)
                    {
                        case STAGE_TYPE.NORMAL:
                            this.CursolPosSet(this.tranStageSelect, (int)enmSelectStage, "ステージ ");
                            break;

                        case STAGE_TYPE.SHOTING:
                            this.CursolPosSet(this.tran3dStageSelect, (int)enmSelect3DStage, "召喚獣戦 ");
                            break;

                        default:
                            break;
                    }


                    break;
                }
                yield return null;
            }

            this.imgSelectCursol.gameObject.SetActive(true);
            this.enmSelectMode = SELECT_MODE.STAGE;

            // Clearing the handle lets ChangeHelp and PageChangeMove see that no flip is running.
            this.corChangeStageMode = null;
        }




        /// <summary>
        /// ノーマルステージ選択
        /// </summary>
        private void NormalStageSelect()
        {
            //十字ボタン左右入力
            int intMove = (int)PadKeyInput.TrigerInputHorizontal();

            // The (int) cast truncates toward zero, unlike the FloorToInt used on the shooting
            // page. The bounds form one else-if chain: 0 to 4 first, and the progress limit only
            // if both pass, so index k is reachable only when ProgressStage ≥ k. With
            // ProgressStage 2 at index 2, pressing right gives 3, which is set back to 2.
            if (intMove != 0)//カーソルが動いていたら
            {
                //現在の選択を取得
                int wrkStage = (int)enmSelectStage;

                //変える方向に応じて数値変更
                wrkStage += intMove;

                //選択範囲限定
                if (wrkStage > ((int)STAGE_SELECT.MAX - 1)) wrkStage = (int)STAGE_SELECT.MAX - 1;
                else if (wrkStage < (int)STAGE_SELECT.STAGE_1) wrkStage = (int)STAGE_SELECT.STAGE_1;

                //進行度に応じて制限をかける
                else if (wrkStage > Common.ProgressStage) wrkStage = Common.ProgressStage;

                //次のステージを代入
                enmSelectStage = (STAGE_SELECT)wrkStage;

            }
        }


        /// <summary>
        /// シューティングステージ選択
        /// </summary>
        private void ShottingStageSelect()
        {
            // The number of open shooting entries is used as the limit, so the open entries are
            // treated as the first ones in the list.
            int intOpenMax = 0;
            //十字ボタン左右入力
            int intMove = Mathf.FloorToInt(PadKeyInput.TrigerInputHorizontal());
            // With 2 entries open at index 1, pressing right gives 2, which is ≥ 2 and becomes 1;
            // pressing left from 0 gives -1, which is clamped to 0.
            if (intMove != 0)//カーソルが動いていたら
            {
                //現在の選択を取得
                int wrkStage = (int)enmSelect3DStage;

                //変える方向に応じて数値変更
                wrkStage += intMove;

                // Four entries are read, so the shooting row of tblInsStageSelectChanges must hold
                // at least four.
                for (int i = 0; i < (int)UI_StageSelect.STAGE_SELECT3D.MAX; i++)
                {
                    if (this.tblInsStageSelectChanges[(int)STAGE_TYPE.SHOTING].StageSelectChange[i].GetSetting)
                    {
                        intOpenMax++;
                    }
                }

                //選択範囲限定
                if (wrkStage > ((int)STAGE_SELECT3D.MAX - 1)) wrkStage = (int)STAGE_SELECT3D.MAX - 1;
                else if (wrkStage < (int)STAGE_SELECT3D.STAGE3D_1) wrkStage = (int)STAGE_SELECT3D.STAGE3D_1;

                else if (wrkStage >= intOpenMax) wrkStage = intOpenMax - 1;

                //次のステージを代入
                enmSelect3DStage = (STAGE_SELECT3D)wrkStage;
            }
        }
    }
}
//=========================================================================
