using UnityEngine;

/// <summary>
/// The screen ripple of the combat scene (a distortion drawn over the view). Nothing is drawn
/// here, so a ripple leaves no trace.
/// </summary>
public class RippleEffect : MonoBehaviour
{
    private static RippleEffect _instance;

    public static RippleEffect Instance { get { return _instance; } }

    private void Awake()
    {
        if (_instance == null)
        {
            _instance = this;
        }

        if (_instance != this)
        {
            Destroy(this.gameObject);
        }
    }

    /// <summary>
    /// Starts a ripple centred on position, given in world or screen space.
    /// </summary>
    public void EmitRipple(Vector3 position, DimensionSpace space)
    {
    }
}
