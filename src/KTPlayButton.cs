/*
 * Opens the KTPlay community view from a button and keeps a notification badge in step with
 * KTPlay's activity status. When there is no connection, or KTPlay reports itself disabled, a
 * single-button prompt is shown instead.
 */
using UnityEngine;

public class KTPlayButton : ButtonBehaviour {
	[SerializeField]
	private GameObject notification;
	[SerializeField]
	private GameObject buttonFlasher;

	protected void Start() {
		if (notification) {
			notification.SetActive(false);
		}
		HandleActivity();
	}

	private void HandleActivity() {
		// The registered callback shows the badge when activity is reported and hides it
		// otherwise.
		KTPlay.SetActivityStatusChangedDelegate(hasActivityStatus => {
			if (hasActivityStatus) {
				if (notification) {
					notification.SetActive(true);
				}
			}
			else {
				if (notification) {
					notification.SetActive(false);
				}
			}
		});
	}

	private void Update() {
		
	}

	public void ShowKTPlayCommunityMenu() {
		if (Application.internetReachability != NetworkReachability.NotReachable) {
			if (KTPlay.IsEnabled()) {
				// The action report and the last-viewed time are recorded before the community
				// view opens.
				PlayerActionTracker.Instance.ReportAction(PlayerAction.OnViewCommunity);
				DailyTaskManager.Instance.SaveLastViewedCommunityEvent(UnbiasedTime.Instance.Now());
				KTPlay.Show();
			}
			else {
				ShowUnsupportedDevicePrompt();
			}
		}
		else {
			ShowNoInternetPrompt();
		}
	}

	private void ShowNoInternetPrompt() {
		// The title comes from the localized prompt table for the current language; the body text
		// is a fixed English string.
		GenericPromptManager.Instance.ShowGenericPromptMenu(new GenericPromptData(
			Google2u.PromptsDB.Instance.GetRow(Google2u.PromptsDB.rowIds.UhOh).GetStringDataByIndex(GameManager.language),
			"No internet connection",
			null,
			null,
			PopUpColor.TEAL,
			ButtonOption.SINGLE,
			null));
	}

	private void ShowUnsupportedDevicePrompt() {
		GenericPromptManager.Instance.ShowGenericPromptMenu(new GenericPromptData(
			Google2u.PromptsDB.Instance.GetRow(Google2u.PromptsDB.rowIds.UhOh).GetStringDataByIndex(GameManager.language),
			"Device or OS not supported",
			null,
			null,
			PopUpColor.TEAL,
			ButtonOption.SINGLE,
			null));
	}
}
