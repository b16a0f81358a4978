/*
 * On pointer down, skips the turn announcement so attacking is enabled at once, then passes the
 * event to the player cursor's QuickDraw.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class QuickDrawButton : MonoBehaviour, IPointerDownHandler
{
    [SerializeField]
    PlayerCursor playerCursor;
    public void OnPointerDown(PointerEventData eventData) {
        TurnAnnouncerManager.Instance.QuickEnable();
        playerCursor.QuickDraw(eventData);
    }
}
