/*
 * Keeps a single BackgroundManager instance and, on each ShowNextBackground call, hides every
 * background and shows the next one in the array.
 */
using UnityEngine;

public class BackgroundManager : MonoBehaviour {
    static BackgroundManager _instance;

    public static BackgroundManager Instance {
        get {
            return _instance;
        }
    }

    public GameObject[] backgrounds;

    int index;

    void Awake() {
        if (_instance == null) {
            _instance = this;
        }

        if (_instance != this) {
            Destroy(gameObject);
        }
    }

    public void ShowNextBackground() {
        for(int i = 0; i < backgrounds.Length; i++) {
            backgrounds[i].SetActive(false);
        }

        // The index is raised before use, so the first call shows element 1; with 3 backgrounds,
        // calls show 1, 2, 0, 1 and so on.
        index++;
        backgrounds[index % backgrounds.Length].SetActive(true);
    }
}
