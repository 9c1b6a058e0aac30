// Stand-in for Unity's UI: texts, dropdowns, sliders and scroll views hold their values and fire
// onValueChanged as Unity does; nothing is drawn.
using System.Collections.Generic;
using UnityEngine.Events;

namespace UnityEngine.Events
{
    public delegate void UnityAction<T0>(T0 arg0);

    public class UnityEvent<T0>
    {
        readonly List<UnityAction<T0>> listeners = new List<UnityAction<T0>>();

        public void AddListener(UnityAction<T0> call) => listeners.Add(call);

        public void Invoke(T0 arg0)
        {
            foreach (UnityAction<T0> call in listeners.ToArray()) call(arg0);
        }
    }
}

namespace UnityEngine.UI
{
    public class Text : MonoBehaviour
    {
        public string text { get; set; } = string.Empty;
    }

    public class ScrollRect : MonoBehaviour
    {
        public float verticalNormalizedPosition { get; set; } = 1f;
    }

    public class Dropdown : MonoBehaviour
    {
        public class OptionData
        {
            public string text { get; set; }
        }

        public class DropdownEvent : UnityEvent<int>
        {
        }

        int current;

        public List<OptionData> options { get; } = new List<OptionData>();
        public Text captionText { get; set; }
        public DropdownEvent onValueChanged { get; } = new DropdownEvent();

        public int value
        {
            get => current;
            set
            {
                int clamped = System.Math.Max(0, System.Math.Min(value, options.Count - 1));
                if (clamped == current) return;
                current = clamped;
                RefreshShownValue();
                onValueChanged.Invoke(current);
            }
        }

        public void RefreshShownValue()
        {
            if (captionText != null && current < options.Count) captionText.text = options[current].text;
        }

        /// <summary>
        /// Empty here, while Unity's Select makes the control the event system's selected object.
        /// </summary>
        public void Select()
        {
        }
    }

    public class Slider : MonoBehaviour
    {
        public class SliderEvent : UnityEvent<float>
        {
        }

        float min, max = 1f, current;

        public SliderEvent onValueChanged { get; } = new SliderEvent();

        public float minValue
        {
            get => min;
            set { min = value; Set(current); }
        }

        public float maxValue
        {
            get => max;
            set { max = value; Set(current); }
        }

        public float value
        {
            get => current;
            set => Set(value);
        }

        void Set(float input)
        {
            float clamped = Mathf.Clamp(input, min, max);
            if (clamped == current) return;
            current = clamped;
            onValueChanged.Invoke(current);
        }
    }
}
