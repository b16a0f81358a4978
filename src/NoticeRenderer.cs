/*
 * Shows a notice bubble for an item gained or lost, with the item's sprite and a signed quantity
 * label. The positive or negative bubble is chosen by isPositive, and a notice sound plays as it
 * appears.
 */
using UnityEngine;
using UnityEngine.UI;

public class NoticeRenderer : MonoBehaviour {
    public GameObject positiveBubble;
    public GameObject negativeBubble;

    public Text noticeLabel;
    public Image image;

    string noticeSound = "event:/Dialog/Notice";

    public void Render(bool isPositive, Sprite itemGraphic, int quantity, string itemName) {

        positiveBubble.SetActive(isPositive);
        negativeBubble.SetActive(!isPositive);

        image.sprite = itemGraphic;

        if (isPositive) {
            // The sign comes from isPositive, not from quantity: (true, 3, "Apple") gives "+3
            // Apple" and (false, 3, "Apple") gives "-3 Apple".
            noticeLabel.text = string.Format("+{0} {1}", quantity, itemName);
        }
        else {
            noticeLabel.text = string.Format("-{0} {1}", quantity, itemName);
        }

        gameObject.SetActive(true);

        AudioManager.Instance.Play(noticeSound);
    }
}
