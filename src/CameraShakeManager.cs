/*
 * Shakes the main camera with random x and y offsets for a set time, then returns it to where it
 * was. The three public methods only pick magnitude and duration; Shake stops any shake still
 * running and restores the saved rest position first, so offsets never pile up.
 */
using System.Collections;
using UnityEngine;

/// <summary>
/// Shakes the main camera: moves its transform by random offsets for a short time, then puts it
/// back where it was.
/// </summary>
public class CameraShakeManager : MonoBehaviour
{
    private static CameraShakeManager _instance;

    private Coroutine shake;
    private Vector3 restPosition;

    public static CameraShakeManager Instance { get { return _instance; } }

    private void Awake()
    {
        // The first instance becomes Instance; any later one destroys its own GameObject.
        if (_instance == null)
        {
            _instance = this;
        }

        if (_instance != this)
        {
            Destroy(this.gameObject);
        }
    }

    public void SmallCameraShake()
    {
        Shake(0.05f, 0.15f);
    }

    public void MediumCameraShake()
    {
        Shake(0.1f, 0.25f);
    }

    public void BigCameraShake()
    {
        Shake(0.2f, 0.4f);
    }

    private void Shake(float magnitude, float duration)
    {
        Camera cam = Camera.main;
        if (shake != null)
        {
            StopCoroutine(shake);
            // Without this reset the new rest position would be read from a shaken offset and the
            // camera would drift.
            cam.transform.localPosition = restPosition;
        }
        restPosition = cam.transform.localPosition;
        shake = StartCoroutine(ShakeRoutine(cam.transform, magnitude, duration));
    }

    IEnumerator ShakeRoutine(Transform cam, float magnitude, float duration)
    {
        // Unscaled time, so a shake runs and ends even at timeScale 0; BigCameraShake gives 0.4 s
        // of offsets up to 0.2 either way.
        for (float t = 0f; t < duration; t += Time.unscaledDeltaTime)
        {
            cam.localPosition = restPosition + new Vector3(Random.Range(-magnitude, magnitude), Random.Range(-magnitude, magnitude), 0f);
            yield return null;
        }
        cam.localPosition = restPosition;
        shake = null;
    }
}
