/*
 * Spins the object about axis at speed per second, timed by RealTime.deltaTime rather than
 * Time.deltaTime.
 */
using UnityEngine;

public class Rotator : MonoBehaviour
{
    public Vector3 axis;
    public float speed;

    private void Update()
    {
        transform.Rotate(axis * RealTime.deltaTime * speed);
    }
}
