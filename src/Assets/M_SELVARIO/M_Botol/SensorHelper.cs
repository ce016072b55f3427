/*
 * Turns the device's sensors into one rotation. ActivateRotation must run first: it enables the
 * gyroscope and picks the gyro attitude when the system reports one, or else a pitch-only tilt
 * taken from acceleration.
 */
using UnityEngine;

public static class SensorHelper
{
    static RotationFallbackType source;

    public static void ActivateRotation()
    {
        Input.gyro.enabled = true;
        source = SystemInfo.supportsGyroscope ? RotationFallbackType.RotationQuaternion : RotationFallbackType.OrientationAndAcceleration;
    }

    // Upright, it looks at the horizon; lying screen up, down.
    public static Quaternion rotation
    {
        get
        {
            if (source == RotationFallbackType.OrientationAndAcceleration)
                return Quaternion.Euler(Mathf.Atan2(-Input.acceleration.z, -Input.acceleration.y) * Mathf.Rad2Deg, 0, 0);
            Quaternion attitude = Input.gyro.attitude;
            return Quaternion.Euler(90, 0, 0) * new Quaternion(attitude.x, attitude.y, -attitude.z, -attitude.w);
        }
    }
}
