/*
 * Shows a super's name as an animated banner that replaces any turn announcement. The text comes
 * from the SuperDB row column chosen by the "Language" player preference and is uppercased.
 */
using Google2u;
using UnityEngine;
using UnityEngine.UI;

public class SuperAnnouncementManager : MonoBehaviour
{
    private static SuperAnnouncementManager _instance;
    public static SuperAnnouncementManager Instance { get { return _instance; } }

    public Animator anim;
    public Text announcementText;

    private void Awake()
    {
        if (_instance == null) { _instance = this; }
        else if (_instance != this) { Destroy(this.gameObject); }
    }

    public void ShowSkillAnnouncement(SuperDB.rowIds _superID)
    {
        TurnAnnouncerManager.Instance.CancelTurnAnnouncement();
        SuperDBRow skillRow = SuperDB.Instance.GetRow(_superID);
        announcementText.text = skillRow.GetStringDataByIndex(PlayerPrefs.GetInt("Language")).ToUpper();
        anim.Play("ShowActionAnnouncement");
    }
}
