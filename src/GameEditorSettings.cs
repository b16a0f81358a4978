using UnityEngine;
/// <summary>
/// Storage container that contains settings that are in place only for development.
/// Used mainly to test game event functionality (The Domination Event)
/// </summary>
public class GameEditorSettings : MonoBehaviour
{
    // Singleton instance
    private static GameEditorSettings _instance;

    [SerializeField]
    private GameEditorSettingsData data;

    //-------------------------------------------------------
    // Properties
    //-------------------------------------------------------
    public static GameEditorSettings Instance { get { return _instance; } }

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

    public static bool useCloudDataInEditor
    {
		get{
			return Instance.data.useCloudDataInEditor;
		}
	}
    public static bool forceEventInEditor {
		get{
			return Instance.data.forceEventInEditor;
		}
	}
    public static bool useLiveDominationData {
		get{
			return Instance.data.useLiveDominationData;
		}
	}
    public static bool useFakeEventData {
		get{
			return Instance.data.useFakeEventData;
		}
	}
    public static string testEventName {
		get{
			return Instance.data.testEventName;
		}
	}
}
