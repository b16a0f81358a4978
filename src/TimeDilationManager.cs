/*
 * Only the first instance in a scene becomes Instance, and later ones destroy themselves.
 * StartSlowMotion sets slowTimeScale and restores the earlier scale after slowDuration real
 * seconds. A repeat call during slow motion restarts the wait but keeps the scale saved by the
 * first call.
 */
using System.Collections;
using UnityEngine;

/// <summary>
/// Slow motion for dramatic moments: lowers Time.timeScale, then restores the previous scale after
/// a delay in real time.
/// </summary>
public class TimeDilationManager : MonoBehaviour
{
    private static TimeDilationManager _instance;

    public float slowTimeScale = 0.2f;
    public float slowDuration = 1f;

    private Coroutine slowMotion;
    private float normalTimeScale = 1f;

    public static TimeDilationManager Instance { get { return _instance; } }

    private void Awake()
    {
        if (_instance == null)
        {
            _instance = this;
        }

        if (_instance != this)
        {
            Destroy(this.gameObject);
        }
    }

    public void StartSlowMotion()
    {
        if (slowMotion != null)
        {
            StopCoroutine(slowMotion);
        }
        else
        {
            // Saving during a run would record slowTimeScale, and the game would stay slow after
            // the restore.
            normalTimeScale = Time.timeScale;
        }
        slowMotion = StartCoroutine(SlowMotionRoutine());
    }

    IEnumerator SlowMotionRoutine()
    {
        Time.timeScale = slowTimeScale;
        // Real seconds, since scaled time would stretch one second into five at 0.2.
        yield return new WaitForSecondsRealtime(slowDuration);
        Time.timeScale = normalTimeScale;
        slowMotion = null;
    }
}
