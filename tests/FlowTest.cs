/*
 * Plays whole battle flows through the host. StartStage resets the statics a stage start reads
 * (shop levels, game state, equipment, coins, revive and reroll counts), starts the scene and
 * returns its Player. Tests then change exp, HP or buff levels, or drop item prefabs next to the
 * player, step frames, and press or click UI by name. Results are read from the statics in Common,
 * ItemLv and ShopCommon and from on-screen Text and Image components. Several expected values are
 * computed from the same ShopCommon bonuses the game reads, so they follow any change to those
 * bonuses.
 */
using System.Linq;
using Assets.script;
using Assets.script.Item_Character;
using Assets.script.Player_Character;
using Assets.script.Shop;
using Assets.script.UI;
using Host;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Xunit;

namespace Tests
{
    /// <summary>The battle flow of a stage: pickups, level-up, chest, death and revival, clear, HUD.</summary>
    public class FlowTest : GameTest
    {
        /// <summary>
        /// The array is new, so every shop level not listed stays 0; (COIN, 1) sets only the coin
        /// level. Revives start at 0 and rerolls at 1.
        /// </summary>
        private static Player StartStage(string scene = "Stage1", params (Database.SHOP_ITEM_ID id, int lv)[] shop)
        {
            ShopCommon.ShopDetail = new int[(int)Database.SHOP_ITEM_ID.MAX];
            foreach (var (id, lv) in shop) ShopCommon.ShopDetail[(int)id] = lv;
            Common.g_GameState = Common.GAME_STATE.GO;
            Common.equipWepon[0] = 0;
            Common.EquipAmuret = Common.SELECT_AMURET.CURE;
            Common.Coins = 0;
            Common.intRezarecCount = 0;
            Common.intReroleCount = 1;
            Start(scene);
            return Object.FindObjectOfType<Player>();
        }

        private static string Txt(string name) => GameObject.Find(name).GetComponent<Text>().text;
        private static GameObject Drop(string prefab, Vector3 pos) => Object.Instantiate(Resources.Load<GameObject>(prefab), pos, Quaternion.identity);
        /// <summary>
        /// Looks for Item1 to Item4 and drops the missing ones, so a one-choice panel gives a
        /// single element.
        /// </summary>
        private static UI_LvUpItemSet[] Choices() => Enumerable.Range(1, 4).Select(i => GameObject.Find("Item" + i)).Where(o => o).Select(o => o.GetComponent<UI_LvUpItemSet>()).ToArray();
        /// <summary>
        /// The total of all weapon and buff levels; a pick that raises any level adds exactly one.
        /// </summary>
        private static int Levels() => ItemLv.tblWeponLv.Sum() + ItemLv.tblBuffLv.Sum();

        /// <summary>Buff slots 0..5 full and at their limit: the level-up offers weapons only.</summary>
        private static void BuffsMaxed()
        {
            // Buff ids 0 to 5 go into slots 0 to 5, each at its LvLimit, so no buff can be
            // offered.
            for (int i = 0; i < 6; i++) ItemLv.tblBuffLv[Common.equipBuff[i] = i] = Database.BuffDatabase[i].LvLimit;
        }

        [Fact]
        public void PickupsAddExpCoinsAndHpAndTheMagnetPullsThemIn()
        {
            Player player = StartStage("Stage1", (Database.SHOP_ITEM_ID.COIN, 1), (Database.SHOP_ITEM_ID.EXP, 1), (Database.SHOP_ITEM_ID.ADD_RECOVERY, 1));
            ItemLv.tblBuffLv[(int)ItemLv.BUFF_ID.EXP_UP] = 5;
            // HP is lowered to 50 so the recovery has room to show.
            player.NowHp = 50;
            Vector3 at = player.transform.position;
            GameObject exp = Drop("obj\\ItemExp_1", at + new Vector3(2.5f, 0f, 0f));
            // Game.Set writes the coin's non-public intPoint, making it worth 10 before the shop
            // coin bonus.
            Game.Set(Drop("obj\\ItemCoin_0", at + new Vector3(0f, 0f, 2.5f)).GetComponent<ItemCharacterCoin>(), "intPoint", 10);
            Drop("obj\\ItemRecovery", at + new Vector3(0f, 10f, 0f));
            Engine.Step(20);
            // Checked with == rather than Assert.Null, because Assert.Null checks only the
            // reference while the object's == can report a destroyed object as null.
            Assert.True(exp == null);
            Assert.Equal(Mathf.FloorToInt(10f + 10f * ShopCommon.ShopBuff_Exp), Common.Exp);
            Assert.Equal((int)(10 * ShopCommon.ShopBuff_Coin), Common.Coins);
            // Recovery adds 100 times (0.15 plus the shop bonus), floored; with a bonus of 0.05
            // that would be 50 + 20 = 70.
            Assert.Equal(50 + Mathf.FloorToInt(100 * (0.15f + ShopCommon.ShopBuff_AddRecovery)), player.NowHp);
            Assert.Equal(Common.Coins.ToString(), Txt("Coin"));

            // One level of the buff already adds its 20%.
            ItemLv.tblBuffLv[(int)ItemLv.BUFF_ID.EXP_UP] = 1;
            int intExp = Common.Exp;
            Drop("obj\\ItemExp_1", player.transform.position + new Vector3(2.5f, 0f, 0f));
            Engine.Step(20);
            // At 20% per level the pickup's base is 5: level 1 gives 6, and the 10 above is level
            // 5, 5 * (1 + 5 * 0.2).
            Assert.Equal(intExp + Mathf.FloorToInt(6f + 6f * ShopCommon.ShopBuff_Exp), Common.Exp);
            NoExceptions();
        }

        [Fact]
        public void LevelUpPausesOffersChoicesAndAPickEquipsOrRaises()
        {
            Player player = StartStage();
            BuffsMaxed();
            Common.Exp = 60;
            Engine.Step(1);
            // 60 exp gives level 2 with 10 left over, so the first level cost 50; the next one
            // costs 150.
            Assert.Equal((2, 10, 150, Common.GAME_STATE.LV_UP), (Common.Lv, Common.Exp, Common.NextExp, Common.g_GameState));
            string strTime = Txt("Timer");
            Engine.Step(90);
            // 90 frames in LV_UP leave the timer text unchanged, so the run is paused.
            Assert.Equal(strTime, Txt("Timer"));
            UI_LvUpItemSet[] choices = Choices();
            Assert.InRange(choices.Length, 3, 4);
            // Pointer: a new weapon is equipped at Lv 1 and its generator starts.
            UI_LvUpItemSet pick = choices.First(c => c.GetItemSpaceInId != 0);
            int id = pick.GetItemSpaceInId;
            // pick.name is Item<n>, so Substring(4) gives n and the level text is found as Lv<n>.
            Assert.Equal("Lv 1", pick.transform.Find("Lv" + pick.name.Substring(4)).GetComponent<Text>().text);
            Click(pick.name);
            Engine.Step(1);
            Assert.Null(GameObject.Find("UI_LvUp"));
            Assert.Equal(Common.GAME_STATE.GO, Common.g_GameState);
            Assert.Equal(1, ItemLv.tblWeponLv[id]);
            Assert.Contains(id, Common.equipWepon);
            // Two generators are enabled: one for the starting weapon and one for the new pick.
            Assert.Equal(2, player.GetComponents<PlayerCreaterBase>().Count(g => g.enabled));

            // Pad: confirm takes the first choice; reroll redraws (one reroll), close resumes and gives one back.
            int intLevels = Levels();
            // 150 exp meets the NextExp of 150. Submit takes the first choice, adding one level in
            // total.
            Common.Exp = 150;
            Engine.Step(1);
            Press("Submit");
            Assert.Equal(intLevels + 1, Levels());
            // Exp is set to 250 for another level-up, which is then rerolled once and closed.
            Common.Exp = 250;
            Engine.Step(1);
            Click("Reroll");
            Assert.Equal(0, Common.intReroleCount);
            Assert.Equal(Common.GAME_STATE.LV_UP, Common.g_GameState);
            Click("Close");
            Assert.Equal((1, Common.GAME_STATE.GO, intLevels + 1), (Common.intReroleCount, Common.g_GameState, Levels()));
            NoExceptions();
        }

        [Fact]
        public void ChestOpensItsWindowAndConfirmAddsItsCoins()
        {
            Player player = StartStage();
            Drop("obj\\ItemTresureBox", player.transform.position);
            // Three frames reach the chest state, 67 more pass before OpenButton is clicked, and
            // 260 let the opening finish.
            Engine.Step(3);
            Assert.Equal(Common.GAME_STATE.TREGER_GET, Common.g_GameState);
            Engine.Step(67);
            Click("OpenButton");
            Engine.Step(260);
            // Substring(1) drops the one character shown before the number.
            int intCoins = int.Parse(Txt("TresureCoinsText").Substring(1));
            int intChests = GameObject.Find("TresureWindow").transform.childCount;
            Assert.Equal("OK", Txt("OpenText"));
            Press("Submit");
            Assert.Equal(intCoins, Common.Coins);
            // A single chest gives 60 to 160 coins; three chests give a multiple of three.
            Assert.True(intChests == 1 ? intCoins >= 60 && intCoins <= 160 : intChests == 3 && intCoins % 3 == 0);
            Assert.Null(GameObject.Find("UI_TresureGet(Clone)"));
            Assert.Equal(Common.GAME_STATE.GO, Common.g_GameState);
            NoExceptions();
        }

        [Fact]
        public void DeathRevivesAtHalfHpThenEndsInGameOverAndTheStageSelect()
        {
            Player player = StartStage();
            // With one revive, the first death opens the revival screen and the second ends the
            // run.
            Common.intRezarecCount = 1;
            player.DamegeProc(player.NowHp);
            Engine.Step(125);
            Assert.Equal("Revival:1", Txt("RevivalCount"));
            Assert.Equal(Common.GAME_STATE.MENU, Common.g_GameState);
            Engine.Step(10);
            Press("Submit");
            // Revived at 50 HP, with the revive used up and the player back to NORMAL.
            Assert.Equal((50, 0, Common.OBJ_STATE.NORMAL), (player.NowHp, Common.intRezarecCount, Common.gPlayerState));
            Engine.Step(70);
            Assert.Null(GameObject.Find("UI_Revival"));

            player.DamegeProc(player.NowHp);
            Engine.Step(125);
            Assert.Equal("GAME OVER", Txt("GameOver"));
            Press("Submit");
            Assert.Null(GameObject.Find("UI_GameOverPanel(Clone)"));
            Engine.Step(65);
            // Submit on GAME OVER closes the panel, and 65 frames later InterMission is the loaded
            // scene.
            Assert.Equal("InterMission", Engine.LoadedScenes[0]);
            NoExceptions();
        }

        [Fact]
        public void TheTimeLimitClearsTheStageSavesProgressAndGoesOn()
        {
            StartStage();
            Common.ProgressStage = 0;
            // The non-public timer is set close to its end, so the 61 frames that follow reach the
            // limit, shown as 00:00.
            Game.Set(Object.FindObjectOfType<UI_TimerCount>(), "fTimeCnt", 599f);
            Engine.Step(61);
            Assert.Equal("00:00", Txt("Timer"));
            Engine.Step(3);
            Assert.StartsWith("Lv 1", Txt("Result"));
            Press("Submit");
            Engine.Step(45);
            Assert.Equal("InterMission", Engine.LoadedScenes[0]);
            // Reset before loading, so the 1 read back must come from the saved progress.
            Common.ProgressStage = 0;
            GameDataSaveLoad.MainProgressLoad();
            Assert.Equal(1, Common.ProgressStage);
            NoExceptions();
        }

        [Fact]
        public void TheHudShowsTheRunAndTheBossBringsItsGaugeAndWarning()
        {
            Common.BigMsgMode = true;
            Debugtest.isConstBoss = true;
            Player player = StartStage("Stage4", (Database.SHOP_ITEM_ID.COSTUME, 1));
            // isConstBoss is set only around the Start and cleared right after it.
            Debugtest.isConstBoss = false;
            Engine.Step(60);
            // One second in: level 1, no coins, timer 00:01 and five lives.
            Assert.Equal(("Lv 1", "0", "00:01", "5"), (Txt("PlayerLv"), Txt("Coin"), Txt("Timer"), Txt("ZankiCount")));
            Assert.Equal("Lv 1", Txt("EquipWeponLv1"));
            Assert.Equal("sprite\\Amulet\\CURE", GameObject.Find("AmuretButtonIcon").GetComponent<Image>().sprite.name);
            Assert.Equal("sprite\\PlayerCloth\\ドレス立ち絵_楽", GameObject.Find("StandIrastImage").GetComponent<Image>().sprite.name);
            Assert.Equal("Stage4 start!", Txt("TalkText"));
            Assert.Equal(new Vector3(-705f, -322f, 0f), GameObject.Find("BattleTalkWindow").transform.localPosition);
            Assert.NotNull(GameObject.Find("Canvas/UI_BossGage/UI_Warning/BossEncountWindow"));
            Assert.Contains(Runner.ScreenLines(), l => l.Contains("SystemAudio\\Warning"));

            // F2 is held for one frame and released on the next, and the FPS text appears.
            Input.SetKey(KeyCode.F2, true);
            Engine.Step(1);
            Input.SetKey(KeyCode.F2, false);
            Engine.Step(1);
            Assert.StartsWith("FPS:", Txt("Fps"));
            Press("Fire3");
            Assert.False(GameObject.Find("StandIrastImage").GetComponent<Image>().enabled);
            // 10 damage starts the stand image's damage shake within three frames.
            player.DamegeProc(10);
            Engine.Step(3);
            Assert.True(GameObject.Find("StandIrastImage").GetComponent<UI_StandIrastDamegeAnimetion>().GetDamegeShake);
            Engine.Step(15);

            // Fallen, it lies in the costume it wears (AB, below a quarter of its HP); falling while the boss gauge
            // shows on Stage4 ends in ButEnding.
            player.DamegeProc(player.NowHp);
            Engine.Step(5);
            Assert.Equal("sprite\\Player\\プレイヤーダウン_ドット_1", GameObject.Find("Player/Sprite").GetComponent<SpriteRenderer>().sprite.name);
            Engine.Step(120);
            Press("Submit");
            Engine.Step(65);
            Assert.Equal("ButEnding", Engine.LoadedScenes[0]);
            NoExceptions();
        }

        [Fact]
        public void RulesOfTheBuffsTheChestOddsTheExpCarryAndTheDraw()
        {
            Player player = StartStage("Stage1", (Database.SHOP_ITEM_ID.HP, 1));
            // Revives and max HP follow their buff levels (the shop HP bonus counted once).
            ItemLv.tblBuffLv[(int)ItemLv.BUFF_ID.REZARECTION] = 3;
            Engine.Step(1);
            // This is the revive count with the buff at 3; raising the buff to 4 must add exactly
            // one.
            int intRevives = Common.intRezarecCount;
            ItemLv.tblBuffLv[(int)ItemLv.BUFF_ID.REZARECTION] = 4;
            ItemLv.tblBuffLv[(int)ItemLv.BUFF_ID.PLAYER_LIFE_UP] = 2;
            Engine.Step(1);
            Assert.Equal(intRevives + 1, Common.intRezarecCount);
            // Expected max HP as the test writes it: with PLAYER_LIFE_UP at 2, 100 + ShopBuff_HP +
            // 20 + 10 * 2 - 1.
            Assert.Equal(100 + ShopCommon.ShopBuff_HP + 20 + 10 * 2 - 1, player.MaxHp);

            // With luck over 100 the chest comes as three, with three times the coins.
            ItemLv.tblBuffLv[(int)ItemLv.BUFF_ID.LUCK_UP] = 20;
            Drop("obj\\ItemTresureBox", player.transform.position);
            Engine.Step(70);
            Press("Submit");
            Engine.Step(320);
            Assert.Equal(3, GameObject.Find("TresureWindow").transform.childCount);
            int intCoins = int.Parse(Txt("TresureCoinsText").Substring(1));
            // Three times a single chest's 60 to 160 gives 180 to 480, always a multiple of three.
            Assert.True(intCoins % 3 == 0 && intCoins >= 180 && intCoins <= 480);
            Press("Submit");

            // Exp over two levels: the rest carries, and the panel opens again once closed.
            BuffsMaxed();
            Common.Exp = 205;
            Engine.Step(1);
            // With the first level at 50, 205 exp gives level 2 with 155 left. That is more than
            // the 150 for level 3, so another level-up follows the close.
            Assert.Equal((2, 155), (Common.Lv, Common.Exp));
            // Luck: four choices, all distinct weapons (the buffs are maxed).
            UI_LvUpItemSet[] choices = Choices();
            // Four distinct ids, and each choice's Name<n> text matches its weapon's ItemName.
            Assert.Equal(4, choices.Select(c => c.GetItemSpaceInId).Distinct().Count());
            foreach (UI_LvUpItemSet c in choices)
                Assert.Equal(Database.WeponDatabase[c.GetItemSpaceInId].ItemName, Txt("Name" + c.name.Substring(4)));
            Click("Close");
            Engine.Step(1);
            // After the close: level 3 with 5 left (155 - 150), and the panel is open again.
            Assert.Equal((3, 5, Common.GAME_STATE.LV_UP), (Common.Lv, Common.Exp, Common.g_GameState));
            // Nothing left to raise: one coin choice.
            for (int i = 0; i < 6; i++) ItemLv.tblWeponLv[Common.equipWepon[i] = i] = Database.WeponDatabase[i].LvLimit;
            Click("Reroll");
            Assert.Single(Choices());
            Assert.Equal("コイン", Txt("Name1"));
            int intBefore = Common.Coins;
            Click("Item1");
            // The coins gained lie between the int values of ITEM_ID.COIN_NORMAL and COIN_MANY.
            Assert.InRange(Common.Coins - intBefore, (int)Database.ITEM_ID.COIN_NORMAL, (int)Database.ITEM_ID.COIN_MANY);
            NoExceptions();
        }
    }
}
