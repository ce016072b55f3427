/// <summary>
/// Lists three rotation sources, numbered 0 to 2.
/// </summary>
public enum RotationFallbackType
{
    RotationQuaternion = 0,
    OrientationAndAcceleration = 1,
    MagneticField = 2
}
