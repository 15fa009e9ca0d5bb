// Stands in for the Unity engine's UI and TextMeshPro labels and sliders: values only, nothing drawn.
using System;

namespace UnityEngine.UI
{
    public class Text : Behaviour
    {
        public string text;
    }

    public class Slider : Behaviour
    {
        private float current;
        public SliderEvent onValueChanged = new SliderEvent();

        // A new value calls the listeners, as dragging the slider does.
        public float value
        {
            get { return current; }
            set
            {
                if (value != current)
                {
                    current = value;
                    onValueChanged.Invoke(value);
                }
            }
        }

        public class SliderEvent
        {
            private Action<float> calls;

            public void AddListener(Action<float> call)
            {
                calls += call;
            }

            public void Invoke(float value)
            {
                calls?.Invoke(value);
            }
        }
    }
}

namespace TMPro
{
    public class TextMeshProUGUI : UnityEngine.Behaviour
    {
        public string text;
    }
}
