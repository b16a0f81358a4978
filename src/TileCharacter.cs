/*
 * Shared base for enemy and block tiles. InitializeStats picks a stat row by level, clones it into
 * combat data, spawns a pooled health bar and sets the tile sprite by color, then plays the
 * spawn-in animation; SpawnedIn shows the bar. The tile resets its per-turn hit count at each end
 * of turn, reports its destruction by block type on despawn, and becomes the target when clicked.
 */
using UnityEngine;
using PathologicalGames;
using System;

public class TileCharacter : CombatCharacter
{
    [HeaderAttribute("Health Bar Settings")]
    protected EnemyHealthBar enemyHealthBar;

    [SerializeField]
    UnityEngine.U2D.SpriteAtlas tileAtlas;
    [SerializeField]
    SpriteRenderer tile;
    [SerializeField]
    SpriteRenderer flashTile;
    [SerializeField]
    protected CharacterStats characterStats;
    public int healthVariance;
    public string spawnInSound = string.Empty;
    public float healthBarWidth = 1f;
    public float healthBarOffset = -0.45f;

    public virtual void OnEnable()
    {
        // Subscribing on enable and unsubscribing on disable keeps pooled, inactive tiles from
        // reacting to turn ends.
        CombatManager.OnEndTurn += ClearDamageScaling;
    }

    public virtual void OnDisable()
    {
       CombatManager.OnEndTurn -= ClearDamageScaling;
    }

    public override void InitializeStats(Character _warPodData, int _level)
    {
        int level = _level;
        // Levels past the end of the list use the last row: with five rows, level 7 becomes 5 and
        // reads row index 4.
        if(_level-1 >= characterStats.statList.Count)
        {
            level = characterStats.statList.Count;
        }
        characterData = characterStats.statList[level-1];
        characterData.level = level;
        combatData = characterData.CloneCharacter();
        SetupHealthBar();
        SetupTiles();

        if(spawnInSound != string.Empty)
            AudioManager.Instance.Play(spawnInSound);   

        anim.Play("SpawnIn");  
    }

    public void SpawnedIn()
    {       
        enemyHealthBar.ToggleVisibility(true);
    }

    private void SetupHealthBar()
    {
        Transform enemyHealthBarTransform = PoolManager.Pools["Effects"].Spawn("EnemyHealthBar");
        enemyHealthBar = enemyHealthBarTransform.GetComponent<EnemyHealthBar>();
        enemyHealthBar.SetupEnemyHealthBar(center, healthBarOffset, healthBarWidth, characterData.hp);
    }

    public override void UpdateHealthRenderer(int damageDelta)
    {
        if (enemyHealthBar != null)
            enemyHealthBar.UpdateHealthBar(combatData.hp, characterData.hp);
    }

    private void SetupTiles()
    {
        if (tileAtlas != null && tile != null)
        {
            // The sprite name joins the color type's name with StretchTile, and the flash tile
            // reuses the same sprite.
            tile.sprite = tileAtlas.GetSprite(characterData.colorType.ToString() + "StretchTile");
            flashTile.sprite = tile.sprite;
        }
    }

    private void ClearDamageScaling()
    {
        hitsReceived = 0;
    }

    public override void Despawn()
    {
        if(blockType == BlockType.ENEMY)
            PlayerActionTracker.Instance.ReportAction(PlayerAction.OnEnemyDestroyed);
        else if(blockType == BlockType.BLOCK)
            PlayerActionTracker.Instance.ReportAction(PlayerAction.OnBlockDestroyed);

        // The bar is returned to the pool and the reference cleared, so a reused tile spawns a
        // fresh bar and health updates skip the old one.
        if (enemyHealthBar)
        {
            PoolManager.Pools["Effects"].Despawn(enemyHealthBar.transform);
            enemyHealthBar = null;
        }
        base.Despawn();      
    }

    protected virtual void OnMouseUpAsButton()
    {
        // Clicks are ignored while the game is paused at time scale 0 or while the DominanceShop
        // is open.
        if (Time.timeScale != 0 && !Dominance.DominanceShop.Instance.isActive)
            Targeter.Instance.SetTarget(this);
    } 
}
