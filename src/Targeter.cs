/*
 * Keeps the player's chosen enemy and shows a level-labelled cursor on it. SetTarget toggles the
 * selection, and enemy-destroyed and end-of-turn events clear it through DeactivateCursor;
 * GetTarget exposes the choice to other code.
 */
using PathologicalGames;
using UnityEngine;
using UnityEngine.UI;


public class Targeter : MonoBehaviour
{
    private static Targeter _instance;
    public static Targeter Instance { get { return _instance; } }

    [SerializeField]
    private Transform targetCursor;
    [SerializeField]
    private Text levelLabel;
    [SerializeField]
    private Animator anim;

    private TileCharacter currentTarget;

    private void Awake()
    {
        if (_instance == null) { _instance = this; }
        if (_instance != this) { Destroy(this.gameObject); }
    }

    private void OnEnable()
    {
        SpawnManager.OnEnemyDestroyed += OnEnemyDestroyed;
        CombatManager.OnEndTurn += DeactivateCursor;
    }

    private void OnDisable()
    {
        SpawnManager.OnEnemyDestroyed -= OnEnemyDestroyed;
        CombatManager.OnEndTurn -= DeactivateCursor;
    }

    private void OnDestroy()
    {
        SpawnManager.OnEnemyDestroyed -= OnEnemyDestroyed;
        CombatManager.OnEndTurn -= DeactivateCursor;
    }

    public void SetTarget(TileCharacter selectedTarget)
    {
        // Selection works only while an attack is ready or a dialog is open. Tapping the current
        // target again clears it.
        if (PlayerController.Instance.isActiveAndReady || DialogMenu.Instance.dialogState == DialogState.Active)
        {
            if (currentTarget == selectedTarget)
            {
                DeactivateCursor();
            }
            else
            {
                currentTarget = selectedTarget;
                targetCursor.gameObject.SetActive(true);
                // Parenting keeps the cursor on the target as it moves; the cursor is then pushed
                // down by the target's healthBarOffset.
                targetCursor.SetParent(currentTarget.center);
                targetCursor.position = currentTarget.center.position;
                targetCursor.Translate(0f, currentTarget.healthBarOffset * -1f, 0f);
                levelLabel.text = string.Format("LV {0}", currentTarget.GetCharacterLevel());
                // Layer -1 and time 0 restart the animation from the beginning even if it is
                // already playing.
                anim.Play("ShowTargetCursor",-1, 0f);
                AudioManager.Instance.Play("event:/Combat/SetTarget");
                PlayerActionTracker.Instance.ReportAction(PlayerAction.OnTargetEnemy);
            }
        }
    }

    public TileCharacter GetTarget()
    {
        return currentTarget;
    }

    void OnEnemyDestroyed(GameObject enemy)
    {
        // Ignores which enemy was destroyed and clears the cursor only once the current target's
        // root is inactive.
        if (currentTarget != null && currentTarget.root.gameObject.activeSelf == false)
        {
            DeactivateCursor();
        }
    }
    public void DeactivateCursor()
    {
        // The active check makes repeated calls harmless, so the unset sound plays once.
        // Reparenting back to this object stops the cursor from following a removed target.
        if (targetCursor.gameObject.activeSelf)
        {
            currentTarget = null;
            targetCursor.SetParent(transform);
            targetCursor.gameObject.SetActive(false);
            AudioManager.Instance.Play("event:/Combat/UnsetTarget");
        }
    }
}
