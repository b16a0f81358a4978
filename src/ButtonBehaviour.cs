/*
 * Adds sounds, action reporting and a saved notice badge to a UI Button. A click plays a confirm
 * or error sound and reports playerAction to PlayerActionTracker. While the button is enabled, it
 * listens to tracker actions: noticeEvent turns the badge and flash on and saves a flag in
 * PlayerPrefs, and noticeDeactivationEvent turns them off and clears the flag. OnEnable restores
 * the saved state.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

[RequireComponent(typeof(Button))]
public class ButtonBehaviour : MonoBehaviour, IPointerClickHandler, IPointerEnterHandler
{
    protected Button button;

    public PlayerAction playerAction;

    [Header("Notice")]
    public PlayerAction noticeEvent;
    public PlayerAction noticeDeactivationEvent;
    public GameObject noticeBadge;
    public GameObject buttonFlash;

    public bool isInteractable = true;
    public bool playButtonSound = true;

    string hoverSFX = string.Empty;
    public string confirmSFX = "event:/UI/Confirm";
    public string errorSFX = "event:/UI/Error";
    
    protected void Awake() {
        button = GetComponent<Button>();
    }

    void OnEnable() {
        // Subscribes only when at least one notice action is set. OnDisable tests the same
        // condition, so every subscribe is matched by an unsubscribe.
        if ((noticeEvent != PlayerAction.OnNone) || (noticeDeactivationEvent != PlayerAction.OnNone)) {
            PlayerActionTracker.OnPlayerAction += OnNoticeEvent;

            // The flag key is the GameObject name plus "Notice", so buttons with the same name
            // share one saved flag. A missing key reads as 0 and leaves the notice off.
            if (PlayerPrefs.GetInt(string.Format("{0}{1}", this.gameObject.name, "Notice")) == 1) {
                EnableNotice();
            }
            else {
                DisableNotice();
            }
        }
        else {
            DisableNotice();
        }
    }

    void OnDisable() {
        if ((noticeEvent != PlayerAction.OnNone) || (noticeDeactivationEvent != PlayerAction.OnNone)) {
            PlayerActionTracker.OnPlayerAction -= OnNoticeEvent;
        }
    }

    public void PlayHoverSFX() {
        if (playButtonSound && hoverSFX != string.Empty) {
            AudioManager.Instance.Play(hoverSFX);
        }
    }

    public void PlayConfirmSFX() {
        // The error sound takes priority when this component or the Button is not interactable. If
        // errorSFX is empty, this check is skipped and the confirm sound plays instead.
        if (playButtonSound && errorSFX != string.Empty) {
            if (!isInteractable || !button.IsInteractable()) {
                AudioManager.Instance.Play(errorSFX);
                return;
            }
        }

        if (playButtonSound && confirmSFX != string.Empty) {
            AudioManager.Instance.Play(confirmSFX);
        }
    }

    public virtual void OnPointerEnter(PointerEventData eventData) {
        if (button && button.isActiveAndEnabled) {
            PlayHoverSFX();
        }
    }

    public virtual void OnPointerClick(PointerEventData eventData) {
        // This requires button.interactable, so from here the error branch in PlayConfirmSFX is
        // reached only when isInteractable is false.
        if (button && button.isActiveAndEnabled && button.interactable) {
            PlayConfirmSFX();

            if (playerAction != PlayerAction.OnNone) {
                PlayerActionTracker.Instance.ReportAction(playerAction);
            }
        }
    }

    void OnNoticeEvent(PlayerAction action, params string[] param) {
        if (action != PlayerAction.OnNone) {
            if (action == noticeEvent) {
                // With no badge assigned, both notice actions are ignored and no flag is saved.
                if (noticeBadge) {
                    PlayerPrefs.SetInt(string.Format("{0}{1}", this.gameObject.name, "Notice"), 1);
                    EnableNotice();
                }
            } else if (action == noticeDeactivationEvent) {
                if (noticeBadge) {
                    DisableNotice();
                }
            }
        }
    }

    public void EnableNotice() {
        buttonFlash.SetActive(true);
        noticeBadge.SetActive(true);
    }

    public void DisableNotice() {
        if (buttonFlash) {
            buttonFlash.SetActive(false);
        }

        if (noticeBadge) {
            // Clearing the saved flag means a later OnEnable keeps the notice off until
            // noticeEvent fires again.
            PlayerPrefs.SetInt(string.Format("{0}{1}", this.gameObject.name, "Notice"), 0);
            if (noticeBadge) noticeBadge.SetActive(false);
        }
    }
}
