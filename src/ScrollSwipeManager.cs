/*
 * Pages a horizontal ScrollRect between panels, either by swipe or by code. Drag events store the
 * latest pointer delta. When a drag ends, a fast enough horizontal delta steps curPanel by one;
 * otherwise the view snaps to the nearest panel. A coroutine then eases the content to that
 * panel's offset with the ScrollRect switched off, and reports a PlayerAction for the panel
 * reached.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class ScrollSwipeManager : MonoBehaviour, IEndDragHandler, IDragHandler {
	private static ScrollSwipeManager _instance;

	private bool scrollEnabled = true;
	public RectTransform rect;
	public float swipeThreshold = 100f;
	public int initPanel;
	private int curPanel;
	public ScrollRect scrollRect;
	private List<RectTransform> panels;
	public List<RectTransform> panelRoot;

	private float distanceBetweenPanels;
	private bool isTransitioning;
	private float time;
	private Vector2 targetPanelPos = Vector2.zero;
	private Vector2 dragDelta = Vector2.zero;

	#region Properties
	public static ScrollSwipeManager Instance {
		get {
			return _instance;
		}
	}
	#endregion

	#region MonoBehaviour

	void Awake () {		
		if (_instance == null) {
			_instance = this;
		}

		if (_instance != this) {
			Destroy (this.gameObject);
		}
	}
	void Start () {
		// GetPanels runs synchronously up to its yield, so the panel list exists at this point,
		// but the spacing between panels is measured only a frame later.
		StartCoroutine ("GetPanels");
		curPanel = initPanel;
	}

	IEnumerator GetPanels () {
		panels = new List<RectTransform> ();
		for (int i = 0; i < scrollRect.content.childCount; i++) {
			// Children named NullSpace are skipped, so panel indices count only real panels.
			if (scrollRect.content.GetChild (i).name != "NullSpace") {
				panels.Add (scrollRect.content.GetChild (i).GetComponent <RectTransform> ());
			}
		}
		yield return null;
		GetPanelDistance ();
	}

	void GetPanelDistance () {
		// Needs at least two panels, evenly spaced; the gap between the first two sets every
		// target offset.
		distanceBetweenPanels = panels[1].anchoredPosition.x - panels[0].anchoredPosition.x;
	}

	void Update () {
		//no swiping if scrolling is disabled
		if (!scrollEnabled) {
			return;
		}

		//if we have a touch and that touch just ended, reset the drag
		if (Input.touchCount > 0) {
			if (Input.GetTouch(0).phase == TouchPhase.Ended) {
				dragDelta = Vector2.zero;
			}
		}
		
	}
	#endregion

	#region Interface Listners

	public void OnDrag (PointerEventData eventData)	{
		if (!scrollEnabled) {
			return;
		}
		// Holds only the last drag event's delta, so a swipe is judged by the final movement of
		// the drag, not by its total length.
		dragDelta = eventData.delta;
	}

	public void OnEndDrag (PointerEventData eventData)	{
		//no swiping if scrolling is disabled
		if (!scrollEnabled) {
			return;
		}

		DetectSwipe ();

		// A swipe has already started the move, and the move sets isTransitioning before its first
		// yield; without a swipe, the view snaps to whichever panel is nearest.
		if (!isTransitioning) {
			UpdateNearestPanel ();
			MoveToCurrentPanel ();
		}
	}

	void ManualCull () {
		for (int i = 0; i < panelRoot.Count; i++) {
			float dist = Vector3.Distance (panelRoot [i].position, transform.position);
			if (dist > 7.5f) {
				panelRoot [i].gameObject.SetActive (false);
			} else {
				panelRoot [i].gameObject.SetActive (true);
			}
			Debug.Log (dist);
		}
	}
	#endregion

	private void DetectSwipe () {
		if (!scrollEnabled) {
			return;
		}
		
		//if we dragged more than the threshold in the x direction,
		//that is a swipe, so change panels
		if (Mathf.Abs (dragDelta.x) > swipeThreshold) {
			ChangePanel ();
		}
	}

	private void ChangePanel() {
		//swiped to the left
		if ( dragDelta.x < 0 ) {
			curPanel ++;
		} 
		//swiped to the right
		else if (dragDelta.x > 0 ) {
			curPanel --;
		}
		//clamp the cur panel
		curPanel = Mathf.Clamp (curPanel, 0, panels.Count - 1);
		//fire off panel movement
		dragDelta = Vector2.zero;
		MoveToCurrentPanel ();
	}

	private void MoveToCurrentPanel() {
		GetPanelDistance ();
		// Stops any running move, so a new target restarts the easing from wherever the content
		// currently sits.
		StopAllCoroutines ();
		StartCoroutine ("MoveToCurrentPanelRoutine");
	}

	private IEnumerator MoveToCurrentPanelRoutine () {
		isTransitioning = true;

		Vector2 curPanelPos = scrollRect.content.anchoredPosition;
		// Offsets are relative to initPanel: with initPanel 0, curPanel 2 and a spacing of 800,
		// the content goes to x = -1600.
		targetPanelPos.x = (initPanel - curPanel) * distanceBetweenPanels;
		time = 0;
		scrollRect.enabled = false;

		while (true) {
			yield return null;

			targetPanelPos.x = (initPanel - curPanel) * distanceBetweenPanels;
			if (time < 1) {
				// time gains five times RealTime.deltaTime each frame and is clamped, so the lerp
				// lands exactly on the target once time reaches 1.
				time = Mathf.Clamp01 (time + RealTime.deltaTime * 5);
				scrollRect.content.anchoredPosition = Vector3.Lerp (curPanelPos, targetPanelPos, time);
			} else {
				isTransitioning = false;

				// The ScrollRect turns back on only while the dialog is inactive; if a dialog is
				// open, it stays off.
				if (DialogMenu.Instance.dialogState == DialogState.Inactive) {
					scrollRect.enabled = true;
				}

				ReportMenus ();
				// The loop never breaks; stopping all coroutines is what ends it after the panel
				// is reported.
				StopAllCoroutines ();
			}
		}
	}

	public PlayerAction [] playerActionsMenuView;

	private void UpdateNearestPanel () {
		if (isTransitioning) {
			return;
		}

		// Picks the panel whose world position is closest to rect's; on a tie, the lower index
		// wins.
		float shortestDist = 1000000f;
		float dist = 0;
		int closestPanel = 0;
		//check to see which panel we are closest to
		for (int i = 0; i < panels.Count; i++) {
			dist = Vector3.Distance (rect.position, panels [i].position);
			if (dist < shortestDist) {
				shortestDist = dist;
				closestPanel = i;
			}
		}
		curPanel = closestPanel;
	}

	public int  GetCurrentPanel () {
		return curPanel;
	}

	public void FocusPanel (int panelID) {
		curPanel = panelID;
		MoveToCurrentPanel ();
	}

	/// <summary>
	/// Turns off both the ScrollRect's own dragging and the swipe handling in this class.
	/// </summary>
	public void SetScrollActive (bool active) {
		scrollRect.enabled = active;
		scrollEnabled = active;
	}

	void ReportMenus () {
		// Panels beyond the end of playerActionsMenuView report nothing.
		if (curPanel < playerActionsMenuView.Length) {
			PlayerActionTracker.Instance.ReportAction(playerActionsMenuView[curPanel]);
		}
	}
}
