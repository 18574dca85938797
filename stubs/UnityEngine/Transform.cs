// Unity engine stand-in.
using System;

namespace UnityEngine;

/// <summary>
/// A parent doesn't move its children here.
/// </summary>
public class Transform : Component
{
    public Vector3 position;
    public Quaternion rotation;
    public Vector3 localScale = Vector3.one;
    public Transform parent;

    public Vector3 eulerAngles
    {
        get => rotation.eulerAngles;
        set => rotation.eulerAngles = value;
    }
    public Vector3 forward
    {
        get
        {
            float pitch = eulerAngles.x * MathF.PI / 180f;
            float yaw = eulerAngles.y * MathF.PI / 180f;
            return new Vector3(MathF.Sin(yaw) * MathF.Cos(pitch), -MathF.Sin(pitch), MathF.Cos(yaw) * MathF.Cos(pitch));
        }
    }

    public void Translate(Vector3 translation)
    {
        position += translation;
    }
    /// <summary>
    /// Adds angles; Unity composes rotations.
    /// </summary>
    public void Rotate(Vector3 euler)
    {
        eulerAngles += euler;
    }
}
