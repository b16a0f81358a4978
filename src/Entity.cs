/*
 * Defines the saved per-character record and the list wrapper that is serialized to JSON as the
 * save data. totalLevels and totalQuantities are summed over pList on each read and decide whether
 * the local or the cloud save is kept.
 */
using System.Collections.Generic;

[System.Serializable]
public class Entity {
    public string name;
    public int level;
    public int quantity;
    public bool unlocked;
}

[System.Serializable]
public class EntityDataList {
    public List<Entity> pList;

    public int totalLevels {
        get {
            int total = 0;
            for (int i = 0; i < pList.Count; i++) {
                total += pList[i].level;
            }
            return total;
        }
    }

    public int totalQuantities {
        get {
            int total = 0;
            for (int i = 0; i < pList.Count; i++) {
                total += pList[i].quantity;
            }
            return total;
        }
    }
}
