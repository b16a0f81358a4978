/*
 * Offsets the object from its starting position along two animation curves, looping curve time
 * from 0 to 1.
 */
using UnityEngine;

public class Hover : MonoBehaviour
{
    public AnimationCurve xCurve, yCurve;

    public float speed = 1f;
    public float offsetTime;

    Vector3 initPos;
    Vector3 hoverOffset = new Vector3();

    float time;

    void Start()
    {
        initPos = transform.position;
        time += offsetTime;
    }

    void Update()
    {
        time += Time.deltaTime * speed;
        // Time restarts at 0 instead of wrapping, so a speed of 1 gives one loop per second.
        if (time > 1)
            time = 0;

        hoverOffset.x = xCurve.Evaluate(time);
        hoverOffset.y = yCurve.Evaluate(time);

        transform.position = initPos + hoverOffset;
    }
}
