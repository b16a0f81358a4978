/*
 * Builds and maintains the hero panel: three team cards and one collection card per roster entry,
 * all cloned from a hidden template card. Start defers Initialize, which fills both lists and then
 * hides the assignment UI. RefreshTeam redraws the team from the active party, and
 * RefreshCollection re-reads each hero's data, re-sorts and relabels. ReparentMenuRoutine moves
 * the scroll view under another parent with a chosen mode, and ResetParentRoutine puts it back
 * with default settings. The flag isAtOriginPoint, set by these two routines, decides in
 * ShowMainView whether the host group is shown.
 */
using Google2u;
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class HeroPanelManager : MonoBehaviour
{
    /// <summary>
    /// Single-instance holder: the first instance to run Awake becomes Instance, and any later one
    /// destroys its own GameObject.
    /// </summary>
    private static HeroPanelManager _instance;
    public static HeroPanelManager Instance { get { return _instance; } }
    /// <summary>
    /// True while the scroll view sits under this manager. ReparentMenuRoutine clears it,
    /// ResetParentRoutine sets it again, and ShowMainView reads it to decide hostGroup visibility.
    /// </summary>
    private bool isAtOriginPoint = true;

    public RectTransform contentPanel;
    public Dropdown sortingDropdown;
    public RectTransform listParentProxy;
    public RectTransform originalCard;
    public GameObject hostGroup;
    public RectTransform teamRoot;
    public RectTransform collectionRoot;

    public RectTransform teamBlock;
    public RectTransform collectionBlock;
    public RectTransform collectionBar;
    public RectTransform assignmentBlock;

    public RectTransform assignmentNavBar;

    public AssignmentCard assignmentCard;

    [HideInInspector]
    public InteractMode interactMode;

    public HeroPanelMode panelMode;

    public ScrollSwipeManager scrollSwipeManager;
    public ChildScrollRect childScrollRect;

    public SortMode sortMode;

    [SerializeField]
    private Text collectionLabel;

    /// <summary>
    /// Holds three cards whose index i matches party slot i in RefreshTeam.
    /// </summary>
    public List<HeroCard> teamCardList;
    /// <summary>
    /// Holds one card per roster entry, but SortCollection reorders it, so after sorting index i no
    /// longer matches roster[i].
    /// </summary>
    public List<HeroCard> heroCardList;

    [Header("Tutorial")]
    [SerializeField]
    private GameObject leftHeroAssignTutorial;
    [SerializeField]
    private GameObject rightHeroAssignTutorial;


    void Awake()
    {
        if (_instance == null)
        {
            _instance = this;
        }
        else if (_instance != this)
        {
            // Another instance already exists, so this one is destroyed
            Destroy(gameObject);
        }
    }

    void Start()
    {
        // Initialize runs 0.1 seconds after Start rather than during it. Invoke finds the method
        // by this string, so renaming Initialize requires changing the string too.
        Invoke("Initialize", 0.1f);

    }

    private void Initialize()
    {
        // The template is hidden, and clones copy that inactive state, which is why each clone is
        // activated explicitly.
        originalCard.gameObject.SetActive(false);
        PopulateTeam();
        PopulateCollection();

        assignmentNavBar.gameObject.SetActive(false);
        assignmentBlock.gameObject.SetActive(false);
    }

    private void PopulateTeam()
    {
        teamCardList = new List<HeroCard>();

        // The team always has exactly three slots, so RefreshTeam reads party0[0] to party0[2],
        // and party0 needs at least three entries.
        for (int i = 0; i < 3; i++)
        {
            GameObject newCard = Instantiate(originalCard.gameObject, teamRoot);
            newCard.transform.SetParent(teamRoot);
            teamCardList.Add(newCard.GetComponent<HeroCard>());
            newCard.SetActive(true);
            newCard.name = string.Format("TeamCard ({0})", i);
        }

        // ALL fills every slot, whereas DIFFERENCE_ONLY would compare against data on the newly
        // made cards.
        RefreshTeam(RefreshMode.ALL);
    }

    private void PopulateCollection()
    {
        int unlocked = 0;

        int heroNumber = CharacterDataUtility.Instance.roster.Length;

        heroCardList = new List<HeroCard>();

        for (int i = 0; i < heroNumber; i++)
        {
            GameObject newCard = Instantiate(originalCard.gameObject, collectionRoot);
            newCard.transform.SetParent(collectionRoot);
            heroCardList.Add(newCard.GetComponent<HeroCard>());
            newCard.SetActive(true);
            newCard.name = string.Format("CollectionCard ({0})", i);

            heroCardList[i].SetCharacterData(CharacterDataManager.Instance.GetCharacterData(CharacterDataUtility.Instance.roster[i], 0));

            if (CharacterDataManager.Instance.IsUnlocked(CharacterDataUtility.Instance.roster[i]))
            {
                heroCardList[i].SetOwnership(true);
                unlocked++;
            }
            else
            {
                heroCardList[i].SetOwnership(false);
            }

            heroCardList[i].SetCardDisplay(true);
            heroCardList[i].SetCardListType(CardListType.Collection);
        }

        // Default sorting on startup
        SortCollection(sortMode);

        SetCollectionLabel(unlocked, heroNumber);

        // Rebuilds the layout now, so the content size reflects the new cards in this frame.
        LayoutRebuilder.ForceRebuildLayoutImmediate(contentPanel);
    }

    /// <summary>
    /// Refreshes the currently displayed Stage Party seen on the Panel grey pods.
    /// </summary>
    public void RefreshTeam(RefreshMode mode)
    {
        PartyData data = PartyDataManager.Instance.GetActivePartyData();

        for (int i = 0; i < teamCardList.Count; i++)
        {
            // DIFFERENCE_ONLY skips a slot whose card level still equals the stored level for that
            // hero name. For example, a card at level 5 with 5 stored is skipped, while 6 stored
            // rebuilds the card.
            if (mode == RefreshMode.DIFFERENCE_ONLY)
            {
                if (teamCardList[i].characterData.level == CharacterDataManager.Instance.GetCharacterLevel(teamCardList[i].characterData.name))
                {
                    continue;
                }
            }

            // A slot counts as filled only when its name is non-empty and does not contain
            // "EMPTYSLOT"; otherwise the card is cleared with SetNull(i).
            if (data.party0[i] != string.Empty && !data.party0[i].Contains("EMPTYSLOT"))
            {
                teamCardList[i].SetCharacterData(CharacterDataManager.Instance.GetCharacterData(data.party0[i], 0).CloneCharacter());
                teamCardList[i].SetOwnership(true);
                teamCardList[i].SetCardDisplay(false);
                teamCardList[i].SetCardListType(CardListType.Team);
            }
            else
            {
                teamCardList[i].SetNull(i);
            }
        }

        // The pod visualizer is reinitialized after every refresh, even when every slot was
        // skipped.
        HeroPodVisualizer.Instance.InitializeVisualizer();
    }

    /// <summary>
    /// Refreshes the actual collection being listed in the layout group box.
    /// </summary>
    public void RefreshCollection(RefreshMode mode)
    {
        int unlocked = 0;

        int heroNumber = CharacterDataUtility.Instance.roster.Length;

        for (int i = 0; i < heroNumber; i++)
        {
            // Each card is looked up by its own character name rather than roster[i], because
            // sorting has reordered heroCardList.
            heroCardList[i].SetCharacterData(CharacterDataManager.Instance.GetCharacterData(heroCardList[i].characterData.name, 0));

            if (CharacterDataManager.Instance.IsUnlocked(heroCardList[i].characterData.name))
            {
                heroCardList[i].SetOwnership(true);
                unlocked++;
            }
            else
            {
                heroCardList[i].SetOwnership(false);
            }

            heroCardList[i].SetCardDisplay(true);
            heroCardList[i].SetCardListType(CardListType.Collection);
        }

        SortCollection(sortMode);


        SetCollectionLabel(unlocked, heroNumber);

        LayoutRebuilder.ForceRebuildLayoutImmediate(contentPanel);
    }

    private void SetCollectionLabel(int owned, int total)
    {
        // The label is the "Collection" UIDB row text for GameManager.language, followed by
        // owned/total. For example, 7 unlocked of 20 gives "<text> 7/20".
        collectionLabel.text = string.Format("{0} {1}/{2}", Google2u.UIDB.Instance.GetRow(Google2u.UIDB.rowIds.Collection).GetStringDataByIndex(GameManager.language), owned, total);
    }


    // HeroMenu ClickEvent
    public void ShowMainView()
    {

        // Returns from assignment view to EXAMINE, undoing what ShowMainTeamAssignmentMenu turned
        // off.
        interactMode = InteractMode.EXAMINE;
        teamBlock.gameObject.SetActive(true);
        collectionBlock.gameObject.SetActive(true);
        assignmentBlock.gameObject.SetActive(false);
        assignmentNavBar.gameObject.SetActive(false);

        // Report to the central player action tracker that a core action happened
        PlayerActionTracker.Instance.ReportAction(PlayerAction.OnDismissAssignHeroPage);

        MenuEventManager.Instance.ShowMenu("NavigationMenu");
        MenuEventManager.Instance.HideMenu("HeroStatsMenu");

        scrollSwipeManager.SetScrollActive(true);
        childScrollRect.enabled = true;

        // The host group is shown only while the scroll view is under this manager.
        if (isAtOriginPoint)
        {
            hostGroup.SetActive(true);
        }
        else if (!isAtOriginPoint)
        {
            hostGroup.SetActive(false);
        }

        // Rebuilds the team layout 0.1 seconds later, after the reactivated blocks have had time
        // to update.
        Invoke("SafeLayoutRebuild", 0.1f);
    }

    private void SafeLayoutRebuild()
    {
        LayoutRebuilder.ForceRebuildLayoutImmediate(teamRoot);
    }

    public void OnSortDropdown()
    {
        AudioManager.Instance.Play("event:/UI/PickUpCard");
    }

    // HeroMenu ClickEvent
    public void OnSortSelect()
    {
        // The dropdown index is cast straight to SortMode, so the option order must match the enum
        // order.
        sortMode = (SortMode)sortingDropdown.value;
        SortCollection(sortMode);
        AudioManager.Instance.Play("event:/UI/AssignCard");
    }

    /// <summary>
    /// The sorting function for vanilla cards sorting.
    /// </summary>
    public void SortCollection(SortMode _sortMode)
    {
        sortMode = _sortMode;
        // The only way that works to mod the GridContentSizeFitter workaround
        heroCardList.Sort();

        for (int i = 0; i < heroCardList.Count; i++)
        {
            // Moving each card to the end in list order makes the sibling order equal the sorted
            // order, which the layout group follows.
            heroCardList[i].transform.SetAsLastSibling();
            // Each card then decides its own visibility for the current sort.
            heroCardList[i].ToggleDisplayBasedOnSort();
        }
    }

    public void CheckBonuses()
    {
        // Bonus markers are checked only in EVENT_COMBAT_SETUP; in every other mode they are
        // hidden on all cards.
        if (Instance.panelMode != HeroPanelMode.EVENT_COMBAT_SETUP)
        {
            HideBonuses();
        }
        else
        {
            for (int i = 0; i < heroCardList.Count; i++)
            {
                heroCardList[i].CheckBonus();
            }

            for (int i = 0; i < teamCardList.Count; i++)
            {
                teamCardList[i].CheckBonus();
            }
        }
    }

    public void HideBonuses()
    {
        for (int i = 0; i < heroCardList.Count; i++)
        {
            heroCardList[i].HideBonus();
        }

        for (int i = 0; i < teamCardList.Count; i++)
        {
            teamCardList[i].HideBonus();
        }
    }

    /// <summary>
    /// The one that switches between BASE -> REMOVE -> and DETAIL mode
    /// We also want to prepare the specific cards we want to remove
    /// </summary>
    public void ShowMainTeamAssignmentMenu(HeroCard card)
    {
        // Report to the central player action tracker that a core action happened
        PlayerActionTracker.Instance.ReportAction(PlayerAction.OnViewHeroAssignPage);

        // Entering assignment view hides the navigation and stats menus, freezes scrolling, hides
        // the collection and host group, and switches to REMOVE mode.
        MenuEventManager.Instance.HideMenu("NavigationMenu");
        MenuEventManager.Instance.HideMenu("HeroStatsMenu");

        scrollSwipeManager.SetScrollActive(false);
        collectionBlock.gameObject.SetActive(false);
        childScrollRect.enabled = false;
        hostGroup.SetActive(false);

        interactMode = InteractMode.REMOVE;
        assignmentBlock.gameObject.SetActive(true);
        assignmentNavBar.gameObject.SetActive(true);

        assignmentCard.Initialize(card);

        // Scrolls the content back to the top while keeping its horizontal position.
        contentPanel.anchoredPosition = new Vector2(contentPanel.anchoredPosition.x, 0);
    }

    /// <summary>
    /// Reparents the Hero Panel to a specific tag.
    /// </summary>
    public IEnumerator ReparentMenuRoutine(Transform _parent, SortMode _sortMode, InteractMode _interactMode, bool _showTeam, bool _showCollection, bool _showCollectionBar, bool _showHost, HeroPanelMode _panelMode)
    {
        // panelMode is set first so that CheckBonuses at the end reads the new mode.
        panelMode = _panelMode;
        // The caller must run this method with StartCoroutine, or the steps after each yield never
        // run.
        childScrollRect.transform.SetParent(_parent);
        contentPanel.anchoredPosition = Vector2.zero;
        yield return null;
        // After waiting one frame under the new parent, zero offsets make the scroll view stretch
        // to its anchors inside that parent.
        childScrollRect.GetComponent<RectTransform>().offsetMax = Vector2.zero;
        childScrollRect.GetComponent<RectTransform>().offsetMin = Vector2.zero;

        // Marks the panel as moved, so ShowMainView keeps the host group hidden.
        isAtOriginPoint = false;

        hostGroup.SetActive(_showHost);

        teamBlock.gameObject.SetActive(_showTeam);
        collectionBlock.gameObject.SetActive(_showCollection);
        collectionBar.gameObject.SetActive(_showCollectionBar);

        interactMode = _interactMode;
        sortMode = _sortMode;
        SortCollection(sortMode);

        // SetParent keeps world scale by changing local scale, so local scale is reset to one to
        // undo any parent scaling.
        childScrollRect.transform.localScale = Vector3.one;

        Instance.CheckBonuses();
        yield return null;
    }


    public void ResetParent()
    {
        // The coroutine is started by name, so the string must match ResetParentRoutine exactly.
        StartCoroutine("ResetParentRoutine");
    }

    private IEnumerator ResetParentRoutine()
    {
        // Restores the defaults: NORMAL panel mode, every block shown, EXAMINE interaction and
        // LEVEL sorting.
        panelMode = HeroPanelMode.NORMAL;
        childScrollRect.transform.SetParent(transform);
        contentPanel.anchoredPosition = Vector2.zero;

        yield return null;

        isAtOriginPoint = true;

        hostGroup.SetActive(true);
        childScrollRect.GetComponent<RectTransform>().offsetMax = Vector2.zero;
        childScrollRect.GetComponent<RectTransform>().offsetMin = Vector2.zero;

        teamBlock.gameObject.SetActive(true);
        collectionBlock.gameObject.SetActive(true);
        collectionBar.gameObject.SetActive(true);

        interactMode = InteractMode.EXAMINE;
        sortMode = SortMode.LEVEL;
        SortCollection(sortMode);

        childScrollRect.transform.localScale = Vector3.one;

        yield return null;
    }

    // Tutorial UI controls

    public void EnableLeftHeroAssignTutorial()
    {
        // At most one of the two hero-assign tutorial hints is visible at a time.
        leftHeroAssignTutorial.SetActive(true);
        rightHeroAssignTutorial.SetActive(false);
    }

    public void EnableRightHeroAssignTutorial()
    {
        leftHeroAssignTutorial.SetActive(false);
        rightHeroAssignTutorial.SetActive(true);
    }

    public void DisableHeroAssignTutorial()
    {
        leftHeroAssignTutorial.SetActive(false);
        rightHeroAssignTutorial.SetActive(false);
    }
}
