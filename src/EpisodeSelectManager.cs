/*
 * Builds the episode list for one chapter. RenderList records the chapter, switches from the level
 * select menu to the episode menu, fills the chapter name, count and star labels, then replaces
 * every episode node with fresh copies of the template. RefreshEpisodeList reinitialises the
 * existing nodes in place, so it only works after RenderList has built them for the same chapter.
 * The vertical scroll offset is kept in PlayerPrefs under one key: SaveScrollMemory writes it, and
 * it is read back whenever the list is drawn.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class EpisodeSelectManager : MonoBehaviour
{
    public GameObject episodeNodeTemplate;
    public RectTransform contentRoot;
	
	public Text chapterNameLabel;
	public Text chapterCountLabel;
	public Text starCountLabel;

    private ChapterNode node;
    private string chapterName;
    private string chapterCount;
    
    /// <summary>
    /// The first instance to wake becomes the shared one, and any later copy destroys its own
    /// GameObject.
    /// </summary>
    private static EpisodeSelectManager _instance;
    public static EpisodeSelectManager Instance { get { return _instance; } }

    private List<GameObject> activeNodes = new List<GameObject>();
    
    /// <summary>
    /// This is static, so it survives scene reloads within a run, and the scroll memory is reset
    /// only the first time any instance wakes.
    /// </summary>
    public static bool init = false;

    void Awake()
    {
        if (_instance == null)
        {
            _instance = this;
        }

        if (_instance != this)
        {
            Destroy(this.gameObject);
        }
        
        if(!init)
        {    
            ResetScrollMemory();
            init = true;    
        }
    }
    
    public void RenderList(ChapterNode _node, string _chapterName, string _chapterCount)
    {
        node = _node;
        chapterName = _chapterName;
        chapterCount = _chapterCount;
        
        MenuEventManager.Instance.ShowMenu("EpisodeSelectMenu");
        MenuEventManager.Instance.HideMenu("LevelSelectMenu");
        PlayerActionTracker.Instance.ReportAction(PlayerAction.OnViewEpisodeSelectMenu);

		chapterNameLabel.text = chapterName.ToUpper();
		chapterCountLabel.text = chapterCount;
		
		// Each level is worth at most three stars, so a chapter of 10 levels shows a label such as
		// "7/30".
		int totalStars = _node.chapter.levelDatas.Count*3;
		starCountLabel.text = string.Format("{0}/{1}", PlayerDataManager.Instance.GetPlayerStarsForChapter(_node.chapterIndex), totalStars);
        
        //Destroy children
        for(int i = 0; i < activeNodes.Count; i ++)
        {
            Destroy(activeNodes[i]);
        }
        activeNodes = new List<GameObject>();

        for(int i=0; i < _node.chapter.levelDatas.Count; i++)
        {
            GameObject newNode = GameObject.Instantiate(episodeNodeTemplate, contentRoot);
            newNode.name = string.Format("Episode{0}", i);
            newNode.GetComponent<EpisodeNode>().InitializeNode(_node, i);
            
            activeNodes.Add(newNode);
            newNode.SetActive(true);
            // Moving each new node to the front reverses the order, so the last episode sits at
            // the top of the content.
            newNode.transform.SetAsFirstSibling();
        }
        
        // The layout is rebuilt first so the content has its final size before the saved offset is
        // applied.
        LayoutRebuilder.ForceRebuildLayoutImmediate(contentRoot);
        contentRoot.anchoredPosition = new Vector2 (0, PlayerPrefs.GetFloat("EpisodeSelectScroller"));
    }
    
    public void RefreshEpisodeList()
    {
        // This indexes activeNodes by level, so it relies on RenderList having built one node per
        // level of this same chapter.
        for(int i = 0; i < node.chapter.levelDatas.Count; i ++)
        {
            activeNodes[i].GetComponent<EpisodeNode>().InitializeNode(node, i);
        }
        contentRoot.anchoredPosition = new Vector2 (0, PlayerPrefs.GetFloat("EpisodeSelectScroller"));
    }
    
    public void SaveScrollMemory()
    {
        PlayerPrefs.SetFloat("EpisodeSelectScroller", contentRoot.anchoredPosition.y);
    }

    public void ResetScrollMemory()
    {
        PlayerPrefs.SetFloat("EpisodeSelectScroller", 0);
    }
}
