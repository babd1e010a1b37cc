// The stage's HUD and panels under its canvas (BuildStageUI, called by the stage builder of Stage.cs), and the
// prefabs they load: the clear result "UI\\UI_StgClear", the game-over panel "UI\\UI_GameOverPanel", the chest
// window "UI\\UI_TresureGet" (the chest's preLvUpObj) and the revival effect; and "ButEnding" if no one builds it.
using System;
using System.Collections.Generic;
using Assets.script;
using Assets.script.DocMain;
using Assets.script.EnemyGenerator;
using Assets.script.Player_Character;
using Assets.script.UI;
using Assets.script.UI_GameOver_Result;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

namespace Host
{
    public static partial class Game
    {
        /// <summary>
        /// Key passed to Engine.RegisterPrefab together with MakeTresureWindow; any lookup of the
        /// chest window has to use this exact string, backslash included.
        /// </summary>
        public const string PREFAB_TRESURE_WINDOW = "UI\\UI_TresureGet";

        /// <summary>
        /// Registers one factory per resource key, each a lambda or method group that builds its
        /// object tree from code when invoked. The revival-effect key is the same string
        /// BuildStageUI later passes to Resources.Load for objRevivalEffect.
        /// </summary>
        static void RegisterStageUI()
        {
            Engine.RegisterPrefab(Common.RESOURCE_STAGE_CLEAR, () =>
            {
                // The clear panel is a root object (null parent) carrying Image, Animator and
                // UI_StageClearResult, with its title 200 units above centre and the result text
                // at centre.
                GameObject obj = MakeUI("UI_StgClear", null, Vector3.zero, typeof(Image), typeof(Animator), typeof(UI_StageClearResult));
                SuText("StageClear", obj.transform, new Vector3(0f, 200f, 0f), "STAGE CLEAR");
                // The result text starts empty and is handed to the result component under the
                // name txtResult.
                Set(obj.GetComponent<UI_StageClearResult>(), "txtResult", SuText("Result", obj.transform, Vector3.zero, ""));
                return obj;
            });
            Engine.RegisterPrefab(Common.RESOURCE_GAME_OVER, () =>
            {
                GameObject obj = MakeUI("UI_GameOverPanel", null, Vector3.zero, typeof(Image), typeof(UI_GameOverClose));
                SuText("GameOver", obj.transform, Vector3.zero, "GAME OVER");
                return obj;
            });
            Engine.RegisterPrefab(PREFAB_TRESURE_WINDOW, MakeTresureWindow);
            Engine.RegisterPrefab("obj\\RevivalEffect", () => Make("RevivalEffect", null));
            // ButEnding is registered only when no scene of that name exists yet, so an existing
            // registration is kept. This fallback is just a scene camera built with the argument
            // 10.
            if (!Engine.HasScene("ButEnding")) Engine.RegisterScene("ButEnding", () => MakeSceneCamera(10f));
        }

        static partial void BuildStageUI(Transform tranCanvas, GameObject objPlayer)
        {
            // The Player component is read once and shared by the HP gauge, both equipment rows
            // and the revival panel.
            var player = objPlayer.GetComponent<Player>();
            // The scene name feeds the talk window's opening line and the progress number,
            // int.Parse(strScene.Substring(5)). For "Stage3" that parses "3" to 3, and for
            // "Stage12" it gives 12. A five-character name parses an empty string and throws
            // FormatException. A shorter one makes Substring throw ArgumentOutOfRangeException.
            string strScene = SceneManager.GetActiveScene().name;

            // The level-up panel (closed): [2] holds UI_LvUp, its cursor, the four choices, reroll and close.
            GameObject lvUp = MakeUI("UI_LvUp", tranCanvas, Vector3.zero, typeof(Image));
            MakeUI("LvUpBack", lvUp.transform, Vector3.zero, typeof(Image));
            SuText("LvUpTitle", lvUp.transform, new Vector3(0f, 420f, 0f), "LEVEL UP!");
            GameObject select = MakeUI("LvUpSelect", lvUp.transform, Vector3.zero, typeof(UI_LvUp), typeof(UI_LvUpCursolMove));
            Transform group = MakeUI("ItemGroup", select.transform, Vector3.zero).transform;
            // There is one cursor slot per button id: indices 0 to 3 are the four items, 4 is
            // reroll and 5 is close. BOTAN_ID.MAX must therefore be at least 6, or the writes
            // below throw IndexOutOfRangeException.
            var cursols = new RectTransform[(int)UI_LvUpItemBase.BOTAN_ID.MAX];
            for (int i = 0; i < 4; i++)
            {
                // Items stack downward 170 units apart: y = 270 − 170·i gives 270, 100, −70 and
                // −240. ITEM_1 + i relies on the four item ids following one another in the enum.
                GameObject item = SuButton("Item" + (i + 1), group, new Vector3(0f, 270f - 170f * i, 0f), typeof(UI_LvUpItemSet), UI_LvUpItemBase.BOTAN_ID.ITEM_1 + i);
                var set = item.GetComponent<UI_LvUpItemSet>();
                // The icon sits at x −350, the name and level on the upper line at x −200 and 200,
                // the New marker at 350, and the comment below at y −30.
                Set(set, "imgItemIcon", MakeUI("Icon" + (i + 1), item.transform, new Vector3(-350f, 0f, 0f), typeof(Image)).GetComponent<Image>());
                Set(set, "txtItemName", SuText("Name" + (i + 1), item.transform, new Vector3(-200f, 40f, 0f), ""));
                Set(set, "txtLv", SuText("Lv" + (i + 1), item.transform, new Vector3(200f, 40f, 0f), ""));
                Set(set, "txtNew", SuText("New" + (i + 1), item.transform, new Vector3(350f, 40f, 0f), "New"));
                Set(set, "txtComent", SuText("Comment" + (i + 1), item.transform, new Vector3(0f, -30f, 0f), ""));
                // Slot i of the cursor table is item i, matching its button id ITEM_1 + i.
                cursols[i] = (RectTransform)item.transform;
            }
            GameObject reroll = SuButton("Reroll", select.transform, new Vector3(-200f, -420f, 0f), typeof(UI_ReloreSelect), UI_LvUpItemBase.BOTAN_ID.ITEM_REROLE);
            SuText("RerollCount", reroll.transform, Vector3.zero, "");
            // Reroll gets the selection object as its objTarget, while close (below) gets the
            // whole level-up panel.
            Set(reroll.GetComponent<UI_ReloreSelect>(), "objTarget", select);
            GameObject close = SuButton("Close", select.transform, new Vector3(200f, -420f, 0f), typeof(UI_LvUpQuit), UI_LvUpItemBase.BOTAN_ID.ITEM_CLOSE);
            SuText("CloseText", close.transform, Vector3.zero, "Close");
            Set(close.GetComponent<UI_LvUpQuit>(), "objTarget", lvUp);
            cursols[4] = (RectTransform)reroll.transform;
            cursols[5] = (RectTransform)close.transform;
            GameObject cursol = MakeUI("LvUpCursol", select.transform, Vector3.zero);
            MakeUI("LvUpCursolMark", cursol.transform, Vector3.zero, typeof(Image)).GetComponent<Image>().sprite = Resources.Load<Sprite>("sprite\\UI\\LvUpCursol");
            Set(select.GetComponent<UI_LvUp>(), "ItemGroupParent", group.gameObject);
            // The cursor component receives the six-slot table filled above and, next, the
            // cursor's own RectTransform.
            Set(select.GetComponent<UI_LvUpCursolMove>(), "TranTblCursol", cursols);
            Set(select.GetComponent<UI_LvUpCursolMove>(), "tranCursolParent", (RectTransform)cursol.transform);
            // The panel is switched off only after every child and reference is in place. The EXP
            // bar below receives this inactive object.
            lvUp.SetActive(false);

            // The HUD: HP over the player, EXP bar (it opens the level-up panel), Lv, coins, kills, timer, lives.
            Set(MakeUI("PlayerHpGage", tranCanvas, Vector3.zero, typeof(Slider), typeof(UI_PlayerHp)).GetComponent<UI_PlayerHp>(), "insCre", player);
            Set(MakeUI("ExpBar", tranCanvas, new Vector3(0f, 520f, 0f), typeof(Slider), typeof(UI_Exp)).GetComponent<UI_Exp>(), "objLvUp", lvUp);
            MakeUI("PlayerLv", tranCanvas, new Vector3(-880f, 520f, 0f), typeof(Text), typeof(UI_PlayerLvDraw));
            // The coin icon and count sit side by side at the top right, and the kill count is 50
            // units below them.
            MakeUI("CoinIcon", tranCanvas, new Vector3(760f, 480f, 0f), typeof(Image)).GetComponent<Image>().sprite = Common.CoinIconLoad();
            MakeUI("Coin", tranCanvas, new Vector3(840f, 480f, 0f), typeof(Text), typeof(UI_Coin));
            MakeUI("DestroyEnemy", tranCanvas, new Vector3(840f, 430f, 0f), typeof(Text), typeof(UI_DestoryEnemy));
            // FindObjectOfType finds only an active EnemyGeneratorParent and returns null if there
            // is none, so the generator has to exist before this runs.
            Set(MakeUI("Timer", tranCanvas, new Vector3(0f, 470f, 0f), typeof(Text), typeof(UI_TimerCount)).GetComponent<UI_TimerCount>(),
                "insEnemyGeneretorParent", UnityEngine.Object.FindObjectOfType<EnemyGeneratorParent>());
            GameObject zanki = MakeUI("Zanki", tranCanvas, new Vector3(-880f, 420f, 0f), typeof(UI_ZankiVisible));
            // The icon and the count, 60 units to its right, are the two objects listed for
            // UI_ZankiVisible.
            Set(zanki.GetComponent<UI_ZankiVisible>(), "lstZankiObj", new List<GameObject> {
                MakeUI("ZankiIcon", zanki.transform, Vector3.zero, typeof(Image)),
                MakeUI("ZankiCount", zanki.transform, new Vector3(60f, 0f, 0f), typeof(Text), typeof(UI_ZankiDraw)) });

            // Equipment: six weapon and six buff slots (icon, level); they switch on the player's generators.
            SuEquipRow("EquipWepon", typeof(UI_DrawEquipWepon), tranCanvas, new Vector3(-880f, 360f, 0f), player);
            // The buff row sits 80 units below the weapon row, and both use the same slot layout
            // and player.
            SuEquipRow("EquipBuff", typeof(UI_DrawEquipBuff), tranCanvas, new Vector3(-880f, 280f, 0f), player);

            // The icons of the amulet and summon battle buttons show the equipped ones.
            SuMiniSprite(tranCanvas.Find("AmuretButton/AmuretButtonIcon").gameObject, typeof(UI_SubWeponMiniSprite_Amuret), "sprite\\Amulet\\", typeof(Common.SELECT_AMURET));
            SuMiniSprite(tranCanvas.Find("SamonButton/SamonButtonIcon").gameObject, typeof(UI_SubWeponMiniSprite_Samon), "sprite\\Samon\\", typeof(Common.SELECT_SAMON));

            // FPS overlay (F2) with its six hidden counters.
            var fps = MakeUI("DrawFps", tranCanvas, new Vector3(-700f, -480f, 0f), typeof(DrawFpsMakeCount)).GetComponent<DrawFpsMakeCount>();
            // Each text is named after its field minus the three-character "txt" prefix, so
            // "txtFps" becomes "Fps". All of them start empty at the overlay's origin.
            foreach (string field in new[] { "txtFps", "txtMakeCnt", "txtActiveCnt", "txtBuretMakeCnt", "txtBuretActiveCnt", "txtEnemyDestoryCnt", "txtItemMakeCnt" })
                Set(fps, field, SuText(field.Substring(3), fps.transform, Vector3.zero, ""));

            // The boss's warning banner and encounter window come with the boss gauge, which the generator shows.
            UI_BossGageSetting gage = tranCanvas.GetComponentInChildren<UI_BossGageSetting>(true);
            if (gage)
            {
                // The encounter window is parented to the warning, and the warning to the gauge,
                // so deactivating a parent also hides what lies beneath it.
                GameObject warning = MakeUI("UI_Warning", gage.transform, Vector3.zero, typeof(Animator), typeof(UI_Warning));
                SuText("WarningText", warning.transform, Vector3.zero, "WARNING");
                GameObject encount = MakeUI("BossEncountWindow", warning.transform, new Vector3(0f, -200f, 0f), typeof(UI_BossEncountWindow));
                GameObject target = MakeUI("TargetWindow", encount.transform, Vector3.zero);
                Set(encount.GetComponent<UI_BossEncountWindow>(), "imgTarget", MakeUI("TargetImage", target.transform, Vector3.zero, typeof(Image)).GetComponent<Image>());
                Set(encount.GetComponent<UI_BossEncountWindow>(), "objTargetWindow", target);
                Set(encount.GetComponent<UI_BossEncountWindow>(), "adcWarrningSe", Resources.Load<AudioClip>("SystemAudio\\Warning"));
                // Only the target window starts hidden; the warning banner stays active under the
                // gauge.
                target.SetActive(false);
            }

            // The portrait: Fire3 hides or shows its image; it shakes when the player is hit and wears the bought dress.
            GameObject stand = MakeUI("StandIrast", tranCanvas, new Vector3(720f, -240f, 0f), typeof(UI_StandIrastVisible));
            MakeUI("StandIrastImage", stand.transform, Vector3.zero, typeof(Image), typeof(UI_Stand_IrastChange), typeof(UI_StandIrastDamegeAnimetion))
                .GetComponent<Image>().sprite = Resources.Load<Sprite>("sprite\\PlayerCloth\\通常立ち絵_楽");

            // The talk window (big message mode moves and enlarges it); the stage's opening line types in.
            GameObject talk = MakeUI("BattleTalkWindow", tranCanvas, new Vector3(0f, -400f, 0f), typeof(Image), typeof(AudioSource), typeof(UI_BattleTalkWindow), typeof(UI_MsgWindowBig));
            Set(talk.GetComponent<UI_BattleTalkWindow>(), "txtName", SuText("TalkName", talk.transform, new Vector3(-300f, 60f, 0f), ""));
            Set(talk.GetComponent<UI_BattleTalkWindow>(), "txtTalkText", SuText("TalkText", talk.transform, Vector3.zero, ""));
            // This runs at build time with the scene name, so "Stage1" yields the line "Stage1
            // start!" under the speaker name "Player".
            talk.GetComponent<UI_BattleTalkWindow>().TalkTextOut("Player", strScene + " start!");

            // The revival panel (closed) that the player opens when it falls with a revive left.
            GameObject revival = MakeUI("UI_Revival", tranCanvas, Vector3.zero, typeof(Image), typeof(Animator), typeof(UI_Revival));
            Set(revival.GetComponent<UI_Revival>(), "txtRestart", SuText("RevivalCount", revival.transform, Vector3.zero, ""));
            Set(revival.GetComponent<UI_Revival>(), "insPlayer", player);
            Set(revival.GetComponent<UI_Revival>(), "objRevivalEffect", Resources.Load<GameObject>("obj\\RevivalEffect"));
            // The player and the panel reference each other: insPlayer above, objReviveScene here.
            // The panel is deactivated only afterwards.
            Set(player, "objReviveScene", revival);
            revival.SetActive(false);

            // The clear: progress N on StageN, then back to the stage select.
            Set(Make("SuviverClearDoc", null, typeof(SuviverClearDoc)).GetComponent<SuviverClearDoc>(), "intProgressMath", int.Parse(strScene.Substring(5)));
        }

        /// <summary>The chest window: child 0 holds the chests; OPEN/OK button, coins, confetti and three reward messages.</summary>
        private static GameObject MakeTresureWindow()
        {
            GameObject window = MakeUI("UI_TresureGet", null, Vector3.zero, typeof(Image), typeof(Animator), typeof(UI_TresureGetProc));
            // TresureWindow is created first, which makes it child 0 of the window.
            MakeUI("TresureWindow", window.transform, Vector3.zero);
            GameObject open = MakeUI("OpenButton", window.transform, new Vector3(0f, -300f, 0f), typeof(Image), typeof(EventTrigger), typeof(UI_TresureOpenClick));
            SuText("OpenText", open.transform, Vector3.zero, "OPEN");
            var click = open.GetComponent<UI_TresureOpenClick>();
            // Pointer enter, click and exit on the OPEN button go to the click component's three
            // handlers, the same pattern SuButton uses.
            Trigger(open, EventTriggerType.PointerEnter, click.OnCursolIn);
            Trigger(open, EventTriggerType.PointerClick, click.OnClick);
            Trigger(open, EventTriggerType.PointerExit, click.OnCursolOut);
            GameObject coins = MakeUI("TresureCoins", window.transform, new Vector3(0f, 150f, 0f), typeof(Image));
            SuText("TresureCoinsText", coins.transform, Vector3.zero, "");
            coins.SetActive(false);
            GameObject kamifubuku = MakeUI("Kamifubuku", window.transform, Vector3.zero, typeof(Image));
            kamifubuku.SetActive(false);
            var msgs = new GameObject[3];
            // The three messages stack downward 60 units apart, at y −100, −160 and −220. Each has
            // its name at x −300 and its hint at x 100.
            for (int i = 0; i < 3; i++)
            {
                msgs[i] = MakeUI("TresureMsg" + (i + 1), window.transform, new Vector3(0f, -100f - 60f * i, 0f), typeof(Image), typeof(UI_TresureTips));
                Set(msgs[i].GetComponent<UI_TresureTips>(), "txtItemName", SuText("TipsName" + (i + 1), msgs[i].transform, new Vector3(-300f, 0f, 0f), ""));
                Set(msgs[i].GetComponent<UI_TresureTips>(), "txtItemHint", SuText("TipsHint" + (i + 1), msgs[i].transform, new Vector3(100f, 0f, 0f), ""));
            }

            // One chest: child 0 the chest image (child 1 of it the pre-open glow), the coin and sparkle effects.
            GameObject box = MakeUI("UI_TresureBox", null, Vector3.zero, typeof(UI_TresureBox));
            GameObject chest = MakeUI("Chest", box.transform, Vector3.zero, typeof(Image));
            chest.GetComponent<Image>().sprite = Resources.Load<Sprite>("sprite\\Tresure\\Close");
            GameObject coinEffect = MakeUI("CoinEffect", chest.transform, Vector3.zero, typeof(Image));
            MakeUI("PreOpenEffect", chest.transform, Vector3.zero, typeof(Image));
            GameObject kirakira = MakeUI("Kirakira", chest.transform, Vector3.zero, typeof(Image));
            // The coin effect and sparkle start hidden, while the pre-open glow created between
            // them stays visible.
            coinEffect.SetActive(false);
            kirakira.SetActive(false);
            // The reward the opened chest rolls: its icon and "New" / "LvX→LvY" / "+ N".
            GameObject item = MakeUI("UI_TresureItem", null, Vector3.zero, typeof(Image), typeof(UI_TresureItem));
            Set(item.GetComponent<UI_TresureItem>(), "imgItem", item.GetComponent<Image>());
            Set(item.GetComponent<UI_TresureItem>(), "txtLv", SuText("TresureItemLv", item.transform, new Vector3(0f, -50f, 0f), ""));
            var tresure = box.GetComponent<UI_TresureBox>();
            Set(tresure, "preGetItem", item);
            Set(tresure, "objCoinEffect", coinEffect);
            Set(tresure, "objKirakira", kirakira);
            Set(tresure, "sprOpenGra", Resources.Load<Sprite>("sprite\\Tresure\\Open"));

            var proc = window.GetComponent<UI_TresureGetProc>();
            Set(proc, "objOpenWindow", open);
            Set(proc, "objCoinsTresure", coins);
            Set(proc, "objKamifubuku", kamifubuku);
            Set(proc, "preTresureBox", box);
            // The three message objects go in as one array, in top-to-bottom order.
            Set(proc, "objTregereMsg", msgs);
            Set(proc, "adcTresureOpenSe", Resources.Load<AudioClip>("SystemAudio\\TresureOpen"));
            Set(proc, "adcGetFanfalL1", Resources.Load<AudioClip>("SystemAudio\\FanfareL1"));
            Set(proc, "adcGetFanfalL2", Resources.Load<AudioClip>("SystemAudio\\FanfareL2"));
            return window;
        }

        /// <summary>A level-up button (Image, EventTrigger to its cursor calls) of the given UI_LvUpItemBase kind.</summary>
        private static GameObject SuButton(string name, Transform parent, Vector3 pos, Type type, UI_LvUpItemBase.BOTAN_ID id)
        {
            GameObject obj = MakeUI(name, parent, pos, typeof(Image), typeof(EventTrigger), type);
            // GetComponent(type) is cast to UI_LvUpItemBase, so type must derive from it or the
            // cast throws InvalidCastException.
            var btn = (UI_LvUpItemBase)obj.GetComponent(type);
            Set(btn, "enmBtnId", id);
            Trigger(obj, EventTriggerType.PointerEnter, btn.CursolIn);
            Trigger(obj, EventTriggerType.PointerClick, btn.CursolClick);
            Trigger(obj, EventTriggerType.PointerExit, btn.CursolOut);
            ((RectTransform)obj.transform).sizeDelta = new Vector2(800f, 150f);
            return obj;
        }

        /// <summary>Six slots of an equipment row: child 0 the icon, child 1 the level (both hidden until set).</summary>
        private static void SuEquipRow(string name, Type type, Transform canvas, Vector3 pos, Player player)
        {
            GameObject row = MakeUI(name, canvas, pos, type);
            var slots = new GameObject[6];
            for (int i = 0; i < 6; i++)
            {
                // Slots run rightward 70 units apart, at x = 0, 70, … 350 relative to the row.
                slots[i] = MakeUI(name + "Slot" + (i + 1), row.transform, new Vector3(70f * i, 0f, 0f));
                // Icon and level are disabled components, not inactive objects, so the slot
                // objects themselves stay active.
                MakeUI(name + "Icon" + (i + 1), slots[i].transform, Vector3.zero, typeof(Image)).GetComponent<Image>().enabled = false;
                SuText(name + "Lv" + (i + 1), slots[i].transform, new Vector3(0f, -40f, 0f), "").enabled = false;
            }
            // The row component is looked up by the same type it was created with, and it receives
            // the player and the six slots in order.
            Set(row.GetComponent(type), "insPlayer", player);
            Set(row.GetComponent(type), "objTbl", slots);
        }

        /// <summary>The equipped amulet's or summon's icon: one sprite per value of the enum, in its order.</summary>
        private static void SuMiniSprite(GameObject icon, Type type, string path, Type ids)
        {
            var sprites = new List<Sprite>();
            // Enum.GetNames returns names ordered by value, so sprite i matches enum value i when
            // the values run 0, 1, 2 and so on. MAX is skipped. A missing sprite is still added as
            // null, which keeps the indices aligned.
            foreach (string id in Enum.GetNames(ids)) if (id != "MAX") sprites.Add(Resources.Load<Sprite>(path + id));
            // The component is added to an existing icon object rather than created with it.
            Set(icon.AddComponent(type), "lstSprite", sprites);
        }

        private static Text SuText(string name, Transform parent, Vector3 pos, string text)
        {
            // Text helper: it sets the initial text before returning, so callers can pass the
            // result straight into Set.
            Text txt = MakeUI(name, parent, pos, typeof(Text)).GetComponent<Text>();
            txt.text = text;
            return txt;
        }
    }
}
