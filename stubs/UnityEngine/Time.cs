// Unity engine stand-in.
namespace UnityEngine;

public static class Time
{
    public static float time;
    public static float deltaTime = 1f / 60f;
}
