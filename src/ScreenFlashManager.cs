/*
 * Only the first instance in a scene becomes Instance, and later ones destroy their GameObject.
 * FlashRed and FlashWhite pass a start colour to Flash, which stops any fade still running, so a
 * new flash restarts at full strength instead of two fades competing for the image. FlashRoutine
 * then lowers alpha to zero over flashTime seconds.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Flashes the screen: sets the colour of a full-screen image, then fades it back to clear.
/// </summary>
public class ScreenFlashManager : MonoBehaviour
{
    private static ScreenFlashManager _instance;

    public Image flashImage;
    public float flashTime = 0.3f;

    private Coroutine flash;

    public static ScreenFlashManager Instance { get { return _instance; } }

    private void Awake()
    {
        if (_instance == null)
        {
            _instance = this;
        }

        if (_instance != this)
        {
            Destroy(this.gameObject);
        }
    }

    public void FlashRed()
    {
        Flash(new Color(1f, 0f, 0f, 0.5f));
    }

    public void FlashWhite()
    {
        Flash(new Color(1f, 1f, 1f, 0.8f));
    }

    private void Flash(Color color)
    {
        if (flash != null)
        {
            StopCoroutine(flash);
        }
        flash = StartCoroutine(FlashRoutine(color));
    }

    IEnumerator FlashRoutine(Color color)
    {
        Color clear = new Color(color.r, color.g, color.b, 0f);
        // Unscaled time keeps the fade at the same length while Time.timeScale is lowered. With
        // flashTime 0.3, at t 0.15 red's alpha is 0.25, half its start.
        for (float t = 0f; t < flashTime; t += Time.unscaledDeltaTime)
        {
            flashImage.color = Color.Lerp(color, clear, t / flashTime);
            yield return null;
        }
        // The loop ends once t passes flashTime, so this sets fully clear exactly. Clearing flash
        // lets the next Flash skip StopCoroutine.
        flashImage.color = clear;
        flash = null;
    }
}
