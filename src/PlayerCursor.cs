/*
 * On-screen aim cursor that shows the active pod's colour. It follows the mouse while
 * PlayerController is engaged and snaps back to its rest point otherwise, and a pointer press on
 * it starts engagement. It also shows or hides the DominanceManager shifty button to match.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;

public class PlayerCursor : MonoBehaviour, IDragHandler, IPointerDownHandler
{
    public RectTransform cursor;
    public RectTransform restPoint;
    public List<GameObject> colors;

    public void EnableCursor(ColorType colorType)
    {
        Dominance.DominanceManager.Instance.ShowShiftyButton();
        if (gameObject)
        {
            gameObject.SetActive(true);
        }
        // Only the entry whose index equals the colour's integer value is shown; null entries are
        // skipped.
        for (int i = 0; i < colors.Count; i++)
        {
            if (colors[i])
            {
                if (i == (int)colorType)
                {
                    colors[i].gameObject.SetActive(true);
                }
                else
                {
                    colors[i].gameObject.SetActive(false);
                }
            }
        }
        ResetCursorPosition();
    }

    public void DisableCursor()
    {
        Dominance.DominanceManager.Instance.HideShiftyButton();
        gameObject.SetActive(false);
    }

    public void OnDrag(PointerEventData eventData)
    {
    }

    private void Update()
    {
        if (PlayerController.Instance.isEngaged)
        {
            // The whole object follows the mouse, and the shifty button is hidden every frame
            // while aiming.
            transform.position = Input.mousePosition;
            Dominance.DominanceManager.Instance.HideShiftyButton();
        }
        else
        {
            ResetCursorPosition();
        }
    }

    public void ResetCursorPosition()
    {
        if (cursor.position != restPoint.position)
        {
            cursor.position = restPoint.position;
        }
        // Runs every frame the cursor is not engaged, keeping the shifty button visible only while
        // this object is active.
        if (gameObject.activeSelf)
        {
            Dominance.DominanceManager.Instance.ShowShiftyButton();

        }
        else
        {
            Dominance.DominanceManager.Instance.HideShiftyButton();
        }
    }

    public void OnPointerDown(PointerEventData eventData)
    {
        PlayerController.Instance.SetEngaged(true);
    }
    /// <summary>
    /// Forwards to OnPointerDown, so other code can start engagement with the same effect as a
    /// press.
    /// </summary>
    public void QuickDraw(PointerEventData eventData)
    {
        OnPointerDown(eventData);
    }
}
