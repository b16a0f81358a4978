/*
 * Drives the super-ability meters for up to three team members, using the same indices as
 * BattleTeamManager.Instance.warPods. InitializeSuperManager shows one slot per member and loads
 * the icons. UpdateSuperRenderer then redraws a slot from its energy and reports a full charge.
 * Update pulses the glow images, and UseSuper and the hack methods act on a slot by index.
 */
using UnityEngine;
using UnityEngine.UI;

public class CharacterSuperManager : MonoBehaviour
{
    static CharacterSuperManager _instance;
    public static CharacterSuperManager Instance { get { return _instance; } }

    public GameObject[] superRoots;
    public Image[] hacks;
    public Image[] icons;
    public Image[] iconGlows;
    public Image[] fills;
    public GameObject[] gainGlows;
    public GameObject superBlock;

    float glowTime;
    Color glowColor = Color.white;

    void Awake() {
        if (_instance == null) {
            _instance = this;
        }

        if (_instance != this) {
            Destroy(this.gameObject);
        }
    }

    public void InitializeSuperManager() {
        // The arrays are expected to hold three entries. Every slot is hidden first, then one is
        // shown for each team member.
        for (int i = 0; i < 3; i++) {
            superRoots[i].SetActive(false);
        }

        for (int i = 0; i < BattleTeamManager.Instance.warPods.Count; i++) {
            superRoots[i].SetActive(true);
        }

        for (int i = 0; i < 3; i++) {
            iconGlows[i].gameObject.SetActive(false);
        }

        for (int i = 0; i < BattleTeamManager.Instance.warPods.Count; i++) {
            // A pod named DummyPod keeps its slot visible but gets no icon.
            if (BattleTeamManager.Instance.warPods[i].name == "DummyPod") continue;

            Sprite superIcon = BattleTeamManager.Instance.warPods[i].combatData.GetSuperIcon();
            icons[i].sprite = superIcon;
            iconGlows[i].sprite = superIcon;
        }

        for (int i = 0; i < 3; i++) {
            fills[i].fillAmount = 1f;
        }
    }

    public void UpdateSuperRenderer(float energyAmount, CombatCharacter warPod) {
        int index = BattleTeamManager.Instance.warPods.IndexOf(warPod);
        // The fill runs opposite to the energy. With a limit of 100 and 25 energy, fillAmount is
        // 0.75, and a full charge gives 0.
        fills[index].fillAmount = 1f - (energyAmount / GameSettings.globalSuperEnergyLimit);
        gainGlows[index].SetActive(true);
        // Every call at or above the limit shows the icon glow and reports OnSuperCharged again.
        if (energyAmount >= GameSettings.globalSuperEnergyLimit) {
            iconGlows[index].gameObject.SetActive(true);
            PlayerActionTracker.Instance.ReportAction(PlayerAction.OnSuperCharged);
        } else {
            iconGlows[index].gameObject.SetActive(false);
        }
    }

    void Update() {
        // A fill of 0 means a slot is fully charged. The pulse runs only while at least one of the
        // three slots is at that value.
        if (fills[0].fillAmount == 0f || fills[1].fillAmount == 0f || fills[2].fillAmount == 0f) {
            // The phase advances 5 radians per second and wraps near 2π, so one pulse lasts about
            // 1.26 s. The alpha swings from 0 to 20/255.
            glowTime = (glowTime + (Time.deltaTime * 5f)) % 6.28f;
            glowColor.a = ((Mathf.Sin(glowTime) + 1f) * 10f) / 255f;

            for (int i = 0; i < iconGlows.Length; i++) {
                iconGlows[i].color = glowColor;
            }
        }
    }

    public void ToggleSuperBlock(bool isActive) {
        superBlock.SetActive(isActive);
    }

    public void UseSuper(int warPodID) {
        PlayerActionTracker.Instance.ReportAction(PlayerAction.OnSuperUsed);
        BattleTeamManager.Instance.warPods[warPodID].SuperAttack();
    }

    public void SetHack(int warPodID) {
        hacks[warPodID].enabled = true;
    }

    public void RemoveHack(int warPodID) {
        hacks[warPodID].enabled = false;
    }
}
