/// <summary>
/// Camera shake levels declared from none to big; none is the zero default.
/// </summary>
public enum CameraShakeStrength
{
    none, small, medium, big
}
