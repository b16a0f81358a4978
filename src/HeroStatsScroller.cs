/*
 * Turns horizontal swipes on the hero stats panel into a switch to the previous or next hero in
 * the manager's current list. Each frame, Update springs the content back toward its start
 * position, measures how far it is displaced, and fades the panel by that distance. Past
 * scrollThreshold it starts ChangeCharacterRoutine. That routine sets isRerendering, which blocks
 * further switches and forces the spring-back until the pointer is released and OnPointerUp clears
 * it.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class HeroStatsScroller : MonoBehaviour, IDragHandler, IPointerUpHandler {
	[SerializeField]
	private HeroStatsManager hsm;
	[SerializeField]
	private ScrollRect scrollRect;
	[SerializeField]
	private RectTransform contentRoot;
	[SerializeField]
	private RectTransform scrollOrigin;
	[SerializeField]
	private CanvasGroup canvasGroup;
	[SerializeField]
	private float scrollingDelta;
	private Coroutine scrollCoroutine;
	private bool isRerendering;
	[SerializeField]
	private float scrollThreshold = 200;
	[SerializeField]
	private float interpolateSpeed = 0.5f;
	private Vector3 swipeDirection = Vector3.zero;
	public float swipeSpeed = 1;
	private Vector3 initPos = Vector3.zero;

	private void Start() {
		initPos = contentRoot.anchoredPosition3D;
	}

	private void Update() {
		DoElasticScroll();
		CalculateScrollingDelta();
		UpdateCanvasVisibility();
		CheckHeroChangeEvent();
	}

	//if the dude dont touch it then bring it back to center
	private void DoElasticScroll() {
		// The condition reduces to: while rerendering, or while nothing is touching or holding the
		// mouse. Each frame closes interpolateSpeed of the remaining gap; with 0.5, x goes from
		// 200 to 100 to 50.
		if ((!isRerendering && Input.touchCount == 0 && !Input.GetMouseButton(0)) || isRerendering) {
			if (!isRested) {
				contentRoot.anchoredPosition3D = Vector3.Lerp(contentRoot.anchoredPosition3D, initPos, interpolateSpeed);
			}
		}
	}

	private void CalculateScrollingDelta() {
		if (!isRested) {
			scrollingDelta = contentRoot.anchoredPosition.x - scrollOrigin.anchoredPosition.x;
		}
	}

	private void UpdateCanvasVisibility() {
		if (scrollingDelta != 0) {
			// Mathf.Lerp clamps its factor, so with a threshold of 200, a delta of 100 gives alpha
			// 0.5 and any delta of 200 or more gives 0.
			canvasGroup.alpha = Mathf.Lerp(1, 0, Mathf.Abs(scrollingDelta) / scrollThreshold);
		}
		else if (canvasGroup.alpha != 1) {
			canvasGroup.alpha = 1;
		}
	}

	public void CheckHeroChangeEvent() {
		if (isRerendering) { return; }

		int direction = 0;
		if (Mathf.Abs(scrollingDelta) > scrollThreshold) {
			// Content dragged left (negative delta) advances to the next hero; content dragged
			// right goes back one.
			if (scrollingDelta < 0) {
				direction = 1;
			}
			else if (scrollingDelta > 0) {
				direction = -1;
			}

			int _index = CycleList(hsm.cardIndex, direction);
			scrollCoroutine = StartCoroutine(ChangeCharacterRoutine(_index, direction));
		}
	}

	IEnumerator ChangeCharacterRoutine(int index, int direction) {
		isRerendering = true;
		scrollRect.enabled = false;

		yield return null;

		if (direction == 1) {
			// Jumps the content to the side opposite the swipe, so the spring-back slides the new
			// hero in from there.
			contentRoot.anchoredPosition = new Vector2(+200, contentRoot.anchoredPosition.y);
		}
		else if (direction == -1) {
			contentRoot.anchoredPosition = new Vector2(-200, contentRoot.anchoredPosition.y);
		}

		AudioManager.Instance.Play("event:/UI/Slide");
		hsm.RenderInfo(hsm.curList[index], hsm.curTab);

		//keep it open until player let go
		while (true) {
			if (Input.GetMouseButtonUp(0)) {
				OnPointerUp(null);
			}
			yield return null;
		}
	}

	//from current index, add change
	private int CycleList(int _index, int _change) {
		// The C# remainder keeps the sign, so index 0 with change -1 in a list of 5 gives -1,
		// which wraps to 4.
		int _cycleIndex = (_index + _change) % hsm.curList.Count;
		if (_cycleIndex < 0) {
			_cycleIndex = hsm.curList.Count - 1;
		}

		// Slots whose name is empty or marks an empty slot are skipped by stepping again in the
		// same direction.
		if (hsm.curList[_cycleIndex].characterData.name.Contains("EMPTYSLOT") || hsm.curList[_cycleIndex].characterData.name == string.Empty) {
			print("Empty Slot in menu. Run Recursion: Finding next available index");
			_cycleIndex = CycleList(_cycleIndex, _change);
		}

		return _cycleIndex;
	}

	public void OnDrag(PointerEventData e) {
		swipeDirection.x = e.delta.x;
		contentRoot.Translate(swipeDirection * RealTime.deltaTime * swipeSpeed);
	}

	public void OnPointerUp(PointerEventData e) {
		//let go, allow the normal elastic scroll to reveal the information, but stop the coroutine
		if (isRerendering == true) {
			isRerendering = false;
			scrollRect.enabled = true;
			if (scrollCoroutine != null) {
				StopCoroutine(scrollCoroutine);
			}
		}
	}

	private bool isRested {
		get {
			if (contentRoot.anchoredPosition.x != initPos.x) { return false; }
			return true;
		}
	}
}
