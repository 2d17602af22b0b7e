// Stand-in for Unity's UI (UnityEngine.UI): graphics that keep what they show, controls that raise their
// events when their value changes, and the canvas scaler.
using UnityEngine.Events;
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
    public class Graphic : MonoBehaviour
    {
        public Color color = Color.white;
        public bool raycastTarget = true;
        public RectTransform rectTransform => (RectTransform)transform;
        public virtual void SetNativeSize() { }
    }

    public class Image : Graphic
    {
        public Sprite sprite;
        public override void SetNativeSize() { if (sprite != null) rectTransform.sizeDelta = new Vector2(sprite.rect.width, sprite.rect.height); }
    }

    public class RawImage : Graphic
    {
        public Texture texture;
        public override void SetNativeSize() { if (texture != null) rectTransform.sizeDelta = new Vector2(texture.width, texture.height); }
    }

    public class Text : Graphic
    {
        public string text = "";
    }

    public class Toggle : MonoBehaviour, IPointerClickHandler
    {
        public class ToggleEvent : UnityEvent<bool> { }
        public ToggleEvent onValueChanged = new ToggleEvent();
        [SerializeField] bool m_IsOn;

        public bool isOn
        {
            get => m_IsOn;
            set { if (m_IsOn == value) return; m_IsOn = value; onValueChanged.Invoke(value); }
        }

        /// <summary>
        /// Flips on any click, unlike Unity, which ignores buttons other than the left one and
        /// clicks on an inactive or non-interactable toggle.
        /// </summary>
        public void OnPointerClick(PointerEventData eventData) => isOn = !isOn;
    }

    public class Slider : MonoBehaviour
    {
        public class SliderEvent : UnityEvent<float> { }
        public SliderEvent onValueChanged = new SliderEvent();
        public float minValue = 0, maxValue = 1;
        [SerializeField] float m_Value;

        public float value
        {
            get => m_Value;
            set
            {
                value = value < minValue ? minValue : value > maxValue ? maxValue : value;
                if (m_Value == value) return;
                m_Value = value;
                onValueChanged.Invoke(value);
            }
        }
    }

    public class ScrollRect : MonoBehaviour
    {
        public RectTransform content;
    }

    /// <summary>Scales its canvas to the screen, matching the reference width (0) or height (1).</summary>
    public class CanvasScaler : MonoBehaviour
    {
        public Vector2 referenceResolution = new Vector2(800, 600);
        float match;

        public float matchWidthOrHeight
        {
            get => match;
            set
            {
                match = value;
                // Takes the width scale below 0.5 and the height scale otherwise, once, when the
                // value is set. Unity blends the two scales logarithmically and keeps recomputing
                // them.
                float scale = value < 0.5f ? Screen.width / referenceResolution.x : Screen.height / referenceResolution.y;
                var rt = (RectTransform)transform;
                rt.localScale = new Vector3(scale, scale, 1);
                rt.sizeDelta = new Vector2(Screen.width / scale, Screen.height / scale);
                rt.localPosition = new Vector3(Screen.width / 2f, Screen.height / 2f);
            }
        }
    }
}
