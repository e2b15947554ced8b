// Stand-in for the Unity engine's UI: UnityEngine.Events (UnityEvent), UnityEngine.UI (components that keep their
// state: Text, Image with alpha cross-fades, Button, Toggle, Slider, InputField) and UnityEngine.EventSystems.
using System;
using System.Collections.Generic;
using UnityEngine.Events;

namespace UnityEngine.Events
{
    public delegate void UnityAction();

    public delegate void UnityAction<T0>(T0 arg0);

    [Serializable]
    public class UnityEvent
    {
        List<UnityAction> listeners = new List<UnityAction>();

        public void AddListener(UnityAction call) { listeners.Add(call); }

        public void Invoke()
        {
            foreach (UnityAction call in listeners.ToArray())
            {
                call();
            }
        }
    }

    [Serializable]
    public class UnityEvent<T0>
    {
        List<UnityAction<T0>> listeners = new List<UnityAction<T0>>();

        public void AddListener(UnityAction<T0> call) { listeners.Add(call); }

        public void Invoke(T0 arg0)
        {
            foreach (UnityAction<T0> call in listeners.ToArray())
            {
                call(arg0);
            }
        }
    }
}

namespace UnityEngine.UI
{
    /// <summary>Keeps the alpha a Graphic is drawn with.</summary>
    public class CanvasRenderer : Component
    {
        float alpha = 1f;

        public void SetAlpha(float alpha) { this.alpha = alpha; }
        public float GetAlpha() { return alpha; }
    }

    [RequireComponent(typeof(CanvasRenderer))]
    public class Graphic : Behaviour
    {
        public Color color { get; set; } = Color.white;

        public CanvasRenderer canvasRenderer
        {
            get
            {
                CanvasRenderer cr = GetComponent<CanvasRenderer>();
                return cr != null ? cr : gameObject.AddComponent<CanvasRenderer>();
            }
        }

        /// <summary>Moves the canvas renderer's alpha linearly to the target over duration seconds of game time.</summary>
        public void CrossFadeAlpha(float alpha, float duration, bool ignoreTimeScale)
        {
            // ignoreTimeScale is not used, so the fade always runs on game time; in Unity, passing
            // true makes the fade run on unscaled time.
            EngineHost.StartFade(canvasRenderer, alpha, duration);
        }
    }

    public class MaskableGraphic : Graphic
    {
    }

    public class Text : MaskableGraphic
    {
        public string text { get; set; } = "";
    }

    public class Image : MaskableGraphic
    {
        float fill = 1f;

        public float fillAmount
        {
            get { return fill; }
            set { fill = Mathf.Clamp01(value); }
        }
    }

    public class Selectable : Behaviour
    {
        public bool interactable { get; set; } = true;
    }

    public class Button : Selectable
    {
        [Serializable]
        public class ButtonClickedEvent : UnityEvent
        {
        }

        public ButtonClickedEvent onClick { get; set; } = new ButtonClickedEvent();
    }

    public class Toggle : Selectable
    {
        [Serializable]
        public class ToggleEvent : UnityEvent<bool>
        {
        }

        bool on;

        public ToggleEvent onValueChanged { get; set; } = new ToggleEvent();

        ToggleGroup toggleGroup;

        /// <summary>Toggles of one group: turning one on turns the others off.</summary>
        public ToggleGroup group
        {
            get { return toggleGroup; }
            set
            {
                toggleGroup = value;
                // The toggle joins the new group without leaving its old one, and a null group
                // throws here; Unity's setter accepts null to leave the group and takes the toggle
                // out of its previous group.
                value.toggles.Add(this);
            }
        }

        /// <summary>Setting a different value fires onValueChanged; in a group, the one on stays on until another is chosen.</summary>
        public bool isOn
        {
            get { return on; }
            set
            {
                if (value == on || (!value && toggleGroup != null))
                {
                    return;
                }
                on = value;
                onValueChanged.Invoke(value);
                if (value && toggleGroup != null)
                {
                    foreach (Toggle other in toggleGroup.toggles.ToArray())
                    {
                        if (other != this && other.on)
                        {
                            other.on = false;
                            other.onValueChanged.Invoke(false);
                        }
                    }
                }
            }
        }
    }

    public class ToggleGroup : MonoBehaviour
    {
        internal readonly List<Toggle> toggles = new List<Toggle>();
    }

    public class Slider : Selectable
    {
        [Serializable]
        public class SliderEvent : UnityEvent<float>
        {
        }

        float min;
        float max = 1f;
        float current;

        public SliderEvent onValueChanged { get; set; } = new SliderEvent();

        public float minValue
        {
            get { return min; }
            set { min = value; Set(current); }
        }

        public float maxValue
        {
            get { return max; }
            set { max = value; Set(current); }
        }

        /// <summary>Clamped to minValue..maxValue; a change fires onValueChanged.</summary>
        public float value
        {
            get { return current; }
            set { Set(value); }
        }

        void Set(float v)
        {
            v = Mathf.Clamp(v, min, max);
            if (v != current)
            {
                current = v;
                onValueChanged.Invoke(v);
            }
        }
    }

    public class InputField : Selectable
    {
        public enum ContentType
        {
            Standard,
            Autocorrected,
            IntegerNumber,
            DecimalNumber,
            Alphanumeric,
            Name,
            EmailAddress,
            Password,
            Pin,
            Custom
        }

        string content = "";

        public ContentType contentType { get; set; }

        public string text
        {
            get { return content; }
            set { content = value ?? ""; }
        }
    }
}

namespace UnityEngine.EventSystems
{
    /// <summary>The scene's event system; with no pointing device here, the pointer is over no UI object.</summary>
    public class EventSystem : MonoBehaviour
    {
        public static EventSystem current { get; set; }

        public bool IsPointerOverGameObject()
        {
            // Fixed at false in this stub; Unity returns true while the pointer is over an event
            // system object.
            return false;
        }

        void OnEnable()
        {
            current = this;
        }

        void OnDisable()
        {
            if (current == this)
            {
                current = null;
            }
        }
    }
}
