// Stand-in for the Unity engine's UI components (UnityEngine.UI), written for this project from what src/
// and the host call; it is not the engine's code. Nothing is drawn: the components hold their values.
using UnityEngine.Events;

namespace UnityEngine.UI
{
    /// <summary>Base of the drawn UI components: a colour, on a RectTransform.</summary>
    public class Graphic : Behaviour
    {
        public Color color = Color.white;
        public RectTransform rectTransform => transform as RectTransform;
    }

    public class Text : Graphic
    {
        private string strText = "";
        public string text { get => strText; set => strText = value ?? ""; }
    }

    public class Image : Graphic
    {
        private float fFill = 1f;
        public Sprite sprite;
        /// <summary>Kept in 0..1.</summary>
        public float fillAmount { get => fFill; set => fFill = Mathf.Clamp01(value); }
    }

    public class Slider : Behaviour
    {
        public class SliderEvent : UnityEvent<float> { }

        private float fMin;
        private float fMax = 1f;
        private bool isWhole;
        private float fValue;
        public RectTransform fillRect;
        public SliderEvent onValueChanged = new SliderEvent();

        public float minValue { get => fMin; set { if (fMin == value) return; fMin = value; Set(fValue); } }
        public float maxValue { get => fMax; set { if (fMax == value) return; fMax = value; Set(fValue); } }
        public bool wholeNumbers { get => isWhole; set { if (isWhole == value) return; isWhole = value; Set(fValue); } }
        /// <summary>Kept in minValue..maxValue (rounded when wholeNumbers); onValueChanged is sent only on a change.</summary>
        public float value { get => isWhole ? (float)System.Math.Round(fValue) : fValue; set => Set(value); }

        private void Set(float input)
        {
            float v = Mathf.Clamp(input, fMin, fMax);
            if (isWhole) v = (float)System.Math.Round(v);
            if (v == fValue) return;
            fValue = v;
            onValueChanged.Invoke(v);
        }
    }

    public class Toggle : Behaviour
    {
        public class ToggleEvent : UnityEvent<bool> { }

        private bool isOnValue;
        public ToggleEvent onValueChanged = new ToggleEvent();

        /// <summary>onValueChanged is sent only on a change.</summary>
        public bool isOn
        {
            get => isOnValue;
            set { if (isOnValue == value) return; isOnValue = value; onValueChanged.Invoke(value); }
        }
    }

    public class InputField : Behaviour
    {
        public class OnChangeEvent : UnityEvent<string> { }
        public class SubmitEvent : UnityEvent<string> { }

        private string strText = "";
        /// <summary>Sent when the text changes, by typing or by setting text.</summary>
        public OnChangeEvent onValueChanged = new OnChangeEvent();
        /// <summary>Sent when the user finishes editing (the host sends it; setting text does not).</summary>
        public SubmitEvent onEndEdit = new SubmitEvent();

        public string text
        {
            get => strText;
            set { string v = value ?? ""; if (v == strText) return; strText = v; onValueChanged.Invoke(v); }
        }
    }
}
