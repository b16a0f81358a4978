using System.Collections;
using UnityEngine;

/// <summary>
/// Tweens its transform's local scale or local position between from and to. DoTween plays the
/// tween once (out and back when pingPong is set, e.g. a bounce), DoReverseTween plays it from to
/// back to from, StopTween ends it where it is. With loop set, it tweens out and back continuously
/// for as long as the component is enabled.
/// </summary>
public class Tweener : MonoBehaviour
{
    public enum TweenTarget { Scale, Position }

    public TweenTarget target = TweenTarget.Scale;
    public Vector3 from = Vector3.one;
    public Vector3 to = new Vector3(1.2f, 1.2f, 1f);
    public float duration = 0.2f;
    public bool pingPong = true;
    public bool loop;

    private Coroutine tween;
    private float loopTime;

    void OnDisable()
    {
        loopTime = 0f;
    }

    void Update()
    {
        if (loop)
        {
            loopTime += Time.deltaTime;
            Apply(PingPong(loopTime / duration));
        }
    }

    public void DoTween()
    {
        StopTween();
        tween = StartCoroutine(TweenRoutine(false));
    }

    public void DoReverseTween()
    {
        StopTween();
        tween = StartCoroutine(TweenRoutine(true));
    }

    public void StopTween()
    {
        if (tween != null)
        {
            StopCoroutine(tween);
            tween = null;
        }
    }

    IEnumerator TweenRoutine(bool reverse)
    {
        float length = pingPong && !reverse ? duration * 2f : duration;
        for (float t = 0f; t < length; t += Time.deltaTime)
        {
            Apply(reverse ? 1f - t / duration : PingPong(t / duration));
            yield return null;
        }

        Apply(reverse || pingPong ? 0f : 1f);
        tween = null;
    }

    // 0 to 1 and back to 0 every 2 units of t.
    static float PingPong(float t)
    {
        t %= 2f;
        return t < 1f ? t : 2f - t;
    }

    void Apply(float t)
    {
        Vector3 value = Vector3.Lerp(from, to, t);
        if (target == TweenTarget.Scale)
        {
            transform.localScale = value;
        }
        else
        {
            transform.localPosition = value;
        }
    }
}
