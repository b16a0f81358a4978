/*
 * Pooled health bar that hovers over a target. Setup sizes it, snaps it into place, fills the
 * meter and shows the max HP, but leaves it hidden until ToggleVisibility(true). After that, every
 * frame it follows the target at a vertical offset and copies its scale. UpdateHealthBar sets the
 * number and fills the meter by the share of max HP left.
 */
using UnityEngine;
using PathologicalGames;
using UnityEngine.UI;

public class EnemyHealthBar : MonoBehaviour
{
    public Text healthText;
    public Image healthMeter;
    public RectTransform rect;
    public CanvasGroup canvasGroup;

    Transform target;
    float offset;
    Vector3 targetPosition;

    public void SetupEnemyHealthBar(Transform _target, float _offset, float _width, int maxHp)
    {
        target = _target;
        offset = _offset;

        if(rect.gameObject.activeSelf)
        {
            rect.sizeDelta = new Vector2(_width, rect.rect.height);
            transform.position = GetTargetPosition();
            healthMeter.fillAmount = 1f;
        }
        healthText.text = maxHp.ToString();
        ToggleVisibility(false);
    }

    public void ToggleVisibility(bool isVisible)
    {
        if (isVisible)
            canvasGroup.alpha = 1f;
        else
            canvasGroup.alpha = 0f;
    }

    public void UpdateHealthBar(int hp, int maxHp)
    {
        healthText.text = hp.ToString();
        healthMeter.fillAmount = (float)hp / maxHp;
    }

    private Vector3 GetTargetPosition()
    {
        targetPosition = target.position;
        // A negative offset puts the bar below the target; for example, -0.45 places it 0.45 units
        // under it.
        targetPosition.y += offset;
        return targetPosition;
    }

    void Update()
    {
        transform.position = GetTargetPosition();
        transform.localScale = target.localScale;
    }
}
