/*
 * Puts the credits content back at its starting anchored position each time the object is enabled.
 */
using UnityEngine;

public class CreditsManager : MonoBehaviour
{
    [SerializeField]
    RectTransform contentRoot;
    
    void OnEnable () {
        contentRoot.anchoredPosition = Vector2.zero;
    }
}
