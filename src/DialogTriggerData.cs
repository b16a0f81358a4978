/*
 * Asset holding the ordered trigger entries that DialogTriggerManager scans.
 */
using System.Collections.Generic;
using UnityEngine;

[System.Serializable]
public class DialogTriggerData : ScriptableObject {

    public List<DialogTriggerEntry> dialogTriggerEntries;

}
