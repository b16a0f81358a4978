/*
 * Sets the CanvasScaler to match width on screens at or below the 0.55 aspect ratio, and to match
 * height otherwise.
 */
using UnityEngine;
using UnityEngine.UI;

public class CanvasAdjuster : MonoBehaviour
{
    public CanvasScaler canvasScaler;

    float lockThreshold = 0.55f;

    void Awake()
    {
        if (!canvasScaler)
        {
            canvasScaler = GetComponent<CanvasScaler>();
        }

        if ((float)Screen.width / (float)Screen.height <= lockThreshold)
        {
            canvasScaler.matchWidthOrHeight = 0;
            
        }
        else
        {
            canvasScaler.matchWidthOrHeight = 1.0f;
        }

    }
}
