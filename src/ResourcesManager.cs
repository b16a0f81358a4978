/*
 * Loads the "GameManager" prefab from Resources at start unless an object with that name already
 * exists in the scene.
 */
using UnityEngine;

public class ResourcesManager : MonoBehaviour {

    // Use this for initialization
    void Start () {
        LoadResource("GameManager");
    }

    private void LoadResource(string resource)
    {
        if (GameObject.Find(resource) == null) // if not already loaded
        {
            var resourceToLoad = Resources.Load(resource) as GameObject;

            if (resourceToLoad != null) // if resource existed
            {
                Transform tmp = Instantiate(resourceToLoad.transform, Vector3.zero, Quaternion.identity);
                // Drops Unity's "(Clone)" suffix so the name check above finds this object later.
                tmp.name = resource;
            }    
        }
    }
}
