/*
 * Chooses where the intro leads. Players with progress below 1 are sent into the levelData level
 * in the Game scene, and anyone else goes to the menu.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class Intro : MonoBehaviour
{
    [SerializeField] LevelData levelData;

    void LoadLevel()
    {
        if (PlayerDataManager.Instance.GetPlayerProgress() < 1)
        {
            Debug.Log("Loading " + levelData.name);
            GameManager.Instance.SetLevelData(levelData);
            TransitionManager.Instance.TransitionOut("Game");
        }
        else
        {
            TransitionManager.Instance.TransitionOut("Menu");
        }
    }

}
