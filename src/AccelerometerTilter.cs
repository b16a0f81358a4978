/*
 * Tilts a set of objects to follow how the device is held. Each frame the accelerometer reading is
 * clamped and scaled into an angle on tiltTarget, and every object in tiltObjects eases toward
 * that target's world rotation.
 */
using UnityEngine;

public class AccelerometerTilter : MonoBehaviour
{
    public Transform[] tiltObjects;
    public Transform tiltTarget;

    public float maxTilt = 30.0f;
    public float tiltSpeed = 5.0f;

    [Header("Clamps")]
    public float minX = -1.0f;
    public float maxX = 1.0f;
    public float minY = -1.0f;
    public float maxY = 1.0f;

    public Vector3 tiltOffset;

    public Vector3 rawInput;
    float clampedX;
    float clampedY;

    void Update() {

        rawInput = Input.acceleration;

        // Device z drives pitch and device x drives yaw, each clamped to its range first; with the
        // defaults a reading of 1.4 becomes 1.0.
        clampedX = Mathf.Clamp(rawInput.z, minX, maxX);
        clampedY = Mathf.Clamp(rawInput.x, minY, maxY);

        // Example: z = 0.5 and maxTilt = 30 give an X angle of -15 plus tiltOffset.x; the Z angle
        // comes only from the offset.
        tiltTarget.localEulerAngles = new Vector3(-clampedX * maxTilt + tiltOffset.x, clampedY * maxTilt + tiltOffset.y, tiltOffset.z);

        for (int i = 0; i < tiltObjects.Length; i++) {

            // The interpolation factor scales with frame time, so at 60 fps with tiltSpeed 5 each
            // frame closes about 8% of the remaining gap, giving smooth easing rather than
            // snapping.
            tiltObjects[i].rotation = Quaternion.Lerp(tiltObjects[i].rotation, tiltTarget.rotation, Time.deltaTime * tiltSpeed);
        }
    }
}
