/*
 * Shows a feature's root object or its locked state, depending on the player's level or progress
 * against the FeatureLockData entry for this feature. Start copies the matching entry's threshold,
 * requirement type and prompt, then renders once. Level-up and progress events re-render while the
 * component is enabled. OnButtonClick shows a prompt that includes the threshold.
 */
using Google2u;
using UnityEngine;
 
 public class FeatureLocker : MonoBehaviour
 {
    public enum FeatureLockStyle
    {
        Substitute,
        Hide
    }

    public FeatureLockData data;
    public Feature feature;
    public FeatureLockStyle lockStyle;
    public GameObject featureRoot;
    public GameObject featureSub;

    /// <summary>
    /// Defaults used when no entry matches, or when an event fires before Start: a level
    /// requirement compared against 0.
    /// </summary>
    private FeatureLockRequirement lockReqType = FeatureLockRequirement.Level;
    private int minProg;
    private Google2u.PromptsDB.rowIds prompt;

    private void OnEnable()
    {
        PlayerDataManager.OnLevelUp += TryUnlock;
        PlayerDataManager.OnProgress += TryUnlock;
    }
 
     private void OnDisable()
     {
        PlayerDataManager.OnLevelUp -= TryUnlock;
        PlayerDataManager.OnProgress -= TryUnlock;
     }
 
    private void Start() 
    {
        Initialize();
    }

    private void Initialize()
    {
        for (int i = 0; i < data.featureLocks.Count; i++)
        {
            // No break, so if several entries share this feature the last one wins.
            if(feature == data.featureLocks[i].feature)
            {
                minProg = data.featureLocks[i].requirementMinValue;
                lockReqType = data.featureLocks[i].requirementType;
                prompt = data.featureLocks[i].prompt;
            }
        }

        TryUnlock();
    }

    private bool canUnlock
    {
        get
        {
            bool r = false;
            // A requirement type other than Level or Progress leaves the result false, keeping the
            // feature locked.
            if(lockReqType == FeatureLockRequirement.Level)
            {
                if(PlayerDataManager.Instance.GetPlayerLevel() >= minProg)
                {
                    r = true;
                }
            }
            else if(lockReqType == FeatureLockRequirement.Progress)
            {
                if(PlayerDataManager.Instance.GetPlayerProgress() >= minProg)
                {
                    r = true;
                }
            }

            return r;
        }
    }

    private void TryUnlock()
    {
        RenderUnlock(canUnlock);
    }

    private void RenderUnlock(bool isUnlocked)
    {
        if (isUnlocked)
        {
            featureRoot.SetActive(true);
            featureSub.SetActive(false);
        }
        else
        {
            featureRoot.SetActive(false);
            // With Hide style the substitute is not touched, so it keeps whatever active state it
            // had.
            if(lockStyle == FeatureLockStyle.Substitute)
            {
                featureSub.SetActive(true);
            }
        }
    }

    public void OnButtonClick()
    {
        GenericPromptData promptData = new GenericPromptData
        (            
            PromptsDB.Instance.GetRow(PromptsDB.rowIds.UhOh).GetStringDataByIndex(GameManager.language),
            PromptsDB.Instance.GetRow(prompt).GetStringDataByIndex(GameManager.language),
            minProg.ToString(),
            string.Empty,
            PopUpColor.VIOLET,
            ButtonOption.SINGLE,
            null);
        GenericPromptManager.Instance.ShowGenericPromptMenu(promptData);
    }
 
 }
