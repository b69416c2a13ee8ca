// Stand-in for the Unity engine's UI (UnityEngine.UI): images, texts, buttons, sliders and input fields.
// Nothing is drawn; the host presses buttons and moves sliders by name.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine.UI
{
    public class UnityEvent
    {
        private List<Action> listeners = new List<Action>();
        public void AddListener(Action call) => listeners.Add(call);

        public void Invoke()
        {
            foreach (var call in listeners.ToList()) Engine.Try(call);
        }
    }

    public class Image : Behaviour
    {
        private float fill = 1;
        public Color color = Color.white;
        public Sprite sprite;
        public float fillAmount { get => fill; set => fill = Math.Clamp(value, 0, 1); }
    }

    public class Text : Behaviour
    {
        public string text = "";
        public int fontSize = 14;
    }

    public class Button : Behaviour
    {
        public bool interactable = true;
        public UnityEvent onClick = new UnityEvent();
    }

    public class Slider : Behaviour
    {
        public float value;
        public UnityEvent onValueChanged = new UnityEvent();
    }

    public class InputField : Behaviour
    {
        public string text = "";
    }
}

namespace UnityEngine.UIElements
{
    /// <summary>Only so that the namespace exists: the scripts use nothing of it.</summary>
    public class VisualElement { }
}
