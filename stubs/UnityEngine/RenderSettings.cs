// Unity engine stand-in.
namespace UnityEngine;

/// <summary>
/// Only stores the values; nothing renders.
/// </summary>
public static class RenderSettings
{
    public static bool fog;
    public static float fogStartDistance;
    public static float fogEndDistance;
}
