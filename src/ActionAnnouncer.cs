/*
 * Shows an action announcement with a line drawn from the announcer to a target transform.
 * Everything is torn down as soon as the target is destroyed or inactive, or time is paused.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using EZObjectPools;
using PathologicalGames;
using UnityEngine.UI;

public class ActionAnnouncer : MonoBehaviour
{
    public GameObject frame;
    public LineRenderer lineRenderer;
    public Text announcerText;
    public Text actionText;
    public Animator anim;
    Transform target;
    
    private static ActionAnnouncer _instance;
	public static ActionAnnouncer Instance { get { return _instance; } }
    void Awake()
    {
        if (_instance == null)
        {
            _instance = this;
        }
        else if (_instance != this)
        {
            Destroy(this.gameObject);
        }
    }
    
    /// <summary>
    /// The tracking coroutine keeps running after this one ends, and only
    /// StopAndHideAllAnnouncements stops it.
    /// </summary>
    IEnumerator ShowAnnouncementRoutine()
    {
        StartCoroutine("ShowLineRendererRoutine");
        
        lineRenderer.gameObject.SetActive(true);
        anim.Play("ShowActionAnnouncement");
        yield return new WaitForSeconds(1.45f);
        lineRenderer.gameObject.SetActive(false);
    }

    IEnumerator ShowLineRendererRoutine()
    {
        while (true)
        {
            if (target!=null)
            {
                if (target.gameObject.activeSelf)
                {
                    lineRenderer.SetPosition(0, lineRenderer.transform.position);
                    // The end point sits one unit above the target's position.
                    lineRenderer.SetPosition(1, target.position + Vector3.up);
                }
                else
                {
                    StopAndHideAllAnnouncements();
                }
                
            }
            else    //이미 파괴
            {
                StopAndHideAllAnnouncements();
            }
            
            if (Time.timeScale == 0)
            {
                StopAndHideAllAnnouncements();
            }

            yield return null;
        }
    }
    
    /// <summary>
    /// StopAllCoroutines also ends the tracking loop that called this method, so that loop never
    /// runs on after a teardown. The animator goes back to its Default state and the frame is
    /// hidden.
    /// </summary>
    void StopAndHideAllAnnouncements()
    {
        StopAllCoroutines();
        anim.Play("Default");
        lineRenderer.gameObject.SetActive(false);
        frame.SetActive(false);
    }
}
