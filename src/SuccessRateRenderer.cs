using UnityEngine;
using UnityEngine.UI;

public class SuccessRateRenderer : MonoBehaviour
{
    #region Variables & Properties
    #region Local Variables

    private float currentSuccessRate;

    #endregion

    #region Fields

    public Text successRateLabel;

    public Tweener generalFeedback;
    public Tweener positiveFeedback;
    public Tweener negativeFeedback;
    public Tweener specialFeedback;

    #endregion
    #endregion

    #region Functions & Coroutines

    /// <summary>
    /// Initializes the success rate in the view.
    /// </summary>
    /// <param name="initRate"></param>
    public void InitializeSuccessRate(float initRate)
    {
        currentSuccessRate = initRate;
        successRateLabel.text = currentSuccessRate.ToString("N0");
    }

    /// <summary>
    /// Updates the success rate in the view when triggered.
    /// </summary>
    /// <param name="rateDelta"></param>
    public void UpdateSuccessRate(float rateDelta, MissionLogState state)
    {
        // clamp from 0% to 99% to counter eitherside of the spectrum
        currentSuccessRate = Mathf.Clamp(currentSuccessRate + rateDelta, 0, 99f);
        Debug.Log(currentSuccessRate);
        successRateLabel.text = (currentSuccessRate).ToString("N0");

        // generic counter behaviour
        generalFeedback.DoTween();

        // enable depending on state
        switch(state)
        {
            case MissionLogState.POSITIVE:
                positiveFeedback.gameObject.SetActive(true);
                break;

            case MissionLogState.NEGATIVE:
                negativeFeedback.gameObject.SetActive(true);
                break;

            case MissionLogState.SPECIAL:
                specialFeedback.gameObject.SetActive(true);
                break;
        }
    }
    #endregion
}
