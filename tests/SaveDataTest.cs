/*
 * Checks GameDataSaveLoad's save and load routines, the boot scene that reads the save, the stage
 * start-up scene that resets run data, and PadKeyInput's per-frame press reading. Most tests write
 * values to the statics, save them, overwrite the statics with different values, load, and
 * compare, so a value that isn't saved shows up as its overwritten one. The save files land in the
 * per-test folder GameTest makes current.
 */
using Assets.script;
using Assets.script.Input_Control;
using Assets.script.Option;
using Assets.script.Shop;
using Assets.script.SubWeponInfo;
using Host;
using UnityEngine;
using Xunit;

namespace Tests
{
    /// <summary>Boot, save data and the start of a stage's data.</summary>
    public class SaveDataTest : GameTest
    {
        [Theory]
        [InlineData(false, "Title_0")]
        [InlineData(true, "Title_1")]
        public void BootLoadsTheSaveAndGoesToTheTitleTheSwitchSays(bool isOpDemo, string strTitle)
        {
            // The OP_DEMO flag and progress 3 are saved and then cleared, so both the title choice
            // and the progress after boot can only come from the save.
            clsGameSwitch.GameSwitch = new bool[(int)clsGameSwitch.GAME_SWITCH_NO.MAX];
            clsGameSwitch.GameSwitch[(int)clsGameSwitch.GAME_SWITCH_NO.OP_DEMO] = isOpDemo;
            Common.ProgressStage = 3;
            GameDataSaveLoad.GameDataSave();
            clsGameSwitch.GameSwitch = new bool[(int)clsGameSwitch.GAME_SWITCH_NO.MAX];
            Common.ProgressStage = 0;

            // The boot scene's start plus two frames is enough to load the save and reach the
            // title.
            Start(Game.SCENE_LOGO);
            Engine.Step(2);
            Assert.Equal(strTitle, Engine.LoadedScenes[0]);
            Assert.Equal(3, Common.ProgressStage);
            NoExceptions();
        }

        [Fact]
        public void EveryValueSavedLoadsBack()
        {
            UI_OptionParent.MasterVolume = 40;
            UI_OptionParent.BgmVolume = 20;
            UI_OptionParent.SeVolume = 60;
            UI_OptionParent.BgsVolume = 0;
            UI_OptionParent.VoiceVolume = 100;
            Common.ProgressStage = 2;
            Common.ProgressSamonStage = 1;
            ShopCommon.ShopDetail = new int[20];
            ShopCommon.ShopDetail[(int)Database.SHOP_ITEM_ID.COSTUME] = 1;
            ShopCommon.ShopMoney = 1234;
            Common.equipWepon[0] = (int)ItemLv.WEPON_ID.METEO;
            Common.EquipAmuret = Common.SELECT_AMURET.ICE;
            Common.EquipSamon = Common.SELECT_SAMON.DRAGON;
            Common.BigMsgMode = false;
            Common.FullScreen = true;
            // HenseiSave writes the loadout apart from GameDataSave, yet GameDataLoad alone is
            // expected to bring both back.
            GameDataSaveLoad.GameDataSave();
            GameDataSaveLoad.HenseiSave();

            UI_OptionParent.MasterVolume = UI_OptionParent.BgmVolume = UI_OptionParent.VoiceVolume = 80;
            Common.ProgressStage = Common.ProgressSamonStage = 0;
            ShopCommon.ShopDetail = new int[20];
            ShopCommon.ShopMoney = 0;
            Common.equipWepon[0] = 0;
            Common.EquipAmuret = Common.SELECT_AMURET.CURE;
            Common.EquipSamon = Common.SELECT_SAMON.GOBLIN;
            Common.BigMsgMode = true;
            Common.FullScreen = false;
            GameDataSaveLoad.GameDataLoad();

            Assert.Equal(new float[] { 40, 20, 60, 0, 100 }, new[] { UI_OptionParent.MasterVolume, UI_OptionParent.BgmVolume,
                UI_OptionParent.SeVolume, UI_OptionParent.BgsVolume, UI_OptionParent.VoiceVolume });
            Assert.Equal((2, 1), (Common.ProgressStage, Common.ProgressSamonStage));
            Assert.Equal(1, ShopCommon.ShopDetail[(int)Database.SHOP_ITEM_ID.COSTUME]);
            Assert.Equal(1234, ShopCommon.ShopMoney);
            Assert.Equal((int)ItemLv.WEPON_ID.METEO, Common.equipWepon[0]);
            Assert.Equal((Common.SELECT_AMURET.ICE, Common.SELECT_SAMON.DRAGON), (Common.EquipAmuret, Common.EquipSamon));
            Assert.False(Common.BigMsgMode);
            Assert.True(Common.FullScreen);
            // Loading FullScreen true also sets the real screen mode.
            Assert.True(Screen.fullScreen);
        }

        [Theory]
        [InlineData(13)]
        [InlineData(30)]
        public void ASwitchArrayOfAnotherLengthIsResizedKeepingItsFlags(int intSavedLength)
        {
            // Lengths 13 and 30 test a saved array shorter and longer than MAX; flags at 0 and 12
            // are set and 1 left clear.
            var tblSaved = new bool[intSavedLength];
            tblSaved[0] = tblSaved[12] = true;
            clsGameSwitch.GameSwitch = tblSaved;
            GameDataSaveLoad.GameSwitchSave();

            GameDataSaveLoad.GameSwitchLoad();
            // The load resizes the array to MAX, keeps the set flags and leaves the clear one
            // false.
            Assert.Equal((int)clsGameSwitch.GAME_SWITCH_NO.MAX, clsGameSwitch.GameSwitch.Length);
            Assert.True(clsGameSwitch.GameSwitch[0] && clsGameSwitch.GameSwitch[12]);
            Assert.False(clsGameSwitch.GameSwitch[1]);
        }

        [Fact]
        public void AllHOpenOpensTheSwitchesFromTheOpeningOnAndSavesThem()
        {
            clsGameSwitch.GameSwitch = new bool[(int)clsGameSwitch.GAME_SWITCH_NO.MAX];
            clsGameSwitch.AllHOpen();
            // The array is cleared before loading, so a set OP_DEMO proves AllHOpen saved it
            // itself.
            clsGameSwitch.GameSwitch = new bool[(int)clsGameSwitch.GAME_SWITCH_NO.MAX];
            GameDataSaveLoad.GameSwitchLoad();
            Assert.False(clsGameSwitch.GameSwitch[(int)clsGameSwitch.GAME_SWITCH_NO.SV5_BATTLE_DEMO]);
            Assert.True(clsGameSwitch.GameSwitch[(int)clsGameSwitch.GAME_SWITCH_NO.OP_DEMO]);
            Assert.False(clsGameSwitch.GameSwitch[(int)clsGameSwitch.GAME_SWITCH_NO.OPEN_SAMON_SKILL]);
        }

        [Fact]
        public void StageStartResetsEquipmentLoadsTablesAndTurnsShopLevelsIntoRunValues()
        {
            // Weapon slot 0, weapon slot 3, a buff at level 4 and player level 7 are all set so
            // their reset is visible.
            Common.equipWepon[0] = (int)ItemLv.WEPON_ID.BURET;
            Common.equipWepon[3] = (int)ItemLv.WEPON_ID.METEO;
            Common.equipBuff[0] = (int)ItemLv.BUFF_ID.EXP_UP;
            ItemLv.tblBuffLv[(int)ItemLv.BUFF_ID.EXP_UP] = 4;
            Common.Lv = 7;
            // Shop levels are counted from 1, and an unbought item stays 0.
            ShopCommon.ShopDetail = new int[20];
            ShopCommon.ShopDetail[(int)Database.SHOP_ITEM_ID.HP] = 2;
            ShopCommon.ShopDetail[(int)Database.SHOP_ITEM_ID.MOVE_SPEED] = 1;
            ShopCommon.ShopDetail[(int)Database.SHOP_ITEM_ID.DELAY] = 3;

            Start(Game.SCENE_INIT_LOAD);

            // Only the first weapon slot survives the start; the other slots become NO_EQUIP_ID
            // and BURET starts at level 1.
            Assert.Equal((int)ItemLv.WEPON_ID.BURET, Common.equipWepon[0]);
            Assert.Equal(Common.NO_EQUIP_ID, Common.equipWepon[3]);
            Assert.Equal(Common.NO_EQUIP_ID, Common.equipBuff[0]);
            Assert.Equal(1, ItemLv.tblWeponLv[(int)ItemLv.WEPON_ID.BURET]);
            Assert.Equal(0, ItemLv.tblBuffLv[(int)ItemLv.BUFF_ID.EXP_UP]);
            // The run restarts at level 1 with 0 experience and 50 to the next level.
            Assert.Equal((1, 0, 50), (Common.Lv, Common.Exp, Common.NextExp));
            Assert.Equal("BURET", Database.WeponDatabase[(int)ItemLv.WEPON_ID.BURET].ItemName);
            Assert.Equal(15, Database.BuffDatabase.Length);
            Assert.Equal("COSTUME", Database.ShopDatabase[(int)Database.SHOP_ITEM_ID.COSTUME].ItemName);
            // Level n reads Point[n - 1]: HP level 2 reads Point[1], move speed level 1 gives 1 +
            // Point[0] / 100, so a Point of 10 would give 1.1, and delay level 3 gives Point[2] /
            // 100.
            Assert.Equal(Database.ShopDatabase[(int)Database.SHOP_ITEM_ID.HP].Point[1], ShopCommon.ShopBuff_HP);
            Assert.Equal(1f + Database.ShopDatabase[(int)Database.SHOP_ITEM_ID.MOVE_SPEED].Point[0] / 100f, ShopCommon.ShopBuff_MoveSpeed);
            Assert.Equal(Database.ShopDatabase[(int)Database.SHOP_ITEM_ID.DELAY].Point[2] / 100f, ShopCommon.ShopBuff_Delay);
            // Unbought attack stays 0 and unbought coin stays 1.
            Assert.Equal(0, ShopCommon.ShopBuff_Attack);
            Assert.Equal(1f, ShopCommon.ShopBuff_Coin);
            Assert.NotNull(SubWeponEffective.GetJemEffective[(int)Common.SELECT_AMURET.ICE]);
            Assert.NotNull(SubWeponEffective.GetSamonEffective[(int)Common.SELECT_SAMON.DRAGON]);
            NoExceptions();
        }

        [Fact]
        public void APadPressCountsOnceWhateverHowOftenItIsRead()
        {
            // One quiet frame first, so the next frame's input counts as a fresh press.
            Engine.Step(1);
            Input.SetAxis("Horizontal", 1f);
            Input.SetButton("Submit", true);
            Engine.Step(1);
            Assert.Equal(1f, PadKeyInput.TrigerInputHorizontal());
            // A second read in the same frame returns the same press, not zero.
            Assert.Equal(1f, PadKeyInput.TrigerInputHorizontal());
            Assert.True(PadKeyInput.ConfirmButtonPush());
            Engine.Step(1);
            // The axis is still held, yet the next frame reads 0: only a change counts as a press.
            Assert.Equal(0f, PadKeyInput.TrigerInputHorizontal());
            Assert.False(PadKeyInput.ConfirmButtonPush());
            Input.SetAxis("Horizontal", -1f);
            Engine.Step(1);
            // Turning from 1 to -1 without passing 0 counts as a new press, and the vertical axis,
            // never moved, stays 0.
            Assert.Equal(-1f, PadKeyInput.TrigerInputHorizontal());
            Assert.Equal(0f, PadKeyInput.TrigerInputVirtical());
        }
    }
}
