/*
 * Option screen controller. Each Update, unless a scene change has frozen it, reads the pad and
 * moves a selection through three rows of OPTION_INDEX entries: volume sliders, window-mode
 * toggles and exit buttons. When the selection changes, it slides the cursor rect onto the
 * matching entry of tblRectTargetObj and plays the select sound. Slider changes come back through
 * the VolumeChange methods, which set a mixer parameter and a static current level that outlives
 * the screen. Confirming an exit button saves the audio settings and starts a coroutine that
 * closes the Option scene, fades to a title scene, or quits.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using UnityEngine.SceneManagement;
using UnityEngine.Audio;
using Assets.script.Audio;
using Assets.script.Input_Control;

namespace Assets.script.Option
{
    /// <summary>
    /// オプション画面の制御
    /// </summary>
    public class UI_OptionParent : MonoBehaviour
    {
        /// <summary>
        /// Static so the levels survive the Option scene being unloaded; sliders read them at start
        /// and the VolumeChange methods update them.
        /// </summary>
        private     static  float   m_fMasterVolume = DEFAULT_VOLUME;       //! マスターボリューム現在値
        private     static  float   m_fBgmVolume    = DEFAULT_VOLUME;       //! BGMボリューム現在値
        private     static  float   m_fSeVolume     = DEFAULT_VOLUME;       //! SEボリューム現在値
        private     static  float   m_fBgsVolume    = DEFAULT_VOLUME;       //! BGSボリューム現在値
        private     static  float   m_fVoiceVolume  = DEFAULT_VOLUME;       //! Voiceボリューム現在値
        /// <summary>
        /// True while this component is enabled; other code reads it through GetOptionOpen.
        /// </summary>
        private     static  bool    isOptionOpen    = false;                //! オプション画面を開いているか？

        /// <summary>
        /// The order matters: the values index tblRectTargetObj, the rows are 0–4 volumes, 5–6
        /// toggles and 7–9 exits, and the cursor code moves by adding to these values.
        /// </summary>
        public enum OPTION_INDEX {
            MASTER = 0,         //! マスターボリューム
            BGM,                //! BGMボリューム
            SE,                 //! SEボリューム
            BGS,                //! BGSボリューム
            VOICE,              //! Voiceボリューム
            BIG_WINDOW,         //! 大ボタン
            FULL_SCREEN,        //! 全画面ボタン
            CLOSE,              //! とじるボタン
            TO_TITLE,           //! タイトルボタン
            QUIT,               //! 終了ボタン

            MAX
        };

        /// <summary>
        /// Sliders use this to say which volume they control, and ConvertIndex maps it onto
        /// OPTION_INDEX.
        /// </summary>
        public enum VOLUME_TYPE
        {
            MASTER = 0,         //! マスター
            BGM,                //! BGM
            SE,                 //! SE
            BGS,                //! BGS
            VOICE,              //! Voice

            MAX
        };

        /// <summary>
        /// Button counterpart of VOLUME_TYPE, mapped by the other ConvertIndex overload.
        /// </summary>
        public enum RETURN_TYPE
        {
            BIG_WINDOW = 0,     //! 大窓型
            FULL_SCREEN,        //! 全画面型
            CLOSE,              //! 閉じる
            TITLE,              //! タイトル
            QUIT,               //! 終了

            MAX
        };

        private         const   float   MAX_VOLUME      = 100.0f;       //! ボリュームの最大値

        public  const   float   DEFAULT_VOLUME          = 80.0f;        //! ボリュームのデフォルト値

        [SerializeField, Tooltip("オーディオミキサー")]
        private     AudioMixer          insAudioMixser;                     //! オーディオミキサー

        /// <summary>
        /// Needs one rect per OPTION_INDEX entry, in enum order. Volume entries also need their
        /// UI_OptionVolumeSlide at child 0 of child 0, and toggle entries a UI_OptionButtonTgl at
        /// child 0.
        /// </summary>
        [SerializeField, Tooltip("全選択オブジェクト")]
        private     RectTransform[]     tblRectTargetObj    = new RectTransform[(int)OPTION_INDEX.MAX]; //! ターゲットのオブジェクト配列

        [SerializeField, Tooltip("カーソル")]
        private     RectTransform       rectCursol;                         //! カーソル矩形情報

        /// <summary>
        /// Step in percentage points for each horizontal press on a volume row.
        /// </summary>
        public      const   float       MIXSER_VOLUME_OFFSET       = 20.0f;            //! ミキサーのオフセット値
        /// <summary>
        /// Width of the mixer range below zero that SetMixser maps volumes onto.
        /// </summary>
        public      const   float       MIXSER_BORDER              = 20.0f;            //! ミキサーの境界値

        /// <summary>
        /// Divisor that turns a 0–100 volume into a fraction.
        /// </summary>
        public      const   float       WARU                       = 100.0f;            //! 割

        /// <summary>
        /// Both this and enmOldIndexNo default to MASTER, so the cursor does not move and no select
        /// sound plays until the selection first changes.
        /// </summary>
        private OPTION_INDEX     enmIndexNo;     //! 選択中のインデックス
        private OPTION_INDEX     enmOldIndexNo;  //! 一個前のインデックス

        private     AudioMake               insAudioMake;                       //! オーディオメイクの情報を保持

        private     AudioClip               adcConfirmSe;                       //! 決定SE
        private     AudioClip               adcSelectSe;                        //! 選択SE
        private     AudioClip               adcCancelSe;                        //! キャンセルSE
        private     AudioClip               adcBuzzerSe;                        //! ブザーSE

        /// <summary>
        /// Non-null once a scene change has started; blocks toggles and further scene changes.
        /// </summary>
        private     Coroutine   corScenChage = null;    //! シーン遷移の制御

        /// <summary>
        /// Set when an exit button is confirmed; Update then stops reading input.
        /// </summary>
        private		bool		isStop	= false;		//! 動作停止

        // Awake 関数
        private void Awake()
        {
            // 各クラスの取得
            insAudioMake = Camera.main.transform.GetComponent<AudioMake>();
            adcConfirmSe = Common.ConfirmSeLoad();
            adcSelectSe = Common.SelectSeLoad();
            adcCancelSe = Common.CancelSeLoad();
            adcBuzzerSe = Common.BuzzerSeLoad();

            Debug.Log(adcSelectSe.name);
        }
        private void Update()
        {
			if(isStop == false)
			{
				CursolInputStart();
			}
        }

        // アクティブ切り変え時処理
        private void OnEnable()
        {
            isOptionOpen = true;

        }

        private void OnDisable()
        {
            isOptionOpen = false;
        }

        // カーソル入力
        private void CursolInputStart()
        {
            // 選択してるやつで分岐
            switch (enmIndexNo)
            {
                // All five volume rows share one handler; the index tells it which slider to move.
                case OPTION_INDEX.MASTER:
                case OPTION_INDEX.BGM:
                case OPTION_INDEX.SE:
                case OPTION_INDEX.BGS:
                case OPTION_INDEX.VOICE:
                    VolumeChangeCursolInput();
                    break;

                case OPTION_INDEX.BIG_WINDOW:
                case OPTION_INDEX.FULL_SCREEN:
                    TglCursolInput();

                    // The confirm press is handled after the cursor move in the same frame, so it
                    // acts on the toggle the cursor has just moved to, and on none once it has left
                    // the row.
                    if (PadKeyInput.ConfirmButtonPush() && enmIndexNo >= OPTION_INDEX.BIG_WINDOW && enmIndexNo <= OPTION_INDEX.FULL_SCREEN) {
                        TglSelect();
                    }

                    break;

                case OPTION_INDEX.CLOSE:
                case OPTION_INDEX.TO_TITLE:
                case OPTION_INDEX.QUIT:
                    CloseCursolInput();

                    // The audio settings are saved before any scene change, so they are stored
                    // even when the game quits. A confirm in the frame the cursor goes up to the
                    // toggles does nothing.
                    if (PadKeyInput.ConfirmButtonPush() && enmIndexNo >= OPTION_INDEX.CLOSE) {
                        // セーブ
                        GameDataSaveLoad.AudioSettingSave();
                        insAudioMake.StopBgs();
                        isStop	= true;
                        // シーン遷移
                        insAudioMake.PlaySe(adcConfirmSe);
                        SceneChangeSelect();
                    }
                    break;
            }

            // 選択しているところになければ再設定
            if (enmOldIndexNo != enmIndexNo) {
                insAudioMake.PlaySe(adcSelectSe);
                // Position and size are both copied so the cursor frame takes on the target's
                // rect.
                rectCursol.position = tblRectTargetObj[(int)enmIndexNo].position;
                rectCursol.sizeDelta = tblRectTargetObj[(int)enmIndexNo].sizeDelta;

                enmOldIndexNo = enmIndexNo;
            }
        }

        // ボリューム調整中のカーソル処理
        private void VolumeChangeCursolInput()
        {
            // The vertical reading is negated so that a negative reading from TrigerInputVirtical
            // steps to the next, higher index.
            float fXTmp = PadKeyInput.TrigerInputHorizontal();       //! Xのボタン受け付け
            float fYTmp = -PadKeyInput.TrigerInputVirtical();         //! Yのボタン受け付け
            int   intIndexTmp = (int)enmIndexNo;    //! 計算用のやつ

            // YのUp・Down
            if (fYTmp != 0) {
                // 下を押した時
                intIndexTmp += (int)fYTmp;
                
                // Only the lower bound is clamped. Stepping down from VOICE (4) gives BIG_WINDOW
                // (5), and the toggle-row handler takes over the next frame.
                if (intIndexTmp < (int)OPTION_INDEX.MASTER) {
                    intIndexTmp = (int)OPTION_INDEX.MASTER;
                }

                // 代入
                enmIndexNo = (OPTION_INDEX)(intIndexTmp);
            }

            // Xに入力があったら
            // A diagonal press that has just taken the cursor down to the toggles moves no slider.
            if (fXTmp != 0 && enmIndexNo <= OPTION_INDEX.VOICE) {
                UI_OptionVolumeSlide    insSlideTmp     = tblRectTargetObj[(int)enmIndexNo].GetChild(0).GetChild(0).transform.GetComponent<UI_OptionVolumeSlide>();
                float                   fVolumeTmp      = insSlideTmp.SliderValue;
                // Each press moves 20 points, clamped to 0–100: 80 goes to 100, 100 stays at 100,
                // and 20 goes to 0 on a left press.
                fVolumeTmp += fXTmp * MIXSER_VOLUME_OFFSET;

                // 範囲チェック
                if (fVolumeTmp <= 0.0f) {
                    fVolumeTmp = 0.0f;
                }
                if (fVolumeTmp > MAX_VOLUME) {
                    fVolumeTmp = MAX_VOLUME;
                }

                insSlideTmp.SliderValue = fVolumeTmp;
            }
        }

        // トグル調整中のカーソル処理
        private void TglCursolInput()
        {
            float fXTmp = PadKeyInput.TrigerInputHorizontal();       //! Xのボタン受け付け
            float fYTmp = -PadKeyInput.TrigerInputVirtical();         //! Yのボタン受け付け
            int intIndexTmp = (int)enmIndexNo;    //! 計算用のやつ

            // YのUp・Down
            if (fYTmp != 0) {
                // Up always returns to VOICE and down always goes to CLOSE, whichever toggle was
                // selected.
                if (fYTmp == -1) {
                    // 上を押した時
                    enmIndexNo = OPTION_INDEX.VOICE;
                }
                else if (fYTmp == 1) {
                    // 下を押した時
                    enmIndexNo = OPTION_INDEX.CLOSE;
                }
            }

            // Xに入力があったら
            if (fXTmp != 0) {
                // Computed from the index held on entry, so with both axes pressed this result
                // overwrites the vertical move and the cursor stays in the toggle row.
                intIndexTmp += (int)fXTmp;

                // 範囲チェック
                if (intIndexTmp > (int)OPTION_INDEX.FULL_SCREEN) {
                    intIndexTmp = (int)OPTION_INDEX.FULL_SCREEN;
                }
                if (intIndexTmp < (int)OPTION_INDEX.BIG_WINDOW) {
                    intIndexTmp = (int)OPTION_INDEX.BIG_WINDOW;
                }

                // 代入
                enmIndexNo = (OPTION_INDEX)(intIndexTmp);
            }
        }

        // シーン遷移ボタン調整中のカーソル処理
        private void CloseCursolInput()
        {
            float fXTmp = PadKeyInput.TrigerInputHorizontal();       //! Xのボタン受け付け
            float fYTmp = -PadKeyInput.TrigerInputVirtical();         //! Yのボタン受け付け
            int intIndexTmp = (int)enmIndexNo;    //! 計算用のやつ

            // YのUp・Down
            if (fYTmp != 0) {
                // Up jumps to BIG_WINDOW; down has no target from this row.
                if (fYTmp == -1) {
                    //! 上を押したら大ボタンに飛ばす
                        enmIndexNo = OPTION_INDEX.BIG_WINDOW;
                }
       
            }

            // Xに入力があったら
            if (fXTmp != 0) {
                // As in TglCursolInput, a horizontal press in the same frame overwrites an up
                // move.
                intIndexTmp += (int)fXTmp;

                // 範囲チェック
                if (intIndexTmp > (int)OPTION_INDEX.QUIT) {
                    intIndexTmp = (int)OPTION_INDEX.QUIT;
                }
                if (intIndexTmp < (int)OPTION_INDEX.CLOSE) {
                    intIndexTmp = (int)OPTION_INDEX.CLOSE;
                }

                // 代入
                enmIndexNo = (OPTION_INDEX)(intIndexTmp);
            }
        }

        // ミキサー設定
        private void SetMixser(string strTrackName , float fVolume)
        {
            // Maps 0–100 linearly onto -20..0, then replaces the bottom value with -100. For
            // example, 80 gives -4 and 50 gives -10, while 0 gives -20 and becomes -100.
            float flVol = (fVolume / WARU) * MIXSER_BORDER - MIXSER_BORDER;
            if (flVol <= -MIXSER_BORDER) {
                flVol = -100.0f;
            }
            // The name must be a parameter exposed on insAudioMixser for SetFloat to take effect;
            // its bool result is ignored.
            insAudioMixser.SetFloat(strTrackName, flVol);
        }

        // 各ボリューム調整
        public void VolumeChangeMaster(float fMasterVolume)
        {
            // Each VolumeChange method pushes the level to its mixer parameter, then stores it in
            // the static that the matching property returns.
            SetMixser("VolumeMaster", fMasterVolume);
            m_fMasterVolume = fMasterVolume;
        }
        public void VolumeChangeBgm(float fBgmVolume)
        {
            SetMixser("VolumeBgm", fBgmVolume);
            m_fBgmVolume = fBgmVolume;
        }
        public void VolumeChangeSe(float fSeVolume)
        {
            SetMixser("VolumeSe", fSeVolume);
            m_fSeVolume = fSeVolume;
        }
        public void VolumeChangeBgs(float fBgsVolume)
        {
            SetMixser("VolumeBgs", fBgsVolume);
            m_fBgsVolume = fBgsVolume;
        }
        public void VolumeChangeVoice(float fVoiceVolume){
            SetMixser("VolumeVoice", fVoiceVolume);
            m_fVoiceVolume = fVoiceVolume;
        }

        // 外部からのボリューム調整
        public void SysSaveVolume()
        {
        }
        public void SysLoadVolume()
        {
        }

        // SysやAudioMakeからミキサーに設定するとき
        private void SysSetMixLoad(string strTrackName, float fVolume)
        {
            // Same mapping as SetMixser, including the -100 value at zero volume.
            float flVol = (fVolume / WARU) * MIXSER_BORDER - MIXSER_BORDER;
            if (flVol <= -MIXSER_BORDER) {
                flVol = -100.0f;
            }
            insAudioMixser.SetFloat(strTrackName, flVol);
        }

        // OPTION_INDEXに変換
        public void ConvertIndex(VOLUME_TYPE enmVolumeIndex)
        {
            // 分岐
            switch(enmVolumeIndex) {
                // A VOLUME_TYPE of MAX matches no case and leaves the selection unchanged.
                case VOLUME_TYPE.MASTER:
                    enmIndexNo = OPTION_INDEX.MASTER;
                    break;
                case VOLUME_TYPE.BGM:
                    enmIndexNo = OPTION_INDEX.BGM;
                    break;
                case VOLUME_TYPE.SE:
                    enmIndexNo = OPTION_INDEX.SE;
                    break;
                case VOLUME_TYPE.BGS:
                    enmIndexNo = OPTION_INDEX.BGS;
                    break;
                case VOLUME_TYPE.VOICE:
                    enmIndexNo = OPTION_INDEX.VOICE;
                    break;
            }
        }
        public void ConvertIndex(RETURN_TYPE enmReturnIndex)
        {
            // TITLE maps to TO_TITLE; MAX matches no case and leaves the selection unchanged.
            switch (enmReturnIndex) {
                case RETURN_TYPE.BIG_WINDOW:
                    enmIndexNo = OPTION_INDEX.BIG_WINDOW;
                    break;
                case RETURN_TYPE.FULL_SCREEN:
                    enmIndexNo = OPTION_INDEX.FULL_SCREEN;
                    break;

                case RETURN_TYPE.CLOSE:
                    enmIndexNo = OPTION_INDEX.CLOSE;
                    break;
                case RETURN_TYPE.TITLE:
                    enmIndexNo = OPTION_INDEX.TO_TITLE;
                    break;
                case RETURN_TYPE.QUIT:
                    enmIndexNo = OPTION_INDEX.QUIT;
                    break;
            }
        }

        // ボタンが押されたか検出
        public void TglSelect()
        {
            // 選択処理中でなかったら
            if (corScenChage == null) {
                // ボタンを取得→トグルのやつ取得→処理
                insAudioMake.PlaySe(adcConfirmSe);
                // Relies on the selected rect having a UI_OptionButtonTgl at child 0, so it is
                // called only while a toggle row is selected.
                tblRectTargetObj[(int)enmIndexNo].transform.GetChild(0).GetComponent<UI_OptionButtonTgl>().TyukeiTglSet();
            }
        }

        // シーンチェンジ
        public void SceneChangeSelect()
        {
            // 選択処理中でなかったら
            if (corScenChage == null) {
                // The string stays empty for QUIT. The coroutine started below then does nothing
                // after Application.Quit, which has no effect in the editor, yet its handle still
                // blocks further changes.
                string strTmp = "";
                switch (enmIndexNo)
                {
                    case OPTION_INDEX.CLOSE:
                        strTmp = "Close";
                        break;
                    case OPTION_INDEX.TO_TITLE:
                        strTmp = "Title";
                        break;
                    case OPTION_INDEX.QUIT:
                        Application.Quit();
                        break;
                }

                // コルーチン開始
                corScenChage = StartCoroutine(SceneChangeProc(strTmp));
            }
        }

        // コルーチン
        private IEnumerator SceneChangeProc(string strSceneName)
        {
            // Close unloads the Option scene. Title fades out, waits Common.UI_FADE_OUT_TIME, then
            // loads Title_1 if the OP_DEMO game switch is set and Title_0 otherwise.
            if(strSceneName == "Close") {
                // オプションを閉じる
                SceneManager.UnloadSceneAsync("Option");
            }
            else if(strSceneName == "Title") {
                // フェードアウトを動かす
                Common.UI_FadeOutMake();

                // フェードアウトが終わるの待機
                yield return Common.WaitTimeStateNonStop(Common.UI_FADE_OUT_TIME);

                //! タイトルの次のシーンの待機
                if (clsGameSwitch.GameSwitch[(int)clsGameSwitch.GAME_SWITCH_NO.OP_DEMO]) 
                {
                    //! 二週目なら
                    SceneManager.LoadScene("Title_1");
                }
                else 
                {
                    //! 初見なら
                    SceneManager.LoadScene("Title_0");
                }
            }
        }

        // 各種アクセス
        public static bool GetOptionOpen
        {
            get{
                return isOptionOpen;
            }
        }

        /// <summary>
        /// Gives other components the mixer assigned in the inspector.
        /// </summary>
        public AudioMixer GetAudioMixer
        {
            get
            {
                return insAudioMixser;
            }
        }

        /// <summary>
        /// These static setters only store the value and do not touch the mixer; unlike the
        /// VolumeChange methods, a level set here is not heard until something writes it to the
        /// mixer.
        /// </summary>
        public static float MasterVolume
        {
            get{
                return m_fMasterVolume;
            }

            set{
                m_fMasterVolume = value;
            }
        }

        public static float BgmVolume
        {
            get{
                return m_fBgmVolume;
            }

            set
            {
                m_fBgmVolume = value;
            }
        }

        public static float SeVolume
        {
            get{
                return m_fSeVolume;
            }

            set
            {
                m_fSeVolume = value;
            }
        }

        public static float BgsVolume
        {
            get
            {
                return m_fBgsVolume;
            }

            set
            {
                m_fBgsVolume = value;
            }
        }

        public static float VoiceVolume
        {
            get
            {
                return m_fVoiceVolume;
            }

            set
            {
                m_fVoiceVolume = value;
            }
        }
    }
}
