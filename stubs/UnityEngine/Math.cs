// Stand-in for the Unity engine's math (not rebuilt), on System.Numerics.
using System;
using Numerics = System.Numerics;

namespace UnityEngine;

public struct Vector3
{
    public float x, y, z;

    public Vector3(float x, float y, float z) => (this.x, this.y, this.z) = (x, y, z);

    public void Normalize()
    {
        float magnitude = MathF.Sqrt(x * x + y * y + z * z);
        this = magnitude > 1e-5f ? this * (1 / magnitude) : new Vector3();
    }

    public static Vector3 operator *(Vector3 a, float d) => new(a.x * d, a.y * d, a.z * d);

    public override string ToString() => FormattableString.Invariant($"({x:F1}, {y:F1}, {z:F1})");
}

public struct Vector2
{
    public float x, y;

    public Vector2(float x, float y) => (this.x, this.y) = (x, y);

    /// <summary>
    /// Unlike Unity's SmoothDamp, this takes no maxSpeed or deltaTime, uses an exact exponential
    /// where Unity approximates one, and has no guard against overshooting the target.
    /// </summary>
    public static Vector2 SmoothDamp(Vector2 current, Vector2 target, ref Vector2 currentVelocity, float smoothTime) =>
        new(Damp(current.x, target.x, ref currentVelocity.x, smoothTime), Damp(current.y, target.y, ref currentVelocity.y, smoothTime));

    // A critically damped spring, solved over Time.deltaTime.
    static float Damp(float current, float target, ref float velocity, float smoothTime)
    {
        float omega = 2 / smoothTime, change = current - target;
        float temp = (velocity + omega * change) * Time.deltaTime, decay = MathF.Exp(-omega * Time.deltaTime);
        velocity = (velocity - omega * temp) * decay;
        return target + (change + temp) * decay;
    }
}

public struct Quaternion
{
    public float x, y, z, w;
    public static Quaternion identity = new(0, 0, 0, 1);

    public Quaternion(float x, float y, float z, float w) => (this.x, this.y, this.z, this.w) = (x, y, z, w);

    Quaternion(Numerics.Quaternion q) : this(q.X, q.Y, q.Z, q.W) { }

    Numerics.Quaternion numerics => new(x, y, z, w);

    // Z, then X, then Y, as Unity turns.
    public static Quaternion Euler(float x, float y, float z) => new(Numerics.Quaternion.CreateFromYawPitchRoll(y * Mathf.Deg2Rad, x * Mathf.Deg2Rad, z * Mathf.Deg2Rad));

    public static Quaternion Slerp(Quaternion a, Quaternion b, float t) => new(Numerics.Quaternion.Slerp(a.numerics, b.numerics, Math.Clamp(t, 0, 1)));

    public static Quaternion operator *(Quaternion a, Quaternion b) => new(a.numerics * b.numerics);

    public static Vector3 operator *(Quaternion q, Vector3 v)
    {
        Numerics.Vector3 turned = Numerics.Vector3.Transform(new Numerics.Vector3(v.x, v.y, v.z), q.numerics);
        return new(turned.X, turned.Y, turned.Z);
    }

    public Vector3 eulerAngles => new(Degrees(MathF.Asin(Math.Clamp(2 * (w * x - y * z), -1, 1))),
        Degrees(MathF.Atan2(2 * (w * y + x * z), 1 - 2 * (x * x + y * y))), Degrees(MathF.Atan2(2 * (w * z + x * y), 1 - 2 * (x * x + z * z))));

    static float Degrees(float radians) => (radians * Mathf.Rad2Deg + 360) % 360;
}

public static class Mathf
{
    public const float Deg2Rad = MathF.PI / 180, Rad2Deg = 180 / MathF.PI;

    public static float Abs(float f) => Math.Abs(f);

    public static float Sign(float f) => f >= 0 ? 1 : -1;

    public static float Atan2(float y, float x) => MathF.Atan2(y, x);

    public static float Lerp(float a, float b, float t) => a + (b - a) * Math.Clamp(t, 0, 1);
}
