/*
 * Keeps a running damage total for the current turn on a counter. The counter appears on the first
 * hit, animates on each later hit, and is reported and dismissed at turn end.
 */
using UnityEngine;
using UnityEngine.UI;

public class TotalDamageManager : MonoBehaviour
{
    public GameObject root;
    public Tweener bounceTween;
    public Tweener shineTween;
    public Tweener exitTween;
    public Text damageLabel;
    private int totalDamage;
    private int averageTotalDamage;
    private static TotalDamageManager _instance;
    public static TotalDamageManager Instance { get { return _instance; } }

    private void Awake()
    {
        if (_instance == null)
        {
            _instance = this;
        }

        if (_instance != this)
        {
            Destroy(this.gameObject);
        }
    }

    private void OnEnable()
    {
        CombatManager.OnEndTurn += DismissTotalDamageCounter;
    }

    private void OnDisable()
    {
        CombatManager.OnEndTurn -= DismissTotalDamageCounter;
    }

    void InitializeTotalDamageCounter()
    {
        totalDamage = 0;
        root.SetActive(true);
    }

    public void DismissTotalDamageCounter()
    {
        if (root.activeSelf)
        {
            // The total is reported before it is reset to zero.
            PlayerActionTracker.Instance.ReportAction(PlayerAction.OnReportTotalDamage, totalDamage.ToString());
            totalDamage = 0;
            exitTween.DoReverseTween();
        }
    }

    public void AddTotalDamage(int _damage)
    {
        if (!root.activeSelf)
        {
            InitializeTotalDamageCounter();
            shineTween.DoTween();
        }
        else
        {
            bounceTween.DoTween();
            shineTween.DoTween();
        }

        // The counter shows absolute damage, while the score moves opposite to the sign. Damage 5
        // adds 5 to the total and takes 5 from the score; damage -5 adds 5 to the total and adds 5
        // to the score.
        totalDamage += Mathf.Abs(_damage);
        damageLabel.text = totalDamage.ToString();
        CombatManager.Instance.AddScore(-_damage);
    }
}
