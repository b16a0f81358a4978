/*
 * Test switches for events and cloud data, stored as a ScriptableObject asset.
 */
using UnityEngine;

public class GameEditorSettingsData : ScriptableObject
{
    public string testEventName = string.Empty;
    public bool useCloudDataInEditor = false;
    public bool forceEventInEditor = false;
    public bool useLiveDominationData = false;
    public bool useFakeEventData = false;
}
