// Stand-in for Unity's UnityEngine.UI components: they keep their values and draw nothing; layout is not computed.
using UnityEngine.Events;
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
    public abstract class Graphic : UIBehaviour
    {
        static Material defaultGraphicMaterial;
        Material m_Material;

        public virtual Color color { get; set; } = Color.white;
        public virtual Material defaultMaterial { get { return defaultGraphicMaterial ?? (defaultGraphicMaterial = new Material { name = "Default UI Material" }); } }
        public virtual Material material { get { return m_Material != null ? m_Material : defaultMaterial; } set { m_Material = value; } }
    }

    public abstract class MaskableGraphic : Graphic
    {
    }

    public class Text : MaskableGraphic
    {
        public virtual string text { get; set; } = "";
        public int fontSize { get; set; } = 14;
    }

    public class Image : MaskableGraphic
    {
        float m_FillAmount = 1f;

        public Sprite sprite { get; set; }
        public float fillAmount { get { return m_FillAmount; } set { m_FillAmount = Mathf.Clamp01(value); } }
    }

    public class Selectable : UIBehaviour
    {
        public bool interactable { get; set; } = true;

        // As Unity: also false when a CanvasGroup on this object or above is not interactable.
        public virtual bool IsInteractable()
        {
            if (!interactable) return false;
            for (Transform t = transform; t != null; t = t.parent)
                foreach (CanvasGroup group in t.GetComponents<CanvasGroup>())
                    if (group.enabled && !group.interactable) return false;
            return true;
        }
    }

    public class Button : Selectable, IPointerClickHandler
    {
        public class ButtonClickedEvent : UnityEvent { }

        public ButtonClickedEvent onClick { get; set; } = new ButtonClickedEvent();

        public virtual void OnPointerClick(PointerEventData eventData)
        {
            // Unlike Unity, whose Button ignores clicks by any pointer button but the left one,
            // this stub never reads eventData, so the tests can click with a null event.
            if (!IsActive() || !IsInteractable()) return;
            onClick.Invoke();
        }
    }

    public class Dropdown : Selectable
    {
        public int value { get; set; }
    }

    public class ScrollRect : UIBehaviour, IBeginDragHandler, IDragHandler, IEndDragHandler
    {
        public RectTransform content;
        public bool horizontal = true;
        public bool vertical = true;

        public virtual void OnBeginDrag(PointerEventData eventData) { }

        // Moves the content by the drag along the scrolling axes, without limits or inertia.
        public virtual void OnDrag(PointerEventData eventData)
        {
            if (!IsActive() || content == null) return;
            Vector2 position = content.anchoredPosition;
            if (horizontal) position.x += eventData.delta.x;
            if (vertical) position.y += eventData.delta.y;
            content.anchoredPosition = position;
        }

        public virtual void OnEndDrag(PointerEventData eventData) { }
    }

    public class LayoutElement : UIBehaviour
    {
        public virtual float preferredWidth { get; set; } = -1f;
        public virtual float preferredHeight { get; set; } = -1f;
    }

    public static class LayoutRebuilder
    {
        /// <summary>
        /// Empty in this stub, unlike Unity, which recomputes the layout under layoutRoot at once.
        /// </summary>
        public static void ForceRebuildLayoutImmediate(RectTransform layoutRoot) { }
    }

    public class Mask : UIBehaviour
    {
    }

    public class RectMask2D : UIBehaviour
    {
    }

    public class CanvasScaler : UIBehaviour
    {
        public float matchWidthOrHeight { get; set; }
    }
}
