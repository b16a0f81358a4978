using UnityEngine;
using UnityEngine.UI;

public class SpecialEventAccessManager : MonoBehaviour 
{
	//Singleton
	static SpecialEventAccessManager _instance;
	public static SpecialEventAccessManager Instance { get{ return _instance;} }

	[SerializeField]
	private Button eventButton;

	void Awake()
	{
	
		// First we check if there are any other instances conflicting
		if (_instance == null)
			// If not we make it this one
			_instance = this;
		
		if (_instance != this) {
			// If we have two instances then we destroy the newest one
			Destroy (this.gameObject);
		}		
		
	}

    void Start()
    {
        CheckEventState();
    }

    void CheckEventState()
    {
        switch(SpecialEventManager.Instance.state)
        {
            case SpecialEventStatus.Inactive:
                DisableEvent();
                break;
            
            case SpecialEventStatus.Active:
                EnableEvent();
                break;


            default:
                EnableEvent();
                break;
        }
    }

	public void EnableEvent()
	{
		eventButton.gameObject.SetActive(true);
		eventButton.GetComponent<SpecialEventButton>().InitializeButton();
		Debug.Log("Event Enabled");
	}

	public void DisableEvent()
	{
        eventButton.gameObject.SetActive(false);
		Debug.Log("Event Disabled");
	}
}
