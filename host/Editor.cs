// The item-database editor's three scenes (weapon, buff and shop tables): a page of input fields with
// the load and save components, the back/next page buttons, and the icon preview.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Assets.script;
using Assets.script.Tool;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace Host
{
    public static partial class Game
    {
        public const string SCENE_DB_WEPON = "DbWepon";
        public const string SCENE_DB_BUFF = "DbBuff";
        public const string SCENE_DB_SHOP = "DbShop";

        static partial void RegisterEditor()
        {
            Engine.RegisterScene(SCENE_DB_WEPON, () => BuildDbInfo(Database.ITEM_ATTRI.WEPON));
            Engine.RegisterScene(SCENE_DB_BUFF, () => BuildDbInfo(Database.ITEM_ATTRI.BUFF));
            Engine.RegisterScene(SCENE_DB_SHOP, () =>
            {
                MonoBehaviour[] pair = BuildDbPage<LoadDbShop, SaveDbShop, PageButtonShop>("insLoadDbShop", out Transform canvas);
                InputField[] tips = Fields(canvas, "Tip", 5), prices = Fields(canvas, "Price", 5), points = Fields(canvas, "Point", 5);
                foreach (MonoBehaviour com in pair)
                {
                    Set(com, "insLvComment", tips);
                    Set(com, "insLvPrice", prices);
                    Set(com, "insLvPoint", points);
                }
            });
            // The icons the project holds under sprite\Icon: one for each weapon, buff and shop item, and the coin.
            Resources.SetFolder("sprite\\Icon", Icons("Wepon_", typeof(ItemLv.WEPON_ID)).Concat(Icons("Buff_", typeof(ItemLv.BUFF_ID)))
                .Concat(Icons("Shop_", typeof(Database.SHOP_ITEM_ID))).Append("CoinIcon"));
        }

        private static IEnumerable<string> Icons(string prefix, Type ids) =>
            Enum.GetNames(ids).Where(n => n != "MAX" && !n.StartsWith("RESERVE")).Select(n => prefix + n);

        /// <summary>The weapon or buff page: nine level comments.</summary>
        private static void BuildDbInfo(Database.ITEM_ATTRI attri)
        {
            MonoBehaviour[] pair = BuildDbPage<LoadDbInfo, SaveDbInfo, PageButton>("insLoadDbInfo", out Transform canvas);
            InputField[] comments = Fields(canvas, "Comment", Database.COMMENT_LV);
            foreach (MonoBehaviour com in pair)
            {
                Set(com, "enmAttri", attri);
                Set(com, "insLvComment", comments);
            }
        }

        /// <summary>
        /// What every page holds: the ID, name, icon and level-limit fields, the icon preview (ChangeIconName on the
        /// icon field's change), the load and save components on "Page", and the "Back"/"Next" buttons whose click
        /// saves and turns the page. Returns the load and save components.
        /// </summary>
        private static MonoBehaviour[] BuildDbPage<TLoad, TSave, TButton>(string saveLoadField, out Transform canvas)
            where TLoad : MonoBehaviour where TSave : MonoBehaviour where TButton : InputBase
        {
            MakeSceneCamera(10f);
            canvas = MakeUI("Canvas", null, Vector3.zero).transform;
            GameObject page = Make("Page", canvas, typeof(TLoad), typeof(TSave));
            var pair = new MonoBehaviour[] { page.GetComponent<TLoad>(), page.GetComponent<TSave>() };
            Set(pair[0], "insID", Fields(canvas, "ID", 1)[0]);
            Set(pair[1], saveLoadField, pair[0]);
            InputField name = Fields(canvas, "ItemName", 1)[0], icon = Fields(canvas, "IconName", 1)[0], limit = Fields(canvas, "LvLimit", 1)[0];
            foreach (MonoBehaviour com in pair)
            {
                Set(com, "insFieldName", name);
                Set(com, "insFieldIcon", icon);
                Set(com, "insLvLimit", limit);
            }

            var preview = MakeUI("IconPreview", canvas, Vector3.zero, typeof(Image), typeof(ChangeIconName)).GetComponent<ChangeIconName>();
            Set(preview, "insIconName", icon);
            Set(preview, "imgIcon", preview.GetComponent<Image>());
            icon.onValueChanged.AddListener(_ => preview.OnTextChanged());

            foreach (string label in new[] { "Back", "Next" })
            {
                GameObject obj = MakeUI(label, canvas, Vector3.zero, typeof(Text), typeof(EventTrigger), typeof(TButton));
                obj.GetComponent<Text>().text = label;
                TButton button = obj.GetComponent<TButton>();
                Set(button, "enmButonPtn", Enum.Parse(typeof(TButton).GetNestedType("BUTTON_PTN", BindingFlags.NonPublic), label.ToUpperInvariant()));
                Set(button, "insLoadDbInfo", pair[0]);
                Set(button, "insSaveDbInfo", pair[1]);
                Trigger(obj, EventTriggerType.PointerClick, button.OnCursolClick);
            }
            return pair;
        }

        /// <summary>Input fields NAME (one) or NAME1..NAMEn.</summary>
        private static InputField[] Fields(Transform canvas, string name, int count) =>
            Enumerable.Range(1, count).Select(i => MakeUI(count == 1 ? name : name + i, canvas, Vector3.zero, typeof(InputField)).GetComponent<InputField>()).ToArray();
    }
}
