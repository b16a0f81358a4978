/*
 * Fills one leaderboard row from a PlayFab entry with the name, score and localized rank. It tints
 * the row when the entry belongs to the current player, then activates the row.
 */
using Google2u;
using PlayFab.ClientModels;
using UnityEngine;
using UnityEngine.UI;

public class LeaderboardEntry : MonoBehaviour
{
    [SerializeField]
    private Text rankLabel;
    
    [SerializeField]
    private Text nameLabel;
    
    [SerializeField]
    private Text scoreLabel;

    [SerializeField]
    private Image backgroundImage;

    public Color neutralColor;
    public Color playerColor;

    public void RenderEntry(PlayerLeaderboardEntry e)
    {
        nameLabel.text = e.DisplayName;
        scoreLabel.text =  e.StatValue.ToString();

        // PlayFab positions are zero-based, so Position 0 is shown as rank 1.
        rankLabel.text = string.Format("{0} {1}", UIDB.Instance.GetRow(UIDB.rowIds.Rank).GetStringDataByIndex(GameManager.language).ToUpper(), (e.Position+1).ToString());

        if (e.Profile.PlayerId == PlayFabManager.Instance.playerID)
        {
            backgroundImage.color = playerColor;
        }
        else
        {
            backgroundImage.color = neutralColor;
        }

        this.gameObject.SetActive(true);
    }
}
