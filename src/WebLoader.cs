/*
 * Button behaviour that plays the confirm sound, then opens the given URL.
 */
using UnityEngine;

public class WebLoader : ButtonBehaviour
{
    public void GoToWebURL(string url)
    {
        PlayConfirmSFX();
        Application.OpenURL(url);
    }
}
