/*
 * Displays one loot type's name, icon and owned quantity, hiding itself when the player owns none.
 * Initialize sets the fixed name and icon once. Refresh re-reads the quantity and updates only the
 * amount label and visibility.
 */
using UnityEngine;
using UnityEngine.UI;

public class LootBlock : MonoBehaviour
{
    private Loot lootType;

    public Text nameLabel;
    public Image lootIcon;
    public Text amountLabel;

    public void Initialize(Loot _loot)
    {
        lootType = _loot;

        nameLabel.text = LootDataUtility.Instance.GetLootDisplayName(lootType).ToUpper();
        lootIcon.sprite = LootDataUtility.Instance.GetIcon(lootType);

        int quantity = SetQuantity();
        SetVisibility(quantity);
    }

    public void Refresh()
    {
        int quantity = SetQuantity();
        SetVisibility(quantity);
    }

    private int SetQuantity()
    {
        int quantity = LootDataManager.Instance.GetLootQuantity(lootType);
        amountLabel.text = string.Format("x{0}", quantity);
        return quantity;
    }

    private void SetVisibility(int _lootQuantity)
    {
        // A quantity of zero or less deactivates the block, and a positive quantity reactivates
        // it.
        if (_lootQuantity > 0)
        {
            gameObject.SetActive(true);
        }
        else if (gameObject.activeSelf)
        {
            gameObject.SetActive(false);
        }
    }
}
