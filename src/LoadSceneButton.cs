/*
 * Starts a scene transition by build index or by scene name, and stops the background music by
 * passing true to StopBGM.
 */
using UnityEngine;

public class LoadSceneButton : ButtonBehaviour
{
    public void LoadScene( int sceneId ) {
        TransitionManager.Instance.TransitionOut( sceneId );
        AudioManager.Instance.StopBGM(true);
    }

    public void LoadScene( string sceneId) {
        TransitionManager.Instance.TransitionOut( sceneId );
        AudioManager.Instance.StopBGM(true);
    }
}
