/*
 * A singleton that holds the mission catalogue and tells whether a mission of the active party has
 * run its full time. isMissionCompleted looks up the mission's duration by id in missionDataList.
 * It then finds that id among the party's active missions and checks the time left, measured from
 * the stored start time to UnbiasedTime's current time.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

public class MissionManager : MonoBehaviour
{
    // Singleton instance
    private static MissionManager _instance;

    public MissionDataList missionDataList;

    //-------------------------------------------------------
    // Properties
    //-------------------------------------------------------
    public static MissionManager Instance { get { return _instance; } }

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
        Debug.Log(gameObject.name);
    }

    public bool isMissionCompleted(int missionID)
    {
        bool isMissionCompleted = false;

        PartyData party = PartyDataManager.Instance.GetActivePartyData();
        // Falls back to the first catalogue entry, so an id missing from the catalogue is timed
        // with list[0]'s duration. An empty list throws here.
        MissionData missionData = missionDataList.list[0];        
        for (int i = 0; i < missionDataList.list.Count; i++)
        {
            if(missionDataList.list[i].id == missionID)
            {
                missionData = missionDataList.list[i];
                break;
            }
        }

        for (int i = 0; i < party.activeMissionsList.Count; i++)
        {            
            if (missionID == party.activeMissionsList[i].id)
            {
                DateTime startTime = TimeTools.ConvertStringToDateTime(party.activeMissionsList[i].startTime);
                double remainingTime = 100f;
                remainingTime = TimeTools.GetTimeRemaining(missionData.time, startTime, UnbiasedTime.Instance.Now());
                // Done once no time is left. A mission that is not active in the party returns
                // false.
                if (remainingTime <= 0d)
                {
                    isMissionCompleted = true;
                    break;
                }
            }
        }
        return isMissionCompleted;
    }
}
