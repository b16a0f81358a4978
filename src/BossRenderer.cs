/*
 * Singleton that keeps a vortex effect centered on the boss. SetBoss stores the boss and plays the
 * spawning animation. Each frame, the boss's viewport position from cam becomes the vortex center,
 * with depth dropped.
 */
using UnityEngine;
using UnityStandardAssets.ImageEffects;

public class BossRenderer : MonoBehaviour
{
    private static BossRenderer _instance;

    public static BossRenderer Instance
    {
        get { return _instance; }
    }

    Transform boss;

    public Camera cam;
    public Vortex vortex;
    public Animator anim;


    private void Awake()
    {
        if (_instance == null)
            _instance = this;
        else if (this != _instance)
            Destroy(gameObject);

    }

    public void SetBoss(Transform _boss)
    {
        boss = _boss;
        anim.Play("BossSpawning");
    }

    void Update()
    {
        if (boss)
        {
            Vector2 pos = cam.WorldToViewportPoint(boss.position);
            vortex.center = pos;
        }
    }
}
