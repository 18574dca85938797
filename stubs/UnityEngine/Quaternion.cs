// Unity engine stand-in.
namespace UnityEngine;

public struct Quaternion
{
    public Vector3 eulerAngles;
}
