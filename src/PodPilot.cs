/*
 * A pilot animation loop: PodPilot alternates left and right dance animations at random intervals.
 */
using UnityEngine;

public class PodPilot : MonoBehaviour
{
    public Animator anim;

    // Use this for initialization
    void Start()
    {
        Dance();
    }

    private void Dance()
    {
        // The integer overload excludes the upper bound, so this gives 0 or 1, an even left or
        // right choice.
        int rando = Random.Range(0, 2);
        if (rando == 0)
        {
            anim.Play("LeftDance");
        }
        else
        {
            anim.Play("RightDance");
        }

        // Schedules itself again after up to 2.5 seconds, which keeps the loop going.
        Invoke("Dance", Random.Range(0f, 2.5f));
    }
}
