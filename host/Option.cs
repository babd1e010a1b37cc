// The "Option" scene of UI_OptionParent with its ten rows (loaded additively in the game; Close unloads it),
// and the "UI\\UI_FadeOut" prefab that Common.UI_FadeOutMake instantiates.
using Assets.script.Option;
using Assets.script.UI;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace Host
{
    public static partial class Game
    {
        public const string SCENE_OPTION = "Option";

        static partial void RegisterOption()
        {
            Engine.RegisterScene(SCENE_OPTION, BuildOption);
            // A full-screen image that UI_SceneFade fades to the colour given (a fade-out: isFadeIn false).
            Engine.RegisterPrefab("UI\\UI_FadeOut", () => MakeUI("UI_FadeOut", null, Vector3.zero, typeof(Image), typeof(UI_SceneFade)));
        }

        private static void BuildOption()
        {
            MakeSceneCamera(10f);
            GameObject canvas = MakeUI("Canvas", null, Vector3.zero);
            MakeUI("OptionTitle", canvas.transform, new Vector3(0f, 440f, 0f), typeof(Text)).GetComponent<Text>().text = "Option";
            RectTransform cursol = (RectTransform)MakeUI("Cursol", canvas.transform, Vector3.zero, typeof(Image)).transform;
            var parent = MakeUI("OptionParent", canvas.transform, Vector3.zero, typeof(UI_OptionParent)).GetComponent<UI_OptionParent>();

            var rows = new RectTransform[(int)UI_OptionParent.OPTION_INDEX.MAX];
            string[] volumes = { "Master", "Bgm", "Se", "Bgs", "Voice" };
            for (int i = 0; i < volumes.Length; i++)
                rows[i] = OptionVolumeRow(volumes[i], canvas.transform, new Vector3(0f, 320f - 90f * i, 0f), parent, (UI_OptionParent.VOLUME_TYPE)i);
            rows[5] = OptionToggleRow("BigMessage", "Big message window", canvas.transform, new Vector3(-300f, -140f, 0f), parent, UI_OptionParent.RETURN_TYPE.BIG_WINDOW);
            rows[6] = OptionToggleRow("FullScreen", "Full screen", canvas.transform, new Vector3(300f, -140f, 0f), parent, UI_OptionParent.RETURN_TYPE.FULL_SCREEN);
            rows[7] = OptionTextButton("Close", canvas.transform, new Vector3(-400f, -300f, 0f), parent, UI_OptionParent.RETURN_TYPE.CLOSE);
            rows[8] = OptionTextButton("Title", canvas.transform, new Vector3(0f, -300f, 0f), parent, UI_OptionParent.RETURN_TYPE.TITLE);
            rows[9] = OptionTextButton("Quit", canvas.transform, new Vector3(400f, -300f, 0f), parent, UI_OptionParent.RETURN_TYPE.QUIT);

            // The cursor starts on the first row (MASTER), where the parent's index starts.
            cursol.position = rows[0].position;
            cursol.sizeDelta = rows[0].sizeDelta;
            Set(parent, "insAudioMixser", Mixer);
            Set(parent, "tblRectTargetObj", rows);
            Set(parent, "rectCursol", cursol);
        }

        /// <summary>A volume row: its label, child 0 holding the slider (0..100) at its child 0, and the "N%" text.</summary>
        private static RectTransform OptionVolumeRow(string name, Transform canvas, Vector3 position, UI_OptionParent parent, UI_OptionParent.VOLUME_TYPE type)
        {
            GameObject row = MakeUI(name + "Volume", canvas, position, typeof(Text));
            row.GetComponent<Text>().text = name;
            GameObject frame = MakeUI("Frame", row.transform, Vector3.zero);
            GameObject obj = MakeUI("Slider_" + name, frame.transform, Vector3.zero, typeof(Slider), typeof(EventTrigger), typeof(UI_OptionVolumeSlide));
            Text percent = MakeUI("Percent_" + name, row.transform, new Vector3(360f, 0f, 0f), typeof(Text)).GetComponent<Text>();
            var slide = obj.GetComponent<UI_OptionVolumeSlide>();
            Slider slider = obj.GetComponent<Slider>();
            slider.maxValue = 100f;
            slider.onValueChanged.AddListener(_ => slide.OnValueChange());
            Trigger(obj, EventTriggerType.PointerEnter, slide.OnCursolIn);
            Set(slide, "enmVolType", type);
            Set(slide, "insUI_OptionParent", parent);
            Set(slide, "insText", percent);
            // SE, BGS and Voice play a sample when they change.
            if (type >= UI_OptionParent.VOLUME_TYPE.SE) Set(slide, "insPlayAudioClip", Resources.Load<AudioClip>("Sound\\Option_" + name));
            return OptionRowSize(row, 600f);
        }

        /// <summary>A toggle row: its label, and child 0 with the Toggle and UI_OptionButtonTgl.</summary>
        private static RectTransform OptionToggleRow(string name, string label, Transform canvas, Vector3 position, UI_OptionParent parent, UI_OptionParent.RETURN_TYPE type)
        {
            GameObject row = MakeUI(name, canvas, position, typeof(Text));
            row.GetComponent<Text>().text = label;
            GameObject obj = MakeUI("Toggle_" + name, row.transform, Vector3.zero, typeof(Toggle), typeof(UI_OptionButtonTgl));
            var tgl = obj.GetComponent<UI_OptionButtonTgl>();
            obj.GetComponent<Toggle>().onValueChanged.AddListener(tgl.OnValueChange);
            Set(tgl, "insUI_OptionParent", parent);
            Set(tgl, "enmRetType", type);
            return OptionRowSize(row, 400f);
        }

        /// <summary>Close, Title or Quit: a Text with its EventTrigger and UI_OptionBtnText.</summary>
        private static RectTransform OptionTextButton(string name, Transform canvas, Vector3 position, UI_OptionParent parent, UI_OptionParent.RETURN_TYPE type)
        {
            GameObject obj = MakeUI(name, canvas, position, typeof(Text), typeof(EventTrigger), typeof(UI_OptionBtnText));
            obj.GetComponent<Text>().text = name;
            var btn = obj.GetComponent<UI_OptionBtnText>();
            Trigger(obj, EventTriggerType.PointerEnter, btn.OnCursolIn);
            Trigger(obj, EventTriggerType.PointerClick, btn.OnClick);
            Trigger(obj, EventTriggerType.PointerExit, btn.OnCursolOut);
            Set(btn, "insUI_OptionParent", parent);
            Set(btn, "enmRetType", type);
            return OptionRowSize(obj, 200f);
        }

        private static RectTransform OptionRowSize(GameObject row, float width)
        {
            var rect = (RectTransform)row.transform;
            rect.sizeDelta = new Vector2(width, 60f);
            return rect;
        }
    }
}
