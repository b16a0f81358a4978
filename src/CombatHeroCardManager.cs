/*
 * Binds the active party's combat data to the hero cards, pairing party slot i with warPods[i] and
 * heroCards[i]. It links each card to its WarPod, then shows only the card of the first real
 * member.
 */
using System.Collections.Generic;
using UnityEngine;

public class CombatHeroCardManager : MonoBehaviour
{
    public List<HeroCard> heroCards;
    static CombatHeroCardManager _instance;
    public static CombatHeroCardManager Instance { get { return _instance; } }

    void Awake() {
        if (_instance == null) {
            _instance = this;
        } else if (_instance != this) {
            Destroy(this.gameObject);
        }
    }

    public void InitializeHeroCard() {
        List<string> partyList = PartyDataManager.Instance.GetActivePartyData().GetCurrentPartyList();
        // The loop is bounded by the party size, so warPods and heroCards must each hold at least
        // that many entries.
        for (int i = 0; i < partyList.Count; i++) {
            Debug.Log(BattleTeamManager.Instance.warPods[i].name);
            if (BattleTeamManager.Instance.warPods[i].name != "DummyPod") {
                heroCards[i].SetCharacterData(BattleTeamManager.Instance.warPods[i].combatData);
                heroCards[i].SetOwnership(true);
                heroCards[i].SetCardDisplay(false);
                BattleTeamManager.Instance.warPods[i].GetComponent<WarPod>().SetHeroCard( heroCards[i] );
            }
        }

        for (int i = 0; i < partyList.Count; i++) {
            if (BattleTeamManager.Instance.warPods[i].name != "DummyPod") {
                // Only the first member that is not DummyPod is shown, and break ends the search
                // there.
                Instance.ShowHeroCard(i);
                break;
            }
        }
    }

    public void ShowHeroCard( int index ) {
        // Any index outside the list hides every card.
        for (int i = 0; i < heroCards.Count; i++) {
            if (i == index) {
                heroCards[i].gameObject.SetActive(true);
            } else {
                heroCards[i].gameObject.SetActive(false);
            }
        }
    }
}
