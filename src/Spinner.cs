/*
 * Rotates the object each frame by direction, in degrees per second around each axis.
 */
using UnityEngine;

public class Spinner : MonoBehaviour
{
    public Vector3 direction;
    
    void Update()
    {
        transform.Rotate(direction * Time.deltaTime);
    }
}
