/*
 * Turns pointer and touch input into aiming and firing for the one pod whose turn it is.
 * EnableAttack stores the pod, shows the cursor and starts the aim line. PlayerCursor's
 * pointer-down then calls SetEngaged(true), LateUpdate rotates the pod's attachment toward the
 * input each frame, and Update fires when the first touch ends. Fire raises OnFire, tells the pod
 * to attack and runs DisableAttack, which clears the pod and stops the line, cursor and panic
 * jitter. A PANIC status adds a random offset to the aim point while engaged.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class PlayerController : MonoBehaviour
{
    public delegate void FireEvent(CombatCharacter _warPod);
    public static event FireEvent OnFire;
    [HideInInspector]
    public bool isActiveAndReady;

    [SerializeField]
    PlayerCursor playerCursor;
    [SerializeField]
    GameObject playerCursorCanvas;
    public LineDotEmitter lineDotEmitter;
    public GameObject panicModePanel;
    public CombatCharacter warPod;

    public float angleLimit = 70;
    public float rotationSpeed = 20f;
    private Vector3 inputPos;
    private bool isOutOfBounds;
    public bool isEngaged;

    /// <summary>
    /// Bonus state kept across turns, reset only in Awake and changed through the two setter
    /// methods; RicochetShot adds extraBounces to its bounce cap.
    /// </summary>
    private int _extraBounces;
    private float _energyMultiplier = 1f;
    private LineMode lineMode = LineMode.Ricochet;
    public int extraBounces { get { return _extraBounces; } }
    public float energyMultiplier { get { return _energyMultiplier; } }

    private Vector2 panicOffset = Vector2.zero;

    private static PlayerController _instance;
    public static PlayerController Instance
    {
        get { return _instance; }
    }
    private void Awake()
    {
        if (_instance == null) { _instance = this; }
        if (_instance != this) { Destroy(this.gameObject); }
        ResetAttackBonuses();
    }

    private void OnDestroy()
    {
        PlayerActionTracker.OnPlayerAction -= OnPlayerEvent;
    }

    void ResetAttackBonuses()
    {
        print("Resetting Attack bonuses");
        _extraBounces = 0;
        _energyMultiplier = 1f;
    }
    public void EnableAttack(CombatCharacter _warPod)
    {
        isActiveAndReady = true;
        // Paired with the unsubscribe in DisableAttack and OnDestroy, so pause events reach this
        // controller only while an attack is enabled.
        PlayerActionTracker.OnPlayerAction += OnPlayerEvent;
        playerCursor.EnableCursor(_warPod.combatData.colorType);
        playerCursorCanvas.SetActive(true);
        warPod = _warPod;
        CombatManager.Instance.SetLastActiveWarPod(warPod);
        SetEngaged(false);

        // Players at or below the handicap progress get the Ricochet line mode; anyone past it
        // gets Long.
        if (PlayerDataManager.Instance.GetPlayerProgress() <= GameSettings.maxProgressRicochetHandicap)
        {
            lineMode = LineMode.Ricochet;
        }
        else
        {
            lineMode = LineMode.Long;
        }
        lineDotEmitter.StartLineDotEmitter(warPod.root, warPod.combatData.colorType, false, lineMode);
    }

    public void DisableAttack()
    {
        isActiveAndReady = false;
        PlayerActionTracker.OnPlayerAction -= OnPlayerEvent;
        playerCursor.DisableCursor();
        playerCursorCanvas.SetActive(false);
        warPod = null;
        lineDotEmitter.StopLineDotEmitter();
        StopPanicMode();
        StopAllCoroutines();
    }

    /// <summary>
    /// Acts only in the scene named "Game". Pausing hides the cursor, and unpausing restores it in
    /// the pod's colour only if a pod is still waiting to fire.
    /// </summary>
    void OnPlayerEvent(PlayerAction action, params string[] param)
    {
        if (UnityEngine.SceneManagement.SceneManager.GetActiveScene().name == "Game")
        {
            if (action == PlayerAction.OnPauseGame)
            {
                if (playerCursor)
                {
                    playerCursor.DisableCursor();
                }
            }
            if (action == PlayerAction.OnUnPauseGame)
            {
                if (playerCursor && warPod)
                {
                    playerCursor.EnableCursor(warPod.combatData.colorType);
                }
            }
        }
    }

    private void Update()
    {
        // Time.timeScale must be exactly 1, so any pause or slow motion stops aiming and firing;
        // Update and LateUpdate both also need a pod assigned.
        if (warPod != null && Time.timeScale == 1f)
        {
            FireController();
        }
    }

    private void LateUpdate()
    {
        if (warPod != null && Time.timeScale == 1f)
        {
            AimController();
        }
    }

    /// <summary>
    /// Engaging requires warPod to be set, because it restarts the line from the pod's root and
    /// checks the pod for panic.
    /// </summary>
    public void SetEngaged(bool state)
    {
        isEngaged = state;
        if (state == true)
        {
            lineDotEmitter.StartLineDotEmitter(warPod.root, warPod.combatData.colorType, true, lineMode);
            CheckPanicMode();
        }
        else
        {
            playerCursor.ResetCursorPosition();
        }
    }

    void AimController()
    {
        // While a dialog is active in one of these four interaction modes, aiming is frozen.
        if (DialogMenu.Instance.dialogState == DialogState.Active)
        {
            if (DialogMenu.Instance.interactionMode == DialogInteractionMode.Clear || DialogMenu.Instance.interactionMode == DialogInteractionMode.Dimmed || DialogMenu.Instance.interactionMode == DialogInteractionMode.MaskScreen || DialogMenu.Instance.interactionMode == DialogInteractionMode.MaskSpot)
            {
                return;
            }
        }
        if (isEngaged)
        {

            // The camera parent's z, negated, is used as the distance from the camera for the
            // screen-to-world conversion.
            inputPos = Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, Camera.main.transform.parent.position.z * -1f));
            inputPos.x += panicOffset.x;
            inputPos.y += panicOffset.y;
            Vector3 dirInput = inputPos - warPod.attachmentRoot.position;
            dirInput.Normalize();
            // Subtracting 90 makes 0 mean straight up. Input directly to the right gives -90,
            // which is later clamped to -angleLimit (-70 by default); input straight below gives
            // -180 and disengages.
            float angle = Mathf.Atan2(dirInput.y, dirInput.x) * Mathf.Rad2Deg - 90f;

            // Aiming below the pod's horizontal gives an angle under -90. That disengages, marks
            // the aim out of bounds and hides the line, so a release there does not fire.
            if (angle < -90f || angle > 90f)
            {
                SetEngaged(false);
                isOutOfBounds = true;
                lineDotEmitter.StopLineDotEmitter();
                return;
            }
            else if (angle < -angleLimit || angle > angleLimit)
            {
                // Past angleLimit but not out of bounds, the aim is clamped below and the line is
                // started again, so it shows after an earlier out-of-bounds stop.
                isOutOfBounds = false;
                lineDotEmitter.StartLineDotEmitter(warPod.root, warPod.combatData.colorType, true, lineMode);
            }
            else
            {
                isOutOfBounds = false;
            }
            angle = Mathf.Clamp(angle, -angleLimit, angleLimit);
            // Lerp eases the rotation: at rotationSpeed 20 and 60 frames per second, each frame
            // closes about a third of the gap. The result goes to the emitter and is copied to the
            // pod's attachment, so both point the same way.
            lineDotEmitter.transform.rotation = Quaternion.Lerp(warPod.attachmentRoot.rotation, Quaternion.Euler(0f, 0f, angle), Time.deltaTime * rotationSpeed);
            warPod.attachmentRoot.rotation = lineDotEmitter.transform.rotation;
        }
    }

    void FireController()
    {
        // Firing listens only to touches: releasing the first touch fires when engaged and in
        // bounds.
        if (Input.touchCount > 0)
        {
            if (Input.GetTouch(0).phase == TouchPhase.Ended)
            {
                if (isEngaged && !isOutOfBounds)
                {
                    Fire();
                    SetEngaged(false);
                }
            }
        }
    }


    void Fire()
    {
        // Listeners get the pod before it attacks and before warPod is cleared.
        if (OnFire != null)
        {
            OnFire(warPod);
        }
        warPod.Attack();
        warPod = null;
        StopAllCoroutines();
        lineDotEmitter.StopLineDotEmitter();
        DisableAttack();
        StopPanicMode();
    }

    void CheckPanicMode()
    {
        if (warPod.HasStatusEffect(StatusEffect.PANIC))
        {
            // Stopping all coroutines first ensures only one PanicRoutine runs at a time.
            panicModePanel.SetActive(true);
            StopAllCoroutines();
            StartCoroutine(PanicRoutine());
        }
        else
        {
            StopPanicMode();
        }
    }

    /// <summary>
    /// Every 0.1 seconds picks a new offset of up to 2 world units on each axis, which
    /// AimController adds to the input point.
    /// </summary>
    IEnumerator PanicRoutine()
    {
        while (true)
        {
            yield return new WaitForSeconds(.1f);
            panicOffset.x = Random.Range(-2f, 2f);
            panicOffset.y = Random.Range(-2f, 2f);
        }
    }

    void StopPanicMode()
    {
        StopAllCoroutines();
        panicModePanel.SetActive(false);
        // Zeroing the offset matters because AimController keeps adding it even after the
        // coroutine stops.
        panicOffset = Vector2.zero;
    }

    public void SetExtraBounces(int bounceCount)
    {
        _extraBounces = bounceCount;
    }

    public void SetEnergyMultiplier(float multiplier)
    {
        _energyMultiplier = multiplier;
    }
}
