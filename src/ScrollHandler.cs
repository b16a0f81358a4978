/*
 * Turns a ScrollRect and a ScrollSwipeManager off while a dialog is shown and back on when it
 * hides or the daily reward page is viewed.
 */
using UnityEngine;
using UnityEngine.UI;

public class ScrollHandler : MonoBehaviour 
{
	public ScrollRect scrollRect;
    public ScrollSwipeManager scrollSwipeManager;

    private void OnEnable()
	{
        DialogMenu.OnDialogMenuEvent += ToggleScrollLock;
        PlayerActionTracker.OnPlayerAction += PlayerActionHandler;
		// Syncs with the dialog state on enable, since Show or Hide events raised while disabled
		// were not received; any other state leaves scrolling as it is.
		if(DialogMenu.Instance)
        {
		    if(DialogMenu.Instance.dialogState == DialogState.Active)
		    {
		        LockScroll();
		    }
            else if(DialogMenu.Instance.dialogState == DialogState.Inactive)
            {
                UnlockScroll();
            }
        }
	}

	private void OnDisable()
	{
		DialogMenu.OnDialogMenuEvent -= ToggleScrollLock;
		PlayerActionTracker.OnPlayerAction -= PlayerActionHandler;
	}
	
    private void PlayerActionHandler(PlayerAction action, params string[] param)
    {
        if(action == PlayerAction.OnViewDailyRewardPage)
        {
            UnlockScroll();
        }
    }


    private void ToggleScrollLock(DialogMenuEvent dialogEvent)
    {
        switch (dialogEvent)
        {
            case DialogMenuEvent.Show:
                LockScroll();
                break;
            case DialogMenuEvent.Hide:
                UnlockScroll();
                break;
            // Any dialog event besides Show unlocks scrolling.
            default:
                UnlockScroll();
                break;
        }
    }

    private void LockScroll()
    {
        // Each target is checked separately, so either one may be left unassigned.
        if(scrollRect)
        {
            scrollRect.enabled = false;
        }
        if(scrollSwipeManager)
        {
            scrollSwipeManager.enabled = false;
        }
    }

    private void UnlockScroll()
    {
        if(scrollRect)
        {
            scrollRect.enabled = true;
        }
        if(scrollSwipeManager)
        {
            scrollSwipeManager.enabled = true;
        }
    }
}
