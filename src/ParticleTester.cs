/*
 * Bobs the object on a sine wave, in the editor as well as in play: y = sin(time × frequency) ×
 * amplitude + offset, with x and z held at zero.
 */
using UnityEngine;

[ExecuteInEditMode]
public class ParticleTester : MonoBehaviour
{
    public float amplitude = 1f;
    public float frequency = 1f;
    public float offset = 1f;

    Vector3 pos = Vector3.zero;

    void Update()
    {
        pos.y = Mathf.Sin(Time.time * frequency) * amplitude + offset;
        transform.position = pos;
    }
}
