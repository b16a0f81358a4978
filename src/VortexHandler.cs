/*
 * Exposes a camera's Vortex effect so that VortexController can reach it through GetComponent.
 */
using UnityEngine;
using UnityStandardAssets.ImageEffects;

public class VortexHandler : MonoBehaviour
{
    public Vortex vortex;
}
