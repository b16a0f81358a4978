/*
 * Announces whose turn it is with a portrait, a color frame and a shout-out. One second later it
 * enables attacking for that character, unless the announcement is cancelled first. QuickEnable
 * skips the wait.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.U2D;
using UnityEngine.UI;

public class TurnAnnouncerManager : MonoBehaviour
{
    [SerializeField]
    Animator anim;
    [SerializeField]
    Image portraitImage, glowImage;
    [SerializeField]
    Text shoutOutLabel;
    [SerializeField]
    SpriteAtlas cardAtlas;

    [SerializeField]
    List<GameObject> colors;
    [SerializeField]
    List<Color> glowColors;

    CombatCharacter warPod;

    static TurnAnnouncerManager _instance;
    public static TurnAnnouncerManager Instance { get { return _instance; } }

    void Awake() {
        if (_instance == null) {
            _instance = this;
        }

        if (_instance != this) {
            Destroy(this.gameObject);
        }
    }

    public void AnnounceTurn(CombatCharacter _warPod) {
        warPod = _warPod;

        // The portrait sprite is looked up in the atlas by the combat data's name.
        portraitImage.sprite = cardAtlas.GetSprite( warPod.combatData.name );

        for (int i = 0; i < colors.Count; i++) {
            if ( colors[i] ) {
                // The color list is indexed by the colorType enum value, and null entries are
                // skipped.
                if (i == (int)warPod.combatData.colorType) {
                    colors[i].SetActive(true);
                } else {
                    colors[i].SetActive(false);
                }
            }
        }

        shoutOutLabel.text = warPod.combatData.GetShoutOut();
        anim.Play("AnnounceTurn");
        // The call is delayed by name through Invoke, and the stored warPod field carries the
        // character to it.
        Invoke("EnableAttack", 1);
    }

    public void CancelTurnAnnouncement() {
        anim.Play("Hidden");
        CancelInvoke("EnableAttack");
    }

    void EnableAttack() {
        PlayerController.Instance.EnableAttack(warPod);
    }

    public void QuickEnable() {
        anim.Play("Hidden");
        // Cancelling the pending call first keeps attacking from being enabled twice in one turn.
        CancelInvoke("EnableAttack");
        EnableAttack();
    }
}
