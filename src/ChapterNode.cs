/*
 * Drives one chapter button on a chapter select screen. InitializeNode stores the chapter and its
 * index, fills the localized labels, then unlocks or locks the node from the player's progress and
 * total stars. A locked node dims its art and disables the button, and may also show an
 * owned/required star count. Selecting an unlocked node saves the level list's scroll position
 * before asking the episode manager to render that chapter.
 */
using UnityEngine;
using Google2u;

using UnityEngine.UI;

public class ChapterNode : MonoBehaviour
{
    private Chapter _chapter;

	public int chapterIndex;
    public Text chapterCountLabel;
    public Text chapterNameLabel;
    public Button button;
    public Image bossImage;
    public Image backgroundImage;
    
    public Sprite activeBG;
    public Sprite inactiveBG;

    public Color lockedColor;

    public GameObject chapterNameRoot;
    public GameObject requirementRoot;
    public GameObject lockedRoot;

    public Text minStarsCountLabel;
    
    public EpisodeSelectManager episodeSelectManager;
    public LevelSelectManager levelSelectManager;

    public Chapter chapter { get { return _chapter; } }

    public void InitializeNode(Chapter chapterRef, int index)
    {
        _chapter = chapterRef;
        chapterIndex = index;

        bossImage.sprite = _chapter.bossSprite;

        // The displayed number is one-based, so index 0 shows the localized chapter word followed
        // by 1.
        chapterCountLabel.text = string.Format("{0} {1}", UIDB.Instance.GetRow(UIDB.rowIds.Chapter).GetStringDataByIndex(GameManager.language), chapterIndex + 1);
        chapterNameLabel.text = ChapterDB.Instance.GetRow(_chapter.chapterName).GetStringDataByIndex(GameManager.language).ToUpper();

        // Progress is checked before stars, and only against minProgress[0], so that list needs at
        // least one element. A node that fails the progress check locks without showing the star
        // count.
        if(PlayerDataManager.Instance.GetPlayerProgress() >= _chapter.minProgress[0])
        {
            if(PlayerDataManager.Instance.totalPlayerStars >= _chapter.starsRequired)
            {
                EnableNode();
            }
            else
            {
                DisableNode(true);
            }
        }
        else
        {
            DisableNode(false);
        }
    }

    private void EnableNode()
    {
        backgroundImage.sprite = activeBG;
        backgroundImage.color = Color.white;
        bossImage.color = Color.white;
        button.interactable = true;

        chapterNameRoot.SetActive(true);
        requirementRoot.SetActive(false);
        lockedRoot.SetActive(false);
    }

    private void DisableNode(bool showStarsRequired)
    {
        backgroundImage.sprite = inactiveBG;
        backgroundImage.color = lockedColor;
        bossImage.color = Color.black;
        button.interactable = false;

        chapterNameRoot.SetActive(false);

        if(showStarsRequired)
        {
            lockedRoot.SetActive(true);
            requirementRoot.SetActive(true);
            // Rich-text markup colors only the owned count: 12 owned of 20 required renders a red
            // 12 followed by /20.
            minStarsCountLabel.text = string.Format("<color=red>{0}</color>/{1}", PlayerDataManager.Instance.totalPlayerStars, _chapter.starsRequired);
        }
        else
        {
            lockedRoot.SetActive(true);
            requirementRoot.SetActive(false);
        }
    }

    public void OnSelectChapter()
    {
        levelSelectManager.SaveScrollMemory();
        episodeSelectManager.RenderList(this, chapterNameLabel.text, chapterCountLabel.text);
    }
}
