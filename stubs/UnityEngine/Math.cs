// Stand-in for the Unity engine: vector math, handed on to System.Numerics.
using System;
using System.Linq;
using Numerics = System.Numerics;

namespace UnityEngine;

public struct Vector3
{
    internal Numerics.Vector3 value;

    public Vector3(float x, float y, float z) => value = new Numerics.Vector3(x, y, z);
    Vector3(Numerics.Vector3 value) => this.value = value;

    public static Vector3 up => new(0, 1, 0);
    public static Vector3 forward => new(0, 0, 1);
    public float magnitude => value.Length();

    public static Vector3 operator +(Vector3 a, Vector3 b) => new(a.value + b.value);
    public static Vector3 operator -(Vector3 a) => new(-a.value);
    public static Vector3 operator *(Vector3 a, float d) => new(a.value * d);
    public static Vector3 operator *(Quaternion rotation, Vector3 point) => new(Numerics.Vector3.Transform(point.value, rotation.value));

    public override string ToString() => FormattableString.Invariant($"({value.X:F2}, {value.Y:F2}, {value.Z:F2})");
}

public struct Quaternion
{
    internal Numerics.Quaternion value;

    public static Quaternion Euler(Vector3 euler)
    {
        var radians = euler.value * (Mathf.PI / 180f);
        return new() { value = Numerics.Quaternion.CreateFromYawPitchRoll(radians.Y, radians.X, radians.Z) };
    }

    public static Quaternion operator *(Quaternion a, Quaternion b) => new() { value = a.value * b.value };
}

public static class Mathf
{
    public const float PI = MathF.PI;
    public const float Epsilon = float.Epsilon;

    public static float Cos(float f) => MathF.Cos(f);
    public static float Abs(float f) => MathF.Abs(f);
    public static float Max(params float[] values) => values.Max();
    public static float Min(params float[] values) => values.Min();
}
