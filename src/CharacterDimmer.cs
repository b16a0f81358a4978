/*
 * Fades a set of sprites between white and half-grey. ToggleDim picks the target tint (true dims,
 * false restores) and restarts a timer, and Update blends the shared tint toward that target until
 * the last sprite matches it.
 */
using UnityEngine;

public class CharacterDimmer : MonoBehaviour
{
	public SpriteRenderer[] sprites;

	private float time = 0;

	Color targetColor = Color.white;
	Color mainColor = Color.white;

	/// <summary>
	/// Performs a light dim when not on Active. Retriggers when set to on Active
	/// </summary>
	/// <param name="mode"></param>
	public void ToggleDim(bool mode)
	{
		if(!mode)
		{
			targetColor = Color.white;
		}
		else if(mode)
		{
			targetColor = new Color(0.5f, 0.5f, 0.5f, 1);
		}

		time = 0;
	}

    private void Update() {
        if (time < 1) {
            time += Time.deltaTime;
        } else {
            time = 1;
        }

        if (sprites[sprites.Length - 1].color != targetColor) {
            // The lerp factor grows with elapsed time, so the tint moves further each frame and
            // lands exactly on the target once time reaches 1.
            mainColor = Color.Lerp(mainColor, targetColor, time);
            for (int i = 0; i < sprites.Length; i++) {
                sprites[i].color = mainColor;
            }
        }
        
    }

    [ContextMenu("Test Dim On")]
    public void InstantDimOn() {
        for (int i = 0; i < sprites.Length; i++) {
            sprites[i].color = new Color(0.5f, 0.5f, 0.5f, 1); ;
        }
    }

    [ContextMenu("Test Dim Off")]
    public void InstantDimOff() {
        for (int i = 0; i < sprites.Length; i++) {
            sprites[i].color = Color.white;
        }
    }
}
