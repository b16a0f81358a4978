// Stand-in for PathologicalGames PoolManager: pools made on first use, spawning reuses despawned instances.
using System.Collections.Generic;
using UnityEngine;

namespace PathologicalGames
{
    /// <summary>
    /// Keeps one SpawnPool per name, making it on first lookup or again when its group object has
    /// been destroyed. Each pool reuses deactivated instances per prefab, and its timed despawns
    /// are checked once per frame from Host.FrameEnded. An unknown pool name creates a pool here,
    /// whereas the library's indexer throws for a pool that was never created.
    /// </summary>
    public static class PoolManager
    {
        public static readonly SpawnPoolsDict Pools = new SpawnPoolsDict();
    }

    public class SpawnPoolsDict
    {
        readonly Dictionary<string, SpawnPool> pools = new Dictionary<string, SpawnPool>();

        public SpawnPoolsDict() { Host.FrameEnded += () => { foreach (var p in new List<SpawnPool>(pools.Values)) p.DespawnDue(); }; }

        /// <summary>The pool of that name; a new one when there is none or its group went with a scene.</summary>
        public SpawnPool this[string poolName]
        {
            get
            {
                SpawnPool pool;
                if (!pools.TryGetValue(poolName, out pool) || !pool.group)
                {
                    pool = new SpawnPool(poolName);
                    pools[poolName] = pool;
                }
                return pool;
            }
        }
    }

    public class SpawnPool
    {
        public string poolName;
        /// <summary>The scene object holding this pool's instances.</summary>
        public Transform group;
        /// <summary>Prefabs by name; a name not here is loaded from Resources "poolName/name".</summary>
        public Dictionary<string, Transform> prefabs = new Dictionary<string, Transform>();

        readonly Dictionary<Transform, Transform> prefabOf = new Dictionary<Transform, Transform>();
        readonly Dictionary<Transform, List<Transform>> despawned = new Dictionary<Transform, List<Transform>>();
        readonly Dictionary<Transform, int> spawnCount = new Dictionary<Transform, int>();
        readonly HashSet<Transform> spawned = new HashSet<Transform>();
        readonly List<(Transform inst, float time, int count)> timed = new List<(Transform, float, int)>();

        public SpawnPool(string poolName)
        {
            this.poolName = poolName;
            group = new GameObject(poolName + "Pool").transform;
        }

        public Transform Spawn(string prefabName) { Transform p = Prefab(prefabName); return p == null ? null : Spawn(p, p.position, p.rotation); }
        public Transform Spawn(string prefabName, Vector3 pos, Quaternion rot) { Transform p = Prefab(prefabName); return p == null ? null : Spawn(p, pos, rot); }
        public Transform Spawn(string prefabName, Vector3 pos, Quaternion rot, Transform parent) { Transform p = Prefab(prefabName); return p == null ? null : Spawn(p, pos, rot, parent); }
        public Transform Spawn(GameObject prefab) { return Spawn(prefab.transform, prefab.transform.position, prefab.transform.rotation); }
        public Transform Spawn(Transform prefab, Vector3 pos, Quaternion rot) { return Spawn(prefab, pos, rot, null); }

        public Transform Spawn(Transform prefab, Vector3 pos, Quaternion rot, Transform parent)
        {
            List<Transform> free;
            if (!despawned.TryGetValue(prefab, out free)) despawned[prefab] = free = new List<Transform>();
            free.RemoveAll(t => !t);
            Transform inst;
            if (free.Count > 0)
            {
                inst = free[free.Count - 1];
                free.RemoveAt(free.Count - 1);
            }
            else
            {
                // A new instance is preloaded as the SDK does: made, then despawned, then spawned.
                inst = Object.Instantiate(prefab, pos, rot);
                inst.name = prefab.name;
                inst.SetParent(group);
                inst.gameObject.SetActive(false);
                prefabOf[inst] = prefab;
            }
            inst.SetParent(parent != null ? parent : group);
            inst.position = pos;
            inst.rotation = rot;
            spawned.Add(inst);
            spawnCount[inst] = (spawnCount.TryGetValue(inst, out int n) ? n : 0) + 1;
            inst.gameObject.SetActive(true);
            return inst;
        }

        /// <summary>Deactivates the instance and keeps it for reuse.</summary>
        public void Despawn(Transform instance)
        {
            if (!instance) return;
            if (!spawned.Remove(instance))
            {
                if (!prefabOf.ContainsKey(instance)) instance.gameObject.SetActive(false);
                return;
            }
            instance.gameObject.SetActive(false);
            instance.SetParent(group);
            despawned[prefabOf[instance]].Add(instance);
        }

        /// <summary>Despawns after seconds of game time, unless it was despawned and spawned again meanwhile.</summary>
        public void Despawn(Transform instance, float seconds)
        {
            timed.Add((instance, Time.time + seconds, spawnCount.TryGetValue(instance, out int n) ? n : 0));
        }

        internal void DespawnDue()
        {
            foreach (var t in timed.ToArray())
            {
                if (t.time > Time.time) continue;
                timed.Remove(t);
                if (t.inst && spawned.Contains(t.inst) && spawnCount[t.inst] == t.count) Despawn(t.inst);
            }
        }

        Transform Prefab(string prefabName)
        {
            Transform p;
            if (!prefabs.TryGetValue(prefabName, out p) || !p)
            {
                GameObject go = Resources.Load(poolName + "/" + prefabName) as GameObject;
                if (go == null)
                {
                    Debug.LogError(string.Format("SpawnPool {0}: no prefab named {1}", poolName, prefabName));
                    return null;
                }
                prefabs[prefabName] = p = go.transform;
            }
            return p;
        }
    }
}
