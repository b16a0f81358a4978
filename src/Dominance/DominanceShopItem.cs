/*
 * A shop slot component: it holds one bonus, its cost and a category derived from the bonus, and
 * shows the cost text, an icon and a selection glow. Select hands this item to the shop singleton.
 * Separately, each item listens to the shop's static OnSelectItem event while enabled, and turns
 * its glow on only when the event names it. InitializeItem has to run before the getters return
 * meaningful values. Purchase turns the glow off, makes the button non-interactable and shows a
 * dash in place of the cost.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Dominance
{
public class DominanceShopItem : MonoBehaviour
{
    
    private Bonus bonus;
    private ItemType _itemType;
    private int cost;

    // UI Elements
    [SerializeField]
    private Image icon;
    [SerializeField]
    private Text costLabel;
    [SerializeField]
    private GameObject glow;
    [SerializeField]
    private Button itemButton;


    [HideInInspector]
    public Bonus bonusItem { get { return bonus; } }

    [HideInInspector]
    public ItemType itemType { get { return _itemType; } }
    [HideInInspector]
    public int itemCost { get { return cost; } }

    private void OnEnable()
    {
        DominanceShop.OnSelectItem += OnSelectEvent;
    }
    private void OnDisable()
    {
        DominanceShop.OnSelectItem -= OnSelectEvent;
    }
    private void OnDestroy()
    {
        // OnDisable has already removed the handler by this point, and removing a handler that is
        // no longer attached to a C# event does nothing.
        DominanceShop.OnSelectItem -= OnSelectEvent;
    }

    public void InitializeItem(Bonus _bonus, int _cost)
    {
        bonus = _bonus;
        cost = _cost;
        costLabel.text = _cost.ToString();
        icon.sprite = DominanceShop.Instance.GetBonusIcon(_bonus);
        glow.SetActive(false);
        itemButton.interactable = true;
        
        // Only these four bonuses count as Offensive; for example HackAll gives Offensive, and any
        // other bonus gives Normal.
        if(bonus==Bonus.DecayAll||bonus==Bonus.HackAll||bonus==Bonus.PanicAll||bonus==Bonus.StunAll)
            _itemType = ItemType.Offensive;
        else
            _itemType = ItemType.Normal;
    }

    public void DisableHighlights()
    {
        glow.SetActive(false);
    }

    public void Purchase()
    {
        DisableHighlights();
        itemButton.interactable = false;
        costLabel.text = "-";
    }
    private void OnSelectEvent(DominanceShopItem item)
    {
        if(item != this)
        {
            glow.SetActive(false);
        }
        else
        {
            glow.SetActive(true);
        }
    }

    public void Select()
    {
        DominanceShop.Instance.ReportSelectItem(this);
    }

}
}
