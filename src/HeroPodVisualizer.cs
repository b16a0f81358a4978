/*
 * Fills three pod anchor points with hero models for the active party, using the slot names in
 * party0. Calling InitializeVisualizer again first destroys whatever the previous call created.
 * One instance is kept through the static Instance set in Awake.
 */
using System.Collections.Generic;
using UnityEngine;

public class HeroPodVisualizer : MonoBehaviour {
	[SerializeField]
	private List<Transform> heroPoints = new List<Transform>();
	[SerializeField]
	private GameObject thrusters;
	/// <summary>
	/// Holds one entry per party slot, in slot order, including placeholders for empty slots.
	/// </summary>
	private List<GameObject> loadedHeroes = new List<GameObject>();

	private static HeroPodVisualizer _instance;
	public static HeroPodVisualizer Instance {
		get {
			return _instance;
		}
	}

	private void Awake() {
		if (_instance == null) {
			_instance = this;
		}
		if (_instance != this) {
			Destroy(gameObject);
		}
	}

	public void InitializeVisualizer() {
		//destroy currently loaded heroes in pods
		if (loadedHeroes.Count > 0) {
			for (int i = 0; i < loadedHeroes.Count; i++) {
				Destroy(loadedHeroes[i]);
			}
			loadedHeroes = new List<GameObject>();
		}

		//pass each hero info to cardmanager
		PartyData _data = PartyDataManager.Instance.GetActivePartyData();

		// Exactly three slots are read, so party0 and heroPoints both need at least three entries.
		for (int i = 0; i < 3; i++) {
			//if its empty
			if (_data.party0[i].Contains("EMPTYSLOT")) {
				// The placeholder keeps list positions matching slot numbers, so the next call
				// also destroys it.
				loadedHeroes.Add(new GameObject("EMPTYPOD"));
				continue;
			}

			//instantiate and parent to the head
			GameObject _prefab = CharacterDataUtility.Instance.GetJustPodPrefab(_data.party0[i]);
			GameObject _hero = Instantiate(_prefab, heroPoints[i]);
			_hero.transform.position = heroPoints[i].position;
			loadedHeroes.Add(_hero);
		}
	}
}
