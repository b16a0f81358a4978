/*
 * Drives a drag-and-drop card that assigns one hero to one of three team slots. Awake builds a
 * display clone of originalCard, and Initialize loads the dragged hero onto it. While dragging,
 * OnDrag picks the nearest allowed slot in HeroPanelManager's teamCardList and lights its glow.
 * OnEndDrag either returns the card to origin or starts AssignCharacter, which edits the active
 * party's party0 list, reports player actions and saves. One frame later it refreshes the hero
 * panel, and after another frame it moves the card back.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;
using UnityEngine;
using UnityEngine.EventSystems;

public class AssignmentCard : MonoBehaviour, IDragHandler, IEndDragHandler, IBeginDragHandler
{
  	private static AssignmentCard _instance;

    public RectTransform origin;
    public Camera eventCamera;
    public Vector3 offset;

    public HeroCard originalCard;

    private HeroCard inputCard;
    /// <summary>
    /// Display clone of originalCard created in Awake; Initialize copies the dragged hero's data
    /// onto it.
    /// </summary>
    private HeroCard assignmentCard;
    private HeroCard targetCard;
    /// <summary>
    /// Slot picked on the previous OnDrag, so the hover sound plays only when the picked slot
    /// changes.
    /// </summary>
    private HeroCard lastTargetCard;

    private RectTransform cardTransform;

    private float distance;
    public float distanceThreshold = 100f;

    private string inputCardHeroName = string.Empty;

    /// <summary>
    /// One flag per team slot; OnDrag skips a slot only when its value is 0, so any nonzero value
    /// allows a drop there.
    /// </summary>
    [SerializeField]
    private int[] assignability = new int[]{1,1,1};

    public static AssignmentCard Instance
    {
        get
        {
            return _instance;
        }
    }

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

		if(cardTransform == null)
		{
			cardTransform = GetComponent<RectTransform>();
		}

    	GameObject assignmentCardObject = Instantiate(originalCard.gameObject, transform);
		assignmentCardObject.transform.SetParent(transform);
        assignmentCard = assignmentCardObject.GetComponent<HeroCard>();
        assignmentCardObject.transform.position = transform.position;
        LayoutElement le = assignmentCardObject.GetComponent<LayoutElement>();
        // Gives the clone's RectTransform the width and height its LayoutElement prefers.
        assignmentCardObject.GetComponent<RectTransform>().sizeDelta = new Vector2(le.preferredWidth, le.preferredHeight);
        assignmentCardObject.SetActive(true);
    }

    /// <summary>
    /// Resets the card to origin and all three slots to assignable, so any restriction through
    /// SetAssignability must come after this call.
    /// </summary>
    public void Initialize(HeroCard _card)
    {
		cardTransform.anchoredPosition = origin.anchoredPosition;
        inputCard = _card;

        inputCardHeroName = inputCard.characterData.name;
        assignmentCard.SetCharacterData(inputCard.characterData);
        assignmentCard.SetOwnership(true);
        assignmentCard.SetCardDisplay(false);

        SetAssignability(1,1,1);
    }

    public void SetAssignability(int slot0, int slot1, int slot2)
    {
        assignability[0] = slot0;
        assignability[1] = slot1;
        assignability[2] = slot2;
    }

    public void OnBeginDrag(PointerEventData eventData)
    {
        AudioManager.Instance.Play("event:/UI/PickUpCard");
        targetCard = null;
    }

    public void OnDrag(PointerEventData eventData)
    {
		transform.position = eventData.position;
        // Large start value, so the first slot under distanceThreshold always wins at first. A
        // slot then replaces it only if it is nearer. Example with a threshold of 100: slots at 80
        // and 50 pick the one at 50, while slots at 120 and 150 leave targetCard null.
        distance = 10000;
        targetCard = null;

        for (int i = 0; i < 3; i++)
        {
            if(assignability[i] == 0)continue;
            
            float cardDistance = Vector3.Distance(transform.position, HeroPanelManager.Instance.teamCardList[i].transform.position);
            // Glows are cleared here only for assignable slots; OnEndDrag clears all three.
            HeroPanelManager.Instance.teamCardList[i].glow.SetActive(false);
            if(cardDistance < distanceThreshold && cardDistance < distance)
            {
                distance = cardDistance;
                targetCard = HeroPanelManager.Instance.teamCardList[i];
            }
        }

        if(targetCard!= null)
        {
            if(lastTargetCard != targetCard)
            {
                AudioManager.Instance.Play("event:/UI/HoverCard");
                
            }
            targetCard.glow.SetActive(true);
        }

        lastTargetCard = targetCard;
    }

    public void OnEndDrag(PointerEventData eventData)
    {
        for (int i = 0; i < 3; i++)
        {
            HeroPanelManager.Instance.teamCardList[i].glow.SetActive(false);
        }

        if(targetCard != null)
        {
            StartCoroutine(AssignCharacter());
            return;
        }
        else
        {
            AudioManager.Instance.Play("event:/UI/DropCard");
			cardTransform.position = origin.position;
        }
    }

    IEnumerator AssignCharacter()
    {
        AudioManager.Instance.Play("event:/UI/AssignCard");

        PartyData partyData = PartyDataManager.Instance.GetActivePartyData();

        string assignCharacter = inputCardHeroName;
        string targetCharacter = targetCard.characterData.name;
        // The duplicate index is read before party0 is overwritten; afterwards the assigned name
        // also sits at the target's index.
        int indexOfDuplicate = -1;

        if(partyData.party0.Contains(assignCharacter))
        {
            indexOfDuplicate = partyData.party0.IndexOf(assignCharacter);
        }

        // The two heroes swap when the assigned one is already in the party. Example: with party0
        // [A,B,C], dropping C on A gives [C,B,C] and then [C,B,A]. Dropping D, which is not in the
        // party, on A gives [D,B,C].
        partyData.party0[partyData.party0.IndexOf(targetCharacter)] = assignCharacter;

        if(indexOfDuplicate != -1)
        {
            partyData.party0[indexOfDuplicate] = targetCharacter;
        }

        PlayerActionTracker.Instance.ReportAction(PlayerAction.OnAssignedHero);
        PlayerActionTracker.Instance.ReportAction(PlayerAction.OnDismissAssignHeroPage);
        switch (HeroPanelManager.Instance.panelMode)
        {
            case HeroPanelMode.NORMAL:
                PlayerActionTracker.Instance.ReportAction(PlayerAction.OnViewPartyMenu);
                break;
            case HeroPanelMode.COMBAT_SETUP:
                PlayerActionTracker.Instance.ReportAction(PlayerAction.OnViewCombatSetup);
                break;
            case HeroPanelMode.EVENT_COMBAT_SETUP:
                PlayerActionTracker.Instance.ReportAction(PlayerAction.OnViewEventCombatSetup);
                break;
        }

        PartyDataManager.Instance.SaveNewParty(partyData);


        // Saves first, then waits a frame before the panels refresh from the updated party.
        yield return null;

        HeroPanelManager.Instance.RefreshTeam(RefreshMode.ALL);
        HeroPanelManager.Instance.RefreshCollection(RefreshMode.ALL);
        HeroPanelManager.Instance.ShowMainView();

        yield return null;

        cardTransform.position = origin.position;

        StopAllCoroutines();
    }
}
