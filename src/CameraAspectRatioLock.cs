/*
 * Widens the orthographic camera on screens narrower than lockThreshold, so the visible world
 * width matches the reference layout.
 */
using UnityEngine;

public class CameraAspectRatioLock : MonoBehaviour
{
    public Camera cam;
    public float heightReference = 1920;
    public float widthReference = 1080;
    public float lockThreshold = 0.7f;

    void Awake()
    {
        if ((float)Screen.width / (float)Screen.height < lockThreshold)
        {
            // With a size of 10, defaultOrtho is 5.625, and on a 1080×2400 screen the new size is
            // 5.625 / 1080 × 2400 = 12.5.
            float defaultOrtho = (cam.orthographicSize / heightReference) * widthReference;
            cam.orthographicSize = (defaultOrtho / Screen.width) * Screen.height;
        }
    }
}
