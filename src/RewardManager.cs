/*
 * Runs a reward reveal from start to finish as a scene singleton. InitializeAndSaveRewards must
 * come first: it applies the coin ability bonus, fills pooled cards, shows one slot per reward,
 * picks the chest or parcel, and starts saving the rewards in the background. OpenChest then plays
 * the opening and reveals the cards one at a time, moving them into their slots. rewardCount,
 * curChestAnimator and curChestBouncer carry state from setup to opening. The cards read
 * rewardSpeed, which SpeedUpReward can switch while a reveal runs. CloseMenu reports the claim and
 * then shows a player level-up, moves the tutorial to its next level, or returns to the menu.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Google2u;
using UnityEngine;
using UnityEngine.SceneManagement;

public class RewardManager : MonoBehaviour
{
    /// <summary>
    /// SpeedUp shortens every wait here and in RewardCard; nothing here switches back until the
    /// next InitializeAndSaveRewards.
    /// </summary>
    public enum RewardSpeed { Normal, SpeedUp };

    static RewardManager _instance;
    public static RewardManager Instance { get { return _instance; } }

    public Transform cardRoot;
    public GameObject rewardCardPrefab;
    public Transform[] cardSlots;
    public GameObject[] chests;
    public Tweener[] chestBouncers;
    public GameObject parcel;
    public Tweener parcelBouncer;
    public GameObject openButtonRoot;
    public MenuButton menuButton;
    public GameObject navigationBar;

    int rewardCount = 0;
    Animator curChestAnimator;
    Tweener curChestBouncer;

    [HideInInspector]
    public RewardSpeed rewardSpeed = RewardSpeed.Normal;

    List<RewardCard> rewardCards = new List<RewardCard>();
    /// <summary>
    /// Waits are created once and reused at each yield, so the reveal allocates nothing per step.
    /// </summary>
    WaitForSeconds openChestWait = new WaitForSeconds(1);
    WaitForSeconds heroBarFillWait = new WaitForSeconds(0.8f);
    WaitForSeconds moveCardWait = new WaitForSeconds(0.1f);
    WaitForSeconds nextRewardWait = new WaitForSeconds(0.3f);
    WaitForSeconds heroBarFillWaitQuick = new WaitForSeconds(0.1f);
    WaitForSeconds moveCardWaitQuick = new WaitForSeconds(0.05f);
    WaitForSeconds nextRewardWaitQuick = new WaitForSeconds(0.1f);
    bool returnToMenuOnClose = true;

    WaitForSeconds dataSaveDelay = new WaitForSeconds(0.07f);
    WaitForSeconds dataSaveInterval = new WaitForSeconds(0.07f);

    /// <summary>
    /// The first instance becomes the shared one, and later copies destroy their game object.
    /// </summary>
    private void Awake()
    {
        if (_instance == null)
        {
            _instance = this;
        }

        if (_instance != this)
        {
            Destroy(gameObject);
        }

        InitializeCards();
    }

    /// <summary>
    /// Eight cards are created once under cardRoot, start hidden and are reused for every batch.
    /// The Count check keeps a repeat call from adding more.
    /// </summary>
    void InitializeCards()
    {
        if (rewardCards.Count == 0)
        {
            for (int i = 0; i < 8; i++)
            {
                var card = Instantiate(rewardCardPrefab, cardRoot);
                rewardCards.Add(card.GetComponent<RewardCard>());
                card.SetActive(false);
            }
        }
    }

    /// <summary>
    /// Undoes MoveCardRoutine on every pooled card: back to the root position, full scale and
    /// hidden, so each batch starts from the centre.
    /// </summary>
    void ResetCards()
    {
        for (int i = 0; i < rewardCards.Count; i++)
        {
            rewardCards[i].transform.position = cardRoot.position;
            rewardCards[i].transform.localScale = Vector3.one;
            rewardCards[i].gameObject.SetActive(false);
        }
    }

    [ContextMenu("Test Rewards")]
    public void TestReward()
    {
        List<Reward> rewards = new List<Reward>()
        {
            new Reward(RewardType.COIN, 100),
            new Reward(RewardType.CRYSTAL, 10),
            new Reward(Loot.StickyStuff, 10, false),
            new Reward(Google2u.CharacterNameDB.rowIds.Chloe, 2, CharacterDataManager.Instance.HasCharacter("Chloe")),
            new Reward(Google2u.CharacterNameDB.rowIds.Sparky, 2, CharacterDataManager.Instance.HasCharacter("Sparky")),
            new Reward(Google2u.CharacterNameDB.rowIds.Boaris, 2, CharacterDataManager.Instance.HasCharacter("Boaris")),
            new Reward(Google2u.CharacterNameDB.rowIds.Bubbles, 2, CharacterDataManager.Instance.HasCharacter("Bubbles")),
            new Reward(Google2u.CharacterNameDB.rowIds.Cluck, 2, CharacterDataManager.Instance.HasCharacter("Cluck")),
        };

        InitializeAndSaveRewards(rewards, Rarity.EPIC, false);
        ShowRewardMenu(true);
    }

    /// <summary>
    /// Sets up a reward batch and starts saving it. It resets the speed to Normal, so speeding up
    /// one reveal does not carry over to the next. The coin bonus is applied before the cards are
    /// built, so the displayed and saved coin amounts match. isParcel is compared with == true, so
    /// null counts as a chest.
    /// </summary>
    public void InitializeAndSaveRewards(List<Reward> _rewards, Rarity _chestRarity, bool? isParcel = false)
    {
        rewardSpeed = RewardSpeed.Normal;
        List<Reward> rewards = _rewards;

        // looter ability coin boost
        if (SceneManager.GetActiveScene().name == "Game")
        {
            // The looter ability applies only in the Game scene. Its effect is a percentage: 25
            // becomes a factor of 1.25, so 100 coins become 125, and 99 coins become 123 after
            // FloorToInt drops the fraction. If the ability has no effect, the coins stay
            // unchanged.
            float value = 1;
            if (AbilityManager.Instance.GetAbilityEffect(Google2u.AbilityDB.rowIds.LOOTER, out value))
            {
                value = (value / 100) + 1;
                for (int i = 0; i < rewards.Count; i++)
                {
                    if (rewards[i].rewardType == RewardType.COIN)
                    {
                        // Each element is copied out, changed and written back, so the list holds
                        // the boosted value that the cards and the save read.
                        Reward newReward = rewards[i];
                        newReward.quantity = Mathf.FloorToInt(rewards[i].quantity * value);
                        rewards[i] = newReward;
                    }
                }
            }
        }

        rewardCount = rewards.Count;

        navigationBar.SetActive(false);

        ResetCards();

        // This fills cards 0 to rewardCount - 1 in list order, and OpenChestRoutine reveals and
        // slots them in the same order.
        for (int i = 0; i < rewardCount; i++)
        {
            rewardCards[i].InitializeRewardCard(rewards[i]);
        }

        // Shows a slot for each reward and hides the rest. A hero the player does not have yet is
        // flagged new in the list here, after its card has been initialised.
        for (int i = 0; i < cardSlots.Length; i++)
        {
            if (i < rewardCount)
            {
                cardSlots[i].gameObject.SetActive(true);

                if (rewards[i].rewardType == RewardType.HERO)
                {
                    if (!CharacterDataManager.Instance.HasCharacter(rewards[i].heroName.ToString()))
                    {
                        Reward newReward = rewards[i];
                        newReward.isNew = true;
                        rewards[i] = newReward;
                    }
                }
            }
            else
            {
                cardSlots[i].gameObject.SetActive(false);
            }
        }

        // A parcel hides every chest. Otherwise, chests[(int)_chestRarity] is the only one shown,
        // so the chests array must follow the Rarity order. Idle plays only when the animator has
        // a controller assigned.
        if (isParcel == true)
        {
            // active parcel
            for (int i = 0; i < chests.Length; i++)
            {
                chests[i].SetActive(false);
            }

            curChestBouncer = parcelBouncer;
            curChestAnimator = parcel.GetComponent<Animator>();
            if (curChestAnimator.runtimeAnimatorController != null)
            {
                curChestAnimator.Play("Idle");
            }
            parcel.SetActive(true);
        }
        else
        {
            // active specific chest
            parcel.SetActive(false);
            for (int i = 0; i < chests.Length; i++)
            {
                if (i == (int)_chestRarity)
                {
                    chests[i].SetActive(true);
                    curChestBouncer = chestBouncers[i];
                    curChestAnimator = chests[i].GetComponent<Animator>();
                    if (curChestAnimator.runtimeAnimatorController != null)
                    {
                        curChestAnimator.Play("Idle");
                    }
                }
                else
                {
                    chests[i].SetActive(false);
                }
            }
        }

        // Shows the open button and starts saving the rewards in the background while the chest is
        // still closed.
        openButtonRoot.SetActive(true);

        // Save
        StartCoroutine(SaveRewardDatas(rewards));
    }

    /// <summary>
    /// After a short delay, saves one reward per 0.07 s interval, spreading the writes across
    /// frames. Types with no case are not saved.
    /// </summary>
    IEnumerator SaveRewardDatas(List<Reward> _rewards)
    {
        yield return dataSaveDelay;

        for (int i = 0; i < _rewards.Count; i++)
        {
            switch (_rewards[i].rewardType)
            {
                case RewardType.COIN:
                    PlayerDataManager.Instance.SavePlayerGold(_rewards[i].quantity);
                    break;

                case RewardType.CRYSTAL:
                    PlayerDataManager.Instance.SavePlayerCrystal(_rewards[i].quantity);
                    break;

                case RewardType.EXP:
                    PlayerDataManager.Instance.SavePlayerExp(_rewards[i].quantity);
                    break;

                case RewardType.HERO:
                    CharacterDataManager.Instance.AddHeroCard(_rewards[i].heroName, _rewards[i].quantity);
                    break;

                case RewardType.LOOT:
                    LootDataManager.Instance.SaveNewLootData(_rewards[i].loot, _rewards[i].quantity);
                    break;

                case RewardType.TECH:
                    TechDataManager.Instance.LevelUpAndSaveData(_rewards[i].techType, _rewards[i].techTierIndex);
                    break;

                case RewardType.STAMINA:
                    PlayerDataManager.Instance.SaveStamina(_rewards[i].quantity, Operation.Addition);
                    break;

                case RewardType.MAX_STAMINA:
                    // Raises the maximum by one and then refills stamina to the new maximum if it
                    // is below it. For example, stamina 3 with max 10 becomes 11 of 11.
                    PlayerDataManager.Instance.SaveMaxStamina(1, Operation.Addition);
                    if (PlayerDataManager.Instance.GetPlayerStamina() < PlayerDataManager.Instance.GetPlayerMaxStamina())
                    {
                        PlayerDataManager.Instance.SaveStamina(PlayerDataManager.Instance.GetPlayerMaxStamina(), Operation.Overwrite);
                    }
                    break;

                case RewardType.MISSION:
                    PlayerActionTracker.Instance.ReportAction(PlayerAction.OnUnlockMission);
                    break;
            }

            yield return dataSaveInterval;
        }
    }

    /// <summary>
    /// Stores whether CloseMenu should leave the Game scene, then opens the reward menu.
    /// </summary>
    public void ShowRewardMenu(bool? _returnToMenuOnClose = true)
    {
        returnToMenuOnClose = _returnToMenuOnClose.Value;
        menuButton.ShowMenu("RewardManager");
    }

    public void OpenChest()
    {
        StartCoroutine(OpenChestRoutine());
    }

    /// <summary>
    /// Plays the chest opening and, after one second, reveals each card with a chest bounce and a
    /// pop sound; the last card uses its own sound. Hero cards wait longer so the level bar fill
    /// can be seen. With more than one reward, each card slides to its slot before the next is
    /// revealed, and a single card stays where it was revealed. rewardSpeed is read at each wait,
    /// so speeding up takes effect from the next step.
    /// </summary>
    IEnumerator OpenChestRoutine()
    {
        curChestAnimator.Play("Open");
        yield return openChestWait;

        for (int i = 0; i < rewardCount; i++)
        {
            curChestBouncer.DoTween();
            rewardCards[i].ShowCard();

            if (i + 1 == rewardCount)
            {
                AudioManager.Instance.Play("event:/UI/RewardPopFinal");
            }
            else
            {
                AudioManager.Instance.Play("event:/UI/RewardPop");
            }

            if (rewardCards[i].rewardType == RewardType.HERO)
            {
                if (rewardSpeed == RewardSpeed.Normal)
                {
                    yield return heroBarFillWait;
                }
                else
                {
                    yield return heroBarFillWaitQuick;
                }
            }
            else
            {
                if (rewardSpeed == RewardSpeed.Normal)
                {
                    yield return moveCardWait;
                }
                else
                {
                    yield return moveCardWaitQuick;
                }
            }

            if (rewardCount > 1)
            {
                rewardCards[i].MoveCard(cardSlots[i]);
                AudioManager.Instance.Play("event:/UI/Slide");

                if (rewardSpeed == RewardSpeed.Normal)
                {
                    yield return nextRewardWait;
                }
                else
                {
                    yield return nextRewardWaitQuick;
                }
            }
        }

        // Once every card is placed, the navigation bar returns and the hero panels refresh.
        // StopAllCoroutines then ends every coroutine on this manager.
        navigationBar.SetActive(true);
        RefreshUI();

        StopAllCoroutines();
    }

    /// <summary>
    /// Only the Menu scene has the hero team and collection panels, so the refresh runs there
    /// alone.
    /// </summary>
    void RefreshUI()
    {
        if (SceneManager.GetActiveScene().name == "Menu")
        {
            HeroPanelManager.Instance.RefreshTeam(RefreshMode.ALL);
            HeroPanelManager.Instance.RefreshCollection(RefreshMode.ALL);
        }
    }

    public void SpeedUpReward()
    {
        rewardSpeed = RewardSpeed.SpeedUp;
    }
    
    /// <summary>
    /// Reports the claim first. A pending player level-up takes priority and skips the scene
    /// handling below. In the Game scene with returnToMenuOnClose set, the first two tutorial
    /// levels, matched by level name and progress, unlock common and rare heroes, set a fixed
    /// party, advance the main trigger and load the next tutorial level. Every other game level
    /// returns to the Menu.
    /// </summary>
    public void CloseMenu()
    {
        MenuEventManager.Instance.HideMenu("RewardManager");

        PlayerActionTracker.Instance.ReportAction(PlayerAction.OnClaimRewards);

        if (LevelUpManager.Instance.canPlayerLevelUp)
        {
            LevelUpManager.Instance.ShowPlayerLevelUp();
        }
        else if (SceneManager.GetActiveScene().name == "Game")
        {
            if (returnToMenuOnClose)
            {
                if (SpawnManager.Instance.levelData.name == "C0L0" && PlayerDataManager.Instance.GetPlayerProgress() == 1)
                {
                    CharacterDataManager.Instance.UnlockCommonRareEntitiesInPossession();
                    PartyData party = PartyDataManager.Instance.GetActivePartyData();
                    party.party0[0] = "Chloe";
                    party.party0[1] = "Buddy";
                    party.party0[2] = "EMPTYSLOT2";
                    PartyDataManager.Instance.SaveNewParty(party);
                    PlayerDataManager.Instance.SaveMainTrigger(1);
                    LoadLevel("LevelData/Chapter 0/C0L1");
                }
                else if (SpawnManager.Instance.levelData.name == "C0L1" && PlayerDataManager.Instance.GetPlayerProgress() == 2)
                {
                    CharacterDataManager.Instance.UnlockCommonRareEntitiesInPossession();
                    PartyData party = PartyDataManager.Instance.GetActivePartyData();
                    party.party0[0] = "Chloe";
                    party.party0[1] = "Buddy";
                    party.party0[2] = "Sparky";
                    PartyDataManager.Instance.SaveNewParty(party);
                    PlayerDataManager.Instance.SaveMainTrigger(3);
                    LoadLevel("LevelData/Chapter 0/C0L2");
                }
                else
                {
                    TransitionManager.Instance.TransitionOut("Menu");
                }
            }
            else
            {
                // Staying in the scene is a one-time choice, so the flag goes back to true for the
                // next reward batch.
                returnToMenuOnClose = true;
            }
        }
    }

    /// <summary>
    /// Loads a LevelData asset from Resources at the given path, hands it to the GameManager and
    /// then leaves for the Game scene.
    /// </summary>
    public void LoadLevel(string levelPath)
    {
        Debug.Log("Loading Level from : " + levelPath);
        LevelData levelData = Resources.Load<LevelData>(levelPath);
        Debug.Log("Using Level Data : " + levelData.name);
        GameManager.Instance.SetLevelData(levelData);
        TransitionManager.Instance.TransitionOut("Game");
    }
}
