// Stand-in for Unity's UI (UnityEngine.UI) and events (UnityEngine.Events): plain values, no drawing or layout.
using System;
using System.Collections.Generic;
using UnityEngine.EventSystems;

namespace UnityEngine.Events
{
    public delegate void UnityAction();
    public delegate void UnityAction<T0>(T0 arg0);

    /// <summary>Runtime listeners only; they are not copied when the owner is cloned.</summary>
    [Serializable]
    public class UnityEvent
    {
        [NonSerialized]
        private List<UnityAction> listeners;

        public void AddListener(UnityAction call)
        {
            if (listeners == null)
            {
                listeners = new List<UnityAction>();
            }
            listeners.Add(call);
        }

        /// <summary>Removes one listener equal to call (same target and method).</summary>
        public void RemoveListener(UnityAction call)
        {
            if (listeners != null)
            {
                listeners.Remove(call);
            }
        }

        public void Invoke()
        {
            if (listeners == null)
            {
                return;
            }
            // A copy, so listeners may add or remove listeners while being called.
            foreach (UnityAction call in listeners.ToArray())
            {
                call();
            }
        }
    }

    [Serializable]
    public class UnityEvent<T0>
    {
        [NonSerialized]
        private List<UnityAction<T0>> listeners;

        public void AddListener(UnityAction<T0> call)
        {
            if (listeners == null)
            {
                listeners = new List<UnityAction<T0>>();
            }
            listeners.Add(call);
        }

        public void Invoke(T0 arg0)
        {
            if (listeners == null)
            {
                return;
            }
            foreach (UnityAction<T0> call in listeners.ToArray())
            {
                call(arg0);
            }
        }
    }
}

namespace UnityEngine.UI
{
    using UnityEngine.Events;

    /// <summary>Base of everything drawn on a canvas: a colour and whether it catches pointer rays.</summary>
    public abstract class Graphic : UIBehaviour
    {
        [SerializeField] private Color m_Color = Color.white;

        public virtual Color color { get { return m_Color; } set { m_Color = value; } }
        public bool raycastTarget { get; set; } = true;
    }

    public abstract class MaskableGraphic : Graphic
    {
    }

    public class Text : MaskableGraphic
    {
        [SerializeField] private string m_Text = "";
        [SerializeField] private Font m_Font;

        public virtual string text { get { return m_Text; } set { m_Text = value ?? ""; } }
        public Font font { get { return m_Font; } set { m_Font = value; } }
        public int fontSize { get; set; } = 14;
    }

    public class Image : MaskableGraphic
    {
        public enum Type
        {
            Simple,
            Sliced
        }

        [SerializeField] private Sprite m_Sprite;

        public Sprite sprite { get { return m_Sprite; } set { m_Sprite = value; } }
        public Type type { get; set; }
        public float pixelsPerUnitMultiplier { get; set; } = 1f;
    }

    public class RawImage : MaskableGraphic
    {
        public Texture texture { get; set; }
    }

    /// <summary>A control the player can use; interactable says whether it accepts input.</summary>
    public class Selectable : UIBehaviour
    {
        [SerializeField] private bool m_Interactable = true;

        public bool interactable { get { return m_Interactable; } set { m_Interactable = value; } }
    }

    /// <summary>The host clicks a button by calling onClick.Invoke() when it is interactable and active.</summary>
    public class Button : Selectable
    {
        [Serializable]
        public class ButtonClickedEvent : UnityEvent
        {
        }

        // Not serialized: a clone starts with no listeners, as Unity copies no runtime listeners.
        private ButtonClickedEvent m_OnClick = new ButtonClickedEvent();

        public ButtonClickedEvent onClick
        {
            get
            {
                if (m_OnClick == null)
                {
                    m_OnClick = new ButtonClickedEvent();
                }
                return m_OnClick;
            }
        }
    }

    public class Slider : Selectable
    {
        [Serializable]
        public class SliderEvent : UnityEvent<float>
        {
        }

        [SerializeField] private float m_MinValue = 0f;
        [SerializeField] private float m_MaxValue = 1f;
        [SerializeField] private float m_Value = 0f;
        private SliderEvent m_OnValueChanged = new SliderEvent();

        public float minValue { set { m_MinValue = value; Set(m_Value); } }
        public float maxValue { set { m_MaxValue = value; Set(m_Value); } }

        /// <summary>Clamped to [minValue, maxValue]; a change raises onValueChanged.</summary>
        public float value { get { return m_Value; } set { Set(value); } }

        public SliderEvent onValueChanged
        {
            get
            {
                if (m_OnValueChanged == null)
                {
                    m_OnValueChanged = new SliderEvent();
                }
                return m_OnValueChanged;
            }
        }

        private void Set(float input)
        {
            float clamped = Mathf.Clamp(input, m_MinValue, m_MaxValue);
            if (clamped == m_Value)
            {
                return;
            }
            m_Value = clamped;
            onValueChanged.Invoke(m_Value);
        }
    }

    /// <summary>A text field; the host types into it by setting text.</summary>
    public class InputField : Selectable
    {
        [SerializeField] private string m_Text = "";

        /// <summary>The Text that shows what is typed: it follows the field's text.</summary>
        public Text textComponent;

        public string text
        {
            get { return m_Text; }
            set
            {
                m_Text = value ?? "";
                if (textComponent != null)
                    textComponent.text = m_Text;
            }
        }
    }
}
