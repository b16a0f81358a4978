/*
 * Holds the Endless-mode coin balance and its cap, shows or hides the coin button and a new-items
 * banner, and carries out the bonus chosen in the shop. The banner is driven by player actions
 * from PlayerActionTracker. Bonus effects run in the ExecuteBonusEffects coroutine. It announces
 * the skill and, for most bonuses, spawns a pooled action initialized with proxyCombatData as its
 * source. The attack-style bonuses first block the player's attack and give back the current turn,
 * then wait one second before spawning.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using PathologicalGames;

namespace Dominance
{
	public class DominanceManager : MonoBehaviour
	{
		private static DominanceManager _instance;

		/// <summary>
		/// Balance spent in the shop; UpdateShiftyCoins keeps it between 0 and coinCap.
		/// </summary>
		private int coins;
		/// <summary>
		/// Starting cap; IncreaseCoinCap doubles it, so 100 becomes 200, then 400.
		/// </summary>
		private int coinCap = 100;
		[SerializeField]
		private GameObject shiftyButton;
		[SerializeField]
		private GameObject newItemsBanner;
		[SerializeField]
		private Text shiftyCoinsLabel;
		[SerializeField]
		private CombatCharacter proxyCombatData;

		/// <summary>
		/// One shared instance is reused by every delayed bonus instead of allocating a new wait
		/// each time.
		/// </summary>
		WaitForSeconds executionDelay = new WaitForSeconds(1f);

		#region GETTERS
		[HideInInspector]
		public int shiftyCoins { get { return coins; } }
		[HideInInspector]
		public int shiftyCoinCap { get { return coinCap; } }
		#endregion

		#region SINGLETON
		/// <summary>
		/// Gets the single instance that is present during the game
		/// </summary>
		public static DominanceManager Instance
		{
			get
			{
				return _instance;
			}
		}
		#endregion


		/// <summary>
		/// The first instance becomes the singleton; any later copy destroys its own GameObject.
		/// </summary>
		void Awake()
		{
			//If an instance doesn't exist, make this the one
			if (_instance == null)
			{
				_instance = this;
			}
			//If an instance already exists, destroy itself
			if (_instance != this)
			{
				Destroy(gameObject);
			}
		}

		private void OnEnable()
		{
			PlayerActionTracker.OnPlayerAction += HandlePlayerAction;
		}

		private void OnDisable()
		{
			PlayerActionTracker.OnPlayerAction -= HandlePlayerAction;
		}

		/// <summary>
		/// Unsubscribing again here does no harm, since removing a handler that is not attached
		/// leaves a C# event unchanged.
		/// </summary>
		private void OnDestroy()
		{
			PlayerActionTracker.OnPlayerAction -= HandlePlayerAction;
		}

		#region PLAYER ACTION HANDLING

		/// <summary>
		/// Handles the player action. Most of the time, this will trigger the "New Items" label one first use
		/// of the Shifty Button.
		/// </summary>
		/// <param name="action">Player Action enum.</param>
		/// <param name="param">Parameter.</param>
		private void HandlePlayerAction(PlayerAction action, string[] param)
		{
			// A danger level-up shows the banner. Viewing the shop hides it, and so does the
			// total-damage report.
			switch (action)
			{
				case PlayerAction.OnDangerLevelUp:
					ToggleNewItemsBanner(true);
					break;

				case PlayerAction.OnViewDominationShop:
					ToggleNewItemsBanner(false);
					break;

				// This is here to hide the New Items Banner even if player opens a Double or Triple dialog before 
				// visiting the shop.
				case PlayerAction.OnReportTotalDamage:
					ToggleNewItemsBanner(false);
					break;

				default:
					break;
			}
		}

		#endregion

		#region SHIFTY BUTTON

		public void ShowShiftyButton()
		{
			// Outside Endless levels the button is left as it is. The label is refreshed on every
			// show, so it reflects the latest balance.
			if (SpawnManager.Instance.levelData.gamePlayType == GamePlayType.Endless)
			{
				shiftyCoinsLabel.text = coins.ToString();
				shiftyButton.SetActive(true);
			}
		}

		public void HideShiftyButton()
		{
			if (SpawnManager.Instance.levelData.gamePlayType == GamePlayType.Endless)
			{
				shiftyButton.SetActive(false);
			}
		}

		private void ToggleNewItemsBanner(bool state)
		{
			newItemsBanner.SetActive(state);
		}

		#endregion

		#region BONUS FUNCTIONS
		public void UpdateShiftyCoins(int change)
		{
			coins += change;
			// Example: 90 coins plus 25 clamps to 100 at the starting cap; 10 minus 30 clamps to
			// 0.
			coins = Mathf.Clamp(coins, 0, coinCap);
		}

		public void IncreaseCoinCap()
		{
			// Only the cap changes; coins already held stay as they are.
			coinCap *= 2;
		}

		/// <summary>
		/// Must run through StartCoroutine, as DominanceShop.ActivateBonus does. The first yield
		/// defers the work by one frame. Whatever the bonus, the super block is switched off after
		/// the switch completes.
		/// </summary>
		public IEnumerator ExecuteBonusEffects(Bonus b)
		{
			yield return null;
			Debug.Log("<color=cyan>Activating Bonus: " + b + "</color>");

			switch(b)
			{
				case Bonus.FullHeal:
					WaitForSuper();
					AnnounceSkill(Google2u.SuperDB.rowIds.FullHeal);
					yield return executionDelay;
					Transform fullHeal = PoolManager.Pools["DominanceBonus"].Spawn("FullHealBonus");
					fullHeal.GetComponent<CharacterAction>().InitializeAction(proxyCombatData, 0, ActionTarget.DEFAULT);
					break;

				case Bonus.ExtraShot:
					AnnounceSkill(Google2u.SuperDB.rowIds.ExtraShot);
					// Only the first three pods get an extra shot, and DummyPod entries are
					// skipped; warPods needs at least three entries.
					for (int i = 0; i < 3; i++)
					{
						if(BattleTeamManager.Instance.warPods[i].name != "DummyPod")
						{
							BattleTeamManager.Instance.warPods[i].combatData.shots++;
						}
					}
					break;

				case Bonus.SuperTeam:
					AnnounceSkill(Google2u.SuperDB.rowIds.SuperTeam);
					WaitForSuper();
					yield return executionDelay;
					Transform fullEnergy = PoolManager.Pools["DominanceBonus"].Spawn("FullEnergyBonus");
					fullEnergy.GetComponent<CharacterAction>().InitializeAction(proxyCombatData, 0, ActionTarget.DEFAULT);
					break;

				case Bonus.Shield:
					AnnounceSkill(Google2u.SuperDB.rowIds.Shield);
					Transform shield = PoolManager.Pools["SpecialActions"].Spawn("ShieldBlockAction");
					shield.GetComponent<CharacterAction>().InitializeAction(proxyCombatData, 0, ActionTarget.DEFAULT);
					break;

				case Bonus.GemCap:
					AnnounceSkill(Google2u.SuperDB.rowIds.GemCap);
					// Raises the cap without adding coins.
					IncreaseCoinCap();
					break;

				case Bonus.ClearBlocks:
					AnnounceSkill(Google2u.SuperDB.rowIds.ClearBlocks);
					SpawnManager.Instance.ClearGenericBlocks();
					break;

				case Bonus.HackAll:
					AnnounceSkill(Google2u.SuperDB.rowIds.Hack1337);
					WaitForSuper();
					yield return executionDelay;
					Transform hackAll = PoolManager.Pools["Attacks"].Spawn("Hack1337");
					hackAll.GetComponent<CharacterAction>().InitializeAction(proxyCombatData, 0, ActionTarget.DEFAULT);
					break;

				case Bonus.StunAll:
					AnnounceSkill(Google2u.SuperDB.rowIds.TimeBreak);
					WaitForSuper();
					yield return executionDelay;
					Transform stunAll = PoolManager.Pools["Attacks"].Spawn("TimeBreak");
					stunAll.GetComponent<CharacterAction>().InitializeAction(proxyCombatData, 0, ActionTarget.DEFAULT); 
					break;

				case Bonus.PanicAll:
					AnnounceSkill(Google2u.SuperDB.rowIds.Chaos);
					WaitForSuper();
					yield return executionDelay;
					Transform panicAll = PoolManager.Pools["Attacks"].Spawn("Chaos");
					panicAll.GetComponent<CharacterAction>().InitializeAction(proxyCombatData, 0, ActionTarget.DEFAULT);
					break;

				case Bonus.DecayAll:
					AnnounceSkill(Google2u.SuperDB.rowIds.Pandemic);
					WaitForSuper();
					yield return executionDelay;
					Transform decayAll = PoolManager.Pools["Attacks"].Spawn("Pandemic");
					decayAll.GetComponent<CharacterAction>().InitializeAction(proxyCombatData, 0, ActionTarget.DEFAULT);
					break;
			}
			CharacterSuperManager.Instance.ToggleSuperBlock(false);
		}
		#endregion

		private void AnnounceSkill(Google2u.SuperDB.rowIds id)
		{
			// Display skill announcement
			SuperAnnouncementManager.Instance.ShowSkillAnnouncement(id);
			AudioManager.Instance.Play("event:/Combat/UseSuper", 4f);
		}
		/// <summary>
		/// WaitTurn lowers CombatManager's playerTurn by one, never below 0. The next CheckTurns
		/// then gives the same pod its turn again, so using the bonus does not spend it.
		/// </summary>
		private void WaitForSuper()
		{
			// Cannot attack until super action begins execution.

			PlayerController.Instance.DisableAttack(); // Keeps super from closing before attack resolves
			CombatManager.Instance.WaitTurn();
		}
	}
}
