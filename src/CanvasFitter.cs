/*
 * Copies the canvas rect's width into the layout element's preferred width, 0.05 seconds after
 * Start.
 */
using UnityEngine;
using UnityEngine.UI;

public class CanvasFitter : MonoBehaviour
{
	[SerializeField]
	private RectTransform canvasRect;

	[SerializeField]
	private LayoutElement layoutElement;
	
	// UNITY BUILT-IN
	private void Start()
	{
		Invoke("Relayout", 0.05f);
	}

	private void Relayout()
	{
		layoutElement.preferredWidth = canvasRect.rect.width;
	}
}
