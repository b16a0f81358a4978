/*
 * Resets the demo's saved player, party, character, tech and loot data to a starting state, then
 * reloads the game through the intro transition.
 */
using UnityEngine;
using UnityEngine.UI;
using System;

public class DemoResetButton : ButtonBehaviour
{
    public Text outputLogLabel;

    public void ResetDemo()
    {
        // The button is disabled so the reset can't be started again while it runs.
        button.interactable = false;

        PlayerDataManager.Instance.SavePlayerProgress(0, false);
        PlayerDataManager.Instance.SavePlayerExp(0, true);
        PlayerDataManager.Instance.SavePlayerLevel(1, true);

        PlayerDataManager.Instance.ResetTrigger();

        PartyData _party0Data = PartyDataManager.Instance.GetActivePartyData();
        // Only the middle party slot keeps a hero, named "Buddy"; the other two slots are emptied
        // before saving.
        _party0Data.party0[0] = string.Empty;
        _party0Data.party0[1] = "Buddy";
        _party0Data.party0[2] = string.Empty;
        PartyDataManager.Instance.SaveNewParty(_party0Data);

        CharacterDataManager.Instance.RecreateFromInitial();
        TechDataManager.Instance.EraseData();
        LootDataManager.Instance.EraseData();

        if (outputLogLabel)
            outputLogLabel.text += string.Format("[{0}] Demo Reset \n", DateTime.Now);

        Invoke("ReloadGame", 0.1f);
    }

    void ReloadGame()
    {
        TransitionManager.Instance.TransitionOut("Intro");
    }
}
