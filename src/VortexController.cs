/*
 * Drives a vortex image effect around target, in the editor as well as in play. On enable it finds
 * the Vortex through a VortexHandler on cameraOverride or the main camera and enables it. Each
 * frame it feeds in radius, angle and target's viewport position. On disable it zeroes and
 * disables the effect.
 */
using UnityEngine;
using UnityStandardAssets.ImageEffects;

[ExecuteInEditMode]
public class VortexController : MonoBehaviour
{
    public Transform target;

    public Vortex vortex;
    public Vector2 radius;
    public float angle;
    public Vector2 center;
    public GameObject particleEffect;
    public Camera cameraOverride;

    private void OnEnable()
    {
        Debug.Log(gameObject.name);

        // The lookup runs only when no vortex is set. OnDisable clears the reference, so even an
        // inspector-assigned vortex is replaced by the camera lookup after a disable and
        // re-enable.
        if (vortex == null)
        {
            if (cameraOverride && cameraOverride.GetComponent<VortexHandler>())
                vortex = cameraOverride.GetComponent<VortexHandler>().vortex;
            else if (Camera.main.GetComponent<VortexHandler>())
                vortex = Camera.main.GetComponent<VortexHandler>().vortex;
            else
                Debug.LogWarning("Vortex component not attached to MainCamera");

            if (vortex)
                vortex.enabled = true;
        }
    }

    void Update()
    {
        if (vortex)
        {
            if (cameraOverride)
                center = cameraOverride.WorldToViewportPoint(target.position);
            else
                center = Camera.main.WorldToViewportPoint(target.position);
            vortex.radius = radius;
            vortex.angle = angle;
            vortex.center = center;
        }
    }

    public void PlayRippleEffect()
    {
        RippleEffect.Instance.EmitRipple(target.position, DimensionSpace.World);
    }

    public void PlayParticleEffect()
    {
        particleEffect.SetActive(true);
    }

    private void OnDisable()
    {
        if (!vortex)
            return;
        vortex.radius = Vector2.zero;
        vortex.angle = 0;
        vortex.center = Vector2.zero;
        vortex.enabled = false;
        vortex = null;
    }
}
