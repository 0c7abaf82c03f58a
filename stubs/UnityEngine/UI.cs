// Stand-in for Unity written for this project, not Unity's code: UI widgets and events.
using System.Collections.Generic;
using UnityEngine.Events;

namespace UnityEngine.Events
{
    public delegate void UnityAction();
    public delegate void UnityAction<T0>(T0 arg0);

    public class UnityEvent
    {
        List<UnityAction> listeners = new List<UnityAction>();

        public void AddListener(UnityAction call) { listeners.Add(call); }
        public void Invoke() { foreach (UnityAction call in listeners.ToArray()) call(); }
    }

    public class UnityEvent<T0>
    {
        List<UnityAction<T0>> listeners = new List<UnityAction<T0>>();

        public void AddListener(UnityAction<T0> call) { listeners.Add(call); }
        public void Invoke(T0 arg0) { foreach (UnityAction<T0> call in listeners.ToArray()) call(arg0); }
    }
}

namespace UnityEngine.UI
{
    public class Text : Behaviour
    {
        public string text = "";
    }

    public class Image : Behaviour
    {
        public Color color = Color.white;
    }

    public struct ColorBlock
    {
        public Color normalColor;
        public Color highlightedColor;
    }

    public class Button : Behaviour
    {
        public class ButtonClickedEvent : UnityEvent { }

        public bool interactable = true;
        public ColorBlock colors;
        public ButtonClickedEvent onClick = new ButtonClickedEvent();
    }

    public class Slider : Behaviour
    {
        float current;
        public UnityEvent<float> onValueChanged = new UnityEvent<float>();

        // A change calls the listeners.
        public float value
        {
            get { return current; }
            set
            {
                if (value == current) return;
                // Any float is stored as given, while Unity's Slider first clamps it into
                // minValue..maxValue.
                current = value;
                onValueChanged.Invoke(value);
            }
        }
    }
}
