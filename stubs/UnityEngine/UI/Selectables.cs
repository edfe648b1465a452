// Stand-in for the Unity engine: UI controls (Button, Toggle, ToggleGroup, Slider, InputField, ScrollRect).
using System.Collections.Generic;
using System.Linq;
using UnityEngine.Events;
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
    public class Selectable : UIBehaviour
    {
        public bool interactable { get; set; } = true;
    }

    public class Button : Selectable
    {
        public class ButtonClickedEvent : UnityEvent { }
        public ButtonClickedEvent onClick { get; set; } = new ButtonClickedEvent();
    }

    public class Toggle : Selectable
    {
        public class ToggleEvent : UnityEvent<bool> { }
        public ToggleEvent onValueChanged { get; set; } = new ToggleEvent();
        bool on;
        ToggleGroup grp;

        public ToggleGroup group
        {
            get { return grp; }
            set { grp = value; if (grp != null && on && IsActive()) grp.NotifyToggleOn(this); }
        }

        // As in the engine: a toggle in a group that allows no switch-off stays on while it is the only one on.
        public bool isOn
        {
            get { return on; }
            set
            {
                if (on == value) return;
                on = value;
                if (grp != null && grp.isActiveAndEnabled && IsActive() && (on || (!grp.AnyTogglesOn() && !grp.allowSwitchOff)))
                {
                    on = true;
                    grp.NotifyToggleOn(this);
                }
                onValueChanged.Invoke(on);
            }
        }
    }

    // The group's toggles are the active ones that name it as their group, as the engine registers them.
    public class ToggleGroup : UIBehaviour
    {
        public bool allowSwitchOff { get; set; }
        IEnumerable<Toggle> Toggles() { return Object.FindObjectsOfType<Toggle>().Where(t => t.group == this); }
        public bool AnyTogglesOn() { return Toggles().Any(t => t.isOn); }
        public void NotifyToggleOn(Toggle toggle)
        {
            foreach (var t in Toggles()) if (t != toggle) t.isOn = false;
        }
    }

    public class Slider : Selectable
    {
        public class SliderEvent : UnityEvent<float> { }
        public SliderEvent onValueChanged { get; set; } = new SliderEvent();
        float max = 1f, val;

        public float maxValue { get { return max; } set { max = value; Set(val); } }
        public float value { get { return val; } set { Set(value); } }

        void Set(float v)
        {
            // Values clamp to the range 0 through maxValue because this stub has no minimum
            // setting; Unity clamps between minValue and maxValue and can also round to whole
            // numbers.
            v = Mathf.Clamp(v, 0f, max);
            if (v == val) return;
            val = v;
            onValueChanged.Invoke(v);
        }
    }

    public class InputField : Selectable
    {
        public class SubmitEvent : UnityEvent<string> { }
        public SubmitEvent onEndEdit { get; set; } = new SubmitEvent();
        public string text { get; set; } = "";
    }

    public class ScrollRect : UIBehaviour
    {
        public bool horizontal { get; set; } = true;
        public bool vertical { get; set; } = true;
        public RectTransform viewport { get; set; }
    }
}
