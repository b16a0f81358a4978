/*
 * Insets the root rect by the margins set in the inspector. Left and bottom become the min offset,
 * and right and top are negated into the max offset.
 */
using UnityEngine;
using UnityEngine.UI;

public class IPhoneXFitter : MonoBehaviour
{
	[SerializeField]
	private RectTransform rootRect;

	[SerializeField]
	private float bottom;

	[SerializeField]
	private float top;

	[SerializeField]
	private float left;

	[SerializeField]
	private float right;

	private Vector2 minOffset = Vector2.zero;

	private Vector2 maxOffset = Vector2.zero;

	private void SetRect()
	{
		minOffset.x = left;
		minOffset.y = bottom;
		// The max offset is measured from the top-right corner, so positive margins are negated to
		// pull those edges inward.
		maxOffset.x = -right;
		maxOffset.y = -top;
		
		rootRect.offsetMin = minOffset;
		rootRect.offsetMax = maxOffset;
	}
}
