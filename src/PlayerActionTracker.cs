/*
 * Static event hub where ReportAction broadcasts a PlayerAction and optional string parameters to
 * every OnPlayerAction subscriber. The event is static, so listeners such as MissionNotifier
 * attach without the instance, but reporting goes through Instance.
 */
using UnityEngine;

public class PlayerActionTracker : MonoBehaviour
{
    public delegate void PlayerActionDel(PlayerAction action, params string[] param);

    public static event PlayerActionDel OnPlayerAction;

    // Singleton instance
    private static PlayerActionTracker _instance;

    public bool debug;

    //-------------------------------------------------------
    // Properties
    //-------------------------------------------------------
    public static PlayerActionTracker Instance { get { return _instance; } }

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

    public void ReportAction(PlayerAction action, params string[] param)
    {
        // PlayerAction.None is dropped. The null check covers the case of no subscribers.
        if (action != PlayerAction.None)
        {
            if (OnPlayerAction != null)
            {
                OnPlayerAction(action, param);
            }

            if (debug)
            {
                // The log wraps the action name in a rich-text color tag.
                Debug.Log(string.Format("<color=yellow>{0}</color>", action));
            }
        }
    }
}
