/*
 * Drives the stage select scene between missions with simulated pad, button and pointer input,
 * then checks what it shows, saves and loads. Each test sets the shared static game state through
 * Open, or through the host's Runner, and steps the engine frame by frame. It reads the UI back by
 * object name and the save back through ES3, at the path the game writes under the current
 * directory GameTest points at a fresh folder. The extra frames after each input give the scene's
 * slides and fades time to finish before the asserts.
 */
using Assets.script;
using Assets.script.Gallery;
using Assets.script.Shop;
using Assets.script.UI_InterMission;
using Host;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

namespace Tests
{
    public class InterMissionTest : GameTest
    {
        /// <summary>
        /// Because GameTest makes a new empty folder current for each test, this file is absent
        /// until the scene or the test writes it.
        /// </summary>
        private static string SavePath => System.IO.Directory.GetCurrentDirectory() + @"\Save\WordnyaRevenge.sav";

        /// <summary>The stage select with a save at the given progress, the lists at their first entries.</summary>
        private static void Open(int progress, int samonProgress)
        {
            // These are statics, so they keep values from earlier tests in the process; every test
            // sets them all here before the scene starts.
            Common.ProgressStage = progress;
            Common.ProgressSamonStage = samonProgress;
            Common.equipWepon[0] = 0;
            Common.EquipAmuret = Common.SELECT_AMURET.CURE;
            Common.EquipSamon = Common.SELECT_SAMON.GOBLIN;
            // A fresh array sized by MAX clears every switch.
            clsGameSwitch.GameSwitch = new bool[(int)clsGameSwitch.GAME_SWITCH_NO.MAX];
            UI_StageSelect.enmSelectStage = UI_StageSelect.STAGE_SELECT.STAGE_1;
            UI_StageSelect.enmSelect3DStage = UI_StageSelect.STAGE_SELECT3D.STAGE3D_1;
            Start(Game.SCENE_INTER_MISSION);
            // Five more frames let the scene's start-up finish before any input or assert.
            Engine.Step(5);
        }

        /// <summary>
        /// Each push holds the axis one frame and rests it two, so every repetition reads as a new
        /// press; times 4 takes 12 frames.
        /// </summary>
        private static void Stick(string axis, float value, int times = 1)
        {
            for (int i = 0; i < times; i++)
            {
                Input.SetAxis(axis, value);
                Engine.Step(1);
                Input.SetAxis(axis, 0f);
                Engine.Step(2);
            }
        }

        /// <summary>
        /// GameObject.Find returns null for a missing or inactive object, so these throw rather
        /// than return a default.
        /// </summary>
        private static string Shown(string name) => GameObject.Find(name).GetComponent<Text>().text;
        private static Transform Tran(string name) => GameObject.Find(name).transform;

        [Fact]
        public void EntryTurnsCoinsIntoShopMoneySavesAndPlaysTheMusic()
        {
            // Entry is expected to add the coins to the shop money, 120 + 30 = 150, zero the
            // coins, save the total and change STAGE_CLEAR to GO.
            Common.Coins = 120;
            ShopCommon.ShopMoney = 30;
            Common.g_GameState = Common.GAME_STATE.STAGE_CLEAR;
            Open(0, 0);
            Assert.Equal(150, ShopCommon.ShopMoney);
            Assert.Equal(0, Common.Coins);
            Assert.Equal("150", Shown("ShopMoney"));
            Assert.Equal(150, ES3.Load<int>("tblShopCoin", SavePath));
            Assert.Equal(Common.GAME_STATE.GO, Common.g_GameState);
            AudioSource intro = GameObject.Find("Intro").GetComponent<AudioSource>();
            Assert.True(intro.isPlaying);
            Assert.Equal("Bgm\\InterMission_Intro", intro.clip.name);
            NoExceptions();
        }

        [Fact]
        public void TheHostsStartPastTheBootReadsTheSaveFirst()
        {
            // The values are written to the file first and the statics then zeroed, so "75" on
            // screen can only come from reading the save.
            ES3.Save("ProgressStage", 2, SavePath);
            ES3.Save("tblShopCoin", 75, SavePath);
            Common.ProgressStage = ShopCommon.ShopMoney = Common.Coins = 0;
            // Runner runs the host's own start on the named scene; its output goes to
            // TextWriter.Null.
            new Runner(System.IO.TextWriter.Null).Run(Game.SCENE_INTER_MISSION, new string[0]);
            Engine.Step(5);
            Assert.Equal("75", Shown("ShopMoney"));
            Assert.Equal(2, ES3.Load<int>("ProgressStage", SavePath));
            NoExceptions();
        }

        [Fact]
        public void BrowsePicksOpenStagesAndSwitchesToTheSummonList()
        {
            Open(3, 1);
            // Progress 3 opens stages 1 to 4, so four right pushes from stage 1 end on stage 4 and
            // the cursor sits on that entry.
            Stick("Horizontal", 1f, 4);
            Assert.Equal("ステージ 4 : Survivor 4", Shown("StageName"));
            Assert.Equal("Survivor tips 4", Shown("StageHint"));
            Assert.Equal("sprite\\StageSelect\\Stage4", GameObject.Find("StageImage").GetComponent<Image>().sprite.name);
            Assert.Equal(Tran("StageEntry4").position, Tran("StageCursol").position);

            // Down switches to the summon list; the ten frames let that change settle.
            Stick("Vertical", -1f);
            Engine.Step(10);
            Assert.Equal("召喚獣戦 1 : Summon 1", Shown("StageName"));
            Assert.Equal(Tran("SamonEntry1").position, Tran("StageCursol").position);
            // Summon progress 1 opens two entries, so three right pushes stop on the second.
            Stick("Horizontal", 1f, 3);
            Assert.Equal("召喚獣戦 2 : Summon 2", Shown("StageName"));
            Assert.Equal("Summon tips 2", Shown("StageHint"));

            // Pointing alone, without a click, moves the selection back to the first summon.
            StandInPointer.Send(GameObject.Find("SamonEntry1"), EventTriggerType.PointerEnter, null);
            Engine.Step(1);
            Assert.Equal("召喚獣戦 1 : Summon 1", Shown("StageName"));
            NoExceptions();
        }

        [Fact]
        public void LoadoutSetsWeaponAmuletSummonReturnsAndStartsTheStage()
        {
            Open(0, 0);
            // Submit on stage 1 slides the loadout panel in to x 0 and the stage select out to
            // -1920; the second Submit slides both back.
            Press("Submit", 2);
            Engine.Step(30);
            Assert.Equal(0f, Tran("SubWeponSetting").localPosition.x);
            Assert.Equal(-1920f, Tran("StageSelectSpace").localPosition.x);
            Press("Submit", 2);                       // RETURN
            Engine.Step(30);
            Assert.Equal(1920f, Tran("SubWeponSetting").localPosition.x);
            Assert.Equal(0f, Tran("StageSelectSpace").localPosition.x);

            // A click on the entry opens the same panel as Submit did.
            Click("StageEntry1", 2);
            Engine.Step(30);
            Stick("Vertical", -1f);
            Press("Submit", 2);                       // the weapon chooser
            // Two right pushes in the chooser are expected to land on WIPS, and Submit both equips
            // it and closes the chooser.
            Stick("Horizontal", 1f, 2);
            Press("Submit", 2);
            Assert.Equal((int)ItemLv.WEPON_ID.WIPS, Common.equipWepon[0]);
            Assert.Null(GameObject.Find("WeponChooser"));
            Stick("Vertical", -1f);
            // The amulet row: one right push moves CURE to FIRE.
            Press("Submit", 2);
            Stick("Horizontal", 1f);
            Press("Submit", 2);
            Stick("Vertical", -1f);
            // The summon row is changed here by clicking its arrow twice, GOBLIN to TENTACLE, and
            // its icon follows.
            Click("SamonRight", 2);
            Click("SamonRight", 2);
            Assert.Equal(Common.SELECT_AMURET.FIRE, Common.EquipAmuret);
            Assert.Equal(Common.SELECT_SAMON.TENTACLE, Common.EquipSamon);
            Assert.Equal("sprite\\Samon\\TENTACLE", GameObject.Find("SamonIcon").GetComponent<Image>().sprite.name);

            StandInPointer.Send(GameObject.Find("Start"), EventTriggerType.PointerEnter, null);
            Press("Submit", 2);
            // The loadout is saved when the stage starts; the test expects the saved SubWeponEquip
            // value to be 2.
            Assert.Equal(2, ES3.Load<int>("SubWeponEquip", SavePath));
            Engine.Step(45);
            // A host without the Stage1 scene raises an exception naming it, which the test
            // accepts in place of the scene change.
            if (Engine.HasScene("Stage1")) Assert.Equal("Stage1", SceneManager.GetActiveScene().name);
            else Assert.Contains(Engine.Exceptions, e => e.Message.Contains("'Stage1'"));
        }

        [Fact]
        public void ConfirmingASummonBattleFadesOutAndLoadsItsScene()
        {
            // Progress 2 shows the summon list, and down moves the selection to its first entry.
            Open(2, 0);
            Stick("Vertical", -1f);
            Engine.Step(10);
            Press("Submit", 2);
            // Confirming spawns the fade-out object first; the scene change comes 45 frames later
            // and is also recorded in the gallery's before-scene name.
            Assert.NotNull(GameObject.Find("UI_FadeOut(Clone)"));
            Engine.Step(45);
            Assert.Equal("SamonStage1", SceneManager.GetActiveScene().name);
            Assert.Equal("SamonStage1", UI_Gallery_Parent.gBeforeSceneName);
            NoExceptions();
        }

        [Fact]
        public void CancelOnTheStageListGoesBackToTheTitle()
        {
            Open(0, 0);
            // Open clears every switch, and the test still expects Title_1 after 65 frames.
            Press("Cancel", 2);
            Engine.Step(65);
            Assert.Equal("Title_1", SceneManager.GetActiveScene().name);
            NoExceptions();
        }

        [Fact]
        public void ProgressLimitsTheStagesAndTheSummonList()
        {
            Open(1, 0);
            // Progress 1 builds only the first two stage entries and no page arrows; three right
            // pushes stop at stage 2.
            Assert.Null(GameObject.Find("StageEntry3"));
            Assert.Null(GameObject.Find("PageArrows"));
            Stick("Horizontal", 1f, 3);
            Assert.Equal(UI_StageSelect.STAGE_SELECT.STAGE_2, UI_StageSelect.enmSelectStage);
            // Without a summon list, down leaves the selection on stage 2.
            Stick("Vertical", -1f);
            Engine.Step(10);
            Assert.Equal("ステージ 2 : Survivor 2", Shown("StageName"));

            // A second Open in the same test reloads the scene; with summon progress 0 the summon
            // list holds one entry, so right pushes stay on it.
            Open(2, 0);
            Stick("Vertical", -1f);
            Engine.Step(10);
            Stick("Horizontal", 1f, 2);
            Assert.Equal(UI_StageSelect.STAGE_SELECT3D.STAGE3D_1, UI_StageSelect.enmSelect3DStage);
            NoExceptions();
        }

        [Fact]
        public void PageArrowsSwitchTheListsAndTheHint()
        {
            Open(2, 0);
            // Paging down moves the lists up by 384, swaps the hint bar text and hides the
            // PageDown arrow's image; paging up returns to y 0 and the first stage.
            Click("PageDown", 2);
            Engine.Step(10);
            Assert.Equal(384f, Tran("StageLists").localPosition.y);
            Assert.Equal("←→……選択　↑……ステージ　A……決定", Shown("HintBar"));
            Assert.False(GameObject.Find("PageDown").GetComponent<Image>().enabled);
            Click("PageUp", 2);
            Engine.Step(10);
            Assert.Equal(0f, Tran("StageLists").localPosition.y);
            Assert.Equal("ステージ 1 : Survivor 1", Shown("StageName"));
            NoExceptions();
        }

        [Fact]
        public void LoadoutListsStopAtTheirEndsAndTheSaveLoadsBack()
        {
            Open(0, 0);
            Press("Submit", 2);
            Engine.Step(30);
            // Two downs reach the amulet row and Submit opens its chooser.
            Stick("Vertical", -1f, 2);
            Press("Submit", 2);
            // The chooser stops at its ends: left from CURE stays on CURE, and five rights end on
            // ICE.
            Stick("Horizontal", -1f);
            Assert.Equal(Common.SELECT_AMURET.CURE, Common.EquipAmuret);
            Stick("Horizontal", 1f, 5);
            Assert.Equal(Common.SELECT_AMURET.ICE, Common.EquipAmuret);
            Press("Cancel", 2);
            Stick("Vertical", -1f, 2);
            Press("Submit", 2);                       // START
            // The static is overwritten so only HenseiLoad can bring ICE back, proving START saved
            // the choice; the weapon stays 0 since it was never changed.
            Common.EquipAmuret = Common.SELECT_AMURET.CURE;
            GameDataSaveLoad.HenseiLoad();
            Assert.Equal(Common.SELECT_AMURET.ICE, Common.EquipAmuret);
            Assert.Equal(0, Common.equipWepon[0]);
        }
    }
}
