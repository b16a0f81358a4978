/*
 * Shows three daily shop cards, one each for common, rare and epic, plus a countdown to their next
 * refresh. Enabling the component subscribes to player actions and starts a coroutine that ticks
 * once a second. After a one-second wait, the coroutine loads the last refresh time from saved
 * player data and fills the cards. Each tick then compares the unbiased current time with that
 * stamp, regenerating the cards after 24 hours and updating the label. Opening the shop menu also
 * refills the cards from saved data, and disabling the component unsubscribes and stops the
 * coroutine.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using System.Collections.Generic;

public class DailyCardsManager : MonoBehaviour
{

    [Header("UI Elements")]
    [SerializeField] Text cardRefreshLabel;
    [SerializeField] Purchasable commonDailyCard;
    [SerializeField] Purchasable rareDailyCard;
    [SerializeField] Purchasable epicDailyCard;

    [Header("Data")]
    [SerializeField] System.DateTime lastEvent = new System.DateTime();
    System.TimeSpan timeSpan;

    #region Monobehavior
    void OnEnable()
    {
        PlayerActionTracker.OnPlayerAction += OnMenuFocus;

        StartCoroutine(TimerRoutine());
    }

    void OnDisable()
    {
        PlayerActionTracker.OnPlayerAction -= OnMenuFocus;

        StopAllCoroutines();
    }
    #endregion

    /// <summary>
    /// Only the shop-menu action reloads the cards, and the extra parameters are ignored.
    /// </summary>
    void OnMenuFocus(PlayerAction action, params string[] param)
    {
        if (action == PlayerAction.OnViewShopMenu)
        {
            SetCards();
        }
    }

    IEnumerator TimerRoutine()
    {
        float delay = 1f;

        // Last cards event routine
        yield return new WaitForSeconds(delay);
        // The saved stamp is read only after the first one-second wait, and the first loop tick
        // uses it.
        lastEvent = PlayerDataManager.Instance.GetLastDailyCardsEvent();

        // Refresh cards
        SetCards();

        // Update refresh timer
        while (true)
        {
            timeSpan = UnbiasedTime.Instance.Now() - lastEvent;
            // The check is strictly greater than 24 hours, so exactly 24:00:00 elapsed does not
            // regenerate. After regeneration lastEvent is the current time, so the span drops near
            // zero.
            if (timeSpan.TotalHours > 24)
            {
                InitializeCards();
            }
            // The countdown is 86400 seconds minus the elapsed time. For example, 3600 seconds
            // elapsed leaves 82800 seconds to format.
            cardRefreshLabel.text = string.Format(
                Google2u.UIDB.Instance.GetRow(Google2u.UIDB.rowIds.CardRefresh).GetStringDataByIndex(GameManager.language),
                TimeTools.ConvertSecondsToStringFormat(86400d - timeSpan.TotalSeconds, "{0}:{1}:{2}", "00") );
            yield return new WaitForSeconds(delay);
        }
    }

    void SetCards()
    {
        // The saved list must hold at least three ids, with index 0 as common, 1 as rare and 2 as
        // epic, matching the order InitializeCards writes.
        List<string> cards = PlayerDataManager.Instance.GetDailyCards();

        commonDailyCard.InitializeDailyCard(Rarity.COMMON, cards[0], GameSettings.commonCardCostList.Count, GameSettings.commonCardCostList, Currency.HEXCOIN);
        rareDailyCard.InitializeDailyCard(Rarity.RARE, cards[1], GameSettings.rareCardCostList.Count, GameSettings.rareCardCostList, Currency.HEXCOIN);
        epicDailyCard.InitializeDailyCard(Rarity.EPIC, cards[2], GameSettings.epicCardCostList.Count, GameSettings.epicCardCostList, Currency.HEXCOIN);
    }

    /// <summary>
    /// Generate 3 daily cards, one from each rarity
    /// </summary>
    void InitializeCards()
    {
        // Reset cards purchased
        PlayerDataManager.Instance.SaveDailyCardPurchased(Rarity.COMMON, 0, Operation.Overwrite);
        PlayerDataManager.Instance.SaveDailyCardPurchased(Rarity.RARE, 0, Operation.Overwrite);
        PlayerDataManager.Instance.SaveDailyCardPurchased(Rarity.EPIC, 0, Operation.Overwrite);

        //Generate one card from each rarity
        List<string> cards = new List<string>();
        // Random.Range with int arguments excludes the maximum, so the index runs from 0 to Count
        // - 1.
        cards.Add(GameSettings.commonCards[Random.Range(0, GameSettings.commonCards.Count)].ToString());
        cards.Add(GameSettings.rareCards[Random.Range(0, GameSettings.rareCards.Count)].ToString());
        cards.Add(GameSettings.epicCards[Random.Range(0, GameSettings.epicCards.Count)].ToString());
        PlayerDataManager.Instance.SetDailyCards(cards);

        // Save daily cards refresh event
        PlayerDataManager.Instance.SaveDailyCardsEvent(UnbiasedTime.Instance.Now());
        // The stamp is re-read from saved data rather than kept from the local value, so it
        // matches what was stored.
        lastEvent = PlayerDataManager.Instance.GetLastDailyCardsEvent();

        // Refresh panel
        SetCards();
    }
}
