/*
 * Shows one mission log line. Initialize stores the value and state, shows the matching cell, and
 * fills in the icon, text and signed value. RenderLog then activates the object and plays a
 * positive or negative sound based on that stored value, so Initialize must run first.
 */
using UnityEngine;
using UnityEngine.UI;
using Google2u;

public class MissionLogRenderer : MonoBehaviour
{
    [Header("References")]
    public GameObject[] cells;
    public Image heroIcon;
    public MissionLogState logState;
    public Text logLabel;
    public Text logValueLabel;
    public Tweener tweener;

    public float logValue;

    // initialize
    public void Initialize(MissionLogState _logState, Sprite _heroIcon, string _logText, float _logValue)
    {

        logValue = _logValue;
        logState = _logState;
        // The state's integer value is the cell index: state 2 shows cells[2] and hides the
        // others. Null slots are skipped, and an out-of-range state shows no cell.
        int index = (int)logState;
        for (int i = 0; i < cells.Length; i++)
        {
            if(cells[i] != null)
            {
                if (i == index)
                {
                    cells[i].SetActive(true);
                }
                else
                {
                    cells[i].SetActive(false);
                }
            }
            
        }

        // set things up
        if (_heroIcon != null)
        {
            heroIcon.sprite = _heroIcon;
        }

        // set log
        if (_logText != string.Empty)
        {
            logLabel.text = _logText;
        }

        // set logValueLabel
        if (logValueLabel != null)
        {
            // Only positive values get a "+"; negatives already carry "-", and zero shows as "0".
            if (_logValue > 0)
            {
                logValueLabel.text = string.Format("+{0}", _logValue.ToString());
            }
            else
            {
                logValueLabel.text = string.Format("{0}", _logValue.ToString());
            }
        }
    }

    // show the log entry
    public void RenderLog()
    {
        gameObject.SetActive(true);

        // play sfx
        if (logValue > 0)
        {
            AudioManager.Instance.Play("event:/UI/Positive", 0f);
        }
        else
        {
            AudioManager.Instance.Play("event:/UI/Negative", 0f);
        }
        
        // enlarge the panel for a moment then back
        if (tweener != null)
        {
            tweener.DoTween();
        }
    }
}
