using System.Collections.Generic;
using UnityEngine;

// set of mission logs
[System.Serializable]
public class MissionLogSets : ScriptableObject 
{	
	// prespecify count of logs
	public int size = 32;

	// log and set values, managed in serialized differently
	public List<Google2u.MissionLogDB.rowIds> logs = new List<Google2u.MissionLogDB.rowIds>();
	public List<float> logValues = new List<float>();
}
