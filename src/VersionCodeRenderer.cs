/*
 * Shows GameSettings.versionCode in a UI label once a GameSettings instance exists.
 */
using UnityEngine;
using UnityEngine.UI;

public class VersionCodeRenderer : MonoBehaviour
{
    [SerializeField] private Text label;

    // Start is called before the first frame update
    void Start()
    {
        if (GameSettings.Instance)
        {
            label.text = GameSettings.versionCode;
        }
    }
}
