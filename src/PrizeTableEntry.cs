/*
 * Fills one prize table row from a PrizeData record. It picks a localized rank label by rank
 * number and adds a first-place caption for rank 1 only. It puts the medal icon in both icon
 * slots, writes each reward amount with an x prefix, and activates the row.
 */
using Google2u;
using UnityEngine;
using UnityEngine.UI;

public class PrizeTableEntry : MonoBehaviour
{
    [SerializeField]
    private Text rankLabel;
    
    [SerializeField]
    private Text firstPlaceLabel;
    
    [SerializeField]
    private Image rankMedalIcon;
    
    [SerializeField]
    private Image prizeMedalIcon;


    [SerializeField]
    private Text hexCoinQuantityLabel;
    
    [SerializeField]
    private Text hexCrystalQuantityLabel;
    
    [SerializeField]
    private Text medalQuantityLabel;

    public void RenderEntry(PrizeData prize)
    {
        // Starts at Rank01, so a rank outside 1 to 7 logs a warning and still shows the rank 1
        // label.
        UIDB.rowIds uidbRowID = UIDB.rowIds.Rank01;
        switch(prize.rankDescription)
        {
            case 1: uidbRowID = UIDB.rowIds.Rank01; break;
            case 2: uidbRowID = UIDB.rowIds.Rank02; break;
            case 3: uidbRowID = UIDB.rowIds.Rank03; break;
            case 4: uidbRowID = UIDB.rowIds.Rank04; break;
            case 5: uidbRowID = UIDB.rowIds.Rank05; break;
            case 6: uidbRowID = UIDB.rowIds.Rank06; break;
            case 7: uidbRowID = UIDB.rowIds.Rank07; break;
            default: Debug.Log("<color=yellow>UNDEFINED RANK</color>"); break;
        } 

        rankLabel.text =  UIDB.Instance.GetRow(uidbRowID).GetStringDataByIndex(GameManager.language).ToUpper();

        if(prize.rankDescription == 1)
        {
            firstPlaceLabel.text =  UIDB.Instance.GetRow(UIDB.rowIds.FirstPlace).GetStringDataByIndex(GameManager.language).ToUpper();
        }
        else
        {
            firstPlaceLabel.text =  string.Empty;
        }

        rankMedalIcon.sprite = LootDataUtility.Instance.GetMedalIcon();
        // Both icons share the single medal sprite fetched on the line above.
        prizeMedalIcon.sprite = rankMedalIcon.sprite;
        // Quantities render by string concatenation, so a hexCoin of 250 shows as x250.
        hexCoinQuantityLabel.text = "x" + prize.hexCoin;
        hexCrystalQuantityLabel.text = "x" + prize.hexCrystal;
        medalQuantityLabel.text = "x" + prize.medal;

        this.gameObject.SetActive(true);
    }
}
