/*
 * Plays the rank-up or level-up card animation with its sound, using the hero card's sprite, and
 * reports the matching player action once the clip's length has passed.
 */
using UnityEngine;
using UnityEngine.UI;

public class LevelUpRankUpFeedback : MonoBehaviour {
	public Animator anim;
	public Image cardImage;
	public Image cardFlashImage;
	public AnimationClip levelUpClip;
	public AnimationClip rankUpClip;

	private HeroCard heroCard;

	public void PlayRankUpFeedback(HeroCard _heroCard) {
		heroCard = _heroCard;
		cardImage.sprite = _heroCard.cardImage.sprite;
		cardFlashImage.sprite = _heroCard.cardImage.sprite;

		AudioManager.Instance.Play("event:/Stingers/HeroRankUp", 2);
		anim.Play("RankUpFeedback");
		// Invoke delays the report by the clip length. The report reads heroCard at that moment,
		// so a newer call in between replaces the hero that is reported.
		Invoke("ReportRankUp", rankUpClip.length);
	}

	public void PlayLevelUpFeedback(HeroCard _heroCard) {
		heroCard = _heroCard;
		cardImage.sprite = _heroCard.cardImage.sprite;
		cardFlashImage.sprite = _heroCard.cardImage.sprite;
		AudioManager.Instance.Play("event:/Stingers/HeroLevelUp", 2);
		anim.Play("LevelUpFeedback");
		Invoke("ReportLevelUp", levelUpClip.length);
	}

	private void ReportRankUp() {
		PlayerActionTracker.Instance.ReportAction(PlayerAction.OnHeroRankUp, heroCard.characterData.name);
	}

	private void ReportLevelUp() {
		PlayerActionTracker.Instance.ReportAction(PlayerAction.OnHeroLevelUp, heroCard.characterData.name);
	}

	public void PlayLightningParticles() {
	}
}
