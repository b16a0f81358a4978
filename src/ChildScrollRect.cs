using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

/// <summary>
/// A scroll rect nested inside another scrolling view (the hero list under the page swiper). A drag
/// that starts mostly along the axis this rect does not scroll goes to the handlers of its parents
/// instead, so the outer view pages while this one stays put.
/// </summary>
public class ChildScrollRect : ScrollRect
{
    private bool routeToParent;

    public override void OnBeginDrag(PointerEventData eventData)
    {
        bool mostlyHorizontal = Mathf.Abs(eventData.delta.x) > Mathf.Abs(eventData.delta.y);
        routeToParent = (!horizontal && mostlyHorizontal) || (!vertical && !mostlyHorizontal);

        if (routeToParent)
        {
            foreach (IBeginDragHandler handler in ParentHandlers<IBeginDragHandler>())
            {
                handler.OnBeginDrag(eventData);
            }
        }
        else
        {
            base.OnBeginDrag(eventData);
        }
    }

    public override void OnDrag(PointerEventData eventData)
    {
        if (routeToParent)
        {
            foreach (IDragHandler handler in ParentHandlers<IDragHandler>())
            {
                handler.OnDrag(eventData);
            }
        }
        else
        {
            base.OnDrag(eventData);
        }
    }

    public override void OnEndDrag(PointerEventData eventData)
    {
        if (routeToParent)
        {
            foreach (IEndDragHandler handler in ParentHandlers<IEndDragHandler>())
            {
                handler.OnEndDrag(eventData);
            }
        }
        else
        {
            base.OnEndDrag(eventData);
        }
        routeToParent = false;
    }

    private List<T> ParentHandlers<T>() where T : class
    {
        var handlers = new List<T>();
        for (Transform parent = transform.parent; parent != null; parent = parent.parent)
        {
            foreach (Component component in parent.GetComponents<Component>())
            {
                if (component is T handler)
                {
                    handlers.Add(handler);
                }
            }
        }
        return handlers;
    }
}
