/*
 * Builds and runs the board for one level in a Unity scene. A singleton reads a grid of cell
 * transforms from the scene, loads the level's spawn data and fills per-type pools of inactive
 * objects before any wave starts. Waves, cascades, shuffles and respawns all draw objects from
 * those pools, place them through a shared occupancy array, and track them in lists of enemies,
 * generic blocks, special blocks and shifty blocks. Static events report spawns, destructions,
 * cleared lists and wave ends. Wave advancement ends in either a next-wave or boss announcement or
 * a victory screen.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Only one instance is kept. Start must run before any spawn call, because the pools, grid and
/// level data it sets up are read by every other method.
/// </summary>
public class SpawnManager : MonoBehaviour
{
    private static SpawnManager _instance;
    /// <summary>
    /// Returns null until the first instance's Awake has run.
    /// </summary>
    public static SpawnManager Instance { get { return _instance; } }

    public LevelData levelData;

    public Transform gridRoot;
    /// <summary>
    /// Indexed [row, column]; each entry is the scene transform whose position a spawned object is
    /// moved to.
    /// </summary>
    private Transform[,] grid;
    /// <summary>
    /// Parallel to grid. Each cell holds the transform covering it, or null when free; an object of
    /// size 2x2 fills four entries with the same reference.
    /// </summary>
    private Transform[,] cellOccupancy; 

    /// <summary>
    /// One list of prebuilt, initially inactive instances per spawn type, filled once in
    /// InitializePoolData.
    /// </summary>
    private Dictionary<SpawnType, List<Transform>> pool;
    /// <summary>
    /// Last index handed out per type; Spawn advances it cyclically.
    /// </summary>
    private Dictionary<SpawnType, int> poolIndexer;

    public delegate void EnemiesSpawned();
    public static event EnemiesSpawned OnEnemiesSpawned;
    public delegate void EnemyDestroyed(GameObject enemy);
    public static event EnemyDestroyed OnEnemyDestroyed;
    public delegate void EnemiesCleared();
    public static event EnemiesCleared OnEnemiesCleared;

    public delegate void BlockDestroyed(GameObject block);
    public static event BlockDestroyed OnBlockDestroyed;
    public delegate void BlocksCleared();
    public static event BlocksCleared OnBlocksCleared;

    public delegate void WaveEnd();
    public static event WaveEnd OnWaveEnded;

    private List<Transform> _enemyList = new List<Transform>();
    /// <summary>
    /// Builds a fresh list with one GetComponent call per enemy on every read, so callers should
    /// keep the result rather than read it in a loop.
    /// </summary>
    public List<CombatCharacter> enemyList
    {
        get
        {
            List<CombatCharacter> enemyList = new List<CombatCharacter>(0);
            for (int i = 0; i < _enemyList.Count; i++)
            {
                enemyList.Add(_enemyList[i].GetComponent<CombatCharacter>());
            }
            return enemyList;
        }
    }
    private List<Transform> blockList = new List<Transform>();
    private List<Transform> specialBlockList = new List<Transform>();
    private List<Transform> shiftyBlockList = new List<Transform>();
    private int finalWave;
    private int currentWave = 1;

    private WaitForSeconds cascadeInterval = new WaitForSeconds(0.1f);
    private WaitForSeconds spawnTileInterval = new WaitForSeconds(0.1f);
    private WaitForSeconds waitBeforeSpecialBlockSpawn = new WaitForSeconds(0.4f);
    private WaitForSeconds randomBlocksInterval = new WaitForSeconds(0.06f);
    private WaitForSeconds enemyShuffleDelay = new WaitForSeconds(0.5f);
    private WaitForSeconds enemyShuffleInterval = new WaitForSeconds(0.1f);
    private WaitForSeconds startRoundDelay = new WaitForSeconds(0.2f);
    private bool skipCascadeTurn;

    /// <summary>
    /// A later copy destroys its whole GameObject, not just this component, while the first
    /// instance stays registered.
    /// </summary>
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

    /// <summary>
    /// Order matters: pooling reads levelData, and InitializeGridArray must size grid before cells
    /// are cleared.
    /// </summary>
    private void Start()
    {
        InitializeGridArray();
        InitializeLevelData();
        InitializePoolData();
    }

    /// <summary>
    /// Row count comes from gridRoot's children and column count from the first row's children, so
    /// every row is expected to have at least that many cells.
    /// </summary>
    private void InitializeGridArray()
    {
        if (gridRoot)
        {
            int rowCount = gridRoot.transform.childCount;
            int colCount = gridRoot.transform.GetChild(0).transform.childCount;
            grid = new Transform[rowCount, colCount];

            for (int i = 0; i < rowCount; i++)
            {
                for (int j = 0; j < colCount; j++)
                {
                    grid[i, j] = gridRoot.GetChild(i).GetChild(j);
                }
            }
        }
        
        InitializeAllCells();

    }

    /// <summary>
    /// Level data is only loaded when a GameManager exists; finalWave is then taken from the last
    /// spawn entry, so entries are expected to be ordered by wave.
    /// </summary>
    private void InitializeLevelData()
    {
        if (GameManager.Instance)
        {
            if (GameManager.Instance.GetCurrentLevelData() != null)
            {
                levelData = GameManager.Instance.GetCurrentLevelData();
                Debug.Log("Using override Level : " + levelData.name);
            } else
            {
                levelData = Resources.Load("LevelData/TestLevel") as LevelData;
                Debug.LogWarning("No Level Data Loaded. Loading backup from LevelData/TestLevel");
            }

            finalWave = levelData.spawnDatas[levelData.spawnDatas.Count - 1].wave;
            
        }
    }


    /// <summary>
    /// Each spawn entry adds 80 instances. When a type appears in several entries, for example a
    /// red block in waves 1 and 2, the second entry finds the existing root by name and the list
    /// grows to 160.
    /// </summary>
    private void InitializePoolData()
    {
        pool = new Dictionary<SpawnType, List<Transform>>();
        poolIndexer = new Dictionary<SpawnType, int>();

        for (int i = 0; i < levelData.spawnDatas.Count; i++)
        {
            SpawnType type = levelData.spawnDatas[i].spawn;
            GameObject typeRoot;

            if (!pool.ContainsKey(type))
            {
                pool.Add(type, new List<Transform>());
                poolIndexer.Add(type, 0);

                typeRoot = new GameObject();
                typeRoot.transform.SetParent(transform);
                typeRoot.name = type.ToString();

            }
            else
            {
                typeRoot = transform.Find(type.ToString()).gameObject;
            }

            // Every instance loads the prefab again from Resources before instantiating it; the
            // path prefix depends on whether the entry is a block, special block or enemy.
            for (int j = 0; j < 80; j++)
            {
                string resourcePath = string.Empty;

                switch (levelData.spawnDatas[i].blockType)
                {
                    case BlockType.BLOCK:
                        resourcePath = string.Format("Blocks/{0}", levelData.spawnDatas[i].spawn.ToString());
                        break;
                    case BlockType.SPECIAL:
                        resourcePath = string.Format("Blocks/{0}", levelData.spawnDatas[i].spawn.ToString());
                        break;
                    case BlockType.ENEMY:
                        resourcePath = string.Format("Enemies/{0}", levelData.spawnDatas[i].spawn.ToString());
                        break;
                    default:
                        break;
                }
                Debug.Log("Loading " + resourcePath);
                GameObject obj = Resources.Load(resourcePath) as GameObject;
                GameObject go = Instantiate(obj);
                go.SetActive(false);
                go.transform.SetParent(typeRoot.transform);
                go.name = type.ToString();
                pool[type].Add(go.transform);

            }

        }

        // Special pools are built after the spawn-entry pools; Dictionary.Add throws on a repeated
        // key, so each special type may appear only once here and not in spawnDatas.
        for (int k = 0; k < levelData.specialBlockDatas.Length; k++)
        {
            CreateSpecialItemPool(levelData.specialBlockDatas[k].specialBlock, k);
        }

        // Only Endless levels get shifty blocks, matching the only caller of SpawnShiftyBlock.
        if (levelData.gamePlayType == GamePlayType.Endless)
        {
            CreateShiftyBlockPool();
        }
    }

    /// <summary>
    /// Creates a fixed pool of 20 for one special block type under its own named child root; _index
    /// selects the entry whose name forms the resource path.
    /// </summary>
    private void CreateSpecialItemPool(SpecialBlockType _specialBlock, int _index)
    {
        SpawnType type = ConvertSpecialTypeToSpawnType(_specialBlock);
        pool.Add(type, new List<Transform>());
        poolIndexer.Add(type, 0);

        GameObject typeRoot = new GameObject();
        typeRoot.transform.SetParent(transform);
        typeRoot.name = type.ToString();

        string resourcePath = string.Empty;
        resourcePath = string.Format("Blocks/{0}", levelData.specialBlockDatas[_index].specialBlock.ToString());
        Debug.Log("Loading " + resourcePath);
        GameObject obj = Resources.Load(resourcePath) as GameObject;

        for (int j = 0; j < 20; j++)
        {
            GameObject go = Instantiate(obj);
            go.SetActive(false);
            go.transform.SetParent(typeRoot.transform);
            go.name = type.ToString();
            pool[type].Add(go.transform);

        }

    }

    /// <summary>
    /// Same pattern as the special pools: 20 inactive shifty blocks under a child named after the
    /// type.
    /// </summary>
    private void CreateShiftyBlockPool()
    {
        SpawnType type = SpawnType.ShiftyBlock;
        pool.Add(type, new List<Transform>());
        poolIndexer.Add(type, 0);

        GameObject typeRoot = new GameObject();
        typeRoot.transform.SetParent(transform);
        typeRoot.name = type.ToString();

        string resourcePath = string.Empty;
        resourcePath = string.Format("Blocks/{0}", "ShiftyBlock");
        Debug.Log("Loading " + resourcePath);
        GameObject obj = Resources.Load(resourcePath) as GameObject;

        for (int j = 0; j < 20; j++)
        {
            GameObject go = Instantiate(obj);
            go.SetActive(false);
            go.transform.SetParent(typeRoot.transform);
            go.name = type.ToString();
            pool[type].Add(go.transform);

        }

    }

    /// <summary>
    /// Unknown special types log a warning and fall back to the health block type.
    /// </summary>
    private SpawnType ConvertSpecialTypeToSpawnType(SpecialBlockType s)
    {
        SpawnType c = SpawnType.HealthBlock;
        switch (s)
        {
            case SpecialBlockType.BoomBlock:
                c = SpawnType.BoomBlock;
                break;
            case SpecialBlockType.HealthBlock:
                c = SpawnType.HealthBlock;
                break;
            case SpecialBlockType.EnergyBlock:
                c = SpawnType.EnergyBlock;
                break;
            case SpecialBlockType.BeamBlock:
                c = SpawnType.BeamBlock;
                break;
            default:
                Debug.LogWarning("UNDEFINED");
                break;
        }

        return c;
    }


    /// <summary>
    /// Allocates a new array sized from grid and clears every cell; ClearLevel uses this to drop
    /// all occupancy at once.
    /// </summary>
    public void InitializeAllCells()
    {
        cellOccupancy = new Transform[grid.GetLength(0), grid.GetLength(1)];
        for (int i = 0; i < grid.GetLength(0); i++)
        {
            for (int j = 0; j < grid.GetLength(1); j++)
            {
                cellOccupancy[i, j] = null;
            }
        }
    }

    /// <summary>
    /// Marks a rectangle of gridSize cells with t, taking cellCoordinates as its top-left corner;
    /// there is no bounds or overlap check, so callers pass a cell already proven free. changeList
    /// is false for moves, where the object keeps its list membership and only its cells change.
    /// </summary>
    public void AddCellOccupant(Transform t, CellCoordinates cellCoordinates, GridSize gridSize, BlockType blockType, bool changeList)
    {

        for (int i = 0; i < gridSize.row; i++)
        {
            for (int j = 0; j < gridSize.col; j++)
            {
                cellOccupancy[cellCoordinates.row + i, cellCoordinates.col + j] = t;
            }
        }

        if (changeList)
        {
            if (blockType == BlockType.ENEMY)
            {
                _enemyList.Add(t);
            }
            else if (blockType == BlockType.BLOCK)
            {
                blockList.Add(t);
            } else if (blockType == BlockType.SPECIAL)
            {
                specialBlockList.Add(t);
            }
            else if (blockType == BlockType.SHIFTY)
            {
                shiftyBlockList.Add(t);
            }
        }

        // The object's own coordinates are updated here, so cascade and shuffle moves read their
        // new position back from the CombatObject.
        t.GetComponent<CombatObject>().coordinates = cellCoordinates;

    }

    /// <summary>
    /// Scans the whole grid rather than using coordinates, so every cell of a multi-cell object is
    /// cleared even when its stored coordinates are stale.
    /// </summary>
    public void RemoveCellOccupant(Transform t, BlockType blockType, bool changeList)
    {

        for (int i = 0; i < grid.GetLength(0); i++)
        {
            for (int j = 0; j < grid.GetLength(1); j++)
            {
                if (cellOccupancy[i, j] == t)
                {
                    cellOccupancy[i, j] = null;
                }
            }
        }

        if (changeList)
        {
            if (blockType == BlockType.ENEMY)
            {
                _enemyList.Remove(t);
            }
            else if (blockType == BlockType.BLOCK)
            {
                blockList.Remove(t);
            } else if (blockType == BlockType.SPECIAL)
            {
                specialBlockList.Remove(t);
            }
            else if (blockType == BlockType.SHIFTY)
            {
                shiftyBlockList.Remove(t);
            }
        }


    }

    /// <summary>
    /// Draws up to 20 random top-left cells, with rows chosen by block type: enemies 1..5, blocks
    /// and specials 0..7, everything else 0..5, and columns 0..6 in all cases, since the int
    /// Random.Range excludes its maximum. A draw fails when IsAreaFree rejects it, which includes
    /// any row above 5.
    /// </summary>
    public CellCoordinates GetRandomAvailableCell(GridSize gridSize, BlockType blockType, CellCoordinates? originalCell = null)
    {
        CellCoordinates coors;
        bool isAvailable = true;
        int count = 0;

        do
        {
            count++;
            isAvailable = true;

            switch (blockType)
            {
                case BlockType.ENEMY:
                    coors.row = UnityEngine.Random.Range(1, 6);
                    break;
                case BlockType.BLOCK:
                    coors.row = UnityEngine.Random.Range(0, 8);
                    break;
                case BlockType.SPECIAL:
                    coors.row = UnityEngine.Random.Range(0, 8);
                    break;
                default:
                    coors.row = UnityEngine.Random.Range(0, 6);
                    break;
            }
            coors.col = UnityEngine.Random.Range(0, 7);

            isAvailable = IsAreaFree(coors.row, coors.col, gridSize);

        } while (!isAvailable && count < 20);

        // When every draw fails, a caller that passed its current cell (the enemy shuffle) keeps
        // that cell instead of scanning.
        if (!isAvailable && originalCell != null)
        {
            coors = originalCell.Value;
        }
        else if (!isAvailable)
        {
            //no free cell found by chance: take the first free one in the rows drawn above
            for (int r = blockType == BlockType.ENEMY ? 1 : 0; r <= 5 && !isAvailable; r++)
            {
                for (int c = 0; c <= 6 && !isAvailable; c++)
                {
                    isAvailable = IsAreaFree(r, c, gridSize);
                    if (isAvailable)
                    {
                        coors.row = r;
                        coors.col = c;
                    }
                }
            }
        }

        return coors;
    }

    // True when a block of gridSize placed with its top-left at row, col stays inside rows 0..5 and
    // columns 0..6 and covers no occupied cell.
    private bool IsAreaFree(int row, int col, GridSize gridSize)
    {
        for (int i = 0; i < gridSize.row; i++)
        {
            for (int j = 0; j < gridSize.col; j++)
            {
                if (row + i > 5 || col + j > 6 || cellOccupancy[row + i, col + j] != null)
                {
                    return false;
                }
            }
        }
        return true;
    }

    public bool GetCellAvailability(int _row, int _col)
    {
        // Uses Unity's object-to-bool test, so a destroyed object in a cell also reads as free.
        if (cellOccupancy[_row, _col])
            return false;
        else
            return true;
    }

    /// <summary>
    /// Moves only one row down. Row 8 is treated as off the board, and an occupied cell below keeps
    /// the original cell, so a blocked object reports no movement rather than failing.
    /// </summary>
    public CellCoordinates GetAvailableCellBelow(CellCoordinates originalCell)
    {
        CellCoordinates coors;

        bool isAvailable = true;

        coors.col = originalCell.col;
        coors.row = originalCell.row + 1;

        if (coors.row == 8)
        {
            isAvailable = false;
        }
        else if (cellOccupancy[coors.row, coors.col] != null)
        {
            isAvailable = false;
        }

        if (!isAvailable)
        {
            coors = originalCell;
        }

        return coors;
    }

    /// <summary>
    /// Tries 20 random columns of row 0, then scans columns 0..6 left to right. It returns false
    /// with coordinates left at the last failed draw only when the whole top row is occupied.
    /// </summary>
    public bool GetAvailableCellAtTopRow(out CellCoordinates coordinates)
    {
        CellCoordinates coors;
        bool isAvailable = true;

        int count = 0;

        do
        {
            count++;
            isAvailable = true;

            coors.row = 0; //always top row
            coors.col = UnityEngine.Random.Range(0, 7);

            if (cellOccupancy[coors.row, coors.col] != null)
            {
                isAvailable = false;
                // continue in a do-while jumps to the loop condition, so the retry count is still
                // checked.
                continue;
            }
        } while (!isAvailable && count < 20);

        if (!isAvailable)
        {
            for (int i = 0; i < 7; i++)
            {
                if (GetCellAvailability(0, i))
                {
                    coors.row = 0;
                    coors.col = i;
                    isAvailable = true;
                    break;
                     
                }
            }
        }

        coordinates = coors;
        return isAvailable; 
    }


    public Vector3 GetCellPosition(CellCoordinates cellCoordinates)
    {
        return grid[cellCoordinates.row, cellCoordinates.col].position;
    }

    /// <summary>
    /// Clears occupancy before despawning. Iterating from the end keeps indices valid if a despawn
    /// removes its entry from the list, and the four lists are then replaced so nothing stays
    /// tracked.
    /// </summary>
    [ContextMenu("Clear Level")]
    public void ClearLevel()
    {
        InitializeAllCells();

        for (int i = _enemyList.Count - 1; i >= 0; i--)
        {
            _enemyList[i].GetComponent<Enemy>().Despawn();
        }

        for (int i = blockList.Count - 1; i >= 0; i--)
        {
            blockList[i].GetComponent<CombatCharacter>().Despawn();
        }

        for (int i = specialBlockList.Count - 1; i >= 0; i--)
        {
            specialBlockList[i].GetComponent<CombatCharacter>().Despawn();
        }

        for (int i = shiftyBlockList.Count - 1; i >= 0; i--)
        {
            shiftyBlockList[i].GetComponent<CombatCharacter>().Despawn();
        }

        _enemyList = new List<Transform>();
        blockList = new List<Transform>();
        specialBlockList = new List<Transform>();
        shiftyBlockList = new List<Transform>();
    }

    /// <summary>
    /// Advances the index before reading. On a pool of 80, the first call returns element 1 and
    /// element 0 is handed out 80th, after which the cycle repeats. An instance still in use is
    /// reactivated and returned once the index wraps back to it.
    /// </summary>
    public Transform Spawn(SpawnType obj, BlockType type)
    {
        poolIndexer[obj]++;
        poolIndexer[obj] %= pool[obj].Count;

        Transform t = pool[obj][poolIndexer[obj]].transform;
        
        t.gameObject.SetActive(true);
        return t;
    }

    public void ClearGenericBlocks()
    {
        for (int i = blockList.Count - 1; i >= 0; i--)
        {
            blockList[i].GetComponent<CombatCharacter>().FadeOut();
        }

        blockList = new List<Transform>();
    }

    /// <summary>
    /// Removes the object from the grid and its list before raising events, so the cleared checks
    /// see the count after removal; a handler of OnEnemiesCleared runs when the last enemy is gone.
    /// Only enemies and generic blocks raise events here.
    /// </summary>
    public void Despawn(GameObject obj, BlockType blockType)
    {
        RemoveCellOccupant(obj.transform, blockType, true);

        obj.SetActive(false);

        switch (blockType)
        {
            case BlockType.ENEMY:
                if(OnEnemyDestroyed != null)
                {
                    OnEnemyDestroyed(obj);
                }
                if(_enemyList.Count == 0)
                {
                    if(OnEnemiesCleared != null)
                    {
                        OnEnemiesCleared();
                    }
                }
                break;
            case BlockType.BLOCK:
                if(OnBlockDestroyed != null)
                {
                    OnBlockDestroyed(obj);
                }
                if (blockList.Count == 0)
                {
                    if (OnBlocksCleared != null)
                    {
                        OnBlocksCleared();
                    }
                }
                break;
            default:
                break;
        }

    }

    [ContextMenu("SpawnWave")]
    public void SpawnWave()
    {
        // Started by name so the routine can later be stopped by the same string.
        StartCoroutine("SpawnWaveRoutine");

    }

    IEnumerator SpawnWaveRoutine()
    {
        // Endless levels keep their board between waves; the other modes start each wave empty.
        // The one-frame yield lets despawned objects settle before new spawns.
        if (levelData.gamePlayType != GamePlayType.Endless)
        {
            ClearLevel();
        }
        yield return null;

        for (int i = 0; i < levelData.spawnDatas.Count; i++)
        {
            if (levelData.spawnDatas[i].wave == currentWave)
            {
                for (int j = 0; j < levelData.spawnDatas[i].quantity; j++)
                {
                    // Each spawn entry for the current wave places quantity objects, 0.1 seconds
                    // apart, at a level derived from the stars achieved.
                    SpawnToGrid(levelData.spawnDatas[i].spawn, levelData.spawnDatas[i].blockType, levelData.spawnDatas[i].Level(levelData.starsAchieved));

                    yield return spawnTileInterval;
                }
            }
        }

        yield return waitBeforeSpecialBlockSpawn;

        for (int i = 0; i < levelData.specialBlockDatas.Length; i++)
        {
            // The chance is a percentage: with 25, a roll in [0, 100) below 25 spawns the special
            // block about a quarter of the time. Each special entry rolls once per wave.
            if (UnityEngine.Random.Range(0f, 100f) < levelData.specialBlockDatas[i].specialBlockChances)
            {
                SpawnType specialType = ConvertSpecialTypeToSpawnType(levelData.specialBlockDatas[i].specialBlock);
                SpawnToGrid(specialType, BlockType.SPECIAL, levelData.specialBlockDatas[i].Level(levelData.starsAchieved) );
            }
        }

        if (OnEnemiesSpawned != null)
        {
            OnEnemiesSpawned();
        }

        StopCoroutine("SpawnWaveRoutine");
    }

    /// <summary>
    /// Takes a pooled object, asks it for its footprint, finds a free area for that footprint,
    /// moves it there and registers it. Stats come last because the level depends on game mode.
    /// </summary>
    private void SpawnToGrid(SpawnType objectToSpawn, BlockType blockType, int _level)
    {
        Transform newObj = Spawn(objectToSpawn, blockType);

        GridSize gridSize = newObj.GetComponent<CombatObject>().GetGridSize();
        CellCoordinates randomCellCoordinates = GetRandomAvailableCell(gridSize, blockType);
        Vector3 spawnPos = GetCellPosition(randomCellCoordinates);
        newObj.position = spawnPos;
        AddCellOccupant(newObj, randomCellCoordinates, newObj.GetComponent<CombatObject>().GetGridSize(), blockType, true);
        // The global balancing offset is added and the result floored at 1: level 2 with balancing
        // -3 gives -1, which becomes 1.
        int levelToSpawn = _level + GameConfig.Instance.levelBalancing;
        if (levelToSpawn <= 0)
        {
            levelToSpawn = 1;
        }

        switch (levelData.gamePlayType)
        {
            case GamePlayType.Random:
                newObj.GetComponent<TileCharacter>().InitializeStats(null, levelToSpawn); ;
                break;
            case GamePlayType.Cascade:
                newObj.GetComponent<TileCharacter>().InitializeStats(null, levelToSpawn);
                break;
            case GamePlayType.Endless:
                Debug.Log("Spawning Level " + CombatManager.Instance.totalRounds);
                // Endless ignores both the entry level and the floor and uses the round-based
                // formula instead.
                newObj.GetComponent<TileCharacter>().InitializeStats(null, GetEndlessEnemyLevel());
                break;
            default:
                newObj.GetComponent<TileCharacter>().InitializeStats(null, levelToSpawn);
                break;
        }
    }

    /// <summary>
    /// The player's level picks a multiple of the event's start level: below 5 gives 0, 5..9 gives
    /// one, up to 20 and above giving four. With player level 12, start level 3, round 4 and
    /// scaling 2, the result is 4*2 + 3*2 = 14.
    /// </summary>
    private int GetEndlessEnemyLevel()
    {
        int playerLevel = PlayerDataManager.Instance.GetPlayerLevel();
        int pl = 0;

        int diff = SpecialEventManager.Instance.eventData.enemyStartLevel;
        if (playerLevel < 5)
            pl = 0;
        else if (playerLevel < 10)
            pl = diff;
        else if (playerLevel < 15)
            pl = diff * 2;
        else if (playerLevel < 20)
            pl = diff * 3;
        else
            pl = diff * 4;

        return (CombatManager.Instance.totalRounds * SpecialEventManager.Instance.eventData.enemyLevelScaling) + (pl);
    }

    #region Respawn
    /// <summary>
    /// Random mode rebuilds its generic blocks before the next round. Cascade and Endless start the
    /// round directly, but only once the player has taken a turn this wave.
    /// </summary>
    public void RespawnBlocks()
    {
        switch (levelData.gamePlayType)
        {
            case GamePlayType.Random:
                StartCoroutine("RespawnRandomBlocksRoutine");
                break;
            case GamePlayType.Cascade:
                if (CombatManager.Instance.totalPlayerTurnsTakenThisWave > 0)
                {
                    CombatManager.Instance.StartNewRound();
                }
                break;
            case GamePlayType.Endless:
                if (CombatManager.Instance.totalPlayerTurnsTakenThisWave > 0)
                {
                    CombatManager.Instance.StartNewRound();
                }
                break;
            default:
                break;
        }
        
    }
    /// <summary>
    /// Old generic blocks fade out and the list is replaced before refilling, so only blocks
    /// spawned here are tracked afterwards. Each block entry of the current wave is respawned 0.06
    /// seconds apart, then the next round starts.
    /// </summary>
    private IEnumerator RespawnRandomBlocksRoutine()
    {
        for (int i = blockList.Count - 1; i >= 0; i--)
        {
            blockList[i].GetComponent<CombatCharacter>().FadeOut();
        }
        blockList = new List<Transform>();
        yield return null;


        for (int i = 0; i < levelData.spawnDatas.Count; i++)
        {
            if (levelData.spawnDatas[i].wave == currentWave)
            {
                if (levelData.spawnDatas[i].blockType == BlockType.BLOCK)
                {
                    for (int j = 0; j < levelData.spawnDatas[i].quantity; j++)
                    {

                        Transform newSpawn = Spawn(levelData.spawnDatas[i].spawn, levelData.spawnDatas[i].blockType);

                        GridSize gridSize = newSpawn.GetComponent<CombatObject>().GetGridSize();
                        CellCoordinates randomCellCoordinates = GetRandomAvailableCell(gridSize, levelData.spawnDatas[i].blockType);


                        Vector3 spawnPos = GetCellPosition(randomCellCoordinates);
                        newSpawn.position = spawnPos;

                        AddCellOccupant(newSpawn, randomCellCoordinates, newSpawn.GetComponent<CombatObject>().GetGridSize(), levelData.spawnDatas[i].blockType, true);
                        newSpawn.GetComponent<CombatCharacter>().InitializeStats(null, levelData.spawnDatas[i].Level(levelData.starsAchieved));
                        
                        yield return randomBlocksInterval;
                    }
                }
            }
        }

        CombatManager.Instance.StartNewRound();
        StopCoroutine("RespawnRandomBlocksRoutine");
    }

    /// <summary>
    /// Sets a one-shot flag; the next CascadeGenericBlocks call consumes it and skips exactly one
    /// cascade.
    /// </summary>
    public void SkipCascadeTurn()
    {
        skipCascadeTurn = true;
    }

    /// <summary>
    /// Runs only in Cascade or Endless mode and only after the player has taken a turn this wave.
    /// </summary>
    public void CascadeGenericBlocks()
    {
        if (levelData.gamePlayType == GamePlayType.Cascade || levelData.gamePlayType == GamePlayType.Endless)
        {
            if (skipCascadeTurn)
            {
                skipCascadeTurn = false;
                return;
            }
            if (CombatManager.Instance.totalPlayerTurnsTakenThisWave > 0)
            {
                StartCoroutine("CascadeGenericBlocksRoutine");
            }

            
        }
    }

    /// <summary>
    /// Walks blocks in list order, not by row. A block whose cell below is held by a block
    /// processed later stays where it is this turn.
    /// </summary>
    private IEnumerator CascadeGenericBlocksRoutine()
    {
        if(levelData.gamePlayType == GamePlayType.Endless)
        {
            SpawnShiftyBlock();
        }

        Debug.Log("Cascading");
        for (int i = 0; i < blockList.Count; i++)
        {
            CombatObject co = blockList[i].GetComponent<CombatObject>();
            // A block already on row 7 explodes instead of moving; one that reaches row 7 during
            // this pass is charged, so it explodes on the following cascade.
            if (co.coordinates.row == 7)
            {
                blockList[i].GetComponent<Block>().HostileExplosion();
            }
            else
            {
                GridSize size = co.GetGridSize();
                CellCoordinates cellCoordinates = GetAvailableCellBelow(co.coordinates);

                // The old cells are cleared after the target was chosen, and the lists are left
                // unchanged because the block only moves.
                RemoveCellOccupant(blockList[i], BlockType.BLOCK, false);
                AddCellOccupant(blockList[i], cellCoordinates, size, BlockType.BLOCK, false);

                co.LerpToPosition(GetCellPosition(cellCoordinates), 3f);

                // The wait comes after the move starts, so the blocks visibly step down one after
                // another.
                yield return cascadeInterval;

                //check if its on last row to start countdown
                if (co.coordinates.row == 7)
                {
                    blockList[i].GetComponent<Block>().Charge();

                }
            }
        }

        // New blocks are added only after every existing block has moved, so spawns on row 0
        // cannot be pushed down in the same turn.
        StartCoroutine("RespawnCascadeBlocksRoutine");

        StopCoroutine("CascadeGenericBlocksRoutine");
    }

    private IEnumerator RespawnCascadeBlocksRoutine()
    {


        // The int Random.Range excludes its maximum: a minimum of 2 and maximum of 4 yield 2 or 3
        // blocks.
        int blockCount = UnityEngine.Random.Range(levelData.minCascadeBlockSpawn, levelData.maxCascadeBlockSpawn);

        List<ColorBlockType> colorBlockList = new List<ColorBlockType>();
        List<int> levelList = new List<int>();

        for (int i = 0; i < levelData.spawnDatas.Count; i++)
        {
            if (levelData.spawnDatas[i].wave == currentWave)
            {
                if (levelData.spawnDatas[i].blockType == BlockType.BLOCK)
                {
                    // colorBlockList and levelList are filled together, so one random index picks
                    // both a color and its matching level.
                    colorBlockList.Add(levelData.spawnDatas[i].colorBlockList);
                    levelList.Add(levelData.spawnDatas[i].Level(levelData.starsAchieved));



                }
            }
        }

        yield return null;

        for (int i = 0; i < blockCount; i++)
        {
            int randomType = UnityEngine.Random.Range(0, colorBlockList.Count);

            SpawnType spawnType = SpawnType.RedBlock;

            // A color not listed here keeps the red block default.
            switch (colorBlockList[randomType])
            {
                case ColorBlockType.RedBlock:
                    spawnType = SpawnType.RedBlock;
                    break;
                case ColorBlockType.GreenBlock:
                    spawnType = SpawnType.GreenBlock;
                    break;
                case ColorBlockType.BlueBlock:
                    spawnType = SpawnType.BlueBlock;
                    break;
                case ColorBlockType.YellowBlock:
                    spawnType = SpawnType.YellowBlock;
                    break;
                case ColorBlockType.PurpleBlock:
                    spawnType = SpawnType.PurpleBlock;
                    break;
            }

            CellCoordinates cellCoordinates; 
            // When the top row is full, that block is skipped rather than queued, so fewer than
            // blockCount blocks may appear.
            if (GetAvailableCellAtTopRow(out cellCoordinates))
            {

                Transform newSpawn = Spawn(spawnType, BlockType.BLOCK);

                Vector3 spawnPos = GetCellPosition(cellCoordinates);
                newSpawn.position = spawnPos;

                AddCellOccupant(newSpawn, cellCoordinates, newSpawn.GetComponent<CombatObject>().GetGridSize(), BlockType.BLOCK, true);

                if (levelData.gamePlayType == GamePlayType.Endless)
                {
                    // Endless block level is round times block scaling plus block start level;
                    // round 3 with scaling 2 and start 1 gives 7.
                    newSpawn.GetComponent<CombatCharacter>().InitializeStats(null, CombatManager.Instance.totalRounds * SpecialEventManager.Instance.eventData.blockLevelScaling + SpecialEventManager.Instance.eventData.blockStartLevel);
                } else
                {
                    newSpawn.GetComponent<CombatCharacter>().InitializeStats(null, levelList[randomType]);
                }

            }

            
        }

        StopCoroutine("RespawnCascadeBlocksRoutine");
    }

    /// <summary>
    /// Despawns the previous shifty blocks, then places 3 new 1x1 ones. The SHIFTY block type falls
    /// into the default row range 0..5 of GetRandomAvailableCell and registers them in the shifty
    /// list.
    /// </summary>
    private void SpawnShiftyBlock()
    {
        for(int i = shiftyBlockList.Count - 1; i >= 0; i--)
        {
            shiftyBlockList[i].GetComponent<TileCharacter>().Despawn();
        }

        int spawnQ = 3;

        for (int i = 0; i < spawnQ; i++)
        {
            CellCoordinates cellCoordinates = GetRandomAvailableCell(new GridSize(1, 1), BlockType.SHIFTY);
            Transform newObj = Spawn(SpawnType.ShiftyBlock, BlockType.BLOCK);

            Vector3 spawnPos = GetCellPosition(cellCoordinates);
            newObj.position = spawnPos;

            AddCellOccupant(newObj, cellCoordinates, newObj.GetComponent<CombatObject>().GetGridSize(), BlockType.SHIFTY, true);

            newObj.GetComponent<CombatCharacter>().InitializeStats(null, CombatManager.Instance.totalRounds * SpecialEventManager.Instance.eventData.blockLevelScaling + SpecialEventManager.Instance.eventData.blockStartLevel);
        }
    }

    #endregion



    /// <summary>
    /// In Random mode generic blocks fade out first, so enemies can move into cells those blocks
    /// held.
    /// </summary>
    public void ShuffleEnemies()
    {
        if(levelData.gamePlayType == GamePlayType.Random)
        {
            ClearGenericBlocks();
        }
        
        StartCoroutine("ShuffleEnemiesRoutine");
    }

    IEnumerator ShuffleEnemiesRoutine()
    {
        yield return enemyShuffleDelay;

        for (int i = 0; i < _enemyList.Count; i++)
        {
            GridSize size = _enemyList[i].GetComponent<CombatObject>().GetGridSize();
            // The search runs while the enemy still occupies its current cells, so it cannot land
            // on an area overlapping its own footprint. If no draw succeeds, it keeps its original
            // cell.
            CellCoordinates cellCoordinates = GetRandomAvailableCell(size, BlockType.ENEMY, _enemyList[i].GetComponent<CombatObject>().coordinates);

            RemoveCellOccupant(_enemyList[i], BlockType.ENEMY, false);
            AddCellOccupant(_enemyList[i], cellCoordinates, size, BlockType.ENEMY, false);

            _enemyList[i].GetComponent<CombatObject>().LerpToPosition(GetCellPosition(cellCoordinates), 1.6f);

            yield return enemyShuffleInterval;
        }

        // After all enemies are moved and a short delay passes, the next round is prepared through
        // RespawnBlocks.
        yield return startRoundDelay;
        RespawnBlocks();

        StopCoroutine("ShuffleEnemiesRoutine");
    }
    #region End Wave
    /// <summary>
    /// With finalWave 3, ending wave 2 moves to wave 3 and shows the boss announcement, and ending
    /// wave 3 moves to 4 and shows victory. OnWaveEnded fires after either path.
    /// </summary>
    public void EndWave()
    {
        currentWave++;

        if (currentWave <= finalWave)
        {
            if (currentWave == finalWave)
            {
                WaveAnnouncerManager.Instance.ShowBossAnnouncement();
            } else
            {
                WaveAnnouncerManager.Instance.ShowNextWaveAnnouncement(currentWave, finalWave);
            }

            
        }
        else
        {
            Debug.Log("No more waves. Show endgame.");
            EndLevel();
        }

        if(OnWaveEnded != null)
        {
            OnWaveEnded();
        }

    }

    private void EndLevel()
    {
        Debug.Log("Level is Over. Call End Game Menu now.");
        EndGameManager.Instance.ShowVictory();
    }
    #endregion

    public int GetCurrentWave()
    {
        return currentWave;
    }
    public int GetFinalWave()
    {
        return finalWave;
    }


    #region helpers
    /// <summary>
    /// Returns null instead of indexing an empty list; callers must handle that.
    /// </summary>
    public CombatCharacter GetRandomEnemyFromList()
	{
        //use this to prevent runtime error
		if (_enemyList.Count > 0)
		{
            return _enemyList[UnityEngine.Random.Range(0, _enemyList.Count)].GetComponent<CombatCharacter>();
		}
        else
        {
            return null;
        }
	}

    /// <summary>
    /// Returns the live list, so changes made by a caller affect the manager's tracking.
    /// </summary>
    public List<Transform> GetBlockList()
    {
        return blockList;
    }

    /// <summary>
    /// The last matching cell found decides the row, so an object spanning rows reports its lowest
    /// one. An object not on the grid falls back to row 0. A neighbour covering several columns is
    /// added once per cell it covers.
    /// </summary>
    public List<Transform> GetBlocksFromSameRow(Transform t)
    {
        int rowNum = 0;
        for (int i = 0; i < grid.GetLength(0); i++)
        {
            for (int j = 0; j < grid.GetLength(1); j++)
            {
                if (cellOccupancy[i, j] == t)
                {
                    rowNum = i;

                }
            }
        }
        
        Debug.Log("Beam Row : " + rowNum);

        List<Transform> ts = new List<Transform>();
        for (int i = 0; i < grid.GetLength(1); i++)
        {
            if (cellOccupancy[rowNum, i] != null && cellOccupancy[rowNum, i] != t)
            {
                ts.Add(cellOccupancy[rowNum, i]);
            }
        }


        return ts;
    }

	/// <summary>
	/// Returns null when there are no generic blocks.
	/// </summary>
	public Transform GetRandomBlockFromList()
	{
		Transform t = null;

		if (blockList.Count > 0)
		{
			t = blockList[UnityEngine.Random.Range(0, blockList.Count)];
		} 

		return t;
	}

    #endregion
}
