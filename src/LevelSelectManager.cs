/*
 * Builds the chapter list once, half a second after start, with one node per chapter in the data
 * asset, and shows the player's total stars. The scroll offset is stored in PlayerPrefs under its
 * own key. It is restored after the list is built and again whenever the chapter select menu is
 * reported as viewed.
 */
using UnityEngine;
using UnityEngine.UI;

public class LevelSelectManager : MonoBehaviour 
{
    public ChapterData chapterData;
    public GameObject chapterNodeTemplate;
    public RectTransform contentRoot;
    public Text starCountLabel;
	
	/// <summary>
	/// This is static, so the saved offset is cleared only on the first wake in a run, not each
	/// time the scene reloads.
	/// </summary>
	public static bool init = false;

    void Awake()
    {		
		if(!init)
        {          
            ResetScrollMemory();
            init = true;    
        }
    }
    
    void Start()
    {
        Invoke("InitializeChapters", 0.5f);
    }

    void OnEnable()
    {
        PlayerActionTracker.OnPlayerAction += HandlePlayerAction;
    }

    void OnDisable()
    {
        PlayerActionTracker.OnPlayerAction -= HandlePlayerAction;
    }

    /// <summary>
    /// The handler is also unsubscribed here, and removing a handler that is not attached leaves
    /// the event unchanged.
    /// </summary>
    void OnDestroy()
    {
        PlayerActionTracker.OnPlayerAction -= HandlePlayerAction;
    }

    void HandlePlayerAction(PlayerAction action, string[] param)
    {
        if (action == PlayerAction.OnViewChapterSelectMenu)
        {
            contentRoot.anchoredPosition = new Vector2 (0, PlayerPrefs.GetFloat("ChapterSelectScroller"));
        }
    }
	
	void InitializeChapters()
	{
		starCountLabel.text = PlayerDataManager.Instance.totalPlayerStars.ToString();
		
        for (int i = 0; i < chapterData.chapters.Count; i++)
        {
            GameObject newNode = GameObject.Instantiate(chapterNodeTemplate, contentRoot.transform);
            newNode.GetComponent<ChapterNode>().InitializeNode(chapterData.chapters[i], i);
            newNode.name = string.Format("Chapter{0}", i);
            newNode.SetActive(true);
            // Moving each node to the front puts the last chapter at the top.
            newNode.transform.SetAsFirstSibling();
        }
        contentRoot.anchoredPosition = new Vector2 (0, PlayerPrefs.GetFloat("ChapterSelectScroller"));
	}
	
	public void SaveScrollMemory()
	{
		PlayerPrefs.SetFloat("ChapterSelectScroller", contentRoot.anchoredPosition.y);
	}
	public void ResetScrollMemory()
	{
		PlayerPrefs.SetFloat("ChapterSelectScroller", 0);
	}
}
