// The stage select of UI_StageSelect (scene "InterMission"): the survivor and summon-battle lists, the loadout
// panel (UI_SubWeponSelect with its weapon chooser and amulet/summon lists), and the summon-battle scenes that
// nothing else builds.
using System;
using System.Reflection;
using Assets.script;
using Assets.script.Audio;
using Assets.script.UI;
using Assets.script.UI_ButtonControl;
using Assets.script.UI_DemoSkip;
using Assets.script.UI_HintTip;
using Assets.script.UI_InterMission;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace Host
{
    public static partial class Game
    {
        public const string SCENE_INTER_MISSION = "InterMission";
        /// <summary>The scenes the two lists load: survivor stages and summon battles.</summary>
        private static readonly string[] tblSurvivorScenes = { "Stage1", "Stage2", "Stage3", "Stage4", "Stage5" };
        private static readonly string[] tblSamonScenes = { "SamonStage1", "SamonStage2", "SamonStage3", "SamonStage4", "SamonStage5" };

        static partial void RegisterInterMission()
        {
            Engine.RegisterScene(SCENE_INTER_MISSION, BuildInterMission);
            // No one builds the summon battles: a scene with its camera, so that loading one works.
            foreach (string scene in tblSamonScenes) Engine.RegisterScene(scene, () => MakeSceneCamera(10f));
        }

        private static void BuildInterMission()
        {
            MakeSceneCamera(10f);
            Transform canvas = MakeUI("Canvas", null, Vector3.zero).transform;
            var select = Make("StageSelect", null, typeof(UI_StageSelect)).GetComponent<UI_StageSelect>();

            // The stage frame slides left and the loadout panel slides in from the right.
            Transform space = MakeUI("StageSelectSpace", canvas, Vector3.zero).transform;
            Transform lists = MakeUI("StageLists", space, Vector3.zero).transform;
            Transform survivor = MakeUI("SurvivorStages", lists, new Vector3(0f, 300f, 0f)).transform;
            Transform samon = MakeUI("SamonStages", lists, new Vector3(0f, 300f - 384f, 0f)).transform;
            ImTouchScrool(survivor);
            ImTouchScrool(samon);
            var changes = new StageSelectChanges[] { new StageSelectChanges(), new StageSelectChanges() };
            for (int i = 0; i < 5; i++)
            {
                changes[0].StageSelectChange[i] = ImStageEntry("StageEntry" + (i + 1), survivor, i, UI_StageSelect.STAGE_TYPE.NORMAL,
                    tblSurvivorScenes[i], "Survivor " + (i + 1), i, 0, select);
                changes[1].StageSelectChange[i] = ImStageEntry("SamonEntry" + (i + 1), samon, i, UI_StageSelect.STAGE_TYPE.SHOTING,
                    tblSamonScenes[i], "Summon " + (i + 1), 2, i, select);
            }

            GameObject arrows = MakeUI("PageArrows", space, new Vector3(700f, 300f, 0f), typeof(UI_StageSelectPageChange));
            ImPageArrow("PageUp", arrows.transform, new Vector3(0f, 60f, 0f), "UP", select);
            ImPageArrow("PageDown", arrows.transform, new Vector3(0f, -60f, 0f), "DOWN", select);
            GameObject cursol = MakeUI("StageCursol", canvas, Vector3.zero, typeof(Image));
            cursol.GetComponent<Image>().sprite = Resources.Load<Sprite>("sprite\\StageSelect\\Cursol");
            GameObject hint = MakeUI("HintBar", canvas, new Vector3(0f, -500f, 0f), typeof(Text), typeof(UI_HintTips));
            Set(hint.GetComponent<UI_HintTips>(), "txtHint", hint.GetComponent<Text>());
            GameObject chk = MakeUI("DemoSkip", canvas, new Vector3(700f, -400f, 0f), typeof(Toggle), typeof(UI_ChkBox));
            Set(chk.GetComponent<UI_ChkBox>(), "tblDemoSceneName", (string[])tblSurvivorScenes.Clone());
            MakeUI("ShopMoney", canvas, new Vector3(700f, 480f, 0f), typeof(Text), typeof(UI_ShopMoney));

            GameObject panel = ImLoadout(canvas, select);

            Set(select, "imgStageSelect", MakeUI("StageImage", space, new Vector3(0f, -50f, 0f), typeof(Image)).GetComponent<Image>());
            Set(select, "tblSpr", ImSprites("sprite\\StageSelect\\Stage", 5));
            Set(select, "tblShotSpr", ImSprites("sprite\\StageSelect\\SamonStage", 5));
            Set(select, "tranStageSelect", survivor);
            Set(select, "tran3dStageSelect", samon);
            Set(select, "txtStageHintOut", MakeUI("StageHint", space, new Vector3(0f, -300f, 0f), typeof(Text)).GetComponent<Text>());
            Set(select, "strSvTips", new[] { "Survivor tips 1", "Survivor tips 2", "Survivor tips 3", "Survivor tips 4", "Survivor tips 5" });
            Set(select, "strShTips", new[] { "Summon tips 1", "Summon tips 2", "Summon tips 3", "Summon tips 4", "Summon tips 5" });
            Set(select, "insUI_StageSelectPageChange", arrows.GetComponent<UI_StageSelectPageChange>());
            Set(select, "txtStageNameOut", MakeUI("StageName", space, new Vector3(0f, 150f, 0f), typeof(Text)).GetComponent<Text>());
            Set(select, "tblInsStageSelectChanges", changes);
            Set(select, "insHintTips", hint.GetComponent<UI_HintTips>());
            Set(select, "strOpenHint_Upper", "←→……選択　↓……召喚獣戦　A……決定");
            Set(select, "strOpenHint_Down", "←→……選択　↑……ステージ　A……決定");
            Set(select, "tranSubWeponSetting", panel.transform);
            Set(select, "tranStageSelectSpace", space);
            Set(select, "fStageSelectXpos", -1920f);
            Set(select, "fSubSelectXpos", 0f);
            Set(select, "imgSelectCursol", cursol.GetComponent<Image>());
            Set(select, "insChkBox", chk.GetComponent<UI_ChkBox>());
            Set(select, "adcBgmLoop", Resources.Load<AudioClip>("Bgm\\InterMission_Loop"));
            Set(select, "adcBgmIntro", Resources.Load<AudioClip>("Bgm\\InterMission_Intro"));
        }

        /// <summary>The loadout panel: RETURN, weapon, amulet, summon, START, its cursor and the weapon chooser.</summary>
        private static GameObject ImLoadout(Transform canvas, UI_StageSelect select)
        {
            GameObject panel = MakeUI("SubWeponSetting", canvas, new Vector3(1920f, 0f, 0f), typeof(UI_SubWeponSelect));
            var menu = panel.GetComponent<UI_SubWeponSelect>();
            menu.enabled = false;
            var items = new System.Collections.Generic.List<RectTransform>();
            string[] names = { "Return", "Wepon", "Amulet", "Samon", "Start" };
            for (int i = 0; i < names.Length; i++)
            {
                GameObject item = MakeUI(names[i], panel.transform, new Vector3(-500f, 300f - 150f * i, 0f), typeof(Image), typeof(EventTrigger), typeof(UI_Button_SubWeponBtn));
                item.GetComponent<Image>().sprite = Resources.Load<Sprite>("sprite\\SubWepon\\" + names[i]);
                var btn = item.GetComponent<UI_Button_SubWeponBtn>();
                Set(btn, "insUI_SubWepon", menu);
                btn.enmSubBtnPtn = (UI_SubWeponSelect.SELECT_INDEX)i;
                ImWire(btn);
                items.Add(item.GetComponent<RectTransform>());
            }
            Set(menu, "lstTargetRect", items);
            Set(menu, "rtrnCursol", ImCursol("MenuCursol", panel.transform));
            Set(menu, "insUI_StageSelect", select);
            Set(menu, "insUI_AmuretParent", ImItemList(items[2].gameObject, UI_AmuretSamoParent.ITEM_PTN.AMURET, typeof(UI_SubWeponMiniSprite_Amuret), "sprite\\Amulet\\", Enum.GetNames(typeof(Common.SELECT_AMURET))));
            Set(menu, "insUI_SamonParent", ImItemList(items[3].gameObject, UI_AmuretSamoParent.ITEM_PTN.SAMON, typeof(UI_SubWeponMiniSprite_Samon), "sprite\\Samon\\", Enum.GetNames(typeof(Common.SELECT_SAMON))));

            // The weapon chooser (closed until WEPON): a row of buttons in WEPON_ID order and its cursor.
            GameObject chooser = MakeUI("WeponChooser", panel.transform, new Vector3(200f, 0f, 0f), typeof(UI_InitEquipChange));
            Transform row = MakeUI("WeponList", chooser.transform, Vector3.zero).transform;
            var wepons = new System.Collections.Generic.List<RectTransform>();
            for (int i = 0; i < (int)ItemLv.WEPON_ID.MAX; i++)
            {
                string id = ((ItemLv.WEPON_ID)i).ToString();
                GameObject wepon = MakeUI("Wepon_" + id, row, new Vector3(-550f + 100f * i, 0f, 0f), typeof(Image), typeof(EventTrigger), typeof(UI_Button_EquipSelect));
                wepon.GetComponent<Image>().sprite = Resources.Load<Sprite>("sprite\\Icon\\" + id);
                Set(wepon.GetComponent<UI_Button_EquipSelect>(), "enmWeponId", (ItemLv.WEPON_ID)i);
                ImWire(wepon.GetComponent<UI_Button_EquipSelect>());
                wepons.Add(wepon.GetComponent<RectTransform>());
            }
            var chooserMenu = chooser.GetComponent<UI_InitEquipChange>();
            Set(chooserMenu, "lstTargetRect", wepons);
            Set(chooserMenu, "rtrnCursol", ImCursol("WeponCursol", chooser.transform));
            chooser.SetActive(false);
            Set(menu, "insUI_InitEquipChange", chooserMenu);
            return panel;
        }

        /// <summary>An amulet or summon menu item as a list: its left/right arrows and the icon of the equipped one.</summary>
        private static UI_AmuretSamoParent ImItemList(GameObject item, UI_AmuretSamoParent.ITEM_PTN ptn, Type icon, string path, string[] ids)
        {
            var list = item.AddComponent<UI_AmuretSamoParent>();
            Set(list, "enmItemPtn", ptn);
            var anims = new Animator[2];
            string[] moves = { "LEFT", "RIGHT" };
            for (int i = 0; i < 2; i++)
            {
                GameObject arrow = MakeUI(item.name + (i == 0 ? "Left" : "Right"), item.transform, new Vector3(-150f + 300f * i, 0f, 0f),
                    typeof(Image), typeof(EventTrigger), typeof(Animator), typeof(UI_Button_AmyuSamon_Select));
                arrow.GetComponent<Image>().sprite = Resources.Load<Sprite>("sprite\\SubWepon\\Arrow" + moves[i]);
                var btn = arrow.GetComponent<UI_Button_AmyuSamon_Select>();
                Set(btn, "insUI_AmuretSamoParent", list);
                Set(btn, "enmPtn", ImEnum(btn, "MOVE_PTN", moves[i]));
                ImWire(btn);
                anims[i] = arrow.GetComponent<Animator>();
                anims[i].enabled = false;
            }
            Set(list, "tblArrowAnim", anims);
            GameObject shown = MakeUI(item.name + "Icon", item.transform, Vector3.zero, typeof(Image), icon);
            var sprites = new System.Collections.Generic.List<Sprite>();
            foreach (string id in ids) if (id != "MAX") sprites.Add(Resources.Load<Sprite>(path + id));
            Set(shown.GetComponent(icon), "lstSprite", sprites);
            return list;
        }

        /// <summary>One stage entry: its data and its button.</summary>
        private static UI_StageSelectSceneChange ImStageEntry(string name, Transform parent, int index, UI_StageSelect.STAGE_TYPE type,
            string scene, string title, int openSuviver, int openSamon, UI_StageSelect select)
        {
            GameObject entry = MakeUI(name, parent, new Vector3(-600f + 300f * index, 0f, 0f),
                typeof(UI_StageSelectSceneChange), typeof(Image), typeof(EventTrigger), typeof(UI_Button_StageSelect));
            entry.GetComponent<Image>().sprite = Resources.Load<Sprite>("sprite\\StageSelect\\Button");
            var data = entry.GetComponent<UI_StageSelectSceneChange>();
            Set(data, "strChangeSceneName", scene);
            Set(data, "strStageNameOut", title);
            Set(data, "intOpenSuviverProgress", openSuviver);
            Set(data, "intOpenSamonProgress", openSamon);
            var btn = entry.GetComponent<UI_Button_StageSelect>();
            Set(btn, "enmStage", (UI_StageSelect.STAGE_SELECT)index);
            Set(btn, "enmType", type);
            Set(btn, "insUI_StageSelect", select);
            ImWire(btn);
            return data;
        }

        private static void ImPageArrow(string name, Transform parent, Vector3 pos, string mode, UI_StageSelect select)
        {
            GameObject arrow = MakeUI(name, parent, pos, typeof(Image), typeof(EventTrigger), typeof(UI_ButtonPicUp_PageChange));
            arrow.GetComponent<Image>().sprite = Resources.Load<Sprite>("sprite\\StageSelect\\" + name);
            var btn = arrow.GetComponent<UI_ButtonPicUp_PageChange>();
            Set(btn, "enmButtonMode", ImEnum(btn, "BUTOON_MODE", mode));
            Set(btn, "insStageSelect", select);
            ImWire(btn);
        }

        /// <summary>The button's EventTrigger entries, as the scene wires them: enter, click and exit.</summary>
        private static void ImWire(UI_ButtonBase btn)
        {
            Trigger(btn.gameObject, EventTriggerType.PointerEnter, btn.OnCursolIn);
            Trigger(btn.gameObject, EventTriggerType.PointerClick, btn.OnClick);
            Trigger(btn.gameObject, EventTriggerType.PointerExit, btn.OnCursolOut);
        }

        /// <summary>Dragging on the list scrolls it along x: BeginDrag, Drag and EndDrag wired as the scene does.</summary>
        private static void ImTouchScrool(Transform list)
        {
            var scrool = list.gameObject.AddComponent<UI_ButtonCtrl_TouchScrool>();
            Set(scrool, "tranTochScrool", list);
            // The list follows the pointer: a world unit is 40 px, and each step is multiplied by the frame time (1/60 s).
            Set(scrool, "fSpeed", 2400f);
            Trigger(list.gameObject, EventTriggerType.BeginDrag, scrool.OnDragStart);
            Trigger(list.gameObject, EventTriggerType.Drag, scrool.OnDragChange);
            Trigger(list.gameObject, EventTriggerType.EndDrag, scrool.OnDragEnd);
        }

        /// <summary>A value of a private nested enum of the button.</summary>
        private static object ImEnum(object target, string type, string value) =>
            Enum.Parse(target.GetType().GetNestedType(type, BindingFlags.NonPublic), value);

        private static RectTransform ImCursol(string name, Transform parent)
        {
            GameObject cursol = MakeUI(name, parent, Vector3.zero, typeof(Image));
            cursol.GetComponent<Image>().sprite = Resources.Load<Sprite>("sprite\\SubWepon\\Cursol");
            return cursol.GetComponent<RectTransform>();
        }

        private static Sprite[] ImSprites(string path, int count)
        {
            var sprites = new Sprite[count];
            for (int i = 0; i < count; i++) sprites[i] = Resources.Load<Sprite>(path + (i + 1));
            return sprites;
        }
    }
}
