/*
 * A pooled pop-up that shows a coin amount with the ShowDamage animation. OnEnable restarts its
 * lifetime, and Update despawns it to the Effects pool once that time runs out.
 */
using UnityEngine;
using UnityEngine.UI;
using PathologicalGames;

public class CoinRenderer : MonoBehaviour
{
    public Text coinLabel;
    public Animator anim;

    public float lifeDuration;
    private float lifeTime;

    void OnEnable() {
        lifeTime = lifeDuration;
    }

    void Update() {
        if (lifeTime > 0) {
            lifeTime -= Time.deltaTime;
        }
        else {
            PoolManager.Pools["Effects"].Despawn(this.transform);
        }

    }

    public void SetupCoinRenderer(int _amount) {
        coinLabel.text = _amount.ToString();
        anim.Play("ShowDamage");
    }
}
