/*
 * Turns on the assigned RectMask2D at Awake, if one is assigned.
 */
using UnityEngine;
using UnityEngine.UI;

public class MaskEnabler : MonoBehaviour
{
	[SerializeField]
	private RectMask2D rectMask2D;

	private void Awake()
	{
		if (rectMask2D)
		{
			rectMask2D.enabled = true;
		}
	}
}
