/*
 * Eases a UI RectTransform to a target anchored y position, with one instance exposed through a
 * static property. Each ScrollTo call restarts the easing coroutine, which replaces any scroll
 * already in progress.
 */
using System.Collections;

using UnityEngine;
using UnityEngine.UI;

public class ShopScroller : MonoBehaviour
{
    private static ShopScroller _instance;
    public static ShopScroller Instance
    {
        get
        {
            return _instance;
        }
    }

    [SerializeField]
    private RectTransform rect;
    [SerializeField]
    private float targetPos;

    private void Awake()
    {
        if (_instance == null)
        {
            _instance = this;
        }

        // A duplicate destroys its own GameObject, so the first instance stays in place.
        if (_instance != this)
        {
            Destroy(gameObject);
        }
    }

    [ContextMenu("Test Scroll")]
    public void TestScroll()
    {
        ScrollTo(targetPos);
    }

    public void ScrollTo(float pos)
    {
        targetPos = pos;
        StopAllCoroutines();
        StartCoroutine(ScrollRoutine());
    }

    IEnumerator ScrollRoutine()
    {
        float time = 0f;
        // x and z stay as they were when the scroll began.
        Vector3 target = new Vector3(rect.anchoredPosition3D.x, targetPos, rect.anchoredPosition3D.z);

        while (true)
        {
            yield return null;
            if (time >= 1f)
            {
                rect.anchoredPosition3D = target;
                StopAllCoroutines();
            }
            else
            {
                time += RealTime.deltaTime;
                // Because it lerps from the current position, each frame closes part of the
                // remaining gap. With t = time * 2, the factor reaches 1 after about half a
                // second.
                rect.anchoredPosition3D = Vector3.Lerp(rect.anchoredPosition3D, target, time * 2f);
            }
        }
    }
}
